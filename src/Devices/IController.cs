namespace Pridevex.ZWave.Devices
{
    using System.Collections.Generic;
    using Pridevex.ZWave.Enums;
    using Pridevex.ZWave.Events;

    /// <summary>
    /// Every controller is also an IDevice, so the device send, learn and reset calls apply to it
    /// as well.
    /// </summary>
    public interface IController: IDevice
    {
        event UnsolititedFrameReceivedEventHandler UnsolititedFrameReceived;

        event ControllerUpdatedEventHandler ControllerUpdated;

        event NodeStatusChangedEventHandler NodeStatusChanged;

        event FailedNodeStatusChangedEventHandler FailedNodeStatusChanged;

        event LearnModeStatusChangedEventHandler LearnModeStatusChanged;

        byte SucNodeId { get; set; }

        /// <summary>
        /// Settable and mutable. Replacing the list leaves any other holder of the old reference
        /// with the old contents.
        /// </summary>
        List<IDevice> IncludedNodes { get; set; }

        IAssociation Associations { get; set; }

        ICommandClassesStore CommandClassesStore { get; set; }

        
        /// <summary>
        /// Read-only, unlike SucNodeId, so the role cannot be assigned through this interface.
        /// </summary>
        ControllerRoles NetworkRole { get; }


        /// <summary>
        /// Calls the AddNodeToNetwork method with the standard mode.
        /// </summary>
        /// <returns>
        /// The device. 
        /// </returns>
        IDevice AddNodeToNetwork();

        /// <summary>
        /// Calls the AddNodeToNetwork method with an optional mode.
        /// </summary>
        /// <param name="mode">The mode to be used for inclusion.</param>
        /// <returns></returns>
        IDevice AddNodeToNetwork(Mode mode);
        /// <summary>
        /// Unlike AddNodeToNetwork(Mode), this takes no mode. The add, remove and request calls
        /// each return an IDevice.
        /// </summary>
        IDevice AddNodeToNetworkWide();

        IDevice RemoveNodeFromNetwork();

        IDevice RequestNodeInfo(byte nodeId);


        /// <summary>
        /// ControllerChangeMode shares its numbers with CreateNewPrimaryControllerMode, but they
        /// are distinct types and need a cast to swap.
        /// </summary>
        void ControllerChange(ControllerChangeMode controllerChangeMode);

        /// <summary>
        /// commandType is a raw byte, not an enum, so the signature accepts any value from 0 to
        /// 255.
        /// </summary>
        void StopRequest(byte commandType);

        /// <summary>
        /// This method and IsPrimaryController, GetNeighborCount, AreNodesNeighbours and
        /// GetSUCNodeID return void, so no result can be read from the call itself.
        /// </summary>
        void GetControllerCapabilities();

        /// <summary>
        /// The ReplicationSend method is used to include a new node in the network; from the next node in the Z-Wave protocol.
        /// Controller executes the ReplicationSend task: - the controller wants to send (replicate) a data frame to another node in the network.
        /// This command is used with controllers that implement the Include Replicate function.
        /// The new controller will be included by the current primary controller.
        /// This function should be used after the AddNodeToNetwork is used.
        /// </summary>
        /// <param name="destNodeID">Destination node ID</param>
        /// <param name="pData">Data to send.</param>
        /// <param name="txOptions">Transport options specifications</param>
        /// <returns><see cref="TransmitStatuses"/> Transmit status.</returns>
        TransmitStatuses ReplicationSend(byte destNodeID, byte[] pData, TransmitOptions txOptions);

        /// <summary>
        /// The CreateNewPrimaryCtrl method is used to transfer the current primary controller role to another controller.
        /// Please note that this method is only avalible for a Z-Wave controller with a real Primary Controller
        /// capability and which is currently a Primary Controller of its network.
        /// Upon a successful transfer of role to a new primary, the current power down, change its capabilities and perform a
        /// reset itself.
        /// </summary>
        /// <param name="mode">The mode of the operation.</param>
        /// <exception cref="System.NotSupportedException">Thrown if the method is not supported on the current primary controller.</exception>
        void CreateNewPrimaryCtrl(CreateNewPrimaryControllerMode mode);

        /// <summary>
        /// This function is used to terminate an active Replication process.
        /// Should be used once CreateNewPrimaryCtrl has been used to stop controller's wait for a secondary controller.
        /// </summary>
        void ReplicationReceiveComplete();

        /// <summary>
        /// Route calls report the outcome as a TransmitStatuses value.
        /// </summary>
        TransmitStatuses AssignReturnRoute(byte srcNodeId, byte destNodeId);
        TransmitStatuses DeleteReturnRoute(byte srcNodeId);
        /// <summary>
        /// Removal returns one of the FailedNodeStatus values. IsFailedNode only tests the node,
        /// and ReplaceFailedNode returns an IDevice.
        /// </summary>
        FailedNodeStatus RemoveFailedNodeID(byte nodeId);
        bool IsFailedNode(byte nodeId);
        void IsPrimaryController();
        IDevice ReplaceFailedNode(byte nodeId);
        void GetNeighborCount();
        void AreNodesNeighbours();
        /// <summary>
        /// Returns a status enum for one node, whereas the MR variant below returns raw bytes.
        /// </summary>
        RequestNeighborUpdateStatuses RequestNodeNeighborUpdate(byte nodeId);
        /// <summary>
        /// Ask the controller to discover changes in neighbors information of multiple nodes. 
        /// NODE_MASK_BITMASK_SIZE bytes follow, where nth byte only has its nth least significant bit set to nS1_mask..
        /// This command is similar to ZW_RequestNetworkUpdate, but can be performed on multiple nodes at once,
        /// and returns data frames.
        /// </summary>
        /// <param name="nodeId">The nodeId of the node to be discovered.</param>
        /// <param name="nodeMask">BITMASK_SIZE bytes follow, where nth byte only has its nth least significant bit set to nS1_mask.</param>
        /// <returns>The transmit/route details.</returns>
        byte[] RequestNodeNeighborUpdateMR(byte nodeId, byte[] nodeMask);
        /// <summary>
        /// removeBad and removeNonReps are bytes, not bools, so callers pass numeric values.
        /// </summary>
        byte[] GetRoutingInfo(byte nodeId, byte removeBad, byte removeNonReps);
        void GetSUCNodeID();
        /// <summary>
        /// Unlike SetSelfAsSUC and EnableSUC, which return bool, this targets a node by ID, takes
        /// transmit options and returns SetSucReturnValue.
        /// </summary>
        SetSucReturnValue SetSUCNodeID(byte nodeId, bool sucState, TransmitOptions txOptions, byte capabilities);
        TransmitStatuses SendSUCID(byte nodeId, TransmitOptions txOptions);
        TransmitStatuses AssignSUCReturnRoute(byte srcNodeId);
        TransmitStatuses DeleteSUCReturnRoute(byte nodeId);
        IDevice GetProtocolInfo(byte nodeId, bool checkIfVirtual);
        bool IsVirtualNode(byte nodeId);
        List<IDevice> GetNodes();
        bool SetSelfAsSUC(bool sucState, byte capabilities);
        bool EnableSUC(bool enable, byte capabilities);
        bool VerifyNodeInfo();
        bool SetRoutingInfo(byte nodeId, byte[] nodeMask);
    } 
}
