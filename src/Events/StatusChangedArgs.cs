using System;

namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Event arguments of a connection status change: the statuses as integers.
    /// </summary>
    public class StatusChangedArgs : EventArgs
    {
        public int OldStatus;
        public int NewStatus;

        /// <summary>
        /// Initialises the arguments with the old and the new status.
        /// </summary>
        public StatusChangedArgs(int oldStatus, int newStatus)
        {
            OldStatus = oldStatus;
            NewStatus = newStatus;
        }
    }
}
