// Stand-in for a Z-Wave controller module (no real module on these machines): it speaks the
// serial API frame protocol on its end of a pseudo-terminal pair and answers each request in the
// layout that the library's device classes read, from the state of its Network.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

using Pridevex.ZWave.Enums;

namespace ZWaveStandIn
{
    /// <summary>
    /// The stand-in module: frames in and out, one request at a time.
    /// </summary>
    public class StandInModule
    {
        private const byte SOF = 0x01, ACK = 0x06, NAK = 0x15, CAN = 0x18;
        private const byte REQUEST = 0x00, RESPONSE = 0x01;

        private readonly string mPortName;
        private readonly Network mNetwork;
        private readonly Libraries mLibrary;
        private readonly Random mRandom = new Random();
        private readonly Queue<byte[]> mRequests = new Queue<byte[]>();
        private readonly AutoResetEvent mAck = new AutoResetEvent(false);
        private readonly object mWriteLock = new object();
        private SerialPort mPort;
        private Thread mReader, mWorker;
        private volatile bool mRunning;
        private byte mAckTimeout = 15, mByteTimeout = 10;
        private Node mAdded;

        /// <summary>
        /// Creates a module of the given library on the named port, with the given network.
        /// </summary>
        public StandInModule(string portName, Network network, Libraries library)
        {
            mPortName = portName;
            mNetwork = network;
            mLibrary = library;
        }

        /// <summary>
        /// The module's state.
        /// </summary>
        public Network Network
        {
            get { return mNetwork; }
        }

        /// <summary>
        /// Opens the port and starts answering.
        /// </summary>
        public void Start()
        {
            mPort = new SerialPort(mPortName, 115200, Parity.None, 8, StopBits.One);
            mPort.ReadTimeout = 100;
            mPort.Open();
            mRunning = true;
            mReader = new Thread(ReadLoop) { IsBackground = true };
            mWorker = new Thread(WorkLoop) { IsBackground = true };
            mReader.Start();
            mWorker.Start();
        }

        /// <summary>
        /// Stops answering and closes the port.
        /// </summary>
        public void Stop()
        {
            mRunning = false;
            lock (mRequests)
                Monitor.PulseAll(mRequests);
            mReader.Join();
            mWorker.Join();
            mPort.Close();
        }

