namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Flash figures of the connected chip. Device.ReadSignatureBits sets them from the chip
    /// signature; until then they hold the ZW020x figures.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The value of an erased flash byte.
        /// </summary>
        public static byte BLANK_VALUE = 0xFF;

        /// <summary>
        /// The flash size in bytes.
        /// </summary>
        public static int FLASH_SIZE = 0x08000;

        /// <summary>
        /// The number of flash pages.
        /// </summary>
        public static int PAGES_IN_FLASH = 128;

        /// <summary>
        /// The number of bytes in a flash page.
        /// </summary>
        public static int BYTES_IN_PAGE = 256;
    }
}
