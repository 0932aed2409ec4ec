namespace Pridevex.ZWave.Enums.Command
{
    /// <summary>
    /// Basic device types of the node information.
    /// </summary>
    public enum BasicTypes : byte
    {
        /// <summary>
        /// Portable controller.
        /// </summary>
        BasicTypeController = 0x01,

        /// <summary>
        /// Static controller.
        /// </summary>
        BasicTypeStaticController = 0x02,

        /// <summary>
        /// Slave.
        /// </summary>
        BasicTypeSlave = 0x03,

        /// <summary>
        /// Routing slave.
        /// </summary>
        BasicTypeRoutingSlave = 0x04,
    }
}
