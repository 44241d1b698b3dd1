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
        private CRHS_Section lx;
        /// <summary>
        /// The brace.
        /// </summary>
        private CRHS_Section ly;
        /// <summary>
        /// Angle of the brace to the chord (rad).
        /// </summary>
        private double lz;

        /// <summary>
        /// The T or Y joint of the brace on the chord with the weld throat aThickness (m).
        /// </summary>
        private ThicknessCheckResult ma (double aThickness)
        {
            ThicknessCheckResult lJoint = new ThicknessCheckResult ("ThicknessSweepDesigner", lx.Name, new CMessages ());
            lJoint.SetJointConfiguration (CCalc_Joint.EMemberConfig.RR, CCalc_Joint.EConnectionType.Plain, NationalAnnex);
            lJoint.SetRhsChord (lx, null);
            lJoint.SetBrace (ly, null, ly.f_y, ly.f_u, lz, false);
            lJoint.SetWelds (new CWeld (EWeldType.Fillet, aThickness));
            return lJoint;
        }
    }
}
