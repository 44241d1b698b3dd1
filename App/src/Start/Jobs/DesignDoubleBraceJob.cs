using System.IO;
using CrhsJointDesign;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;

namespace App.Start
{
    /// <summary>
    /// Automatic design of one gusset plate for one or two angle braces beside a vertical member on
    /// an RHS chord (DoubleBraceLatticeJointDesigner): the braces brace1 and optionally brace2
    /// (CL_Section), the vertical member (optional) and the chord (as in design-rhsendplate), the
    /// eccentricity, the brace angles in degrees and the brace forces go to the designer, which
    /// sweeps its own ranges (bolt classes, M12 to M36, plates of 5 to 40 mm, 1 to 5 bolts per
    /// brace). Then one line per candidate in the designer's order. SI units.
    /// </summary>
    public class DesignDoubleBraceJob : CJob
    {
        public override string Name
        {
            get { return "design-doublebrace"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            bool two = input.Has("brace2");
            DoubleBraceLatticeJointDesigner designer = new DoubleBraceLatticeJointDesigner(CJobHelper.Read<CL_Section>(input, "brace1"),
                two ? CJobHelper.Read<CL_Section>(input, "brace2") : null, input.Has("vertical") ? DesignRhsEndPlateJob.Member(input, "vertical") : null,
                DesignRhsEndPlateJob.Member(input, "chord"), input.GetDouble("eccentricity"), CJobHelper.Angle(input, "angle1"), two ? CJobHelper.Angle(input, "angle2") : 0,
                input.GetDouble("N1_Ed"), two ? input.GetDouble("N2_Ed") : 0, input.GetEnum<ENationalAnnex>("annex"));
            return CDesignJob.Write(aOut, designer.GetResults(), designer.GetLayout, CDesignJob.N_Rd);
        }
    }
}
