/*
 * Carries a failed-node status report as public fields: raw data, source node, command type,
 * FailedNodeStatus value and a boolean return value, each copied unchanged by the constructor with
 * no checks.
 */
using System;

using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Events
{
	/// <summary>
	/// Command indicates the status of a failed node
	/// </summary>
	public class FailedNodeStatusChangedEventArgs: EventArgs
	{
        public byte[] Data;
		public byte SourceNodeId;
        public CommandTypes CommandType;
        public FailedNodeStatus Status;
		public bool ReturnValue;

        public FailedNodeStatusChangedEventArgs(byte[] data, byte sourceNodeId, CommandTypes commandType, FailedNodeStatus status, bool returnValue)
		{
			Data = data;
			SourceNodeId = sourceNodeId;
            CommandType = commandType;
            Status = status;
			ReturnValue = returnValue;
		}
	}
}
