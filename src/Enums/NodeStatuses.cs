namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Status of the add node, remove node, controller change and create new primary callbacks.
    /// </summary>
    public enum NodeStatuses : byte
    {
        /// <summary>
        /// The controller waits for a node.
        /// </summary>
        LearnReady = 0x01,

        /// <summary>
        /// A node was found.
        /// </summary>
        NodeFound = 0x02,

        /// <summary>
        /// A slave is being added or removed.
        /// </summary>
        AddingRemovingSlave = 0x03,

        /// <summary>
        /// A controller is being added or removed.
        /// </summary>
        AddingRemovingController = 0x04,

        /// <summary>
        /// The protocol part is done.
        /// </summary>
        ProtocolDone = 0x05,

        /// <summary>
        /// The operation is done.
        /// </summary>
        Done = 0x06,

        /// <summary>
        /// The operation failed.
        /// </summary>
        Failed = 0x07,
    }
}
