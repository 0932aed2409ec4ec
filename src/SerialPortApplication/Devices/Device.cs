using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Exceptions;
using Pridevex.ZWave.Events;
using Pridevex.Framework;

using Pridevex.ZWave.Devices;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    /// <summary>
    /// Application Layer Device base class.
    /// </summary>
    public class Device : IDevice, IDisposable, IComparable<IDevice>, IEquatable<IDevice>
    {
        /// <summary>
        /// 180,000 ms, used by SendDataMulti, SendTestFrame and RequestNetworkUpdate; SendData uses
        /// the session layer's own RequestTimeout instead.
        /// </summary>
        protected const int TIMEOUT = 180 * 1000;

        public event StatusChangedEventHandler ConnectionStatusChanged;
        public event DeviceAppCommandHandlerEventHandler ApplicationCommandHandlerEvent;
        public event DeviceAppSlaveCommandHandlerEventHandler ApplicationSlaveCommandHandlerEvent;
        public event DeviceAppCommandHandler_BridgeEventHandler ApplicationCommandHandler_BridgeEvent;

        /// <summary>
        /// The Serial API given in the constructor
        /// </summary>
        public ISessionLayer SessionLayer { get { return mSessionLayer; } }

        ISessionLayer mSessionLayer;

        byte mId;
        byte[] mHomeId;
        byte mChipType, mChipRevision, mSerialApiVersion;
        string mSerialPort;
        VersionInfo mVersion = new VersionInfo();
        NodeBitmask mNodeBitmask = new NodeBitmask();

        IDeviceFlash mFlash;
        IDeviceTimer mTimer;
        IDeviceMemory mMemory;
        DeviceLedCollection mLeds;
        ConnectionStatuses mConnectionStatus;

        bool mIsSlaveApi, mIsVirtual, mIsFailed;
        byte mCapability, mSecurity, mReserved;
        byte mBasic, mGeneric, mSpecific;
        byte[] mSupportedCommandClasses;
        byte mSyncCount;

        #region IDevice Members

        /// <summary>
        /// Constructor.  Creates a device object with the given underlying Session Layer connection.
        /// </summary>
        /// <param name="sessionLayer">Session layer object providing the device connectivity.</param>
        public Device(ISessionLayer sessionLayer)
        {
            mSessionLayer = sessionLayer;
            // A null session layer is allowed here, but Open, Close and every request then throw.
            if (mSessionLayer != null)
            {
                mSessionLayer.ResponseReceived += new ResponseReceivedEventHandler(OnSessionLayerResponseReceived);                
            }

            mFlash = new DeviceFlash(sessionLayer);
            mFlash.Device = this;

            mLeds = new DeviceLedCollection();

            mMemory = new DeviceMemory(sessionLayer);
            mMemory.Device = this;

            mTimer = new DeviceTimer();
            
        }

        /// <summary>
        /// Logs the top element in the session stack.
        /// </summary>
        protected void LogTopSession()
        {
        }

        /// <summary>
        /// Runs on whatever thread the session layer raises ResponseReceived on; handlers execute
        /// synchronously on that thread before the custom actions hook.
        /// </summary>
        void OnSessionLayerResponseReceived(ResponseReceivedEventArgs args)
        {
            // Handle Application Command
            if (args.CommandType == (byte)CommandTypes.CmdApplicationCommandHandler)
            {
                if (ApplicationCommandHandlerEvent != null)
                {
                    byte sourceNode = 0, commandClass = 0, commandKey = 0;

                    // Extract the parameter values from the payload sent with the command
                    List<ParameterValue> values = this.ProcessResponse(args.FrameBuffer, (CommandTypes)args.CommandType,
                        ref sourceNode, ref commandClass, ref commandKey);

                    // Invoke the handler event
                    ApplicationCommandHandlerEvent(
                        new DeviceAppCommandHandlerEventArgs(
                        args.FrameBuffer, sourceNode,
                        commandClass, commandKey,
                        values));
                }

                // Only for slave-API devices, a plain application command is also raised as a
                // slave event; each event parses the frame separately. The destination node is not
                // extracted on this path.
                if (ApplicationSlaveCommandHandlerEvent != null && IsSlaveApi)
                {
                    byte sourceNodeId = 0, commandClass = 0, commandKey = 0;

                    List<ParameterValue> values = this.ProcessResponse(args.FrameBuffer, (CommandTypes)args.CommandType,
                        ref sourceNodeId, ref commandClass, ref commandKey);

                    ApplicationSlaveCommandHandlerEvent(
                        new DeviceAppSlaveCommandHandlerEventArgs(
                        args.FrameBuffer, sourceNodeId,
                        commandClass, commandKey,
                        values));
                }
            }
            else if (args.CommandType == (byte)CommandTypes.CmdApplicationSlaveCommandHandler)
            {
                if (ApplicationSlaveCommandHandlerEvent != null)
                {
                    byte sourceNodeId = 0, destinationNodeId = 0;
                    byte commandClass = 0, commandKey = 0;

                    List<ParameterValue> values = this.ProcessSlaveResponse(args.FrameBuffer, (CommandTypes)args.CommandType,
                        ref sourceNodeId, ref destinationNodeId, ref commandClass, ref commandKey);

                    ApplicationSlaveCommandHandlerEvent(
                        new DeviceAppSlaveCommandHandlerEventArgs(
                        args.FrameBuffer, sourceNodeId,
                        commandClass, commandKey,
                        values));
                }
            }
            else if (args.CommandType == (byte)CommandTypes.CmdApplicationBridgeCommandHandler)
            {
                if (ApplicationCommandHandler_BridgeEvent != null)
                {
                    byte sourceNodeId = 0;
                    byte[] destinationNodeIds = null;
                    byte commandClass = 0, commandKey = 0;

                    List<ParameterValue> values = this.ProcessResponse_Bridge(args.FrameBuffer, (CommandTypes)args.CommandType,
                        ref sourceNodeId, ref destinationNodeIds, ref commandClass, ref commandKey);

                    ApplicationCommandHandler_BridgeEvent(
                        new DeviceAppCommandHandler_BridgeEventArgs(args.FrameBuffer, sourceNodeId, destinationNodeIds,
                        commandClass, commandKey,
                        values));
                }
            }

            // Called for every response, including ones no branch above handled.
            OnSessionLayerResponseReceivedCustomActions(args);
        }

        /// <summary>
        /// Contains code that executes whenever a session level response is received.
        /// This method is invoked only internally by the device class when a session 
        /// layer response is received.
        /// </summary>
        protected virtual void OnSessionLayerResponseReceivedCustomActions(ResponseReceivedEventArgs args)
        {
        }

        List<ParameterValue> ProcessResponse(byte[] response, CommandTypes requestCommand, 
            ref byte sourceNodeId, ref byte commandClass, ref byte commandKey)
        {
            List<ParameterValue> values = null;
            // Frame Contents: SOF Length Type ApplicationCommandHandler
            if (response != null && response.Length > 7 &&
                response[3] == (byte)requestCommand)
            {
                sourceNodeId = response[5];

                byte payloadLength = response[6];
                // The copy reads up to index payloadLength + 6, so the length must exceed
                // payloadLength + 7. payloadLength counts the class and command bytes, which is
                // why 2 is subtracted. Example: payloadLength 5 gives a 3-byte payload from
                // response[9..11].
                if (payloadLength >= 2 && response.Length > (payloadLength + 7))
                {
                    byte[] payload = new byte[payloadLength - 2];
                    for (int i = 0; i < payloadLength - 2; i++)
                        payload[i] = response[i + 7 + 2];

                    commandClass = response[7];
                    commandKey = response[8];

                    // Extract the values from the payload
                    values = ProcessInternal(commandClass, commandKey, payload);
                }
            }
            return values;
        }

        List<ParameterValue> ProcessSlaveResponse(byte[] response, CommandTypes requestCommand,
            ref byte sourceNodeId, ref byte destinationNodeId, ref byte commandClass, ref byte commandKey)
        {
            List<ParameterValue> values = null;
            // Frame Contents: SOF Length Type ApplicationCommandHandler
            if (response != null && response.Length > 8 && 
                response[3] == (byte)requestCommand)
            {
                sourceNodeId = response[5];
                destinationNodeId = response[6];

                byte payloadLength = response[7];
                // Same layout as ProcessResponse shifted by one byte for the destination node at
                // response[6]; payload starts at response[10].
                if (payloadLength >= 2 && response.Length > (payloadLength + 8))
                {
                    byte[] payload = new byte[payloadLength - 2];
                    for (int i = 0; i < payloadLength - 2; i++)
                        payload[i] = response[i + 8 + 2];

                    commandClass = response[8];
                    commandKey = response[9];

                    // Extract the values from the payload
                    values = ProcessInternal(commandClass, commandKey, payload);
                }
            }
            return values;
        }

        List<ParameterValue> ProcessResponse_Bridge(byte[] response, CommandTypes requestCommand,
            ref byte sourceNodeId, ref byte[] destinationNodeIds, ref byte commandClass, ref byte commandKey)
        {
            List<ParameterValue> values = null;
            // Frame Contents: SOF Length Type ApplicationCommandHandler
            if (response != null && response.Length > 8 &&
                response[3] == (byte)requestCommand)
            {
                byte routingInformation = response[4];
                // Keeps bits 2 and 3 of the status byte. Example: 0x08 gives (0x08 & 0x0C) >> 2 =
                // 2, which yields destination {0}; a value of 0 takes the node from response[5]; 1
                // or 3 yields {0xFF}.
                routingInformation = (byte)((routingInformation & 0xC) >> 2);
                if (routingInformation == 0)
                    destinationNodeIds = new byte[] { response[5] };
                else if (routingInformation == 2)
                    destinationNodeIds = new byte[] { 0 };
                else
                    destinationNodeIds = new byte[] { 0xFF };

                sourceNodeId = response[6];

                byte payloadLength = response[7];
                // Length byte is at response[7] here because response[6] holds the source node;
                // payload starts at response[10].
                if (payloadLength >= 2 && response.Length > (payloadLength + 8))
                {
                    byte[] payload = new byte[payloadLength - 2];
                    for (int i = 0; i < payloadLength - 2; i++)
                        payload[i] = response[i + 8 + 2];

                    commandClass = response[8];
                    commandKey = response[9];

                    // Extract the values from the payload
                    values = ProcessInternal(commandClass, commandKey, payload);
                }
            }
            return values;
        }

        static List<ParameterValue> ProcessInternal(byte commandClass, byte commandKey, byte[] cmdBuff)
        {
            List<ParameterValue> values = null;
            // Returns null when the class or command key is not found, or when parsing produces no
            // parameters; callers pass that null straight into the event args.
            CommandClasses.CommandClass cls = CommandClasses.FindByName((CommandClasses.Types)commandClass);
            CommandClasses.Command cmd = cls != null ? cls.FindCommandByKey(commandKey) : null;

            if (cls != null && cmd != null)
            {
                PayloadValues payloadValues = new PayloadValues(cls, cmd, cmdBuff);

                if (payloadValues != null && payloadValues.ParametersValues != null &&
                    payloadValues.ParametersValues.Count > 0)
                    values = payloadValues.ParametersValues;
            }
            return values;
        }

        List<ParameterValue> ProcessResponse(byte[] response, CommandTypes requestCommand,
            CommandClasses.Types commandClass, CommandClasses.CommandTypes commandKey)
        {
            List<ParameterValue> values = null;
            // Frame Contents: SOF Length Type ResponseCommand
            if (response != null && response.Length > 7 &&
                response[3] == (byte)requestCommand)
            {
                byte payloadLength = response[6];
                if (payloadLength >= 2 && response.Length > (payloadLength + 7))
                {
                    byte[] cmdBuff = new byte[payloadLength - 2];
                    for (int i = 0; i < payloadLength - 2; i++)
                        cmdBuff[i] = response[i + 7 + 2];

                    if (response[7] == (byte)commandClass)
                    {
                        // Unlike ProcessInternal, the lookups here are not null-checked, so an
                        // unknown class or command name throws.
                        CommandClasses.CommandClass cls = CommandClasses.FindByName(commandClass);
                        CommandClasses.Command cmd = cls.FindCommandByName(commandKey);

                        PayloadValues payloadValues = new PayloadValues(cls, cmd, cmdBuff);

                        if (payloadValues != null && payloadValues.ParametersValues != null &&
                            payloadValues.ParametersValues.Count > 0)
                            values = payloadValues.ParametersValues;
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// The unique ID (or address) of the device on the Z-Wave network.
        /// </summary>
        /// <value></value>
        public byte Id
        {
            get { return mId; }
            set { mId = value; }
        }

        /// <summary>
        /// 32 bit unique identifier that distinguishes this Z-Wave network from another.
        /// </summary>
        /// <value></value>
        public byte[] HomeId
        {
            get { return mHomeId; }
            set { mHomeId = value; }
        }

        string mType;
        /// <summary>
        /// A string descriptor of the Generic Device Type for this device.
        /// </summary>
        /// <value></value>
        public string Type
        {
            get
            {
                // Check to see if the type has already been loaded.
                if (String.IsNullOrEmpty(mType))
                {
                    // Search through the Generic Device List specified in the 
                    // XML specification for the generic type included in the
                    // frame.
                    GenericDevices.GenericDevice genDev = GenericDevices.FindByKey(this.Generic);
                    if (genDev != null)
                    {
                        // Check to see if the Help description is specified.
                        // If not, use the Name.
                        mType = String.IsNullOrEmpty(genDev.Help) ? genDev.Name : genDev.Help;
                    }
                    else
                        mType = "Generic Device:" + Tools.ToHexString(this.Generic);
                }
                return mType;
            }
            set { mType = value; }
        }

        /// <summary>
        /// Chip type returned in the SerialAPIGetInit response
        /// </summary>
        public byte ChipType
        {
            get { return mChipType; }
            set { mChipType = value; }
        }
        /// <summary>
        /// Chip revision returned in the SerialAPIGetInit response.
        /// </summary>
        public byte ChipRevision
        {
            get { return mChipRevision; }
            set { mChipRevision = value; }
        }
        /// <summary>
        /// Serial API Version
        /// </summary>
        public byte SerialApiVersion
        {
            get { return mSerialApiVersion; }
            set { mSerialApiVersion = value; }
        }
        /// <summary>
        /// The Serial Port to which this device is connected.
        /// </summary>
        public string SerialPort
        {
            get { return mSerialPort; }
            set { mSerialPort = value; }
        }
        /// <summary>
        /// Manipulates the flash memory of the Z-Wave Device.
        /// </summary>
        /// <value></value>
        public IDeviceFlash Flash
        {
            get { return mFlash; }
            set { mFlash = value; }
        }
        /// <summary>
        /// Manipulates the timer in the Z-Wave Device.
        /// </summary>
        /// <value></value>
        public IDeviceTimer Timer
        {
            get { return mTimer; }
            set { mTimer = value; }
        }
        /// <summary>
        /// Enables writing to the internal memory of the Z-Wave Device.
        /// </summary>
        /// <value></value>
        public IDeviceMemory Memory
        {
            get { return mMemory; }
            set { mMemory = value; }
        }
        /// <summary>
        /// Controls the LEDs in the test board
        /// </summary>
        /// <value></value>
        public DeviceLedCollection Leds
        {
            get { return mLeds; }
        }

        /// <summary>
        /// Get/Set the connection status of the Z-Wave Device, provides status changed events.
        /// </summary>
        /// <value></value>
        public ConnectionStatuses ConnectionStatus
        {
            get { return mConnectionStatus; }
            set
            {
                // Args are built before the field changes so they carry the old and new status.
                // The event fires even when the value is unchanged.
                StatusChangedArgs args = new StatusChangedArgs((int)mConnectionStatus, (int)value);
                mConnectionStatus = value;
                if (ConnectionStatusChanged != null)
                    ConnectionStatusChanged(args);
            }
        }

        /// <summary>
        /// Information identifying the library and version type
        /// </summary>
        public VersionInfo Version
        {
            get { return mVersion; }
            set { mVersion = value; }
        }

        /// <summary>
        /// The bitmask of all Serial API commands supported in the Z-Wave Device.
        /// </summary>
        /// <value></value>
        public NodeBitmask CapabilityBitmask
        {
            get { return mNodeBitmask; }
            set { mNodeBitmask = value; }
        }

        /// <summary>
        /// Is this a Slave API Device?
        /// </summary>
        public bool IsSlaveApi
        {
            get { return mIsSlaveApi; }
            set { mIsSlaveApi = value;}
        }

        /// <summary>
        /// Is this Z-Wave node virtual?
        /// </summary>
        public bool IsVirtual
        {
            get { return mIsVirtual; }
            set { mIsVirtual = value;}
        }

        /// <summary>
        /// Is this Z-Wave node Failed?
        /// </summary>
        public bool IsFailed
        {
            get { return mIsFailed; }
            set { mIsFailed = value;}
        }

        /// <summary>
        /// Get the capability reserved byte
        /// </summary>
        public byte Capability
        {
            get { return mCapability; }
            set { mCapability = value; }
        }
        /// <summary>
        /// Get the security reserved byte
        /// </summary>
        public byte Security
        {
            get { return mSecurity; }
            set { mSecurity = value; }
        }
        /// <summary>
        /// Get the Reserved byte
        /// </summary>
        public byte Reserved
        {
            get { return mReserved; }
            set { mReserved = value; }
        }
        /// <summary>
        /// Get the Basic Node Type byte
        /// </summary>
        public byte Basic
        {
            get { return mBasic; }
            set { mBasic = value; }
        }
        /// <summary>
        /// Get the Generic Node Type byte
        /// </summary>
        public byte Generic
        {
            get { return mGeneric; }
            set { mGeneric = value; }
        }
        /// <summary>
        /// Get the Specific Node Type byte
        /// </summary>
        public byte Specific
        {
            get { return mSpecific; }
            set { mSpecific = value; }
        }
        /// <summary>
        /// Returns true if the device is a listening device (always on) or false
        /// if it is only periodically awake.
        /// </summary>
        public bool IsListening
        {
            get
            {
                // Bit 7 of the capability byte marks a listening node. Example: 0x80 or 0xD3 gives
                // true, 0x53 gives false.
                return (Capability & 0x80) != 0;
            }
        }
        /// <summary>
        /// List of supported Command Classes in frame.
        /// </summary>
        public byte[] SupportedCommandClasses
        {
            get { return mSupportedCommandClasses; }
            set { mSupportedCommandClasses = value; }
        }
        /// <summary>
        /// Number of times the Z-Wave device has been synchronized.
        /// </summary>
        public byte SyncCount
        {
            get { return mSyncCount; }
        }

        /// <summary>
        /// Open's the Z-Wave Device for communications.
        /// </summary>
        public void Open(string portName)
        {
            // If Open throws, SerialPort and ConnectionStatus are left as they were.
            mSessionLayer.Open(portName);
            this.SerialPort = portName;
            this.ConnectionStatus = ConnectionStatuses.Opened;
        }
        /// <summary>
        /// Closes the device from communications.
        /// </summary>
        public void Close()
        {
            mSessionLayer.Close();
            this.ConnectionStatus = ConnectionStatuses.Closed;
        }
        /// <summary>
        /// Resets the device.
        /// </summary>
        public void Reset()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Requests the Z-Wave Node Information from the device.
        /// </summary>
        public void RequestNodeInfo()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Resets the signal that we are waiting for a response from the Z-Wave Device.
        /// </summary>
        protected void ResetSignalResponseReceived()
        {
            Tools._writeDebugDiagnosticMessage("ResetSignalResponseReceived", true, true, 2);
            // Called before sending so a signal left over from an earlier response cannot satisfy
            // the next wait. Sequence auto-increment stays off until the response arrives.
            asyncResponseReceived.Reset();

            SessionLayer.IsAutoIncrementSequenceNumber = false;
        }
        /// <summary>
        /// Signals that a response is received from the Z-Wave Device.
        /// </summary>
        protected virtual void SetSignalResponseReceived()
        {
            Tools._writeDebugDiagnosticMessage("SetSignalResponseReceived", true, true, 2);
            asyncResponseReceived.Set();

            // Sequence numbers resume auto-incrementing only once a response has been signalled.
            SessionLayer.IsAutoIncrementSequenceNumber = true;
        }
        /// <summary>
        /// Waits for response.
        /// </summary>
        protected void WaitOneSignalResponseReceived()
        {
            Tools._writeDebugDiagnosticMessage("WaitOneSignalResponseReceived", true, true, 2);
            asyncResponseReceived.WaitOne();
        }
        /// <summary>
        /// Waits for response.
        /// </summary>
        protected void WaitOneSignalResponseReceived(int milisecondsTimeout, bool exitContext)
        {
            Tools._writeDebugDiagnosticMessage("WaitOneSignalResponseReceived", true, true, 2);
            // The result of WaitOne is discarded, so callers cannot tell a timeout from a received
            // signal.
            asyncResponseReceived.WaitOne(milisecondsTimeout, exitContext);
        }

        /// <summary>
        /// Auto-reset: each Set releases exactly one waiting call and then clears itself.
        /// </summary>
        AutoResetEvent asyncResponseReceived = new AutoResetEvent(false);

        TransmitStatuses SendDataInternal(byte nodeId, byte[] data, TransmitOptions txOptions, CommandTypes command)
        {
            CommandClasses.CommandClass cls;
            CommandClasses.Command cmd;

            // Throws on an empty data array, since data[0] is read before any length check.
            if (data[0] != 0)
            {
                cls = CommandClasses.FindByName((CommandClasses.Types)data[0]);
                cmd = cls != null ? cls.FindCommandByKey(data[1]) : null;

                if (cls != null && cmd != null)
                {
                    LogTopSession();
                }
                else
                {
                    LogTopSession();
                }
            }
            else
            {
                LogTopSession();
            }

            // Check to see if command is supported in this Z-Wave Device.
            IsSupportedSerialApiCommand((byte)command, true);
            
            List<byte> cmdBuff = new List<byte>();
            cmdBuff.Add(nodeId);
            // Frame layout: nodeId, data length, data, txOptions, sequence number. The length is
            // cast to byte, so data longer than 255 bytes wraps.
            cmdBuff.Add((byte)data.Length);
            int i;
            for (i = 0; i < data.Length; i++)
                cmdBuff.Add(data[i]);
            cmdBuff.Add((byte)txOptions);
            cmdBuff.Add(mSessionLayer.SequenceNumber);

            // Waits for two responses. The second response's byte 1 carries the transmit status;
            // anything shorter or fewer responses are reported as ResMissing rather than thrown.
            List<byte[]> responses = SessionLayer.ExecuteRequest((byte)command, 2, (int)SessionLayer.RequestTimeout.TotalMilliseconds, cmdBuff.ToArray());

            if (responses.Count == 2 && responses[1].Length > 1)
                return (TransmitStatuses)responses[1][1];

            return TransmitStatuses.ResMissing;
        }

        /// <summary>
        /// Sends a data packet to the specified node in the Z-Wave Network.
        /// </summary>
        /// <param name="nodeId">The destination node id in the Z-Wave network.</param>
        /// <param name="data">The raw data to send.</param>
        /// <param name="txOptions">The transmission options for sending the packet.</param>
        /// <returns>Transmission status of the packet: OK, NO_ACK, FAIL.</returns>
        public TransmitStatuses SendData(byte nodeId, byte[] data, TransmitOptions txOptions)
        {
            return SendDataInternal(nodeId, data, txOptions, CommandTypes.CmdZWaveSendData);
        }
        /// <summary>
        /// Sends a data packet to the specified node in the Z-Wave Network.
        /// </summary>
        /// <param name="nodeId">The destination node id in the Z-Wave network.</param>
        /// <param name="data">The raw data to send.</param>
        /// <param name="txOptions">The transmission options for sending the packet.</param>
        /// <returns>Transmission status of the packet: OK, NO_ACK, FAIL.</returns>
        public TransmitStatuses SendDataMeta(byte nodeId, byte[] data, TransmitOptions txOptions)
        {
            return SendDataInternal(nodeId, data, txOptions, CommandTypes.CmdZWaveSendDataMeta);
        }
        /// <summary>
        /// Sends the data packet to the list of nodes in the Z-Wave Network.
        /// </summary>
        /// <param name="nodeIdList">The list of nodes in the Z-Wave Network.</param>
        /// <param name="data">The raw data to send.</param>
        /// <param name="txOptions">The transmission options for sending the packet.</param>
        /// <returns>Transmission status of the packet: OK, NO_ACK, FAIL.</returns>
        public TransmitStatuses SendDataMulti(List<byte> nodeIdList, byte[] data, TransmitOptions txOptions)
        {
            LogTopSession();

            IsSupportedSerialApiCommand((byte)CommandTypes.CmdZWaveSendDataMulti, true);

            byte[] cmd = null;

            byte nodeCount = 0;
            int j = 1;

            nodeCount = (byte)nodeIdList.Count;
            // Four extra bytes: node count, data length, txOptions and sequence number. Example: 3
            // nodes and 5 data bytes give a 12-byte frame with txOptions at 10 and the sequence
            // number at 11.
            cmd = new byte[4 + nodeCount + data.Length];

            cmd[0] = nodeCount;
            foreach (byte nodeid in nodeIdList)
            {
                cmd[j] = nodeid;
                j++;
            }

            cmd[j++] = (byte)data.Length;

            for (int i = 0; i < data.Length; i++)
            {
                cmd[j] = data[i];
                j++;
            }

            // These fixed offsets equal the running index j after the loops, so the layout stays
            // consistent only while the earlier fields keep their sizes.
            cmd[2 + nodeCount + data.Length] = (byte)txOptions;
            cmd[3 + nodeCount + data.Length] = SessionLayer.SequenceNumber;

            List<byte[]> responses = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdZWaveSendDataMulti, 2, Device.TIMEOUT, cmd);

            if (responses.Count == 2 && responses[1].Length > 1)
                return (TransmitStatuses)responses[1][1];

            return TransmitStatuses.ResMissing;
        }
        /// <summary>
        /// Sends a data packet to the specified node in the Z-Wave Network through the specified
        /// route.
        /// </summary>
        /// <param name="nodeId">The destination node id in the Z-Wave network.</param>
        /// <param name="data">The raw data to send.</param>
        /// <param name="txOptions">The transmission options for sending the packet.</param>
        /// <param name="route">The node route to send the message through.</param>
        /// <param name="timeout">The number of milliseconds before the message send fails.</param>
        /// <returns>Transmission status of the packet: OK, NO_ACK, FAIL.</returns>
        public TransmitStatuses SendDataMR(byte nodeId, byte[] data, TransmitOptions txOptions, byte[] route, int timeout)
        {
            LogTopSession();

            TransmitStatuses status;
            if (IsSupportedSerialApiCommand((byte)CommandTypes.CmdZWaveSendDataMr, true))
            {
                // The route is always sent as four bytes: longer routes are truncated and shorter
                // ones padded with 0.
                byte[] nodes = new byte[4];
                for (int i = 0; i < nodes.Length; i++)
                {
                    if (i < route.Length)
                        nodes[i] = route[i];
                    else
                        nodes[i] = 0;
                }

                List<byte> cmdBuff = new List<byte>();
                cmdBuff.Add(nodeId);
                cmdBuff.Add((byte)data.Length);
                cmdBuff.AddRange(data);
                cmdBuff.Add((byte)txOptions);
                cmdBuff.AddRange(nodes);
                cmdBuff.Add(SessionLayer.SequenceNumber);

                // Transmit the data
                List<byte[]> responses = SessionLayer.ExecuteRequest((byte)CommandTypes.CmdZWaveSendDataMr, 2, timeout, cmdBuff.ToArray());

                // Unlike SendData, a missing or short callback here throws rather than returning
                // ResMissing.
                if (responses.Count == 2 && responses[1] != null && responses[1].Length > 1)
                    status = (TransmitStatuses)responses[1][1];
                else
                    throw new InvalidResponseSerialApiException();
            }
            else
                throw new NotSupportedCommandSerialApiException();

            return status;
        }

        /// <summary>
        /// Sets or resets synchronous programming mode.
        /// </summary>
        /// <param name="enable">True if synchronous programming is to be enabled or false 
        /// if it is to be disabled.</param>
        /// <returns>Always true.</returns>
        public bool SetProgrammingMode(bool enable)
        {
            LogTopSession();

            if (enable)
            {
                // Start the write process
                byte[] response = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdFlashProgrammingEnable,
                    new byte[] { this.ChipType, mSessionLayer.SequenceNumber });
                // The first response byte is stored as the sync count on both enable and disable;
                // an empty response leaves the count unchanged.
                if (response.Length > 0)
                    mSyncCount = response[0];
            }
            else
            {
                byte[] response = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdFlashProgrammingDisable,
                    new byte[] { this.ChipType, mSessionLayer.SequenceNumber });
                if (response.Length > 0)
                    mSyncCount = response[0];
            }

            return true;
        }

        /// <summary>
        /// Erases the internal memory of the Z-Wave Device
        /// </summary>
        /// <param name="isAsic">True if it is an ASIC ZW0102</param>
        public void EraseChip(bool isAsic)
        {
            this.Flash.Erase(isAsic);
        }

        /// <summary>
        /// Reads the signature from the Z-Wave Device and sets the chip type.
        /// Also sets the Flash size and the erase value.
        /// </summary>
        public void ReadSignatureBits()
        {
            LogTopSession();

            byte[] signature = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdFlashReadSignature,
                new byte[] { 0, mSessionLayer.SequenceNumber });

            // Any response that is not exactly 8 bytes leaves ChipType and the flash constants
            // unchanged.
            if (signature.Length == 8)
            {
                if (signature[0] == 0x7F && signature[1] == 0x7F && signature[2] == 0x7F &&
                    signature[3] == 0x7F && signature[4] == 0x1F &&
                    (signature[5] == 2 || signature[5] == 3))
                {
                    // These constants are static and shared by every device in the process, so
                    // reading one device's signature changes page sizes for all of them.
                    Pridevex.ZWave.Enums.Constants.BLANK_VALUE = 0x00;
                    Pridevex.ZWave.Enums.Constants.FLASH_SIZE = 0x010000;
                    Pridevex.ZWave.Enums.Constants.PAGES_IN_FLASH = 256;
                    ChipType = (byte)ChipTypes.ZW040x;
                    // Replaces the page list with PAGES_IN_FLASH null entries, discarding any
                    // pages already read.
                    Flash.Pages = new List<IFlashPage>(new IFlashPage[Pridevex.ZWave.Enums.Constants.PAGES_IN_FLASH]);
                }
                else if (signature[3] == 0x7F && signature[4] == 0x1F)
                {
                    Pridevex.ZWave.Enums.Constants.BLANK_VALUE = 0xFF;
                    Pridevex.ZWave.Enums.Constants.FLASH_SIZE = 0x08000;
                    Pridevex.ZWave.Enums.Constants.PAGES_IN_FLASH = 128;
                    Flash.Pages = new List<IFlashPage>(new IFlashPage[Pridevex.ZWave.Enums.Constants.PAGES_IN_FLASH]);
                    if (signature[6] >= 6)
                        ChipType = (byte)ChipTypes.ZW030x;
                    else
                        ChipType = (byte)ChipTypes.ZW020x;
                }
                else if (signature[3] == 0x9E && signature[4] == 0x95)
                {
                    Pridevex.ZWave.Enums.Constants.BLANK_VALUE = 0xFF;
                    Pridevex.ZWave.Enums.Constants.FLASH_SIZE = 0x08000;
                    Pridevex.ZWave.Enums.Constants.PAGES_IN_FLASH = 256;
                    Flash.Pages = new List<IFlashPage>(new IFlashPage[Pridevex.ZWave.Enums.Constants.PAGES_IN_FLASH]);
                    ChipType = (byte)ChipTypes.ZW010x;
                }
                else
                    ChipType = (byte)ChipTypes.UNKNOWN;

                // Derived from whichever branch ran above; for an unrecognized signature the
                // previous FLASH_SIZE and PAGES_IN_FLASH are reused. Example: 0x010000 / 256 = 256
                // bytes per page, 0x08000 / 128 = 256, 0x08000 / 256 = 128.
                Pridevex.ZWave.Enums.Constants.BYTES_IN_PAGE = Pridevex.ZWave.Enums.Constants.FLASH_SIZE / Pridevex.ZWave.Enums.Constants.PAGES_IN_FLASH;
            }
        }
        /// <summary>
        /// Reads the lock bits from the Z-Wave Device.
        /// </summary>
        /// <returns>The current lock bits.</returns>
        public byte ReadLockBits()
        {
            LogTopSession();

            // 0xFF is returned whenever the reply is malformed or its sequence number does not
            // match.
            byte lockBits = 0xFF;

            // The sequence number is read once and sent, so the echoed byte in the reply can be
            // matched against it.
            byte sequenceNumber = mSessionLayer.SequenceNumber;

            byte[] readLockBits = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdFlashLockbitRead,
                new byte[] { this.ChipType, sequenceNumber });

            if (readLockBits.Length == 2 && readLockBits[1] == sequenceNumber)
                lockBits = readLockBits[0];

            return lockBits;
        }

        /// <summary>
        /// Writes the lock bits in the Z-Wave Device.
        /// </summary>
        /// <param name="lockBits">The lock bits to be set.</param>
        /// <returns>True is successful.</returns>
        public bool WriteLockBits(byte lockBits)
        {
            LogTopSession();

            bool success = false;

            byte sequenceNumber = mSessionLayer.SequenceNumber;

            byte[] writeLockBits = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdFlashLockbitWrite,
                new byte[] { this.ChipType, lockBits, sequenceNumber });

            // 0x0D and 0x31 are both accepted as success codes, and the echoed sequence number
            // must match.
            if (writeLockBits.Length == 2)
                success = ((writeLockBits[0] == 0x0D ||
                    writeLockBits[0] == 0x31) && writeLockBits[1] == sequenceNumber);

            return success;
        }

        /// <summary>
        /// Sets the write cycle time on the Z-Wave device.
        /// </summary>
        /// <returns>True if successful.</returns>
        public bool SetWriteCycleTime()
        {
            return this.SetWriteCycleTime(-1);
        }

        /// <summary>
        /// Sets the write cycle time on the Z-Wave device.
        /// </summary>
        /// <param name="xtalFrequencyMHz">The xtal frequency in megahertz of the device.</param>
        /// <returns>True if successful.</returns>
        public bool SetWriteCycleTime(float xtalFrequencyMHz)
        {
            LogTopSession();

            bool success = false;

            byte sequenceNumber = mSessionLayer.SequenceNumber;

            byte[] writeCycle = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdFlashWriteCycleTimeSet,
                new byte[] { this.CalculateWriteCycle(xtalFrequencyMHz), sequenceNumber });
            if (writeCycle.Length == 2)
                success = ((writeCycle[0] == 0x0D ||
                    writeCycle[0] == 0x31) && writeCycle[1] == sequenceNumber);

            return success;
        }

        /// <summary>
        /// Sets the ZPC operating mode.
        /// </summary>
        /// <param name="mode">The mode to set it in.</param>
        public bool SetMode(WorkingModes mode)
        {
            LogTopSession();

            bool success = false;

            // Any other mode sends nothing and returns false.
            if (mode == WorkingModes.Development)
            {
                byte sequenceNumber = mSessionLayer.SequenceNumber;

                byte[] modeResponse = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdBootDownload,
                    new byte[] { this.ChipType, sequenceNumber });

                if (modeResponse.Length == 2)
                    success = ((modeResponse[0] == 0x0D ||
                        modeResponse[0] == 0x31) && modeResponse[1] == sequenceNumber);
            }
            else if (mode == WorkingModes.ExecuteOutOfSram)
            {
                byte sequenceNumber = mSessionLayer.SequenceNumber;

                byte[] modeResponse = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdFlashCrcInSramForce,
                    new byte[] { this.ChipType, sequenceNumber });
                if (modeResponse.Length == 2)
                    success = ((modeResponse[0] == 0x0D ||
                        modeResponse[0] == 0x31) && modeResponse[1] == sequenceNumber);
            }

            return success;
        }

        /// <summary>
        /// Gets the version information for the Z-Wave Device.
        /// </summary>
        /// <returns>The version of the device.</returns>
        public VersionInfo GetVersion()
        {
            LogTopSession();

            byte[] version = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdZWaveGetVersion, null);

            if (version != null)
            {
                UTF7Encoding versionParser = new UTF7Encoding();

                // Bytes 6 to 11 hold the version text and byte 12 the library type; shorter
                // replies leave Version as it was. Only a single trailing NUL is removed.
                if (version.Length > 12)
                {
                    Version.Version = versionParser.GetString(version, 6, 6);
                    if (Version.Version.EndsWith("\0"))
                        Version.Version = Version.Version.Remove(Version.Version.Length - 1, 1);

                    Version.Library = (Libraries)version[12];
                }
            }

            return this.Version;
        }

        /// <summary>
        /// Gets the capabilities for the Z-Wave Device.
        /// </summary>
        public void GetCapabilities()
        {
            LogTopSession();

            // Check if Serial API is supported.
            byte[] responseData = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdSerialApiGetCapabilities, null);

            // The command bitmask starts at byte 8. Example: a 40-byte reply stores a 32-byte
            // bitmask.
            if (responseData.Length > 8)
            {
                // Parse Serial API Capability Bitmask
                byte[] bitmask = new byte[responseData.Length - 8];

                for (int i = 0; i < bitmask.Length; i++)
                    bitmask[i] = responseData[i + 8];

                CapabilityBitmask.Store(bitmask);
            }
        }

        /// <summary>
        /// Checks if a given serial API command has been implemented.
        /// </summary>
        /// <param name="commandId">The command to check for implementation.</param>
        /// <returns>True if it has been implemented.</returns>
        public bool IsSupportedSerialApiCommand(byte commandId)
        {
            return IsSupportedSerialApiCommand(commandId, false);
        }

        /// <summary>
        /// Checks if a given serial API command has been implemented.
        /// </summary>
        /// <param name="commandId">The command to check for implementation.</param>
        /// <param name="throwException">If true, throws an exception, otherwise does not.</param>
        /// <returns>True if it has been implemented.</returns>
        public bool IsSupportedSerialApiCommand(byte commandId, bool throwException)
        {
            // Without the throw flag, an empty bitmask reports the command as unsupported; with
            // it, an empty bitmask reports it as supported.
            if (!throwException)
                return CapabilityBitmask.ZWaveNodeMaskNodeIn(commandId);
            else
            {
                if (CapabilityBitmask.Length > 0)
                {
                    if (CapabilityBitmask.ZWaveNodeMaskNodeIn(commandId))
                        return true;
                    else
                        throw new Exception(((CommandTypes)commandId).ToString() + 
                            " is not implemented in the Z-Wave Device");
                }
            }
            return true;
        }

        /// <summary>
        /// Checks if a given serial API command has been implemented.
        /// </summary>
        public bool IsSupportedSerialApiCommand(CommandTypes commandId, bool throwException)
        {
            return IsSupportedSerialApiCommand((byte)commandId, throwException);
        }

        /// <summary>
        /// Gets the data from the Serial API Initialization
        /// </summary>
        public byte[] SerialApiInitData()
        {
            LogTopSession();

            byte[] initData = null;

            // Check if Serial API is supported.
            if (IsSupportedSerialApiCommand((byte)CommandTypes.CmdSerialApiGetInit, true))
            {
                initData = SessionLayer.ExecuteRequest((byte)CommandTypes.CmdSerialApiGetInit, null);

                if (initData != null && initData.Length > 2)
                {
                    // Parse Serial API version
                    SerialApiVersion = initData[0];

                    // Bit 0 of the second byte marks a slave API device; this also controls the
                    // extra slave event raised in OnSessionLayerResponseReceived.
                    IsSlaveApi = (initData[1] & 0x01) != 0;

                    byte initCapsCount = initData[2];

                    // The chip type and revision follow the capability block whose length is given
                    // at initData[2]. Example: count 29 puts chip type at index 32 and revision at
                    // 33, requiring a length of at least 34.
                    if (initData.Length > initCapsCount + 4)
                    {
                        // Extract the chip type and revision
                        ChipType = initData[initCapsCount + 3];
                        ChipRevision = initData[initCapsCount + 4];
                    }
                }
            }

            return initData;
        }

        /// <summary>
        /// Sets the Bootloader mode.
        /// </summary>
        /// <param name="enable">True if bootloader mode should be enabled.</param>
        public bool SetBootLoaderMode(bool enable)
        {
            LogTopSession();

            bool success = false;

            if (enable)
            {
                // Start the write process
                byte sequenceNumber = mSessionLayer.SequenceNumber;
                byte[] result = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdFlashReceiverMode,
                    new byte[] { sequenceNumber });

                if (result.Length == 2 && result[0] == 0x0D &&
                    result[1] == sequenceNumber)
                {
                    // Pauses between entering receiver mode and sending the begin block; the
                    // second request follows only after that delay.
                    Thread.Sleep(250);

                    // Begin a flash download
                    byte[] blBegin = { 0xA5, 0xFE, 0x1A, 0x56 };

                    // The checksum starts at 0xFF and XORs each begin byte into it.
                    byte xor = 0xFF;
                    for (int i = 0; i < blBegin.Length; i++)
                        xor ^= blBegin[i];

                    // Receive a flash block
                    sequenceNumber = mSessionLayer.SequenceNumber;
                    result = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdFlashReceiverMode,
                        new byte[] {
                            blBegin[0], // SOF, message start indicator
                            blBegin[1], // Tag
                            blBegin[2], // NID-9600
                            blBegin[3], // BAUD-9600
                            xor,
                            sequenceNumber
                        });

                    if (result.Length == 2 && result[0] == 0x0D &&
                        result[1] == sequenceNumber)
                        success = true;
                }
            }
            else
            {
                byte sequenceNumber = mSessionLayer.SequenceNumber;
                byte[] result = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdFlashNmiExit,
                    new byte[] { sequenceNumber });

                if (result.Length == 2 && result[0] == 0x0D &&
                    result[1] == sequenceNumber)
                    success = true;
            }

            return success;
        }

        /// <summary>
        /// Requests the currently installed firmware version.
        /// </summary>
        /// <returns>True if the version was read.</returns>
        public bool GetCurrentFirmwareVersion(out int version, out int revision)
        {
            LogTopSession();

            bool success = false;
            version = 0;
            revision = 0;

            byte sequenceNumber = mSessionLayer.SequenceNumber;
            byte[] nvmVersion = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdFlashNvmVersion,
                new byte[] { sequenceNumber });

            // Success requires exactly three bytes with the sequence number echoed last; otherwise
            // version and revision stay 0.
            if (nvmVersion.Length == 3 && nvmVersion[2] == sequenceNumber)
            {
                version = nvmVersion[0];
                revision = nvmVersion[1];
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Calculates the write cycle from the given device information using the Command Specification.
        /// </summary>
        /// <returns>The write cycle.</returns>
        public byte CalculateWriteCycle()
        {
            return this.CalculateWriteCycle(-1);
        }

        /// <summary>
        /// Calculates the write cycle from the given device information using the Command Specification.
        /// </summary>
        /// <param name="xtalFrequencyMHz">The xtal frequency in megahertz of the device.</param>
        /// <returns>The write cycle.</returns>
        public byte CalculateWriteCycle(float xtalFrequencyMHz)
        {
            byte writeCycle = 0;
            if (ChipType == (byte)ChipTypes.ZW010x)
            {
                // -1 means use the default crystal frequency for the chip type. Example: chip type
                // 1 gives 30 * 7.3 / 16 = 13.6875, truncated to 13; chip types 2 or 3 give 30 * 32
                // / 64 = 15. Any other chip type returns 0.
                if (xtalFrequencyMHz == -1)
                    xtalFrequencyMHz = 7.3F;

                writeCycle = (byte)((30.0 * xtalFrequencyMHz) / 16.0);
            }
            else if (ChipType == (byte)ChipTypes.ZW020x || ChipType == (byte)ChipTypes.ZW030x)
            {
                if (xtalFrequencyMHz == -1)
                    xtalFrequencyMHz = 32.0F;

                writeCycle = (byte)((30.0 * xtalFrequencyMHz) / 64.0);
            }
            return writeCycle;
        }

        /// <summary>
        /// Retrieves random bytes from the Z-Wave Device.
        /// </summary>
        /// <param name="randomBytes">The number of bytes to request.</param>
        /// <returns>The given random sequence of bytes.</returns>
        public byte[] GetRandomNumber(int randomBytes)
        {
            LogTopSession();

            byte[] getRandomResponse = null;

            // Counts above 32 are rejected before anything is sent. Zero and negative counts are
            // not checked, and a negative count wraps when cast to byte.
            if (randomBytes > 32)
                throw new ApplicationLayerException("You can request a maximum of 32 bytes of random data per call");

            // Check if implemented
            if (IsSupportedSerialApiCommand((byte)CommandTypes.CmdZWaveGetRandom, true))
                getRandomResponse = SessionLayer.ExecuteRequest((byte)CommandTypes.CmdZWaveGetRandom, new byte[] { (byte)randomBytes });

            return getRandomResponse;
        }

        /// <summary>
        /// Sends the device node information to the given destination node.
        /// </summary>
        /// <param name="destination">The destination node id.</param>
        /// <param name="txOptions">The transmission options to use during sending.</param>
        /// <returns>The transmission status of the command.</returns>
        public TransmitStatuses SendNodeInformation(byte destination, TransmitOptions txOptions)
        {
            LogTopSession();

            byte[] txInfo = null;

            // Check if implemented
            if (IsSupportedSerialApiCommand((byte)CommandTypes.CmdZWaveSendNodeInformation, true))
                txInfo = SessionLayer.ExecuteRequest((byte)CommandTypes.CmdZWaveSendNodeInformation, new byte[] { destination, (byte)txOptions, mSessionLayer.SequenceNumber });

            // An empty or one-byte reply, or an unsupported command when the bitmask is empty but
            // still checked, falls through to ResMissing.
            if (txInfo != null && txInfo.Length > 1)
                return (TransmitStatuses)txInfo[1];

            return TransmitStatuses.ResMissing;
        }

        /// <summary>
        /// Sets or resets learn mode.
        /// </summary>
        /// <param name="learnMode">True to enable learn mode and false to disable learn mode.</param>
        /// <returns>The learn mode results.</returns>
        public virtual LearnMode SetLearnMode(bool learnMode)
        {
            return LearnMode.Unknown;
        }

        /// <summary>
        /// Resets the device to a factory default state.
        /// </summary>
        public virtual void SetDefault()
        {
        }

        /// <summary>
        /// Sets the device node information.
        /// </summary>
        /// <param name="isListening">Is the node a listening node?</param>
        /// <param name="generic">The generic device/node type.</param>
        /// <param name="specific">The specific device type.</param>
        /// <param name="nodeParameter">The buffer of supported command classes in the node information frame.</param>
        public void SetNodeInformation(bool isListening, byte generic, byte specific, byte[] nodeParameter)
        {
            LogTopSession();

            if (nodeParameter == null)
                throw new ArgumentNullException("nodeParm");

            // Check if implemented
            if (IsSupportedSerialApiCommand((byte)CommandTypes.CmdApplicationNodeInformation, true))
            {
                // Layout: listening flag, generic, specific, command class count, then the
                // classes. The count byte wraps for more than 255 classes.
                byte[] cmdBuff = new byte[nodeParameter.Length + 4];
                if (isListening)
                    cmdBuff[0] = 0x01;
                else
                    cmdBuff[0] = 0;

                cmdBuff[1] = generic;
                cmdBuff[2] = specific;
                cmdBuff[3] = (byte)nodeParameter.Length;

                for (int i = 0; i < nodeParameter.Length; i++)
                    cmdBuff[i + 4] = nodeParameter[i];

                SessionLayer.ExecuteNonRequest((byte)CommandTypes.CmdApplicationNodeInformation, cmdBuff);
            }
        }

        /// <summary>
        /// Sets the RF receive mode.
        /// </summary>
        /// <param name="mode">The mode to set the Z-Wave Device's RF receive mode.</param>
        public bool SetRFReceiveMode(byte mode)
        {
            LogTopSession();

            byte[] responseData = null;

            // Check if implemented
            if (IsSupportedSerialApiCommand((byte)CommandTypes.CmdZWaveSetRfReceiveMode, true))
                responseData = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdZWaveSetRfReceiveMode, new byte[] { mode });

            // Any nonzero first byte counts as success.
            if (responseData != null && responseData.Length > 0 &&
                responseData[0] != 0)
                return true;
            return false;
        }

        /// <summary>
        /// Sends a test frame to the given destination.
        /// </summary>
        /// <param name="nodeId">The destination node to transmit to.</param>
        /// <param name="powerLevel">The power level to transmit at.</param>
        /// <returns>The transmission status of the frame.</returns>
        public TransmitStatuses SendTestFrame(byte nodeId, PowerLevels powerLevel)
        {
            LogTopSession();

            TransmitStatuses status = TransmitStatuses.ResMissing;

            // Check if implemented
            if (IsSupportedSerialApiCommand((byte)CommandTypes.CmdZWaveSendTestFrame, true))
            {
                List<byte[]> responses = mSessionLayer.ExecuteRequest((byte)CommandTypes.CmdZWaveSendTestFrame, 2, Device.TIMEOUT, 
                    new byte[] { nodeId, (byte)powerLevel, mSessionLayer.SequenceNumber });

                if (responses.Count == 2 && responses[1] != null && responses[1].Length > 1)
                    status = (TransmitStatuses)responses[1][1];
            }

            return status;
        }

        /// <summary>
        /// Sets the Z-Wave Device to a sleep mode.
        /// </summary>
        /// <param name="mode">The sleep mode.</param>
        /// <param name="intEnable">Can we exit sleep mode?</param>
        public void SetSleepMode(SleepMode mode, byte intEnable)
        {
            LogTopSession();

            // Check if implemented
            if (IsSupportedSerialApiCommand((byte)CommandTypes.CmdZWaveSetSleepMode, true))
                SessionLayer.ExecuteNonRequest((byte)CommandTypes.CmdZWaveSetSleepMode, new byte[] { (byte)mode, intEnable });
        }

        /// <summary>
        /// Sets the Acknowledge and Time out values.
        /// </summary>
        /// <param name="acknowledgeTimeout"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public byte[] SerialApiSetTimeouts(byte acknowledgeTimeout, byte timeout)
        {
            LogTopSession();
            byte[] newTimout = null;

            // Check if implemented
            if (IsSupportedSerialApiCommand((byte)CommandTypes.CmdSerialApiSetTimeouts, true))
                newTimout = SessionLayer.ExecuteRequest((byte)CommandTypes.CmdSerialApiSetTimeouts, new byte[] { acknowledgeTimeout, timeout });

            return newTimout;
        }

        public RediscoveryNeededReturnValues RediscoveryNeeded(byte nodeId)
        {
            LogTopSession();

            RediscoveryNeededReturnValues status;
            // Check if implemented
            if (IsSupportedSerialApiCommand((byte)CommandTypes.CmdZWaveRediscoveryNeeded, true))
            {
                // Waits for up to three responses within 60 seconds. The status comes from the
                // second response; a third overrides it only when the second reported
                // LostAccepted.
                List<byte[]> responses = SessionLayer.ExecuteRequest((byte)CommandTypes.CmdZWaveRediscoveryNeeded, 3, 60 * 1000,
                    new byte[] { SessionLayer.SequenceNumber });

                if (responses.Count > 1 && responses[1] != null && responses[1].Length > 0)
                {
                    Tools._writeDebugDiagnosticMessage(Tools.ToHexString(responses[1]), true, true);
                    status = (RediscoveryNeededReturnValues)responses[1][0];
                    if (responses.Count > 2 && responses[2] != null && responses[2].Length > 0)
                    {
                        if (status == RediscoveryNeededReturnValues.LostAccepted)
                            status = (RediscoveryNeededReturnValues)responses[2][0];
                    }
                }
                else
                {
                    Tools._writeDebugDiagnosticMessage("response count = " + responses.Count, true, true);
                    throw new InvalidResponseSerialApiException();
                }
            }
            else
                throw new NotSupportedCommandSerialApiException();

            return status;
        }

        /// <summary>
        /// Sends a RequestNetworkUpdate to the Z-Wave Controller using the Request command.  The response
        /// from the controller acknowledges that it has sent the update.
        /// </summary>
        /// <returns>The status of the transmission.</returns>
        public RequestNetworkUpdateStatuses RequestNetworkUpdate()
        {
            LogTopSession();

            RequestNetworkUpdateStatuses status;
            // Check if implemented
            if (IsSupportedSerialApiCommand((byte)CommandTypes.CmdZWaveRequestNetworkUpdate, true))
            {
                List<byte[]> responses = SessionLayer.ExecuteRequest((byte)CommandTypes.CmdZWaveRequestNetworkUpdate, 2, Device.TIMEOUT,
                    new byte[] { SessionLayer.SequenceNumber });

                if (responses.Count == 2 && responses[1] != null && responses[1].Length > 1)
                {
                    Tools._writeDebugDiagnosticMessage(Tools.ToHexString(responses[1]), true, true);
                    status = (RequestNetworkUpdateStatuses)responses[1][1];
                }
                else
                {
                    Tools._writeDebugDiagnosticMessage("response count = " + responses.Count, true, true);
                    throw new InvalidResponseSerialApiException();
                }
            }
            else
                throw new NotSupportedCommandSerialApiException();

            return status;
        }

        /// <summary>
        /// Disposes of the device
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes of the resources used by the device.
        /// </summary>
        /// <param name="disposing">True if dispose is to be called, false otherwise.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && SessionLayer != null)
                SessionLayer.ResponseReceived -= new ResponseReceivedEventHandler(OnSessionLayerResponseReceived);
        }

        /// <summary>
        /// Orders devices by Id alone; two devices with the same Id compare as 0 regardless of any
        /// other field. Throws if other is null.
        /// </summary>
        public int CompareTo(IDevice other)
        {
            if (this.Id < other.Id)
                return -1;
            else if (this.Id > other.Id)
                return 1;
            else
                return 0;
        }

        #endregion



        #region IEquatable<IDevice> Members

        /// <summary>
        /// Equality is by Id alone, matching CompareTo; Equals(object) and GetHashCode are not
        /// overridden here, so hash-based collections still use reference identity.
        /// </summary>
        public bool Equals(IDevice other)
        {
            if (this.Id == other.Id)
                return true;

            return false;
        }

        #endregion
    }
}
