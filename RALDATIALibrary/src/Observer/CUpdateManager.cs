/*
 * Declares observer contracts: an observer is updated with arrays of observables and their
 * initiators, while an observable exposes its update manager and forwards notices along a spread.
 */
using System;

using System.Windows.Forms;

using RALDATIA.Library.Observer;
using RALDATIA.Library.Messages;
using RALDATIA.Library.DataObj;

namespace RALDATIA.Library.Observer
{
    /// <summary>
    /// Picks which related objects a notice reaches, from none through parent and referring objects
    /// up to the full tree.
    /// </summary>
    public enum ENotifySpreadId
    {
        None,
        Parent,
        Referring,
        ParentAndReferring,
        SubObjects,
        FullTree
    }

    public interface IObserver
    {
        CObserver Observer { get; }

        void Update(IObservable[] aObservables, IObservable[] aInitiators);
    }

    public interface IObservable
    {
        /// <summary>
        /// Should return instance of observable
        /// </summary>
        CObservable Observable { get; }

        CUpdateManager GetUpdateManager();
        void NotifyOtherObservable(ENotifySpreadId aSpreadId, bool aDirectUpdate, IObservable aInitiator);
    }

    public interface IMsgProvider : IObservable
    {
        CMessages GetDataMsgs(string aDataMsgViewerId, CMessages aMsgs);
    }

}
