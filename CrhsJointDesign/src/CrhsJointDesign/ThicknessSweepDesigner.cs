/*
 * Tries a fixed list of thicknesses, from 3 to 20 divided by 1000, for the joint between the chord
 * and brace sections at the stored angle. Each thickness goes to BuildCandidate, and every
 * candidate that passes IsVerified is kept, in ascending thickness order.
 */
#region using

using System.Collections.Generic;

using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
using static RALDATIA.Eurocode.EN1993_App;
using RALDATIA.JointDesign;

#endregion

namespace CrhsJointDesign
{
    internal partial class ThicknessSweepDesigner : JointDesigner<ThicknessCheckResult>
    {
        /// <summary>
        /// The chord, the brace and the angle are kept in the fChord, fBrace and fAngle fields that
        /// BuildCandidate uses.
        /// </summary>
        public ThicknessSweepDesigner (CRHS_Section chord, CRHS_Section brace, double angle, ENationalAnnex annex)
            : base (annex)
        {
            fChord = chord;
            fBrace = brace;
            fAngle = angle;
        }

        protected override void DoDesign (List<ThicknessCheckResult> results)
        {
            // Each value is divided by 1000 before use, so 3 becomes 0.003. Every verified
            // thickness is added, not only the first.
            foreach (double thickness in new double[] { 3d, 4d, 5d, 6d, 7d, 8d, 9d, 10d, 11d, 12d, 13d, 15d, 16d, 17d, 18d, 19d, 20d }) {
                ThicknessCheckResult calc = BuildCandidate (thickness / 1000d);
                if (IsVerified (calc)) {
                    results.Add (calc);
                }
            }
        }
    }
}
