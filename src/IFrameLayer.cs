using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Logging;

namespace Pridevex.ZWave
{
    /// <summary>
    /// Builds and parses the serial API frames and acknowledges them.
    /// </summary>
    public interface IFrameLayer
    {
        /// <summary>
        /// Raised for every data frame received with a good checksum.
        /// </summary>
        event FrameReceivedEventHandler FrameReceived;

        /// <summary>
        /// Raised when the transport fails.
        /// </summary>
        event ExceptionReceivedEventHandler ExceptionReceived;

        /// <summary>
        /// Binds the frame layer to its transport layer and the shared log.
        /// </summary>
        void Init(ITransportLayer transportLayer, ThreadedBindingList<LogPacket> logDataSource);

        /// <summary>
        /// Opens the named port through the transport layer.
        /// </summary>
        void Open(string portName);

        /// <summary>
        /// Closes the port.
        /// </summary>
        void Close();

        /// <summary>
        /// Creates an empty data frame of the given type and command.
        /// </summary>
        IDataFrame CreateDataFrame(FrameTypes type, byte command);

        /// <summary>
        /// Sends a frame and waits for its ACK, sending it again on NAK, CAN or no ACK a bounded
        /// number of times. Returns false when no ACK came.
        /// </summary>
        bool Write(IDataFrame frame);
    }
}
