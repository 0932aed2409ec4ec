namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// The LEDs of the test board.
    /// </summary>
    public enum LedTypes
    {
        /// <summary>
        /// The pass LED.
        /// </summary>
        Pass = 0,

        /// <summary>
        /// The error LED.
        /// </summary>
        Error = 1,

        /// <summary>
        /// The busy LED.
        /// </summary>
        Busy = 2,
    }
}
