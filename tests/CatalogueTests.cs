using System;
using System.Linq;
using System.Reflection;

using Xunit;

namespace Pridevex.ZWave.Tests
{
    public class CatalogueTests
    {
        [Fact]
        public void EverySlotAndCommandIsInTheCatalogue()
        {
            PropertyInfo[] slots = typeof(CommandClasses).GetProperties().Where(p => p.PropertyType == typeof(CommandClasses.CommandClass)).ToArray();
            Assert.Equal(95, slots.Length);
            foreach (PropertyInfo slot in slots)
            {
                CommandClasses.CommandClass commandClass = (CommandClasses.CommandClass)slot.GetValue(CommandClasses.Instance);
                int underscore = slot.Name.LastIndexOf("_V", StringComparison.Ordinal);
                Assert.Equal(underscore > 0 && char.IsDigit(slot.Name[underscore + 2]) ? slot.Name[underscore + 2] - '0' : 1, commandClass.Version);
            }
            Assert.Equal(0x85, CommandClasses.Instance.COMMAND_CLASS_ASSOCIATION_V2.Key);

            foreach (CommandClasses.CommandTypes name in Enum.GetValues(typeof(CommandClasses.CommandTypes)))
                Assert.Contains(slots, s => ((CommandClasses.CommandClass)s.GetValue(CommandClasses.Instance)).FindCommandByName(name) != null);
        }

        [Fact]
        public void FindsClassesAndCommandsByKeyAndName()
        {
            CommandClasses.CommandClass wakeUp = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_WAKE_UP);
            Assert.Equal(0x84, wakeUp.Key);
            Assert.Equal(0x04, wakeUp.FindCommandByName(CommandClasses.CommandTypes.WAKE_UP_INTERVAL_SET).Key);
            Assert.Equal("WAKE_UP_NOTIFICATION", wakeUp.FindCommandByKey(0x07).Name);
            Assert.Null(wakeUp.FindCommandByKey(0x7F));
            Assert.Null(wakeUp.FindCommandByName(CommandClasses.CommandTypes.BASIC_SET));
            Assert.Same(CommandClasses.Instance.COMMAND_CLASS_BASIC, CommandClasses.FindByName((CommandClasses.Types)0x20));
            Assert.Null(CommandClasses.FindByName((CommandClasses.Types)0xFE));
        }

        [Fact]
        public void FrameGeneratorBuildsEachFrame()
        {
            Assert.Equal(new byte[] { 0x86, 0x12, 7, 2, 78, 1, 0 }, FrameGenerator.Zw_VersionReportFrame(7, 2, 78, 1, 0));
            Assert.Equal(new byte[] { 0x84, 0x05 }, FrameGenerator.Zw_WakeUpIntervalGetFrame());
            Assert.Equal(new byte[] { 0x84, 0x04, 0, 0x0E, 0x10, 1 }, FrameGenerator.Zw_WakeUpIntervalSetFrame(0, 0x0E, 0x10, 1));
            Assert.Equal(new byte[] { 0x84, 0x06, 0, 0x0E, 0x10, 1 }, FrameGenerator.Zw_WakeUpIntervalReportFrame(0, 0x0E, 0x10, 1));
            Assert.Equal(new byte[] { 0x84, 0x08 }, FrameGenerator.Zw_WakeUpNoMoreInformationFrame());
            Assert.Equal(new byte[] { 0x84, 0x07 }, FrameGenerator.Zw_WakeUpNotificationFrame());
            Assert.Equal(new byte[] { 0x84, 0x09 }, FrameGenerator.Zw_WakeUpIntervalCapabilitiesGetFrame());
            Assert.Equal(14, FrameGenerator.Zw_WakeUpIntervalCapabilitiesReportFrame(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12).Length);
            Assert.Equal(new byte[] { 0x34, 0x01, 4, 1, 2 }, FrameGenerator.Zw_CommandZipSubnetRequestReportFrame(4, new byte[] { 1, 2 }));
            Assert.Equal(new byte[] { 0x33, 0x01 }, FrameGenerator.Zw_CommandZipSubnetRequestGetFrame());
            Assert.Equal(new byte[] { 0x2F, 0x01, 1, 2, 3 }, FrameGenerator.Zw_CommandZipIpDatagramSegmentFrame(1, new byte[] { 2 }, new byte[] { 3 }));
            Assert.Equal(new byte[] { 0x2E, 0x03 }, FrameGenerator.Zw_CommandZipGatewayGetFrame());
            Assert.Equal(new byte[] { 0x2E, 0x02, 9 }, FrameGenerator.Zw_CommandZipGatewaySetFrame(9));
            Assert.Equal(new byte[] { 0x2E, 0x01, 1, 0 }, FrameGenerator.Zw_CommandZipTunnelStatusFrame(1, 0));
            Assert.Equal(new byte[] { 0x24, 0x03 }, FrameGenerator.Zw_CommandZipGatewayFindFrame());
            Assert.Equal(new byte[] { 0x24, 0x04, 9 }, FrameGenerator.Zw_CommandZipGatewayReportFrame(9));
            Assert.Equal(new byte[] { 0x24, 0x02, 1 }, FrameGenerator.Zw_CommandZipTunnelCloseFrame(1));
            Assert.Equal(new byte[] { 0x24, 0x01, 1, 2, 3 }, FrameGenerator.Zw_CommandZipTunnelCreateFrame(1, 2, new byte[] { 3 }));
            Assert.Equal(new byte[] { 0x23, 0x01, 1, 2, 3 }, FrameGenerator.Zw_CommandZipTunnelDatagramSegmentFrame(1, 2, new byte[] { 3 }));
            byte[] packet = FrameGenerator.Zw_CommandZipPacketFrame(1, 2, 3, 4, 5, 6, 7, 8, 9, new byte[6], new byte[4], 10, 1, 11, new byte[] { 12 }, new byte[] { 0x20, 0x02 });
            Assert.Equal(new byte[] { 0x23, 0x02, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, packet.Take(11).ToArray());
            Assert.Equal(27, packet.Length);
            Assert.Equal(new byte[] { 0x85, 0x05 }, FrameGenerator.Zw_AssociationGroupingsGetFrame());
            Assert.Equal(new byte[] { 0x85, 0x02, 1 }, FrameGenerator.Zw_AssociationGetFrame(1));
            Assert.Equal(new byte[] { 0x85, 0x01, 1, 2, 3 }, FrameGenerator.Zw_AssociationSetFrame(1, new byte[] { 2, 3 }));
            Assert.Equal(new byte[] { 0x85, 0x04, 1, 2 }, FrameGenerator.Zw_AssociationRemoveFrame(1, new byte[] { 2 }));
        }
    }
}
