#region using

using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_1_8;
using static RALDATIA.Eurocode.EN1993_App;

#endregion

namespace CrhsJointDesign
{
    internal partial class ThicknessSweepDesigner
    {
        /// <summary>
        /// The chord.
        /// </summary>
        private CRHS_Section fChord;
        /// <summary>
        /// The brace.
        /// </summary>
        private CRHS_Section fBrace;
        /// <summary>
        /// Angle of the brace to the chord (rad).
        /// </summary>
        private double fAngle;

        /// <summary>
        /// The T or Y joint of the brace on the chord with the weld throat aThickness (m).
        /// </summary>
        private ThicknessCheckResult BuildCandidate (double aThickness)
        {
            ThicknessCheckResult lJoint = new ThicknessCheckResult ("ThicknessSweepDesigner", fChord.Name, new CMessages ());
            lJoint.SetJointConfiguration (CCalc_Joint.EMemberConfig.RR, CCalc_Joint.EConnectionType.Plain, NationalAnnex);
            lJoint.SetRhsChord (fChord, null);
            lJoint.SetBrace (fBrace, null, fBrace.f_y, fBrace.f_u, fAngle, false);
            lJoint.SetWelds (new CWeld (EWeldType.Fillet, aThickness));
            return lJoint;
        }
    }
}
