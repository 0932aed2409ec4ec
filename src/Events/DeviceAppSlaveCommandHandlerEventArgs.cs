using System.Collections.Generic;

namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Event arguments of an application command received by a slave; the same fields as those of
    /// a command received from a node.
    /// </summary>
    public class DeviceAppSlaveCommandHandlerEventArgs : DeviceAppCommandHandlerEventArgs
    {
        /// <summary>
        /// Initialises the arguments with the given values.
        /// </summary>
        public DeviceAppSlaveCommandHandlerEventArgs(byte[] frameBuffer, byte sourceNodeId, byte commandClassKey, byte commandKey, List<ParameterValue> parameterValues)
            : base(frameBuffer, sourceNodeId, commandClassKey, commandKey, parameterValues)
        {
        }
    }
}
