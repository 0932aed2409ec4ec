namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Virtual slave learn modes of the bridge library.
    /// </summary>
    public enum SlaveLearnMode : byte
    {
        /// <summary>
        /// Learn mode off.
        /// </summary>
        VirtualSlaveLearnModeDisable = 0x00,

        /// <summary>
        /// Learn mode on for an existing virtual node.
        /// </summary>
        VirtualSlaveLearnModeEnable = 0x01,

        /// <summary>
        /// Add a new virtual node.
        /// </summary>
        VirtualSlaveLearnModeAdd = 0x02,

        /// <summary>
        /// Remove a virtual node.
        /// </summary>
        VirtualSlaveLearnModeRemove = 0x03,
    }
}
