using System.Drawing;
using RALDATIA.Eurocode.JointCalc;
using static RALDATIA.Eurocode.EN1993_App;

namespace App.JointChecks
{
    /// <summary>
    /// The brace input of the T, Y and X joints: its section with strengths, its angle in radians,
    /// the X joint flag and, for a cranked chord, the crank angle.
    /// </summary>
    internal partial class LatticeGirderJointCheck : CCalc_LatticeGirderJoint
    {
        internal void SetBrace(CSteelSection aBraceSection, Bitmap aBitmap, double af_y, double af_u, double aTheta, bool aIsXJoint, double aCrankAngle = double.NaN)
        {
            braceSection = aBraceSection;
            braceSketch = aBitmap;
            braceYieldStrength = af_y;
            braceUltimateStrength = af_u;
            Theta1 = aTheta;
            IsXJoint = aIsXJoint;
            crankAngle = aCrankAngle;
            // The second data section of the constructor has a hidden name, so no setter of the
            // base marks it; it is marked with the brace, the joint's own input.
            Set_DataSection(StringResources.cs(132205));
            Set_DataSection(StringResources.cs(58581));
        }
    }
}
