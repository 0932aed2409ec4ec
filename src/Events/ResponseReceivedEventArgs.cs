using System;

namespace Pridevex.ZWave.Events
{
    public class ResponseReceivedEventArgs:EventArgs
    {
		/// <summary>
		/// The arrays are held by reference, so handlers see the sender's buffers rather than
		/// copies.
		/// </summary>
		public byte [] Data;
        public byte CommandType;
		public byte[] FrameBuffer;
		/// <summary>
		/// Initializes ResponseReceivedEventArgs by the specified values.
		/// </summary>
		/// <param name="data">Payload data.</param>
		/// <param name="commandType">Command </param>
		public ResponseReceivedEventArgs(byte [] data, byte commandType, byte [] frameBuffer)
		{
			Data = data;
			CommandType = commandType;
			FrameBuffer = frameBuffer;
		}
    }
}
