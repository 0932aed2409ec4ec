/*
 * Builds outgoing Z-Wave command frames as byte arrays, with one static method per command of the
 * version, wake-up and ZIP command classes. Each method appends its field bytes to a list in
 * parameter order and skips any null byte-array argument. It then looks up the command class and
 * the command by their symbolic names through CommandClasses. The class key and command key form a
 * two-byte header, which is passed with the payload to FillCmd, and FillCmd's array is returned.
 * The methods keep no state of their own and use only locals.
 */
using System.Collections.Generic;

namespace Pridevex.ZWave
{
    /// <summary>
    /// This class is used for generating basic ZWave cmd frames. 
    /// </summary>
    public partial class FrameGenerator
    {
                /// <summary>
        /// This Command is used to report versions
        /// </summary>
        public static byte[] Zw_VersionReportFrame(byte ZWaveLibraryType, byte ZWaveProtocolVersion, byte ZWaveProtocolSubVersion, byte ApplicationVersion, byte ApplicationSubVersion)
        {
            // Payload bytes are collected in a list so each field can be appended in frame order.
            // For this report that gives five bytes, with the library type first and the
            // application sub-version last.
            List<byte> cmd = new List<byte>();
            // A byte argument always has runtime type byte, so this test passes and the field is
            // always written. Every single-byte check in this class behaves the same way.
            if (ZWaveLibraryType.GetType().Equals(typeof(byte)))
            {
                cmd.Add(ZWaveLibraryType);
            }

            if (ZWaveProtocolVersion.GetType().Equals(typeof(byte)))
            {
                cmd.Add(ZWaveProtocolVersion);
            }

            if (ZWaveProtocolSubVersion.GetType().Equals(typeof(byte)))
            {
                cmd.Add(ZWaveProtocolSubVersion);
            }

            if (ApplicationVersion.GetType().Equals(typeof(byte)))
            {
                cmd.Add(ApplicationVersion);
            }

            if (ApplicationSubVersion.GetType().Equals(typeof(byte)))
            {
                cmd.Add(ApplicationSubVersion);
            }

            // The command class is resolved first because the command is then looked up inside
            // that class object rather than by its name alone.
            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_VERSION);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.VERSION_REPORT);
            // The header array puts the class key before the command key. FillCmd receives the
            // five payload bytes and this header, and its array is returned as the frame.
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// Time interval in seconds between WakeUp notifications
        /// </summary>
        public static byte[] Zw_WakeUpIntervalGetFrame()
        {
            // Get requests carry no fields, so the list stays empty and only the class and command
            // keys reach FillCmd.
            List<byte> cmd = new List<byte>();
        
            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_WAKE_UP);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.WAKE_UP_INTERVAL_GET);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// Time interval in seconds between WakeUp notifications
        /// </summary>
        public static byte[] Zw_WakeUpIntervalReportFrame(byte Seconds1, byte Seconds2, byte Seconds3, byte NodeID)
        {
            // The interval arrives already split into three bytes, written in the order Seconds1,
            // Seconds2, Seconds3, and nothing is reordered or combined here. For example 0x00,
            // 0x0E, 0x10 followed by NodeID 0x01 yields the payload 00 0E 10 01.
            List<byte> cmd = new List<byte>();
            if (Seconds1.GetType().Equals(typeof(byte)))
            {
                cmd.Add(Seconds1);
            }

            if (Seconds2.GetType().Equals(typeof(byte)))
            {
                cmd.Add(Seconds2);
            }

            if (Seconds3.GetType().Equals(typeof(byte)))
            {
                cmd.Add(Seconds3);
            }

            // NodeID always follows the three interval bytes, which gives a fixed four-byte
            // payload.
            if (NodeID.GetType().Equals(typeof(byte)))
            {
                cmd.Add(NodeID);
            }

            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_WAKE_UP);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.WAKE_UP_INTERVAL_REPORT);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// Time interval in seconds between WakeUp notifications
        /// </summary>
        public static byte[] Zw_WakeUpIntervalSetFrame(byte Seconds1, byte Seconds2, byte Seconds3, byte NodeID)
        {
            // Builds the same four-byte layout as the report frame, and only the command key taken
            // from the wake-up class differs. If the field order changes, both methods have to
            // change together.
            List<byte> cmd = new List<byte>();
            if (Seconds1.GetType().Equals(typeof(byte)))
            {
                cmd.Add(Seconds1);
            }

            if (Seconds2.GetType().Equals(typeof(byte)))
            {
                cmd.Add(Seconds2);
            }

            if (Seconds3.GetType().Equals(typeof(byte)))
            {
                cmd.Add(Seconds3);
            }

            if (NodeID.GetType().Equals(typeof(byte)))
            {
                cmd.Add(NodeID);
            }

            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_WAKE_UP);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.WAKE_UP_INTERVAL_SET);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// Idle notification
        /// </summary>
        public static byte[] Zw_WakeUpNoMoreInformationFrame()
        {
            // The payload is empty, so the frame rests only on the wake-up class key and this
            // command's key.
            List<byte> cmd = new List<byte>();
        
            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_WAKE_UP);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.WAKE_UP_NO_MORE_INFORMATION);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// WakeUp notification
        /// </summary>
        public static byte[] Zw_WakeUpNotificationFrame()
        {
            // Same empty-payload shape as the idle notification, with a different command key.
            List<byte> cmd = new List<byte>();
        
            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_WAKE_UP);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.WAKE_UP_NOTIFICATION);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// Time interval in seconds between WakeUp notifications
        /// </summary>
        public static byte[] Zw_WakeUpIntervalCapabilitiesGetFrame()
        {
            // A request with no fields; the matching report below carries the twelve interval
            // bytes.
            List<byte> cmd = new List<byte>();
        
            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_WAKE_UP);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.WAKE_UP_INTERVAL_CAPABILITIES_GET);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// Time interval in seconds between WakeUp notifications
        /// </summary>
        public static byte[] Zw_WakeUpIntervalCapabilitiesReportFrame(byte MinimumWakeUpIntervalSeconds1, byte MinimumWakeUpIntervalSeconds2, byte MinimumWakeUpIntervalSeconds3, byte MaximumWakeUpIntervalSeconds1, byte MaximumWakeUpIntervalSeconds2, byte MaximumWakeUpIntervalSeconds3, byte DefaultWakeUpIntervalSeconds1, byte DefaultWakeUpIntervalSeconds2, byte DefaultWakeUpIntervalSeconds3, byte WakeUpIntervalStepSeconds1, byte WakeUpIntervalStepSeconds2, byte WakeUpIntervalStepSeconds3)
        {
            // Twelve bytes are appended in four groups of three: minimum, maximum, default and
            // step, each group in the order ...1, ...2, ...3. Every parameter has the same type,
            // so swapping two arguments silently moves a value into another group.
            List<byte> cmd = new List<byte>();
            if (MinimumWakeUpIntervalSeconds1.GetType().Equals(typeof(byte)))
            {
                cmd.Add(MinimumWakeUpIntervalSeconds1);
            }

            if (MinimumWakeUpIntervalSeconds2.GetType().Equals(typeof(byte)))
            {
                cmd.Add(MinimumWakeUpIntervalSeconds2);
            }

            if (MinimumWakeUpIntervalSeconds3.GetType().Equals(typeof(byte)))
            {
                cmd.Add(MinimumWakeUpIntervalSeconds3);
            }

            // The second group sits at payload offsets 3 to 5 and holds the maximum interval
            // bytes.
            if (MaximumWakeUpIntervalSeconds1.GetType().Equals(typeof(byte)))
            {
                cmd.Add(MaximumWakeUpIntervalSeconds1);
            }

            if (MaximumWakeUpIntervalSeconds2.GetType().Equals(typeof(byte)))
            {
                cmd.Add(MaximumWakeUpIntervalSeconds2);
            }

            if (MaximumWakeUpIntervalSeconds3.GetType().Equals(typeof(byte)))
            {
                cmd.Add(MaximumWakeUpIntervalSeconds3);
            }

            // The third group, at offsets 6 to 8, holds the default interval bytes.
            if (DefaultWakeUpIntervalSeconds1.GetType().Equals(typeof(byte)))
            {
                cmd.Add(DefaultWakeUpIntervalSeconds1);
            }

            if (DefaultWakeUpIntervalSeconds2.GetType().Equals(typeof(byte)))
            {
                cmd.Add(DefaultWakeUpIntervalSeconds2);
            }

            if (DefaultWakeUpIntervalSeconds3.GetType().Equals(typeof(byte)))
            {
                cmd.Add(DefaultWakeUpIntervalSeconds3);
            }

            // The last group, at offsets 9 to 11, holds the step interval bytes.
            if (WakeUpIntervalStepSeconds1.GetType().Equals(typeof(byte)))
            {
                cmd.Add(WakeUpIntervalStepSeconds1);
            }

            if (WakeUpIntervalStepSeconds2.GetType().Equals(typeof(byte)))
            {
                cmd.Add(WakeUpIntervalStepSeconds2);
            }

            if (WakeUpIntervalStepSeconds3.GetType().Equals(typeof(byte)))
            {
                cmd.Add(WakeUpIntervalStepSeconds3);
            }

            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_WAKE_UP);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.WAKE_UP_INTERVAL_CAPABILITIES_REPORT);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// Builds a subnet request report from a version byte followed by the whole address array.
        /// The address length is not checked, so the payload is one byte plus however many bytes
        /// the caller supplies, for example 1 + 16 = 17 bytes for a 16-byte array.
        /// </summary>
        public static byte[] Zw_CommandZipSubnetRequestReportFrame(byte IPVersion, byte[] IPSubnetAddress)
        {
            List<byte> cmd = new List<byte>();
            if (IPVersion.GetType().Equals(typeof(byte)))
            {
                cmd.Add(IPVersion);
            }

            // A null address array adds nothing, which leaves a one-byte payload holding only
            // IPVersion.
            if ((IPSubnetAddress != null) && (IPSubnetAddress.GetType().Equals(typeof(byte[]))))
            {
                cmd.AddRange(IPSubnetAddress);
            }


            // The report is looked up under the advanced client class, while the matching get
            // below uses the advanced server class, so the two frames carry different class keys.
            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ZIP_ADV_CLIENT);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_ZIP_SUBNET_REQUEST_REPORT);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// An empty-payload request whose header comes from the advanced server class.
        /// </summary>
        public static byte[] Zw_CommandZipSubnetRequestGetFrame()
        {
            List<byte> cmd = new List<byte>();
        
            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ZIP_ADV_SERVER);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_ZIP_SUBNET_REQUEST_GET);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// Frames one IP datagram segment as a properties byte, then the compression-control bytes,
        /// then the payload bytes. The two arrays are joined with no length or separator between
        /// them, so the frame itself does not record where one ends.
        /// </summary>
        public static byte[] Zw_CommandZipIpDatagramSegmentFrame(byte Properties1, byte[] IPHeaderCompressionControl, byte[] Payload)
        {
            List<byte> cmd = new List<byte>();
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                cmd.Add(Properties1);
            }

            // Each array is optional and null skips it, so passing null for the control array
            // places the payload directly after Properties1.
            if ((IPHeaderCompressionControl != null) && (IPHeaderCompressionControl.GetType().Equals(typeof(byte[]))))
            {
                cmd.AddRange(IPHeaderCompressionControl);
            }


            if ((Payload != null) && (Payload.GetType().Equals(typeof(byte[]))))
            {
                cmd.AddRange(Payload);
            }


            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ZIP_ADV_SERVICES);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_ZIP_IP_DATAGRAM_SEGMENT);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// An empty-payload gateway request; this method and the next two share the ZIP client
        /// class.
        /// </summary>
        public static byte[] Zw_CommandZipGatewayGetFrame()
        {
            List<byte> cmd = new List<byte>();
        
            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ZIP_CLIENT);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_ZIP_GATEWAY_GET);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// The payload is a single byte holding the gateway node id.
        /// </summary>
        public static byte[] Zw_CommandZipGatewaySetFrame(byte GatewayNodeID)
        {
            List<byte> cmd = new List<byte>();
            if (GatewayNodeID.GetType().Equals(typeof(byte)))
            {
                cmd.Add(GatewayNodeID);
            }


            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ZIP_CLIENT);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_ZIP_GATEWAY_SET);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// A two-byte payload, Handle first and then Status.
        /// </summary>
        public static byte[] Zw_CommandZipTunnelStatusFrame(byte Handle, byte Status)
        {
            List<byte> cmd = new List<byte>();
            if (Handle.GetType().Equals(typeof(byte)))
            {
                cmd.Add(Handle);
            }


            if (Status.GetType().Equals(typeof(byte)))
            {
                cmd.Add(Status);
            }


            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ZIP_CLIENT);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_ZIP_TUNNEL_STATUS);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// An empty-payload request under the ZIP server class, which also keys the report, close
        /// and create frames below.
        /// </summary>
        public static byte[] Zw_CommandZipGatewayFindFrame()
        {
            List<byte> cmd = new List<byte>();
        
            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ZIP_SERVER);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_ZIP_GATEWAY_FIND);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// Same one-byte layout as the gateway set frame, but keyed by the server class and the
        /// report command.
        /// </summary>
        public static byte[] Zw_CommandZipGatewayReportFrame(byte GatewayNodeID)
        {
            List<byte> cmd = new List<byte>();
            if (GatewayNodeID.GetType().Equals(typeof(byte)))
            {
                cmd.Add(GatewayNodeID);
            }


            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ZIP_SERVER);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_ZIP_GATEWAY_REPORT);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// A one-byte payload naming the tunnel Handle.
        /// </summary>
        public static byte[] Zw_CommandZipTunnelCloseFrame(byte Handle)
        {
            List<byte> cmd = new List<byte>();
            if (Handle.GetType().Equals(typeof(byte)))
            {
                cmd.Add(Handle);
            }


            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ZIP_SERVER);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_ZIP_TUNNEL_CLOSE);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// The payload is TunnelType, then Properties1, then the destination address bytes; a null
        /// address yields a two-byte payload.
        /// </summary>
        public static byte[] Zw_CommandZipTunnelCreateFrame(byte TunnelType, byte Properties1, byte[] IPDestinationAddress)
        {
            List<byte> cmd = new List<byte>();
            if (TunnelType.GetType().Equals(typeof(byte)))
            {
                cmd.Add(TunnelType);
            }


            if (Properties1.GetType().Equals(typeof(byte)))
            {
                cmd.Add(Properties1);
            }


            if ((IPDestinationAddress != null) && (IPDestinationAddress.GetType().Equals(typeof(byte[]))))
            {
                cmd.AddRange(IPDestinationAddress);
            }


            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ZIP_SERVER);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_ZIP_TUNNEL_CREATE);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// Builds the largest frame here from twelve single bytes and four variable arrays,
        /// appended strictly in parameter order. Null arrays are skipped entirely, so later fields
        /// shift left rather than leaving a gap. For example, a caller omitting
        /// ZIPGatewayMACAddress puts CustomerID straight after the destination node id.
        /// </summary>
        public static byte[] Zw_CommandZipPacketFrame(byte Properties1, byte Properties2, byte SeqNo, byte ZWaveHomeID1, byte ZWaveHomeID2, byte ZWaveHomeID3, byte ZWaveHomeID4, byte ZWaveSourceNodeID, byte ZWaveDestinationNodeID, byte[] ZIPGatewayMACAddress, byte[] CustomerID, byte WebKeepAliveDelay, byte HeaderExtensionSize, byte HeaderExtensionVersion, byte[] HeaderExtension, byte[] ZWaveCommand)
        {
            List<byte> cmd = new List<byte>();
            if (Properties1.GetType().Equals(typeof(byte)))
            {
                cmd.Add(Properties1);
            }


            if (Properties2.GetType().Equals(typeof(byte)))
            {
                cmd.Add(Properties2);
            }


            if (SeqNo.GetType().Equals(typeof(byte)))
            {
                cmd.Add(SeqNo);
            }


            // The four home id bytes go out in argument order, ZWaveHomeID1 first, with no byte
            // swapping.
            if (ZWaveHomeID1.GetType().Equals(typeof(byte)))
            {
                cmd.Add(ZWaveHomeID1);
            }


            if (ZWaveHomeID2.GetType().Equals(typeof(byte)))
            {
                cmd.Add(ZWaveHomeID2);
            }


            if (ZWaveHomeID3.GetType().Equals(typeof(byte)))
            {
                cmd.Add(ZWaveHomeID3);
            }


            if (ZWaveHomeID4.GetType().Equals(typeof(byte)))
            {
                cmd.Add(ZWaveHomeID4);
            }


            if (ZWaveSourceNodeID.GetType().Equals(typeof(byte)))
            {
                cmd.Add(ZWaveSourceNodeID);
            }


            if (ZWaveDestinationNodeID.GetType().Equals(typeof(byte)))
            {
                cmd.Add(ZWaveDestinationNodeID);
            }


            if ((ZIPGatewayMACAddress != null) && (ZIPGatewayMACAddress.GetType().Equals(typeof(byte[]))))
            {
                cmd.AddRange(ZIPGatewayMACAddress);
            }


            if ((CustomerID != null) && (CustomerID.GetType().Equals(typeof(byte[]))))
            {
                cmd.AddRange(CustomerID);
            }


            // WebKeepAliveDelay comes after both arrays, so its offset depends on their lengths.
            // With a 6-byte MAC and a 4-byte customer id it sits at payload offset 9 + 6 + 4 = 19.
            if (WebKeepAliveDelay.GetType().Equals(typeof(byte)))
            {
                cmd.Add(WebKeepAliveDelay);
            }


            // HeaderExtensionSize is written as given and is not computed from
            // HeaderExtension.Length, so the caller has to keep the two consistent.
            if (HeaderExtensionSize.GetType().Equals(typeof(byte)))
            {
                cmd.Add(HeaderExtensionSize);
            }


            if (HeaderExtensionVersion.GetType().Equals(typeof(byte)))
            {
                cmd.Add(HeaderExtensionVersion);
            }


            if ((HeaderExtension != null) && (HeaderExtension.GetType().Equals(typeof(byte[]))))
            {
                cmd.AddRange(HeaderExtension);
            }


            // The embedded ZWaveCommand bytes come last, after the header extension.
            if ((ZWaveCommand != null) && (ZWaveCommand.GetType().Equals(typeof(byte[]))))
            {
                cmd.AddRange(ZWaveCommand);
            }


            // Looked up under the ZIP services class, which the tunnel datagram segment frame
            // below also uses.
            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ZIP_SERVICES);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_ZIP_PACKET);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


        /// <summary>
        /// The payload is Handle, then Properties1, then the payload bytes; a null Payload array
        /// leaves a two-byte payload.
        /// </summary>
        public static byte[] Zw_CommandZipTunnelDatagramSegmentFrame(byte Handle, byte Properties1, byte[] Payload)
        {
            List<byte> cmd = new List<byte>();
            if (Handle.GetType().Equals(typeof(byte)))
            {
                cmd.Add(Handle);
            }


            if (Properties1.GetType().Equals(typeof(byte)))
            {
                cmd.Add(Properties1);
            }


            if ((Payload != null) && (Payload.GetType().Equals(typeof(byte[]))))
            {
                cmd.AddRange(Payload);
            }


            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ZIP_SERVICES);
            CommandClasses.Command cCmd = cClass.FindCommandByName(CommandClasses.CommandTypes.COMMAND_ZIP_TUNNEL_DATAGRAM_SEGMENT);
            return FillCmd(cmd.ToArray(), new byte[] { cClass.Key, cCmd.Key });
        }


    }
}
