/*
 * Builds the device objects of the serial-port application, all of which share the one session
 * layer stored here. Init must run before any Create method, since each constructor is handed
 * whatever session layer the field holds at that moment. Each device kind has two factory methods.
 * The parameterless one only constructs the object. The other also sets Version and SerialPort
 * through an object initializer, which runs after the constructor.
 */
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.SerialPortApplication.Devices;

namespace Pridevex.ZWave.SerialPortApplication
{
    public class ApplicationLayer : IApplicationLayer
    {
        /// <summary>
        /// Holds null until Init is called, and every device created before then receives that
        /// null.
        /// </summary>
        private ISessionLayer mSessionLayer;

        public IController CreateController()
        {
            return new Controller(mSessionLayer);
        }

        /// <summary>
        /// The values passed here are assigned after the Controller constructor has already run
        /// with the session layer.
        /// </summary>
        public IController CreateController(VersionInfo version, string serialPortName)
        {
            return new Pridevex.ZWave.SerialPortApplication.Devices.Controller(mSessionLayer) { Version = version, SerialPort = serialPortName };
        }

        /// <summary>
        /// Calling this again replaces the field only for devices created afterwards, because
        /// existing devices keep the session layer they were given.
        /// </summary>
        public void Init(ISessionLayer sessionLayer)
        {
            mSessionLayer = sessionLayer;
        }

        public IBridgeController CreateBridgeController()
        {
            return new BridgeController(mSessionLayer);
        }

        public IBridgeController CreateBridgeController(VersionInfo version, string serialPortName)
        {
            return new Pridevex.ZWave.SerialPortApplication.Devices.BridgeController(mSessionLayer) { Version = version, SerialPort = serialPortName };
        }

        public IDevice CreateDevice()
        {
            // The collection initializer adds the LEDs to the Leds collection the Device already
            // holds, in the order pass, error, busy, and each LED is bound to the same session
            // layer as the device.
            return new Device(mSessionLayer)
            {
                Leds =
                    { 
                    new Pridevex.ZWave.SerialPortApplication.Devices.DeviceLed(mSessionLayer, LedTypes.Pass),
                    new Pridevex.ZWave.SerialPortApplication.Devices.DeviceLed(mSessionLayer, LedTypes.Error),
                    new Pridevex.ZWave.SerialPortApplication.Devices.DeviceLed(mSessionLayer, LedTypes.Busy),
                }
            };
        }

        public IEnhancedSlave CreateEnhancedSlave()
        {
            return new EnhancedSlave(mSessionLayer);
        }

        public IEnhancedSlave CreateEnhancedSlave(VersionInfo version, string serialPortName)
        {
            return new Pridevex.ZWave.SerialPortApplication.Devices.EnhancedSlave(mSessionLayer) { Version = version, SerialPort = serialPortName };
        }

        public IInstallerController CreateInstallerController()
        {
            return new InstallerController(mSessionLayer);
        }

        public IInstallerController CreateInstallerController(VersionInfo version, string serialPortName)
        {
            return new Pridevex.ZWave.SerialPortApplication.Devices.InstallerController(mSessionLayer) { Version = version, SerialPort = serialPortName };
        }

        public IRoutingSlave CreateRoutingSlave()
        {
            return new RoutingSlave(mSessionLayer);
        }

        public IRoutingSlave CreateRoutingSlave(VersionInfo version, string serialPortName)
        {
            return new Pridevex.ZWave.SerialPortApplication.Devices.RoutingSlave(mSessionLayer) { Version = version, SerialPort = serialPortName };
        }

        public ISlave CreateSlave()
        {
            return new Slave(mSessionLayer);
        }

        /// <summary>
        /// Like the other two-argument overloads, this one differs from the parameterless one only
        /// by setting Version and SerialPort.
        /// </summary>
        public ISlave CreateSlave(VersionInfo version, string serialPortName)
        {
            return new Pridevex.ZWave.SerialPortApplication.Devices.Slave(mSessionLayer) { Version = version, SerialPort = serialPortName };
        }

        public IStaticUpdateController CreateStaticUpdateController()
        {
            return new StaticUpdateController(mSessionLayer);
        }

        public IStaticUpdateController CreateStaticUpdateController(VersionInfo version, string serialPortName)
        {
            return new Pridevex.ZWave.SerialPortApplication.Devices.StaticUpdateController(mSessionLayer) { Version = version, SerialPort = serialPortName };
        }

        public IZensorNetRoutingSlave CreateZensorNetRoutingSlave()
        {
            return new ZensorNetRoutingSlave(mSessionLayer);
        }

        public IZensorNetRoutingSlave CreateZensorNetRoutingSlave(VersionInfo version, string serialPortName)
        {
            return new Pridevex.ZWave.SerialPortApplication.Devices.ZensorNetRoutingSlave(mSessionLayer) { Version = version, SerialPort = serialPortName };
        }

        /// <summary>
        /// This is the only factory method that does not use the session layer, so it gives a
        /// usable result even before Init.
        /// </summary>
        public IFlashSettings CreateFlashSettings()
        {
            return new Pridevex.ZWave.SerialPortApplication.Devices.FlashSettings();
        }
    }
}
