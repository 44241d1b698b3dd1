/*
 * Writes the report tables for this joint's weld checks and axial and bending checks, and supplies
 * helpers for the rest of the calculation: failure-mode enums and their report labels, a
 * utilization record, row and check title builders, and a bar-position generator. Both output
 * methods loop over the keys of Lcs, print each key s as bar number s + 1, and look up per-bar
 * values under the same key. Captions go through CLng translation, and each pass/fail cell is a
 * translated word wrapped in a green or red font tag. The output methods only read resistances,
 * limits and design forces held by the class, so those must be computed before the report is
 * written.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RALDATIA.Library.Language;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Units;

using FW.DocumentOutputLib;

namespace RALDATIA.Eurocode.JointCalc
{
    public partial class CCalc_EP_RHS : CCalc_FrameJoint
    {
        /// <summary>
        /// Names the failure mode behind a check; GetFailureModeText turns each one into the short
        /// label printed in reports, and several modes share a label.
        /// </summary>
        public enum EFailureMode
        {
            None = 0,
            CWS = 1,
            CWC = 2,
            HFC = 3,
            BWC = 4,
            BFC = 5,

            HFC2 = 6,
            BWC2 = 7,
            BFC2 = 8,

            CWT = 9,
            CFB = 10,
            EPB1 = 11,
            BWT1 = 12,
            BWT2 = 13,
            EPB2 = 14,
            BT = 15,
            BTEPB1 = 16,
            BTEPB2 = 17,
            BTCFB = 18,

            /// <summary>
            /// Plate modes 1 and 2 of a bolt-row T-stub: BC and BC2 on the first plate, TFC and TFC2
            /// on the second.
            /// </summary>
            BC = 20,
            BC2 = 21,
            TFC = 22,
            TFC2 = 23,

            /// <summary>
            /// Declared last but numbered 19, so any code that stores or casts the numeric value
            /// sees 19, not a number following the plate modes 20 to 23.
            /// </summary>
            ElasticDistr = 19
        }

        public enum EFailureAsGroupOrIndividuel
        {
            None = 0,
            Group = 1,
            Individuel = 2
        }

        /// <summary>
        /// Holds one set of utilization ratios that cannot change after construction, because every
        /// setter is private; for example, N 0.3, V 0.1, M 0.8 and MN 0.6 give util_Max 0.8, and
        /// IsTension has no effect on that maximum.
        /// </summary>
        public class Utils
        {
            public bool IsTension { get; private set; }
            public double util_N { get; private set; }
            public double util_V { get; private set; }
            public double util_M { get; private set; }
            public double util_MN { get; private set; }

            /// <summary>
            /// Returns the maximum utilization between N, V, M and M-N criterion
            /// </summary>
            public double util_Max => CMathHelper.MaxValue(this.util_N, this.util_V, this.util_M, this.util_MN);

            public Utils(bool isTension, double utilN, double utilV, double utilM, double utilMN)
            {
                this.IsTension = isTension;
                this.util_N = utilN;
                this.util_V = utilV;
                this.util_M = utilM;
                this.util_MN = utilMN;
            }
        }


        /// <summary>
        /// Emits two four-column tables, one row per bar, comparing a provided width or depth with
        /// the allowable value for that bar.
        /// </summary>
        protected override void OutputWeldChecks(IDocumentOutput aOutput)
        {
            aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, "2.1 Eingaben"));

            aOutput.SetGroupId("2.2.3");

            ITable table = aOutput.AddTable(4, CLng.TranslateString(CLng.EDest.Output, "Dehung in den Schweissnaeten"));
            table.SetWrapTypes(WrapType.NoWrap, WrapType.NoWrap, WrapType.Wrap, WrapType.NoWrap);
            table.HeaderRowCount = 1;
            table.AddRow("s", "a_w [mm]", "Function", CLng.TranslateString(CLng.EDest.Output, "Nachweis"));
            foreach (int s in Lcs.Keys)
            {
                // The allowable value is rounded to five decimals for display only, while the
                // comparison uses the unrounded value; the row passes if either BeamWidth or
                // MaxWidth reaches it.
                table.AddRow(s + 1,
                    CUnts.GetFormattedValuePlusUnit(EUnit.Length, BeamWidth),
                    CUnts.GetFormattedValuePlusUnit(EUnit.Length, Math.Round(AllowableWidths[s], 5)),
                    (BeamWidth >= AllowableWidths[s]) || (MaxWidth >= AllowableWidths[s]) ? string.Concat("<font color=\"green\">", CLng.TranslateString(CLng.EDest.Output, "erf"), "</font>") : string.Concat("<font color=\"red\">", CLng.TranslateString(CLng.EDest.Output, "nicht erf"), "</font>"));
            }

            table = aOutput.AddTable(4, CLng.TranslateString(CLng.EDest.Output, "Dehnung in den Stummelstaeben"));
            table.HeaderRowCount = 1;
            table.AddRow(CLng.TranslateString(CLng.EDest.Output, "Staebe"), "a_w [mm]", "Function", CLng.TranslateString(CLng.EDest.Output, "Nachweis"));
            foreach (int s in Lcs.Keys)
            {
                // Same rule with depths: passes when a__beam2 or MaxDepth is at least
                // AllowableDepths[s].
                table.AddRow(s + 1,
                     CUnts.GetFormattedValuePlusUnit(EUnit.Length, a__beam2),
                    CUnts.GetFormattedValuePlusUnit(EUnit.Length, Math.Round(AllowableDepths[s], 5)),
                     (a__beam2 >= AllowableDepths[s]) || (MaxDepth >= AllowableDepths[s]) ? string.Concat("<font color=\"green\">", CLng.TranslateString(CLng.EDest.Output, "erf"), "</font>") : string.Concat("<font color=\"red\">", CLng.TranslateString(CLng.EDest.Output, "nicht erf"), "</font>"));
            }
        }

        /// <summary>
        /// Emits an axial-resistance table and then a combined axial-plus-bending table, one row
        /// per bar in each.
        /// </summary>
        protected override void OutputNormalChecks(IDocumentOutput aOutput)
        {
            //Forces and Moments
            IHeading myHeading = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, "Lokaler Tragwiderstand"));

            ITable table = aOutput.AddTable(5, CLng.TranslateString(CLng.EDest.Output, "Normalkraft"));
            table.SetWrapTypes(WrapType.NoWrap, WrapType.NoWrap, WrapType.Wrap, WrapType.NoWrap);
            
            table.HeaderRowCount = 1;
            table.AddRow(CLng.TranslateString(CLng.EDest.Output, "Staebe"),
                "N_Ed [kN]",
                "N_Final [kN]",
                CLng.TranslateString(CLng.EDest.Output, "Verhältnis"),
                CLng.TranslateString(CLng.EDest.Output, "Nachweis"));
            foreach (int s in Lcs.Keys)
            {
                double NEd = N_b_Ed(s);
                // Zero force counts as tension, so NEd = 0 is compared with N_t_Rd[s] and not with
                // the compression limit.
                double NFinal =
                    NEd >= 0 ?
                    N_t_Rd[s] : //Tension resistance
                    CompressionLimits[s]; //Buckling resistance
                table.AddRow(s + 1,
                    CUnts.GetFormattedValuePlusUnit(EUnit.Force, NEd),
                    CUnts.GetFormattedValuePlusUnit(EUnit.Force, NFinal),
                    CUnts.GetFormattedValuePlusUnit(EUnit.Dimensionless, NEd == 0 && NFinal == 0 ? 0 : Math.Abs(NEd) / NFinal),
                    Math.Abs(NEd) <= Math.Abs(NFinal) ? string.Concat("<font color=\"green\">", CLng.TranslateString(CLng.EDest.Output, "erf"), "</font>") : string.Concat("<font color=\"red\">", CLng.TranslateString(CLng.EDest.Output, "nicht erf"), "</font>"));
            }

            aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, "Gesamtbeanspruchung"));
            table = aOutput.AddTable(5, CLng.TranslateString(CLng.EDest.Output, "Normalkraft und Biegemoment"));
            table.HeaderRowCount = 1;
            table.AddRow(CLng.TranslateString(CLng.EDest.Output, "Staebe"),
                "u_N [-]",
                "u_M [-]",
                CLng.TranslateString(CLng.EDest.Output, "Verhältnis"),
                CLng.TranslateString(CLng.EDest.Output, "Nachweis"));
            foreach (int s in Lcs.Keys)
            {
                double MEd = M_b_Ed(s);
                double NEd = N_b_Ed(s);

                double NFinal = NEd >= 0 ? N_t_Rd[s] : CompressionLimits[s];
                // Both ratios divide by absolute values, so a negative resistance or reference
                // capacity still gives a non-negative utilization.
                double util_N = NEd == 0 && NFinal == 0 ? 0 : Math.Abs(NEd) / Math.Abs(NFinal);
                double util_M = NEd == 0 && NFinal == 0 ? 0 : Math.Abs(MEd) / Math.Abs(referenceCapacity);


                table.AddRow(
                    s + 1,
                    CUnts.GetFormattedValuePlusUnit(EUnit.Dimensionless, util_N),
                    CUnts.GetFormattedValuePlusUnit(EUnit.Dimensionless, util_M),
                    CUnts.GetFormattedValuePlusUnit(EUnit.Dimensionless, util_N + util_M),
                    (util_N + util_M <= 1) ? string.Concat("<font color=\"green\">", CLng.TranslateString(CLng.EDest.Output, "erf"), "</font>") : string.Concat("<font color=\"red\">", CLng.TranslateString(CLng.EDest.Output, "nicht erf"), "</font>"));
            }
        }


        /// <summary>
        /// Produces the translated bar word, the 1-based number and the name from Lcs, for example
        /// "Staebe 3: &lt;name&gt;" for index 2.
        /// </summary>
        private string BuildRowTitle(int index)
        {
            return string.Format("{0} {1}: {2}", CLng.TranslateString(CLng.EDest.Output, "Staebe"), index + 1, Lcs[index].Name);
        }

        private string BuildCheckTitle(int index)
        {
            // The placeholders are used out of order, so the number comes first, and index 0 gives
            // "s = 1 [Staebe]" with the word translated.
            return string.Format("s = {1} [{0}]", CLng.TranslateString(CLng.EDest.Output, "Staebe"), index + 1);
        }

        /// <summary>
        /// Builds a descending list of positions: an optional extension position, then a start
        /// position, then one position per spacing, ending before any position would be zero or
        /// below.
        /// </summary>
        private static double[] ComputeBarPositions(double origin, double extension, double angle, double offset, double size, double[] spacings, bool includeExtension)
        {
            List<double> ab = new List<double>();
            double item;
            if (includeExtension)
            {
                // The extension position is measured from origin without offset, so it lies above
                // the start position whenever extension is greater than minus offset.
                item = origin - (size / 2) + extension;
                ab.Add(item);
            }
            // The start position is always added, whatever the spacings are, so the result is
            // never empty.
            item = (origin - offset) - (size / 2);
            ab.Add(item);
            for (int i = 1; i < spacings.Length + 1; i++)
            {
                item -= spacings[i - 1];
                // The last stored value equals the position before this step, so this tests
                // whether the new position would be zero or below; origin 100, offset 10, size 20
                // and spacings {30, 40, 50} give 80, 50, 10, and the loop stops because 10 - 50 =
                // -40.
                if (((ab.Count <= 0) || ((ab[ab.Count - 1] - spacings[i - 1]) <= 0)))
                {
                    break;
                }
                ab.Add(item);
            }
            return ab.ToArray();
        }

        /// <summary>
        /// Maps each failure mode to the fixed label shown in reports; these labels are not passed
        /// through CLng translation.
        /// </summary>
        internal static string GetFailureModeText(CCalc_EP_RHS.EFailureMode mode)
        {
            switch (mode)
            {
                case CCalc_EP_RHS.EFailureMode.CWS:
                    {
                        return "CWY";
                    }
                case CCalc_EP_RHS.EFailureMode.CWC:
                    {
                        return "CWD";
                    }
                case CCalc_EP_RHS.EFailureMode.HFC:
                    {
                        return "HFD";
                    }
                case CCalc_EP_RHS.EFailureMode.BWC:
                    {
                        return "BWD";
                    }
                case CCalc_EP_RHS.EFailureMode.BFC:
                    {
                        return "BFD";
                    }
                case CCalc_EP_RHS.EFailureMode.HFC2:
                    {
                        return "HFD";
                    }
                case CCalc_EP_RHS.EFailureMode.BWC2:
                    {
                        return "BWD";
                    }
                case CCalc_EP_RHS.EFailureMode.BFC2:
                    {
                        return "BFD";
                    }
                case CCalc_EP_RHS.EFailureMode.CWT:
                    {
                        return "CWT";
                    }
                case CCalc_EP_RHS.EFailureMode.CFB:
                    {
                        return "CFB";
                    }
                case CCalc_EP_RHS.EFailureMode.EPB1:
                    {
                        return "BPE";
                    }
                case CCalc_EP_RHS.EFailureMode.BWT1:
                    {
                        return "BWZ1";
                    }
                case CCalc_EP_RHS.EFailureMode.BWT2:
                    {
                        return "BWZ1";
                    }
                case CCalc_EP_RHS.EFailureMode.EPB2:
                    {
                        return "BPE";
                    }
                case CCalc_EP_RHS.EFailureMode.BT:
                    {
                        return "BT";
                    }
                case CCalc_EP_RHS.EFailureMode.BTEPB1:
                    {
                        return "BT + BPE";
                    }
                case CCalc_EP_RHS.EFailureMode.BTEPB2:
                    {
                        return "BT + BPE";
                    }
                case CCalc_EP_RHS.EFailureMode.BTCFB:
                    {
                        return "BT + CFB";
                    }
                case CCalc_EP_RHS.EFailureMode.ElasticDistr:
                    {
                        return "Elastic distribution";
                    }
                // None, BC, BC2, TFC and TFC2 have no case here, so they produce an empty label.
                default:
                    {
                        return "";
                    }
            }
        }
    }
}
