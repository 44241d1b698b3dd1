using System;
using System.Drawing;
using RALDATIA.Eurocode.JointCalc;
using static RALDATIA.Eurocode.EN1993_App;
using RALDATIA.Library.Calculation;

namespace App.JointChecks
{
    /// <summary>
    /// The brace inputs of the K/N joint: the two braces with their angles, the noding eccentricity
    /// and the stiffeners, and the names the calculation reads them under. The first brace is the
    /// "Member" of the other parts (Brace1* here), the second one the "Brace" (Brace2*).
    /// </summary>
    partial class LatticeGirderJointCalc : CCalc_LatticeGirderJoint
    {
        CCheckRes CheckResult01, CheckResult02, CheckResult03, CheckResult04, CheckResult05, CheckResult06, CheckResult07, CheckResult08, CheckResult09, CheckResult10;
        CCheckRes CheckResult11, CheckResult12, CheckResult13, CheckResult14, CheckResult15, CheckResult16, CheckResult17, CheckResult18, CheckResult19, CheckResult20;
        CCheckRes CheckResult21, CheckResult22, CheckResult23, CheckResult24, CheckResult25, CheckResult26, CheckResult27, CheckResult28, CheckResult29, CheckResult30;
        CCheckRes CheckResult31, CheckResult32, CheckResult33, CheckResult34, CheckResult35, CheckResult36, CheckResult37, CheckResult38, CheckResult39, CheckResult40;
        CCheckRes CheckResult41, CheckResult42, CheckResult43, CheckResult44, CheckResult45, CheckResult46, CheckResult47, CheckResult48, CheckResult49, CheckResult50;
        CCheckRes CheckResult51, CheckResult52, CheckResult53, CheckResult54, CheckResult55, CheckResult56, CheckResult57, CheckResult58, CheckResult59, CheckResult60;
        CCheckRes CheckResult61, CheckResult62, CheckResult63, CheckResult64, CheckResult65, CheckResult66, CheckResult67, CheckResult68, CheckResult69;

        double A_v0_Multiplanar = double.NaN; // A_v,0 of the multiplanar chord check
        double alpha = double.NaN; // alpha of the chord shear area
        double l_w = double.NaN; // weld length of the flange plate

        // f_y and f_u of the first and the second brace
        double f_y_1 = double.NaN;
        double f_u_1 = double.NaN;
        double f_y_2 = double.NaN;
        double f_u_2 = double.NaN;

        bool HasChordStiffener;
        bool HasBraceStiffener;

        double Brace1Diameter { get { return MemberD; } }
        double Brace1Thickness { get { return MemberT; } }
        double Brace1Width { get { return MemberB; } }
        double Brace1Height { get { return MemberH; } }
        double Brace1InnerRadius { get { return MemberRi; } }
        CIH_Section Brace1Ih { get { return MemberIH; } }

        double Brace2Diameter { get { return BraceD; } }
        double Brace2Thickness { get { return BraceT; } }
        double Brace2Width { get { return BraceB; } }
        double Brace2Height { get { return BraceH; } }
        double Brace2InnerRadius { get { return BraceRi; } }
        CIH_Section Brace2Ih { get { return BraceIH; } }

        /// <summary>
        /// The two braces (sections with their strengths and angles in radians) and the noding
        /// eccentricity e of their axes from the chord axis, positive away from the braces.
        /// </summary>
        internal void SetBraces(CSteelSection aBrace1, Bitmap aBitmap1, double af_y_1, double af_u_1, double aTheta1, CSteelSection aBrace2, Bitmap aBitmap2, double af_y_2, double af_u_2, double aTheta2, double aEccentricity)
        {
            memberSection = Brace1Section = aBrace1;
            Brace1Diagram = aBitmap1;
            f_y_1 = af_y_1;
            f_u_1 = af_u_1;
            Theta1 = aTheta1;

            braceSection = Brace2Section = aBrace2;
            Brace2Diagram = aBitmap2;
            f_y_2 = af_y_2;
            f_u_2 = af_u_2;
            BraceAngle = theta2 = aTheta2;

            Eccentricity = aEccentricity;
            Set_DataSection(StringResources.cs(146355));
        }

        internal void SetStiffeners(bool aHasChordStiffener, bool aHasBraceStiffener)
        {
            HasChordStiffener = aHasChordStiffener;
            HasBraceStiffener = aHasBraceStiffener;
        }

        /// <summary>
        /// Smallest gap of a joint whose gap a chord stiffener fixes: g ≥ t_1 + t_2 (EN 1993-1-8
        /// 7.4.1(3)) and g ≥ 0.5(1 - β)·b_0 (Table 7.8).
        /// </summary>
        double CalcMinimumGap(double aBeta, double aWidth)
        {
            return Math.Max(Brace1Thickness + Brace2Thickness, 0.5 * (1.0 - aBeta) * aWidth);
        }
    }
}
