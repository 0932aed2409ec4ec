using System;

namespace Pridevex.ZWave
{
    /// <summary>
    /// A bitmask of node ids or function ids: id n is bit (n - 1) &amp; 7 of byte (n - 1) &gt;&gt; 3,
    /// the rule of NodeMask and of the serial API capability bitmask.
    /// </summary>
    public class NodeBitmask
    {
        private byte[] mMask;

        /// <summary>
        /// Creates an empty bitmask of length 0.
        /// </summary>
        public NodeBitmask()
            : this(0)
        {
        }

        /// <summary>
        /// Creates a cleared bitmask of the given number of bytes.
        /// </summary>
        public NodeBitmask(int length)
        {
            mMask = new byte[length];
        }

        /// <summary>
        /// The number of bytes in the bitmask.
        /// </summary>
        public int Length
        {
            get { return mMask.Length; }
        }

        /// <summary>
        /// Replaces the bitmask with a copy of the given bytes.
        /// </summary>
        public void Store(byte[] mask)
        {
            mMask = (byte[])mask.Clone();
        }

        /// <summary>
        /// Returns a copy of the bitmask bytes.
        /// </summary>
        public byte[] Get()
        {
            return (byte[])mMask.Clone();
        }

        /// <summary>
        /// Returns the byte that holds the bit of the given id, 0 outside the bitmask.
        /// </summary>
        public byte Get(byte nodeId)
        {
            int index = (nodeId - 1) >> 3;
            return (nodeId == 0 || index >= mMask.Length) ? (byte)0 : mMask[index];
        }

        /// <summary>
        /// True when the bit of the given id is set; id 0 and ids past the end are never in.
        /// </summary>
        public bool ZWaveNodeMaskNodeIn(byte nodeId)
        {
            return (Get(nodeId) & (1 << ((nodeId - 1) & 7))) != 0;
        }

        /// <summary>
        /// Sets the bit of the given id.
        /// </summary>
        public void ZWaveNodeMaskSetBit(byte nodeId)
        {
            mMask[(nodeId - 1) >> 3] |= (byte)(1 << ((nodeId - 1) & 7));
        }

        /// <summary>
        /// Clears the bit of the given id.
        /// </summary>
        public void ZWaveNodeMaskClearBit(byte nodeId)
        {
            mMask[(nodeId - 1) >> 3] &= (byte)~(1 << ((nodeId - 1) & 7));
        }

        /// <summary>
        /// Clears every bit.
        /// </summary>
        public void ZWaveNodeMaskClear()
        {
            Array.Clear(mMask, 0, mMask.Length);
        }
    }
}
