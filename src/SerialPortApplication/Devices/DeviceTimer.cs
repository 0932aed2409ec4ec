using Pridevex.ZWave.Devices;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    /// <summary>
    /// DeviceTimer make it easiere to control the life of a command class, and generate timeout events
    /// </summary>
    public class DeviceTimer : IDeviceTimer
    {
        /// <summary>
        /// Starts the specified device timer.
        /// </summary>
        public void Start()
        {
            // Every method of this timer throws, so no timeout events are ever raised.
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Restarts the specified device-timer.
        /// </summary>
        public void Restart()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Stops the specified device-timer.
        /// </summary>
        public void Stop()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }
    }
}
