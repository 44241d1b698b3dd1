#region using

using System;
using System.Collections.Generic;
using System.Linq;

using RALDATIA.Eurocode;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
using static RALDATIA.Eurocode.EN1993_1_8;
using static RALDATIA.Eurocode.EN1993_App;

#endregion

namespace CrhsJointDesign
{
    internal partial class RhsEndPlateDesigner
    {
        /// <summary>
        /// Bolt count, bolt diameter and plate thickness of each candidate built by BuildCandidate,
        /// the keys of the final order.
        /// </summary>
        private Dictionary<CCalc_EP_RHS, double[]> fKeys = new Dictionary<CCalc_EP_RHS, double[]> ();

        /// <summary>
        /// Bolt count, bolt diameter and plate thickness of a candidate.
        /// </summary>
        internal double[] GetKeys (CCalc_EP_RHS aCalc)
        {
            return fKeys[aCalc];
        }

        /// <summary>
        /// Builds the end-plate check of one candidate: the same plate on both members, bolts on the
        /// two side walls (and, extended, also above and below the member), the weld all round and
        /// every load set as a load case.
        /// </summary>
        private CCalc_EP_RHS BuildCandidate (CRHS_Section aSection, CRHS_Section aOther, bool aExtended, double aWeld, double aD, double[] aWidthPitches, double[] aHeightPitches, double aEdge, double aT, double aPlateHeight, double aPlateWidth, EBoltClass aBoltClass, ENationalAnnex aAnnex, LoadSet[] aLoadSets)
        {
            CCalc_EP_RHS lCalc = new CCalc_EP_RHS ("RhsEndPlateDesigner", aSection.Name, new CMessages ());
            lCalc.SetGeneralData (false, 0, false, 0, true, true, aAnnex, EGlobalAnalysis.Elastic, EJointDesignMethod.Elastic, CCalc_FrameJoint.MNInteractionConsiderationType.None, false);
            lCalc.SetSectionData (aSection, aOther ?? aSection, CCalc_EP_RHS.EConfiguration.Splice, CCalc_EP_RHS.EJDM.Full, null, null);
            CRect_Section lPlate = new CRect_Section (aT, aPlateHeight, aSection.f_y, aSection.f_u, aSection.Steelgrade);
            lCalc.SetPlateData (lPlate, aPlateWidth, lPlate, aPlateWidth);

            CBoltPattern lBolts = CCandidate.Bolts (aD, aBoltClass, aWidthPitches, aHeightPitches, get_d_0 (aD), get_A_s (aD));
            // The side rows are centred on the height of the member; rows below mid-height fall in
            // the compression zone and are left out by the check itself.
            double lTopRow = (aSection.H - aSection.T - aHeightPitches.Sum ()) / 2d;
            double lTopDist = (aPlateHeight - aSection.H) / 2d - aEdge;
            lCalc.SetBoltData (lBolts, aExtended, aHeightPitches.Length + 1, aHeightPitches.Length > 0 ? aHeightPitches[0] : 0, aPlateWidth - 2d * aEdge, lTopRow,
                aWidthPitches.Length + 1, aWidthPitches.Length > 0 ? aWidthPitches[0] : 0, lTopDist);
            lCalc.SetWeldData (aWeld, aWeld, true);
            for (int i = 0; i < aLoadSets.Length; i++) {
                lCalc.AddLoadCase (aLoadSets[i].Name, i, false, aLoadSets[i].N_Ed, 0, aLoadSets[i].V_Ed, 0, aLoadSets[i].M_Ed, 0, 0, 0, 0);
            }
            int lBoltCount = 2 * (aHeightPitches.Length + 1) + (aExtended ? 2 * (aWidthPitches.Length + 1) : 0);
            fKeys[lCalc] = new double[] { lBoltCount, aD, aT };
            return lCalc;
        }

        /// <summary>
        /// The final order: fewer bolts first, then the smaller bolt, then the thinner plate.
        /// </summary>
        private int CompareCandidates (CCalc_EP_RHS aFirst, CCalc_EP_RHS aSecond)
        {
            double[] lFirst = fKeys[aFirst];
            double[] lSecond = fKeys[aSecond];
            for (int i = 0; i < lFirst.Length; i++) {
                int lSign = Math.Sign (lFirst[i] - lSecond[i]);
                if (lSign != 0) {
                    return lSign;
                }
            }
            return 0;
        }

        private sealed partial class DesignContext
        {
            /// <summary>
            /// Fillet throat all round the member for one load set (directional method, EN 1993-1-8
            /// 4.5.3.2): N and M as normal force per unit length of the straight parts of the weld
            /// ring, V on the two webs.
            /// </summary>
            public double RequiredWeldThroat (LoadSet aLoads)
            {
                CRHS_Section lSection = Owner.section;
                double lH = lSection.H - 2d * lSection.r_o;
                double lB = lSection.B - 2d * lSection.r_o;
                double lI_w = 2d * lB * (lSection.H / 2d) * (lSection.H / 2d) + 2d * lH * lH * lH / 12d;
                double lNormal = Math.Abs (aLoads.N_Ed) / (2d * (lH + lB)) + Math.Abs (aLoads.M_Ed) / (lI_w / (lSection.H / 2d));
                double lShear = Math.Abs (aLoads.V_Ed) / (2d * lH);
                double lF_vw_d = lSection.f_u / (Math.Sqrt (3d) * Beta * Owner.gamma_M2);
                return Math.Sqrt (lNormal * lNormal + lShear * lShear) / lF_vw_d;
            }
        }

        private sealed partial class CandidateResult
        {
            /// <summary>
            /// Bolts needed for the tension of one load set.
            /// </summary>
            public int BoltsForTension (LoadSet aLoads)
            {
                return (int)Math.Ceiling (Math.Max (aLoads.N_Ed, 0) / TensionResistance);
            }

            /// <summary>
            /// Bolts needed for tension and moment together: the tension side carries half the
            /// tension plus the moment over the member height, and both sides get as many bolts.
            /// </summary>
            public int BoltsForTensionAndMoment (LoadSet aLoads)
            {
                double lSide = Math.Max (aLoads.N_Ed, 0) / 2d + Math.Abs (aLoads.M_Ed) / Context.Owner.section.H;
                return 2 * (int)Math.Ceiling (lSide / TensionResistance);
            }

            /// <summary>
            /// Bolts needed for the shear of one load set.
            /// </summary>
            public int BoltsForShear (LoadSet aLoads)
            {
                return (int)Math.Ceiling (Math.Abs (aLoads.V_Ed) / ShearResistance);
            }
        }
    }
}
