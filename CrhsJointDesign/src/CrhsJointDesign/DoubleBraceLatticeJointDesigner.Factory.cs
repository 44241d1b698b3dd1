#region using

using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_1_8;
using static RALDATIA.Eurocode.EN1993_App;

#endregion

namespace CrhsJointDesign
{
    internal partial class DoubleBraceLatticeJointDesigner
    {
        /// <summary>
        /// The gusset plate check of one candidate: the plate aLength along the chord; for each brace
        /// its height (aLengthB), its bolts and the bolt group centre (aOffsetA along the chord,
        /// aOffsetB from it). The second brace is left out when there is none.
        /// </summary>
        private CCalc_LatticeGirder_FP_DoubleBrace BuildCandidate (CWeld aWeld, EBoltClass aBoltClass, double aD, double aT, double aLength, double aF_y, double aF_u,
            double aLengthB1, double aE1_1, double[] aP1_1s, double aE2_1, double[] aP2_1s, double aOffsetA1, double aOffsetB1,
            double aLengthB2, double aE1_2, double[] aP1_2s, double aE2_2, double[] aP2_2s, double aOffsetA2, double aOffsetB2)
        {
            CCalc_LatticeGirder_FP_DoubleBrace lCalc = new CCalc_LatticeGirder_FP_DoubleBrace ("DoubleBraceLatticeJointDesigner", firstBrace.Name, new CMessages ());
            CCandidate.SetGussetBrace (lCalc, chord, firstBrace, firstBraceAngle, aWeld, NationalAnnex, aT, aLength, aLengthB1, aF_y, aF_u, aOffsetA1, aOffsetB1,
                CCandidate.Bolts (aD, aBoltClass, aP2_1s, aP1_1s, get_d_0 (aD), get_A_s (aD)), aE1_1, aE2_1, firstBraceForce);
            string lBolts = (aP1_1s.Length + 1) + " bolts";
            if (secondBrace != null) {
                CCalc_LatticeGirder_FP_Brace lSecond = new CCalc_LatticeGirder_FP_Brace ("DoubleBraceLatticeJointDesigner", secondBrace.Name, new CMessages ());
                CCandidate.SetGussetBrace (lSecond, chord, secondBrace, secondBraceAngle, aWeld, NationalAnnex, aT, aLength, aLengthB2, aF_y, aF_u, aOffsetA2, aOffsetB2,
                    CCandidate.Bolts (aD, aBoltClass, aP2_2s, aP1_2s, get_d_0 (aD), get_A_s (aD)), aE1_2, aE2_2, secondBraceForce);
                lCalc.SetLoadingValues ("LC1", 0, 0, 0, 0, firstBraceForce, 0, 0, secondBraceForce, 0, 0, 0, 0, 0, 0, 0, 0);
                lCalc.SetSecondBrace (lSecond);
                lBolts += " + " + (aP1_2s.Length + 1) + " bolts";
            }
            fLayouts[lCalc] = CCandidate.Layout (aBoltClass, aD, aT, string.Format ("{0}, plate {1:0} mm long, a = {2:0} mm", lBolts, aLength * 1e3, aWeld.a_w * 1e3));
            return lCalc;
        }
    }
}
