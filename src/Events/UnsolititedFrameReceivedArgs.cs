using System;

namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Event arguments of a frame that no controller operation consumed.
    /// </summary>
    public class UnsolititedFrameReceivedArgs : EventArgs
    {
        /// <summary>
        /// The whole frame from SOF.
        /// </summary>
        public byte[] FrameBuffer;

        /// <summary>
        /// Initialises the arguments with the frame.
        /// </summary>
        public UnsolititedFrameReceivedArgs(byte[] frameBuffer)
        {
            FrameBuffer = frameBuffer;
        }
    }
}
