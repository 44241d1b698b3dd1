#region using

using System;
using System.Linq;

using RALDATIA.Eurocode.Components;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_1_8;
using static RALDATIA.Eurocode.EN1993_App;

#endregion

namespace CrhsJointDesign
{
    internal partial class FlangePlateDesigner
    {
        /// <summary>
        /// Plate height (m) for n1 rows: the bolt rows with their end distances, and no less than
        /// the plate's gross and net shear and, below 2.73 times the lever arm aPosition, its bending
        /// need for the shear force.
        /// </summary>
        private double RequiredPlateHeight (double aT, double aF_y, double aF_u, double aD_0, int aN1, int aN2, double aP1, double aE1, double aP2, double aE2, double aPosition)
        {
            double lRows = 2d * aE1 + (aN1 - 1) * aP1;
            double lGross = 1.27 * Math.Sqrt (3d) * gamma_M0 * shearForce / (aT * aF_y);
            double lNet = aN1 * aD_0 + Math.Sqrt (3d) * gamma_M2 * shearForce / (aT * aF_u);
            double lBending = Math.Min (2.73 * aPosition, Math.Sqrt (6d * gamma_M0 * shearForce * aPosition / (aT * aF_y)));
            return RoundUp (new double[] { lRows, lGross, lNet, lBending }.Max (), 3);
        }

        /// <summary>
        /// The fin plate check of one candidate: the plate welded to the web of the supporting beam,
        /// centred on the supported beam's height, its bolts the gap plus e2 from the support face.
        /// </summary>
        private CCalc_FP BuildCandidate (double aD, double aT, double aLength, double aWidth, double aF_y, double aF_u, double aE1, double[] aP1s, double aE2, double[] aP2s, CWeld aWeld, EBoltClass aBoltClass)
        {
            CCalc_FP lCalc = new CCalc_FP ("FlangePlateDesigner", supportedSection.Name, new CMessages ());
            CCandidate.SetMembers (lCalc, supportedSection, supportingSection, EConnFace.IH_W, NationalAnnex, globalAnalysis, designMethod, 0, shearForce, moment);
            lCalc.SetSectionData (new CRect_Section (aT, aLength, aF_y, aF_u, supportedSection.Steelgrade), aWidth, (supportedSection.h - aLength) / 2d, gap, null);
            lCalc.SetBoltData (CCandidate.Bolts (aD, aBoltClass, aP2s, aP1s, get_d_0 (aD), get_A_s (aD)), aE2, aE1);
            lCalc.SetWeldData (aWeld);
            fLayouts[lCalc] = CCandidate.Layout (aBoltClass, aD, aT, string.Format ("{0} x {1} bolts, plate {2:0} x {3:0} mm, a = {4:0} mm",
                aP1s.Length + 1, aP2s.Length + 1, aLength * 1e3, aWidth * 1e3, aWeld.a_w * 1e3));
            return lCalc;
        }
    }
}
