namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// None is 0, so an uninitialised field reads as None, which is distinct from Closed.
    /// </summary>
    public enum ConnectionStatuses
    {
        /// <summary>
        /// The connection is not set.
        /// </summary>
        None = 0,

        /// <summary>
        /// The connection is opened.
        /// </summary>
        Opened = 1,

        /// <summary>
        /// The connection is closed.
        /// </summary>
        Closed = 2,

        /// <summary>
        /// The connection is invalid.
        /// </summary>
        Invalid = 3
    }
}
