namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Failed Node Statuses
    /// </summary>
    public enum FailedNodeStatus
    {
        /// <summary>
        /// The Failed Node Status is not failed. Node is ok.
        /// </summary>
        NodeOk = 0,

        /// <summary>
        /// Failed Node removed.
        /// </summary>
        FailedNodeRemoved = 1,

        /// <summary>
        /// Failed Node could not be removed.
        /// </summary>
        FailedNodeNotRemoved = 2,

        /// <summary>
        /// Failed Node Can be replaced.
        /// </summary>
        FailedNodeReplace = 3,

        /// <summary>
        /// Failed Node replace started.
        /// </summary>
        FailedNodeReplaceDone = 4,

        /// <summary>
        /// Failed Node could not be replaced.
        /// </summary>
        FailedNodeReplaceFailed = 5,
    }
}
