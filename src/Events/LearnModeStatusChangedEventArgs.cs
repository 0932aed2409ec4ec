using System;

using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Command indicates the status of learn mode
    /// </summary>
    public class LearnModeStatusChangedEventArgs : EventArgs
    {
        public byte[] Data;
        public byte SourceNodeId;
        public CommandTypes CommandType;
        public LearnMode Status;

        /// <summary>
        /// Initialises the arguments with the given values.
        /// </summary>
        public LearnModeStatusChangedEventArgs(byte[] data, byte sourceNodeId, CommandTypes commandType, LearnMode status)
        {
            Data = data;
            SourceNodeId = sourceNodeId;
            CommandType = commandType;
            Status = status;
        }
    }
}
