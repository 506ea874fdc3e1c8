/*
reference: https://docs.microsoft.com/en-us/previous-versions/msp-n-p/ff921122(v%3Dpandp.10)
 */
using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// Defines the mediator object.
    /// </summary>
    public class Mediator
    {
        #region Fields.
        /// <summary>
        /// A thread safety object.
        /// </summary>
        private object _internalListAccessLocker = new object();

        /// <summary>
        /// An internal collection of message and weak references of ViewModelBase.
        /// </summary>
        private MultiDictionary<string, WeakReference> internalList = new MultiDictionary<string, WeakReference>();
        #endregion

        #region Methods.
        /// <summary>
        /// Registers a communication between different ViewModelBase.
        /// </summary>
        /// <param name="colleague">A ViewModelBase object.</param>
        /// <param name="messages">A collection of messages.</param>
        public void Register(IColleague colleague, IEnumerable<string> messages)
        {
            // Registering the same colleague twice for one message adds a second entry, so it is
            // notified twice.
            lock (_internalListAccessLocker)
            {
                foreach (string message in messages)
                {
                    // The mediator holds a weak reference, so a registered view model can still be
                    // collected without unregistering.
                    internalList.AddValue(message, new WeakReference(colleague));
                }
            }
        }

        /// <summary>
        /// Registers a communication between ViewModelBase.
        /// </summary>
        /// <param name="colleague">A ViewModelBase object.</param>
        /// <param name="message">A message.</param>
        public void Register(IColleague colleague, string message)
        {
            lock (_internalListAccessLocker)
            {
                internalList.AddValue(message, new WeakReference(colleague));
            }
        }

        /// <summary>
        /// Unregisters a communication between ViewModelBase.
        /// </summary>
        /// <param name="colleague">A ViewModelBase object.</param>
        /// <param name="messages">A collection of messages.</param>
        public void Unregister(IColleague colleague, IEnumerable<string> messages)
        {
            lock (_internalListAccessLocker)
            {
                foreach (string message in messages)
                {
                    // Only the first entry for this colleague is found, so each call removes at
                    // most one duplicate per message.
                    WeakReference reference = this.GetWeakReference(message, colleague);
                    if (reference != null)
                    {
                        internalList.RemoveValue(message, reference);
                    }
                }
            }
        }

        /// <summary>
        /// Unregisters a communication between ViewModelBase.
        /// </summary>
        /// <param name="colleague">A ViewModelBase object.</param>
        /// <param name="message">A message.</param>
        public void Unregister(IColleague colleague, string message)
        {
            lock (_internalListAccessLocker)
            {
                WeakReference reference = this.GetWeakReference(message, colleague);
                if (reference != null)
                {
                    internalList.RemoveValue(message, reference);
                }
            }
        }

        /// <summary>
        /// Notifies the target object that a message is raised.
        /// </summary>
        /// <param name="message">A message.</param>
        public void NotifyColleagues(string message)
        {
            // Colleagues receive null as args.
            NotifyColleagues(message, null);
        }

        /// <summary>
        /// Notifies the target object that a message is raised.
        /// </summary>
        /// <param name="message">A message.</param>
        /// <param name="args">Arguments associated with the message.</param>
        public void NotifyColleagues(string message, object args)
        {
            // Colleague callbacks run while the lock is held, so another thread cannot register or
            // notify until every callback returns.
            lock (_internalListAccessLocker)
            {
                if (internalList.ContainsKey(message))
                {
                    // The count is read on every pass because dead entries are removed during the
                    // loop.
                    for (int n = 0; n < internalList[message].Count; n++)
                    {
                        WeakReference reference = internalList[message][n];
                        IColleague colleague = reference.Target as IColleague;

                        if (colleague != null)
                        {
                            colleague.MessageNotification(message, args);
                        }
                        else
                        {
                            // Dead entries are removed lazily, only when their message is sent.
                            internalList[message].Remove(reference);
                            // Removal shifts later entries down one place, so the index steps back
                            // to visit the entry that moved into this slot. For example, removing
                            // index 1 of 3 means the old index 2 is read next as index 1.
                            n--;
                        }
                    }
                }
            }
        }
        #endregion

        #region Implementation.

        /// <summary>
        /// Gets a WeakReference object by its target object.
        /// </summary>
        /// <typeparam name="T">Type where a reference handle a target object.</typeparam>
        /// <param name="message">A message.</param>
        /// <param name="target">Target object.</param>
        /// <returns>A weak reference handling the target ViewModelBase.</returns>
        private WeakReference GetWeakReference<T>(string message, T target) where T : class
        {
            //checking by using the predicate delegate
            Predicate<WeakReference> hasTarget = (wr) => { return wr.Target != null && (wr.Target as T) == target; };
            WeakReference weakReference = null;

            // Monitor locks are reentrant, so calling this from Unregister while the lock is
            // already held does not deadlock.
            lock (_internalListAccessLocker)
            {
                if (internalList.ContainsKey(message))
                {
                    // The first live reference whose target is the same object is returned, or
                    // null if none is found.
                    weakReference = internalList[message].Find(hasTarget);
                }
            }

            return weakReference;
        }
        #endregion
    }
}
