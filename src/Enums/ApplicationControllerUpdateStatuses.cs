namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Status values for the function FUNC_ID_APPLICATION_CONTROLLER_UPDATE
    /// </summary>
    public enum ApplicationControllerUpdateStatuses: byte
    {
        /// <summary>
        /// EV_NODE_UPDATE_CTRL_NONE
        /// </summary>
        NONE = 0x00,

        /// <summary>
        /// EV_NODE_UPDATE_CTRL_SUC_ID
        /// </summary>
        SUC_ID = 0x10,

        /// <summary>
        /// EV_NODE_UPDATE_CTRL_DELETE_DONE
        /// </summary>
        DELETE_DONE = 0x20,

        /// <summary>
        /// EV_NODE_UPDATE_CTRL_ADD_DONE
        /// </summary>
        ADD_DONE = 0x40,

        /// <summary>
        /// Values from here on all have the high bit 0x80 set. NODE_INFO_RECEIVED 0x84 is 0x80 plus
        /// 0x04, so test these by equality, not as single bits.
        /// </summary>
        ROUTING_PENDING = 0x80,

        NODE_INFO_REQ_FAILED = 0x81,

        NODE_INFO_REQ_DONE = 0x82,

        NODE_INFO_RECEIVED = 0x84,
    }

}
