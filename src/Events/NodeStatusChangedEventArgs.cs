/*
 * Carries a node status report as four public fields: raw data, source node, command type and
 * NodeStatuses value, each copied as given by the constructor without checks.
 */
using System;

using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Events
{
	/// <summary>
	/// Command indicates the status of a node
	/// </summary>
	public class NodeStatusChangedEventArgs: EventArgs
	{
        public byte[] Data;
		public byte SourceNodeId;
        public CommandTypes CommandType;
        public NodeStatuses Status;

        public NodeStatusChangedEventArgs(byte[] data, byte sourceNodeId, CommandTypes commandType, NodeStatuses status)
		{
			Data = data;
			SourceNodeId = sourceNodeId;
            CommandType = commandType;
            Status = status;
		}
	}
}
