namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Status of the learn mode callback.
    /// </summary>
    public enum LearnMode : byte
    {
        /// <summary>
        /// No learn mode callback has come.
        /// </summary>
        Unknown = 0x00,

        /// <summary>
        /// Learn mode started.
        /// </summary>
        Started = 0x01,

        /// <summary>
        /// Learn mode done.
        /// </summary>
        Done = 0x06,

        /// <summary>
        /// Learn mode failed.
        /// </summary>
        Failed = 0x07,
    }
}
