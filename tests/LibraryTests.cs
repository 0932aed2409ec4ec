/*
 * Exercises the bridge, installer and device calls of the application layer against the module at
 * the far end of a StandInFixture pty pair. Each test builds its own fixture, so each one starts
 * from a fresh module and manager. A test opens a device made by the fixture's manager and calls
 * it. It then checks the returned values, the module's recorded state, or the outgoing frames in
 * the manager's log.
 */
using System.Linq;

using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Exceptions;
using Xunit;

namespace Pridevex.ZWave.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Every send in these tests asks for an acknowledged transmission, so the statuses
        /// asserted below come from that mode.
        /// </summary>
        private const TransmitOptions Options = TransmitOptions.TransmitOptionAcknowledge;

        [Fact]
        public void BridgeDrivesItsVirtualNodes()
        {
            // The fixture's module runs the bridge library, which the bridge calls need.
            using (StandInFixture fixture = new StandInFixture(Libraries.ControllerBridgeLib))
            {
                IBridgeController bridge = fixture.Open(fixture.Manager.ApplicationLayer.CreateBridgeController());
                bridge.GetVersion();
                Assert.True(bridge.GetNodes().Single(n => n.Id == 20).IsVirtual);
                Assert.True(bridge.IsVirtualNode(20));
                Assert.False(bridge.IsVirtualNode(2));
                // Data sent from virtual node 20 to node 9 is expected to come back NoAck.
                Assert.Equal(TransmitStatuses.NoAck, bridge.SendSlaveData(20, 9, new byte[] { 0x20, 0x02 }, Options));
                // Node information from a virtual node is expected to succeed, while the same call
                // from node 2, which is not virtual, is expected to get NoAck.
                Assert.Equal(TransmitStatuses.Ok, bridge.SendSlaveNodeInformation(20, 2, Options));
                Assert.Equal(TransmitStatuses.NoAck, bridge.SendSlaveNodeInformation(2, 3, Options));

                // Adding a virtual node through learn mode returns four bytes, and the last one
                // holds the new node's id: here node 4, which then shows up in the virtual node
                // bitmask.
                byte[] added = bridge.SetSlaveLearnMode(0, SlaveLearnMode.VirtualSlaveLearnModeAdd);
                Assert.Equal(4, added.Length);
                Assert.Equal(4, added[3]);
                Assert.True(bridge.GetVirtualNodes().Get(4));
                Assert.Equal(new byte[] { 1 }, bridge.SetSlaveLearnMode(4, SlaveLearnMode.VirtualSlaveLearnModeEnable));
                // Removing node 4 through learn mode must clear its bit again, which the next line
                // checks.
                bridge.SetSlaveLearnMode(4, SlaveLearnMode.VirtualSlaveLearnModeRemove);
                Assert.False(bridge.GetVirtualNodes().Get(4));

                bridge.SetSlaveNodeInformation(20, 1, 0x10, 0x01, new byte[] { 0x20 });
                bridge.SendSlaveNodeInformation(20, true, 0x10, 0x01, new byte[] { 0x20 });
                // Counts the outgoing frames whose fourth byte is 0xA0, and expects exactly two of
                // them after the two calls above.
                Assert.Equal(2, fixture.Manager.LogDataSource.Count(p => p.Source == "Frame" && p.IsOutgoing && p.Data.Length > 3 && p.Data[3] == 0xA0));
            }
        }

        [Fact]
        public void InstallerStoresNodesAndHomeId()
        {
            using (StandInFixture fixture = new StandInFixture(Libraries.InstallerLib))
            {
                // The module runs the installer library here, so the installer-only calls are
                // answered.
                IInstallerController installer = fixture.Open(fixture.Manager.ApplicationLayer.CreateInstallerController());
                Assert.True(installer.StoreNodeInfo(30, 0xD3, 0x1C, 0, 0x04, 0x10, 0x01));
                // The fifth argument of StoreNodeInfo, 0x10, must come back as the generic class
                // of node 30.
                Assert.Equal(0x10, installer.GetProtocolInfo(30, false).Generic);
                installer.StoreHomeID(new byte[] { 1, 2, 3, 4 }, 5);
                // Right after StoreHomeID, the node info is not yet verified; it only passes after
                // GetNodes has run.
                Assert.False(installer.VerifyNodeInfo());
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, installer.HomeId);
                Assert.Equal(5, installer.Id);
                installer.GetNodes();
                Assert.True(installer.VerifyNodeInfo());
            }
        }

        [Fact]
        public void ProgramsTheChip()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                IDevice device = fixture.Open(fixture.Manager.ApplicationLayer.CreateDevice());
                Assert.True(device.SetProgrammingMode(true));
                Assert.Equal(1, device.SyncCount);
                device.ReadSignatureBits();
                Assert.Equal(4, device.ChipType);
                Assert.Equal(256, device.Flash.Pages.Count);
                Assert.Equal(256, Constants.BYTES_IN_PAGE);
                // The lock bits read 0xFF at first and must read back as 0x3F once 0x3F has been
                // written.
                Assert.Equal(0xFF, device.ReadLockBits());
                Assert.True(device.WriteLockBits(0x3F));
                Assert.Equal(0x3F, device.ReadLockBits());
                Assert.True(device.SetWriteCycleTime());
                Assert.True(device.SetMode(WorkingModes.Development));
                Assert.True(device.SetMode(WorkingModes.ExecuteOutOfSram));
                Assert.True(device.SetBootLoaderMode(true));
                Assert.True(device.SetBootLoaderMode(false));
                int version, revision;
                Assert.True(device.GetCurrentFirmwareVersion(out version, out revision));
                Assert.Equal(78, revision);
                // The check runs against the module's own flash, not the device's copy, so a full
                // erase must really leave every byte at 0xFF.
                device.EraseChip(false);
                Assert.All(fixture.Module.Network.Flash, b => Assert.Equal(0xFF, b));
                Assert.True(device.SetProgrammingMode(false));
                Assert.Equal(2, device.SyncCount);
            }
        }

        [Fact]
        public void SetsTheModuleUp()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                IDevice device = fixture.Open(fixture.Manager.ApplicationLayer.CreateDevice());
                // Asking for 8 random numbers gives an array of 10 bytes, and asking for 33 is
                // expected to throw ApplicationLayerException.
                Assert.Equal(10, device.GetRandomNumber(8).Length);
                Assert.Throws<ApplicationLayerException>(() => device.GetRandomNumber(33));
                Assert.True(device.SetRFReceiveMode(1));
                // SerialApiSetTimeouts returns the timeouts that were in force before the call:
                // the first call returns 15, 10, and the second returns the 20, 12 just set.
                Assert.Equal(new byte[] { 15, 10 }, device.SerialApiSetTimeouts(20, 12));
                Assert.Equal(new byte[] { 20, 12 }, device.SerialApiSetTimeouts(15, 10));
                device.SetSleepMode(SleepMode.WakeUpTimer, 1);
                device.SetNodeInformation(true, 0x02, 0x01, new byte[] { 0x20, 0x86 });
                device.Leds.GetByType(LedTypes.Busy).SetState(true);
                // Matches the whole outgoing frame as hex text, so any change in how
                // SetNodeInformation lays out its arguments makes this fail.
                Assert.Contains(fixture.Manager.LogDataSource, p => p.Source == "Frame" && p.IsOutgoing && Tools.ToHexString(p.Data) == "01 09 00 03 01 02 01 02 20 86 53");
                // Polls for up to 5000 ms rather than checking once, so the LED state may reach
                // the module after SetState returns.
                Assert.True(System.Threading.SpinWait.SpinUntil(() => fixture.Module.Network.Leds.ContainsKey((byte)LedTypes.Busy), 5000));
                Assert.True(fixture.Module.Network.Leds[(byte)LedTypes.Busy]);
            }
        }
    }
}
