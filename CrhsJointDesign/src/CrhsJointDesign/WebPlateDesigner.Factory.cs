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
    internal partial class WebPlateDesigner
    {
        /// <summary>
        /// Plate height (m) for n1 rows at pitch aP2 with the end distances aE2: the rows, and no
        /// less than the two plates' gross and net shear and, below 1.36 times the middle gap aH,
        /// their bending need for the shear force over the lever arm (aH, or aH + aP2_1 for four
        /// bolts across).
        /// </summary>
        private double RequiredPlateHeight (double aT, double aF_y, double aF_u, double aD_0, int aN1, int aN2, double aH, double aP2, double aE2, double aP2_1, double aP1)
        {
            double lRows = 2d * aE2 + (aN1 - 1) * aP2;
            double lGross = 1.27 * Math.Sqrt (3d) * gamma_M0 * shearForce / (2d * aT * aF_y);
            double lNet = aN1 * aD_0 + Math.Sqrt (3d) * gamma_M2 * shearForce / (2d * aT * aF_u);
            double lLeverArm = aN2 == 4 ? aH + aP2_1 : aH;
            double lBending = Math.Min (1.36 * aH, Math.Sqrt (3d * gamma_M0 * shearForce * Math.Max (lLeverArm - supportedSection.t_w, 0) / (2d * aT * aF_y)));
            return new double[] { lRows, lGross, lNet, lBending }.Max ();
        }

        /// <summary>
        /// The header plate check of one candidate: the plate on the web of the supporting beam,
        /// centred on the supported beam's height; aWidth is the plate width, aE2 the distance of
        /// the first row from the plate top, aP2s the row pitches and aP2_1s the gaps across.
        /// </summary>
        private CCalc_HP BuildCandidate (double aD, double aT, double aHeight, double aWidth, double aF_y, double aF_u, double aE2, double[] aP2s, double aP1, double[] aP2_1s, CWeld aWeld, EBoltClass aBoltClass)
        {
            CCalc_HP lCalc = new CCalc_HP ("WebPlateDesigner", supportedSection.Name, new CMessages ());
            CCandidate.SetMembers (lCalc, supportedSection, supportingSection, EConnFace.IH_W, NationalAnnex, globalAnalysis, designMethod, 0, shearForce, moment);
            lCalc.SetSectionData (new CRect_Section (aT, aHeight, aF_y, aF_u, supportingSection.Steelgrade), aWidth, (supportedSection.h - aHeight) / 2d, null);
            lCalc.SetBoltData (CCandidate.Bolts (aD, aBoltClass, aP2_1s, aP2s, get_d_0 (aD), get_A_s (aD)), aE2);
            lCalc.SetWeldData (aWeld);
            fLayouts[lCalc] = CCandidate.Layout (aBoltClass, aD, aT, string.Format ("{0} x {1} bolts, plate {2:0} x {3:0} mm, a = {4:0} mm",
                aP2s.Length + 1, aP2_1s.Length + 1, aHeight * 1e3, aWidth * 1e3, aWeld.a_w * 1e3));
            return lCalc;
        }
    }
}
