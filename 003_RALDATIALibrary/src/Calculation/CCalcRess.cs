using System.Collections.Generic;
using System.Linq;
using RALDATIA.Library.Messages;

namespace RALDATIA.Library.Calculation
{
    /// <summary>
    /// A set of results (of one load case, for example), kept in the order they were added, each
    /// in the group that was active when it was added.
    /// </summary>
    public class CCalcRess
    {
        private string fActGroup = "";
        private List<CCalcRes> fResults = new List<CCalcRes>();

        public CCalcRess(CMessages aLog, CMessages aMessages)
        {
        }

        public IList<CCalcRes> Results
        {
            get
            {
                return fResults.AsReadOnly();
            }
        }

        /// <summary>
        /// Results added from now on go to this group ("" is the default group).
        /// </summary>
        public void SetActGroup(string aGroup)
        {
            fActGroup = aGroup;
        }

        public CCalcRes AddResult(CCalcRes aRes)
        {
            aRes.Group = fActGroup;
            fResults.Add(aRes);
            return aRes;
        }

        public void AddDoubleResIfNotNaN(CDoubleRes aRes)
        {
            if (!double.IsNaN(aRes.Value))
                AddResult(aRes);
        }

        /// <summary>
        /// The first result of that name in the group, in any group for ""; null when there is
        /// none.
        /// </summary>
        public CCalcRes GetResult(string aGroup, string aName)
        {
            return fResults.FirstOrDefault(r => r.Name == aName && (string.IsNullOrEmpty(aGroup) || r.Group == aGroup));
        }
    }
}
