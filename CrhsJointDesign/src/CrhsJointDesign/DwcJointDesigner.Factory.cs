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
    internal partial class DwcJointDesigner
    {
        /// <summary>
        /// Cleat length (m): the longer of the support and the web bolt rows with their end
        /// distances, and no less than the two cleats' gross and net shear and their bending need
        /// for the shear force over the larger of the support lever arm aGaugeOffset and half the
        /// web width aMinWidth.
        /// </summary>
        private double RequiredCleatLength (double aT, double aF_y, double aF_u, double aD, int aSupportRows, int aSupportLines, double aSupportE1, double aSupportP1, double aSupportP2, double aSupportE2,
            double aWebD, int aWebRows, int aWebLines, double aWebE1, double aWebP1, double aWebP2, double aWebE2, double aMinWidth, double aGaugeOffset)
        {
            double lRows = Math.Max (2d * aSupportE1 + (aSupportRows - 1) * aSupportP1, 2d * aWebE1 + (aWebRows - 1) * aWebP1);
            double lGross = Math.Sqrt (3d) * gamma_M0 * shearForce / (2d * aT * aF_y);
            double lNet = Math.Max (aSupportRows * get_d_0 (aD), aWebRows * get_d_0 (aWebD)) + Math.Sqrt (3d) * gamma_M2 * shearForce / (2d * aT * aF_u);
            double lBending = Math.Sqrt (3d * gamma_M0 * shearForce * Math.Max (aGaugeOffset, aMinWidth / 2d) / (aT * aF_y));
            return new double[] { lRows, lGross, lNet, lBending }.Max ();
        }

        /// <summary>
        /// The double web cleat check of one candidate: the cleats bolted to the support flange (top
        /// pattern) and to the beam web (bottom pattern), centred on the beam's height; the root of
        /// the cleats is aRoot long.
        /// </summary>
        private CCalc_DWC BuildCandidate (double aD, EBoltClass aBoltClass, double aT, double aSupportWidth, double aSupportE1, double[] aSupportP1s, double aSupportE2, double[] aSupportP2s,
            double aWebD, EBoltClass aWebBoltClass, double aWebT, double aWebWidth, double aWebE1, double[] aWebP1s, double aWebE2, double[] aWebP2s,
            double aLength, double aRoot, double aF_y, double aF_u, double aGap)
        {
            CCalc_DWC lCalc = new CCalc_DWC ("DwcJointDesigner", beam.Name, new CMessages ());
            CCandidate.SetMembers (lCalc, beam, support, EConnFace.IH_F, NationalAnnex, globalAnalysis, designMethod, axialForce, shearForce, 0);
            lCalc.SetSectionData (new CRect_Section (aT, aLength, aF_y, aF_u, beam.Steelgrade), aSupportWidth, new CRect_Section (aWebT, aLength, aF_y, aF_u, beam.Steelgrade), aWebWidth,
                aRoot, (beam.h - aLength) / 2d, aGap, null, null);
            lCalc.SetTopBoltPattern (CCandidate.Bolts (aD, aBoltClass, aSupportP2s, aSupportP1s, get_d_0 (aD), get_A_s (aD)), aSupportE2, aSupportE1);
            lCalc.SetBottomBoltPattern (CCandidate.Bolts (aWebD, aWebBoltClass, aWebP2s, aWebP1s, get_d_0 (aWebD), get_A_s (aWebD)), aWebE2, aWebE1);
            fLayouts[lCalc] = CCandidate.Layout (aBoltClass, aD, aT, string.Format ("support {0} x {1} bolts, web {2} x {3} bolts, cleats {4:0} mm long, legs {5:0} / {6:0} mm",
                aSupportP1s.Length + 1, aSupportP2s.Length + 1, aWebP1s.Length + 1, aWebP2s.Length + 1, aLength * 1e3, aSupportWidth * 1e3, aWebWidth * 1e3));
            return lCalc;
        }
    }
}
