using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace Common
{
    /// <summary>
    /// Implements INotifyPropertyChanged.
    /// See https://msdn.microsoft.com/en-us/library/system.componentmodel.inotifypropertychanged(v=vs.110).aspx
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        #region Fields.

        #endregion.

        #region Events.

        /// <summary>
        /// Event when a property value has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion.

        #region Methods.

        /// <summary>
        /// Checks whether a property name exists on this object, just for debugging purpose,
        /// sse https://msdn.microsoft.com/en-us/library/ms228897(v=vs.110).aspx
        /// </summary>
        /// <param name="propertyName">Property's name to check it.</param>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            // Only compiled into DEBUG builds, so calls to it disappear from release builds.
            var property = TypeDescriptor.GetProperties(this)[propertyName];
            if (property == null)
            {
                throw new ArgumentException("Invalid property name: " + propertyName, "propertyName");
            }
        }

        /// <summary>
        /// Raises when a public property is set.
        /// </summary>
        /// <param name="propertyName">Property's name.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            //checks whether the current thread owns a dispatcher, such as the UI thread, or whether
            //there is no application dispatcher to hand the call to
            if (Dispatcher.FromThread(Thread.CurrentThread) != null || Application.Current == null)
            {
                // Raised synchronously on the calling thread.
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            else
                // A worker thread hands the call to the application's dispatcher.
                Application.Current.Dispatcher.Invoke(
                new Action(() =>
                {
                    // The handler list is read again inside the delegate, so subscribers added
                    // or removed before it runs are the ones notified.
                    if (this.PropertyChanged != null)
                    {
                        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                    }
                }));
        }

        /// <summary>
        /// Raises when a public property is set.
        /// </summary>
        /// <param name="e">Property changed event argument.</param>
        protected void NotifyPropertyChanged(PropertyChangedEventArgs e)
        {
            // Unlike the string overload, this raises on the calling thread with no dispatcher
            // check, so callers must already be on the UI thread.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }
        }

        #endregion.
    }
}
