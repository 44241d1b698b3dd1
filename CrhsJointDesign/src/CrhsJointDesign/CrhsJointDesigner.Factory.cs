#region using

using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Messages;
using static RALDATIA.Eurocode.EN1993_1_8;
using static RALDATIA.Eurocode.EN1993_App;

#endregion

namespace CrhsJointDesign
{
    partial class CrhsJointDesigner
    {
        private CRHS_Section _chord;
        private CRHS_Section _firstBrace;
        private CRHS_Section _secondBrace;
        /// <summary>
        /// Angle of the first brace to the chord (rad).
        /// </summary>
        private double _firstAngle;
        /// <summary>
        /// Angle of the second brace to the chord (rad).
        /// </summary>
        private double _secondAngle;
        /// <summary>
        /// Noding eccentricity of the brace axes from the chord axis (m).
        /// </summary>
        private double _eccentricity;

        /// <summary>
        /// The K joint of the two RHS braces on the RHS chord with the weld throats aFirstWeld and
        /// aSecondWeld (m) of the first and the second brace.
        /// </summary>
        private JointDesignResult Eval (double aFirstWeld, double aSecondWeld)
        {
            JointDesignResult lJoint = new JointDesignResult ("CrhsJointDesigner", _chord.Name, new CMessages ());
            lJoint.SetJointConfiguration (CCalc_Joint.EMemberConfig.RR, CCalc_Joint.EConnectionType.Plain, NationalAnnex);
            lJoint.SetRhsChord (_chord, null);
            lJoint.SetBraces (_firstBrace, null, _firstBrace.f_y, _firstBrace.f_u, _firstAngle, _secondBrace, null, _secondBrace.f_y, _secondBrace.f_u, _secondAngle, _eccentricity);
            lJoint.SetWelds (new CWeld (EWeldType.Fillet, aFirstWeld), new CWeld (EWeldType.Fillet, aSecondWeld));
            return lJoint;
        }
    }
}
