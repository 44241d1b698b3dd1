using System.Collections.Generic;
using System.Linq;
using RALDATIA.Library.Messages;

namespace RALDATIA.Library.Calculation
{
    /// <summary>
    /// A set of results (of one load case, for example), kept in the order they were added, each
    /// in the group that was active when it was added. A failed check also goes, as an error, to
    /// the messages the set was given.
    /// </summary>
    public class CCalcRess
    {
        private string fActGroup = "";
        private List<CCalcRes> fResults = new List<CCalcRes>();
        private CMessages fMessages;

        public CCalcRess(CMessages aLog, CMessages aMessages)
        {
            fMessages = aMessages;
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
            CCheckRes check = aRes as CCheckRes;
            if (check != null && !check.Passed && fMessages != null)
                fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.Calculation, null, check.ToLongString(fMessages.Destination)));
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
