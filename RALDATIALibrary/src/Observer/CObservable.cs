using System;
using System.Collections.Generic;

namespace RALDATIA.Library.Observer
{
    /// <summary>
    /// The observable side of an object: it holds the observers attached to its owner and queues
    /// their updates when the owner changes.
    /// </summary>
    public class CObservable
    {
        private IObservable fOwner;
        private List<IObserver> fObservers = new List<IObserver>();
        /// <summary>
        /// Guards against notifying in a circle (objects referring to each other).
        /// </summary>
        private bool fNotifying;

        public CObservable(IObservable aOwner)
        {
            fOwner = aOwner;
        }

        public void Notify(ENotifySpreadId aSpreadId)
        {
            Notify(aSpreadId, true);
        }

        public void Notify(ENotifySpreadId aSpreadId, bool aDirectUpdate)
        {
            Notify(aSpreadId, aDirectUpdate, fOwner);
        }

        /// <summary>
        /// Queues an update for each observer, passes the notification on to the related
        /// observables chosen by aSpreadId and, with aDirectUpdate, runs the update once at the
        /// end.
        /// </summary>
        public void Notify(ENotifySpreadId aSpreadId, bool aDirectUpdate, IObservable aInitiator)
        {
            if (fNotifying)
                return;
            fNotifying = true;
            try
            {
                CUpdateManager updateManager = fOwner.GetUpdateManager();
                for (int i = 0; i < fObservers.Count; i++)
                    updateManager.AddUpdateQuery(new CUpdateQuery(new IObservable[] { fOwner }, new IObservable[] { aInitiator }, fObservers[i]));
                fOwner.NotifyOtherObservable(aSpreadId, false, aInitiator);
                if (aDirectUpdate)
                    updateManager.Update();
            }
            finally
            {
                fNotifying = false;
            }
        }

        public bool IsAttached(IObserver aObserver)
        {
            return fObservers.Contains(aObserver);
        }

        public void Attach(IObserver aObserver)
        {
            if (aObserver != null && !fObservers.Contains(aObserver))
            {
                fObservers.Add(aObserver);
                if (!aObserver.Observer.IsAttached(fOwner))
                    aObserver.Observer.Attach(fOwner);
            }
        }

        public void Detach(IObserver aObserver)
        {
            if (fObservers.Remove(aObserver) && aObserver.Observer.IsAttached(fOwner))
                aObserver.Observer.Detach(fOwner);
        }

        /// <summary>
        /// Releases all observers.
        /// </summary>
        public void Detach()
        {
            foreach (IObserver observer in fObservers.ToArray())
                Detach(observer);
        }
    }
}
