using System;
using System.Collections.Generic;

namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Event arguments of an application command received from a node, with its parameters decoded
    /// through CommandClasses.
    /// </summary>
    public class DeviceAppCommandHandlerEventArgs : EventArgs
    {
        public byte[] FrameBuffer;
        public byte SourceNodeId;
        public byte CommandClassKey;
        public byte CommandKey;
        /// <summary>
        /// Null when the class or command is not in the catalogue.
        /// </summary>
        public List<ParameterValue> ParameterValues;

        /// <summary>
        /// Initialises the arguments with the given values.
        /// </summary>
        public DeviceAppCommandHandlerEventArgs(byte[] frameBuffer, byte sourceNodeId, byte commandClassKey, byte commandKey, List<ParameterValue> parameterValues)
        {
            FrameBuffer = frameBuffer;
            SourceNodeId = sourceNodeId;
            CommandClassKey = commandClassKey;
            CommandKey = commandKey;
            ParameterValues = parameterValues;
        }
    }
}
