namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Status of a network update from the SUC.
    /// </summary>
    public enum RequestNetworkUpdateStatuses : byte
    {
        /// <summary>
        /// The update is done.
        /// </summary>
        Done = 0x00,

        /// <summary>
        /// The update was aborted.
        /// </summary>
        Abort = 0x01,

        /// <summary>
        /// The SUC is busy.
        /// </summary>
        Wait = 0x02,

        /// <summary>
        /// The SUC is disabled.
        /// </summary>
        Disabled = 0x03,

        /// <summary>
        /// Too many changes: replicate instead.
        /// </summary>
        Overflow = 0x04,
    }
}
