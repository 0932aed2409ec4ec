namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Transmit power levels of a test frame.
    /// </summary>
    public enum PowerLevels : byte
    {
        /// <summary>
        /// Normal power.
        /// </summary>
        Normal = 0x00,

        /// <summary>
        /// 1 dBm below normal.
        /// </summary>
        Minus1dBm = 0x01,

        /// <summary>
        /// 2 dBm below normal.
        /// </summary>
        Minus2dBm = 0x02,

        /// <summary>
        /// 3 dBm below normal.
        /// </summary>
        Minus3dBm = 0x03,

        /// <summary>
        /// 4 dBm below normal.
        /// </summary>
        Minus4dBm = 0x04,

        /// <summary>
        /// 5 dBm below normal.
        /// </summary>
        Minus5dBm = 0x05,

        /// <summary>
        /// 6 dBm below normal.
        /// </summary>
        Minus6dBm = 0x06,

        /// <summary>
        /// 7 dBm below normal.
        /// </summary>
        Minus7dBm = 0x07,

        /// <summary>
        /// 8 dBm below normal.
        /// </summary>
        Minus8dBm = 0x08,

        /// <summary>
        /// 9 dBm below normal.
        /// </summary>
        Minus9dBm = 0x09,
    }
}
