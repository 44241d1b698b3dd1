using System;
using System.Collections.Generic;
using RALDATIA.Library.Messages;
using RALDATIA.Library.DataObj;
using RALDATIA.Library.Helper;

namespace RALDATIA.Library.Observer {
  // ##########################################################################
  // ##########################################################################
  // ##  namespace RALDATIA.Library.Observer
  // ##    class CObserver
  // ##########################################################################
  // ##########################################################################

  /// <summary>
  /// Implementation of the observer interface: Observer
  /// </summary>
  public class CObserver {

    /// <summary>
    /// If a observer or sub-observer should be informed before all other observers, the argument EFixUpdateOrder.First has to used for aUpdateOrder. If the informing of a observer or sub-observer should happen after all other observers are informed, the argument EFixUpdateOrder.Last has to be used for aUpdateOrder. If the update order is variable, because the observer should be informed before or after the observable has changed, the argument EFixUpdateOrder.Observable have to be used.
    /// </summary>
    public enum EFixUpdateOrder {
      /// <summary>
      ///   The update order is variable. The observer will be informed, that an observable has changed before or after this observable has changed. 
      /// </summary>
      Observable,
      /// <summary>
      /// This observer and his sub-observers will be updated before all observers, that have set the update order EFixUpdateOrder.Observable and that have commercial observers as parents as well as before all sub-observers of this observers.
      /// </summary>
      First,
      /// <summary>
      /// This observer and his sub-observers will be updated after all observers, that have set the update order EFixUpdateOrder.Observable and that have sub-observers of the parent of this observer.
      /// </summary>
      Last
    }

    /// <summary>
    /// Constructor of the commercial observer. 
    /// </summary>
    /// <param name="aParent">Parent of the observer, that will be informed by the notify methods.</param>
    /// <param name="aUpdateOrder">Flag to enable a fixed update order. If the update order is variable, because the observer should be informed before or after the observable has changed, the argument EFixUpdateOrder.Observable have to be used. If a observer and his sub-observers should be informed before all other observers, the argument EFixUpdateOrder.First has to be used. If the informing of a observer and his sub-observers should happen after all other observers are informed, the argument EFixUpdateOrder.Last has to be used.</param>
    public CObserver(IObserver aParent, EFixUpdateOrder aUpdateOrder) {
      // Every observer must report to a parent, because update queries are queued for and
      // delivered to fParent, never to this helper itself.
      if (aParent == null) throw (new Exception("The parent of the observer is nil."));
      fParent = aParent;
      fFixUpdateOrder = aUpdateOrder;
    }

    /// <summary>
    /// This method initializes the observer tree. The observer tree is used to sort the observer in order of dependencies . The sorting is necessary to guaranty, that all observers are informed after the observable has changed
    /// </summary>
    /// <param name="aObserver"></param>
    public void SetParentObserver(IObserver aObserver) {
      // Only the CObserver behind the given IObserver is stored, so a null argument clears the
      // link exactly like ResetParentObserver.
      fParentObserver = aObserver != null ? aObserver.Observer : null;
    }

    public void ResetParentObserver() {
      fParentObserver = null;
    }

    public bool IsAttached(IObservable aObservable) {
      return fConnectedObjs.Contains(aObservable);
    }

    /// <summary>
    /// Attach a commercial observable object, whose change the belonging commercial observer should observe. 
    /// </summary>
    /// <param name="aObservable">Commercial observable object, whose change the belonging commercial observer should observe.</param>
    public void Attach(IObservable aObservable) {
      if (aObservable != null) {
        if (!fConnectedObjs.Contains(aObservable)) {
          fConnectedObjs.Add(aObservable);
          // The link is made in both directions: the observable's own observer records fParent as
          // well, and the IsAttached check keeps that from being added twice.
          if (!aObservable.Observable.IsAttached(fParent)) aObservable.Observable.Attach(fParent);
          // Attaching queues an immediate update for the parent with this observable and no
          // initiators, so a new observer is brought up to date on the next Update.
          aObservable.GetUpdateManager().AddUpdateQuery(new CUpdateQuery(new IObservable[] { aObservable }, null, fParent));
        }
      }
    }

    /// <summary>
    /// Attach a collection of commercial observable object, whose change the belonging commercial observer should observe.
    /// </summary>
    /// <param name="aObservables">Collection of commercial observable object, whose change the belonging commercial observer should observe.</param>
    public void Attach(IObservable[] aObservables) {
      if (aObservables != null) for (int i = 0; i < aObservables.Length; i++) Attach(aObservables[i]);
    }

    /// <summary>
    /// Detach a commercial observable object, whose change the belonging commercial observer should not more observe.
    /// </summary>
    /// <param name="aObservable">Commercial observable object, whose change the belonging commercial observer should not observe more.</param>
    public virtual void Detach(IObservable aObservable) {
      if (aObservable != null) {
        if (fConnectedObjs.Contains(aObservable)) {
          // The local flag is not read, and the Contains check above already guarantees Remove
          // succeeds.
          bool tempBool = fConnectedObjs.Remove(aObservable);
          // Detaching does not remove an update query that is already queued for the parent, so
          // one pending update can still arrive after this call.
          if (aObservable.Observable.IsAttached(fParent)) aObservable.Observable.Detach(fParent);
        }
      }
    }
    
