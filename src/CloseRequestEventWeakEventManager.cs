using System;
using System.Windows;

namespace Common
{
    /// <summary>
    /// A weak event manager for CloseRequest event.
    /// </summary>
    public class CloseRequestEventWeakEventManager : WeakEventManager
    {
        #region Constructors.

        /// <summary>
        /// Initialize an instance of the manager.
        /// </summary>
        private CloseRequestEventWeakEventManager()
        {
        }

        #endregion.

        #region Methods.
        /// <summary>
        /// Add a target <see cref="EventHandler{CloseRequestEventArgs}"/> object to a source ViewModelBase object (a target handler to a source).
        /// </summary>
        /// <param name="source">A ViewModelBase object attached by target <see cref="EventHandler{CloseRequestEventArgs}"/>.</param>
        /// <param name="handler">A target handler attached to the ViewModelBase. </param>
        public static void AddHandler(ViewModelBase source, EventHandler<CloseRequestEventArgs> handler)
        {
            // Both arguments are checked before the shared manager is touched, so a bad call
            // registers nothing.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (handler == null)
            {
                throw new ArgumentNullException("handler");
            }

            // The manager holds the handler weakly, so the source does not keep the listener
            // alive.
            CurrentManager.ProtectedAddHandler(source, handler);
        }

        /// <summary>
        /// Remove a target <see cref="EventHandler{CloseRequestEventArgs}"/> object from a source ViewModelBase object (a target handler on a source).
        /// </summary>
        /// <param name="source">A ViewModelBase object attached by target <see cref="EventHandler{CloseRequestEventArgs}"/>.</param>
        /// <param name="handler">A target handler attached to the ViewModelBase. </param>
        public static void RemoveHandler(ViewModelBase source, EventHandler<CloseRequestEventArgs> handler)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (handler == null)
            {
                throw new ArgumentNullException("handler");
            }

            // Once the last handler for a source is gone, WeakEventManager calls StopListening and
            // the manager unhooks itself from that source.
            CurrentManager.ProtectedRemoveHandler(source, handler);
        }
        #endregion

        #region Implementation.
        /// <summary>
        /// Gets the current event manager.
        /// </summary>
        private static CloseRequestEventWeakEventManager CurrentManager
        {
            get
            {
                // There is one manager per manager type, stored by WeakEventManager and keyed by
                // this type.
                var managerType = typeof(CloseRequestEventWeakEventManager);
                var manager = (CloseRequestEventWeakEventManager)GetCurrentManager(managerType);

                // It is created on first use and registered so later calls reuse the same
                // instance.
                if (manager == null)
                {
                    manager = new CloseRequestEventWeakEventManager();
                    SetCurrentManager(managerType, manager);
                }

                return manager;
            }
        }

        /// <summary>
        /// Gets a list of WeakEventManager objects.
        /// </summary>
        /// <returns>WeakEventManager.ListenerList object.</returns>
        protected override ListenerList NewListenerList()
        {
            // The typed list lets DeliverEvent pass CloseRequestEventArgs to the
            // EventHandler<CloseRequestEventArgs> delegates without a cast.
            return new ListenerList<CloseRequestEventArgs>();
        }

        /// <summary>
        /// Adds event listening.
        /// </summary>
        /// <param name="source">An object which supports listening.</param>
        protected override void StartListening(object source)
        {
            ((ViewModelBase)source).CloseRequest += OnCloseRequestEvent;
        }

        /// <summary>
        /// Stops event listening.
        /// </summary>
        /// <param name="source">An object which supports listening.</param>
        protected override void StopListening(object source)
        {
            ((ViewModelBase)source).CloseRequest -= OnCloseRequestEvent;
        }

        /// <summary>
        /// Deliver the event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        private void OnCloseRequestEvent(object sender, CloseRequestEventArgs e)
        {
            // DeliverEvent forwards the event only to listeners registered for this sender that
            // are still alive.
            DeliverEvent(sender, e);
        }

        #endregion
    }
}
