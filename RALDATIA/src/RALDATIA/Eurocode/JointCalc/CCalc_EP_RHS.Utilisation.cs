/*
 * Checks every load case of the joint once the base post-calculation has run. For each case it
 * divides the absolute axial, shear and moment demands by their resistances, stores the ratios as
 * a Utils record and adds error messages for overstressed or oversized cases. After the loop it
 * records the worst case and warns once about oversized beam dimensions.
 */
namespace RALDATIA.Eurocode.JointCalc
{
    using RALDATIA.Eurocode;
    using RALDATIA.Library.Helper;
    using RALDATIA.Library.Language;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class CCalc_EP_RHS : CCalc_FrameJoint
    {
        protected override void DoAfterCalculation()
        {
            base.DoAfterCalculation();
            UtilsList = new List<Utils>();
            foreach (var lc in LoadCaseSet.Keys)
            {
                // Non-negative axial force counts as tension, so a case with zero axial force
                // takes the tension branch.
                bool tension = N_b_Ed(lc) >= 0.0;

                // Tension cases use N_t_Rd and compression cases use CompressionLimits, both per
                // case. For example, N = -50 with a limit of 200 gives util_N = 0.25.
                double n_rd = tension ? N_t_Rd[lc] : CompressionLimits[lc];
                if (n_rd < 0.0 || ShearResistance < 0.0 || MomentResistance < 0.0) throw new InvalidOperationException("Rd cannot be negative");
                double util_N = Math.Abs(N_b_Ed(lc)) / n_rd;
                double util_V = Math.Abs(V_b_Ed(lc)) / ShearResistance;
                double util_M = Math.Abs(M_b_Ed(lc)) / MomentResistance;
                // Axial and moment ratios add linearly, for example 0.25 + 0.6 = 0.85, and shear
                // stays separate.
                double util_MN = util_N + util_M;

                var util = new Utils(tension, util_N, util_V, util_M, util_MN);

                UtilsList.Add(util);


                if (util.util_Max > 1.0) fMessages.AddMsg(new RALDATIA.Library.Messages.CMsg(RALDATIA.Library.Messages.EMsgType.Error, RALDATIA.Library.Messages.EDataMsgOrigin.InputData, null, "TotalEvaluationInUNExceeded", new object[] { "\"" + LoadCaseSet[lc].Name + "\"" }));

                if (AllowableWidths[lc] > this.BeamWidth || AllowableDepths[lc] > this.a__beam2) fMessages.AddMsg(new RALDATIA.Library.Messages.CMsg(RALDATIA.Library.Messages.EMsgType.Error, RALDATIA.Library.Messages.EDataMsgOrigin.InputData, null, "ConditionOfHeightForRectangularSectionIsExceeded", new object[] { "\"" + LoadCaseSet[lc].Name + "\"" }));
            }

            // WorstLC is the position in UtilsList, which follows the order of LoadCaseSet.Keys,
            // not a load-case key.
            var WorstLCT = UtilsList.Select((item, index) => new { Index = index, Utils = item }).WhereMax((item) => item.Utils.util_Max).First();
            WorstLCUtils = WorstLCT.Utils;
            WorstLC = WorstLCT.Index;

            if (this.BeamWidth > this.MaxWidth || this.a__beam2 > this.MaxDepth) fMessages.AddMsg(new RALDATIA.Library.Messages.CMsg(RALDATIA.Library.Messages.EMsgType.Warning, RALDATIA.Library.Messages.EDataMsgOrigin.InputData, null, "AcceptableWidth, OR Height,IsUpltLimited, PleasePrefillSlenderSection", new object[] { "" }));

        }

    }
}
