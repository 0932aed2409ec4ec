using System;

namespace Pridevex.ZWave.Events
{
	/// <summary>
	/// Event argumnets for DataReceived event of IntransportLayer implementation class
	/// </summary>
	public class DataReceivedEventArgs:EventArgs
	{
		/// <summary>
		/// Pyaload bytes
		/// </summary>
		public byte[] Data;

		/// <summary>
		/// Initilize DataReceivedEventArgs with the given values.
		/// </summary>
		public DataReceivedEventArgs(byte[] data)
		{
			// The array is stored by reference, so the receiver does not own a copy.
			Data = data;
		}
	}
}
