using System.Globalization;
using System.IO;
using CrhsJointDesign;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;

namespace App.Start
{
    /// <summary>
    /// Weld sweep of an RHS K or N joint (CrhsJointDesigner): the chord and the two braces (as in
    /// design-rhsendplate), the brace angles in degrees and the eccentricity go to the designer,
    /// which tries fillet welds of 3 to 20 mm (14 left out) on both braces and keeps every size its
    /// check passes. Then one line per candidate in the designer's order. SI units.
    /// </summary>
    public class DesignCrhsJob : CJob
    {
        public override string Name
        {
            get { return "design-crhs"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            CrhsJointDesigner designer = new CrhsJointDesigner(DesignRhsEndPlateJob.Member(input, "chord"), DesignRhsEndPlateJob.Member(input, "brace1"),
                DesignRhsEndPlateJob.Member(input, "brace2"), CJobHelper.Angle(input, "angle1"), CJobHelper.Angle(input, "angle2"), input.GetDouble("eccentricity"),
                input.GetEnum<ENationalAnnex>("annex"));
            return CDesignJob.Write(aOut, designer.GetResults(), r => string.Format(CultureInfo.InvariantCulture, "a_1 = {0:0} mm, a_2 = {1:0} mm", r.a_w * 1e3, r.a_w2 * 1e3),
                r => r.Messages.nMsgs(EMsgType.Hint) + " hints");
        }
    }
}
