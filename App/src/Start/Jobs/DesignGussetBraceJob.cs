using System.IO;
using CrhsJointDesign;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;

namespace App.Start
{
    /// <summary>
    /// Automatic design of the gusset plate of an angle brace on an RHS chord
    /// (LatticeBraceDesigner): the brace (CL_Section), the chord (as in design-rhsendplate), the
    /// brace angle in degrees and the brace force go to the designer, which sweeps its own ranges
    /// (bolt classes, M12 to M36, plates of 5 to 40 mm) and keeps the fewest bolts in line that pass
    /// for each. Then one line per candidate in the designer's order. SI units.
    /// </summary>
    public class DesignGussetBraceJob : CJob
    {
        public override string Name
        {
            get { return "design-gussetbrace"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            LatticeBraceDesigner designer = new LatticeBraceDesigner(CJobHelper.Read<CL_Section>(input, "brace"), DesignRhsEndPlateJob.Member(input, "chord"),
                CJobHelper.Angle(input, "angle"), input.GetDouble("N_Ed"), input.GetEnum<ENationalAnnex>("annex"));
            return CDesignJob.Write(aOut, designer.GetResults(), designer.GetLayout, CDesignJob.N_Rd);
        }
    }
}
