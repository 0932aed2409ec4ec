using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.SerialPortApplication;
using Pridevex.ZWave.SerialPortFrame;
using Pridevex.ZWave.SerialPortSession;
using Xunit;

namespace Pridevex.ZWave.Tests
{
    public class ControllerTests
    {
        private const TransmitOptions Options = TransmitOptions.TransmitOptionAcknowledge | TransmitOptions.TransmitOptionAutoRoute;

        [Fact]
        public void IdentifiesTheModule()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                IController controller = fixture.Open(fixture.Manager.ApplicationLayer.CreateController());
                Assert.Equal(Libraries.ControllerLib, controller.GetVersion().Library);
                Assert.True(controller.IsSupportedSerialApiCommand((byte)CommandTypes.SerialApiALM, true));
                controller.GetCapabilities();
                Assert.True(controller.IsSupportedSerialApiCommand((byte)CommandTypes.CmdZWaveSendData));
                Assert.False(controller.IsSupportedSerialApiCommand(0x30));
                Assert.Throws<Exception>(() => controller.IsSupportedSerialApiCommand(0x30, true));
                controller.SerialApiInitData();
                Assert.False(controller.IsSlaveApi);
                Assert.Equal(4, controller.ChipType);
                controller.Memory.GetId();
                Assert.Equal(new byte[] { 0xC0, 0xDE, 0x0A, 0x17 }, controller.HomeId);
                Assert.Equal(1, controller.Id);
                controller.GetControllerCapabilities();
                Assert.Equal(ControllerRoles.RealPrimary, controller.NetworkRole);
                controller.GetSUCNodeID();
                Assert.Equal(0, controller.SucNodeId);
            }
        }

        [Fact]
        public void ListsTheNodesWithTheirTypes()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                IController controller = fixture.Open(fixture.Manager.ApplicationLayer.CreateController());
                controller.CommandClassesStore.Load();
                controller.CommandClassesStore.Store(2, 0x25);
                List<IDevice> nodes = controller.GetNodes();
                Assert.Equal(new byte[] { 1, 2, 3, 8, 16 }, nodes.Select(n => n.Id).ToArray());
                IDevice switchNode = nodes[1];
                Assert.Equal(0x10, switchNode.Generic);
                Assert.Equal("Binary Switch", switchNode.Type);
                Assert.True(switchNode.IsListening);
                Assert.Equal(new byte[] { 0x25 }, switchNode.SupportedCommandClasses);
                Assert.Null(nodes[2].SupportedCommandClasses);
                Assert.Equal("Static Controller", nodes[0].Type);
                Assert.Equal("Generic Device:00", controller.GetProtocolInfo(200, false).Type);
            }
        }

        [Fact]
        public void SendsDataAndReportsNoAckForAnAbsentNode()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                IController controller = fixture.Open(fixture.Manager.ApplicationLayer.CreateController());
                byte[] basicSet = { 0x20, 0x01, 0x10 };
                Assert.Equal(TransmitStatuses.Ok, controller.SendData(2, basicSet, Options));
                Assert.Equal(TransmitStatuses.NoAck, controller.SendData(9, basicSet, Options));
                Assert.Equal(TransmitStatuses.Ok, controller.SendDataMeta(2, basicSet, Options));
                Assert.Equal(TransmitStatuses.Ok, controller.SendDataMulti(new List<byte> { 2, 3 }, basicSet, Options));
                Assert.Equal(TransmitStatuses.NoAck, controller.SendDataMulti(new List<byte> { 2, 16 }, basicSet, Options));
                Assert.Equal(TransmitStatuses.Ok, controller.SendDataMR(3, basicSet, Options, new byte[] { 2 }, 5000));
                Assert.Equal(TransmitStatuses.Ok, controller.SendNodeInformation(2, Options));
                Assert.Equal(TransmitStatuses.NoAck, controller.SendNodeInformation(9, Options));
                Assert.Equal(TransmitStatuses.Ok, controller.SendTestFrame(2, PowerLevels.Minus3dBm));
                Assert.Equal(TransmitStatuses.NoAck, controller.SendTestFrame(9, PowerLevels.Normal));
                Assert.Equal(0x10, fixture.Module.Network.Nodes[3].BasicValue);
            }
        }

        [Fact]
        public void AddsRemovesAndHandsOverNodes()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                IController controller = fixture.Open(fixture.Manager.ApplicationLayer.CreateController());
                List<NodeStatuses> statuses = new List<NodeStatuses>();
                controller.NodeStatusChanged += delegate(NodeStatusChangedEventArgs e) { lock (statuses) statuses.Add(e.Status); };

                IDevice added = controller.AddNodeToNetwork();
                Assert.Equal(4, added.Id);
                Assert.Equal(0x10, added.Generic);
                Assert.True(added.IsSlaveApi);
                Assert.Equal(new byte[] { 0x20, 0x25, 0x85 }, added.SupportedCommandClasses);
                lock (statuses) Assert.Equal("LearnReady NodeFound AddingRemovingSlave ProtocolDone Done", string.Join(" ", statuses.Take(5)));

                Assert.Equal(3, controller.RemoveNodeFromNetwork().Id);
                Assert.False(fixture.Module.Network.Nodes.ContainsKey(3));

                controller.CreateNewPrimaryCtrl(CreateNewPrimaryControllerMode.Start);
                Assert.Equal(0x01, fixture.Module.Network.Nodes[3].Basic);
                lock (statuses) Assert.Contains(NodeStatuses.AddingRemovingController, statuses);

                controller.ControllerChange(ControllerChangeMode.Start);
                lock (statuses) Assert.Contains(NodeStatuses.Failed, statuses);

                IDevice none = null;
                Thread waiting = new Thread(() => none = controller.AddNodeToNetworkWide());
                waiting.Start();
                Thread.Sleep(300);
                controller.StopRequest((byte)CommandTypes.SerialApiALM);
                Assert.True(waiting.Join(5000));
                Assert.Null(none);
            }
        }

        [Fact]
        public void RequestsNodeInformation()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                IController controller = fixture.Open(fixture.Manager.ApplicationLayer.CreateController());
                IDevice node = controller.RequestNodeInfo(3);
                Assert.Equal(3, node.Id);
                Assert.Equal(0x11, node.Generic);
                Assert.Equal(new byte[] { 0x20, 0x26, 0x85 }, node.SupportedCommandClasses);
                Assert.Null(controller.RequestNodeInfo(9));
            }
        }

        [Fact]
        public void ShortNodeInformationUpdatesStillReachTheirCallers()
        {
            LayerTests.ScriptedTransport transport = new LayerTests.ScriptedTransport();
            FrameLayer frameLayer = new FrameLayer();
            SessionLayer session = new SessionLayer();
            frameLayer.Init(transport, null);
            session.Init(frameLayer, null);
            session.Open("scripted");
            ApplicationLayer application = new ApplicationLayer();
            application.Init(session);
            IController controller = application.CreateController();
            IDevice added = null;
            controller.ControllerUpdated += delegate(ControllerUpdatedEventArgs e) { added = e.ChangedNode; };

            transport.Receive(Frame(FrameTypes.Request, 0x49, 0x40, 4, 0));
            Assert.True(SpinWait.SpinUntil(() => added != null, 5000));
            Assert.Equal(4, added.Id);

            transport.Answers.Enqueue(FrameLayer.ACK);
            int written = transport.Written.Count;
            IDevice requested = null;
            Thread request = new Thread(() => requested = controller.RequestNodeInfo(3)) { IsBackground = true };
            request.Start();
            Assert.True(SpinWait.SpinUntil(() => transport.Written.Count > written, 5000));
            transport.Receive(Frame(FrameTypes.Response, 0x60, 0x01));
            transport.Receive(Frame(FrameTypes.Request, 0x49, 0x84, 3, 1, 4));
            Assert.True(request.Join(5000));
            Assert.NotNull(requested);
        }

        private static byte[] Frame(FrameTypes type, byte command, params byte[] data)
        {
            DataFrame frame = new DataFrame(type, command);
            frame.AddPayload(data);
            return frame.GetFrameBuffer();
        }

        [Fact]
        public void LearnModeAndDefaultsOnControllerAndSlave()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                IController controller = fixture.Open(fixture.Manager.ApplicationLayer.CreateController());
                List<LearnMode> statuses = new List<LearnMode>();
                controller.LearnModeStatusChanged += delegate(LearnModeStatusChangedEventArgs e) { statuses.Add(e.Status); };
                Assert.Equal(LearnMode.Done, controller.SetLearnMode(true));
                Assert.Equal("Started Done", string.Join(" ", statuses));
                controller.GetNodes();
                controller.SetDefault();
                Assert.Empty(controller.IncludedNodes);
                Assert.Equal(new byte[] { 1 }, controller.GetNodes().Select(n => n.Id).ToArray());
                controller.Close();

                ISlave slave = fixture.Open(fixture.Manager.ApplicationLayer.CreateSlave());
                Assert.Equal(LearnMode.Done, slave.SetLearnMode(true));
                slave.SetDefault();
                Assert.Empty(fixture.Module.Network.Nodes);
            }
        }

        [Fact]
        public void HandlesFailedNodes()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                IController controller = fixture.Open(fixture.Manager.ApplicationLayer.CreateController());
                List<FailedNodeStatus> statuses = new List<FailedNodeStatus>();
                List<ApplicationControllerUpdateStatuses> updates = new List<ApplicationControllerUpdateStatuses>();
                controller.FailedNodeStatusChanged += delegate(FailedNodeStatusChangedEventArgs e) { lock (statuses) statuses.Add(e.Status); };
                controller.ControllerUpdated += delegate(ControllerUpdatedEventArgs e) { lock (updates) updates.Add(e.ChangedStatus); };

                Assert.True(controller.IsFailedNode(16));
                Assert.False(controller.IsFailedNode(2));
                IDevice replaced = controller.ReplaceFailedNode(16);
                Assert.Equal(16, replaced.Id);
                Assert.Equal("NodeOk FailedNodeReplace FailedNodeReplaceDone", string.Join(" ", statuses));
                Assert.False(controller.IsFailedNode(16));
                Assert.Equal(0x10, fixture.Module.Network.Nodes[16].Generic);

                Assert.Equal(FailedNodeStatus.FailedNodeNotRemoved, controller.RemoveFailedNodeID(2));
                fixture.Module.Network.Nodes[8].IsFailed = true;
                Assert.Equal(FailedNodeStatus.FailedNodeRemoved, controller.RemoveFailedNodeID(8));
                Assert.False(fixture.Module.Network.Nodes.ContainsKey(8));
                Assert.True(SpinWait.SpinUntil(() => updates.Count == 2, 5000));
                Assert.Equal("ADD_DONE DELETE_DONE", string.Join(" ", updates));
            }
        }

        [Fact]
        public void ManagesRoutesAndNeighbours()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                IController controller = fixture.Open(fixture.Manager.ApplicationLayer.CreateController());
                Assert.Equal(TransmitStatuses.Ok, controller.AssignReturnRoute(2, 1));
                Assert.Equal(TransmitStatuses.NoAck, controller.AssignReturnRoute(16, 1));
                Assert.Equal(TransmitStatuses.Ok, controller.DeleteReturnRoute(2));
                Assert.Equal(TransmitStatuses.NoAck, controller.AssignSUCReturnRoute(2));
                controller.SetSUCNodeID(2, true, TransmitOptions.TransmitOptionNone, 0);
                Assert.Equal(TransmitStatuses.Ok, controller.AssignSUCReturnRoute(2));
                Assert.Equal(TransmitStatuses.Ok, controller.DeleteSUCReturnRoute(2));

                byte[] neighbours = controller.GetRoutingInfo(2, 0, 0);
                Assert.Equal(new byte[] { 0x85, 0x00 }, neighbours.Take(2).ToArray());
                byte[] line = new byte[29];
                line[0] = 0x01;
                Assert.True(controller.SetRoutingInfo(2, line));
                Assert.Equal(line, controller.GetRoutingInfo(2, 0, 0));

                Assert.Equal(RequestNeighborUpdateStatuses.RequestNeighborUpdateDone, controller.RequestNodeNeighborUpdate(3));
                Assert.Equal(RequestNeighborUpdateStatuses.RequestNeighborUpdateFailed, controller.RequestNodeNeighborUpdate(16));
                Assert.Equal(0x83, controller.RequestNodeNeighborUpdateMR(3, new byte[29])[0]);
                Assert.Equal(RediscoveryNeededReturnValues.Done, controller.RediscoveryNeeded(3));
                Assert.Equal(RequestNetworkUpdateStatuses.Done, controller.RequestNetworkUpdate());
            }
        }

        [Fact]
        public void AssignsTheStaticUpdateController()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                IController controller = fixture.Open(fixture.Manager.ApplicationLayer.CreateController());
                controller.Memory.GetId();
                ApplicationControllerUpdateStatuses update = ApplicationControllerUpdateStatuses.NONE;
                controller.ControllerUpdated += delegate(ControllerUpdatedEventArgs e) { update = e.ChangedStatus; };

                Assert.Equal(TransmitStatuses.NoAck, controller.SendSUCID(2, Options));
                Assert.Equal(SetSucReturnValue.SucSetFailed, controller.SetSUCNodeID(16, true, Options, 0));
                Assert.Equal(SetSucReturnValue.SucSetSucceeded, controller.SetSUCNodeID(2, true, Options, 0));
                Assert.True(SpinWait.SpinUntil(() => update == ApplicationControllerUpdateStatuses.SUC_ID, 5000));
                controller.GetSUCNodeID();
                Assert.Equal(2, controller.SucNodeId);
                Assert.Equal(TransmitStatuses.Ok, controller.SendSUCID(3, Options));

                Assert.Equal(SetSucReturnValue.SucSetSucceeded, controller.SetSUCNodeID(1, true, TransmitOptions.TransmitOptionNone, 0));
                Assert.True(controller.SetSelfAsSUC(true, 0x01));
                Assert.Equal(ControllerRoles.RealPrimary | ControllerRoles.SUC | ControllerRoles.NodeIdServerPresent | ControllerRoles.SIS, controller.NetworkRole);
                Assert.True(controller.EnableSUC(false, 0));
                controller.GetControllerCapabilities();
                Assert.Equal(ControllerRoles.RealPrimary | ControllerRoles.SUC, controller.NetworkRole);
            }
        }

        [Fact]
        public void Replicates()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                IController controller = fixture.Open(fixture.Manager.ApplicationLayer.CreateController());
                Assert.Equal(TransmitStatuses.Ok, controller.ReplicationSend(2, new byte[] { 0x21, 0x31, 1 }, Options));
                Assert.Equal(TransmitStatuses.NoAck, controller.ReplicationSend(9, new byte[] { 0x21, 0x31, 1 }, Options));
                controller.ReplicationReceiveComplete();
                Assert.Contains(fixture.Manager.LogDataSource, p => p.Source == "Frame" && p.IsOutgoing && p.Data[3] == 0x44);
            }
        }
    }
}
