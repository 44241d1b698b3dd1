using System.Globalization;
using System.IO;
using CrhsJointDesign;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;

namespace App.Start
{
    /// <summary>
    /// Weld sweep of an RHS T or Y joint (ThicknessSweepDesigner): the chord, the brace (as in
    /// design-rhsendplate) and the brace angle in degrees go to the designer, which tries fillet
    /// welds of 3 to 20 mm (14 left out) and keeps every size its check passes. Then one line per
    /// candidate in the designer's order. SI units.
    /// </summary>
    public class DesignThicknessJob : CJob
    {
        public override string Name
        {
            get { return "design-thickness"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            ThicknessSweepDesigner designer = new ThicknessSweepDesigner(DesignRhsEndPlateJob.Member(input, "chord"), DesignRhsEndPlateJob.Member(input, "brace"),
                CJobHelper.Angle(input, "angle"), input.GetEnum<ENationalAnnex>("annex"));
            return CDesignJob.Write(aOut, designer.GetResults(), r => string.Format(CultureInfo.InvariantCulture, "a = {0:0} mm", r.a_w * 1e3),
                r => r.Messages.nMsgs(EMsgType.Hint) + " hints");
        }
    }
}
