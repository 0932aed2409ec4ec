using System.Collections.Generic;

using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.SerialPortFrame
{
    /// <summary>
    /// A serial API data frame: SOF LEN TYPE CMD DATA... CHK, where LEN counts the bytes after
    /// it and CHK is 0xFF xor LEN, TYPE, CMD and every DATA byte.
    /// </summary>
    public class DataFrame : IDataFrame
    {
        /// <summary>
        /// Start of frame.
        /// </summary>
        public const byte SOF = 0x01;

        private const int MAX_PAYLOAD = 255 - 3;

        private FrameTypes mType;
        private byte mCommand;
        private List<byte> mPayload = new List<byte>();

        /// <summary>
        /// Creates an empty frame of the given type and command.
        /// </summary>
        public DataFrame(FrameTypes type, byte command)
        {
            mType = type;
            mCommand = command;
        }

        /// <summary>
        /// The frame type.
        /// </summary>
        public FrameTypes Type
        {
            get { return mType; }
            set { mType = value; }
        }

        /// <summary>
        /// The serial API function id.
        /// </summary>
        public byte Command
        {
            get { return mCommand; }
            set { mCommand = value; }
        }

        /// <summary>
        /// Appends bytes; false, and nothing added, when LEN would pass 255.
        /// </summary>
        public bool AddPayload(byte[] data)
        {
            if (mPayload.Count + data.Length > MAX_PAYLOAD)
                return false;
            mPayload.AddRange(data);
            return true;
        }

        /// <summary>
        /// Appends a byte; false, and nothing added, when LEN would pass 255.
        /// </summary>
        public bool AddPayload(byte data)
        {
            return AddPayload(new byte[] { data });
        }

        /// <summary>
        /// The whole frame from SOF to the checksum.
        /// </summary>
        public byte[] GetFrameBuffer()
        {
            List<byte> frame = new List<byte>();
            frame.Add(SOF);
            frame.Add((byte)(mPayload.Count + 3));
            frame.Add((byte)mType);
            frame.Add(mCommand);
            frame.AddRange(mPayload);
            frame.Add(Checksum(frame, 1, frame.Count - 1));
            return frame.ToArray();
        }

        /// <summary>
        /// 0xFF xor the count bytes of frame from index start.
        /// </summary>
        public static byte Checksum(IList<byte> frame, int start, int count)
        {
            byte checksum = 0xFF;
            for (int i = start; i < start + count; i++)
                checksum ^= frame[i];
            return checksum;
        }
    }
}
