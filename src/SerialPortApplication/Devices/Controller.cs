using System;
using System.Collections.Generic;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Exceptions;
using Pridevex.Framework;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    /// <remarks>
    /// A Z-Wave controller device.
    /// </remarks>
    public class Controller : Device, IController
    {
        /// <summary>
        /// OnUnsolititedFrameReceived event.
        /// </summary>
        public event UnsolititedFrameReceivedEventHandler UnsolititedFrameReceived;

        /// <summary>
        /// OnControllerUpdated event.
        /// </summary>
        public event ControllerUpdatedEventHandler ControllerUpdated;
        
        /// <summary>
        /// NodeStatusChanged event.
        /// </summary>
        public event NodeStatusChangedEventHandler NodeStatusChanged;

        /// <summary>
        /// FailedNodeStatusChanged event.
        /// </summary>
        public event FailedNodeStatusChangedEventHandler FailedNodeStatusChanged;

        /// <summary>
        /// LearnModeStatusChanged event.
        /// </summary>
        public event LearnModeStatusChangedEventHandler LearnModeStatusChanged;

        #region Fields

        private bool isNodeInfoRequested = false;
        protected LearnMode learnModeResult;
        protected SlaveLearnMode learnModeSlaveResult;
        private Pridevex.ZWave.Enums.RequestNeighborUpdateStatuses mRequestNodeNeighborUpdateResult;
        protected bool waitForEvent;
        private Device addedNode;
        private Device requestedNode;
        private Device removedNode;
        protected byte[] slaveLearnModeResult;

        #endregion

        #region Properties

        private byte mSucNodeId = 0;
        /// <summary>
        /// Node id of the Z-Wave node acting as the Static Update Controller SIS (SUC), in the network.
        /// </summary>
        public byte SucNodeId
        {
            get { return mSucNodeId; }
            set { mSucNodeId = value; }
        }

        private List<IDevice> mIncludedNodes = new List<IDevice>();
        /// <summary>
        /// The Z-Wave nodes support by this controller.
        /// </summary>
        public List<IDevice> IncludedNodes
        {
            get { return mIncludedNodes; }
            set { mIncludedNodes = value; }
        }

        private IAssociation mAssociations;
        /// <summary>
        /// The controller devices node association with other nodes.
        /// </summary>
        public IAssociation Associations
        {
            get { return mAssociations; }
            set { mAssociations = value; }
        }

        private ICommandClassesStore mCommandClassesStore;
        /// <summary>
        /// Command classes store that contains command classes supported and controlled by command classes.
        /// </summary>
        public ICommandClassesStore CommandClassesStore
        {
            get { return mCommandClassesStore; }
            set { mCommandClassesStore = value; }
        }

        /// <summary>
        /// The network role of the controller.
        /// </summary>
        public ControllerRoles NetworkRole
        {
            get
            {
                // The role is built from the Capability bits read by GetControllerCapabilities. It
                // is only as current as the last call to that method.
                ControllerRoles role = ControllerRoles.None;

                if ((Capability & (byte)ControllerCapabilities.IS_SECONDARY) != 0)
                    role |= ControllerRoles.Secondary;

                if ((Capability & (byte)ControllerCapabilities.IS_SUC) != 0)
                    role |= ControllerRoles.SUC;

                if ((Capability & (byte)ControllerCapabilities.ON_OTHER_NETWORK) != 0)
                    role |= ControllerRoles.OtherNetwork;

                if ((Capability & (byte)ControllerCapabilities.IS_REAL_PRIMARY) != 0)
                    role |= ControllerRoles.RealPrimary;

                if ((Capability & (byte)ControllerCapabilities.NODEID_SERVER_PRESENT) != 0)
                    role |= ControllerRoles.NodeIdServerPresent;

                // A controller can function as both a SUC and a SIS. This is relevant, if new controllers in Inclusion 
                // mode are added to the network, as this is needed in order for the new controller to be notified about all
                // the details related to the currently active controller(s). The SUC is the controller that is designated 
                // by the network as the node that receives Node ID assignments for new controllers. The SIS can function as the SUC.

                if (((role & ControllerRoles.SUC) != 0) && ((role & ControllerRoles.NodeIdServerPresent) != 0))
                    role |= ControllerRoles.SIS;

                // Inclusion applies only when a node id server is present and this controller is
                // neither SIS nor SUC. Example: Capability 0x04 alone gives NodeIdServerPresent
                // and Inclusion.
                if (((role & ControllerRoles.SIS) == 0) && ((role & ControllerRoles.SUC) == 0) && ((role & ControllerRoles.NodeIdServerPresent) != 0))
                    role |= ControllerRoles.Inclusion;

                return role;
            }
        }

        #endregion

        #region Constructors

        internal Controller(ISessionLayer sessionLayer) :
            base(sessionLayer)
        {
            // A null session layer creates a bare data holder. Associations and
            // CommandClassesStore stay null, which is how the node devices built in this class are
            // created.
            if (sessionLayer != null)
            {
                mAssociations = new Association(this);
                mCommandClassesStore = new CommandClassesStore(this);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets information about a specific node in the network.
        /// </summary>
        public IDevice GetProtocolInfo(byte nodeId, bool checkIfVirtual)
        {
            LogTopSession();

            // Returns null when the command is unsupported.
            Device device = null;

            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiGetProtocolInfo,
                 true))
            {
                device = new Device(
                    null);

                byte[] response = SessionLayer.ExecuteRequest(
                    CommandTypes.SerialApiGetProtocolInfo,
                    new byte[] { nodeId }
                    );

                if (response != null)
                {
                    // With a response of six bytes or fewer, the device keeps only its defaults
                    // plus HomeId, and even its Id is not set.
                    if (response.Length > 5)
                    {
                        device.Id = nodeId;

                        device.Capability = response[0];
                        device.Security = response[1];
                        device.Reserved = response[2];
                        device.Basic = response[3];
                        device.Generic = response[4];
                        device.Specific = response[5];
                    }

                    device.HomeId = this.HomeId;

                    if (checkIfVirtual)
                    {
                        // Virtual status is asked only on the bridge library. When checkIfVirtual
                        // is false, IsVirtual is left unset.
                        if (Version.Library == Libraries.ControllerBridgeLib)
                            device.IsVirtual = IsVirtualNode(nodeId);
                        else
                            device.IsVirtual = false;
                    }

                }
                else if (nodeId == this.Id)
                {
                    device = this;
                }
            }

            return device;
        }

        /// <summary>
        /// This method can be used in new apps to determine if a given node id is a virtual node.
        /// </summary>
        /// <param name="nodeId">nodeId</param>
        public bool IsVirtualNode(byte nodeId)
        {
            LogTopSession();

            bool isVirtualNode = false;

            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiIsVirtualNode,
                true))
            {
                byte[] response = SessionLayer.ExecuteRequest(
                    CommandTypes.SerialApiIsVirtualNode,
                    new byte[] { nodeId }
                    );

                // Any nonzero first byte means the node is virtual.
                isVirtualNode = response[0] != 0;
            }

            return isVirtualNode;
        }

        /// <summary>
        /// Commands the controller to enter Add node mode and add any new node(s).
        /// </summary>
        /// <returns>IDevice</returns>
        public IDevice AddNodeToNetworkWide()
        {
            LogTopSession();
     
            // The result is cleared first, so a failed or empty inclusion returns null rather than
            // a node from an earlier call.
            addedNode = null;
            // waitForEvent is set before the request goes out, so a Done callback that arrives at
            // once is still handled. It also lets the receive handler issue the stop request only
            // once.
            waitForEvent = true;

            // The signal is reset before sending, so a completion left from an earlier operation
            // cannot release this wait at once.
            ResetSignalResponseReceived();
            
            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiALM, true))
            {
                //Start the controller in add node mode.
                SessionLayer.ExecuteRequest(
                   CommandTypes.SerialApiALM,
                   new byte[] { 
                        0xC1, 
                        SessionLayer.SequenceNumber
                    }
                   );
            }

            // Wait for node inclusion to complete.
            WaitOneSignalResponseReceived();
            waitForEvent = false;

            // Return the added device
            return addedNode;
        }

        /// <summary>
        /// Commands the controller to enter Add node mode and add any new node(s).
        /// </summary>
        /// <returns>IDevice</returns>
        public IDevice AddNodeToNetwork()
        {
            return AddNodeToNetwork(
                Mode.NodeAny
                );
        }

        /// <summary>
        /// Commands the controller to enter Add node mode and add any new node(s).
        /// </summary>
        /// <param name="mode">Include/exclude mode.</param>
        /// <returns>IDevice</returns>
        public IDevice AddNodeToNetwork(Mode mode)
        {
            LogTopSession();
     
            addedNode = null;
            waitForEvent = true;

            ResetSignalResponseReceived();
            
            // With the throw flag an unsupported command throws here, so the wait below only runs
            // once the request is sent.
            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiALM, 
                true))
            {
                // Start the controller in add node mode.
                SessionLayer.ExecuteRequest(
                    CommandTypes.SerialApiALM,
                    (byte)mode,
                    SessionLayer.SequenceNumber
                    );
            }

            // Wait for node inclusion to complete.
            WaitOneSignalResponseReceived();
            waitForEvent = false;
            
            // Return the added device
            return addedNode;
        }
        
        /// <summary>
        /// Commands the controller to enter Remove device mode and remove the first 
        /// non-static device dropped.
        /// </summary>
        public IDevice RemoveNodeFromNetwork()
        {
            LogTopSession();

            removedNode = null;
            waitForEvent = true;

            ResetSignalResponseReceived();
            
            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiARM, 
                true))
            {
                // Start the controller in remove node mode.
                SessionLayer.ExecuteRequest(
                    CommandTypes.SerialApiARM,
                    new byte[] 
                    { 
                        0x01, 
                        SessionLayer.SequenceNumber 
                    }
                    );
            }

            // Wait for node removal to complete.
            WaitOneSignalResponseReceived();
            waitForEvent = false;

            // Return the removed device
            return removedNode;
        }

        /// <summary>
        /// This function is used to force the controller to request the Node Information Frame from a node, 
        /// to update its database of the command classes supported by the specified node.
        /// </summary>
        /// <returns>IDevice</returns>
        public IDevice RequestNodeInfo(byte nodeId)
        {
            LogTopSession();

            waitForEvent = true;
            // Set before the request, so the NODE_INFO_RECEIVED and NODE_INFO_REQ_FAILED callbacks
            // know a caller is waiting on them.
            isNodeInfoRequested = true;

            ResetSignalResponseReceived();
            
            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiRNI,
                true))
            {
                // Request node information.
                SessionLayer.ExecuteRequest(
                    CommandTypes.SerialApiRNI,
                    new byte[]
                    {
                        nodeId
                    }
                    );
            }

            // Wait for node information to be received.
            WaitOneSignalResponseReceived();
            waitForEvent = false;

            // Return the requested node.
            return requestedNode;
        }

        /// <summary>
        /// Change a Z-Wave controller role.
        /// </summary>
        /// <param name="controllerChangeMode">The role change mode to use.</param>
        public void ControllerChange(ControllerChangeMode controllerChangeMode)
        {
            LogTopSession();

            waitForEvent = true;
            
            ResetSignalResponseReceived();

            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiChangeController,
                true))
            {
                // Change controller role.
                SessionLayer.ExecuteRequest(
                    CommandTypes.SerialApiChangeController,
                    new byte[]
                    {
                        (byte)controllerChangeMode,
                        SessionLayer.SequenceNumber
                    }
                    );
            }

            // Wait for node learning to finish.
            WaitOneSignalResponseReceived();

            waitForEvent = false;
        }

        /// <summary>
        /// Set learn mode in the network.
        /// </summary>
        /// <param name="learnMode">
        /// Indicates whether the ZW_SetLearnMode mechanism should be enabled (TRUE)or disabled(FALSE).
        /// </param>
        public override LearnMode SetLearnMode(bool learnMode)
        {
            LogTopSession();

            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiSetLearnMode,
                true))
            {
                // Only enabling waits for a callback and sends a sequence number. Disabling sends
                // the single flag byte and returns at once.
                if (learnMode)
                {
                    waitForEvent = true;
                    
                    ResetSignalResponseReceived();

                    SessionLayer.ExecuteNonRequest(
                        CommandTypes.SerialApiSetLearnMode,
                        new byte[]
                        {
                            Convert.ToByte(
                             learnMode
                            ),
                            SessionLayer.SequenceNumber
                        }
                        );

                    WaitOneSignalResponseReceived();
                }
                else
                {
                    SessionLayer.ExecuteNonRequest(
                        CommandTypes.SerialApiSetLearnMode,
                        new byte[]
                        {
                            Convert.ToByte(
                             learnMode
                            )
                        }
                        );
                }
            }
            
            waitForEvent = false;

            // On disable, or when unsupported, the value returned is whatever the last learn mode
            // callback left.
            return learnModeResult;
        }

        /// <summary>
        /// Gets the controllers capabilities.
        /// </summary>
        public void GetControllerCapabilities()
        {
            LogTopSession();

            byte[] response = SessionLayer.ExecuteRequest(
                CommandTypes.SerialApiGetControllerCapabilities,
                (byte[])null
                );

            // Capability is overwritten here, and NetworkRole is derived from it.
            Capability = response[0];
        }

        /// <summary>
        /// Replication send
        /// </summary>
        /// <param name="destNodeID">Serial API given node ID for destination node.</param>
        /// <param name="data">Data buffer of data to be transmitted.</param>
        /// <param name="txOptions">Transmit options.</param>
        public TransmitStatuses ReplicationSend(byte destNodeID, byte[] data, TransmitOptions txOptions)
        {
            LogTopSession();

            // The support check's result is not used here, so the request is sent either way.
            IsSupportedSerialApiCommand(CommandTypes.SerialApiReplicationSend, true);

            // Layout: destination, data length, the data itself, then txOptions and the sequence
            // number. Example: 3 data bytes give a 7-byte argument.
            byte[] arg = new byte[data.Length + 4];

            arg[0] = destNodeID;
            // The length is stored in a single byte, so data longer than 255 bytes would have its
            // length byte wrap around.
            arg[1] = (byte)data.Length;
            for (int i = 0; i < data.Length; i++)
            {
                arg[i+2] = data[i];
            }
            arg[arg.Length - 2] = (byte)txOptions;
            arg[arg.Length - 1] = this.SessionLayer.SequenceNumber;

            List<byte[]> response = SessionLayer.ExecuteRequest(
                CommandTypes.SerialApiReplicationSend, 2, TIMEOUT, arg);

            // Two frames are expected, and the transmit status is byte 1 of the second frame.
            // Anything else is reported as ResMissing rather than thrown.
            if ((response.Count == 2) && response[1].Length > 1)
            {
                return (TransmitStatuses)response[1][1];
            }
            else
            {
                return TransmitStatuses.ResMissing;
            }
        }

        /// <summary>
        /// This function notifies the Z-Wave API module that a replication send has 
        /// been complete. This function must be called on the new node following a ZW_ReplicationSend().
        /// </summary>
        public void ReplicationReceiveComplete()
        {
            LogTopSession();

            SessionLayer.ExecuteNonRequest(
                CommandTypes.SerialApiReplicationReceiveComplete, 
                new byte[0]
                );
        }

        /// <summary>
        /// Assign return route.
        /// </summary>
        /// <param name="srcNodeId">Serial API given node ID for source node.</param>
        /// <param name="destNodeId">Routing slave NodeID to assign direct return routes on.</param>
        /// <returns>Transmit status.</returns>
        public TransmitStatuses AssignReturnRoute(byte srcNodeId, byte destNodeId)
        {
            LogTopSession();

            TransmitStatuses txStatus = TransmitStatuses.ResMissing;

            // Unlike the send methods above, unsupported or malformed replies throw here instead
            // of returning ResMissing.
            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiAssignRoute, 
                true))
            {
                List<byte[]> response = SessionLayer.ExecuteRequest(
                    CommandTypes.SerialApiAssignRoute, 2, TIMEOUT, 
                    new byte[]
                    {
                        srcNodeId,
                        destNodeId,
                        SessionLayer.SequenceNumber
                    }
                    );

                if ((response.Count == 2) &&
                    (response[1] != null) &&
                    (response[1].Length > 1))
                {
                    txStatus = (TransmitStatuses)response[1][1];
                }
                else
                    throw new InvalidResponseSerialApiException();
            }
            else
                throw new NotSupportedCommandSerialApiException();

            return txStatus;
        }

        /// <summary>
        /// Create a new primary Z-Wave controller node.
        /// </summary>
        /// <param name="mode">The create new primary controller mode to use.</param>
        public void CreateNewPrimaryCtrl(CreateNewPrimaryControllerMode mode)
        {
            LogTopSession();

            waitForEvent = true;

            ResetSignalResponseReceived();
            
            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiCreateNewPrimary, 
                true))
            {
                SessionLayer.ExecuteRequest(
                        CommandTypes.SerialApiCreateNewPrimary,
                        new byte[]
                        {
                            (byte)mode,
                            SessionLayer.SequenceNumber
                        }
                        );
            }

            // Wait for node inclusion to complete.
            WaitOneSignalResponseReceived();
            waitForEvent = false;

        }

        /// <summary>
        /// Delete all return routes from a node.
        /// </summary>
        /// <param name="srcNodeId">Serial API given node ID for source node.</param>
        /// <returns>Transmit status.</returns>
        public TransmitStatuses DeleteReturnRoute(byte srcNodeId)
        {
            LogTopSession();

            TransmitStatuses txStatus = TransmitStatuses.ResMissing;

            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiDeleteReturnRoute, 
                true))
            {
                List<byte[]> response = SessionLayer.ExecuteRequest(
                    CommandTypes.SerialApiDeleteReturnRoute, 2, TIMEOUT, 
                    new byte[]
                    {
                        srcNodeId,
                        SessionLayer.SequenceNumber
                    }
                    );

                if ((response.Count == 2) &&
                    (response[1] != null) &&
                    (response[1].Length > 1))
                {
                    txStatus = (TransmitStatuses)response[1][1];
                }
                else
                    throw new InvalidResponseSerialApiException();
            }
            else
                throw new NotSupportedCommandSerialApiException();

            return txStatus;
        }

        /// <summary>
        /// Method moves a node in the Node Lifeline file to the Failed Node List file.
        /// </summary>
        /// <param name="nodeId">NodeId of the node, that should be removed from the Failed Node List file. </param>
        public FailedNodeStatus RemoveFailedNodeID(byte nodeId)
        {
            LogTopSession();

            FailedNodeStatus status = FailedNodeStatus.FailedNodeNotRemoved;

            // An unsupported command or a malformed reply returns FailedNodeNotRemoved, not an
            // exception.
            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiMarkRemove,
                true))
            {
                List<byte[]> response = SessionLayer.ExecuteRequest(
                    CommandTypes.SerialApiMarkRemove, 2, TIMEOUT,
                    new byte[]
                    {
                        nodeId,
                        SessionLayer.SequenceNumber
                    }
                    );

                if ((response.Count == 2) &&
                    (response[1] != null) &&
                    (response[1].Length > 1))
                {
                    status = (FailedNodeStatus)response[1][1];
                }
            }

            return status;
        }

        /// <summary>
        /// Method checks if a specific node is listed in the Failed Node List file.
        /// </summary>
        /// <param name="nodeId">NodeId.</param>
        /// <returns>
        ///     <c>true</c> if the node is identified as a failed node; otherwise <c>false</c>.
        /// </returns>
        public bool IsFailedNode(byte nodeId)
        {
            LogTopSession();

            bool isFailed = false;

            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiIsFailedNode,
                true))
            {
                byte[] response = SessionLayer.ExecuteRequest(
                    CommandTypes.SerialApiIsFailedNode,
                    new byte[]
                    {
                        nodeId
                    }
                    );

                if (response != null)
                {
                    if (response.Length > 0)
                    {
                        // Only an exact 0x01 counts as failed. A null or empty response counts as
                        // not failed.
                        if (response[0] == 0x01)
                        {
                            isFailed = true;
                        }
                    }
                }
            }

            return isFailed;
        }

        public void IsPrimaryController()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Method replaces a failed node in the Failed Node List file already 
        /// confirmed failed, and enters learn mode.
        /// </summary>
        /// <param name="nodeId">NodeId of the failed node to be replaced.</param>
        /// <returns>
        /// The response status for the method call.
        /// </returns>
        public IDevice ReplaceFailedNode(byte nodeId)
        {
            LogTopSession();

            waitForEvent = true;

            // Construct result node.
            addedNode = new Device(
                null
            );

            addedNode.Id = nodeId;

            ResetSignalResponseReceived();
            
            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiReplace,
                true))
            {
                SessionLayer.ExecuteRequest(
                    CommandTypes.SerialApiReplace,
                    new byte[]
                    {
                        nodeId,
                        SessionLayer.SequenceNumber
                    }
                    );
            }

            // Wait for the replacement to take place.
            WaitOneSignalResponseReceived();
            waitForEvent = false;
            
            // Return the added device information.
            return addedNode;
        }

        public void GetNeighborCount()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Method can be used to detect if two nodes are within direct communication 
        /// range of one another.
        /// </summary>
        public void AreNodesNeighbours()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Request network update from SUC node.
        /// Controller must be SIS. Supported by serial controller. Target must be routing slave.
        /// </summary>
        /// <param name="nodeId">The nodeId of the requesting target node.</param>
        public Pridevex.ZWave.Enums.RequestNeighborUpdateStatuses RequestNodeNeighborUpdate(byte nodeId)
        {
            LogTopSession();

            ResetSignalResponseReceived();

            // The command is sent without a support check.
            SessionLayer.ExecuteRequest
                (
                    CommandTypes.SerialApiRequestNeighborUpdate,
                    new byte[] { nodeId, SessionLayer.SequenceNumber }
                );

            WaitOneSignalResponseReceived();

            // Set by the 0x22 or 0x23 callback. If the wait ends any other way, the value from a
            // previous call is returned.
            return mRequestNodeNeighborUpdateResult;
        }

        /// <summary>
        /// This function initializes a neighbor update from a routing Z-Wave slave node.
        /// This function should be used exclusively to acquire neighbor information from routing slaves, 
        /// see ZW_REQUEST_NEIGHBOR_UPDATE for updating routing tables in end nodes.
        /// </summary>
        /// <param name="nodeId">The nodeId of the target node the requesting node should acquire neighbor information from.</param>
        /// <param name="nodeMask">Node mask.</param>
        public byte[] RequestNodeNeighborUpdateMR(byte nodeId, byte[] nodeMask)
        {
            LogTopSession();

            // The result holds 29 bytes, one node bitmask. It stays all zero unless the final
            // callback reports status 0x22.
            byte[] result = new byte[29];
            // The request layout is the node id, then 29 mask bytes, then the sequence number, for
            // 31 bytes in all.
            byte[] bytes = new byte[31];

            bytes[0] = nodeId;
            
            // Mask bytes beyond the 29th are ignored, and a shorter mask is zero-padded. Example:
            // a 2-byte mask fills bytes 1 and 2, and bytes 3..29 stay 0.
            for (int i = 1; i < bytes.Length - 1; i++)
            {
                if (i <= nodeMask.Length)
                    bytes[i] = nodeMask[i - 1];
            }

            bytes[bytes.Length - 1] = SessionLayer.SequenceNumber;

            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiRequestNodeNeighborUpdateMR,
                true))
            {
                // Three frames are expected, with a much longer timeout than the shared TIMEOUT.
                // Only the third frame holds the neighbor bitmask.
                List<byte[]> response = SessionLayer.ExecuteRequest
                    (
                        CommandTypes.SerialApiRequestNodeNeighborUpdateMR, 3, 162400, bytes
                   );

                if ((response.Count == 3) &&
                    (response[2] != null) &&
                    (response[2].Length > 1))
                {
                    if (response[2][0] == (byte)Pridevex.ZWave.Enums.RequestNeighborUpdateStatuses.RequestNeighborUpdateDone)
                    {
                        byte[] data = response[2];

                        // The status byte data[0] is skipped. A callback shorter than 30 bytes
                        // leaves the trailing result bytes zero.
                        for (int i = 0; i < result.Length; i++)
                        {
                            if (i < data.Length - 1)
                                result[i] = data[i + 1];
                        }
                    }
                }
                else
                    throw new InvalidResponseSerialApiException();
            }
            else
                throw new NotSupportedCommandSerialApiException();

            return result;
        }

        /// <summary>
        /// This function is used to get the neighbor list from the perspective of a given NodeId.
        /// </summary>
        /// <param name="nodeId">Node id.</param>
        /// <param name="removeBad">Set to 1 to remove the bad link based on the neighbor table.</param>
        /// <param name="removeNonReps">Set to 1 to remove the non-repeaters from the select nodes neighbor table.</param>
        public byte[] GetRoutingInfo(byte nodeId, byte removeBad, byte removeNonReps)
        {
            LogTopSession();

            // The raw response is returned without length checks.
            byte[] result = SessionLayer.ExecuteRequest
                (
                    CommandTypes.SerialApiGetRoutingTableLine,
                    new byte[] { nodeId, removeBad, removeNonReps, SessionLayer.SequenceNumber }
                );

            return result;
        }

        /// <summary>
        /// Method updates the neighbor list file for a specified routing slave.
        /// </summary>
        /// <param name="nodeId">NodeId of the routing slave for which to assign return routes.</param>
        /// <param name="nodeMask">Node mask.</param>
        /// <returns></returns>
        public bool SetRoutingInfo(byte nodeId, byte[] nodeMask)
        {
            LogTopSession();

            bool success = false;
            // The layout is the node id followed by 29 mask bytes. Unlike the MR request, no
            // sequence number is appended.
            byte[] bytes = new byte[30];

            bytes[0] = nodeId;

            for (int i = 1; i < bytes.Length; i++)
            {
                if (i <= nodeMask.Length)
                    bytes[i] = nodeMask[i - 1];
            }

            byte[] response = SessionLayer.ExecuteRequest(CommandTypes.SerialApiSetRoutingTableLine, bytes);

            if (response.Length > 0)
            {
                // A first response byte of 0x00 is the only value treated as success.
                if (response[0] == 0x00)
                    success = true;
            }

            return success;
        }

        /// <summary>
        /// Get the nodeID of SUC (Static Update Controller) and/or the SIS (SUC).
        /// </summary>
        public void GetSUCNodeID()
        {
            LogTopSession();

            byte[] sucNodeId = SessionLayer.ExecuteRequest(
                    CommandTypes.SerialApiGetSucNodeId,
                        (byte[])null
                );

            SucNodeId = sucNodeId[0];
        }

        /// <summary>
        /// Set's the Static Update Controller (SUC) role in a network.
        /// </summary>
        /// <param name="nodeId">
        /// NodeID of the Z-Wave node to function as an SUC.
        /// </param>
        /// <param name="sucState">
        /// Enable SUC. If TRUE, the node specified by nodeID will be enabled. If FALSE 
        /// the node will be disabled.
        /// </param>
        /// <param name="txOptions"></param>
        /// <param name="capabilities"></param>
        /// <returns></returns>
        public SetSucReturnValue SetSUCNodeID(
            byte nodeId, bool sucState, TransmitOptions txOptions, byte capabilities)
        {
            LogTopSession();

            // Stays SucUndefined when unsupported or when the reply is malformed.
            SetSucReturnValue status = SetSucReturnValue.SucUndefined;

            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiSetSucNodeId, 
                true))
            {
                // Assigning another node takes two frames, and the status comes from byte 1 of the
                // callback. Assigning this controller takes a single direct response in which 0x01
                // means success.
                if (Id != nodeId)
                {
                    List<byte[]> response = SessionLayer.ExecuteRequest(
                        CommandTypes.SerialApiSetSucNodeId, 2, TIMEOUT,
                        new byte[]
                        {
                            nodeId,
                            Convert.ToByte(sucState),
                            (byte)txOptions,
                            capabilities,
                            SessionLayer.SequenceNumber
                        }
                        );

                    if ((response.Count == 2) &&
                        (response[1] != null) &&
                        (response[1].Length > 1))
                    {
                        status = (SetSucReturnValue)response[1][1];
                    }
                }
                else
                {
                    byte[] response = SessionLayer.ExecuteRequest(
                        CommandTypes.SerialApiSetSucNodeId,
                        new byte[]
                        {
                            nodeId,
                            Convert.ToByte(sucState),
                            (byte)txOptions,
                            capabilities,
                            SessionLayer.SequenceNumber
                        }
                        );

                    if ((response != null) && 
                        (response.Length > 0) && 
                        (response[0] == 0x01))
                    {
                        status = SetSucReturnValue.SucSetSucceeded;
                    }

                }
            }

            return status;
        }

        /// <summary>
        /// Transmit SUC/SIS node id to a node.
        /// </summary>
        /// <param name="nodeId">nodeId of the node to receive the SUC/SIS node id.</param>
        /// <param name="txOptions"></param>
        public TransmitStatuses SendSUCID(byte nodeId, TransmitOptions txOptions)
        {
            LogTopSession();

            IsSupportedSerialApiCommand(
                CommandTypes.SerialApiSendSucId, 
                true
                );

            List<byte[]> response = SessionLayer.ExecuteRequest(
                CommandTypes.SerialApiSendSucId, 2, TIMEOUT,
                new byte[]
                {
                    nodeId,
                    (byte)txOptions,
                    SessionLayer.SequenceNumber
                }
                );

            if (response.Count == 2 &&
                response[1].Length > 1)
            {
                return (TransmitStatuses)response[1][1];
            }
            else
            {
                return TransmitStatuses.ResMissing;
            }
        }

        /// <summary>
        /// Assigns direct return route to Static Update Controller.
        /// </summary>
        /// <param name="srcNodeId">NodeID of the node whose direct route is to be assigned.</param>
        /// <returns>
        /// The transmit status.
        /// </returns>
        public TransmitStatuses AssignSUCReturnRoute(byte srcNodeId)
        {
            LogTopSession();

            IsSupportedSerialApiCommand(
                CommandTypes.SerialApiAssignSucRoute, 
                true
                );

            List<byte[]> response = SessionLayer.ExecuteRequest(
                CommandTypes.SerialApiAssignSucRoute, 2, TIMEOUT,
                new byte[]
                {
                    srcNodeId,
                    SessionLayer.SequenceNumber
                }
                );

            if (response.Count == 2 &&
                response[1].Length > 1)
            {
                return (TransmitStatuses)response[1][1];
            }
            else
            {
                return TransmitStatuses.ResMissing;
            }
        }

        /// <summary>
        /// Deletes all direct routes for the given Z-Wave node.
        /// </summary>
        /// <param name="nodeId">Z-Wave NodeID of device to have SUC return routes deleted.</param>
        /// <returns>
        /// Returns the transmit status.
        /// </returns>
        public TransmitStatuses DeleteSUCReturnRoute(byte nodeId)
        {
            LogTopSession();

            IsSupportedSerialApiCommand(CommandTypes.SerialApiDeleteSucRoute,
                true);

            List<byte[]> response = SessionLayer.ExecuteRequest
                (
                    CommandTypes.SerialApiDeleteSucRoute, 2, TIMEOUT, new byte[]
                    {
                        nodeId,
                        SessionLayer.SequenceNumber
                    }
                );

            if (response.Count == 2 &&
                response[1].Length > 1)
            {
                return (TransmitStatuses)response[1][1];
            }
            else
            {
                return TransmitStatuses.ResMissing;
            }
        }

        /// <summary>
        /// Gets all the nodes supported by the controller.
        /// </summary>
        public List<IDevice> GetNodes()
        {
            // A new list replaces the old one, so references taken from IncludedNodes earlier keep
            // the previous contents.
            IncludedNodes = new List<IDevice>();

            byte[] initDataResult = this.SerialApiInitData();

            // A slave API device has no node list, so an empty list is returned.
            if (!this.IsSlaveApi)
            {
                // Fetched once before the loop. On a library other than the bridge library it is
                // an empty mask, so every node reads as not virtual.
                NodeMask virtualNodes = GetVirtualNodes();

                byte nodeId = 0;

                // Init data layout: byte 2 is the length of the node bitmask, and the bitmask
                // starts at byte 3. Bit n of mask byte k stands for node id k*8+n+1. Example: mask
                // bytes 0x05, 0x01 give nodes 1, 3 and 9.
                byte byteLen = initDataResult[2];

                // Start in index 3. 
                for (int k = 0; k < byteLen; k++)
                {
                    byte byteMap = initDataResult[3 + k];

                    for (byte nodeIdPos = 0; nodeIdPos < 8; ++nodeIdPos)
                    {
                        // The id is incremented before the bit test, so node ids count from 1 and
                        // a clear bit still advances the count.
                        nodeId++;
                        if (((byteMap >> nodeIdPos) & 0x01) > 0)
                        {
                            // checkIfVirtual is false here because virtual status comes from the
                            // mask fetched above, not from one request per node.
                            IDevice device =
                              this.GetProtocolInfo(
                                  nodeId,
                                  false
                              );

                            // Command classes come from the local store, keyed by node id, not
                            // from the device itself.
                            device.SupportedCommandClasses =
                                this.CommandClassesStore.CmdClasses(device.Id);

                            device.IsVirtual = virtualNodes.Get(
                                nodeId
                                );

                            IncludedNodes.Add(
                                device
                                );
                        }
                    }
                }
            }

            return IncludedNodes;
        }

        /// <summary>
        /// Method gets the virtual nodes.
        /// </summary>
        private NodeMask GetVirtualNodes()
        {
            LogTopSession();

            NodeMask result = null;

            if (this.Version.Library == Libraries.ControllerBridgeLib)
            {
                byte[] response = null;
                
                if (IsSupportedSerialApiCommand(CommandTypes.SerialApiGetVirtualNodes,
                    true))
                {
                    response = SessionLayer.ExecuteRequest(CommandTypes.SerialApiGetVirtualNodes, (byte[])null);
                }

                // If the command is unsupported, response is still null here and the mask is built
                // from null.
                result = new NodeMask(response);
            }
            else
            {
                result = new NodeMask();
            }

            return result;
        }

        /// <summary>
        /// Stops a requested operation such as add or remove.
        /// </summary>
        /// <param name="commandType">Command type as Byte.</param>
        public void StopRequest(byte commandType)
        {
            LogTopSession();

            // The waiting caller is released before the stop is sent, so it returns even if the
            // stop request itself blocks or fails.
            SetSignalResponseReceived();

            switch (commandType)
            {
                // AddRemoveNode
                case (byte)CommandTypes.SerialApiALM:

                // Change controller    
                case (byte)CommandTypes.SerialApiChangeController:

                // Set Learn Mode
                case (byte)CommandTypes.SerialApiSetLearnMode:
                    // Add, controller change and learn mode are all stopped by sending 0x05
                    // through the add command, not through their own command types.
                    SessionLayer.ExecuteNonRequest(
                       CommandTypes.SerialApiALM,
                       new byte[] { 0x05 }
                       );
                    break;

                // RemoveNodeFromNetwork
                case (byte)CommandTypes.SerialApiARM:
                    SessionLayer.ExecuteNonRequest(
                       CommandTypes.SerialApiARM,
                       new byte[] { 0x05 }
                       );
                    break;

                // CreateNewPrimaryController
                case (byte)CommandTypes.SerialApiCreateNewPrimary:
                    SessionLayer.ExecuteNonRequest(
                       CommandTypes.SerialApiCreateNewPrimary,
                       new byte[] { (byte)CreateNewPrimaryControllerMode.Stop }
                       );
                    break;

                // RequestNodeNeighborUpdate
                case (byte)CommandTypes.SerialApiRequestNeighborUpdate:

                // RequestNodeNeighborUpdateMR
                case (byte)CommandTypes.SerialApiRequestNodeNeighborUpdateMR:

                // ReplaceFailedNode
                case (byte)CommandTypes.SerialApiReplace:
                    // For these operations nothing is sent. The only effect is releasing the wait.
                    break;
            }
        }

        /// <summary>
        /// Set defaults.
        /// </summary>
        public override void SetDefault()
        {
            LogTopSession();

            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiSetDefault,
                 true))
            {
                // Call Set Default form SerialAPI implementation
                try
                {
                    SessionLayer.ExecuteRequest(CommandTypes.SerialApiSetDefault,
                                   SessionLayer.SequenceNumber);
                }
                catch (Exception ex)
                {
                    Tools._writeDebugDiagnosticMessage(ex.Message, true, true);
                    throw;
                }

                // Remove all nodes from nodes list.
                this.IncludedNodes = new List<IDevice>();
            }
        }

        /// <summary>
        /// Set self as Static Update Controller (SUC) in the the network.
        /// </summary>
        /// <param name="sucState"></param>
        /// <param name="capabilities"></param>
        /// <returns></returns>
        public bool SetSelfAsSUC(bool sucState, byte capabilities)
        {
            LogTopSession();

            bool success = false;
            
            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiSetSucNodeId, 
                true))
            {
                // Call command class method
                if (SetSUCNodeID(this.Id, sucState,
                    TransmitOptions.TransmitOptionNone, capabilities)
                    == SetSucReturnValue.SucSetSucceeded)
                {
                    // Capabilities are re-read after success so that NetworkRole reflects the new
                    // SUC state.
                    this.GetControllerCapabilities();
                    success = true;
                }
            }

           return success;
        }

        /// <summary>
        /// Enable or disable a static update controller.
        /// </summary>
        /// <param name="enable">Enable or disable the SUC functionality.</param>
        public bool EnableSUC(bool enable, byte capabilities)
        {
            LogTopSession();

            if (IsSupportedSerialApiCommand(CommandTypes.SerialApiEnableSuc, 
                 true))
            {
                byte[] response = SessionLayer.ExecuteRequest(
                    CommandTypes.SerialApiEnableSuc,
                    new byte[]
                     {
                        Convert.ToByte(enable),
                        capabilities
                     }
                    );

                if (response.Length > 0)
                {
                    // Any nonzero first byte is taken as success.
                    if (response[0] != 0)
                        return true;
                }
            }

            return false;
        }
       
        #endregion

        #region Private methods

        /// <summary>
        /// Virtual method that gets the unsolicited frame for processing.
        /// </summary>
        /// <param name="args">unsolicitedFrameReceivedargs</param>
        protected override void OnSessionLayerResponseReceivedCustomActions(ResponseReceivedEventArgs args)
        {
            // Callback frames from the session layer are dispatched by command type. Each case
            // reads a fixed byte layout and, where a public method is blocked in
            // WaitOneSignalResponseReceived, decides whether this frame should release it. Any
            // command type not listed falls through to UnsolititedFrameReceived.
            switch (args.CommandType)
            {
                // AdRemoveNodeFromNetwork callback.          
                case (byte)CommandTypes.SerialApiALM:
                case (byte)CommandTypes.SerialApiCreateNewPrimary:
                case (byte)CommandTypes.SerialApiChangeController:
                    {
                        // For these command types the frame layout is: Data[1] holds the status
                        // and Data[2] the node id. On an adding status, Data[3] holds the node
                        // info length, Data[4..6] hold the basic, generic and specific types, and
                        // Data[7] onward hold the command classes.
                        byte nodeId = args.Data[2];

                        NodeStatuses nodeStatus =
                            (NodeStatuses)args.Data[1];

                        // Subscribers are told about every status before the switch below acts on
                        // it, including statuses the switch ignores.
                        if (NodeStatusChanged != null)
                        {
                            NodeStatusChanged(
                              new NodeStatusChangedEventArgs(
                                  args.Data,
                                  nodeId,
                                  (CommandTypes)args.CommandType,
                                  nodeStatus
                                  )
                               );
                        }

                        switch (nodeStatus)
                        {
                            case NodeStatuses.AddingRemovingSlave:
                            case NodeStatuses.AddingRemovingController:
                                // Node details are taken only when the frame carries a node info
                                // block of at least three bytes. Otherwise addedNode keeps
                                // whatever value it held before this frame.
                                if (args.Data.Length >= 4 && args.Data[3] >= 0x03) // node info length >= 3
                                {
                                    // Construct result node.
                                    addedNode = new Device(null);

                                    addedNode.Id = nodeId;
                                    // The callback does not report capability, security or
                                    // reserved bytes, so they are set to zero rather than left
                                    // from an earlier value.
                                    addedNode.Capability = 0;
                                    addedNode.Security = 0;
                                    addedNode.Reserved = 0;
                                    addedNode.Basic = args.Data[4];
                                    addedNode.Generic = args.Data[5];
                                    addedNode.Specific = args.Data[6];

                                    // A slave status marks the node as slave API. A controller
                                    // status clears the flag.
                                    if (nodeStatus == NodeStatuses.AddingRemovingSlave)
                                        addedNode.IsSlaveApi = true;
                                    else
                                        addedNode.IsSlaveApi = false;

                                    // Add further node information.
                                    if (args.Data.Length - 7 > 0)
                                    {
                                        addedNode.SupportedCommandClasses =
                                          new byte[args.Data.Length - 7];

                                        for (int k = 0; k < addedNode.SupportedCommandClasses.Length; k++)
                                        {
                                            addedNode.SupportedCommandClasses[k] = args.Data[k + 7];
                                        }
                                    }
                                }

                                break;

                            case NodeStatuses.Failed:
                                {
                                    // Node added failed.
                                    NodeAddedDelegate naid =
                                      new NodeAddedDelegate(
                                          this.NodeAddedFailed
                                          );

                                    naid.BeginInvoke(
                                      NodeAddedFailedCallback,
                                      true
                                      );
                                }
                                break;

                            case NodeStatuses.Done:
                                {
                                    // Node added done.
                                    if (waitForEvent)
                                    {
                                        waitForEvent = false;

                                        NodeAddedDelegate naid =
                                          new NodeAddedDelegate(
                                              this.NodeAddedDone
                                              );

                                        naid.BeginInvoke(
                                          NodeAddedDoneCallback,
                                          true
                                          );
                                    }
                                }
                                break;

                            case NodeStatuses.ProtocolDone:
                                {
                                    // Node protocol added done.
                                    NodeAddedDelegate naid =
                                      new NodeAddedDelegate(
                                          this.NodeAddedProtocolDone
                                          );

                                    naid.BeginInvoke(
                                      NodeAddedProtocolDoneCallback,
                                      true
                                      );
                                }
                                break;
                        }
                    }
                    break;

                // RemoveNodeFromNetwork callback.
                case (byte)CommandTypes.SerialApiARM:
                    {
                        // For remove callbacks Data[1] is the status. The event is always raised
                        // with node id 0, even when Data[2] carries an id.
                        NodeStatuses nodeStatus = (NodeStatuses)args.Data[1];

                        if (NodeStatusChanged != null)
                        {
                            NodeStatusChanged(
                              new NodeStatusChangedEventArgs(
                                  args.Data,
                                  0,
                                  (CommandTypes)args.CommandType,
                                  nodeStatus
                                  )
                               );
                        }

                        switch (nodeStatus)
                        {
                            case NodeStatuses.LearnReady:
                            case NodeStatuses.NodeFound:
                            case NodeStatuses.AddingRemovingSlave:
                            case NodeStatuses.AddingRemovingController:
                                // Every progress status before Done overwrites removedNode with a
                                // fresh device that carries only the id from Data[2].
                                byte nodeId = args.Data[2];

                                // Construct result node.
                                removedNode = new Device(null);

                                removedNode.Id = nodeId;
                                break;

                            case NodeStatuses.Done:
                                {
                                    // Node removed.
                                    NodeRemovedDelegate nrd =
                                      new NodeRemovedDelegate(
                                          this.NodeRemovedDone
                                          );

                                    nrd.BeginInvoke(
                                      NodeRemovedDoneCallback,
                                      true
                                      );
                                }
                                break;

                            case NodeStatuses.Failed:
                                {
                                    // Node removed failed.
                                    NodeRemovedDelegate nrd =
                                       new NodeRemovedDelegate(
                                           this.NodeRemovedFailed
                                           );

                                    nrd.BeginInvoke(
                                      NodeRemovedFailedCallback,
                                      true
                                      );
                                }
                                break;

                            // ProtocolDone neither sends a request nor releases the wait when
                            // removing.
                            case NodeStatuses.ProtocolDone:
                                // Node protocol removed done.
                                break;
                        }
                    }
                    break;

                // Application controller update.
                case (byte)CommandTypes.CmdApplicationControllerUpdate:
                    {
                        // In this frame the status comes first: Data[0] is the update status and
                        // Data[1] the node id. Node types start at Data[3], and command classes
                        // follow from Data[6].
                        byte nodeId = args.Data[1];

                        // Get which update status has occurred.
                        ApplicationControllerUpdateStatuses nodeUpdateStatus =
                          (ApplicationControllerUpdateStatuses)args.Data[0];

                        // Check what the status is.
                        switch (nodeUpdateStatus)
                        {
                            // Check if this is a later completion.
                            case ApplicationControllerUpdateStatuses.ROUTING_PENDING:
                                // Ignore
                                break;

                            // Wait to inform the command class, that a new node has been added.
                            case ApplicationControllerUpdateStatuses.ADD_DONE:
                                // Construct result node.
                                IDevice device = new Device(null);

                                device.Id = nodeId;

                                // Add node information.
                                if (args.Data.Length >= 6)
                                {
                                    device.Capability = 0;
                                    device.Security = 0;
                                    device.Reserved = 0;
                                    device.Basic = args.Data[3];
                                    device.Generic = args.Data[4];
                                    device.Specific = args.Data[5];

                                    // Add further node information.
                                    if (args.Data.Length - 6 > 0)
                                    {
                                        device.SupportedCommandClasses =
                                          new byte[args.Data.Length - 6];

                                        for (int i = 0; i < device.SupportedCommandClasses.Length; i++)
                                        {
                                            device.SupportedCommandClasses[i] = args.Data[i + 6];
                                        }
                                    }
                                }

                                if (ControllerUpdated != null)
                                {
                                    ControllerUpdated(
                                        new ControllerUpdatedEventArgs(
                                            device,
                                            ApplicationControllerUpdateStatuses.ADD_DONE
                                            )
                                        );
                                }

                                break;

                            // Delete and SUC id updates are reported with a null device, so
                            // handlers must not dereference it.
                            case ApplicationControllerUpdateStatuses.DELETE_DONE:
                                if (ControllerUpdated != null)
                                {
                                    ControllerUpdated(
                                        new ControllerUpdatedEventArgs(
                                            null,
                                            ApplicationControllerUpdateStatuses.DELETE_DONE
                                            )
                                        );
                                }
                                break;

                            case ApplicationControllerUpdateStatuses.SUC_ID:
                                if (ControllerUpdated != null)
                                {
                                    ControllerUpdated(
                                        new ControllerUpdatedEventArgs(
                                            null,
                                            ApplicationControllerUpdateStatuses.SUC_ID
                                            )
                                        );
                                }
                                break;

                            // Node info is stored in requestedNode on every frame of this kind,
                            // whether or not it was requested. Only a pending RequestNodeInfo call
                            // is released by it.
                            case ApplicationControllerUpdateStatuses.NODE_INFO_RECEIVED:
                                {
                                    // Construct requested node.
                                    requestedNode = new Device(null);

                                    // Get requested information.
                                    if (args.Data.Length >= 6)
                                    {
                                        requestedNode.Id = nodeId;
                                        requestedNode.Basic = args.Data[3];
                                        requestedNode.Generic = args.Data[4];
                                        requestedNode.Specific = args.Data[5];
                                        // An empty array is set first, so a frame with no command
                                        // classes gives an empty list rather than a leftover one.
                                        requestedNode.SupportedCommandClasses = new byte[0];

                                        if (args.Data.Length - 6 > 0)
                                        {
                                            requestedNode.SupportedCommandClasses = new byte[args.Data.Length - 6];

                                            for (int i = 0; i < (args.Data.Length - 6); i++)
                                            {
                                                requestedNode.SupportedCommandClasses[i] = args.Data[i + 6];
                                            }
                                        }
                                    }

                                    // The flag is cleared before signalling, so a later node info
                                    // frame does not release a wait it does not belong to.
                                    if (isNodeInfoRequested)
                                    {
                                        isNodeInfoRequested = false;

                                        SetSignalResponseReceived();
                                    }
                                }
                                break;

                            // This status releases the wait without checking isNodeInfoRequested,
                            // and leaves requestedNode as it is.
                            case ApplicationControllerUpdateStatuses.NODE_INFO_REQ_DONE:
                                SetSignalResponseReceived();
                                break;

                            // A failed request nulls requestedNode, so RequestNodeInfo returns
                            // null in this case.
                            case ApplicationControllerUpdateStatuses.NODE_INFO_REQ_FAILED:
                                if (isNodeInfoRequested)
                                {
                                    isNodeInfoRequested = false;

                                    requestedNode = null;

                                    SetSignalResponseReceived();
                                }
                                break;
                        }
                    }
                    break;

                // Request NodeNeighborUpdate
                case (byte)CommandTypes.SerialApiRequestNeighborUpdate:
                    {
                        // Only two-byte frames carry a final status in Data[1]. Status 0x22 maps
                        // to Done and 0x23 to Failed. Any other two-byte status is progress and
                        // keeps the caller waiting.
                        if (args.Data.Length == 2)
                        {
                            if (args.Data[1] == (byte)Pridevex.ZWave.Enums.RequestNeighborUpdateStatuses.RequestNeighborUpdateDone)
                            {
                                mRequestNodeNeighborUpdateResult = 
                                    Pridevex.ZWave.Enums.RequestNeighborUpdateStatuses.RequestNeighborUpdateDone;

                                SetSignalResponseReceived();
                            }

                            if (args.Data[1] == (byte)Pridevex.ZWave.Enums.RequestNeighborUpdateStatuses.RequestNeighborUpdateFailed)
                            {
                                mRequestNodeNeighborUpdateResult = 
                                    Pridevex.ZWave.Enums.RequestNeighborUpdateStatuses.RequestNeighborUpdateFailed;

                                SetSignalResponseReceived();
                            }
                        }
                        else
                        {
                            // A frame of any other length releases the caller without setting a
                            // result. RequestNodeNeighborUpdate then returns the value left from
                            // the previous call.
                            SetSignalResponseReceived();
                        }
                    }
                    break;

                case (byte)CommandTypes.SerialApiSetLearnMode:

                    // SetLearnMode
                    if (args.Data.Length > 2)
                    {
                        // Get node id.
                        byte nodeId = args.Data[2];

                        // Get callback status.
                        learnModeResult = (LearnMode)args.Data[1];

                        if (LearnModeStatusChanged != null)
                        {
                            LearnModeStatusChanged(
                              new LearnModeStatusChangedEventArgs(
                                  args.Data,
                                  nodeId,
                                  (CommandTypes)args.CommandType,
                                  learnModeResult
                                  )
                               );
                        }

                        // Only Failed and Done end a SetLearnMode wait. Every other status just
                        // updates learnModeResult and raises the event.
                        switch (learnModeResult)
                        {
                            // Learn mode failed.
                            case LearnMode.Failed:
                                SetSignalResponseReceived();
                                break;

                            // Learn mode done.
                            case LearnMode.Done:
                                SetSignalResponseReceived();
                                break;
                        }
                    }

                    break;

                // SerialApiSlaveLearnMode
                case (byte)CommandTypes.SerialApiSlaveLearnMode:
                    // Only frames of exactly four bytes are kept, and they are copied whole. A
                    // frame of any other length is dropped and the wait is not released.
                    if (args.Data.Length == 4)
                    {
                        slaveLearnModeResult = new byte[4];

                        Array.Copy(args.Data, slaveLearnModeResult, 4);

                        SetSignalResponseReceived();
                    }
                    
                    break;
                
                // ReplaceFailedNode
                case (byte)CommandTypes.SerialApiReplace:
                    {
                        FailedNodeStatus status;
                        
                        // A frame longer than one byte is a callback, with the status in Data[1]
                        // and the event flag false. A single-byte frame is treated as the direct
                        // response, with the status in Data[0] and the flag true.
                        if (args.Data.Length > 1)
                        {
                            status = (FailedNodeStatus)args.Data[1];

                            if (FailedNodeStatusChanged != null)
                            {
                                FailedNodeStatusChanged(
                                   new FailedNodeStatusChangedEventArgs(
                                       args.Data,
                                       0,
                                       (CommandTypes)args.CommandType,
                                       status,
                                       false
                                       )
                                    );
                            }
                        }
                        else
                        {
                            status = (FailedNodeStatus)args.Data[0];

                            if (FailedNodeStatusChanged != null)
                            {
                                FailedNodeStatusChanged(
                                    new FailedNodeStatusChangedEventArgs(
                                        args.Data,
                                        0,
                                        (CommandTypes)args.CommandType,
                                        status,
                                        true
                                        )
                                    );
                            }
                        }

                        // Only ReplaceFailed and ReplaceDone release ReplaceFailedNode. NotRemoved
                        // and Removed are reported through the event but keep the caller waiting.
                        switch (status)
                        {
                            // Node is not listed as failed.
                            case FailedNodeStatus.FailedNodeNotRemoved:
                                break;
                            
                            // Node replace failed.
                            case FailedNodeStatus.FailedNodeReplaceFailed:
                                SetSignalResponseReceived();
                                break;

                            // Node replace done.
                            case FailedNodeStatus.FailedNodeReplaceDone:
                                SetSignalResponseReceived();
                                break;

                            // Node is listed as failed.
                            case FailedNodeStatus.FailedNodeRemoved:
                                break;
                        }
                    }
                    break;

                // These command types are consumed here on purpose, so their frames are never
                // forwarded as unsolicited.
                case (byte)CommandTypes.SerialApiReplicationSend:
                case (byte)CommandTypes.SerialApiRNI:
                case 0x95:
                    break;

                default:
                    // Everything else is forwarded with the raw frame buffer, not the parsed data.
                    if (UnsolititedFrameReceived != null)
                    {
                        UnsolititedFrameReceived(
                             new UnsolititedFrameReceivedArgs(args.FrameBuffer)
                        );
                    }
                    break;
            }
        }

        /// <summary>
        /// Node removed done.
        /// </summary>
        private void NodeRemovedDone()
        {
            // Sent without a sequence number and without waiting. The callback then releases the
            // RemoveNodeFromNetwork wait.
            SessionLayer.ExecuteNonRequest(
               CommandTypes.SerialApiARM,
               new byte[] { 0x05 }
               );
        }

        /// <summary>
        /// Callback for NodeRemovedDone.
        /// </summary>
        private void NodeRemovedDoneCallback(IAsyncResult asyncResult)
        {
            // AsyncState is always true from the BeginInvoke calls above, so completion alone
            // decides the signal.
            if (asyncResult.IsCompleted &&
                (bool)asyncResult.AsyncState)
            {
                SetSignalResponseReceived();
            }
        }

        /// <summary>
        /// Node removed failed.
        /// </summary>
        private void NodeRemovedFailed()
        {
            SessionLayer.ExecuteNonRequest(
               CommandTypes.SerialApiARM,
               new byte[] { 0x06 }
               );
        }

        /// <summary>
        /// Callback for NodeRemovedFailed.
        /// </summary>
        private void NodeRemovedFailedCallback(IAsyncResult asyncResult)
        {
            if (asyncResult.IsCompleted &&
                (bool)asyncResult.AsyncState)
            {
                SetSignalResponseReceived();
            }
        }

        /// <summary>
        /// Node added done
        /// </summary>
        private void NodeAddedDone()
        {
            // Unlike the other stop requests, this one is sent through ExecuteRequest.
            SessionLayer.ExecuteRequest(
                CommandTypes.SerialApiALM,
                new byte[]
                {
                    0x05
                }
                );
        }

        /// <summary>
        /// Callback for NodeAddedDone.
        /// </summary>
        private void NodeAddedDoneCallback(IAsyncResult asyncResult)
        {
            if (asyncResult.IsCompleted &&
                (bool)asyncResult.AsyncState)
            {
                SetSignalResponseReceived();
            }
        }

        /// <summary>
        /// Node added protocol done.
        /// </summary>
        private void NodeAddedProtocolDone()
        {
            // The only stop request here that carries a sequence number. Its callback does
            // nothing, so it releases no wait.
            SessionLayer.ExecuteNonRequest(
                CommandTypes.SerialApiALM,
                new byte[]
                {
                    0x05, 
                    SessionLayer.SequenceNumber
                }
                );
        }

        /// <summary>
        /// Callback for NodeAddedProtocolDone.
        /// </summary>
        private void NodeAddedProtocolDoneCallback(IAsyncResult asyncResult)
        {
        }

        /// <summary>
        /// Node added failed.
        /// </summary>
        private void NodeAddedFailed()
        {
            // Call inclusion failed.
            SessionLayer.ExecuteNonRequest(
                CommandTypes.SerialApiALM,
                new byte[]
                {
                    0x06
                }
                );
        }

        /// <summary>
        /// Callback for NodeAddedFailed.
        /// </summary>
        private void NodeAddedFailedCallback(IAsyncResult asyncResult)
        {
            if (asyncResult.IsCompleted &&
                (bool)asyncResult.AsyncState)
            {
                // Signal node inclusion done.
                SetSignalResponseReceived();
            }
        }
        
        /// <summary>
        /// This method verifies that the on node is the current node. 
        /// </summary>
        /// <returns></returns>
        public virtual bool VerifyNodeInfo()
        {
            bool retVal = false;
            Memory.GetId();

            foreach (IDevice dev in IncludedNodes)
            {
                // Matches only the list entry that has this controller's own id, the static
                // controller generic type, and a specific type no greater than the PC controller
                // key. The result depends on IncludedNodes having been filled by GetNodes first.
                if (dev.Id == this.Id &&
                    dev.Generic == GenericDevices.Instance.GENERIC_TYPE_STATIC_CONTROLLER.Key &&
                    dev.Specific <= GenericDevices.Instance.GENERIC_TYPE_STATIC_CONTROLLER.FindSpecificByName(
                        GenericDevices.SpecificDeviceTypes.SPECIFIC_TYPE_PC_CONTROLLER).Key)
                {
                    retVal = true;
                    break;
                }
            }

            return retVal;
        }
        
        #endregion

        #region Private class methods

        /// <summary>
        /// These delegates exist so the stop requests can be run through BeginInvoke from the
        /// receive handler.
        /// </summary>
        private delegate void NodeAddedDelegate();
        private delegate void NodeRemovedDelegate();

        #endregion
    }
}
