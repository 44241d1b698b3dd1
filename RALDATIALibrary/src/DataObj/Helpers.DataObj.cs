/*
 * Filters that accept or reject data objects: a filter checks one object, removes rejected ones
 * from a list, and can give a message for a rejection. CDelegateFilter wraps a function, and
 * CDataFilterList requires all of its sub-filters to pass.
 */
using System.Collections.Generic;
using RALDATIA.Library.DataObj;
using RALDATIA.Library.Messages;

namespace RALDATIA.Library.DataObj {
  public abstract class CDataFilter {
    public abstract bool Check(CDataObj aDataObj);
    public void Apply(List<CDataObj> aList) {
      // Walks backwards so RemoveAt does not shift items not yet checked.
      for (int i = aList.Count - 1; i >= 0; i--) if (!Check(aList[i])) aList.RemoveAt(i);
    }
    public virtual CMsg GetFailMessage(CDataObj aDataObj) { return null; }
  }

  public class CDelegateFilter : CDataFilter {
    public delegate bool DFilterFunction(CDataObj aDataObj);
    DFilterFunction fFilterFunction;

    public CDelegateFilter(DFilterFunction aFilterFunction) { fFilterFunction = aFilterFunction; }
    /// <summary>
    /// Without a function, every object fails.
    /// </summary>
    public override bool Check(CDataObj aDataObj) { if (fFilterFunction != null) return fFilterFunction(aDataObj); else return false; }
  }

  public class CDataFilterList : CDataFilter {
    CDataFilter[] fSubFilters;

    public CDataFilterList(params CDataFilter[] aSubFilters) { fSubFilters = aSubFilters; }

    public void AddFilter(CDataFilter aDataFilter) {
      List<CDataFilter> tempFilters = new List<CDataFilter>(fSubFilters);
      tempFilters.Add(aDataFilter);
      fSubFilters = tempFilters.ToArray();
    }

    public override bool Check(CDataObj aDataObj) {
      bool tempResult = true;
      // &= evaluates every sub-filter with no short-circuit; an empty list passes everything.
      for (int i = 0; i < fSubFilters.Length; i++) tempResult &= fSubFilters[i].Check(aDataObj);
      return tempResult;
    }

    public override CMsg GetFailMessage(CDataObj aDataObj) {
      // Returns the message of the first failing sub-filter, which may itself be null.
      for (int i = 0; i < fSubFilters.Length; i++)
        if (!fSubFilters[i].Check(aDataObj)) return fSubFilters[i].GetFailMessage(aDataObj);
      return null;
    }
  }
}
