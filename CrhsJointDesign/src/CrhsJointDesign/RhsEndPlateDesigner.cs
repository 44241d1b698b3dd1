/*
 * Sizes bolted end plates for a section against every given load set. A single weld throat that
 * covers all sets is found first. Then, for each bolt diameter in class 10.9, the code takes the
 * bolt counts that tension, moment and shear need, arranges them in rows along H and, when the
 * plate is extended, along B, and derives the plate size. Four plate thicknesses are tried, and a
 * layout that fails gains width rows and then height rows up to the section's limits. Every
 * verified calc is added and the list is finally sorted. DesignContext and CandidateResult carry
 * the shared values to the per-load-set methods.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;

using RALDATIA.Eurocode;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
using static RALDATIA.Eurocode.EN1993_1_8;
using static RALDATIA.Eurocode.EN1993_App;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.JointDesign;
using RALDATIA.Library.Helper;

#endregion

namespace CrhsJointDesign
{
    internal partial class RhsEndPlateDesigner : JointDesigner<CCalc_EP_RHS>
    {
        private CRHS_Section section;
        private CRHS_Section otherSection;
        private LoadSet[] loadSets;
        /// <summary>
        /// When true, bolts are also placed in rows along B and the plate height uses m + edge
        /// beyond H; otherwise only height rows are used.
        /// </summary>
        private bool extended;

        public RhsEndPlateDesigner (CRHS_Section section, CRHS_Section otherSection, bool extended, LoadSet[] loadSets, ENationalAnnex annex)
            : base (annex)
        {
            this.section = section;
            this.otherSection = otherSection;
            this.loadSets = loadSets;
            this.extended = extended;
        }

        /// <summary>
        /// Sweeps bolt diameter, then plate thickness, then extra bolt rows, and adds every
        /// verified end plate. The result list is finally ordered by CompareCandidates.
        /// </summary>
        protected override void DoDesign (List<CCalc_EP_RHS> results)
        {
            // One context serves every candidate; Owner points back to this designer and Beta is
            // the value from beta_w for the section's steel grade.
            DesignContext context = new DesignContext ();
            context.Owner = this;
            context.Beta = EN1993_1_8.beta_w (section.Steelgrade, NationalAnnex);
            // Takes the largest throat required over all load sets, but never less than 0.003.
            // LINQ Max throws if loadSets is empty.
            double weldThroat = Math.Max (0.003, loadSets.Select (context.RequiredWeldThroat).Max ());
            weldThroat = RoundUp (weldThroat, 3);

            foreach (EBoltClass boltClass in new EBoltClass[] { EBoltClass.B10_9 }) {
                // The bolt strength comes from the bolt class alone, with no annex given.
                double f_ub = EN1993_1_8.f_ub (boltClass, null);

                foreach (double d in new double[] { 0.016, 0.02, 0.024, 0.027, 0.03, 0.036 }) {
                    CandidateResult candidate = new CandidateResult ();
                    candidate.Context = context;
                    candidate.TensionResistance = get_F_t_Rd (d, f_ub);
                    candidate.ShearResistance = get_F_v_Rd (d, f_ub);
                    // Each count is the maximum over all load sets for this diameter, based on the
                    // per-bolt resistances just stored.
                    int requiredForTension = loadSets.Select (candidate.BoltsForTension).Max ();
                    candidate.BoltRows = loadSets.Select (candidate.BoltsForTensionAndMoment).Max ();
                    int requiredForShear = loadSets.Select (candidate.BoltsForShear).Max ();
                    // Halves the largest of the three counts and rounds up, so a largest count of
                    // 7 gives 3.5 and then 4.
                    int boltCount = (int)RoundUp (CMathHelper.MaxValue (candidate.BoltRows, requiredForTension, requiredForShear) / 2d, 0);

                    int widthRows = 0;
                    int heightRows;
                    int minRows = 2;
                    double d_0 = get_d_0 (d);
                    // Example with B = 0.2 and d = 0.02 (d_0 = 0.022): 0.12 / 0.0528 = 2.27,
                    // floored to 2, plus 1 gives 3 width rows. With H = 0.3 the same steps give
                    // 0.18 / 0.0484 = 3.72, then 3 + 1 = 4 height rows.
                    int maxWidthRows = (int)Math.Floor (0.6 * section.B / (2.4 * d_0)) + 1;
                    int maxHeightRows = (int)Math.Floor (0.6 * section.H / (2.2 * d_0)) + 1;

                    if (extended) {
                        // The diameter is skipped when even the full grid cannot hold the bolts.
                        if (boltCount > maxWidthRows + maxHeightRows) {
                            continue;
                        }
                        // Example: boltCount 7 with limits 3 and 5 gives 3.5 > 3 and 3.5 < 5, so
                        // there are 3 width rows and 4 height rows; otherwise both take half the
                        // count, rounded up.
                        if (boltCount / 2d > maxWidthRows && boltCount / 2d < maxHeightRows) {
                            widthRows = maxWidthRows;
                            heightRows = boltCount - widthRows;
                        } else {
                            widthRows = (int)RoundUp (boltCount / 2d, 0);
                            heightRows = (int)RoundUp (boltCount / 2d, 0);
                        }
                        // Each direction gets at least two rows.
                        widthRows = Math.Max (widthRows, minRows);
                        heightRows = Math.Max (heightRows, minRows);
                    } else {
                        // widthRows stays 0, so no width pitches are made below.
                        heightRows = Math.Max ((int)RoundUp (boltCount / 2d, 0), 0);
                        heightRows = Math.Max (heightRows, minRows);
                    }

                    // Example with d = 0.02 and a throat of 0.004: m = 0.02566, mReduced =
                    // 0.02113, and 1.25·0.02113 = 0.02641 beats 1.2·0.022 = 0.0264, so edge rounds
                    // up to 0.027.
                    double m = d + Math.Sqrt (2d) * weldThroat;
                    double mReduced = m - 0.8 * Math.Sqrt (2d) * weldThroat;
                    double edge = RoundUp (Math.Max (1.25 * mReduced, 1.2 * d_0), 3);

                    double[] heightPitches = new double[0];
                    if (heightRows > 1) {
                        heightPitches = new double[heightRows - 1];
                        for (int i = 0; i < heightPitches.Length; i++) {
                            // All pitches are equal, spreading 0.6·H across the rows and capped at
                            // 0.2. For H = 0.3 and 4 rows this gives 0.18 / 3 = 0.06.
                            heightPitches[i] = Math.Min (RoundUp (0.6 * section.H / (heightRows - 1), 3), 0.2);
                        }
                    }
                    double[] widthPitches = new double[0];
                    if (widthRows > 1 && extended) {
                        widthPitches = new double[widthRows - 1];
                        for (int i = 0; i < widthPitches.Length; i++) {
                            widthPitches[i] = Math.Min (RoundUp (0.6 * section.B / (widthRows - 1), 3), 0.2);
                        }
                    }

                    // An extended plate projects m + edge beyond H on each side; a flush plate
                    // projects only 1.15·√2·throat.
                    double plateHeight = section.H + 2d * RoundUp (extended ? m + edge : 1.15 * Math.Sqrt (2d) * weldThroat, 3);
                    // The plate must be at least tall enough for the height pitches plus 2.4·d_0.
                    plateHeight = Math.Max (plateHeight, RoundUp (heightPitches.Sum () + 2.4 * d_0, 3));
                    // The width always adds m + edge on each side of B, extended or not.
                    double plateWidth = section.B + 2d * RoundUp (m + edge, 3);

                    foreach (double thickness in new double[] { 0.02, 0.025, 0.03, 0.04 }) {
                        CCalc_EP_RHS calc = BuildCandidate (section, otherSection, extended, weldThroat, d, widthPitches, heightPitches, edge, thickness, plateHeight, plateWidth, boltClass, NationalAnnex, loadSets);
                        if (IsVerified (calc)) {
                            results.Add (calc);
                            // A verified thickness keeps this layout, and the code moves to the
                            // next thickness without adding rows.
                            continue;
                        }

                        // Each pass adds one width row and rebuilds equal pitches, keeping every
                        // verified variant, until the count reaches maxWidthRows. The grown arrays
                        // are not reset, so later thicknesses start from the last layout tried
                        // here.
                        while (widthPitches.Length + 1 < maxWidthRows && extended) {
                            widthPitches = new double[widthPitches.Length + 1];
                            for (int i = 0; i < widthPitches.Length; i++) {
                                widthPitches[i] = Math.Min (RoundUp (0.6 * section.B / widthPitches.Length, 3), 0.2);
                            }
                            calc = BuildCandidate (section, otherSection, extended, weldThroat, d, widthPitches, heightPitches, edge, thickness, plateHeight, plateWidth, boltClass, NationalAnnex, loadSets);
                            if (IsVerified (calc)) {
                                results.Add (calc);
                            }
                        }

                        // Height rows are then added the same way, with the width rows left at
                        // their final count.
                        while (heightPitches.Length + 1 < maxHeightRows) {
                            heightPitches = new double[heightPitches.Length + 1];
                            for (int i = 0; i < heightPitches.Length; i++) {
                                heightPitches[i] = Math.Min (RoundUp (0.6 * section.H / heightPitches.Length, 3), 0.2);
                            }
                            calc = BuildCandidate (section, otherSection, extended, weldThroat, d, widthPitches, heightPitches, edge, thickness, plateHeight, plateWidth, boltClass, NationalAnnex, loadSets);
                            if (IsVerified (calc)) {
                                results.Add (calc);
                            }
                        }
                    }
                }
            }
            // Results are collected across all diameters and thicknesses before this single sort
            // by CompareCandidates.
            results.Sort (new Comparison<CCalc_EP_RHS> (CompareCandidates));
        }

        private sealed partial class DesignContext
        {
            public double Beta;
            public RhsEndPlateDesigner Owner;
        }

        private sealed partial class CandidateResult
        {
            /// <summary>
            /// These hold the tension and shear resistance per bolt for the current diameter, and
            /// BoltRows holds the largest BoltsForTensionAndMoment count over the load sets.
            /// </summary>
            public double ShearResistance;
            public double TensionResistance;
            public int BoltRows;
            public DesignContext Context;
        }
    }
}
