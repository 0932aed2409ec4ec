using System.Collections.Generic;

namespace Pridevex.ZWave
{
    public partial class FrameGenerator
    {
        /// <summary>
        /// Joins a command: the header (class key, command key), then the parameter bytes.
        /// </summary>
        public static byte[] FillCmd(byte[] parameters, byte[] header)
        {
            List<byte> cmd = new List<byte>(header);
            cmd.AddRange(parameters);
            return cmd.ToArray();
        }

        /// <summary>
        /// Asks a node for the number of association groups it supports.
        /// </summary>
        public static byte[] Zw_AssociationGroupingsGetFrame()
        {
            return AssociationFrame(CommandClasses.CommandTypes.ASSOCIATION_GROUPINGS_GET, new byte[0]);
        }

        /// <summary>
        /// Asks a node for the nodes of an association group.
        /// </summary>
        public static byte[] Zw_AssociationGetFrame(byte groupId)
        {
            return AssociationFrame(CommandClasses.CommandTypes.ASSOCIATION_GET, new byte[] { groupId });
        }

        /// <summary>
        /// Adds nodes to an association group of a node.
        /// </summary>
        public static byte[] Zw_AssociationSetFrame(byte groupId, byte[] nodes)
        {
            return AssociationFrame(CommandClasses.CommandTypes.ASSOCIATION_SET, GroupAndNodes(groupId, nodes));
        }

        /// <summary>
        /// Removes nodes from an association group of a node.
        /// </summary>
        public static byte[] Zw_AssociationRemoveFrame(byte groupId, byte[] nodes)
        {
            return AssociationFrame(CommandClasses.CommandTypes.ASSOCIATION_REMOVE, GroupAndNodes(groupId, nodes));
        }

        private static byte[] GroupAndNodes(byte groupId, byte[] nodes)
        {
            List<byte> cmd = new List<byte>();
            cmd.Add(groupId);
            cmd.AddRange(nodes);
            return cmd.ToArray();
        }

        private static byte[] AssociationFrame(CommandClasses.CommandTypes command, byte[] parameters)
        {
            CommandClasses.CommandClass cClass = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_ASSOCIATION);
            CommandClasses.Command cCmd = cClass.FindCommandByName(command);
            return FillCmd(parameters, new byte[] { cClass.Key, cCmd.Key });
        }
    }
}
