using Pridevex.ZWave.Events;

namespace Pridevex.ZWave
{
    /// <summary>
    /// Moves bytes in and out of the serial port.
    /// </summary>
    public interface ITransportLayer
    {
        /// <summary>
        /// Raised with the bytes read, as they come.
        /// </summary>
        event DataReceivedEventHandler DataReceived;

        /// <summary>
        /// Opens the named port.
        /// </summary>
        void Open(string portName);

        /// <summary>
        /// Closes the port and releases it.
        /// </summary>
        void Close();

        /// <summary>
        /// Writes the bytes to the port.
        /// </summary>
        void Write(byte[] data);
    }
}
