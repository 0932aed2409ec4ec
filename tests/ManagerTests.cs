/*
 * Covers the manager's life cycle. It loads the four layers by assembly and type name, swaps the
 * frame and session layers at run time, and checks that the new layers carry the traffic. It also
 * checks the connection status events that a device raises when it opens and closes. Each test
 * uses a StandInFixture for the module end and the host port.
 */
using System.Linq;

using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Runtime;
using Xunit;

namespace Pridevex.ZWave.Tests
{
    public class ManagerTests
    {
        [Fact]
        public void InitLoadsTheLayersByNameAndChangeLayerRebindsThem()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                // A second manager is built next to the fixture's own, so that Init can be given
                // explicit layer names and the slave mode.
                ZWaveManager manager = new ZWaveManager();
                int statusChanges = 0;
                manager.StatusChanged += delegate { statusChanges++; };
                manager.Init(
                    "Pridevex.ZWave.SerialPortApplication.dll", "Pridevex.ZWave.SerialPortApplication.ApplicationLayer",
                    "Pridevex.ZWave.SerialPortTransport.dll", "Pridevex.ZWave.SerialPortTransport.TransportLayer",
                    "Pridevex.ZWave.SerialPortSession.dll", "Pridevex.ZWave.SerialPortSession.SessionLayer",
                    "Pridevex.ZWave.SerialPortFrame.dll", "Pridevex.ZWave.SerialPortFrame.FrameLayer",
                    LibraryModes.Slave);
                Assert.Equal(ManagerStatus.Initialized, manager.Status);
                // Init is expected to raise StatusChanged exactly once.
                Assert.Equal(1, statusChanges);
                // LibraryMode is static, so this Init replaces the controller mode set by the
                // fixture's manager for every manager.
                Assert.Equal(LibraryModes.Slave, ZWaveManager.LibraryMode);

                ISessionLayer oldSession = manager.SessionLayer;
                IFrameLayer oldFrame = manager.FrameLayer;
                manager.ChangeLayer(RuntimeManager.Layers.FrameLayer, "Pridevex.ZWave.SerialPortFrame.dll", "Pridevex.ZWave.SerialPortFrame.FrameLayer");
                manager.ChangeLayer(RuntimeManager.Layers.SessionLayer, "Pridevex.ZWave.SerialPortSession.dll", "Pridevex.ZWave.SerialPortSession.SessionLayer");
                // ChangeLayer must create new layer instances, not reuse the loaded ones.
                Assert.NotSame(oldSession, manager.SessionLayer);
                Assert.NotSame(oldFrame, manager.FrameLayer);

                IController controller = fixture.Open(manager.ApplicationLayer.CreateController());
                // The version string is read through the swapped layers, so a correct answer shows
                // the new frame and session layers are wired to the application layer.
                Assert.Equal("02.78", controller.GetVersion().Version);
                controller.Close();
                Assert.Contains(manager.LogDataSource, p => p.Source == "Frame" && p.IsOutgoing);
                // The replaced layers hear nothing: the version answer is logged once by each layer.
                Assert.Single(manager.LogDataSource, p => p.Source == "Frame" && !p.IsOutgoing && p.Data[3] == 0x15);
                Assert.Single(manager.LogDataSource, p => p.Source == "Session" && !p.IsOutgoing && p.Data[3] == 0x15);
            }
        }

        [Fact]
        public void OpenAndCloseRaiseConnectionStatusChanged()
        {
            using (StandInFixture fixture = new StandInFixture())
            {
                IDevice device = fixture.Manager.ApplicationLayer.CreateDevice();
                // A device has three LEDs before it is opened.
                Assert.Equal(3, device.Leds.Count);
                // Indexed by each event's NewStatus value, this counts how often each status is
                // raised.
                int[] seen = new int[4];
                device.ConnectionStatusChanged += delegate(StatusChangedArgs args) { seen[args.NewStatus]++; };
                fixture.Open(device);
                Assert.Equal(ConnectionStatuses.Opened, device.ConnectionStatus);
                device.Close();
                Assert.Equal(ConnectionStatuses.Closed, device.ConnectionStatus);
                // Opening and closing must raise exactly one event each for status values 1 and 2,
                // and none for 0 or 3.
                Assert.Equal(new[] { 0, 1, 1, 0 }, seen);
            }
        }
    }
}
