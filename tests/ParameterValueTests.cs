/*
 * Checks how PayloadValues turns a command's payload bytes into labelled text. Each case picks a
 * command class and a command, feeds raw bytes, and compares the flattened strings. The cases
 * cover plain numbers, byte arrays, bitmasks, bit fields packed into one byte, enumerated and
 * constant values, and variant groups. Values that fall outside a known table are expected to show
 * as hex.
 */
using System.Collections.Generic;
using System.Linq;

using Xunit;

namespace Pridevex.ZWave.Tests
{
    public class ParameterValueTests
    {
        /// <summary>
        /// Looks up the command by name in the given class and parses the payload. It then joins
        /// every parameter's ToStringArray into one list, so a parameter that yields several lines
        /// adds them all in order.
        /// </summary>
        private static List<string> Decode(CommandClasses.CommandClass commandClass, CommandClasses.CommandTypes command, params byte[] payload)
        {
            return new PayloadValues(commandClass, commandClass.FindCommandByName(command), payload)
                .ParametersValues.SelectMany(v => v.ToStringArray()).ToList();
        }

        /// <summary>
        /// Resolves the class by its Types name first, for cases that do not use a
        /// CommandClasses.Instance member.
        /// </summary>
        private static List<string> Decode(CommandClasses.Types type, CommandClasses.CommandTypes command, params byte[] payload)
        {
            return Decode(CommandClasses.FindByName(type), command, payload);
        }

        [Fact]
        public void NumbersArraysAndBitmasks()
        {
            Assert.Equal(new[] { "Value: 63" }, Decode(CommandClasses.Types.COMMAND_CLASS_BASIC, CommandClasses.CommandTypes.BASIC_REPORT, 0x63));
            // An empty payload gives the text N/A for the missing value.
            Assert.Equal(new[] { "Value: N/A" }, Decode(CommandClasses.Types.COMMAND_CLASS_BASIC, CommandClasses.CommandTypes.BASIC_REPORT));
            Assert.Equal(new[] { "Manufacturer ID: 00 86", "Product Type ID: 00 01", "Product ID: 00 5A" },
                Decode(CommandClasses.Types.COMMAND_CLASS_MANUFACTURER_SPECIFIC, CommandClasses.CommandTypes.MANUFACTURER_SPECIFIC_REPORT, 0, 0x86, 0, 1, 0, 0x5A));
            Assert.Equal(new[] { "Pulse Count: 00 00 01 02" }, Decode(CommandClasses.Types.COMMAND_CLASS_METER_PULSE, CommandClasses.CommandTypes.METER_PULSE_REPORT, 0, 0, 1, 2));
            Assert.Equal(new[] { "Seconds: 00 0E 10", "NodeID: 01" }, Decode(CommandClasses.Types.COMMAND_CLASS_WAKE_UP, CommandClasses.CommandTypes.WAKE_UP_INTERVAL_REPORT, 0, 0x0E, 0x10, 1));
            Assert.Equal(new[] { "IP Version: 04", "IP Subnet Address: 7F 00 00 00" },
                Decode(CommandClasses.Types.COMMAND_CLASS_ZIP_ADV_CLIENT, CommandClasses.CommandTypes.COMMAND_ZIP_SUBNET_REQUEST_REPORT, 4, 0x7F, 0, 0, 0));
            // Bitmask bits count from 1: 0x05 sets bits 0 and 2, giving 1 and 3, and 0x01 in the
            // second byte gives 9.
            Assert.Equal(new[] { "Bit Mask: 05 01", "nodes: 001, 003, 009" },
                Decode(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_MODE, CommandClasses.CommandTypes.THERMOSTAT_MODE_SUPPORTED_REPORT, 5, 1));
        }

