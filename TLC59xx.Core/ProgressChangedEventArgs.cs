using System;

namespace TLC59xx.Core
{
    /// <summary>
    /// Event data for progress reports; both values are stored as given, with no range check on
    /// Progress.
    /// </summary>
    public class ProgressChangedEventArgs :EventArgs
    {
        public ProgressChangedEventArgs(int Progress, string Message)
        {
            this.Progress = Progress;
            this.Message = Message;
        }
        /// <summary>
        /// Message returned by the current command at the end of execution
        /// </summary>
        public String Message { get; set; }
        /// <summary>
        /// Progress in percent
        /// </summary>
        public int Progress { get; set; }
    }
}
