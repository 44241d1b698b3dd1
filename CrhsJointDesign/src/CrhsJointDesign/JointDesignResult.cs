using App.JointChecks;
using RALDATIA.Library.Messages;

namespace CrhsJointDesign
{
    /// <summary>
    /// One candidate of the weld sweep of CrhsJointDesigner: the K or N joint of two braces on a
    /// chord (LatticeGirderJointCalc) with the welds of the candidate.
    /// </summary>
    internal class JointDesignResult : LatticeGirderJointCalc
    {
        internal JointDesignResult(string aName, string aDescription, CMessages aMessages)
            : base(aName, aDescription, aMessages)
        {
        }
    }
}
