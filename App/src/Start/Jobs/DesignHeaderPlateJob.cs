using System.IO;
using CrhsJointDesign;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;

namespace App.Start
{
    /// <summary>
    /// Automatic design of a header plate (WebPlateDesigner): the supported beam, the supporting
    /// beam, the shear force and the moment go to the designer, which sweeps its own ranges (bolt
    /// classes 4.6 to 10.9, M12 to M36, plates of 5 to 40 mm, 1 to 5 rows of 2 or 4 bolts) and
    /// keeps the first verified layout of each class, diameter and thickness. Then one line per
    /// candidate in the designer's order. SI units; sections as in the finplate job.
    /// </summary>
    public class DesignHeaderPlateJob : CJob
    {
        public override string Name
        {
            get { return "design-headerplate"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            WebPlateDesigner designer = new WebPlateDesigner(CJobHelper.Section(input, "support"), CJobHelper.Section(input, "beam"), input.GetDouble("V_Ed"),
                input.GetDouble("M_Ed"), input.GetEnum<ENationalAnnex>("annex"));
            return CDesignJob.Write(aOut, designer.GetResults(), designer.GetLayout, CDesignJob.V_Rd);
        }
    }
}