    /// <summary>
    /// Detach a collection of commercial observable objects, whose change the belonging commercial observer should not more observe.
    /// </summary>
    /// <param name="aObservables">Collection of commercial observable objects, whose change the belonging commercial observer should not observe more.</param>
    public void Detach(IObservable[] aObservables) {
      if (aObservables != null) for (int i = 0; i < aObservables.Length; i++) Detach(aObservables[i]);
    }

    public virtual void Detach() {
      // The list is copied first because Detach(IObservable) removes entries from fConnectedObjs,
      // and iterating the live list would skip elements.
      IObservable[] tempObservables = new IObservable[fConnectedObjs.Count];
      fConnectedObjs.CopyTo(tempObservables, 0);
      for (int i = 0; i < tempObservables.Length; i++) Detach(tempObservables[i]);
    }

    /// <summary>
    /// This method searches for the update order (Observer hierarchy) of two observers. 
    /// </summary>
    /// <param name="aObserver">Observer for the compare operation.</param>
    /// <returns>The method gives back the update order between 1 to -1. If the observers are at equal update order positions it returns 0, if not it either returns 1 if the observer, for which the method was called, should be informed before the other one or -1 if it should come after the other observer. An operation fails, if at least one of the observers, that are involved in the operation, has the update order EFixUpdateOrder.Observable.</returns>
    public int UpdateOrder(CObserver aObserver) {
      // The ranking is First before Observable before Last; a negative result means this observer
      // sorts earlier. For example, First against Observable gives -1, and Last against Observable
      // gives 1.
      if (fFixUpdateOrder == EFixUpdateOrder.First) {
        if (aObserver.fFixUpdateOrder != EFixUpdateOrder.First) return -1;
        else return 0;
      } else {
        if (aObserver.fFixUpdateOrder == EFixUpdateOrder.First) return 1;
        else {
          if (fFixUpdateOrder == EFixUpdateOrder.Last) {
            if (aObserver.fFixUpdateOrder != EFixUpdateOrder.Last) return 1;
            else return 0;
          } else {
            if (aObserver.fFixUpdateOrder == EFixUpdateOrder.Last) return -1;
            else {
              // Observers with Observable-UpdateOrder
              if (IsSubObserverOf(aObserver)) return 1;
              else if (aObserver.IsSubObserverOf(this)) return -1;
              else return 0; // Observers on different commercial observer trees or that have the same parent or that should in no case be informed.
            }
          }
        }
      }
    }

    /// <summary>
    /// Implementation of the compare function.
    /// </summary>
    /// <param name="aObserver">Observer for the compare operation.</param>
    /// <returns>The method gives back true, if the observer, for which the method was called, should be informed after the observer, that was given as the parameter.</returns>
    public bool IsSubObserverOf(CObserver aObserver) {
      // This walks up the fParentObserver chain recursively; it ends at null, and a cycle in the
      // parent chain would recurse without end.
      return (fParentObserver == aObserver || (fParentObserver != null && fParentObserver.IsSubObserverOf(aObserver)));
    }

    protected IObserver fParent;
    protected CObserver fParentObserver;
    protected List<IObservable> fConnectedObjs = new List<IObservable>();
    protected EFixUpdateOrder fFixUpdateOrder;
  }

  // ##########################################################################
  // ##########################################################################
  // ##  namespace RALDATIA.Library.Observer
  // ##    class CUpdateManager
  // ##########################################################################
  // ##########################################################################

  public class CUpdateManager {

    /// <summary>
    /// There is at most one query per observer; AddUpdateQuery merges into an existing entry
    /// instead of adding a second one.
    /// </summary>
    private List<CUpdateQuery> fUpdateQueries = new List<CUpdateQuery>();
    private int fSuspendUpdateCount = 0;
    private int fSuspendNotifyCount = 0;
    public EventHandler BeforeUpdate;
    public EventHandler AfterUpdate;
    /// <summary>
    /// This is true only while Update is draining the queue, so that queries added by observers
    /// during the update are re-sorted into their proper place.
    /// </summary>
    private bool fIsSorted = false;

    public CUpdateManager() { }

    public bool IsSuspendedUpdate { get { return (fSuspendUpdateCount != 0); } }

    public bool IsSuspendedNotify { get { return (fSuspendNotifyCount != 0); } }

    public void AddUpdateQuery(CUpdateQuery aUpdateQuery) {
      // While notification is suspended, requests are dropped rather than deferred, and they are
      // not replayed by ResumeNotify.
      if (fSuspendNotifyCount != 0) return;
      CUpdateQuery tempQuery = null;
      for (int i = 0; i < fUpdateQueries.Count; i++) {
        if (fUpdateQueries[i].Observer == aUpdateQuery.Observer) {
          tempQuery = fUpdateQueries[i];
          break;
        }
      }
      if (tempQuery != null) {
        // Merging concatenates the arrays, so the same observable can appear more than once in the
        // Observables passed to Update.
        tempQuery.Observables = CNetHelper.CombineArray(tempQuery.Observables, aUpdateQuery.Observables);
        tempQuery.Initiators = CNetHelper.CombineArray(tempQuery.Initiators, aUpdateQuery.Initiators);
      } else {
        fUpdateQueries.Add(aUpdateQuery);
        // The sort keeps every query after the queries it depends on; otherwise the earliest
        // query in the queue that nothing must precede is taken first.
        if (fIsSorted) SortUpdateQueries();
      }
    }

