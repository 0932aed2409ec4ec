using Pridevex.ZWave.Devices;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    /// <summary>
    /// Zensor Net Routing Slave device
    /// </summary>
    public class ZensorNetRoutingSlave : Device, IZensorNetRoutingSlave
    {
        /// <summary>
        /// Create a object with the Zensor Net Routing Slave functionality
        /// </summary>
        /// <param name="sessionLayer">The sessionLayer that the device exist in</param>
        internal ZensorNetRoutingSlave(ISessionLayer sessionLayer)
            : base(sessionLayer)
        { }

        /// <summary>
        /// Bind a sensor node to a controller node.
        /// </summary>
        public void ZensorNetBind()
        {
            // Always throws; binding is not available.
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Send flood message from a ZensorNet sensor.
        /// </summary>
        public void ZensorSendDataFlood()
        {
            // Always throws.
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Request ID information from a sensor node.
        /// </summary>
        public void ZensorGetID()
        {
            // Always throws.
            throw new System.Exception("The method or operation is not implemented.");
        }
    }
}
