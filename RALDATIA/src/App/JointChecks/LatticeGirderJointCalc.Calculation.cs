/*
 * Computes the design resistances of a two-brace lattice girder joint for one load case and stores
 * them in a per-case report. It first picks the brace depths, then derives the signed gap along
 * the chord face and decides between the gap and overlap formulas. Next it adds messages that
 * depend on the signs of the brace forces. One branch per member configuration then fills the
 * failure-mode fields and adds the governing values to collections keyed by the load case. After
 * that come the plate welds, the eccentricity warning, the stiffener flags on IsCalculated and the
 * multiplanar chord interaction, and last the report. Instance fields such as Gap, beta, gamma and
 * the single-mode resistances are overwritten on each call and read back later in the same call. A
 * field that a branch does not assign keeps the value it had before.
 */
using System;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;
using static RALDATIA.Eurocode.EN1993_1_8;
using RALDATIA.Eurocode.JointCalc;
using static RALDATIA.Eurocode.EN1993_1_8.Chapter7;

namespace App.JointChecks
{
    partial class LatticeGirderJointCalc : CCalc_LatticeGirderJoint
    {
        /// <summary>
        /// Runs once per load case aLc. Each per-case collection gets one entry keyed by aLc, and
        /// the report section at the end reads those entries back for the same aLc. Any new branch
        /// must add to N_1_Rd_ByCase, ResultsByCase03, N_2_Rd_ByCase, ResultsByCase05 and the
        /// four in-plane and out-of-plane collections, or the reads at the end find no entry.
        /// </summary>
        protected override void DoCalculate(int aLc)
        {
            // These two depths are set once and read three times: by the gap formula, by the
            // overlap ratio and by the eccentricity ratio near the end. Changing how they are
            // chosen changes all three results together.
            double brace1Depth;
            double brace2Depth;
            // Only the first letter of the member configuration name is tested. Every
            // configuration starting with 'C' (CN, CR, CI, CU) takes diameters as the depths; all
            // others take heights, so a new configuration name starting with 'C' would silently
            // switch to diameters.
            if (this.fMemberConfig.ToString()[0] == 'C')
            {
                // For these configurations a brace's depth along the chord is its diameter, so the
                // same value feeds both the gap and the eccentricity calculation.
                brace1Depth = this.Brace1Diameter;
                brace2Depth = this.Brace2Diameter;
            }
            else
            {
                // For all other configurations the brace heights are used. Brace widths do not
                // enter the gap at all.
                brace1Depth = this.Brace1Height;
                brace2Depth = this.Brace2Height;
            }
            // Gap is recomputed from the geometry on every call. A minimum gap or brace-stiffener
            // value set for an earlier load case therefore does not carry over into this one.
            if (this.fConnectionType == CCalc_Joint.EConnectionType.FlangePlate)
            {
                // This is the signed distance between the two brace toes along the chord face:
                // positive is a gap, negative an overlap. The flange plate raises the brace
                // working point by t_p. Example without a plate: h_0 = 200, Eccentricity = 0, both
                // angles 45°, both depths 100 gives 100/1 + 100/1 - 50/0.7071 - 50/0.7071 = 200 -
                // 141.4 = 58.6, which is a gap.
                this.Gap = (this.h_0 / 2 + this.Eccentricity + this.t_p) / Math.Tan(this.Theta1) + (this.h_0 / 2 + this.Eccentricity + this.t_p) / Math.Tan(this.BraceAngle) - brace1Depth / 2 / Math.Sin(this.Theta1) - brace2Depth / 2 / Math.Sin(this.BraceAngle);
            }
            else
            {
                // Without a flange plate, the working point offset is the chord half-depth plus
                // the eccentricity. Example: h_0 = 200, Eccentricity = 20, both angles 60°, both
                // depths 100 gives 120/1.732 twice = 138.6, minus 50/0.866 twice = 115.5, so the
                // gap is 23.1.
                this.Gap = (this.h_0 / 2 + this.Eccentricity) / Math.Tan(this.Theta1) + (this.h_0 / 2 + this.Eccentricity) / Math.Tan(this.BraceAngle) - brace1Depth / 2 / Math.Sin(this.Theta1) - brace2Depth / 2 / Math.Sin(this.BraceAngle);
            }
            // These cases are tested in order, so a chord stiffener takes precedence. A joint that
            // also has a brace stiffener uses the chord-stiffener settings here, while both
            // stiffener blocks near the end still run.
            if (this.HasChordStiffener)
            {
                // Positive infinity is a marker, not a gap. The CN, CR, RR and RU branches test
                // for it with IsPositiveInfinity and replace it with CalcMinimumGap. Other
                // branches and the eccentricity formula further down use the value as they find
                // it.
                this.Gap = double.PositiveInfinity;
                // The gap formulas are used even though the real gap is replaced, because the
                // stiffener defines the gap instead of the geometry.
                this.UseGapCheck = true;
            }
            else if (this.HasBraceStiffener)
            {
                // With a brace stiffener the overlap ratio is fixed at 0.25, and the signed gap is
                // set to the matching negative overlap length. Example: Brace2Height 100 at 60°
                // gives -(0.25 * 100 / 0.866) = -28.9.
                this.lambda_ov = 0.25;
                // The geometric gap computed above is discarded here, so the eccentricity and
                // brace 1 have no effect on the gap for a brace-stiffened joint.
                this.Gap = -(this.lambda_ov * this.Brace2Height / Math.Sin(this.BraceAngle));
                // The overlap formulas read lambda_ov, which this branch has just fixed. The
                // report's eccentricity ratio is still derived from the replaced Gap.
                this.UseGapCheck = false;
            }
            else if (this.Gap < 0)
            {
                // A negative gap is an overlap. Its length, divided by brace 1's projected contact
                // length, gives the overlap ratio used by the overlap formulas.
                double overlapLength = -(this.Gap);
                // This is the length that the end of brace 1 occupies along the chord face.
                // Example: depth 100 at 60° gives 100/0.866 = 115.5, so an overlap of 30 would
                // give a ratio of 0.26.
                double contactLength = brace1Depth / Math.Sin(this.Theta1);
                // Example: overlap 30 with brace 1 depth 100 at 90° gives 30 / 100 = 0.3. A gap of
                // exactly zero does not reach this branch; it is treated as a gap joint.
                this.lambda_ov = overlapLength / contactLength;
                // An overlap joint reads lambda_ov in its branch below. The gap-only terms, such
                // as chord shear and punching, are not computed for it.
                this.UseGapCheck = false;
            }
            else
            {
                // A gap of zero or more with no stiffener leaves lambda_ov unchanged. Only the
                // overlap branches read lambda_ov, so its old value is not used on this path.
                this.UseGapCheck = true;
            }
            // This info message is skipped only for a plain RR joint. It covers every other member
            // and connection combination.
            if (this.fMemberConfig != CCalc_Joint.EMemberConfig.RR || this.fConnectionType != CCalc_Joint.EConnectionType.Plain)
            {
                // A message is raised when the first two brace forces share a sign, since both
                // then load the chord face in the same direction.
                if (this.N_1_Ed(aLc) > 0 && this.N_2_Ed(aLc) > 0 || this.N_1_Ed(aLc) < 0 && this.N_2_Ed(aLc) < 0 || this.IsMultiplanar && this.N_3_Ed(aLc) > 0 && this.N_4_Ed(aLc) > 0 || this.N_3_Ed(aLc) < 0 && this.N_4_Ed(aLc) < 0)
                {
                    // The message takes no arguments. It is added on each call whose forces meet
                    // the condition, so several load cases can each add it.
                    this.fMessages.AddMsg(new CMsg(EMsgType.Info, EDataMsgOrigin.Message, null, "CALC_GIRDER_RRN_2_AT_REVERSED", new object[0]));
                }
            }
            // The multiplanar checks pair brace 1 with brace 3 and brace 2 with brace 4. This is
            // the same pairing by which braces 3 and 4 take over the resistances of braces 1 and
            // 2.
            if (this.IsMultiplanar)
            {
                // A message is raised when a brace and its partner in the other plane carry
                // opposite signs.
                if (this.N_1_Ed(aLc) > 0 && this.N_3_Ed(aLc) < 0 || this.N_1_Ed(aLc) < 0 && this.N_3_Ed(aLc) > 0 || this.N_2_Ed(aLc) > 0 && this.N_4_Ed(aLc) < 0 || this.N_2_Ed(aLc) < 0 && this.N_4_Ed(aLc) > 0)
                {
                    // Opposite signs in the two planes are reported as information only. The
                    // resistances below are computed as usual.
                    this.fMessages.AddMsg(new CMsg(EMsgType.Info, EDataMsgOrigin.Message, null, "MULTIPLANAR_GIRDER_PLAIN_AT_REVERSED", new object[0]));
                }
                // This is an exact double comparison, so any difference at all between the paired
                // forces raises the unbalanced-load warning.
                if (this.N_1_Ed(aLc) != this.N_3_Ed(aLc) || this.N_2_Ed(aLc) != this.N_4_Ed(aLc))
                {
                    // Unlike the two sign checks above, this one is a warning. It compares the
                    // forces exactly, so values that differ only by rounding also trigger it.
                    this.fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.Message, null, "MULTIPLANAR_GIRDER_UNBALANCED_AXIAL_LOAD", new object[0]));
                }
            }
            // CN is round braces on a round chord. Its resistances come from chord-face failure
            // and punching shear, and it is the only configuration that can store moment
            // resistances other than NaN.
            if (this.fMemberConfig == CCalc_Joint.EMemberConfig.CN)
            {
                if (this.IsMultiplanar)
                {
                    // mu is assigned only for multiplanar joints. Otherwise every product below
                    // uses whatever value it already holds.
                    this.mu = Table_7_19.mu_KK();
                }
                // beta is the mean brace diameter over the chord diameter. Example: 100 and 80
                // over 200 gives 0.45.
                this.beta = (this.Brace1Diameter + this.Brace2Diameter) / 2 / this.d_0;
                // Only the infinity marker set for a chord stiffener reaches this branch. Gaps
                // from the geometry, including negative overlaps, pass through unchanged.
                if (double.IsPositiveInfinity(this.Gap))
                {
                    // The minimum gap must be filled in before k_g, which reads Gap on the
                    // next lines.
                    this.Gap = this.CalcMinimumGap(this.beta, this.d_0);
                }
                // gamma is the chord slenderness d_0 / 2t_0. Example: 200 / (2 * 10) = 10.
                this.gamma = this.d_0 / 2 / this.t_0;
                // k_p depends on the load case through the chord utilisation, which is why it is
                // recomputed on every call and not kept from the data check.
                this.k_p = Tables_7_2_to_7_5.k_p(this.GetChordUtilisation(aLc));
                // At this point Gap is the geometric gap, the minimum gap for a chord stiffener,
                // or the negative overlap length for a brace stiffener. k_g is computed from
                // whichever of these applies.
                this.k_g = Table_7_2.k_g(this.gamma, this.Gap, this.t_0);
                // Each resistance is scaled by mu and by the reduction factor for steels above
                // S355. Both factors multiply every product in this block, so changing one means
                // changing all.
                this.N_1_Rd_CFF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_2.N_CFF_KN1(this.k_g, this.k_p, this.f_y_0, this.t_0, this.d_0, this.Theta1, this.Brace1Diameter, this.gamma_M5);
                // Both of these brace 1 terms are computed before the gap/overlap split, so both
                // paths can use them.
                this.M_op_1_Rd_CFF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_5.M_CFF_op(this.k_p, this.f_y_0, this.t_0, this.beta, this.Brace1Diameter, this.Theta1, this.gamma_M5);
                // In the overlap path this is false, and only the brace 1 chord-face values
                // computed above feed the stored entries.
                if (this.UseGapCheck)
                {
                    // The brace 2 chord-face call passes both brace angles but only brace 1's
                    // diameter.
                    this.N_2_Rd_CFF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_2.N_CFF_KN2(this.k_g, this.k_p, this.f_y_0, this.t_0, this.d_0, this.Theta1, this.BraceAngle, this.Brace1Diameter, this.gamma_M5);
                    this.M_op_2_Rd_CFF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_5.M_CFF_op(this.k_p, this.f_y_0, this.t_0, this.beta, this.Brace2Diameter, this.BraceAngle, this.gamma_M5);
                    // The punching-shear terms are computed only when the brace fits inside the
                    // chord bore (d_0 - 2t_0). If it does not, N_1_Rd_PS, N_2_Rd_PS and the four
                    // moment terms keep whatever values they held before, and those values still
                    // enter the minimums below.
                    if (this.Brace1Diameter <= this.d_0 - 2 * this.t_0)
                    {
                        // Punching shear per brace uses that brace's own angle and diameter. The
                        // two brace results differ only through those two inputs.
                        this.N_1_Rd_PS = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_2.N_PS(this.f_y_0, this.t_0, this.Theta1, this.Brace1Diameter, this.gamma_M5);
                        this.N_2_Rd_PS = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_2.N_PS(this.f_y_0, this.t_0, this.BraceAngle, this.Brace2Diameter, this.gamma_M5);
                        this.M_ip_1_Rd_PS = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_5.M_PS_ip(this.f_y_0, this.t_0, this.Brace1Diameter, this.Theta1, this.gamma_M5);
                        this.M_op_1_Rd_PS = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_5.M_PS_op(this.f_y_0, this.t_0, this.beta, this.Brace1Diameter, this.Theta1, this.gamma_M5);
                        this.M_ip_2_Rd_PS = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_5.M_PS_ip(this.f_y_0, this.t_0, this.Brace2Diameter, this.BraceAngle, this.gamma_M5);
                        this.M_op_2_Rd_PS = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_5.M_PS_op(this.f_y_0, this.t_0, this.beta, this.Brace2Diameter, this.BraceAngle, this.gamma_M5);
                    }
                    // The governing resistance for each brace is the smallest of its failure
                    // modes, so each collection stores a minimum, not a single mode.
                    this.N_1_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CFF, this.N_1_Rd_PS }));
                    // ResultsByCase03 receives the same minimum as N_1_Rd_ByCase, so the report's
                    // two brace 1 rows show the same number.
                    this.ResultsByCase03.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CFF, this.N_1_Rd_PS }));
                    // Example: N_2_Rd_CFF = 310 and N_2_Rd_PS = 270 give a stored minimum of 270
                    // for brace 2.
                    this.N_2_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CFF, this.N_2_Rd_PS }));
                    this.ResultsByCase05.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CFF, this.N_2_Rd_PS }));
                    // The in-plane moment has no chord-face term here, so the punching value is
                    // stored directly and no minimum is taken.
                    this.M_ip_1_Rd_ByCase.Add(aLc, this.M_ip_1_Rd_PS);
                    this.M_op_1_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.M_op_1_Rd_CFF, this.M_op_1_Rd_PS }));
                    this.M_ip_2_Rd_ByCase.Add(aLc, this.M_ip_2_Rd_PS);
                    this.M_op_2_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.M_op_2_Rd_CFF, this.M_op_2_Rd_PS }));
                }
                else
                {
                    // Without a gap check only the chord-face terms exist, so both brace entries
                    // repeat N_1_Rd_CFF.
                    this.N_1_Rd_ByCase.Add(aLc, this.N_1_Rd_CFF);
                    // ResultsByCase03 mirrors N_1_Rd_ByCase on this path as well.
                    this.ResultsByCase03.Add(aLc, this.N_1_Rd_CFF);
                    this.N_2_Rd_ByCase.Add(aLc, this.N_1_Rd_CFF);
                    this.ResultsByCase05.Add(aLc, this.N_1_Rd_CFF);
                    // NaN marks a check that does not apply. AddResult at the end still writes
                    // these entries into the report.
                    this.M_ip_1_Rd_ByCase.Add(aLc, double.NaN);
                    // The out-of-plane entry for brace 1 takes the chord-face value computed
                    // before the gap/overlap split.
                    this.M_op_1_Rd_ByCase.Add(aLc, this.M_op_1_Rd_CFF);
                    this.M_ip_2_Rd_ByCase.Add(aLc, double.NaN);
                    this.M_op_2_Rd_ByCase.Add(aLc, this.M_op_2_Rd_CFF);
                }
            }
            else if (this.fMemberConfig == CCalc_Joint.EMemberConfig.CR)
            {
                if (this.IsMultiplanar)
                {
                    // mu is set only for multiplanar joints, as in CN. The side-plate branches
                    // below leave it out of their products.
                    this.mu = Table_7_19.mu_KK();
                }
                // For the CR configuration, beta uses b_0 as the chord reference, not d_0.
                this.beta = (this.Brace1Diameter + this.Brace2Diameter) / 2 / this.b_0;
                // The minimum gap is based on the chord width, since there is no chord diameter
                // for this configuration.
                if (double.IsPositiveInfinity(this.Gap))
                {
                    this.Gap = this.CalcMinimumGap(this.beta, this.b_0);
                }
                // alpha stays zero here, so A_v0 reduces to the two webs: 2 * h_0 * t_0.
                this.alpha = 0;
                // Example: b_0 = 200 and t_0 = 8 give gamma = 12.5. Both the gap and overlap paths
                // of this configuration see this value.
                this.gamma = this.b_0 / 2 / this.t_0;
                // The connection type is tested only inside the gap and overlap paths, so each of
                // the four kinds of connection has its own formulas in each path.
                if (this.UseGapCheck)
                {
                    // k_n depends on the chord utilisation for this load case and on beta. It is
                    // computed once here for all three connection branches.
                    this.k_n = Tables_7_10_to_7_14.k_n(this.GetChordUtilisation(aLc), this.beta);
                    // Example with h_0 = 200 and t_0 = 10: (2 * 200 + 0) * 10 = 4000.
                    this.A_v0 = (2 * this.h_0 + this.alpha * this.b_0) * this.t_0;
                    if (this.fConnectionType == CCalc_Joint.EConnectionType.Plain)
                    {
                        // The effective width uses the diameter as the brace width and the chord's
                        // own thickness and yield strength.
                        this.b_eff_1 = Tables_7_10_to_7_14.b_eff(this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, this.b_0, this.t_0, this.f_y_0);
                        this.b_eff_2 = Tables_7_10_to_7_14.b_eff(this.f_y_2, this.Brace2Thickness, this.Brace2Diameter, this.b_0, this.t_0, this.f_y_0);
                        // b_ep is the punching-shear width, again from the brace diameter and the
                        // chord wall.
                        this.b_ep_1 = Tables_7_10_to_7_14.b_ep(this.Brace1Diameter, this.b_0, this.t_0);
                        this.b_ep_2 = Tables_7_10_to_7_14.b_ep(this.Brace2Diameter, this.b_0, this.t_0);
                        // The factor 0.25 * pi is applied to the square-section result for a round
                        // brace of the same size. It is the ratio of a circle's area to its
                        // enclosing square, pi/4 = 0.785.
                        this.N_1_Rd_CFF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_CFF(this.k_n, this.f_y_0, this.t_0, this.gamma, this.Theta1, this.Brace1Diameter, this.Brace2Diameter, this.Brace1Diameter, this.Brace2Diameter, this.b_0, this.gamma_M5));
                        // Both chord-face calls pass the diameters in the same order. The two
                        // braces' results therefore differ only through the angle, Theta1 or
                        // BraceAngle.
                        this.N_2_Rd_CFF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_CFF(this.k_n, this.f_y_0, this.t_0, this.gamma, this.BraceAngle, this.Brace1Diameter, this.Brace2Diameter, this.Brace1Diameter, this.Brace2Diameter, this.b_0, this.gamma_M5));
                        // Chord shear takes the shear force for this load case. It is the only
                        // term here that depends on aLc besides the utilisation passed to k_n.
                        this.N_0_Rd = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_0(this.A_0, this.A_v0, this.f_y_0, this.V_0_Ed(aLc), this.V_pl_Rd_0(this.A_v0), this.gamma_M5);
                        // The chord shear resistance per brace depends only on the shear area and
                        // the brace angle. A steeper brace gets a different value from a shallower
                        // one with the same A_v0.
                        this.N_1_Rd_CSF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_i(this.f_y_0, this.A_v0, this.Theta1, this.gamma_M5);
                        this.N_2_Rd_CSF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_i(this.f_y_0, this.A_v0, this.BraceAngle, this.gamma_M5);
                        // Brace failure passes the diameter twice, as height and width, together
                        // with that brace's own yield strength and wall thickness.
                        this.N_1_Rd_BF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, this.Brace1Diameter, this.b_eff_1, this.gamma_M5));
                        this.N_2_Rd_BF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_BF(this.f_y_2, this.Brace2Thickness, this.Brace2Diameter, this.Brace2Diameter, this.b_eff_2, this.gamma_M5));
                        this.N_1_Rd_PS = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_PSF(this.f_y_0, this.t_0, this.Theta1, this.Brace1Diameter, this.Brace1Diameter, this.b_ep_1, this.beta, this.gamma, this.gamma_M5));
                        this.N_2_Rd_PS = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_PSF(this.f_y_0, this.t_0, this.BraceAngle, this.Brace2Diameter, this.Brace2Diameter, this.b_ep_2, this.beta, this.gamma, this.gamma_M5));
                        // Chord shear is stored on its own and is not part of either brace
                        // minimum. Only branches that compute N_0_Rd add this entry.
                        this.N_0_Rd_ByCase.Add(aLc, this.N_0_Rd);
                        // Example: CFF 300, CSF 250, BF 400 and PS 280 give a governing value of
                        // 250, with chord shear as the mode that governs.
                        this.N_1_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CFF, this.N_1_Rd_CSF, this.N_1_Rd_BF, this.N_1_Rd_PS }));
                        this.ResultsByCase03.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CFF, this.N_1_Rd_CSF, this.N_1_Rd_BF, this.N_1_Rd_PS }));
                        this.N_2_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CFF, this.N_2_Rd_CSF, this.N_2_Rd_BF, this.N_2_Rd_PS }));
                        this.ResultsByCase05.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CFF, this.N_2_Rd_CSF, this.N_2_Rd_BF, this.N_2_Rd_PS }));
                    }
                    else if (this.fConnectionType == CCalc_Joint.EConnectionType.FlangePlate)
                    {
                        // The plate formulas apply only when the brace is at least 0.85 of the
                        // plate dimension. Below that ratio all four entries become NaN.
                        this.beta_p = this.Brace1Diameter / this.hp_or_bp;
                        // gamma_p replaces the chord slenderness, with the plate thickness in
                        // place of t_0. Example: b_0 = 200 and t_p = 12 give 8.33.
                        this.gamma_p = this.b_0 / 2 / this.t_p;
                        // With a flange plate, the effective and punching widths use the plate
                        // thickness and plate yield strength instead of the chord wall.
                        this.b_eff_1 = Tables_7_10_to_7_14.b_eff(this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, this.b_0, this.t_p, this.f_yp);
                        this.b_eff_2 = Tables_7_10_to_7_14.b_eff(this.f_y_2, this.Brace2Thickness, this.Brace2Diameter, this.b_0, this.t_p, this.f_yp);
                        this.b_ep_1 = Tables_7_10_to_7_14.b_ep(this.Brace1Diameter, this.b_0, this.t_p);
                        this.b_ep_2 = Tables_7_10_to_7_14.b_ep(this.Brace2Diameter, this.b_0, this.t_p);
                        // Example: a brace of 90 on a plate dimension of 100 gives beta_p 0.9, so
                        // the plate formulas run. A brace of 80 gives 0.8 and only NaN entries.
                        if (this.beta_p >= 0.85)
                        {
                            // The plate yield strength and thickness replace f_y_0 and t_0 in the
                            // chord-face and punching formulas. Chord shear below still uses the
                            // chord's own values.
                            this.N_1_Rd_CFF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_CFF(this.k_n, this.f_yp, this.t_p, this.gamma_p, this.Theta1, this.Brace1Diameter, this.Brace2Diameter, this.Brace1Diameter, this.Brace2Diameter, this.b_0, this.gamma_M5));
                            this.N_2_Rd_CFF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_CFF(this.k_n, this.f_yp, this.t_p, this.gamma_p, this.BraceAngle, this.Brace1Diameter, this.Brace2Diameter, this.Brace1Diameter, this.Brace2Diameter, this.b_0, this.gamma_M5));
                            // Chord shear here uses the A_v0 computed before the connection-type
                            // split, without any plate contribution.
                            this.N_0_Rd = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_0(this.A_0, this.A_v0, this.f_y_0, this.V_0_Ed(aLc), this.V_pl_Rd_0(this.A_v0), this.gamma_M5);
                            this.N_1_Rd_CSF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_i(this.f_y_0, this.A_v0, this.Theta1, this.gamma_M5);
                            this.N_2_Rd_CSF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_i(this.f_y_0, this.A_v0, this.BraceAngle, this.gamma_M5);
                            this.N_1_Rd_BF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, this.Brace1Diameter, this.b_eff_1, this.gamma_M5));
                            this.N_2_Rd_BF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_BF(this.f_y_2, this.Brace2Thickness, this.Brace2Diameter, this.Brace2Diameter, this.b_eff_2, this.gamma_M5));
                            this.N_1_Rd_PS = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_PSF(this.f_yp, this.t_p, this.Theta1, this.Brace1Diameter, this.Brace1Diameter, this.b_ep_1, this.beta, this.gamma_p, this.gamma_M5));
                            this.N_2_Rd_PS = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_PSF(this.f_yp, this.t_p, this.BraceAngle, this.Brace2Diameter, this.Brace2Diameter, this.b_ep_2, this.beta, this.gamma_p, this.gamma_M5));
                            // This entry exists only when beta_p passed. Below the limit the
                            // report skips chord shear through its ContainsKey test.
                            this.N_0_Rd_ByCase.Add(aLc, this.N_0_Rd);
                            this.N_1_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CFF, this.N_1_Rd_CSF, this.N_1_Rd_BF, this.N_1_Rd_PS }));
                            this.ResultsByCase03.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CFF, this.N_1_Rd_CSF, this.N_1_Rd_BF, this.N_1_Rd_PS }));
                            this.N_2_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CFF, this.N_2_Rd_CSF, this.N_2_Rd_BF, this.N_2_Rd_PS }));
                            this.ResultsByCase05.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CFF, this.N_2_Rd_CSF, this.N_2_Rd_BF, this.N_2_Rd_PS }));
                        }
                        else
                        {
                            // No N_0_Rd_ByCase entry is added on this path. The detail fields keep
                            // their earlier values and are still shown in the report if they are
                            // not NaN.
                            this.N_1_Rd_ByCase.Add(aLc, double.NaN);
                            this.ResultsByCase03.Add(aLc, double.NaN);
                            this.N_2_Rd_ByCase.Add(aLc, double.NaN);
                            this.ResultsByCase05.Add(aLc, double.NaN);
                        }
                    }
                    else if (this.fConnectionType == CCalc_Joint.EConnectionType.SidePlates)
                    {
                        // Side plates leave the chord face unchanged, so these widths use the
                        // chord wall. Only the shear terms below include the plates.
                        this.b_eff_1 = Tables_7_10_to_7_14.b_eff(this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, this.b_0, this.t_0, this.f_y_0);
                        this.b_eff_2 = Tables_7_10_to_7_14.b_eff(this.f_y_2, this.Brace2Thickness, this.Brace2Diameter, this.b_0, this.t_0, this.f_y_0);
                        this.b_ep_1 = Tables_7_10_to_7_14.b_ep(this.Brace1Diameter, this.b_0, this.t_0);
                        this.b_ep_2 = Tables_7_10_to_7_14.b_ep(this.Brace2Diameter, this.b_0, this.t_0);
                        // Side plates add two plates of height h_0 to both the gross area and the
                        // shear area. Example: h_0 = 200 and t_p = 10 add 2 * 200 * 10 = 4000 to
                        // each.
                        double reinforcedArea = this.A_0 + 2 * this.h_0 * this.t_p;
                        double reinforcedShearArea = this.A_v0 + 2 * this.h_0 * this.t_p;
                        // In the side-plate branches the products do not include mu.
                        this.N_1_Rd_CFF = this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_CFF(this.k_n, this.f_y_0, this.t_0, this.gamma, this.Theta1, this.Brace1Diameter, this.Brace2Diameter, this.Brace1Diameter, this.Brace2Diameter, this.b_0, this.gamma_M5));
                        this.N_2_Rd_CFF = this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_CFF(this.k_n, this.f_y_0, this.t_0, this.gamma, this.BraceAngle, this.Brace1Diameter, this.Brace2Diameter, this.Brace1Diameter, this.Brace2Diameter, this.b_0, this.gamma_M5));
                        // The shear resistance of the reinforced section uses the lower of the
                        // chord and plate yield strengths.
                        this.N_0_Rd = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_0(reinforcedArea, reinforcedShearArea, this.f_y_0, this.V_0_Ed(aLc), this.V_pl_Rd_0(reinforcedShearArea, Math.Min(this.f_y_0, this.f_yp)), this.gamma_M5);
                        // Both brace chord-shear terms use the reinforced shear area, while the
                        // yield strength passed is still the chord's own f_y_0.
                        this.N_1_Rd_CSF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_i(this.f_y_0, reinforcedShearArea, this.Theta1, this.gamma_M5);
                        this.N_2_Rd_CSF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_i(this.f_y_0, reinforcedShearArea, this.BraceAngle, this.gamma_M5);
                        this.N_1_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, this.Brace1Diameter, this.b_eff_1, this.gamma_M5));
                        this.N_2_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_BF(this.f_y_2, this.Brace2Thickness, this.Brace2Diameter, this.Brace2Diameter, this.b_eff_2, this.gamma_M5));
                        this.N_1_Rd_PS = this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_PSF(this.f_y_0, this.t_0, this.Theta1, this.Brace1Diameter, this.Brace1Diameter, this.b_ep_1, this.beta, this.gamma, this.gamma_M5));
                        this.N_2_Rd_PS = this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_12.N_PSF(this.f_y_0, this.t_0, this.BraceAngle, this.Brace2Diameter, this.Brace2Diameter, this.b_ep_2, this.beta, this.gamma, this.gamma_M5));
                        // The stored chord shear comes from the reinforced section computed above.
                        this.N_0_Rd_ByCase.Add(aLc, this.N_0_Rd);
                        this.N_1_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CFF, this.N_1_Rd_CSF, this.N_1_Rd_BF, this.N_1_Rd_PS }));
                        this.ResultsByCase03.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CFF, this.N_1_Rd_CSF, this.N_1_Rd_BF, this.N_1_Rd_PS }));
                        this.N_2_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CFF, this.N_2_Rd_CSF, this.N_2_Rd_BF, this.N_2_Rd_PS }));
                        this.ResultsByCase05.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CFF, this.N_2_Rd_CSF, this.N_2_Rd_BF, this.N_2_Rd_PS }));
                    }
                    else
                    {
                        // Any other connection type in the gap path, division plates included,
                        // gives NaN for all four brace entries and no chord-shear entry.
                        this.N_1_Rd_ByCase.Add(aLc, double.NaN);
                        this.ResultsByCase03.Add(aLc, double.NaN);
                        this.N_2_Rd_ByCase.Add(aLc, double.NaN);
                        this.ResultsByCase05.Add(aLc, double.NaN);
                    }
                }
                else if (this.fConnectionType == CCalc_Joint.EConnectionType.Plain)
                {
                    // Overlap joints compute only brace 1's failure. Brace 2's entries repeat that
                    // value.
                    this.b_eff_1 = Tables_7_10_to_7_14.b_eff(this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, this.b_0, this.t_0, this.f_y_0);
                    // The overlap width is computed from both braces' diameters, wall thicknesses
                    // and yield strengths.
                    this.b_e_ov_1 = Tables_7_10_to_7_14.d_e_ov(this.Brace1Diameter, this.Brace1Thickness, this.f_y_1, this.Brace2Diameter, this.Brace2Thickness, this.f_y_2);
                    // For an overlap, only brace failure is checked. lambda_ov is the overlap ratio
                    // set near the top of the method.
                    this.N_1_Rd_BF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_10.N_KNo_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, this.Brace1Diameter, this.b_eff_1, this.b_e_ov_1, this.lambda_ov, this.gamma_M5));
                    // The overlap result is written to all four brace entries. A change to the
                    // overlap formula therefore changes the brace 2 results as well.
                    this.N_1_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase03.Add(aLc, this.N_1_Rd_BF);
                    this.N_2_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase05.Add(aLc, this.N_1_Rd_BF);
                }
                else if (this.fConnectionType == CCalc_Joint.EConnectionType.FlangePlate)
                {
                    // The brace 1 effective width is computed against the plate here, while the
                    // overlap width on the next line still uses the two braces.
                    this.b_eff_1 = Tables_7_10_to_7_14.b_eff(this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, this.b_0, this.t_p, this.f_yp);
                    this.b_e_ov_1 = Tables_7_10_to_7_14.d_e_ov(this.Brace1Diameter, this.Brace1Thickness, this.f_y_1, this.Brace2Diameter, this.Brace2Thickness, this.f_y_2);
                    // This applies the same 0.85 width-ratio limit as the gap case.
                    this.beta_p = this.Brace1Diameter / this.hp_or_bp;
                    if (this.beta_p >= 0.85)
                    {
                        // The overlap formula is the same as in the plain case. Only the effective
                        // width b_eff_1 differs.
                        this.N_1_Rd_BF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_10.N_KNo_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, this.Brace1Diameter, this.b_eff_1, this.b_e_ov_1, this.lambda_ov, this.gamma_M5));
                        this.N_1_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                        this.ResultsByCase03.Add(aLc, this.N_1_Rd_BF);
                        this.N_2_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                        this.ResultsByCase05.Add(aLc, this.N_1_Rd_BF);
                    }
                    else
                    {
                        this.N_1_Rd_ByCase.Add(aLc, double.NaN);
                        this.ResultsByCase03.Add(aLc, double.NaN);
                        this.N_2_Rd_ByCase.Add(aLc, double.NaN);
                        this.ResultsByCase05.Add(aLc, double.NaN);
                    }
                }
                else if (this.fConnectionType == CCalc_Joint.EConnectionType.SidePlates)
                {
                    // This branch matches the plain overlap case except that the product leaves
                    // out mu.
                    this.b_eff_1 = Tables_7_10_to_7_14.b_eff(this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, this.b_0, this.t_0, this.f_y_0);
                    this.b_e_ov_1 = Tables_7_10_to_7_14.d_e_ov(this.Brace1Diameter, this.Brace1Thickness, this.f_y_1, this.Brace2Diameter, this.Brace2Thickness, this.f_y_2);
                    this.N_1_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_10.N_KNo_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, this.Brace1Diameter, this.b_eff_1, this.b_e_ov_1, this.lambda_ov, this.gamma_M5));
                    this.N_1_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase03.Add(aLc, this.N_1_Rd_BF);
                    this.N_2_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase05.Add(aLc, this.N_1_Rd_BF);
                }
                else if (this.fConnectionType == CCalc_Joint.EConnectionType.DivPlate)
                {
                    this.b_eff_1 = Tables_7_10_to_7_14.b_eff(this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, this.b_0, this.t_0, this.f_y_0);
                    // For a division plate, the plate's height, thickness and yield strength take
                    // the place of the overlapped brace.
                    this.b_e_ov_1 = Tables_7_10_to_7_14.d_e_ov(this.Brace1Diameter, this.Brace1Thickness, this.f_y_1, this.hp_or_bp, this.t_p, this.f_yp);
                    // A division plate uses a fixed overlap ratio of 0.79 instead of
                    // lambda_ov.
                    this.N_1_Rd_BF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_10.N_KNo_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, this.Brace1Diameter, this.b_eff_1, this.b_e_ov_1, 0.79, this.gamma_M5));
                    // The division-plate result is repeated for brace 2, unlike the RR
                    // division-plate branch, which computes each brace separately.
                    this.N_1_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase03.Add(aLc, this.N_1_Rd_BF);
                    this.N_2_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase05.Add(aLc, this.N_1_Rd_BF);
                }
                else
                {
                    // Other connection types in the overlap path give NaN for all four brace
                    // entries.
                    this.N_1_Rd_ByCase.Add(aLc, double.NaN);
                    this.ResultsByCase03.Add(aLc, double.NaN);
                    this.N_2_Rd_ByCase.Add(aLc, double.NaN);
                    this.ResultsByCase05.Add(aLc, double.NaN);
                }
                // Moment resistances are not computed for CR joints, so all four moment entries
                // are NaN whichever branch ran.
                this.M_ip_1_Rd_ByCase.Add(aLc, double.NaN);
                this.M_op_1_Rd_ByCase.Add(aLc, double.NaN);
                this.M_ip_2_Rd_ByCase.Add(aLc, double.NaN);
                this.M_op_2_Rd_ByCase.Add(aLc, double.NaN);
            }
            else if (this.fMemberConfig == CCalc_Joint.EMemberConfig.RR)
            {
                // RR is rectangular braces on a rectangular chord. It uses the same Table_7_12
                // formulas as CR, but with real widths and heights and no pi/4 factor.
                if (this.IsMultiplanar)
                {
                    this.mu = Table_7_19.mu_KK();
                }
                // beta averages the four brace dimensions over b_0. Example: 100 + 80 + 100 + 80 =
                // 360, / 4 = 90, / 200 = 0.45.
                this.beta = (this.Brace1Width + this.Brace2Width + this.Brace1Height + this.Brace2Height) / 4 / this.b_0;
                // The minimum gap must be in place before alpha is taken from Gap on the next
                // line.
                if (double.IsPositiveInfinity(this.Gap))
                {
                    this.Gap = this.CalcMinimumGap(this.beta, this.b_0);
                }
                // alpha depends on the gap, so the minimum gap must already have replaced the
                // infinity marker.
                this.alpha = Table_7_12.alpha(this.Gap, this.t_0);
                // In the overlap path, gamma, k_n and A_v0 are not recomputed. They keep the
                // values from earlier calls, but no overlap formula here reads them.
                if (this.UseGapCheck)
                {
                    // Unlike CR, gamma is set only in the gap path. Example: b_0 = 200 and t_0 =
                    // 10 give 10.
                    this.gamma = this.b_0 / 2 / this.t_0;
                    this.k_n = Tables_7_10_to_7_14.k_n(this.GetChordUtilisation(aLc), this.beta);
                    // The shear area comes from a table function using alpha, which depends on the
                    // gap. CR builds its A_v0 inline with alpha fixed at zero.
                    this.A_v0 = Table_7_12.A_v0(this.h_0, this.b_0, this.t_0, this.alpha);
                    if (this.fConnectionType == CCalc_Joint.EConnectionType.Plain)
                    {
                        // The punching and effective widths use each brace's width, the dimension
                        // across the chord.
                        this.b_ep_1 = Tables_7_10_to_7_14.b_ep(this.Brace1Width, this.b_0, this.t_0);
                        this.b_ep_2 = Tables_7_10_to_7_14.b_ep(this.Brace2Width, this.b_0, this.t_0);
                        this.b_eff_1 = Tables_7_10_to_7_14.b_eff(this.f_y_1, this.Brace1Thickness, this.Brace1Width, this.b_0, this.t_0, this.f_y_0);
                        this.b_eff_2 = Tables_7_10_to_7_14.b_eff(this.f_y_2, this.Brace2Thickness, this.Brace2Width, this.b_0, this.t_0, this.f_y_0);
                        // The chord-face call receives both braces' widths and heights, so brace
                        // 1's result also depends on brace 2's size.
                        this.N_1_Rd_CFF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CFF(this.k_n, this.f_y_0, this.t_0, this.gamma, this.Theta1, this.Brace1Width, this.Brace2Width, this.Brace1Height, this.Brace2Height, this.b_0, this.gamma_M5);
                        this.N_2_Rd_CFF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CFF(this.k_n, this.f_y_0, this.t_0, this.gamma, this.BraceAngle, this.Brace1Width, this.Brace2Width, this.Brace1Height, this.Brace2Height, this.b_0, this.gamma_M5);
                        // When both brace forces share a sign, the chord-face resistance is
                        // divided by 1.5. Math.Sign returns 0 for zero, so two zero forces also
                        // count as the same sign.
                        if (Math.Sign(this.N_1_Ed(aLc)) == Math.Sign(this.N_2_Ed(aLc)))
                        {
                            // Example: 300 becomes 200. The reduction applies only to this
                            // plain-connection branch and happens before the minimums below.
                            this.N_1_Rd_CFF /= 1.5;
                            this.N_2_Rd_CFF /= 1.5;
                        }
                        // This division applies only to the chord-face terms. Shear, brace failure
                        // and punching keep their full value.
                        this.N_0_Rd = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_0(this.A_0, this.A_v0, this.f_y_0, this.V_0_Ed(aLc), this.V_pl_Rd_0(this.A_v0), this.gamma_M5);
                        // Chord shear per brace uses the unreinforced A_v0 and each brace's angle.
                        this.N_1_Rd_CSF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_i(this.f_y_0, this.A_v0, this.Theta1, this.gamma_M5);
                        this.N_2_Rd_CSF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_i(this.f_y_0, this.A_v0, this.BraceAngle, this.gamma_M5);
                        // Brace failure passes height then width, the reverse of the width-first
                        // order in the chord-face call.
                        this.N_1_Rd_BF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Height, this.Brace1Width, this.b_eff_1, this.gamma_M5);
                        this.N_2_Rd_BF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_BF(this.f_y_2, this.Brace2Thickness, this.Brace2Height, this.Brace2Width, this.b_eff_2, this.gamma_M5);
                        this.N_1_Rd_PS = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_PSF(this.f_y_0, this.t_0, this.Theta1, this.Brace1Height, this.Brace1Width, this.b_ep_1, this.beta, this.gamma, this.gamma_M5);
                        this.N_2_Rd_PS = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_PSF(this.f_y_0, this.t_0, this.BraceAngle, this.Brace2Height, this.Brace2Width, this.b_ep_2, this.beta, this.gamma, this.gamma_M5);
                        // The stored minimums use the chord-face values after any 1.5 reduction
                        // above.
                        this.N_0_Rd_ByCase.Add(aLc, this.N_0_Rd);
                        this.N_1_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CFF, this.N_1_Rd_CSF, this.N_1_Rd_BF, this.N_1_Rd_PS }));
                        this.N_2_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CFF, this.N_2_Rd_CSF, this.N_2_Rd_BF, this.N_2_Rd_PS }));
                        this.ResultsByCase03.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CFF, this.N_1_Rd_CSF, this.N_1_Rd_BF, this.N_1_Rd_PS }));
                        this.ResultsByCase05.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CFF, this.N_2_Rd_CSF, this.N_2_Rd_BF, this.N_2_Rd_PS }));
                    }
                    else if (this.fConnectionType == CCalc_Joint.EConnectionType.FlangePlate)
                    {
                        // Brace 1's width over the plate dimension decides whether the plate
                        // formulas apply. Brace 2's width is not tested.
                        this.beta_p = this.Brace1Width / this.hp_or_bp;
                        // Example: b_0 = 200 and t_p = 10 give gamma_p = 10, which replaces gamma
                        // in the chord-face and punching calls.
                        this.gamma_p = this.b_0 / 2 / this.t_p;
                        // k_n is recalculated here with the same arguments already used above, so
                        // the value does not change.
                        this.k_n = Tables_7_10_to_7_14.k_n(this.GetChordUtilisation(aLc), this.beta);
                        // The effective widths use the plate thickness and plate yield strength,
                        // as in the CR flange-plate branch.
                        this.b_eff_1 = Tables_7_10_to_7_14.b_eff(this.f_y_1, this.Brace1Thickness, this.Brace1Width, this.b_0, this.t_p, this.f_yp);
                        this.b_eff_2 = Tables_7_10_to_7_14.b_eff(this.f_y_2, this.Brace2Thickness, this.Brace2Width, this.b_0, this.t_p, this.f_yp);
                        this.b_ep_1 = Tables_7_10_to_7_14.b_ep(this.Brace1Width, this.b_0, this.t_p);
                        this.b_ep_2 = Tables_7_10_to_7_14.b_ep(this.Brace2Width, this.b_0, this.t_p);
                        // Example: brace width 90 with hp_or_bp 100 gives 0.9, so the plate
                        // formulas run.
                        if (this.beta_p >= 0.85)
                        {
                            this.N_1_Rd_CFF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CFF(this.k_n, this.f_yp, this.t_p, this.gamma_p, this.Theta1, this.Brace1Width, this.Brace2Width, this.Brace1Height, this.Brace2Height, this.b_0, this.gamma_M5);
                            // The brace 2 check passes widths and heights in swapped order compared
                            // with the brace 1 check, so brace 2 is the first member in the
                            // formula.
                            this.N_2_Rd_CFF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CFF(this.k_n, this.f_yp, this.t_p, this.gamma_p, this.BraceAngle, this.Brace2Width, this.Brace1Width, this.Brace2Height, this.Brace1Height, this.b_0, this.gamma_M5);
                            // Chord shear keeps the chord's own values, with no plate
                            // contribution.
                            this.N_0_Rd = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_0(this.A_0, this.A_v0, this.f_y_0, this.V_0_Ed(aLc), this.V_pl_Rd_0(this.A_v0), this.gamma_M5);
                            this.N_1_Rd_CSF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_i(this.f_y_0, this.A_v0, this.Theta1, this.gamma_M5);
                            this.N_2_Rd_CSF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_i(this.f_y_0, this.A_v0, this.BraceAngle, this.gamma_M5);
                            this.N_1_Rd_BF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Height, this.Brace1Width, this.b_eff_1, this.gamma_M5);
                            this.N_2_Rd_BF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_BF(this.f_y_2, this.Brace2Thickness, this.Brace2Height, this.Brace2Width, this.b_eff_2, this.gamma_M5);
                            this.N_1_Rd_PS = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_PSF(this.f_yp, this.t_p, this.Theta1, this.Brace1Height, this.Brace1Width, this.b_ep_1, this.beta, this.gamma_p, this.gamma_M5);
                            this.N_2_Rd_PS = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_PSF(this.f_yp, this.t_p, this.BraceAngle, this.Brace2Height, this.Brace2Width, this.b_ep_2, this.beta, this.gamma_p, this.gamma_M5);
                            // These entries are added only when beta_p passes. Otherwise the
                            // report finds no chord-shear entry.
                            this.N_0_Rd_ByCase.Add(aLc, this.N_0_Rd);
                            this.N_1_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CFF, this.N_1_Rd_CSF, this.N_1_Rd_BF, this.N_1_Rd_PS }));
                            this.N_2_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CFF, this.N_2_Rd_CSF, this.N_2_Rd_BF, this.N_2_Rd_PS }));
                            this.ResultsByCase03.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CFF, this.N_1_Rd_CSF, this.N_1_Rd_BF, this.N_1_Rd_PS }));
                            this.ResultsByCase05.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CFF, this.N_2_Rd_CSF, this.N_2_Rd_BF, this.N_2_Rd_PS }));
                        }
                        else
                        {
                            // NaN marks the plate case as not covered below the width-ratio limit.
                            this.N_1_Rd_ByCase.Add(aLc, double.NaN);
                            this.ResultsByCase03.Add(aLc, double.NaN);
                            this.N_2_Rd_ByCase.Add(aLc, double.NaN);
                            this.ResultsByCase05.Add(aLc, double.NaN);
                        }
                    }
                    else if (this.fConnectionType == CCalc_Joint.EConnectionType.SidePlates)
                    {
                        // The widths use the chord wall, since side plates do not change the face
                        // the braces land on.
                        this.b_eff_1 = Tables_7_10_to_7_14.b_eff(this.f_y_1, this.Brace1Thickness, this.Brace1Width, this.b_0, this.t_0, this.f_y_0);
                        this.b_eff_2 = Tables_7_10_to_7_14.b_eff(this.f_y_2, this.Brace2Thickness, this.Brace2Width, this.b_0, this.t_0, this.f_y_0);
                        this.b_ep_1 = Tables_7_10_to_7_14.b_ep(this.Brace1Width, this.b_0, this.t_0);
                        this.b_ep_2 = Tables_7_10_to_7_14.b_ep(this.Brace2Width, this.b_0, this.t_0);
                        this.N_1_Rd_CFF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CFF(this.k_n, this.f_y_0, this.t_0, this.gamma, this.Theta1, this.Brace1Width, this.Brace2Width, this.Brace1Height, this.Brace2Height, this.b_0, this.gamma_M5);
                        // This has the same swapped member order as the flange-plate branch.
                        this.N_2_Rd_CFF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CFF(this.k_n, this.f_y_0, this.t_0, this.gamma, this.BraceAngle, this.Brace2Width, this.Brace1Width, this.Brace2Height, this.Brace1Height, this.b_0, this.gamma_M5);
                        // Example: A_0 = 6000 with h_0 = 200 and t_p = 10 gives 6000 + 4000 =
                        // 10000.
                        double reinforcedArea = this.A_0 + 2 * this.h_0 * this.t_p;
                        double reinforcedShearArea = this.A_v0 + 2 * this.h_0 * this.t_p;
                        // The plastic shear resistance uses the lower of the chord and plate yield
                        // strengths, as in CR.
                        this.N_0_Rd = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_0(reinforcedArea, reinforcedShearArea, this.f_y_0, this.V_0_Ed(aLc), this.V_pl_Rd_0(reinforcedShearArea, Math.Min(this.f_y_0, this.f_yp)), this.gamma_M5);
                        this.N_1_Rd_CSF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_i(this.f_y_0, reinforcedShearArea, this.Theta1, this.gamma_M5);
                        this.N_2_Rd_CSF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_CSF_i(this.f_y_0, reinforcedShearArea, this.BraceAngle, this.gamma_M5);
                        this.N_1_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Height, this.Brace1Width, this.b_eff_1, this.gamma_M5);
                        this.N_2_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_BF(this.f_y_2, this.Brace2Thickness, this.Brace2Height, this.Brace2Width, this.b_eff_2, this.gamma_M5);
                        this.N_1_Rd_PS = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_PSF(this.f_y_0, this.t_0, this.Theta1, this.Brace1Height, this.Brace1Width, this.b_ep_1, this.beta, this.gamma, this.gamma_M5);
                        this.N_2_Rd_PS = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_12.N_PSF(this.f_y_0, this.t_0, this.BraceAngle, this.Brace2Height, this.Brace2Width, this.b_ep_2, this.beta, this.gamma, this.gamma_M5);
                        // The side-plate minimums have no 1.5 reduction for like-signed forces.
                        // Only the plain branch applies it.
                        this.N_0_Rd_ByCase.Add(aLc, this.N_0_Rd);
                        this.N_1_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CFF, this.N_1_Rd_CSF, this.N_1_Rd_BF, this.N_1_Rd_PS }));
                        this.N_2_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CFF, this.N_2_Rd_CSF, this.N_2_Rd_BF, this.N_2_Rd_PS }));
                        this.ResultsByCase03.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CFF, this.N_1_Rd_CSF, this.N_1_Rd_BF, this.N_1_Rd_PS }));
                        this.ResultsByCase05.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CFF, this.N_2_Rd_CSF, this.N_2_Rd_BF, this.N_2_Rd_PS }));
                    }
                    else
                    {
                        // Other connection types in the gap path give NaN entries and no
                        // chord-shear entry.
                        this.N_1_Rd_ByCase.Add(aLc, double.NaN);
                        this.ResultsByCase03.Add(aLc, double.NaN);
                        this.N_2_Rd_ByCase.Add(aLc, double.NaN);
                        this.ResultsByCase05.Add(aLc, double.NaN);
                    }
                }
                else if (this.fConnectionType == CCalc_Joint.EConnectionType.Plain)
                {
                    // Plain overlap uses the chord wall for brace 1's effective width.
                    this.b_eff_1 = Tables_7_10_to_7_14.b_eff(this.f_y_1, this.Brace1Thickness, this.Brace1Width, this.b_0, this.t_0, this.f_y_0);
                    // Overlap widths use the b_e_ov formula for rectangular members.
                    this.b_e_ov_1 = Tables_7_10_to_7_14.b_e_ov(this.Brace1Width, this.Brace1Thickness, this.f_y_1, this.Brace2Width, this.Brace2Thickness, this.f_y_2);
                    // Brace failure for an overlap uses lambda_ov set near the top, either from
                    // the geometry or the fixed 0.25 for a brace stiffener.
                    this.N_1_Rd_BF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_10.N_KNo_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Height, this.Brace1Width, this.b_eff_1, this.b_e_ov_1, this.lambda_ov, this.gamma_M5);
                    // The brace 1 result is repeated for brace 2 in both collections.
                    this.N_1_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase03.Add(aLc, this.N_1_Rd_BF);
                    this.N_2_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase05.Add(aLc, this.N_1_Rd_BF);
                }
                else if (this.fConnectionType == CCalc_Joint.EConnectionType.FlangePlate)
                {
                    // With a flange plate, brace 1's effective width uses the plate thickness and
                    // plate yield strength.
                    this.b_eff_1 = Tables_7_10_to_7_14.b_eff(this.f_y_1, this.Brace1Thickness, this.Brace1Width, this.b_0, this.t_p, this.f_yp);
                    this.b_e_ov_1 = Tables_7_10_to_7_14.b_e_ov(this.Brace1Width, this.Brace1Thickness, this.f_y_1, this.Brace2Width, this.Brace2Thickness, this.f_y_2);
                    // The same 0.85 width-ratio limit applies as in the gap path.
                    this.beta_p = this.Brace1Width / this.hp_or_bp;
                    if (this.beta_p >= 0.85)
                    {
                        // Apart from b_eff_1, the call is the same as in the plain overlap branch.
                        this.N_1_Rd_BF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_10.N_KNo_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Height, this.Brace1Width, this.b_eff_1, this.b_e_ov_1, this.lambda_ov, this.gamma_M5);
                        // The order of these four adds differs from the other branches, but each
                        // collection still gets one entry for this load case.
                        this.N_1_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                        this.N_2_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                        this.ResultsByCase03.Add(aLc, this.N_1_Rd_BF);
                        this.ResultsByCase05.Add(aLc, this.N_1_Rd_BF);
                    }
                    else
                    {
                        // Below the width-ratio limit all four entries are NaN.
                        this.N_1_Rd_ByCase.Add(aLc, double.NaN);
                        this.ResultsByCase03.Add(aLc, double.NaN);
                        this.N_2_Rd_ByCase.Add(aLc, double.NaN);
                        this.ResultsByCase05.Add(aLc, double.NaN);
                    }
                }
                else if (this.fConnectionType == CCalc_Joint.EConnectionType.SidePlates)
                {
                    // Side plates in overlap use the plain overlap formula without mu.
                    this.b_eff_1 = Tables_7_10_to_7_14.b_eff(this.f_y_1, this.Brace1Thickness, this.Brace1Width, this.b_0, this.t_0, this.f_y_0);
                    this.b_e_ov_1 = Tables_7_10_to_7_14.b_e_ov(this.Brace1Width, this.Brace1Thickness, this.f_y_1, this.Brace2Width, this.Brace2Thickness, this.f_y_2);
                    this.N_1_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_10.N_KNo_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Height, this.Brace1Width, this.b_eff_1, this.b_e_ov_1, this.lambda_ov, this.gamma_M5);
                    this.N_1_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase03.Add(aLc, this.N_1_Rd_BF);
                    this.N_2_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase05.Add(aLc, this.N_1_Rd_BF);
                }
                else if (this.fConnectionType == CCalc_Joint.EConnectionType.DivPlate)
                {
                    // Both braces get their own effective width, since each is checked against the
                    // plate separately.
                    this.b_eff_1 = Tables_7_10_to_7_14.b_eff(this.f_y_1, this.Brace1Thickness, this.Brace1Width, this.b_0, this.t_0, this.f_y_0);
                    this.b_eff_2 = Tables_7_10_to_7_14.b_eff(this.f_y_2, this.Brace2Thickness, this.Brace2Width, this.b_0, this.t_0, this.f_y_0);
                    // Each brace is checked against the division plate on its own, with the fixed
                    // 0.79 ratio. The two results go to separate entries.
                    this.b_e_ov_1 = Tables_7_10_to_7_14.b_e_ov(this.Brace1Width, this.Brace1Thickness, this.f_y_1, this.hp_or_bp, this.t_p, this.f_yp);
                    // The overlap width for brace 2 is against the plate, not against brace 1.
                    this.b_e_ov_2 = Tables_7_10_to_7_14.b_e_ov(this.Brace2Width, this.Brace2Thickness, this.f_y_2, this.hp_or_bp, this.t_p, this.f_yp);
                    // Example: both braces identical give identical results. Different brace sizes
                    // give different entries for braces 1 and 2.
                    this.N_1_Rd_BF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_10.N_KNo_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Height, this.Brace1Width, this.b_eff_1, this.b_e_ov_1, 0.79, this.gamma_M5);
                    this.N_2_Rd_BF = this.mu * this.ReductionFactorDueToYieldStressAboveS355 * Table_7_10.N_KNo_BF(this.f_y_2, this.Brace2Thickness, this.Brace2Height, this.Brace2Width, this.b_eff_2, this.b_e_ov_2, 0.79, this.gamma_M5);
                    // Unlike every other overlap branch here, brace 2 gets its own value instead
                    // of brace 1's.
                    this.N_1_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.N_2_Rd_ByCase.Add(aLc, this.N_2_Rd_BF);
                    this.ResultsByCase03.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase05.Add(aLc, this.N_2_Rd_BF);
                }
                else
                {
                    // Other connection types in the overlap path give NaN entries.
                    this.N_1_Rd_ByCase.Add(aLc, double.NaN);
                    this.ResultsByCase03.Add(aLc, double.NaN);
                    this.N_2_Rd_ByCase.Add(aLc, double.NaN);
                    this.ResultsByCase05.Add(aLc, double.NaN);
                }
                // RR joints produce no moment resistances.
                this.M_ip_1_Rd_ByCase.Add(aLc, double.NaN);
                // These NaN entries are added whichever branch ran, so the moment reads at the end
                // always find an entry.
                this.M_ip_2_Rd_ByCase.Add(aLc, double.NaN);
                this.M_op_1_Rd_ByCase.Add(aLc, double.NaN);
                this.M_op_2_Rd_ByCase.Add(aLc, double.NaN);
            }
            else if (this.fMemberConfig == CCalc_Joint.EMemberConfig.CI)
            {
                // CI is round braces on an I-section chord, described by flange thickness, web
                // thickness and root radius. A brace in compression gets a wall slenderness check
                // first.
                if (this.N_1_Ed(aLc) < 0)
                {
                    // The wall limit for a compressed round member is d/t <= 50 * 235e6 /
                    // f_y_1. Example: 355e6 gives 50 * 0.662 = 33.1. A value of zero
                    // makes the limit infinite, so the check passes.
                    double slendernessFactor = 235000000 / this.f_y_1;
                    // CheckResult55 is created only when brace 1 is in compression. In any other
                    // case it keeps whatever it held before.
                    this.CheckResult55 = new CCheckRes("EN1993/140", "", "", (this.Brace1Diameter / this.Brace1Thickness <= 50 * slendernessFactor), CLng.TranslateString(CLng.EDest.Document, "Calcul_Ok"), "", "");
                    // A failed slenderness check only adds an info message. The resistances below
                    // are still computed.
                    if (!this.CheckResult55.Passed)
                    {
                        // The message's argument is the slenderness limit itself, so the report
                        // can show the value that was exceeded.
                        this.fMessages.AddMsg(new CMsg(EMsgType.Info, EDataMsgOrigin.Check, null, CLng.TranslateString(CLng.EDest.Document, "DisplayMsg"), new object[] { "CALC_COMPRESSION_MEMBER_CHORD_RESIS", 50 * slendernessFactor }));
                    }
                }
                // Brace 2 is checked independently with its own yield strength, so either, both or
                // neither check may run.
                if (this.N_2_Ed(aLc) < 0)
                {
                    // Example: f_y_2 = 235e6 gives a factor of 1 and a limit of 50, so a 100 by 2
                    // brace (ratio 50) just passes.
                    double slendernessFactor = 235000000 / this.f_y_2;
                    this.CheckResult56 = new CCheckRes("EN1993/141", "", "", (this.Brace2Diameter / this.Brace2Thickness <= 50 * slendernessFactor), CLng.TranslateString(CLng.EDest.Document, "Calcul_Ok"), "", "");
                    // As for brace 1, a failure only adds an info message.
                    if (!this.CheckResult56.Passed)
                    {
                        this.fMessages.AddMsg(new CMsg(EMsgType.Info, EDataMsgOrigin.Check, null, CLng.TranslateString(CLng.EDest.Document, "DisplayMsg"), new object[] { "CALC_COMPRESSION_MEMBER_CHORD_RESIS", 50 * slendernessFactor }));
                    }
                }
                // beta is the mean brace diameter over the flange width. Example: 100 and 80 over
                // 180 gives 0.5.
                this.beta = (this.Brace1Diameter + this.Brace2Diameter) / 2 / this.b_0;
                // For the CI and RI configurations, the slenderness uses the chord flange
                // thickness t_f_0.
                this.gamma = this.b_0 / 2 / this.t_f_0;
                // The gap path checks web yielding, brace failure and chord shear. The overlap
                // path checks only brace failure.
                if (this.UseGapCheck)
                {
                    // The last argument chooses between the gap and overlap forms of the effective
                    // width: false here, true in the overlap branch.
                    this.p_eff_1 = Table_7_21.p_eff(this.f_y_0, this.t_f_0, this.t_w_0, this.r_0, this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, false);
                    // Both effective lengths use the chord's flange, web and root radius with each
                    // brace's own wall and diameter.
                    this.p_eff_2 = Table_7_21.p_eff(this.f_y_0, this.t_f_0, this.t_w_0, this.r_0, this.f_y_2, this.Brace2Thickness, this.Brace2Diameter, false);
                    // alpha is zero for round braces on this chord, so the shear area has no
                    // flange contribution.
                    this.alpha = 0;
                    // The shear area comes from the I-section table using A_0, the flange and web
                    // dimensions and alpha.
                    this.A_v0 = Table_7_21.A_v0(this.A_0, this.b_0, this.t_f_0, this.t_w_0, this.r_0, this.alpha);
                    // b_w is the web length loaded by each brace, which depends on the brace
                    // angle. It feeds the web-yielding resistance on the following lines.
                    this.b_w_1 = Table_7_21.b_w(this.t_f_0, this.r_0, this.Brace1Thickness, this.Brace1Diameter, this.Theta1);
                    this.b_w_2 = Table_7_21.b_w(this.t_f_0, this.r_0, this.Brace2Thickness, this.Brace2Diameter, this.BraceAngle);
                    // Web yielding is scaled by pi/4, and the products in this configuration leave
                    // out mu.
                    this.N_1_Rd_CWY = this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_21.N_CWY_KNg(this.f_y_0, this.t_w_0, this.b_w_1, this.Theta1, this.gamma_M5));
                    this.N_2_Rd_CWY = this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_21.N_CWY_KNg(this.f_y_0, this.t_w_0, this.b_w_2, this.BraceAngle, this.gamma_M5));
                    // The width ratio Brace1Diameter / Brace2Diameter is used as a ratio of the two
                    // brace sizes. A zero brace diameter gives an infinite ratio.
                    this.N_1_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_21.N_BF_KNg(this.f_y_1, this.Brace1Thickness, this.p_eff_1, this.Theta1, this.Gap, this.t_f_0, this.beta, this.gamma, this.Brace1Diameter / this.Brace2Diameter, this.gamma_M5));
                    // Brace 2 receives the same brace-size ratio as brace 1, not the inverse
                    // ratio.
                    this.N_2_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_21.N_BF_KNg(this.f_y_2, this.Brace2Thickness, this.p_eff_2, this.BraceAngle, this.Gap, this.t_f_0, this.beta, this.gamma, this.Brace1Diameter / this.Brace2Diameter, this.gamma_M5));
                    // Chord shear here uses the I-section table function, not the one from
                    // Table_7_12 used for hollow chords.
                    this.N_0_Rd = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_21.N_CSF_0(this.A_0, this.A_v0, this.f_y_0, this.V_0_Ed(aLc), this.V_pl_Rd_0(this.A_v0), this.gamma_M5);
                    this.N_1_Rd_CSF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_21.N_CSF_i(this.f_y_0, this.A_v0, this.Theta1, this.gamma_M5);
                    this.N_2_Rd_CSF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_21.N_CSF_i(this.f_y_0, this.A_v0, this.BraceAngle, this.gamma_M5);
                    // The chord-shear entry is added only in the gap path of this configuration.
                    this.N_0_Rd_ByCase.Add(aLc, this.N_0_Rd);
                    // For this configuration, chord web yielding (N_1_Rd_CWY) replaces the
                    // chord-face mode in the minimum.
                    this.N_1_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CWY, this.N_1_Rd_BF, this.N_1_Rd_CSF }));
                    this.ResultsByCase03.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CWY, this.N_1_Rd_BF, this.N_1_Rd_CSF }));
                    this.N_2_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CWY, this.N_2_Rd_BF, this.N_2_Rd_CSF }));
                    this.ResultsByCase05.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CWY, this.N_2_Rd_BF, this.N_2_Rd_CSF }));
                }
                else
                {
                    // The last argument true selects the overlap form of the effective length.
                    this.p_eff_1 = Table_7_21.p_eff(this.f_y_0, this.t_f_0, this.t_w_0, this.r_0, this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, true);
                    // The overlap width uses both braces' diameters, thicknesses and yield
                    // strengths.
                    this.b_e_ov_1 = Table_7_21.b_e_ov(this.Brace1Diameter, this.Brace1Thickness, this.f_y_1, this.Brace2Diameter, this.Brace2Thickness, this.f_y_2);
                    // Brace failure in overlap reads lambda_ov from the top of the method.
                    this.N_1_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_21.N_KNo_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, this.Brace1Diameter, this.p_eff_1, this.b_e_ov_1, this.lambda_ov, this.gamma_M5));
                    // The brace 1 result fills all four entries.
                    this.N_1_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase03.Add(aLc, this.N_1_Rd_BF);
                    this.N_2_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase05.Add(aLc, this.N_1_Rd_BF);
                }
                // This configuration has no moment resistances, so all four entries are NaN.
                this.M_ip_1_Rd_ByCase.Add(aLc, double.NaN);
                this.M_op_1_Rd_ByCase.Add(aLc, double.NaN);
                this.M_ip_2_Rd_ByCase.Add(aLc, double.NaN);
                this.M_op_2_Rd_ByCase.Add(aLc, double.NaN);
            }
            else if (this.fMemberConfig == CCalc_Joint.EMemberConfig.RI)
            {
                // RI is rectangular braces on an I-section chord. A compressed brace has both of
                // its walls checked against the rectangular-section limit.
                if (this.N_1_Ed(aLc) < 0)
                {
                    // The limit for a compressed rectangular wall is c/t <= 38 * epsilon, with
                    // epsilon = sqrt(235e6 / value). Example: 355e6 gives epsilon 0.814 and a
                    // limit of 30.9.
                    double epsilon = Math.Sqrt(235000000 / this.f_y_1);
                    // The flat width is the outer dimension minus two walls and two inner radii.
                    // Example: (200 - 20 - 20) / 10 = 16.
                    this.CheckResult66 = new CCheckRes("EN1993/146", "", "", ((this.Brace1Height - 2 * this.Brace1Thickness - 2 * this.Brace1InnerRadius) / this.Brace1Thickness <= 38 * epsilon), CLng.TranslateString(CLng.EDest.Document, "Calcul_Ok"), "", "");
                    // Each wall's check stores its own result field and can add its own info
                    // message.
                    if (!this.CheckResult66.Passed)
                    {
                        this.fMessages.AddMsg(new CMsg(EMsgType.Info, EDataMsgOrigin.Check, null, CLng.TranslateString(CLng.EDest.Document, "DisplayMsg"), new object[] { "CALC_COMPRESSION_MEMBER_BRACE_1_RESIS", 38 * epsilon }));
                    }
                    // The second check uses the brace width in place of the height. Example: (120
                    // - 16 - 16) / 8 = 11 passes against 30.9.
                    this.CheckResult67 = new CCheckRes("EN1993/147", "", "", ((this.Brace1Width - 2 * this.Brace1Thickness - 2 * this.Brace1InnerRadius) / this.Brace1Thickness <= 38 * epsilon), CLng.TranslateString(CLng.EDest.Document, "Calcul_Ok"), "", "");
                    if (!this.CheckResult67.Passed)
                    {
                        // The message argument is the limit 38 * epsilon, the same for both walls
                        // of a brace.
                        this.fMessages.AddMsg(new CMsg(EMsgType.Info, EDataMsgOrigin.Check, null, CLng.TranslateString(CLng.EDest.Document, "DisplayMsg"), new object[] { "CALC_COMPRESSION_MEMBER_BRACE_2_RESIS", 38 * epsilon }));
                    }
                }
                // beta is set between the two slenderness checks. It is used only in the gap
                // branch below.
                this.beta = (this.Brace1Width + this.Brace2Width + this.Brace1Height + this.Brace2Height) / 4 / this.b_0;
                // gamma uses the flange thickness. Example: b_0 = 180 and t_f_0 = 12 give 7.5.
                this.gamma = this.b_0 / 2 / this.t_f_0;
                // Brace 2's two walls are checked with brace 2's own yield strength, in a separate
                // block from brace 1's.
                if (this.N_2_Ed(aLc) < 0)
                {
                    double epsilon = Math.Sqrt(235000000 / this.f_y_2);
                    this.CheckResult68 = new CCheckRes("EN1993/148", "", "", ((this.Brace2Height - 2 * this.Brace2Thickness - 2 * this.Brace2InnerRadius) / this.Brace2Thickness <= 38 * epsilon), CLng.TranslateString(CLng.EDest.Document, "Calcul_Ok"), "", "");
                    if (!this.CheckResult68.Passed)
                    {
                        this.fMessages.AddMsg(new CMsg(EMsgType.Info, EDataMsgOrigin.Check, null, CLng.TranslateString(CLng.EDest.Document, "DisplayMsg"), new object[] { "CALC_COMPRESSION_MEMBER_BRACE_3_RESIS", 38 * epsilon }));
                    }
                    this.CheckResult69 = new CCheckRes("EN1993/149", "", "", ((this.Brace2Width - 2 * this.Brace2Thickness - 2 * this.Brace2InnerRadius) / this.Brace2Thickness <= 38 * epsilon), CLng.TranslateString(CLng.EDest.Document, "Calcul_Ok"), "", "");
                    if (!this.CheckResult69.Passed)
                    {
                        this.fMessages.AddMsg(new CMsg(EMsgType.Info, EDataMsgOrigin.Check, null, CLng.TranslateString(CLng.EDest.Document, "DisplayMsg"), new object[] { "CALC_COMPRESSION_MEMBER_BRACE_4_RESIS", 38 * epsilon }));
                    }
                }
                // The gap path computes web yielding, brace failure and chord shear. The overlap
                // path computes only brace failure.
                if (this.UseGapCheck)
                {
                    // For rectangular braces the effective length takes both height and width.
                    this.p_eff_1 = Table_7_21.p_eff(this.f_y_0, this.t_f_0, this.t_w_0, this.r_0, this.f_y_1, this.Brace1Thickness, this.Brace1Height, this.Brace1Width, false);
                    this.p_eff_2 = Table_7_21.p_eff(this.f_y_0, this.t_f_0, this.t_w_0, this.r_0, this.f_y_2, this.Brace2Thickness, this.Brace2Height, this.Brace2Width, false);
                    // For rectangular braces, alpha depends on the gap and the flange thickness.
                    this.alpha = Table_7_21.alpha(this.Gap, this.t_f_0);
                    // A_v0 depends on alpha, so a different gap changes the chord-shear terms.
                    this.A_v0 = Table_7_21.A_v0(this.A_0, this.b_0, this.t_f_0, this.t_w_0, this.r_0, this.alpha);
                    // The web length uses the brace height, the dimension along the chord.
                    this.b_w_1 = Table_7_21.b_w(this.t_f_0, this.r_0, this.Brace1Thickness, this.Brace1Height, this.Theta1);
                    this.b_w_2 = Table_7_21.b_w(this.t_f_0, this.r_0, this.Brace2Thickness, this.Brace2Height, this.BraceAngle);
                    // Rectangular braces have no pi/4 factor, unlike CI.
                    this.N_1_Rd_CWY = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_21.N_CWY_KNg(this.f_y_0, this.t_w_0, this.b_w_1, this.Theta1, this.gamma_M5);
                    this.N_2_Rd_CWY = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_21.N_CWY_KNg(this.f_y_0, this.t_w_0, this.b_w_2, this.BraceAngle, this.gamma_M5);
                    // The ratio of brace widths is passed to both braces' brace-failure calls, the
                    // same way as in CI.
                    this.N_1_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_21.N_BF_KNg(this.f_y_1, this.Brace1Thickness, this.p_eff_1, this.Theta1, this.Gap, this.t_f_0, this.beta, this.gamma, this.Brace1Width / this.Brace2Width, this.gamma_M5);
                    this.N_2_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_21.N_BF_KNg(this.f_y_2, this.Brace2Thickness, this.p_eff_2, this.BraceAngle, this.Gap, this.t_f_0, this.beta, this.gamma, this.Brace1Width / this.Brace2Width, this.gamma_M5);
                    // Chord shear uses the I-section shear area just computed.
                    this.N_0_Rd = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_21.N_CSF_0(this.A_0, this.A_v0, this.f_y_0, this.V_0_Ed(aLc), this.V_pl_Rd_0(this.A_v0), this.gamma_M5);
                    this.N_1_Rd_CSF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_21.N_CSF_i(this.f_y_0, this.A_v0, this.Theta1, this.gamma_M5);
                    this.N_2_Rd_CSF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_21.N_CSF_i(this.f_y_0, this.A_v0, this.BraceAngle, this.gamma_M5);
                    this.N_0_Rd_ByCase.Add(aLc, this.N_0_Rd);
                    // Example: CWY 280, BF 260 and CSF 300 give a governing value of 260 for brace
                    // 1.
                    this.N_1_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CWY, this.N_1_Rd_BF, this.N_1_Rd_CSF }));
                    this.ResultsByCase03.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CWY, this.N_1_Rd_BF, this.N_1_Rd_CSF }));
                    this.N_2_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CWY, this.N_2_Rd_BF, this.N_2_Rd_CSF }));
                    this.ResultsByCase05.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CWY, this.N_2_Rd_BF, this.N_2_Rd_CSF }));
                }
                else
                {
                    // true selects the overlap form of the effective length, as in CI.
                    this.p_eff_1 = Table_7_21.p_eff(this.f_y_0, this.t_f_0, this.t_w_0, this.r_0, this.f_y_1, this.Brace1Thickness, this.Brace1Height, this.Brace1Width, true);
                    // The overlap width is computed from the two braces' widths, thicknesses and
                    // yield strengths.
                    this.b_e_ov_1 = Table_7_21.b_e_ov(this.Brace1Width, this.Brace1Thickness, this.f_y_1, this.Brace2Width, this.Brace2Thickness, this.f_y_2);
                    // The overlap brace-failure result for brace 1 is repeated for brace 2 below.
                    this.N_1_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_21.N_KNo_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Height, this.Brace1Width, this.p_eff_1, this.b_e_ov_1, this.lambda_ov, this.gamma_M5);
                    this.N_1_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase03.Add(aLc, this.N_1_Rd_BF);
                    this.N_2_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase05.Add(aLc, this.N_1_Rd_BF);
                }
                // RI has no moment resistances, so all four entries are NaN.
                this.M_ip_1_Rd_ByCase.Add(aLc, double.NaN);
                this.M_op_1_Rd_ByCase.Add(aLc, double.NaN);
                this.M_ip_2_Rd_ByCase.Add(aLc, double.NaN);
                this.M_op_2_Rd_ByCase.Add(aLc, double.NaN);
            }
            else if (this.fMemberConfig == CCalc_Joint.EMemberConfig.CU)
            {
                // The effective chord width b_0_star is used in place of b_0 for all width terms
                // of this configuration.
                double effectiveChordWidth = Table_7_24.b_0_star(this.b_0, this.t_w_0, this.r_0);
                // Both effective widths are computed before the gap/overlap split, since both
                // paths read b_eff_1.
                this.b_eff_1 = Table_7_24.b_eff(this.f_y_0, this.t_0, effectiveChordWidth, this.f_y_1, this.Brace1Thickness, this.Brace1Diameter);
                this.b_eff_2 = Table_7_24.b_eff(this.f_y_0, this.t_0, effectiveChordWidth, this.f_y_2, this.Brace2Thickness, this.Brace2Diameter);
                // This configuration does not replace the infinity marker, so with a chord
                // stiffener Gap stays infinite for the eccentricity checks.
                if (this.UseGapCheck)
                {
                    // alpha is fixed at zero for round braces, so A_v0 does not depend on the gap
                    // here.
                    this.alpha = 0;
                    // The shear area uses the effective chord width, not b_0.
                    this.A_v0 = Table_7_24.A_v0(this.A_0, this.t_0, effectiveChordWidth, this.alpha);
                    // Brace failure passes the diameter twice and is scaled by pi/4.
                    this.N_1_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_24.N_KNg_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, this.Brace1Diameter, this.b_eff_1, this.gamma_M5));
                    this.N_2_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_24.N_KNg_BF(this.f_y_2, this.Brace2Thickness, this.Brace2Diameter, this.Brace2Diameter, this.b_eff_2, this.gamma_M5));
                    // Chord shear for this load case uses the per-case shear force V_0_Ed(aLc).
                    this.N_0_Rd = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_24.N_CSF_0(this.A_0, this.A_v0, this.f_y_0, this.V_0_Ed(aLc), this.V_pl_Rd_0(this.A_v0), this.gamma_M5);
                    this.N_1_Rd_CSF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_24.N_CSF_i(this.f_y_0, this.A_v0, this.Theta1, this.gamma_M5);
                    this.N_2_Rd_CSF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_24.N_CSF_i(this.f_y_0, this.A_v0, this.BraceAngle, this.gamma_M5);
                    // The chord-shear entry exists only in the gap path.
                    this.N_0_Rd_ByCase.Add(aLc, this.N_0_Rd);
                    // N_1_Rd_CWY, N_2_Rd_CWY and N_2_Rd_BF are not assigned in this branch, so the
                    // minimums read whatever values those members already hold.
                    this.N_1_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CWY, this.N_1_Rd_BF, this.N_1_Rd_CSF }));
                    // The brace 1 minimum is written to both brace 1 collections.
                    this.ResultsByCase03.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CWY, this.N_1_Rd_BF, this.N_1_Rd_CSF }));
                    this.N_2_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CWY, this.N_2_Rd_BF, this.N_2_Rd_CSF }));
                    this.ResultsByCase05.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CWY, this.N_2_Rd_BF, this.N_2_Rd_CSF }));
                }
                else
                {
                    // The overlap width uses both braces' diameters.
                    this.b_e_ov_1 = Table_7_24.b_e_ov(this.Brace1Diameter, this.Brace1Thickness, this.f_y_1, this.Brace2Diameter, this.Brace2Thickness, this.f_y_2);
                    // The overlap brace-failure result fills all four entries.
                    this.N_1_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_24.N_KNo_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Diameter, this.Brace1Diameter, this.b_eff_1, this.b_e_ov_1, this.lambda_ov, this.gamma_M5));
                    // The brace 2 entries below repeat brace 1's value.
                    this.N_1_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase03.Add(aLc, this.N_1_Rd_BF);
                    this.N_2_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase05.Add(aLc, this.N_1_Rd_BF);
                }
                // CU has no moment resistances, so all four entries are NaN.
                this.M_ip_1_Rd_ByCase.Add(aLc, double.NaN);
                this.M_op_1_Rd_ByCase.Add(aLc, double.NaN);
                this.M_ip_2_Rd_ByCase.Add(aLc, double.NaN);
                this.M_op_2_Rd_ByCase.Add(aLc, double.NaN);
            }
            else if (this.fMemberConfig == CCalc_Joint.EMemberConfig.RU)
            {
                // The effective width comes from the flange width, web thickness and root radius,
                // and replaces b_0 throughout this configuration.
                double effectiveChordWidth = Table_7_24.b_0_star(this.b_0, this.t_w_0, this.r_0);
                // Example: brace width 100 over an effective width of 180 gives 0.556. Only the
                // minimum-gap call uses it.
                double widthRatio = this.Brace1Width / effectiveChordWidth;
                // The effective widths use brace widths, the dimension across the chord.
                this.b_eff_1 = Table_7_24.b_eff(this.f_y_0, this.t_0, effectiveChordWidth, this.f_y_1, this.Brace1Thickness, this.Brace1Width);
                this.b_eff_2 = Table_7_24.b_eff(this.f_y_0, this.t_0, effectiveChordWidth, this.f_y_2, this.Brace2Thickness, this.Brace2Width);
                // The infinity marker is replaced only in the gap path. With a chord stiffener
                // UseGapCheck is true, so the marker is always replaced for RU.
                if (this.UseGapCheck)
                {
                    // Only RU replaces the infinity marker here. It uses the width ratio and the
                    // effective width in place of beta and b_0.
                    if (double.IsPositiveInfinity(this.Gap))
                    {
                        this.Gap = this.CalcMinimumGap(widthRatio, effectiveChordWidth);
                    }
                    // alpha depends on the gap, so it must come after the marker is replaced.
                    this.alpha = Table_7_24.alpha(this.Gap, this.t_0);
                    // A_v0 uses the effective chord width and this alpha.
                    this.A_v0 = Table_7_24.A_v0(this.A_0, this.t_0, effectiveChordWidth, this.alpha);
                    // Rectangular braces pass height and width and are scaled by pi/4, as in CU.
                    this.N_1_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_24.N_KNg_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Height, this.Brace1Width, this.b_eff_1, this.gamma_M5));
                    this.N_2_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * (0.25 * Math.PI * Table_7_24.N_KNg_BF(this.f_y_2, this.Brace2Thickness, this.Brace2Height, this.Brace2Width, this.b_eff_2, this.gamma_M5));
                    // Chord shear takes the per-case shear force.
                    this.N_0_Rd = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_24.N_CSF_0(this.A_0, this.A_v0, this.f_y_0, this.V_0_Ed(aLc), this.V_pl_Rd_0(this.A_v0), this.gamma_M5);
                    this.N_1_Rd_CSF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_24.N_CSF_i(this.f_y_0, this.A_v0, this.Theta1, this.gamma_M5);
                    this.N_2_Rd_CSF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_24.N_CSF_i(this.f_y_0, this.A_v0, this.BraceAngle, this.gamma_M5);
                    this.N_0_Rd_ByCase.Add(aLc, this.N_0_Rd);
                    // The brace 1 minimum goes to both brace 1 collections.
                    this.N_1_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CWY, this.N_1_Rd_BF, this.N_1_Rd_CSF }));
                    this.ResultsByCase03.Add(aLc, CMathHelper.MinValue(new double[] { this.N_1_Rd_CWY, this.N_1_Rd_BF, this.N_1_Rd_CSF }));
                    this.N_2_Rd_ByCase.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CWY, this.N_2_Rd_BF, this.N_2_Rd_CSF }));
                    this.ResultsByCase05.Add(aLc, CMathHelper.MinValue(new double[] { this.N_2_Rd_CWY, this.N_2_Rd_BF, this.N_2_Rd_CSF }));
                }
                else
                {
                    // The overlap width uses both braces' widths.
                    this.b_e_ov_1 = Table_7_24.b_e_ov(this.Brace1Width, this.Brace1Thickness, this.f_y_1, this.Brace2Width, this.Brace2Thickness, this.f_y_2);
                    // This overlap product has no pi/4 factor, unlike the gap-path brace failure
                    // above.
                    this.N_1_Rd_BF = this.ReductionFactorDueToYieldStressAboveS355 * Table_7_24.N_KNo_BF(this.f_y_1, this.Brace1Thickness, this.Brace1Height, this.Brace1Width, this.b_eff_1, this.b_e_ov_1, this.lambda_ov, this.gamma_M5);
                    // The overlap result fills all four entries.
                    this.N_1_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase03.Add(aLc, this.N_1_Rd_BF);
                    this.N_2_Rd_ByCase.Add(aLc, this.N_1_Rd_BF);
                    this.ResultsByCase05.Add(aLc, this.N_1_Rd_BF);
                }
                // RU has no moment resistances, so all four entries are NaN.
                this.M_ip_1_Rd_ByCase.Add(aLc, double.NaN);
                this.M_op_1_Rd_ByCase.Add(aLc, double.NaN);
                this.M_ip_2_Rd_ByCase.Add(aLc, double.NaN);
                this.M_op_2_Rd_ByCase.Add(aLc, double.NaN);
            }
            // Weld checks run for flange plates only. They use the chord ultimate strength and a
            // weld length of 2 * l_p, e.g. 2 * 150 = 300.
            if (this.fConnectionType == CCalc_Joint.EConnectionType.FlangePlate)
            {
                // l_w is kept in a field and passed to the weld routine on the next line.
                this.l_w = 2 * this.l_p;
                // The weld routine receives both brace forces for this load case. The report shows
                // a_req, a_req_2 and a_p_req as they stand after this call.
                this.CalcPlateWelds(this.f_u_0, this.l_w, this.Theta1, this.BraceAngle, this.gamma_M2, this.N_1_Ed(aLc), this.N_2_Ed(aLc));
            }
            // This inverts the gap formula to get the noding eccentricity as a fraction of h_0.
            // Outside the range -0.55 to 0.25 the warning fires. Example: gap 58.6 at 45° with
            // depths 100 and h_0 = 200 gives (58.6 + 141.4) / 2 - 100 = 0, so the ratio is 0.
            double eccentricityRatio = ((this.Gap + brace1Depth / 2 / Math.Sin(this.Theta1) + brace2Depth / 2 / Math.Sin(this.BraceAngle)) / (1 / Math.Tan(this.Theta1) + 1 / Math.Tan(this.BraceAngle)) - this.h_0 / 2) / this.h_0;
            // Example: gap 200 at 45° with depths 100 and h_0 = 200 gives (341.4/2 - 100)/200 =
            // 0.354, which is above 0.25, so the warning is added.
            if (eccentricityRatio < -0.55 || eccentricityRatio > 0.25)
            {
                // The message text is taken from the translated resource table, and no values are
                // attached.
                this.fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.Message, null, CLng.TranslateString(CLng.EDest.Document, "WelMsg"), new object[0]));
            }
            // Both stiffener blocks first set IsCalculated to true and then may clear it. Without
            // either stiffener, IsCalculated is left as it was.
            if (this.HasChordStiffener)
            {
                // IsCalculated stays true only if the eccentricity falls below the stiffener's
                // limit.
                this.IsCalculated = true;
                // With a chord stiffener, the smallest permitted gap is max(t_1 + t_2, gap / 3).
                // That gap is converted to an eccentricity ratio in the same way.
                double limitEccentricity = ((Math.Max(this.Brace1Thickness + this.Brace2Thickness, this.Gap / 3) + brace1Depth / 2 / Math.Sin(this.Theta1) + brace2Depth / 2 / Math.Sin(this.BraceAngle)) / (1 / Math.Tan(this.Theta1) + 1 / Math.Tan(this.BraceAngle)) - this.h_0 / 2) / this.h_0;
                // The current eccentricity is the ratio computed above from the final Gap.
                double currentEccentricity = eccentricityRatio;
                // Example: a limit of -0.6 is raised to -0.55. A current ratio of -0.3 is then not
                // below -0.55, so IsCalculated is cleared.
                double lowerLimit = Math.Max(limitEccentricity, -0.55);
                // IsCalculated is cleared only when the actual eccentricity, capped at 0.25, is
                // not below the tighter of the computed limit and -0.55.
                if (Math.Min(currentEccentricity, 0.25) >= lowerLimit)
                {
                    // Clearing the flag here means the chord-stiffener limit is satisfied.
                    this.IsCalculated = false;
                }
            }
            // This block runs after the chord-stiffener block, so with both stiffeners set its
            // result replaces the first one's.
            if (this.HasBraceStiffener)
            {
                // The flag is set again before the test, independently of the chord-stiffener
                // result.
                this.IsCalculated = true;
                // With a brace stiffener, the limit uses an overlap of 0.6 times the brace height
                // along the chord.
                double limitEccentricity = ((-(0.6) * this.Brace2Height / Math.Sin(this.BraceAngle) + brace1Depth / 2 / Math.Sin(this.Theta1) + brace2Depth / 2 / Math.Sin(this.BraceAngle)) / (1 / Math.Tan(this.Theta1) + 1 / Math.Tan(this.BraceAngle)) - this.h_0 / 2) / this.h_0;
                // The current eccentricity is compared against the brace-stiffener limit.
                double currentEccentricity = eccentricityRatio;
                // Example: a limit of -0.2 with a current ratio of -0.3 leaves IsCalculated true.
                double lowerLimit = Math.Max(limitEccentricity, -0.55);
                // The current ratio is capped at 0.25 before the comparison, the same way as in
                // the chord-stiffener block.
                if (Math.Min(currentEccentricity, 0.25) >= lowerLimit)
                {
                    // Clearing the flag means the brace-stiffener limit is satisfied.
                    this.IsCalculated = false;
                }
            }
            // The combined chord check runs for multiplanar joints only and adds warnings. It does
            // not change any stored resistance.
            if (this.IsMultiplanar)
            {
                // The shear area for the round chord is set here.
                if (this.fMemberConfig == CCalc_Joint.EMemberConfig.CN)
                {
                    // For a round chord, the shear area is 2 * A_0 / pi.
                    this.A_v0_Multiplanar = 2 * this.A_0 / Math.PI;
                }
                // CR and RR share the rectangular-chord shear area.
                if (this.fMemberConfig == CCalc_Joint.EMemberConfig.CR || this.fMemberConfig == CCalc_Joint.EMemberConfig.RR)
                {
                    // For a rectangular chord, the shear area is A_0 * h_0 / (b_0 + h_0). Example:
                    // A_0 = 6000, h_0 = 200, b_0 = 100 gives 4000.
                    this.A_v0_Multiplanar = this.A_0 * this.h_0 / (this.b_0 + this.h_0);
                }
                // This is the plastic shear resistance A_v * f_y / sqrt(3) / gamma_M0.
                double shearResistance = this.A_v0_Multiplanar * this.f_y_0 / Math.Sqrt(3) * 1 / this.gamma_M0;
                // Example: A_0 = 0.006 with f_y_0 = 355e6 and gamma_M0 = 1.0 gives 2.13e6.
                double axialResistance = this.A_0 * this.f_y_0 / this.gamma_M0;
                // The loop runs once per entry of LoadCaseSet, and its index is passed as the
                // first message argument.
                for (int i = 0; i < this.LoadCaseSet.Count; i++)
                {
                    // The interaction is (N / N_pl)^2 + (V / V_pl)^2. Example: 0.6^2 + 0.7^2 =
                    // 0.85 passes, and 0.8^2 + 0.7^2 = 1.13 warns.
                    double combinedRatio = Math.Pow(this.N_0_Ed(aLc) / axialResistance, 2) + Math.Pow(this.V_0_Ed(aLc) / shearResistance, 2);
                    // The warning fires only when the combined ratio exceeds 1, so a ratio of
                    // exactly 1 passes.
                    if (combinedRatio > 1)
                    {
                        // The ratio is formatted without a unit before it is attached to the
                        // message.
                        this.fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.Check, null, "CALC_MULTIPLANAR_COMBINED_BEARING", new object[] { i, CUnts.GetFormattedValue(EUnit.NoUnit, combinedRatio) }));
                    }
                }
            }
            // Entries added with AddDoubleResIfNotNaN disappear from the report when NaN. Entries
            // added with AddResult always appear, including NaN.
            CCalcRess results = new CCalcRess(this.fLog, this.fMessages);
            // Detail values sit outside any group. Each group change below applies to the adds
            // that follow it.
            results.SetActGroup("");
            // These detail fields show the last value assigned to each, whichever branch ran. NaN
            // values are left out of the report.
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/149085", "EN1993/149104", this.N_1_Rd_CFF, CUnts.GetUnit(EUnit.kN), "", "", ""));
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/149145", "EN1993/149164", this.N_1_Rd_CSF, CUnts.GetUnit(EUnit.kN), "", "", ""));
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/149205", "EN1993/149224", this.N_1_Rd_PS, CUnts.GetUnit(EUnit.kN), "", "", ""));
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/149265", "EN1993/149282", this.N_1_Rd_BF, CUnts.GetUnit(EUnit.kN), "", "", ""));
            // The web-yielding rows appear only when N_1_Rd_CWY or N_2_Rd_CWY is not NaN.
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/149321", "EN1993/149340", this.N_1_Rd_CWY, CUnts.GetUnit(EUnit.kN), "", "", ""));
            // The brace 2 detail rows follow the same pattern as brace 1's.
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/149381", "EN1993/149400", this.N_2_Rd_CFF, CUnts.GetUnit(EUnit.kN), "", "", ""));
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/149441", "EN1993/149460", this.N_2_Rd_CSF, CUnts.GetUnit(EUnit.kN), "", "", ""));
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/149501", "EN1993/149520", this.N_2_Rd_PS, CUnts.GetUnit(EUnit.kN), "", "", ""));
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/149561", "EN1993/149578", this.N_2_Rd_BF, CUnts.GetUnit(EUnit.kN), "", "", ""));
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/149617", "EN1993/149636", this.N_2_Rd_CWY, CUnts.GetUnit(EUnit.kN), "", "", ""));
            // The group set here wraps the per-case governing values. The group is reset to empty
            // between blocks so the detail values stay outside it.
            results.SetActGroup("EN1993/88555");
            // Only the gap branches add chord shear, so the collection is checked with ContainsKey
            // before reading it.
            if (this.N_0_Rd_ByCase.ContainsKey(aLc))
            {
                results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/143243", "EN1993/143582", this.N_0_Rd_ByCase[aLc], CUnts.GetUnit(EUnit.kN), "", "", ""));
            }
            // The governing brace entries are added unconditionally and read by key, so every
            // branch above must have added an entry for aLc.
            results.AddResult(new CDoubleRes("EN1993/143647", "EN1993/143662", this.N_1_Rd_ByCase[aLc], CUnts.GetUnit(EUnit.kN), "", "", ""));
            // This row repeats the brace 1 governing value from ResultsByCase03.
            results.AddResult(new CDoubleRes("EN1993/143699", "EN1993/143714", this.ResultsByCase03[aLc], CUnts.GetUnit(EUnit.kN), "", "", ""));
            // The brace 2 governing value follows. On overlap paths it is usually brace 1's value.
            results.AddResult(new CDoubleRes("EN1993/143762", "EN1993/149677", this.N_2_Rd_ByCase[aLc], CUnts.GetUnit(EUnit.kN), "", "", ""));
            // ResultsByCase05 mirrors N_2_Rd_ByCase.
            results.AddResult(new CDoubleRes("EN1993/143777", "EN1993/149714", this.ResultsByCase05[aLc], CUnts.GetUnit(EUnit.kN), "", "", ""));
            // The group is reset so that the moment detail rows appear outside it.
            results.SetActGroup("");
            // The moment resistances use kNm units, unlike the force block above.
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/149751", "EN1993/149778", this.M_ip_1_Rd_PS, CUnts.GetUnit(EUnit.kNm_m), "", "", ""));
            // Each moment detail row appears only if its field is not NaN.
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/149825", "EN1993/149852", this.M_op_1_Rd_CFF, CUnts.GetUnit(EUnit.kNm_m), "", "", ""));
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/149899", "EN1993/149926", this.M_op_1_Rd_PS, CUnts.GetUnit(EUnit.kNm_m), "", "", ""));
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/149973", "EN1993/150000", this.M_ip_2_Rd_PS, CUnts.GetUnit(EUnit.kNm_m), "", "", ""));
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/150047", "EN1993/150074", this.M_op_2_Rd_CFF, CUnts.GetUnit(EUnit.kNm_m), "", "", ""));
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/150121", "EN1993/150148", this.M_op_2_Rd_PS, CUnts.GetUnit(EUnit.kNm_m), "", "", ""));
            // The moment governing values are placed in the same group as the force governing
            // values.
            results.SetActGroup("EN1993/88555");
            // These entries are NaN for every configuration except CN, but AddResult still shows
            // them.
            results.AddResult(new CDoubleRes("EN1993/143131", "EN1993/150195", this.M_ip_1_Rd_ByCase[aLc], CUnts.GetUnit(EUnit.kNm_m), "", "", ""));
            results.AddResult(new CDoubleRes("EN1993/143150", "EN1993/150234", this.M_op_1_Rd_ByCase[aLc], CUnts.GetUnit(EUnit.kNm_m), "", "", ""));
            results.AddResult(new CDoubleRes("EN1993/143169", "EN1993/150273", this.M_ip_2_Rd_ByCase[aLc], CUnts.GetUnit(EUnit.kNm_m), "", "", ""));
            results.AddResult(new CDoubleRes("EN1993/143188", "EN1993/150312", this.M_op_2_Rd_ByCase[aLc], CUnts.GetUnit(EUnit.kNm_m), "", "", ""));
            // The weld and eccentricity rows sit outside the group.
            results.SetActGroup("");
            // The required weld sizes are reported in millimetres and skipped when NaN.
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/105926", "EN1993/150351", this.a_req, CUnts.GetUnit(EUnit.mm), "", "", ""));
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/150386", "EN1993/150399", this.a_req_2, CUnts.GetUnit(EUnit.mm), "", "", ""));
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/150434", "EN1993/150449", this.a_p_req, CUnts.GetUnit(EUnit.mm), "", "", ""));
            // The eccentricity ratio is reported without a unit, using the value computed before
            // the stiffener checks.
            results.AddDoubleResIfNotNaN(new CDoubleRes("EN1993/150484", "EN1993/150493", eccentricityRatio, CUnts.GetUnit(EUnit.NoUnit), "", "", ""));
            // This notes in the report that the reduction for yield stress above S355 was applied.
            if (this.ReductionDueToYieldStressAboveS355Required)
            {
                // The Yes row is added only when the yield-stress reduction applies. Otherwise no
                // row appears.
                results.AddResult(new CTextRes("EN1993/150524", "", CLng.TranslateString(CLng.EDest.Screen, "Yes"), "", "EN1993/150543", ""));
            }
            // One result set is stored for each load case, keyed by aLc.
            this.MainResults.Add(aLc, results);
        }
    }
}
