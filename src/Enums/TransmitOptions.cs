namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Transmit option bits sent with every frame to a node.
    /// </summary>
    [System.Flags]
    public enum TransmitOptions : byte
    {
        /// <summary>
        /// No option.
        /// </summary>
        TransmitOptionNone = 0x00,

        /// <summary>
        /// Ask the destination for an acknowledge.
        /// </summary>
        TransmitOptionAcknowledge = 0x01,

        /// <summary>
        /// Let the controller route the frame.
        /// </summary>
        TransmitOptionAutoRoute = 0x04,

        /// <summary>
        /// Fall back to an explorer frame.
        /// </summary>
        TransmitOptionExplore = 0x20,
    }
}
