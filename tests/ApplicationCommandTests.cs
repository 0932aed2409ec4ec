/*
 * Drives a controller and a bridge controller through the fixture, sends application commands to
 * nodes and checks the events raised when the answers come back. Each test subscribes before
 * sending, then blocks on an AutoResetEvent for up to five seconds. Answers arrive asynchronously,
 * so the synchronous return values and the event payloads are checked separately. Decoded
 * parameters are compared as flattened text lines.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Xunit;

namespace Pridevex.ZWave.Tests
{
    public class ApplicationCommandTests
    {
        /// <summary>
        /// Every send in these tests asks for an acknowledgement and allows automatic routing.
        /// </summary>
        private const TransmitOptions Options = TransmitOptions.TransmitOptionAcknowledge | TransmitOptions.TransmitOptionAutoRoute;

        /// <summary>
        /// Flattens each parameter's text lines into one list in order, so a multi-field report
        /// compares as a single sequence.
        /// </summary>
        private static List<string> Lines(IEnumerable<ParameterValue> values)
        {
            return values.SelectMany(v => v.ToStringArray()).ToList();
        }

        [Fact]
        public void NodeAnswersRaiseTheHandlerEventsWithDecodedValues()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                IController controller = fixture.Open(fixture.Manager.ApplicationLayer.CreateController());
                DeviceAppCommandHandlerEventArgs received = null;
                AutoResetEvent raised = new AutoResetEvent(false);
                // Only the last event is kept in received, so the assertions below see the answer
                // to the final send.
                controller.ApplicationCommandHandlerEvent += delegate(DeviceAppCommandHandlerEventArgs e) { received = e; raised.Set(); };
                // The value 0x2A written by command 0x01 must come before the read (0x02), because
                // the report checked below has to carry that value back.
                controller.SendData(2, new byte[] { 0x20, 0x01, 0x2A }, Options);
                controller.SendData(2, new byte[] { 0x20, 0x02 }, Options);
                Assert.True(raised.WaitOne(5000));
                Assert.Equal(2, received.SourceNodeId);
                Assert.Equal(0x20, received.CommandClassKey);
                Assert.Equal(0x03, received.CommandKey);
                Assert.Equal(new[] { "Value: 2A" }, Lines(received.ParameterValues));
            }
        }

        [Fact]
        public void BridgeAndVirtualSlaveFormsAreDecoded()
        {
            // The bridge library is chosen here because the bridge and virtual-slave handler
            // events are expected below.
            using (StandInFixture fixture = new StandInFixture(Libraries.ControllerBridgeLib))
            {
                IBridgeController bridge = fixture.Open(fixture.Manager.ApplicationLayer.CreateBridgeController());
                DeviceAppCommandHandler_BridgeEventArgs bridged = null;
                DeviceAppSlaveCommandHandlerEventArgs slaved = null;
                // Both handlers share one auto-reset signal, so each WaitOne consumes one event
                // before the next send.
                AutoResetEvent raised = new AutoResetEvent(false);
                bridge.ApplicationCommandHandler_BridgeEvent += delegate(DeviceAppCommandHandler_BridgeEventArgs e) { bridged = e; raised.Set(); };
                bridge.ApplicationSlaveCommandHandlerEvent += delegate(DeviceAppSlaveCommandHandlerEventArgs e) { slaved = e; raised.Set(); };

                bridge.SendData(3, new byte[] { 0x20, 0x02 }, Options);
                Assert.True(raised.WaitOne(5000));
                Assert.Equal(3, bridged.SourceNodeId);
                // The bridged event also reports the destination; here it is node 1.
                Assert.Equal(new byte[] { 1 }, bridged.DestNodeIds);
                Assert.Equal(new[] { "Value: 00" }, Lines((List<ParameterValue>)bridged.ParameterValues));

                // The virtual node 20 sends to node 2, and the call's own result is Ok before any
                // answer arrives.
                Assert.Equal(TransmitStatuses.Ok, bridge.SendSlaveData(20, 2, new byte[] { 0x20, 0x02 }, Options));
                Assert.True(raised.WaitOne(5000));
                Assert.Equal(2, slaved.SourceNodeId);
                Assert.Equal(0x03, slaved.CommandKey);
                Assert.Equal(new[] { "Value: 00" }, Lines(slaved.ParameterValues));
            }
        }

        [Fact]
        public void AssociationsAreSetReportedAndRemoved()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                IController controller = fixture.Open(fixture.Manager.ApplicationLayer.CreateController());
                // Reports are stored in arrival order, so index 0, 1 and 2 match the three
                // requests below.
                List<DeviceAppCommandHandlerEventArgs> reports = new List<DeviceAppCommandHandlerEventArgs>();
                AutoResetEvent raised = new AutoResetEvent(false);
                controller.ApplicationCommandHandlerEvent += delegate(DeviceAppCommandHandlerEventArgs e) { reports.Add(e); raised.Set(); };
                IDevice node = controller.GetProtocolInfo(2, false);

                // The synchronous call returns 0; the real count (02) arrives later in the event.
                Assert.Equal(0, controller.Associations.GetGroupings(2));
                Assert.True(raised.WaitOne(5000));
                Assert.Equal(new[] { "Supported Groupings: 02" }, Lines(reports[0].ParameterValues));

                controller.Associations.CreateAssociation(node, 1, new byte[] { 3, 8 }, true);
                // Reading a group returns null at once, and its members come in the next report.
                Assert.Null(controller.Associations.GetAssociations(1, 2));
                Assert.True(raised.WaitOne(5000));
                Assert.Equal(new[] { "Grouping Identifier: 01", "Max Nodes Supported: 05", "Reports to Follow: 00", "Node ID: 03 08" },
                    Lines(reports[1].ParameterValues));
                // Besides its text, the node-list parameter holds the raw node IDs 3 and 8.
                Assert.Equal(new byte[] { 3, 8 }, reports[1].ParameterValues[3].Value);

                controller.Associations.RemoveAssociation(node, 1, new byte[] { 3, 8 }, true);
                controller.Associations.GetAssociations(1, 2);
                Assert.True(raised.WaitOne(5000));
                // Once both nodes are removed, the group's node list prints as N/A.
                Assert.Equal("Node ID: N/A", Lines(reports[2].ParameterValues)[3]);

                // Associating a group on node 16 is expected to throw, unlike node 2.
                Assert.Throws<System.ApplicationException>(() => controller.Associations.CreateAssociation(controller.GetProtocolInfo(16, false), 1, new byte[] { 2 }, false));
            }
        }
    }
}