    public void RemoveUpdateQuery(IObserver aObserver) {
      for (int i = fUpdateQueries.Count - 1; i >= 0; i--) {
        if (fUpdateQueries[i].Observer == aObserver) {
          fUpdateQueries.RemoveAt(i);
          return;
        }
      }
    }

    public void Update() {
      // While suspended, nothing runs and queries stay queued until a resume call that performs
      // the update.
      if (fSuspendUpdateCount == 0) {
        OnBeforeUpdate(new EventArgs());
        // The list is consumed from the front, and each observer's Update may add new queries.
        // Keeping the list sorted ensures those new queries run in order within this same pass.
        fIsSorted = true;
        SortUpdateQueries();
        while (fUpdateQueries.Count > 0) {
          CUpdateQuery tempQuery = fUpdateQueries[0];
          fUpdateQueries.RemoveAt(0);
          tempQuery.Observer.Update(tempQuery.Observables, tempQuery.Initiators);
        }
        fIsSorted = false;
        OnAfterUpdate(new EventArgs());
      }
    }

    private void SortUpdateQueries() {
      List<CUpdateQuery> tempSorted = new List<CUpdateQuery>(fUpdateQueries.Count);
      while (fUpdateQueries.Count > 0) {
        int tempIndex = 0;
        for (int i = 0; i < fUpdateQueries.Count; i++) {
          bool tempIsFirst = true;
          for (int j = 0; j < fUpdateQueries.Count; j++) {
            if (j != i && fUpdateQueries[j].CompareTo(fUpdateQueries[i]) < 0) { tempIsFirst = false; break; }
          }
          if (tempIsFirst) { tempIndex = i; break; }
        }
        tempSorted.Add(fUpdateQueries[tempIndex]);
        fUpdateQueries.RemoveAt(tempIndex);
      }
      fUpdateQueries.AddRange(tempSorted);
    }

    public void SuspendUpdate() {
      fSuspendUpdateCount++;
    }

    /// <summary>
    /// Despite the parameter name, Update is called whenever the flag is set; Update then runs only
    /// if the count has reached 0. Surplus resume calls leave the count at 0 and do not drive it
    /// negative.
    /// </summary>
    public void ResumeUpdate(bool aPerformUpdateIf_0) {
      if (fSuspendUpdateCount > 0) fSuspendUpdateCount--;
      else fSuspendUpdateCount = 0;
      if (aPerformUpdateIf_0) Update();
    }

    public void ForceResumeUpdate(bool aPerformUpdate) {
      // All nested suspends are discarded at once, so outer SuspendUpdate callers lose their hold.
      fSuspendUpdateCount = 0;
      if (aPerformUpdate) Update();
   }

    public void SuspendNotify() {
      fSuspendNotifyCount++;
    }

    public void ResumeNotify() {
      if (fSuspendNotifyCount > 0) fSuspendNotifyCount--;
      else fSuspendNotifyCount = 0;
    }

    /// <summary>
    /// Implementation of the event function OnBeforeUpdate.
    /// The event function OnBeforeUpdate shell be called once directly at the beginning of the update handling of
    /// the commercial observables.
    /// </summary>
    /// <param name="e">Event argument containing arguments for this event handling.</param>
    protected void OnBeforeUpdate(EventArgs e) { if (BeforeUpdate != null) BeforeUpdate(this, e); }
    /// <summary>
    /// Implementation of the event function OnAfterUpdate.
    /// The event function OnAfterUpdate shell be called once directly after the end of the update handling of
    /// the commercial observables.
    /// </summary>
    /// <param name="e">Event argument containing arguments for this event handling.</param>
    protected void OnAfterUpdate(EventArgs e) { if (AfterUpdate != null) AfterUpdate(this, e); }
  }

  public class CUpdateQuery : IComparable {
    private IObserver fObserver;
    private IObservable[] fObservables;
    private IObservable[] fInitiators;

    public CUpdateQuery(IObservable[] aObservables, IObservable[] aInitiators, IObserver aObserver) {
      fObservables = aObservables;
      fInitiators = aInitiators;
      fObserver = aObserver;
    }

    public IObservable[] Observables { 
      get { return fObservables; } 
      set { fObservables = value; }
    }

    public IObservable[] Initiators { 
      get { return fInitiators; } 
      set { fInitiators = value; }
    }

    public IObserver Observer { get { return fObserver; } }

    public int CompareTo(object aUpdateQuery) {
      // Each query is ranked by its observer's CObserver.UpdateOrder; this throws if it is
      // compared with an object that is not a CUpdateQuery.
      return Observer.Observer.UpdateOrder(((CUpdateQuery)aUpdateQuery).Observer.Observer);
    }
  }
}
