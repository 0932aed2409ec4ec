using Pridevex.ZWave.Devices;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    /// <summary>
    /// Controller with Installer functionality
    /// </summary>
    public class InstallerController : Controller, IInstallerController
    {
        /// <summary>
        /// Create a object with the Installer Controller functionality
        /// </summary>
        /// <param name="sessionLayer">The sessionLayer that the device exist in</param>
        internal InstallerController(ISessionLayer sessionLayer)
            : base(sessionLayer)
        { }

        /// <summary>
        /// Measure initial TX counter values of a library
        /// </summary>
        public void TransmitCount()
        {
            // Every call throws, so nothing is measured; callers must not rely on this method
            // returning.
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Stores/sets the node information
        /// </summary>
        /// <param name="nodeId">Node ID</param>
        /// <param name="capability">Capability</param>
        /// <param name="security">Security</param>
        /// <param name="reserved">Should be 0.</param>
        /// <param name="basic">Basic device class</param>
        /// <param name="generic">Generic device class</param>
        /// <param name="specific">Specific device class</param>
        /// <returns>
        ///     True if information was stored, otherwise false
        /// </returns>
        public bool StoreNodeInfo(byte nodeId, byte capability, byte security, byte reserved, byte basic, byte generic, byte specific)
        {
            // Logged before the support check, so an unsupported command still leaves a trace in
            // the session log.
            this.LogTopSession();

            bool result = false;

            // If the command is unsupported the method returns false without sending anything, the
            // same result as a failed store.
            if (this.IsSupportedSerialApiCommand(FunctionIds.FUNC_ID_SERIAL_API_SET_NODE_ID, true))
            {
                // Expects two response frames; the sequence number is appended last so the
                // callback can be matched to this request.
                System.Collections.Generic.List<byte[]> res =
                        this.SessionLayer
                                .ExecuteRequest(
                                  FunctionIds.FUNC_ID_SERIAL_API_SET_NODE_ID,
                                  2,
                                  Pridevex.ZWave.SerialPortApplication.Devices.Controller.TIMEOUT,
                                  new byte[]
															{
																nodeId,
																capability,
																security,
																reserved,
																basic,
																generic,
																specific,
																SessionLayer.SequenceNumber
															});

                // Only the first byte of the first frame decides the result: any non-zero byte
                // means stored, zero means not stored.
                if ((res.Count == 2) && (res[0] != null) && (res[0].Length > 0))
                {
                    result = System.Convert.ToBoolean(res[0][0]);
                }
            }

            return result;
        }

        /// <summary>
        /// Store the include ZWave network HOME ID in a library.
        /// </summary>
        /// <param name="homeId">HOME ID in packet which is send to a node making it a secondary</param>
        /// <param name="nodeId">New node ID assigned to a node</param>
        public void StoreHomeID(byte[] homeId, byte nodeId)
        {
            this.LogTopSession();

            if (this.IsSupportedSerialApiCommand(FunctionIds.FUNC_ID_SERIAL_API_SET_SEC_HOMEID, true))
            {
                // Only the first four bytes of homeId are sent, so the array must hold at least
                // four; a shorter one throws IndexOutOfRangeException and a longer one is cut to
                // four.
                this.SessionLayer.ExecuteRequest(FunctionIds.FUNC_ID_SERIAL_API_SET_SEC_HOMEID, new byte[] { homeId[0], homeId[1], homeId[2], homeId[3], nodeId, this.SessionLayer.SequenceNumber });
            }
        }

        /// <summary>
        /// Verify Node information and update type of local controller.
        /// </summary>
        /// <returns>
        /// True if information matches the controller type.
        /// </returns>
        public override bool VerifyNodeInfo()
        {
            // Asks for the controller's own ID before searching, so Id is fresh when it is
            // compared below.
            bool result = false;

            base.Memory.GetId();

            // With a known node list, the match is against this controller's entry in that list,
            // not its own Generic value.
            if ((IncludedNodes != null) && (IncludedNodes.Count > 0))
            {
                foreach (Pridevex.ZWave.Devices.IDevice node in IncludedNodes)
                {
                    // Both the ID and the generic controller class must match; the first match
                    // ends the search.
                    if ((node.Id == Id) && (node.Generic == Pridevex.ZWave.SerialPortApplication.GenericDevices.Instance.GENERIC_TYPE_GENERIC_CONTROLLER.Key))
                    {
                        result = true;
                        break;
                    }
                }
            }
            else if (Generic == Pridevex.ZWave.SerialPortApplication.GenericDevices.Instance.GENERIC_TYPE_GENERIC_CONTROLLER.Key)
            {
                result = true;
            }

            return result;
        }
    }
}
