namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Serial API function ids. The flash, programming, board LED and MR commands have no standard id and take unused bytes from 0xD0 on.
    /// </summary>
    public enum CommandTypes : byte
    {
        /// <summary>
        /// Get init data.
        /// </summary>
        CmdSerialApiGetInit = 0x02,

        /// <summary>
        /// Set the application node information.
        /// </summary>
        CmdApplicationNodeInformation = 0x03,

        /// <summary>
        /// Application command from a node.
        /// </summary>
        CmdApplicationCommandHandler = 0x04,

        /// <summary>
        /// Get controller capabilities.
        /// </summary>
        SerialApiGetControllerCapabilities = 0x05,

        /// <summary>
        /// Set the acknowledge and byte timeouts.
        /// </summary>
        CmdSerialApiSetTimeouts = 0x06,

        /// <summary>
        /// Get the serial API capabilities.
        /// </summary>
        CmdSerialApiGetCapabilities = 0x07,

        /// <summary>
        /// Set the RF receive mode.
        /// </summary>
        CmdZWaveSetRfReceiveMode = 0x10,

        /// <summary>
        /// Set the sleep mode.
        /// </summary>
        CmdZWaveSetSleepMode = 0x11,

        /// <summary>
        /// Send the node information frame.
        /// </summary>
        CmdZWaveSendNodeInformation = 0x12,

        /// <summary>
        /// Send data.
        /// </summary>
        CmdZWaveSendData = 0x13,

        /// <summary>
        /// Send data to several nodes.
        /// </summary>
        CmdZWaveSendDataMulti = 0x14,

        /// <summary>
        /// Get the library version.
        /// </summary>
        CmdZWaveGetVersion = 0x15,

        /// <summary>
        /// Send meta data.
        /// </summary>
        CmdZWaveSendDataMeta = 0x18,

        /// <summary>
        /// Set the routing information of a node.
        /// </summary>
        SerialApiSetRoutingTableLine = 0x1B,

        /// <summary>
        /// Get random bytes.
        /// </summary>
        CmdZWaveGetRandom = 0x1C,

        /// <summary>
        /// Get the home id and own node id.
        /// </summary>
        CmdMemoryGetId = 0x20,

        /// <summary>
        /// Read one EEPROM byte.
        /// </summary>
        CmdMemoryGetByte = 0x21,

        /// <summary>
        /// Write one EEPROM byte.
        /// </summary>
        CmdMemoryPutByte = 0x22,

        /// <summary>
        /// Read EEPROM bytes.
        /// </summary>
        CmdMemoryGetBuffer = 0x23,

        /// <summary>
        /// Write EEPROM bytes.
        /// </summary>
        CmdMemoryPutBuffer = 0x24,

        /// <summary>
        /// Get the protocol information of a node.
        /// </summary>
        SerialApiGetProtocolInfo = 0x41,

        /// <summary>
        /// Reset to factory defaults.
        /// </summary>
        SerialApiSetDefault = 0x42,

        /// <summary>
        /// Replication command complete.
        /// </summary>
        SerialApiReplicationReceiveComplete = 0x44,

        /// <summary>
        /// Replication send data.
        /// </summary>
        SerialApiReplicationSend = 0x45,

        /// <summary>
        /// Assign a return route.
        /// </summary>
        SerialApiAssignRoute = 0x46,

        /// <summary>
        /// Delete the return routes.
        /// </summary>
        SerialApiDeleteReturnRoute = 0x47,

        /// <summary>
        /// Request a node neighbour update.
        /// </summary>
        SerialApiRequestNeighborUpdate = 0x48,

        /// <summary>
        /// Application controller update.
        /// </summary>
        CmdApplicationControllerUpdate = 0x49,

        /// <summary>
        /// Add node to the network.
        /// </summary>
        SerialApiALM = 0x4A,

        /// <summary>
        /// Remove node from the network.
        /// </summary>
        SerialApiARM = 0x4B,

        /// <summary>
        /// Create a new primary controller.
        /// </summary>
        SerialApiCreateNewPrimary = 0x4C,

        /// <summary>
        /// Controller change.
        /// </summary>
        SerialApiChangeController = 0x4D,

        /// <summary>
        /// Set learn mode.
        /// </summary>
        SerialApiSetLearnMode = 0x50,

        /// <summary>
        /// Assign a SUC return route.
        /// </summary>
        SerialApiAssignSucRoute = 0x51,

        /// <summary>
        /// Enable the SUC function.
        /// </summary>
        SerialApiEnableSuc = 0x52,

        /// <summary>
        /// Request a network update.
        /// </summary>
        CmdZWaveRequestNetworkUpdate = 0x53,

        /// <summary>
        /// Set the SUC node id.
        /// </summary>
        SerialApiSetSucNodeId = 0x54,

        /// <summary>
        /// Delete the SUC return route.
        /// </summary>
        SerialApiDeleteSucRoute = 0x55,

        /// <summary>
        /// Get the SUC node id.
        /// </summary>
        SerialApiGetSucNodeId = 0x56,

        /// <summary>
        /// Send the SUC id.
        /// </summary>
        SerialApiSendSucId = 0x57,

        /// <summary>
        /// Rediscovery needed.
        /// </summary>
        CmdZWaveRediscoveryNeeded = 0x59,

        /// <summary>
        /// Request node information.
        /// </summary>
        SerialApiRNI = 0x60,

        /// <summary>
        /// Remove a failed node.
        /// </summary>
        SerialApiMarkRemove = 0x61,

        /// <summary>
        /// Is a node failed.
        /// </summary>
        SerialApiIsFailedNode = 0x62,

        /// <summary>
        /// Replace a failed node.
        /// </summary>
        SerialApiReplace = 0x63,

        /// <summary>
        /// Get a routing table line.
        /// </summary>
        SerialApiGetRoutingTableLine = 0x80,

        /// <summary>
        /// Store node information (installer).
        /// </summary>
        SerialApiStoreNodeInfo = 0x83,

        /// <summary>
        /// Store the home id (installer).
        /// </summary>
        SerialApiStoreHomeId = 0x84,

        /// <summary>
        /// Set the node information of a virtual slave.
        /// </summary>
        SerialApiSlaveNodeInfo = 0xA0,

        /// <summary>
        /// Application command to a virtual slave.
        /// </summary>
        CmdApplicationSlaveCommandHandler = 0xA1,

        /// <summary>
        /// Send the node information of a virtual slave.
        /// </summary>
        SerialApiSendSlaveNodeInfo = 0xA2,

        /// <summary>
        /// Send data from a virtual slave.
        /// </summary>
        SerialApiSendSlaveData = 0xA3,

        /// <summary>
        /// Set the learn mode of a virtual slave.
        /// </summary>
        SerialApiSlaveLearnMode = 0xA4,

        /// <summary>
        /// Get the virtual nodes.
        /// </summary>
        SerialApiGetVirtualNodes = 0xA5,

        /// <summary>
        /// Is a node virtual.
        /// </summary>
        SerialApiIsVirtualNode = 0xA6,

        /// <summary>
        /// Application command handler of the bridge library.
        /// </summary>
        CmdApplicationBridgeCommandHandler = 0xA8,

        /// <summary>
        /// Send a test frame.
        /// </summary>
        CmdZWaveSendTestFrame = 0xBE,

        /// <summary>
        /// Send data through a given route.
        /// </summary>
        CmdZWaveSendDataMr = 0xD0,

        /// <summary>
        /// Neighbour update of a routing slave.
        /// </summary>
        SerialApiRequestNodeNeighborUpdateMR = 0xD1,

        /// <summary>
        /// Enter programming mode.
        /// </summary>
        CmdFlashProgrammingEnable = 0xD2,

        /// <summary>
        /// Leave programming mode.
        /// </summary>
        CmdFlashProgrammingDisable = 0xD3,

        /// <summary>
        /// Read the chip signature.
        /// </summary>
        CmdFlashReadSignature = 0xD4,

        /// <summary>
        /// Read the lock bits.
        /// </summary>
        CmdFlashLockbitRead = 0xD5,

        /// <summary>
        /// Write the lock bits.
        /// </summary>
        CmdFlashLockbitWrite = 0xD6,

        /// <summary>
        /// Set the write cycle time.
        /// </summary>
        CmdFlashWriteCycleTimeSet = 0xD7,

        /// <summary>
        /// Enter the development download mode.
        /// </summary>
        CmdBootDownload = 0xD8,

        /// <summary>
        /// Execute out of SRAM.
        /// </summary>
        CmdFlashCrcInSramForce = 0xD9,

        /// <summary>
        /// Enter the boot loader receiver mode.
        /// </summary>
        CmdFlashReceiverMode = 0xDA,

        /// <summary>
        /// Leave the boot loader.
        /// </summary>
        CmdFlashNmiExit = 0xDB,

        /// <summary>
        /// Get the installed firmware version.
        /// </summary>
        CmdFlashNvmVersion = 0xDC,

        /// <summary>
        /// Erase the flash.
        /// </summary>
        CmdFlashErase = 0xDD,

        /// <summary>
        /// Set a test board LED.
        /// </summary>
        CmdBoardLed = 0xDE,
    }
}
