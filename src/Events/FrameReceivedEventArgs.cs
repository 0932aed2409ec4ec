using System;

namespace Pridevex.ZWave.Events
{
	/// <summary>
	/// Event arguments for FrameReceived event of IFrameLayer implementation class
	/// </summary>
	public class FrameReceivedEventArgs:EventArgs
	{
		public byte[]Data;
		/// <summary>
		/// Fields are public and stored as passed, with no checks. Both arrays are kept by
		/// reference, not copied.
		/// </summary>
		public bool IsACK;
        public byte CommandType;
		public byte[] FrameBuffer;

		/// <summary>
		/// Initilise FrameReceivedEventArgs with the given values.
		/// </summary>
		public FrameReceivedEventArgs(byte[] data, bool isAck,byte commandType, byte[] frameBuffer)
		{
			Data = data;
			IsACK = isAck;
            CommandType = commandType;
			FrameBuffer = frameBuffer;
		}
	}
}
