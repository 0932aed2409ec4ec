namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Type byte of a data frame.
    /// </summary>
    public enum FrameTypes : byte
    {
        /// <summary>
        /// A request.
        /// </summary>
        Request = 0x00,

        /// <summary>
        /// A response to a request.
        /// </summary>
        Response = 0x01,
    }
}
