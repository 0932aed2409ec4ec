namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Working modes of the programmed chip.
    /// </summary>
    public enum WorkingModes
    {
        /// <summary>
        /// Download mode for development.
        /// </summary>
        Development = 0,

        /// <summary>
        /// Run from SRAM.
        /// </summary>
        ExecuteOutOfSram = 1,
    }
}
