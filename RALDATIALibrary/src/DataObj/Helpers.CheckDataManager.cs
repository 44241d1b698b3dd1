/*
 * Tracks which data objects of one root need checking and runs the checks. Requests mark objects
 * as modified and raise DataModified. Objects reached through external reference properties get
 * requests forwarded to the manager of their own root, which is remembered. Check then checks
 * those external roots first, runs CheckData on the modified objects of its own tree (or on all of
 * them with a full check), and clears the flags. A suspend counter drops requests while it is
 * above zero, and CheckRequest pairs an object with a full-check flag and orders such pairs.
 */
using System;
using System.Collections.Generic;
using RALDATIA.Library.Helper;
using RALDATIA.Library.DataObj;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Language;

namespace RALDATIA.Library.DataObj {
  public class CDataCheckManager {
    public class CDataModifiedEventArgs : EventArgs {
      public CDataObj DataObj;
      public CDataModifiedEventArgs(CDataObj aDataObj) { this.DataObj = aDataObj; }
    }
    public delegate void DDataModifiedEventHandler(object sender, CDataModifiedEventArgs e);

    private CRootDataObj fRootDataObj;
    /// <summary>
    /// External roots that received forwarded requests; Check checks and empties them before its
    /// own tree.
    /// </summary>
    private List<CRootDataObj> fExtRoots = new List<CRootDataObj>();

    public DDataModifiedEventHandler DataModified;

    public CDataCheckManager(CRootDataObj aRootDataObj) {
      fRootDataObj = aRootDataObj;
    }

    protected void OnDataModified(CDataModifiedEventArgs e) { if (DataModified != null) DataModified(this, e); }

    /// <summary>
    /// Marks only this object; other managers' AddCheckRequest_ methods call it for objects in this
    /// root. Requests made while suspended are dropped, not queued.
    /// </summary>
    protected void AddCheckRequest(CDataObj aDataObj, bool aFullCheck) {
      if (fSuspendCount > 0) return;
      aDataObj.DataModified = true;
      OnDataModified(new CDataModifiedEventArgs(aDataObj));
    }

    /// <summary>
    /// Ignores objects of another root. Marks the object and every object referring to it as
    /// modified, and forwards a request for each external reference they hold.
    /// </summary>
    public void AddCheckRequest_AllReferringAndExt(CDataObj aDataObj, bool aFullCheck = false) {
      if (fSuspendCount > 0) return;
      if (aDataObj.RootDataObj != fRootDataObj) return;
      List<CDataObj> tempList = new List<CDataObj>();
      tempList.Add(aDataObj);
      tempList.AddRange(aDataObj.GetReferringObjs(false));

      for (int i = 0; i < tempList.Count; i++) {
        for (int s = 0; s < tempList[i].nSubProp; s++) {
          IExtRefProp tempEOP = tempList[i].GetSubProp(s) as IExtRefProp;
          if (tempEOP != null) {
            if (tempEOP.ValueAsDataObj != null) {
              tempEOP.ExtRoot.DataCheckManager.AddCheckRequest(tempEOP.ValueAsDataObj, aFullCheck);
              if (!fExtRoots.Contains(tempEOP.ExtRoot)) fExtRoots.Add(tempEOP.ExtRoot);
            }
          }
        }
        tempList[i].DataModified = true;
      }
      // Raised once for the requested object, not once per marked object.
      OnDataModified(new CDataModifiedEventArgs(aDataObj));
    }


    public void AddCheckRequest_FullTreeAndExt(CDataObj aDataObj, bool aFullCheck) {
      if (fSuspendCount > 0) return;
      if (aDataObj.RootDataObj != fRootDataObj ) return;
      // Same as AddCheckRequest_AllReferringAndExt, but over the object's whole subtree.
      IList<CDataObj> tempList = aDataObj.GetSubTreeFlat(null, null, false);

      for (int i = 0; i < tempList.Count; i++) {
        for (int s = 0; s < tempList[i].nSubProp; s++) {
          IExtRefProp tempEOP = tempList[i].GetSubProp(s) as IExtRefProp;
          if (tempEOP != null) {
            if (tempEOP.ValueAsDataObj != null) {
              tempEOP.ExtRoot.DataCheckManager.AddCheckRequest(tempEOP.ValueAsDataObj, aFullCheck);
              if (!fExtRoots.Contains(tempEOP.ExtRoot)) fExtRoots.Add(tempEOP.ExtRoot);
            }
          }
        }
        tempList[i].DataModified = true;
      }
      OnDataModified(new CDataModifiedEventArgs(aDataObj));
    }

    public void Check(bool aFullCheck) {
      IList<CDataObj> tempChecks;
      int i;
      // Each root is removed before it is checked and i is stepped back, so the loop keeps taking
      // index 0 until the list is empty.
      for (i = 0; i < fExtRoots.Count; i++) {
        CRootDataObj tempRootDataObj = fExtRoots[i];
        fExtRoots.RemoveAt(i);
        i--;
        tempRootDataObj.DataCheckManager.Check(aFullCheck);
      }

      tempChecks = fRootDataObj.GetSubTreeFlat(null, null, false);

      // Only modified objects are checked unless aFullCheck is set.
      for (int t = 0; t < tempChecks.Count; t++) { if (tempChecks[t].DataModified || aFullCheck) tempChecks[t].CheckData(aFullCheck);
      }
      // Flags are cleared in a separate pass so they stay set for the whole check pass above.
      for (int t = 0; t < tempChecks.Count; t++) {
        if (tempChecks[t].DataModified) tempChecks[t].DataModified = false;
      }
    }

    private int fSuspendCount = 0;
    public void Suspend() { fSuspendCount++; }
    /// <summary>
    /// Never goes below zero; requests dropped while suspended are not replayed.
    /// </summary>
    public void Resume() { if (fSuspendCount > 0) fSuspendCount--; else fSuspendCount = 0; }
  }


  public class CheckRequest : IComparable<CheckRequest> {
    private CDataObj fDataObj;
    private bool fFullCheck;
    public CheckRequest(CDataObj aDataObj, bool aFullCheck) {
      fDataObj = aDataObj;
      fFullCheck = aFullCheck;
    }
    public CDataObj DataObj { get { return fDataObj; } }
    public bool FullCheck { get { return fFullCheck; } }

    /// <summary>
    /// Orders by data object; for the same object, a full-check request sorts after a normal one.
    /// </summary>
    public int CompareTo(CheckRequest other) {
      int i = DataObj.CompareTo(other.DataObj);
      if (i != 0) return i;
      if (fFullCheck && !other.FullCheck) return 1;
      if (!fFullCheck && other.FullCheck) return -1;
      return 0;
    }
  }
}
