// Stand-in for a Z-Wave controller module (no real module on these machines): a node record.
using System.Collections.Generic;

namespace ZWaveStandIn
{
    /// <summary>
    /// A node of the stand-in's network: its protocol information, command classes, BASIC value
    /// and association groups.
    /// </summary>
    public class Node
    {
        public byte Id;
        public byte Capability;
        public byte Security;
        public byte Basic;
        public byte Generic;
        public byte Specific;
        public byte[] CommandClasses = new byte[0];
        public bool IsFailed;
        public bool IsVirtual;
        public byte BasicValue;
        public byte[] RoutingLine;
        public Dictionary<byte, List<byte>> Groups = new Dictionary<byte, List<byte>>();

        /// <summary>
        /// Reads "CAPABILITY SECURITY BASIC GENERIC SPECIFIC CLASS..." from the given words.
        /// </summary>
        public static Node Parse(string[] words, int start)
        {
            Node node = new Node();
            node.Capability = Network.ParseByte(words[start]);
            node.Security = Network.ParseByte(words[start + 1]);
            node.Basic = Network.ParseByte(words[start + 2]);
            node.Generic = Network.ParseByte(words[start + 3]);
            node.Specific = Network.ParseByte(words[start + 4]);
            List<byte> classes = new List<byte>();
            for (int i = start + 5; i < words.Length; i++)
                classes.Add(Network.ParseByte(words[i]));
            node.CommandClasses = classes.ToArray();
            return node;
        }

        /// <summary>
        /// Node information: length, basic, generic, specific, command classes.
        /// </summary>
        public byte[] Info()
        {
            List<byte> info = new List<byte>();
            info.Add((byte)(CommandClasses.Length + 3));
            info.Add(Basic);
            info.Add(Generic);
            info.Add(Specific);
            info.AddRange(CommandClasses);
            return info.ToArray();
        }

        /// <summary>
        /// The node's answer to an application command, or null when it sends none: BASIC SET and
        /// GET, ASSOCIATION SET, REMOVE, GET and GROUPINGS GET.
        /// </summary>
        public byte[] Apply(byte[] command)
        {
            if (command.Length < 2)
                return null;
            if (command[0] == 0x20)
            {
                if (command[1] == 0x01 && command.Length > 2)
                    BasicValue = command[2];
                else if (command[1] == 0x02)
                    return new byte[] { 0x20, 0x03, BasicValue };
            }
            else if (command[0] == 0x85)
            {
                byte group = command.Length > 2 ? command[2] : (byte)0;
                if (!Groups.ContainsKey(group) && group >= 1 && group <= 2)
                    Groups[group] = new List<byte>();
                List<byte> nodes;
                Groups.TryGetValue(group, out nodes);
                if (command[1] == 0x01 && nodes != null)
                {
                    for (int i = 3; i < command.Length; i++)
                        if (!nodes.Contains(command[i]) && nodes.Count < 5)
                            nodes.Add(command[i]);
                }
                else if (command[1] == 0x04 && nodes != null)
                {
                    for (int i = 3; i < command.Length; i++)
                        nodes.Remove(command[i]);
                }
                else if (command[1] == 0x02 && nodes != null)
                {
                    List<byte> report = new List<byte> { 0x85, 0x03, group, 5, 0 };
                    report.AddRange(nodes);
                    return report.ToArray();
                }
                else if (command[1] == 0x05)
                    return new byte[] { 0x85, 0x06, 2 };
            }
            return null;
        }
    }
}
