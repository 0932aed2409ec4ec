namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Sleep modes of the module.
    /// </summary>
    public enum SleepMode : byte
    {
        /// <summary>
        /// Sleep until an interrupt.
        /// </summary>
        Stop = 0x00,

        /// <summary>
        /// Sleep until the wake up timer fires.
        /// </summary>
        WakeUpTimer = 0x01,
    }
}