        [Fact]
        public void StructuredBytes()
        {
            // 0x82 is shown whole as Level, its low three bits give Size 02, and its top bit gives
            // Default True. Size then selects the two value bytes 01 F4.
            Assert.Equal(new[] { "Parameter Number: 07", "Level: 82", "Size: 02", "Default: True", "Configuration Value: 01 F4" },
                Decode(CommandClasses.Types.COMMAND_CLASS_CONFIGURATION, CommandClasses.CommandTypes.CONFIGURATION_SET, 7, 0x82, 0x01, 0xF4));
            // 0x22 is split into Size (low three bits, 2), Scale (bits 3 and 4, 0) and Precision
            // (top three bits, 1), and Size selects the two bytes 00 D2.
            Assert.Equal(new[] { "Level: 01", "Setpoint Type: Heating 1", "Level2: 22", "Size: 02", "Scale: 00", "Precision: 01", "Value: 00 D2" },
                Decode(CommandClasses.Types.COMMAND_CLASS_THERMOSTAT_SETPOINT, CommandClasses.CommandTypes.THERMOSTAT_SETPOINT_REPORT, 1, 0x22, 0, 0xD2));
        }

        [Fact]
        public void EnumeratedConstantAndVariantValues()
        {
            Assert.Equal("Sensor Type: Temperature", Decode(CommandClasses.Types.COMMAND_CLASS_SENSOR_MULTILEVEL, CommandClasses.CommandTypes.SENSOR_MULTILEVEL_REPORT, 1, 0x22, 0, 0xE6)[0]);
            // A sensor type with no entry in the table falls back to its hex value.
            Assert.Equal("Sensor Type: 7F", Decode(CommandClasses.Types.COMMAND_CLASS_SENSOR_MULTILEVEL, CommandClasses.CommandTypes.SENSOR_MULTILEVEL_REPORT, 0x7F, 0x01, 0)[0]);
            // The command class list gives one summary line, then one line per entry. A known
            // class is shown by name, and an unknown one such as 0x99 as hex.
            Assert.Equal(new[] { "Properties1: 01", "End Point: 01", "Dynamic: False", "Generic Device Class: 10", "Specific Device Class: 01", "Command Class: 25 99", "COMMAND_CLASS_SWITCH_BINARY", "99" },
                Decode(CommandClasses.Instance.COMMAND_CLASS_MULTI_CHANNEL_V2, CommandClasses.CommandTypes.MULTI_CHANNEL_CAPABILITY_REPORT, 1, 0x10, 1, 0x25, 0x99));
            Assert.Equal(new[] { "Source Node ID: 02", "Sensor Type: Smoke Alarm", "Sensor State: Alarm", "Seconds: 00 1E" },
                Decode(CommandClasses.Types.COMMAND_CLASS_SENSOR_ALARM, CommandClasses.CommandTypes.SENSOR_ALARM_REPORT, 2, 1, 0xFF, 0, 0x1E));
            Assert.Equal("Sensor State: 42", Decode(CommandClasses.Types.COMMAND_CLASS_SENSOR_ALARM, CommandClasses.CommandTypes.SENSOR_ALARM_REPORT, 2, 1, 0x42, 0, 0)[2]);
            Assert.Equal(new[] { "Value: on/enable" }, Decode(CommandClasses.Types.COMMAND_CLASS_SWITCH_BINARY, CommandClasses.CommandTypes.SWITCH_BINARY_REPORT, 0xFF));
            Assert.Equal(new[] { "Value: 42" }, Decode(CommandClasses.Types.COMMAND_CLASS_SWITCH_BINARY, CommandClasses.CommandTypes.SWITCH_BINARY_REPORT, 0x42));
            // The 0 marker splits the payload: the bytes before it are plain node ids, and the
            // pair after it is a multi-channel node.
            Assert.Equal(new[] { "Grouping Identifier: 01", "Node ID: 02 03", "Marker: 00", "Multi Channel Node: 04 01" },
                Decode(CommandClasses.Instance.COMMAND_CLASS_MULTI_CHANNEL_ASSOCIATION_V2, CommandClasses.CommandTypes.MULTI_CHANNEL_ASSOCIATION_SET, 1, 2, 3, 0, 4, 1));
        }
    }
}
