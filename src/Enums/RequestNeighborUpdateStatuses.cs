namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Final status of a neighbour update.
    /// </summary>
    public enum RequestNeighborUpdateStatuses : byte
    {
        /// <summary>
        /// The neighbour update is done.
        /// </summary>
        RequestNeighborUpdateDone = 0x22,

        /// <summary>
        /// The neighbour update failed.
        /// </summary>
        RequestNeighborUpdateFailed = 0x23,
    }
}
