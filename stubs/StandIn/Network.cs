// Stand-in for a Z-Wave controller module (no real module on these machines): its state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace ZWaveStandIn
{
    /// <summary>
    /// The stand-in module's state: home id, own node id, node table, nodes waiting to be added
    /// or leaving, SUC, EEPROM and flash. Read from a network file (see stubs/network.txt).
    /// </summary>
    public class Network
    {
        public byte[] HomeId = new byte[4];
        public byte OwnId = 1;
        public SortedDictionary<byte, Node> Nodes = new SortedDictionary<byte, Node>();
        public List<Node> Waiting = new List<Node>();
        public byte Leaving;
        public byte SucId;
        public bool IsSis;
        public bool IsSecondary;
        public byte[] Eeprom = new byte[0x4000];
        public byte[] Flash = new byte[0x10000];
        public byte[] Signature = { 0x7F, 0x7F, 0x7F, 0x7F, 0x1F, 0x02, 0x01 };
        public byte LockBits = 0xFF;
        public byte SyncCount;
        public Dictionary<byte, bool> Leds = new Dictionary<byte, bool>();

        /// <summary>
        /// Reads the network file; see stubs/network.txt for its lines.
        /// </summary>
        public static Network Load(string path)
        {
            Network network = new Network();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#"))
                    continue;
                switch (words[0])
                {
                    case "home":
                        uint home = ParseUInt(words[1]);
                        network.HomeId = new byte[] { (byte)(home >> 24), (byte)(home >> 16), (byte)(home >> 8), (byte)home };
                        network.OwnId = ParseByte(words[2]);
                        break;
                    case "node":
                        Node node = Node.Parse(words, 2);
                        node.Id = ParseByte(words[1]);
                        network.Nodes[node.Id] = node;
                        break;
                    case "waiting":
                        network.Waiting.Add(Node.Parse(words, 1));
                        break;
                    case "failed":
                        network.Nodes[ParseByte(words[1])].IsFailed = true;
                        break;
                    case "leaving":
                        network.Leaving = ParseByte(words[1]);
                        break;
                    case "virtual":
                        network.Nodes[ParseByte(words[1])] = new Node { Id = ParseByte(words[1]), IsVirtual = true, Basic = 0x03, Generic = 0x10, Specific = 0x01 };
                        break;
                }
            }
            return network;
        }

        public static byte ParseByte(string text)
        {
            return (byte)ParseUInt(text);
        }

        public static uint ParseUInt(string text)
        {
            return text.StartsWith("0x") ? uint.Parse(text.Substring(2), NumberStyles.HexNumber) : uint.Parse(text);
        }

        /// <summary>
        /// True for a node of the network that answers.
        /// </summary>
        public bool IsReachable(byte id)
        {
            Node node;
            return Nodes.TryGetValue(id, out node) && !node.IsFailed && !node.IsVirtual;
        }

        /// <summary>
        /// The lowest free node id.
        /// </summary>
        public byte FreeId()
        {
            byte id = 1;
            while (id == OwnId || Nodes.ContainsKey(id))
                id++;
            return id;
        }

        /// <summary>
        /// A 29-byte node mask: node n is bit (n - 1) of it.
        /// </summary>
        public byte[] Mask(Predicate<byte> selected)
        {
            byte[] mask = new byte[29];
            for (int id = 1; id <= 232; id++)
                if (selected((byte)id))
                    mask[(id - 1) >> 3] |= (byte)(1 << ((id - 1) & 7));
            return mask;
        }
    }
}