        /// <summary>
        /// A partly read frame is kept until its remaining bytes arrive, however long that takes,
        /// and any lone byte other than SOF or ACK is dropped. A real module drops an incomplete
        /// frame once its byte timeout runs out.
        /// </summary>
        private void ReadLoop()
        {
            List<byte> frame = new List<byte>();
            byte[] buffer = new byte[256];
            while (mRunning)
            {
                int count;
                try
                {
                    count = mPort.Read(buffer, 0, buffer.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                for (int i = 0; i < count; i++)
                {
                    byte b = buffer[i];
                    if (frame.Count == 0)
                    {
                        if (b == SOF)
                            frame.Add(b);
                        else if (b == ACK)
                            mAck.Set();
                        continue;
                    }
                    frame.Add(b);
                    if (frame.Count == frame[1] + 2)
                    {
                        byte[] received = frame.ToArray();
                        frame.Clear();
                        bool good = Checksum(received, received.Length - 1) == received[received.Length - 1];
                        Write(new[] { good ? ACK : NAK });
                        if (good)
                        {
                            lock (mRequests)
                            {
                                mRequests.Enqueue(received);
                                Monitor.PulseAll(mRequests);
                            }
                        }
                    }
                }
            }
        }

        private void WorkLoop()
        {
            while (true)
            {
                byte[] frame;
                lock (mRequests)
                {
                    while (mRunning && mRequests.Count == 0)
                        Monitor.Wait(mRequests);
                    if (!mRunning)
                        return;
                    frame = mRequests.Dequeue();
                }
                byte[] data = new byte[frame.Length - 5];
                Array.Copy(frame, 4, data, 0, data.Length);
                try
                {
                    Handle(frame[3], data);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("stand-in: request 0x{0:X2} failed: {1}", frame[3], e.Message);
                }
            }
        }

        private static byte Checksum(byte[] frame, int end)
        {
            byte checksum = 0xFF;
            for (int i = 1; i < end; i++)
                checksum ^= frame[i];
            return checksum;
        }

        private void Write(byte[] bytes)
        {
            lock (mWriteLock)
                mPort.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Sends a frame and waits for its ACK, three tries at most.
        /// </summary>
        private void Send(byte type, byte command, params byte[] data)
        {
            byte[] frame = new byte[data.Length + 5];
            frame[0] = SOF;
            frame[1] = (byte)(data.Length + 3);
            frame[2] = type;
            frame[3] = command;
            data.CopyTo(frame, 4);
            frame[frame.Length - 1] = Checksum(frame, frame.Length - 1);
            // Each try waits a fixed 1600 ms for the ACK, and after the third try the frame is
            // dropped without notice. The timeouts set through CmdSerialApiSetTimeouts never
            // change this wait, whereas a real module waits for the ACK timeout it was given.
            for (int attempt = 0; attempt < 3; attempt++)
            {
                mAck.Reset();
                Write(frame);
                if (mAck.WaitOne(1600))
                    return;
            }
        }

        private void Respond(byte command, params byte[] data)
        {
            Send(RESPONSE, command, data);
        }

        private void Callback(byte command, params byte[] data)
        {
            Send(REQUEST, command, data);
        }

        private static byte Last(byte[] data)
        {
            return data.Length > 0 ? data[data.Length - 1] : (byte)0;
        }

        private static byte At(byte[] data, int index)
        {
            return index < data.Length ? data[index] : (byte)0;
        }

        private bool IsController
        {
            get { return mLibrary != Libraries.SlaveLib && mLibrary != Libraries.SlaveEnhancedLib && mLibrary != Libraries.SlaveRoutingLib; }
        }

        /// <summary>
        /// The function ids this module answers: the capability bitmask.
        /// </summary>
        public static readonly CommandTypes[] Supported = (CommandTypes[])Enum.GetValues(typeof(CommandTypes));

        private byte Status(bool ok)
        {
            return ok ? (byte)TransmitStatuses.Ok : (byte)TransmitStatuses.NoAck;
        }

        /// <summary>
        /// Delivers an application command to a node, and its answer, if any, to the host: as an
        /// application command handler frame, the bridge form on a bridge library, the slave form
        /// when the command came from a virtual node.
        /// </summary>
        private void Deliver(byte source, byte destination, byte[] command)
        {
            if (!mNetwork.IsReachable(destination))
                return;
            byte[] answer = mNetwork.Nodes[destination].Apply(command);
            if (answer == null)
                return;
            List<byte> frame = new List<byte>();
            byte handler;
            if (source != mNetwork.OwnId)
            {
                handler = (byte)CommandTypes.CmdApplicationSlaveCommandHandler;
                frame.AddRange(new byte[] { 0, destination, source });
            }
            else if (mLibrary == Libraries.ControllerBridgeLib)
            {
                handler = (byte)CommandTypes.CmdApplicationBridgeCommandHandler;
                frame.AddRange(new byte[] { 0, mNetwork.OwnId, destination });
            }
            else
            {
                handler = (byte)CommandTypes.CmdApplicationCommandHandler;
                frame.AddRange(new byte[] { 0, destination });
            }
            frame.Add((byte)answer.Length);
            frame.AddRange(answer);
            Callback(handler, frame.ToArray());
        }

        /// <summary>
        /// No radio is imitated. The transmit status comes only from the node table, and the node's
        /// answer is built at once by Node.Apply after the callback, with no routing, delay or
        /// retransmission as on a real network.
        /// </summary>
        private void SendData(byte command, byte source, byte node, byte[] data, int start)
        {
            byte length = data[start];
            byte[] payload = data.Skip(start + 1).Take(length).ToArray();
            bool ok = mNetwork.IsReachable(node);
            Respond(command, 1);
            Callback(command, Last(data), Status(ok));
            Deliver(source, node, payload);
        }

        private byte[] NodeInfoFrame(byte funcId, byte status, Node node)
        {
            List<byte> frame = new List<byte> { funcId, status, node == null ? (byte)0 : node.Id };
            if (node == null)
                frame.Add(0);
            else
                frame.AddRange(node.Info());
            return frame.ToArray();
        }

        /// <summary>
        /// Starts an add: learn ready, then, with a node of the wanted kind waiting, node found,
        /// adding and protocol done. The add node stop then sends done.
        /// </summary>
        private void StartAdd(byte command, byte funcId, bool controllerOnly)
        {
            Callback(command, funcId, (byte)NodeStatuses.LearnReady, 0, 0);
            Node node = mNetwork.Waiting.Find(n => !controllerOnly || n.Basic <= 0x02);
            if (node == null)
            {
                if (controllerOnly)
                    Callback(command, funcId, (byte)NodeStatuses.Failed, 0, 0);
                return;
            }
            mNetwork.Waiting.Remove(node);
            node.Id = mNetwork.FreeId();
            mNetwork.Nodes[node.Id] = node;
            mAdded = node;
            Callback(command, funcId, (byte)NodeStatuses.NodeFound, 0, 0);
            byte status = node.Basic <= 0x02 ? (byte)NodeStatuses.AddingRemovingController : (byte)NodeStatuses.AddingRemovingSlave;
            Callback(command, NodeInfoFrame(funcId, status, node));
            Callback(command, funcId, (byte)NodeStatuses.ProtocolDone, node.Id, 0);
        }

        private void Handle(byte command, byte[] data)
        {
            Network n = mNetwork;
            byte funcId = Last(data);
            switch ((CommandTypes)command)
            {
                case CommandTypes.CmdZWaveGetVersion:
                    {
                        // Whatever library option is given, the same version text is reported,
                        // where a real module reports the version of its own firmware; only the
                        // library byte follows the option.
                        List<byte> version = new List<byte>(Encoding.ASCII.GetBytes("Z-Wave02.78\0"));
                        version.Add((byte)mLibrary);
                        Respond(command, version.ToArray());
                        break;
                    }
                case CommandTypes.CmdSerialApiGetCapabilities:
                    {
                        byte[] mask = new byte[32];
                        foreach (CommandTypes supported in Supported)
                            mask[((byte)supported - 1) >> 3] |= (byte)(1 << (((byte)supported - 1) & 7));
                        List<byte> caps = new List<byte> { 1, 2, 0x00, 0x86, 0x00, 0x01, 0x00, 0x5A };
                        caps.AddRange(mask);
                        Respond(command, caps.ToArray());
                        break;
                    }
                case CommandTypes.CmdSerialApiGetInit:
                    {
                        List<byte> init = new List<byte> { 5, (byte)((IsController ? 0 : 0x01) | (n.IsSecondary ? 0x04 : 0) | (n.IsSis ? 0x08 : 0)), 29 };
                        init.AddRange(IsController ? n.Mask(id => id == n.OwnId || (n.Nodes.ContainsKey(id) && (!n.Nodes[id].IsVirtual || mLibrary == Libraries.ControllerBridgeLib))) : new byte[29]);
                        init.Add(4);
                        init.Add(1);
                        Respond(command, init.ToArray());
                        break;
                    }
                case CommandTypes.SerialApiGetControllerCapabilities:
                    Respond(command, (byte)((n.IsSecondary ? 0x01 : 0x08) | (n.SucId == n.OwnId ? 0x10 : 0) | (n.SucId != 0 && n.IsSis ? 0x04 : 0)));
                    break;
                // The old pair is returned and the new pair stored, as a real module does. This
                // stub never reads either value again, so neither the ACK wait nor frame reception
                // changes.
                case CommandTypes.CmdSerialApiSetTimeouts:
                    Respond(command, mAckTimeout, mByteTimeout);
                    mAckTimeout = data[0];
                    mByteTimeout = data[1];
                    break;
                // Success is answered without changing anything, where a real module switches its
                // receiver as asked.
                case CommandTypes.CmdZWaveSetRfReceiveMode:
                    Respond(command, 1);
                    break;
                // These requests are accepted with no effect and no answer, so the sleep mode
                // request does not put anything to sleep as it would on a real module.
                case CommandTypes.CmdZWaveSetSleepMode:
                case CommandTypes.CmdApplicationNodeInformation:
                case CommandTypes.SerialApiReplicationReceiveComplete:
                case CommandTypes.SerialApiSlaveNodeInfo:
                    break;
                case CommandTypes.CmdBoardLed:
                    n.Leds[data[0]] = data[1] != 0;
                    break;
                case CommandTypes.CmdZWaveSendNodeInformation:
                    Callback(command, funcId, Status(data[0] == 0xFF || n.IsReachable(data[0])));
                    break;
                case CommandTypes.CmdZWaveSendData:
                case CommandTypes.CmdZWaveSendDataMeta:
                case CommandTypes.CmdZWaveSendDataMr:
                    SendData(command, n.OwnId, data[0], data, 1);
                    break;
                case CommandTypes.SerialApiReplicationSend:
                    Respond(command, 1);
                    Callback(command, funcId, Status(n.IsReachable(data[0])));
                    break;
                case CommandTypes.CmdZWaveSendDataMulti:
                    {
                        byte[] nodes = data.Skip(1).Take(data[0]).ToArray();
                        byte length = data[1 + data[0]];
                        byte[] payload = data.Skip(2 + data[0]).Take(length).ToArray();
                        Respond(command, 1);
                        Callback(command, funcId, Status(nodes.All(n.IsReachable)));
                        foreach (byte node in nodes)
                            Deliver(n.OwnId, node, payload);
                        break;
                    }
                case CommandTypes.CmdZWaveSendTestFrame:
                    Respond(command, 1);
                    Callback(command, funcId, Status(n.IsReachable(data[0])));
                    break;
                case CommandTypes.SerialApiSetRoutingTableLine:
                    if (n.Nodes.ContainsKey(data[0]))
                        n.Nodes[data[0]].RoutingLine = data.Skip(1).Take(29).ToArray();
                    Respond(command, (byte)(n.Nodes.ContainsKey(data[0]) ? 0 : 1));
                    break;
                case CommandTypes.SerialApiGetRoutingTableLine:
                    {
                        Node node;
                        n.Nodes.TryGetValue(data[0], out node);
                        Respond(command, node != null && node.RoutingLine != null ? node.RoutingLine
                            : n.Mask(id => id != data[0] && (id == n.OwnId || n.IsReachable(id))));
                        break;
                    }
                case CommandTypes.CmdZWaveGetRandom:
                    {
                        byte[] random = new byte[data[0]];
                        mRandom.NextBytes(random);
                        Respond(command, new byte[] { 1, data[0] }.Concat(random).ToArray());
                        break;
                    }
                case CommandTypes.CmdMemoryGetId:
                    Respond(command, n.HomeId.Concat(new[] { n.OwnId }).ToArray());
                    break;
                case CommandTypes.CmdMemoryGetByte:
                    Respond(command, n.Eeprom[data[0] << 8 | data[1]]);
                    break;
                case CommandTypes.CmdMemoryPutByte:
                    n.Eeprom[data[0] << 8 | data[1]] = data[2];
                    Respond(command, 1);
                    break;
                case CommandTypes.CmdMemoryGetBuffer:
                    Respond(command, n.Eeprom.Skip(data[0] << 8 | data[1]).Take(data[2]).ToArray());
                    break;
                case CommandTypes.CmdMemoryPutBuffer:
                    Array.Copy(data, 4, n.Eeprom, data[0] << 8 | data[1], data[2] << 8 | data[3]);
                    Respond(command, 1);
                    Callback(command, funcId);
                    break;
                case CommandTypes.SerialApiGetProtocolInfo:
                    {
                        Node node;
                        if (n.Nodes.TryGetValue(data[0], out node))
                            Respond(command, node.Capability, node.Security, 0, node.Basic, node.Generic, node.Specific);
                        else if (data[0] == n.OwnId)
                            Respond(command, 0xD3, 0x1C, 0, (byte)(IsController ? 0x02 : 0x04), OwnGeneric, OwnSpecific);
                        else
                            Respond(command, 0, 0, 0, 0, 0, 0);
                        break;
                    }
                case CommandTypes.SerialApiSetDefault:
                    n.Nodes.Clear();
                    n.SucId = 0;
                    n.IsSis = false;
                    n.IsSecondary = false;
                    n.OwnId = 1;
                    mRandom.NextBytes(n.HomeId);
                    Callback(command, funcId);
                    break;
                case CommandTypes.SerialApiAssignRoute:
                    Respond(command, 1);
                    Callback(command, funcId, Status(n.IsReachable(data[0]) && (data[1] == n.OwnId || n.IsReachable(data[1]))));
                    break;
                case CommandTypes.SerialApiDeleteReturnRoute:
                case CommandTypes.SerialApiAssignSucRoute:
                case CommandTypes.SerialApiDeleteSucRoute:
                    Respond(command, 1);
                    Callback(command, funcId, Status(n.IsReachable(data[0]) && (command == (byte)CommandTypes.SerialApiDeleteReturnRoute || n.SucId != 0)));
                    break;
                case CommandTypes.SerialApiRequestNeighborUpdate:
                    Callback(command, funcId, 0x21);
                    Callback(command, funcId, (byte)(n.IsReachable(data[0]) ? 0x22 : 0x23));
                    break;
                case CommandTypes.SerialApiRequestNodeNeighborUpdateMR:
                    Respond(command, 1);
                    Callback(command, 0x21, funcId);
                    Callback(command, new byte[] { (byte)(n.IsReachable(data[0]) ? 0x22 : 0x23) }
                        .Concat(n.Mask(id => id != data[0] && (id == n.OwnId || n.IsReachable(id)))).ToArray());
                    break;
                case CommandTypes.SerialApiALM:
                    if ((data[0] & 0x0F) == 0x05)
                    {
                        byte added = mAdded != null ? mAdded.Id : (byte)0;
                        mAdded = null;
                        Callback(command, data.Length > 1 ? funcId : (byte)0, (byte)NodeStatuses.Done, added, 0);
                    }
                    else if ((data[0] & 0x0F) != 0x06)
                        StartAdd(command, funcId, false);
                    break;
                case CommandTypes.SerialApiCreateNewPrimary:
                case CommandTypes.SerialApiChangeController:
                    if (data[0] == 0x02)
                    {
                        StartAdd(command, funcId, true);
                        if (mAdded != null && command == (byte)CommandTypes.SerialApiChangeController)
                            n.IsSecondary = true;
                    }
                    break;
                case CommandTypes.SerialApiARM:
                    if ((data[0] & 0x0F) != 0x05 && (data[0] & 0x0F) != 0x06)
                    {
                        Callback(command, funcId, (byte)NodeStatuses.LearnReady, 0, 0);
                        if (n.Leaving != 0 && n.Nodes.ContainsKey(n.Leaving))
                        {
                            Node node = n.Nodes[n.Leaving];
                            n.Nodes.Remove(node.Id);
                            n.Leaving = 0;
                            Callback(command, funcId, (byte)NodeStatuses.NodeFound, 0, 0);
                            Callback(command, NodeInfoFrame(funcId, (byte)NodeStatuses.AddingRemovingSlave, node));
                            Callback(command, funcId, (byte)NodeStatuses.Done, node.Id, 0);
                        }
                    }
                    break;
                // Learn started and learn done are reported at once, with the module's own id, and
                // the network stays as it is. A real module waits until another controller
                // includes or excludes it.
                case CommandTypes.SerialApiSetLearnMode:
                    if (data[0] != 0)
                    {
                        Callback(command, funcId, (byte)LearnMode.Started, 0);
                        Callback(command, funcId, (byte)LearnMode.Done, n.OwnId);
                    }
                    break;
                case CommandTypes.SerialApiEnableSuc:
                    n.IsSis = data[0] != 0 && (data[1] & 0x01) != 0;
                    Respond(command, 1);
                    break;
                case CommandTypes.CmdZWaveRequestNetworkUpdate:
                    Respond(command, 1);
                    Callback(command, funcId, (byte)(n.SucId == 0 ? RequestNetworkUpdateStatuses.Disabled : RequestNetworkUpdateStatuses.Done));
                    break;
                case CommandTypes.SerialApiSetSucNodeId:
                    if (data[0] == n.OwnId)
                    {
                        n.SucId = data[1] != 0 ? n.OwnId : (byte)0;
                        n.IsSis = data[1] != 0 && (data[3] & 0x01) != 0;
                        Respond(command, 1);
                    }
                    else
                    {
                        bool ok = n.IsReachable(data[0]);
                        if (ok)
                            n.SucId = data[1] != 0 ? data[0] : (byte)0;
                        Respond(command, 1);
                        Callback(command, funcId, (byte)(ok ? SetSucReturnValue.SucSetSucceeded : SetSucReturnValue.SucSetFailed));
                        if (ok)
                            Callback((byte)CommandTypes.CmdApplicationControllerUpdate, (byte)ApplicationControllerUpdateStatuses.SUC_ID, n.SucId, 0);
                    }
                    break;
                case CommandTypes.SerialApiGetSucNodeId:
                    Respond(command, n.SucId);
                    break;
                case CommandTypes.SerialApiSendSucId:
                    Respond(command, 1);
                    Callback(command, funcId, Status(n.SucId != 0 && n.IsReachable(data[0])));
                    break;
                case CommandTypes.CmdZWaveRediscoveryNeeded:
                    {
                        bool helper = n.Nodes.Values.Any(node => !node.IsFailed && !node.IsVirtual);
                        Respond(command, 1);
                        Callback(command, (byte)(helper ? RediscoveryNeededReturnValues.LostAccepted : RediscoveryNeededReturnValues.LostFailed), funcId);
                        if (helper)
                            Callback(command, (byte)RediscoveryNeededReturnValues.Done, funcId);
                        break;
                    }
                case CommandTypes.SerialApiRNI:
                    Respond(command, 1);
                    if (n.IsReachable(data[0]))
                    {
                        List<byte> update = new List<byte> { (byte)ApplicationControllerUpdateStatuses.NODE_INFO_RECEIVED, data[0] };
                        update.AddRange(n.Nodes[data[0]].Info());
                        Callback((byte)CommandTypes.CmdApplicationControllerUpdate, update.ToArray());
                    }
                    else
                        Callback((byte)CommandTypes.CmdApplicationControllerUpdate, (byte)ApplicationControllerUpdateStatuses.NODE_INFO_REQ_FAILED, 0, 0);
                    break;
                case CommandTypes.SerialApiIsFailedNode:
                    Respond(command, (byte)(n.Nodes.ContainsKey(data[0]) && n.Nodes[data[0]].IsFailed ? 1 : 0));
                    break;
                case CommandTypes.SerialApiMarkRemove:
                    {
                        bool failed = n.Nodes.ContainsKey(data[0]) && n.Nodes[data[0]].IsFailed;
                        if (failed)
                            n.Nodes.Remove(data[0]);
                        Respond(command, 0);
                        Callback(command, funcId, (byte)(failed ? FailedNodeStatus.FailedNodeRemoved : FailedNodeStatus.FailedNodeNotRemoved));
                        if (failed)
                            Callback((byte)CommandTypes.CmdApplicationControllerUpdate, (byte)ApplicationControllerUpdateStatuses.DELETE_DONE, data[0], 0);
                        break;
                    }
                case CommandTypes.SerialApiReplace:
                    {
                        bool failed = n.Nodes.ContainsKey(data[0]) && n.Nodes[data[0]].IsFailed;
                        Node node = failed ? n.Waiting.Find(w => w.Basic > 0x02) : null;
                        Respond(command, 0);
                        if (node == null)
                        {
                            Callback(command, funcId, (byte)FailedNodeStatus.FailedNodeReplaceFailed);
                            break;
                        }
                        Callback(command, funcId, (byte)FailedNodeStatus.FailedNodeReplace);
                        n.Waiting.Remove(node);
                        node.Id = data[0];
                        n.Nodes[node.Id] = node;
                        Callback(command, funcId, (byte)FailedNodeStatus.FailedNodeReplaceDone);
                        Callback((byte)CommandTypes.CmdApplicationControllerUpdate,
                            new byte[] { (byte)ApplicationControllerUpdateStatuses.ADD_DONE, node.Id }.Concat(node.Info()).ToArray());
                        break;
                    }
                case CommandTypes.SerialApiStoreNodeInfo:
                    n.Nodes[data[0]] = new Node { Id = data[0], Capability = data[1], Security = data[2], Basic = data[4], Generic = data[5], Specific = data[6] };
                    Respond(command, 1);
                    Callback(command, funcId);
                    break;
                case CommandTypes.SerialApiStoreHomeId:
                    n.HomeId = data.Take(4).ToArray();
                    n.OwnId = data[4];
                    Respond(command, 1);
                    break;
                case CommandTypes.SerialApiSendSlaveNodeInfo:
                    Respond(command, 1);
                    Callback(command, funcId, Status(IsVirtual(data[0]) && (data[1] == 0xFF || n.IsReachable(data[1]))));
                    break;
                case CommandTypes.SerialApiSendSlaveData:
                    SendData(command, data[0], data[1], data, 3);
                    break;
                case CommandTypes.SerialApiSlaveLearnMode:
                    Respond(command, 1);
                    if (data[1] == (byte)SlaveLearnMode.VirtualSlaveLearnModeAdd)
                    {
                        byte id = n.FreeId();
                        n.Nodes[id] = new Node { Id = id, IsVirtual = true, Basic = 0x03, Generic = 0x10, Specific = 0x01 };
                        Callback(command, funcId, 0x01, 0, id);
                    }
                    else if (data[1] == (byte)SlaveLearnMode.VirtualSlaveLearnModeRemove && IsVirtual(data[0]))
                    {
                        n.Nodes.Remove(data[0]);
                        Callback(command, funcId, 0x01, data[0], 0);
                    }
                    break;
                case CommandTypes.SerialApiGetVirtualNodes:
                    Respond(command, n.Mask(IsVirtual));
                    break;
                case CommandTypes.SerialApiIsVirtualNode:
                    Respond(command, (byte)(IsVirtual(data[0]) ? 1 : 0));
                    break;
                case CommandTypes.CmdFlashProgrammingEnable:
                case CommandTypes.CmdFlashProgrammingDisable:
                    n.SyncCount++;
                    Respond(command, n.SyncCount, funcId);
                    break;
                case CommandTypes.CmdFlashReadSignature:
                    Respond(command, n.Signature.Concat(new[] { funcId }).ToArray());
                    break;
                case CommandTypes.CmdFlashLockbitRead:
                    Respond(command, n.LockBits, funcId);
                    break;
                case CommandTypes.CmdFlashLockbitWrite:
                    n.LockBits = data[1];
                    Respond(command, 0x0D, funcId);
                    break;
                case CommandTypes.CmdFlashWriteCycleTimeSet:
                case CommandTypes.CmdBootDownload:
                case CommandTypes.CmdFlashCrcInSramForce:
                case CommandTypes.CmdFlashNmiExit:
                    Respond(command, 0x0D, funcId);
                    break;
                case CommandTypes.CmdFlashReceiverMode:
                    {
                        byte check = 0xFF;
                        for (int i = 0; i < data.Length - 2; i++)
                            check ^= data[i];
                        bool ok = data.Length == 1 || (data.Length == 6 && check == data[4]);
                        Respond(command, (byte)(ok ? 0x0D : 0x00), funcId);
                        break;
                    }
                case CommandTypes.CmdFlashNvmVersion:
                    Respond(command, 2, 78, funcId);
                    break;
                case CommandTypes.CmdFlashErase:
                    for (int i = 0; i < n.Flash.Length; i++)
                        n.Flash[i] = 0xFF;
                    Respond(command, 0x0D, funcId);
                    break;
            }
        }

        private bool IsVirtual(byte id)
        {
            return mNetwork.Nodes.ContainsKey(id) && mNetwork.Nodes[id].IsVirtual;
        }

        private byte OwnGeneric
        {
            get { return mLibrary == Libraries.InstallerLib ? (byte)0x01 : IsController ? (byte)0x02 : (byte)0x10; }
        }

        private byte OwnSpecific
        {
            get { return mLibrary == Libraries.InstallerLib ? (byte)0x03 : (byte)0x01; }
        }
    }
}
