namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Transmit status reported in the callback of the send functions.
    /// </summary>
    public enum TransmitStatuses : byte
    {
        /// <summary>
        /// The frame was acknowledged.
        /// </summary>
        Ok = 0x00,

        /// <summary>
        /// The destination did not acknowledge the frame.
        /// </summary>
        NoAck = 0x01,

        /// <summary>
        /// The frame could not be sent.
        /// </summary>
        Fail = 0x02,

        /// <summary>
        /// No usable callback came back.
        /// </summary>
        ResMissing = 0xFF,
    }
}
