using System;

namespace Pridevex.ZWave.Logging
{
    /// <summary>
    /// One entry of the shared log: what a layer sent or received, and when.
    /// </summary>
    public class LogPacket
    {
        private DateTime mTime = DateTime.Now;
        private string mSource;
        private bool mIsOutgoing;
        private byte[] mData;

        /// <summary>
        /// Creates an entry for the given layer, direction and bytes.
        /// </summary>
        public LogPacket(string source, bool isOutgoing, byte[] data)
        {
            mSource = source;
            mIsOutgoing = isOutgoing;
            mData = data;
        }

        /// <summary>
        /// When the entry was made.
        /// </summary>
        public DateTime Time
        {
            get { return mTime; }
        }

        /// <summary>
        /// The layer that made the entry.
        /// </summary>
        public string Source
        {
            get { return mSource; }
        }

        /// <summary>
        /// True for what was sent, false for what was received.
        /// </summary>
        public bool IsOutgoing
        {
            get { return mIsOutgoing; }
        }

        /// <summary>
        /// The bytes sent or received.
        /// </summary>
        public byte[] Data
        {
            get { return mData; }
        }

        /// <summary>
        /// Formats the entry as "source &gt; hex" for what was sent and "source &lt; hex" for what
        /// was received.
        /// </summary>
        public override string ToString()
        {
            return mSource + (mIsOutgoing ? " > " : " < ") + Tools.ToHexString(mData);
        }
    }
}
