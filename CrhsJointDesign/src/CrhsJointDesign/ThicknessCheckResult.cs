using App.JointChecks;
using RALDATIA.Library.Messages;

namespace CrhsJointDesign
{
    /// <summary>
    /// One candidate of the sweep of ThicknessSweepDesigner: the T or Y joint of one brace on a
    /// chord (LatticeGirderJointCheck) with the weld of the candidate.
    /// </summary>
    internal class ThicknessCheckResult : LatticeGirderJointCheck
    {
        internal ThicknessCheckResult(string aName, string aDescription, CMessages aMessages)
            : base(aName, aDescription, aMessages)
        {
        }
    }
}
