using Pridevex.ZWave.Devices;
using static Pridevex.ZWave.CommandClasses;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    /// <summary>
    /// Association command class
    /// </summary>
    public class Association : IAssociation
    {
        private IController mController;

        /// <summary>
        /// Create an association
        /// </summary>
        /// <param name="controller">The controller that is associated</param>
        public Association(IController controller)
        {
            this.mController = controller;
        }

        /// <summary>
        /// Report number of groupings supported on specified node
        /// </summary>
        /// <param name="nodeId">Node ID</param>
        /// <returns>
        /// Report number of supported grouping
        /// </returns>
        public byte GetGroupings(byte nodeId)
        {
            // The reply is not read, so this always returns 0; the transmit status is thrown away
            // too.
            this.mController.SendData(nodeId, Pridevex.ZWave.FrameGenerator.Zw_AssociationGroupingsGetFrame(), Pridevex.ZWave.Enums.TransmitOptions.TransmitOptionAcknowledge | Pridevex.ZWave.Enums.TransmitOptions.TransmitOptionAutoRoute | Pridevex.ZWave.Enums.TransmitOptions.TransmitOptionExplore);

            return 0;
        }

        /// <summary>
        /// Report all associations/endpoints in specified grouping on a specified node
        /// </summary>
        /// <param name="groupId">Grouping identifier</param>
        /// <param name="nodeId">Node ID</param>
        /// <returns>associated nodes</returns>
        public byte[] GetAssociations(byte groupId, byte nodeId)
        {
            // Always returns null; the report only comes back as a separate frame, and this method
            // does not wait for it.
            this.mController.SendData(nodeId, Pridevex.ZWave.FrameGenerator.Zw_AssociationGetFrame(groupId), Pridevex.ZWave.Enums.TransmitOptions.TransmitOptionAcknowledge | Pridevex.ZWave.Enums.TransmitOptions.TransmitOptionAutoRoute | Pridevex.ZWave.Enums.TransmitOptions.TransmitOptionExplore);

            return null;
        }

        /// <summary>
        /// Associates nodes to a grouping identifier
        /// </summary>
        /// <param name="srcNode">The node that must send the association report.</param>
        /// <param name="groupId">Grouping identifier.</param>
        /// <param name="nodes">A list of nodes, which must be in the association group.</param>
        /// <param name="assignRoutes">Association nodes.</param>
        public void CreateAssociation(IDevice srcNode, byte groupId, byte[] nodes, bool assignRoutes)
        {
            // Return routes are rebuilt only for routing slaves, and only when assignRoutes is
            // set.
            if (assignRoutes && srcNode.Basic == (byte)Pridevex.ZWave.Enums.Command.BasicTypes.BasicTypeRoutingSlave)
            {
                // If already assigned, delete the old return route first. 
                this.RemoveAssociation(srcNode, groupId, nodes, assignRoutes);

                foreach (byte n in nodes)
                {
                    // One return route is assigned for each target node, before the set frame is
                    // sent.
                    this.mController.AssignReturnRoute(srcNode.Id, n);
                }
            }

            Pridevex.ZWave.Enums.TransmitStatuses res =
                                    this.mController.SendData(
                                        srcNode.Id,
                                        Pridevex.ZWave.FrameGenerator.Zw_AssociationSetFrame(groupId, nodes),
                                        Pridevex.ZWave.Enums.TransmitOptions.TransmitOptionAcknowledge | Pridevex.ZWave.Enums.TransmitOptions.TransmitOptionAutoRoute | Pridevex.ZWave.Enums.TransmitOptions.TransmitOptionExplore);
            if (res != Pridevex.ZWave.Enums.TransmitStatuses.Ok)
            {
                // Any status other than Ok throws, with an empty message.
                throw new System.ApplicationException("");
            }
        }

        /// <summary>
        /// Removes nodes from a grouping identifier
        /// </summary>
        /// <param name="srcNode">The node that must send the association report.</param>
        /// <param name="groupId">Grouping identifier.</param>
        /// <param name="nodes">A list of nodes, which must be in the association group.</param>
        /// <param name="assignRoutes">Association nodes.</param>
        public void RemoveAssociation(IDevice srcNode, byte groupId, byte[] nodes, bool assignRoutes)
        {
            if (assignRoutes && srcNode.Basic == (byte)Pridevex.ZWave.Enums.Command.BasicTypes.BasicTypeRoutingSlave)
            {
                // Removes all return routes of the source node, not only those to the given nodes.
                this.mController.DeleteReturnRoute(srcNode.Id);
            }

            Pridevex.ZWave.Enums.TransmitStatuses res =
                                this.mController.SendData(
                                    srcNode.Id,
                                    Pridevex.ZWave.FrameGenerator.Zw_AssociationRemoveFrame(groupId, nodes),
                                    Pridevex.ZWave.Enums.TransmitOptions.TransmitOptionAcknowledge | Pridevex.ZWave.Enums.TransmitOptions.TransmitOptionAutoRoute | Pridevex.ZWave.Enums.TransmitOptions.TransmitOptionExplore);
            if (res != Pridevex.ZWave.Enums.TransmitStatuses.Ok)
            {
                throw new System.ApplicationException("");
            }
        }

        private byte GetGroupsCount(byte[] response)
        {
            byte lret = 0;
            // Needs more than 7 bytes and an application command at index 3. The payload length
            // sits at index 6 and the command class at index 7.
            if ((null != response) && (7 < response.Length) && ((byte)Pridevex.ZWave.Enums.CommandTypes.CmdApplicationCommandHandler == response[3]))
            {
                byte data_len = response[6];
                // For data_len = 5 the response needs at least 13 bytes, and data gets bytes 9 to
                // 11, which skips the class and command bytes. A data_len below 2 makes a negative
                // array size and throws.
                if (response.Length > (data_len + 7))
                {
                    byte[] data = new byte[data_len - 2];
                    for (int j = 0; j < data_len - 2; j++)
                    {
                        data[j] = response[j + 7 + 2];
                    }
                    if (response[7] == (byte)Pridevex.ZWave.Enums.Command.CommandClassKeys.Association)
                    {
                        CommandClass cc = Pridevex.ZWave.CommandClasses.Instance.COMMAND_CLASS_ASSOCIATION;
                        Command command = cc.FindCommandByKey(response[8]);
                        if (command != null && command.Key == (byte)Pridevex.ZWave.Enums.Command.AssociationCommandKeys.GroupingsReport)
                        {
                            PayloadValues pl = new PayloadValues(cc, command, data);
                            if (pl != null)
                            {
                                if (pl.ParametersValues != null)
                                {
                                    // Only a report with exactly one parameter is read; any other
                                    // report gives 0.
                                    if (pl.ParametersValues.Count == 1)
                                    {
                                        lret = pl.ParametersValues[0].Value[0];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return lret;
        }

        private byte[] GetNodesInGroup(byte[] response)
        {
            byte[] lret = null;
            if ((null != response) && (7 < response.Length) && ((byte)Pridevex.ZWave.Enums.CommandTypes.CmdApplicationCommandHandler == response[3]))
            {
                byte data_len = response[6];
                if (response.Length > (data_len + 7))
                {
                    byte[] data = new byte[data_len - 2];
                    for (int j = 0; j < data_len - 2; j++)
                    {
                        data[j] = response[j + 7 + 2];
                    }
                    if (response[7] == (byte)Pridevex.ZWave.Enums.Command.CommandClassKeys.Association)
                    {
                        CommandClass cc = Pridevex.ZWave.CommandClasses.Instance.COMMAND_CLASS_ASSOCIATION;
                        Command command = cc.FindCommandByKey(response[8]);
                        if (command != null && command.Key == (byte)Pridevex.ZWave.Enums.Command.AssociationCommandKeys.Report)
                        {
                            PayloadValues pl = new PayloadValues(cc, command, data);

                            // Expects at least four parsed parameters, the fourth being the node
                            // list; a shorter report throws here instead of returning null.
                            lret = pl.ParametersValues[3].Value;
                        }
                    }
                }
            }
            return lret;
        }
    }
}
