namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Library type byte of the get version answer.
    /// </summary>
    public enum Libraries : byte
    {
        /// <summary>
        /// Unknown library.
        /// </summary>
        NoLibrary = 0x00,

        /// <summary>
        /// Static controller.
        /// </summary>
        ControllerStaticLib = 0x01,

        /// <summary>
        /// Portable controller.
        /// </summary>
        ControllerLib = 0x02,

        /// <summary>
        /// Enhanced slave.
        /// </summary>
        SlaveEnhancedLib = 0x03,

        /// <summary>
        /// Slave.
        /// </summary>
        SlaveLib = 0x04,

        /// <summary>
        /// Installer controller.
        /// </summary>
        InstallerLib = 0x05,

        /// <summary>
        /// Routing slave.
        /// </summary>
        SlaveRoutingLib = 0x06,

        /// <summary>
        /// Bridge controller.
        /// </summary>
        ControllerBridgeLib = 0x07,
    }
}
