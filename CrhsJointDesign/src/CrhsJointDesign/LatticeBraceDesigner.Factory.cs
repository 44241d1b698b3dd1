#region using

using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_1_8;
using static RALDATIA.Eurocode.EN1993_App;

#endregion

namespace CrhsJointDesign
{
    internal partial class LatticeBraceDesigner
    {
        /// <summary>
        /// The gusset plate check of one candidate: the plate aLength along the chord (the bolt
        /// group centre aL1 from its end) and aWidth high (the centre aL2 from the chord), the brace
        /// force braceForce.
        /// </summary>
        private CCalc_LatticeGirder_FP_Brace BuildCandidate (double aD, double aT, double aWidth, double aLength, double aF_y, double aF_u, double aE1, double[] aP1s, double aE2, double[] aP2s,
            CWeld aWeld, EBoltClass aBoltClass, double aL1, double aL2)
        {
            CCalc_LatticeGirder_FP_Brace lCalc = new CCalc_LatticeGirder_FP_Brace ("LatticeBraceDesigner", brace.Name, new CMessages ());
            CCandidate.SetGussetBrace (lCalc, chord, brace, angle, aWeld, NationalAnnex, aT, aLength, aWidth, aF_y, aF_u, aL1, aL2,
                CCandidate.Bolts (aD, aBoltClass, aP2s, aP1s, get_d_0 (aD), get_A_s (aD)), aE1, aE2, braceForce);
            fLayouts[lCalc] = CCandidate.Layout (aBoltClass, aD, aT, string.Format ("{0} bolts, plate {1:0} x {2:0} mm, a = {3:0} mm",
                aP1s.Length + 1, aLength * 1e3, aWidth * 1e3, aWeld.a_w * 1e3));
            return lCalc;
        }
    }
}
