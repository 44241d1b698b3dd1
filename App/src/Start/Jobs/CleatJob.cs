using System.IO;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Messages;

namespace App.Start
{
    /// <summary>
    /// Double web cleat shear joint (CCalc_DWC): the beam, the supporting member, the two legs of
    /// the cleats, the bolts into the support (top pattern) and into the beam web (bottom pattern)
    /// and the load cases go through the calculation's setters; report and per load case
    /// resistances as in the finplate job. SI units.
    /// </summary>
    public class CleatJob : CJob
    {
        public override string Name
        {
            get { return "cleat"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            CCalc_DWC calc = new CCalc_DWC(Name, input.GetString("name", Name), new CMessages());
            FinPlateJob.SetMembers(calc, input);
            calc.SetSectionData(FinPlateJob.Plate(input, "supportLeg"), input.GetDouble("supportLeg.width"), FinPlateJob.Plate(input, "webLeg"),
                input.GetDouble("webLeg.width"), input.GetDouble("stiffenerLength"), input.GetDouble("topOffset"), input.GetDouble("gap"), null, null);
            calc.SetTopBoltPattern(FinPlateJob.Bolts(input, "supportBolts"), input.GetDouble("supportBolts.e2"), input.GetDouble("supportBolts.e1"));
            calc.SetBottomBoltPattern(FinPlateJob.Bolts(input, "webBolts"), input.GetDouble("webBolts.e2"), input.GetDouble("webBolts.e1"));
            return FinPlateJob.Run(calc, FinPlateJob.AddLoadCases(calc, input), aOut);
        }
    }
}
