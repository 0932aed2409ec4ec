namespace Pridevex.ZWave.Enums.Command
{
    /// <summary>
    /// Command keys of the association command class that the device classes read.
    /// </summary>
    public enum AssociationCommandKeys : byte
    {
        /// <summary>
        /// ASSOCIATION_REPORT.
        /// </summary>
        Report = 0x03,

        /// <summary>
        /// ASSOCIATION_GROUPINGS_REPORT.
        /// </summary>
        GroupingsReport = 0x06,
    }
}
