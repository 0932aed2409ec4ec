using System.Linq;

namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Each member is a single bit, so one byte can hold several at once. For example, 0x18 means
    /// IS_REAL_PRIMARY plus IS_SUC; test members with a mask.
    /// </summary>
    public enum ControllerCapabilities : byte
    {
        /// <summary>
        /// Is the contoller only a secondary controller on the network.
        /// </summary>
        IS_SECONDARY = 0x01,

        /// <summary>
        /// Is the controller connected to another network.
        /// </summary>
        ON_OTHER_NETWORK = 0x02,

        /// <summary>
        /// Is the node ID assignment offloaded from the Controller to a different Controller.
        /// </summary>
        NODEID_SERVER_PRESENT = 0x04,

        /// <summary>
        /// Is the controller the real primary controller of the network.
        /// </summary>
        IS_REAL_PRIMARY = 0x08,

        /// <summary>
        /// Is the controller a Static Update Controller.
        /// </summary>
        IS_SUC = 0x10,
    }
}
