using System.Collections.Generic;
using RALDATIA.Eurocode.JointCalc;

namespace App.JointChecks
{
    /// <summary>
    /// The joints of the configuration that the calculation steps run through.
    /// </summary>
    internal partial class JointCalculationBase
    {
        private readonly List<CCalc_Joint> fJoints = new List<CCalc_Joint>();

        internal void AddJoint(CCalc_Joint aJoint)
        {
            fJoints.Add(aJoint);
        }

        /// <summary>
        /// The joints in the order they were added.
        /// </summary>
        internal List<CCalc_Joint> ayf()
        {
            return fJoints;
        }
    }
}
