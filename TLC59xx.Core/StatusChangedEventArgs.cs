using System;

namespace TLC59xx.Core
{
    /// <summary>
    /// Event data for device status changes; the message is stored as given, null included.
    /// </summary>
    public class StatusChangedEventArgs :EventArgs
    {
        public StatusChangedEventArgs(bool isOperational, String StatusMessage)
        {
            this.StatusMessage = StatusMessage;
            this.isOperational = isOperational;
        }
        
        /// <summary>
        /// isOperational is false when a hardware error is detected
        /// </summary>
        public String StatusMessage { get; set; }
        /// <summary>
        /// False when a hardware error is detected; the summary above describes this flag, not
        /// StatusMessage.
        /// </summary>
        public bool isOperational { get; set; }
    }
}
