namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// A controller with the installer library.
    /// </summary>
    public interface IInstallerController : IController
    {
        /// <summary>
        /// Counts transmissions; not implemented.
        /// </summary>
        void TransmitCount();

        /// <summary>
        /// Stores the protocol information of a node in the module.
        /// </summary>
        bool StoreNodeInfo(byte nodeId, byte capability, byte security, byte reserved, byte basic, byte generic, byte specific);

        /// <summary>
        /// Stores a home id and node id in the module.
        /// </summary>
        void StoreHomeID(byte[] homeId, byte nodeId);
    }
}
