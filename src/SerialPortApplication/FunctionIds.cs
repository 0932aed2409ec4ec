using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.SerialPortApplication
{
    /// <summary>
    /// Serial API function ids by their protocol names; the same numbers as CommandTypes.
    /// </summary>
    public static class FunctionIds
    {
        /// <summary>
        /// Store node information (installer).
        /// </summary>
        public const byte FUNC_ID_SERIAL_API_SET_NODE_ID = (byte)CommandTypes.SerialApiStoreNodeInfo;

        /// <summary>
        /// Store the home id (installer).
        /// </summary>
        public const byte FUNC_ID_SERIAL_API_SET_SEC_HOMEID = (byte)CommandTypes.SerialApiStoreHomeId;

        /// <summary>
        /// Set the node information of a virtual slave.
        /// </summary>
        public const byte FUNC_ID_SERIAL_API_SLAVE_NODE_INFO = (byte)CommandTypes.SerialApiSlaveNodeInfo;

        /// <summary>
        /// Send the node information of a virtual slave.
        /// </summary>
        public const byte FUNC_ID_ZW_SEND_SLAVE_NODE_INFO = (byte)CommandTypes.SerialApiSendSlaveNodeInfo;

        /// <summary>
        /// Send data from a virtual slave.
        /// </summary>
        public const byte FUNC_ID_ZW_SEND_SLAVE_DATA = (byte)CommandTypes.SerialApiSendSlaveData;

        /// <summary>
        /// Set the learn mode of a virtual slave.
        /// </summary>
        public const byte FUNC_ID_ZW_SET_SLAVE_LEARN_MODE = (byte)CommandTypes.SerialApiSlaveLearnMode;

        /// <summary>
        /// Get the virtual nodes.
        /// </summary>
        public const byte FUNC_ID_ZW_GET_VIRTUAL_NODES = (byte)CommandTypes.SerialApiGetVirtualNodes;
    }
}
