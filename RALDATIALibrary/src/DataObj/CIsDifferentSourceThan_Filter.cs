/*
 * Accepts a data object when any of its source ids differs from the given source, or when any of
 * its descendants is accepted by the same test.
 */
using System.Collections.Generic;
using RALDATIA.Library;
using RALDATIA.Library.DataObj;

namespace RALDATIA.Library.DataObj
{
    public class CIsDifferentSourceThan_Filter : CDataFilter
    {
        private string mSource;
        public CIsDifferentSourceThan_Filter(string aSource)
        {
            mSource = aSource;
        }
        public override bool Check(CDataObj aDataObj)
        {
            List<string> lSourceList = aDataObj.SourceIds;
            // An object with no source list, or an empty one, counts as differing.
            if (lSourceList == null || lSourceList.Count == 0) return true;
            for (int i = 0; i < lSourceList.Count; i++)
            {
                if (lSourceList[i] != mSource) return true;
            }
            for (int i = 0; i < aDataObj.nSubObj; i++)
            {
                if (this.Check(aDataObj.SubObj(i))) return true;
            }
            return false;
        }
    }
}
