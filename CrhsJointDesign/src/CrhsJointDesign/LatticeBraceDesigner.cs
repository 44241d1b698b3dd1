/*
 * Searches bolted flat-plate joints for a brace meeting the chord at a given angle. DoDesign loops
 * over four bolt classes, eight bolt diameters and ten plate thicknesses, and for each thickness
 * derives a weld throat. It then tries one to five bolts in a single line, sizing the plate from
 * edge distances, pitches and the angle. Each layout goes to BuildCandidate, and the first bolt
 * count that IsVerified accepts is kept. The brace, chord, angle and force are fixed in the
 * constructor, and each triple of class, diameter and thickness gives at most one result.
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

#endregion

namespace CrhsJointDesign
{
    internal partial class LatticeBraceDesigner : JointDesigner<CCalc_LatticeGirder_FP_Brace>
    {
        private CL_Section brace;
        private CRHS_Section chord;
        /// <summary>
        /// Used through Math.Sin and Math.Cos, so the angle must be given in radians.
        /// </summary>
        private double angle;
        private double braceForce;

        public LatticeBraceDesigner (CL_Section brace, CRHS_Section chord, double angle, double braceForce, ENationalAnnex annex)
            : base (annex)
        {
            this.brace = brace;
            this.chord = chord;
            this.angle = angle;
            this.braceForce = braceForce;
        }

        protected override void DoDesign (List<CCalc_LatticeGirder_FP_Brace> results)
        {
            double f_y = chord.f_y;
            double f_u = chord.f_u;

            foreach (EBoltClass boltClass in new EBoltClass[] { EBoltClass.B4_6, EBoltClass.B5_6, EBoltClass.B8_8, EBoltClass.B10_9 }) {
                foreach (double d in new double[] { 0.012, 0.016, 0.02, 0.022, 0.024, 0.027, 0.03, 0.036 }) {
                    foreach (double t in new double[] { 0.005, 0.006, 0.008, 0.01, 0.012, 0.015, 0.02, 0.025, 0.03, 0.04 }) {
                        // Depends only on the chord's steel grade and the annex, so it has the
                        // same value on every pass.
                        double betaW = EN1993_1_8.beta_w (chord.Steelgrade, NationalAnnex);
                        // Throat = f_y·t·betaW·gamma_M2 / (√2·f_u), rounded up to three decimals,
                        // so for example 0.00412 becomes 0.005.
                        double throat = RoundUp (f_y * t * betaW * gamma_M2 / (Math.Sqrt (2d) * f_u), 3);
                        CWeld weld = new CWeld (EWeldType.Throat_thickness, throat);

                        foreach (int boltsInLine in new int[] { 1, 2, 3, 4, 5 }) {
                            // Only one bolt line is tried, so pitches2 stays empty and p2 never
                            // enters the sums below.
                            int boltLines = 1;
                            // For d = 0.02, d_0 = 0.022 gives e1 = 0.066, p1 = 0.11 and p2 =
                            // 0.0528, rounded up to 0.053.
                            double e1 = RoundUp (3d * get_d_0 (d), 3);
                            double e2 = RoundUp (brace.h / 2d, 3);
                            double p1 = RoundUp (5d * get_d_0 (d), 3);
                            double p2 = RoundUp (2.4 * get_d_0 (d), 3);

                            // With n bolts in the line there are n − 1 equal pitches; one bolt
                            // gives an empty array and a sum of zero.
                            double[] pitches1 = new double[boltsInLine - 1];
                            for (int i = 0; i < boltsInLine - 1; i++) {
                                pitches1[i] = p1;
                            }
                            double[] pitches2 = new double[boltLines - 1];
                            for (int i = 0; i < boltLines - 1; i++) {
                                pitches2[i] = p2;
                            }

                            // Worked case with angle = π/2, t = 0.01, two bolts and d = 0.02: l1 =
                            // 0.02 + (0.066 + 0.055)·1 = 0.141, and then plateLength = 0.141 +
                            // 0.055 + 0.066 = 0.262.
                            double l1 = RoundUp (2d * t + (e1 + pitches1.Sum () / 2d) * Math.Sin (angle) + (e2 + pitches2.Sum () / 2d) * Math.Cos (angle), 3);
                            double plateLength = RoundUp (l1 + pitches1.Sum () / 2d * Math.Sin (angle) + 3d * get_d_0 (d), 3);
                            double l2 = RoundUp (2d * t + (e1 + pitches1.Sum () / 2d) * Math.Cos (angle) + (e2 + pitches2.Sum () / 2d) * Math.Sin (angle), 3);
                            // The plate extends l2 on both sides, so its width is twice l2.
                            double plateWidth = 2d * l2;

                            CCalc_LatticeGirder_FP_Brace calc = BuildCandidate (d, t, plateWidth, plateLength, f_y, f_u, e1, pitches1, e2, pitches2, weld, boltClass, l1, l2);
                            if (IsVerified (calc)) {
                                results.Add (calc);
                                // Leaves the bolt-count loop at the first verified count, so
                                // larger counts for this thickness are never built. The loop over
                                // thicknesses continues.
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
