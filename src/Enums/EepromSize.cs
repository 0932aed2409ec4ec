namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// The size of the code space EEPROM.
    /// </summary>
    public enum EepromSize
    {
        /// <summary>
        /// The size for the ZW010x - ZW030x.
        /// </summary>
        EEPROM_CS_SIZE_ZW010x_ZW030x = 0x4000,

        /// <summary>
        /// The size for the ZW040x.
        /// </summary>
        EEPROM_CS_SIZE_ZW040x = 0x4000,

        /// <summary>
        /// The size for the ZW040x code space MTP area.
        /// </summary>
        EEPROM_CS_MTP_SIZE_ZW040x = 0x40,
    }
}
