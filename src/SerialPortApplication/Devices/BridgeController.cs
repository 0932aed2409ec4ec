using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    /// <summary>
    /// Bridge Controller
    /// </summary>
    public class BridgeController : Controller, IBridgeController
    {
        /// <summary>
        /// Create a object with the Bridge Controller functionality
        /// </summary>
        /// <param name="sessionLayer">The sessionLayer that the device exist in</param>
        internal BridgeController(ISessionLayer sessionLayer)
            : base(sessionLayer)
        {
        }

        /// <summary>
        /// Send a data buffer to another Z-Wave slave device.
        /// </summary>
        /// <param name="sourceId">Virtual slave source node ID</param>
        /// <param name="destinationId">Destination node ID</param>
        /// <param name="data">Buffer containing data</param>
        /// <param name="txOptions">Transmit option bitmask</param>
        /// <returns>Transmit status</returns>        
        public TransmitStatuses SendSlaveData(byte sourceId, byte destinationId, byte[] data, TransmitOptions txOptions)
        {
            this.LogTopSession();

            // With the throw flag the check throws for an unsupported command, so nothing is sent.
            this.IsSupportedSerialApiCommand(FunctionIds.FUNC_ID_ZW_SEND_SLAVE_DATA, true);

            // The layout is source, destination, one byte left unset, length, data, txOptions,
            // sequence number. For 3 data bytes: 3 + 6 = 9 bytes, with data at indexes 4 to 6.
            byte[] param = new byte[data.Length + 6];
            param[0] = sourceId;
            param[1] = destinationId;
            // The length is cast to a byte, so it wraps for data of 256 bytes or more.
            param[3] = (byte)data.Length;
            for (int i = 0; i < data.Length; i++)
            {
                param[i + 4] = data[i];
            }
            param[param.Length - 2] = (byte)txOptions;
            param[param.Length - 1] = this.SessionLayer.SequenceNumber;

            System.Collections.Generic.List<byte[]> res =
                                this.SessionLayer.ExecuteRequest(
                                    FunctionIds.FUNC_ID_ZW_SEND_SLAVE_DATA,
                                    2,
                                    Pridevex.ZWave.SerialPortApplication.Devices.Controller.TIMEOUT,
                                    param);

            // The transmit status is the second byte of the second frame; a short or missing reply
            // gives ResMissing.
            if ((2 == res.Count) && (1 < res[1].Length))
            {
                return (TransmitStatuses)res[1][1];
            }

            return TransmitStatuses.ResMissing;
        }

        /* BRIDGE SEND SLAVE NODE INFORMATION */
        /// <summary>
        /// Send node information from a virtual slave 
        /// node to a destination node
        /// </summary>
        /// <param name="sourceId">Virtual slave node that emits node information.</param>
        /// <param name="destinationId">Destination node ID that receives node information.</param>
        /// <param name="txOptions">Transmit option bitmask.</param>
        /// <returns>Transmit status</returns>
        public TransmitStatuses SendSlaveNodeInformation(byte sourceId, byte destinationId, TransmitOptions txOptions)
        {
            this.LogTopSession();

            // As in SendSlaveData, an unsupported command throws before the send.
            this.IsSupportedSerialApiCommand(FunctionIds.FUNC_ID_ZW_SEND_SLAVE_NODE_INFO, true);

            // Four bytes: source, destination, txOptions, sequence number; Length-2 and Length-1
            // are indexes 2 and 3.
            byte[] param = new byte[4];
            param[0] = sourceId;
            param[1] = destinationId;
            param[param.Length - 2] = (byte)txOptions;
            param[param.Length - 1] = this.SessionLayer.SequenceNumber;
            System.Collections.Generic.List<byte[]> res =
                                this.SessionLayer.ExecuteRequest(
                                    FunctionIds.FUNC_ID_ZW_SEND_SLAVE_NODE_INFO,
                                    2,
                                    Pridevex.ZWave.SerialPortApplication.Devices.Controller.TIMEOUT,
                                    param);
            if ((2 == res.Count) && (1 < res[1].Length))
            {
                return (TransmitStatuses)res[1][1];
            }

            return TransmitStatuses.ResMissing;
        }

        /// <summary>
        /// Send node information from a virtual slave node.
        /// </summary>
        /// <param name="nodeId">Virtual slave node.</param>
        /// <param name="listening">set if node is listening</param>
        /// <param name="generic">Generic device type</param>
        /// <param name="specific">Specific device type</param>
        /// <param name="nodeParameter">Node parameter buffer.</param>
        public void SendSlaveNodeInformation(byte nodeId, bool listening, byte generic, byte specific, byte[] nodeParameter)
        {
            this.LogTopSession();

            if (nodeParameter == null)
            {
                // The name passed to the exception is "nodeParm", not the parameter's own name.
                throw new System.ArgumentNullException("nodeParm");
            }

            if (this.IsSupportedSerialApiCommand(FunctionIds.FUNC_ID_SERIAL_API_SLAVE_NODE_INFO, true))
            {
                // For 2 parameter bytes: 2 + 6 = 8 bytes. The data sits at indexes 5 to 6, index 7
                // holds the sequence number, and index 6 + n stays zero.
                byte[] param = new byte[nodeParameter.Length + 6];
                param[0] = nodeId;
                param[1] = listening ? (byte)0x01 : (byte)0x00;
                param[2] = generic;
                param[3] = specific;
                param[4] = (byte)nodeParameter.Length;

                for (int i = 0; i < nodeParameter.Length; i++)
                {
                    param[i + 5] = nodeParameter[i];
                }

                param[param.Length - 1] = this.SessionLayer.SequenceNumber;

                this.SessionLayer.ExecuteNonRequest(FunctionIds.FUNC_ID_SERIAL_API_SLAVE_NODE_INFO, param);
            }
        }

        /// <summary>
        /// Set slave node learn mode
        /// </summary>
        /// <param name="nodeId">Virtual slave node id ( 0 = learn next free node id )</param>
        /// <param name="learnMode">Learn mode</param>
        /// <returns>Information of virtual slave node added</returns>        
        public byte[] SetSlaveLearnMode(byte nodeId, SlaveLearnMode learnMode)
        {
            this.LogTopSession();

            // These three lines reset the shared state before the command, so a result from an
            // earlier call is never returned.
            this.waitForEvent = true;
            this.slaveLearnModeResult = null;
            this.ResetSignalResponseReceived();

            switch (learnMode)
            {
                case SlaveLearnMode.VirtualSlaveLearnModeAdd:
                case SlaveLearnMode.VirtualSlaveLearnModeRemove:

                    if (this.IsSupportedSerialApiCommand(FunctionIds.FUNC_ID_ZW_SET_SLAVE_LEARN_MODE, true))
                    {
                        this.SessionLayer.ExecuteNonRequest(FunctionIds.FUNC_ID_ZW_SET_SLAVE_LEARN_MODE, new byte[] { nodeId, System.Convert.ToByte(learnMode), this.SessionLayer.SequenceNumber });
                    }

                    // Add and remove only wait up to 1000 ms for the callback.
                    // slaveLearnModeResult is returned as it stands after that, which may be null.
                    this.WaitOneSignalResponseReceived(1000, true);

                    // Auto increment SequenceNumber (third callback).
                    this.SessionLayer.IsAutoIncrementSequenceNumber = true;

                    break;
                case SlaveLearnMode.VirtualSlaveLearnModeDisable:
                case SlaveLearnMode.VirtualSlaveLearnModeEnable:
                    {
                        // Enable and disable get their answer straight from the request's reply;
                        // if the command is unsupported the result stays null.
                        if (this.IsSupportedSerialApiCommand(FunctionIds.FUNC_ID_ZW_SET_SLAVE_LEARN_MODE, true))
                        {
                            this.slaveLearnModeResult = this.SessionLayer.ExecuteRequest(
                                                                                            FunctionIds.FUNC_ID_ZW_SET_SLAVE_LEARN_MODE,
                                                                                            new byte[]{
                                                                                                nodeId,
                                                                                                    System.Convert.ToByte(learnMode),
                                                                                                    this.SessionLayer.SequenceNumber
                                                                                            });
                        }

                        break;
                    }
            }

            // Cleared on every path, including when the command is unsupported.
            this.waitForEvent = false;


            return this.slaveLearnModeResult;
        }

        /// <summary>
        /// Return a list of virtual slave nodes
        /// </summary>
        /// <returns>Virtual slaves</returns>
        public NodeMask GetVirtualNodes()
        {
            this.LogTopSession();

            NodeMask lret = null;

            if (this.IsSupportedSerialApiCommand(FunctionIds.FUNC_ID_ZW_GET_VIRTUAL_NODES, true))
            {
                // Sent with an empty parameter array; the raw reply is handed to NodeMask
                // unparsed.
                byte[] res = this.SessionLayer.ExecuteRequest(FunctionIds.FUNC_ID_ZW_GET_VIRTUAL_NODES, new byte[] { });
                lret = new NodeMask(res);
            }
            // Returns null, not an empty mask, when the command is unsupported.
            return lret;
        }

        /// <summary>
        /// Set the node type, basic, generic and specific type for a in-part slave node.
        /// </summary>
        /// <param name="nodeId">Virtual slave node</param>
        /// <param name="listening">if node is listening</param>
        /// <param name="generic">generic device type</param>
        /// <param name="specific">specific class type</param>
        /// <param name="nodeParameter">Node parameters</param>
        public void SetSlaveNodeInformation(byte nodeId, byte listening, byte generic, byte specific, byte[] nodeParameter)
        {
            this.LogTopSession();

            // Unlike the overload above, no sequence number is appended, and a null nodeParameter
            // throws at the Length read.
            System.Collections.Generic.List<byte> parameter = new System.Collections.Generic.List<byte>();
            parameter.Add(nodeId);
            parameter.Add(listening);
            parameter.Add(generic);
            parameter.Add(specific);
            parameter.Add((byte)nodeParameter.Length);
            parameter.AddRange(nodeParameter);

            if (this.IsSupportedSerialApiCommand(FunctionIds.FUNC_ID_SERIAL_API_SLAVE_NODE_INFO, true))
            {
                this.SessionLayer.ExecuteNonRequest(FunctionIds.FUNC_ID_SERIAL_API_SLAVE_NODE_INFO, parameter.ToArray());
            }
        }
    }
}
