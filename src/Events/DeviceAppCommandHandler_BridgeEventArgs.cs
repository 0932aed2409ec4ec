using System;

namespace Pridevex.ZWave.Events
{
	/// <summary>
	/// *OBSOLETE* Instructs the serial API to route this command from 
	/// a bridge device out to a destination node.
	/// </summary>
    public class DeviceAppCommandHandler_BridgeEventArgs: EventArgs
    {
		public byte[] FrameBuffer;
		public byte SourceNodeId;
		/// <summary>
		/// This holds several destination node IDs, while SourceNodeId is a single byte.
		/// </summary>
		public byte[] DestNodeIds;
        public byte CommandClassKey;
        public byte CommandKey;
		/// <summary>
		/// *OBSOLETE* 
		/// </summary>
		public object ParameterValues;

		/// <summary>
		/// *OBSOLETE* Initializes the object with the specified values.
		/// </summary>
        public DeviceAppCommandHandler_BridgeEventArgs(byte [] frameBuffer, byte sourceNodeId, byte[] destNodeIds, byte commandClassKey, byte commandKey, object parameterValues)
        {
			FrameBuffer = frameBuffer;
			SourceNodeId = sourceNodeId;
			DestNodeIds = destNodeIds;
            CommandClassKey = commandClassKey;
            CommandKey = commandKey;
			ParameterValues = parameterValues;
		}
    }
}
