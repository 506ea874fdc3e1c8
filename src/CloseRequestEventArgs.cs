using System;

namespace Common
{
    /// <summary>
    ///  Event arguments containing a dialog result of the RequestClose event.
    /// </summary>
    public class CloseRequestEventArgs:EventArgs
    {
        /// <summary>
        /// Gets the result of the dialog.
        /// </summary>
        public bool? Result { get; private set; }
        
         /// <summary>
        /// Initialize with a close request result.
        /// </summary>
        /// <param name="result">A result of the RequestClose event.</param>
        internal CloseRequestEventArgs(bool? result)
        {
            // Null means the close request carries no true or false result, matching a dialog
            // result.
            Result = result;
        }
    }
}
