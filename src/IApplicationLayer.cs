/*
 * Factory for the device interfaces. Each device kind has a parameterless creator, and most also
 * have an overload taking a VersionInfo and a serial port name. CreateDevice and
 * CreateFlashSettings have only the parameterless form. Init is the only member that receives an
 * ISessionLayer, so the creators themselves take no session layer argument.
 */
namespace Pridevex.ZWave
{
    using Pridevex.ZWave.Devices;

    public interface IApplicationLayer
    {
        void Init(ISessionLayer sessionLayer);

        IController CreateController();

        /// <summary>
        /// The version argument is a VersionInfo, the same type as IDevice.Version. The port name
        /// is a string, like IDevice.SerialPort.
        /// </summary>
        IController CreateController(VersionInfo version, string serialPortName);


        /// <summary>
        /// The result type, IBridgeController, itself extends IController, so it can be used
        /// wherever a controller is expected.
        /// </summary>
        IBridgeController CreateBridgeController();

        IBridgeController CreateBridgeController(VersionInfo version, string serialPortName);


        IDevice CreateDevice();

        IEnhancedSlave CreateEnhancedSlave();

        IEnhancedSlave CreateEnhancedSlave(VersionInfo version, string serialPortName);


        IInstallerController CreateInstallerController();

        IInstallerController CreateInstallerController(VersionInfo version, string serialPortName);


        IRoutingSlave CreateRoutingSlave();

        IRoutingSlave CreateRoutingSlave(VersionInfo version, string serialPortName);


        ISlave CreateSlave();

        ISlave CreateSlave(VersionInfo version, string serialPortName);


        IStaticUpdateController CreateStaticUpdateController();

        IStaticUpdateController CreateStaticUpdateController(VersionInfo version, string serialPortName);


        IZensorNetRoutingSlave CreateZensorNetRoutingSlave();

        IZensorNetRoutingSlave CreateZensorNetRoutingSlave(VersionInfo version, string serialPortName);


        IFlashSettings CreateFlashSettings();
    }
}
