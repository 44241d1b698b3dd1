using System.IO;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_8;

namespace App.Start
{
    /// <summary>
    /// Header plate (partial-depth end plate) shear joint (CCalc_HP): the beam, the supporting
    /// member, the plate, the bolts, the weld and the load cases go through the calculation's
    /// setters; report and per load case resistances as in the finplate job. SI units.
    /// </summary>
    public class HeaderPlateJob : CJob
    {
        public override string Name
        {
            get { return "headerplate"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            CCalc_HP calc = new CCalc_HP(Name, input.GetString("name", Name), new CMessages());
            FinPlateJob.SetMembers(calc, input);
            calc.SetSectionData(FinPlateJob.Plate(input), input.GetDouble("colWebThickness"), input.GetDouble("colWeldThroat"), null);
            calc.SetBoltData(FinPlateJob.Bolts(input), input.GetDouble("e1"));
            calc.SetWeldData(new CWeld(EWeldType.Fillet, input.GetDouble("a_w")));
            return FinPlateJob.Run(calc, FinPlateJob.AddLoadCases(calc, input), aOut);
        }
    }
}
