using System.Linq;

namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Chip types supported by serial firmware retrieved from SerialApiGetCapabilities.
    /// </summary>
    public enum ChipTypes : byte
    {
        /// <summary>
        /// Unknown chip.
        /// </summary>
        UNKNOWN = 0,

        /// <summary>
        /// The ZW010x.
        /// </summary>
        ZW010x = 0x01,

        /// <summary>
        /// The ZW020x.
        /// </summary>
        ZW020x = 0x02,

        /// <summary>
        /// The ZW030x.
        /// </summary>
        ZW030x = 0x03,

        /// <summary>
        /// The ZW040x.
        /// </summary>
        ZW040x = 0x04

    }
}
