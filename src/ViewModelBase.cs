using System;
using System.Windows;

namespace Common
{
    /// <summary>
    /// View model base with the communication support.
    /// </summary>
    public abstract class ViewModelBase : BindableBase, IColleague
    {
       
        /// <summary>
        /// The mediator static object to handle the communication between ViewModelBase objects.
        /// </summary>
        private static Mediator _mediatorInstance = new Mediator();

        /// <summary>
        /// Initialize ViewModelBase instances and mediator communication mechanism.
        /// </summary>
        public ViewModelBase()
        {
            // Every view model shares one static mediator, so messages reach all registered
            // instances in the application.
            this.Mediator = _mediatorInstance;
        }

        public Mediator Mediator {get; private set; }

        /// <summary>
        /// Notifies its reciever when a message in raised.
        /// </summary>
        /// <param name="message">A message.</param>
        /// <param name="args">A list of arguments.</param>
        public virtual void MessageNotification(string message, object args)
        {
        }

        /// <summary>
        /// Event when close a window.
        /// </summary>
        public event EventHandler<CloseRequestEventArgs> CloseRequest;

        /// <summary>
        /// Raises the RequestClose event.
        /// </summary>
        /// <param name="dialogResult">The dialog result.</param>
        protected virtual void RaiseCloseRequest(bool? dialogResult)
        {
            // The delegate is copied first so an unsubscribe between the null check and the call
            // cannot leave a null handler.
            var handler = this.CloseRequest;

            // Raise the event if it is not null.
            if (handler == null)
            {
                // With no subscriber, no close request is raised.
                return;
            }

            try
            {
                // Listeners added through CloseRequestEventWeakEventManager are reached through
                // that manager's own handler on this event.
                handler(this, new CloseRequestEventArgs(dialogResult));
            }
            catch
            {
            }
        }
    }
}
