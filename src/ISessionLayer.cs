using System;
using System.Collections.Generic;

using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Logging;

namespace Pridevex.ZWave
{
    /// <summary>
    /// Sends serial API requests through the frame layer and matches the frames that answer
    /// them. Every data frame received, response or callback, is raised as ResponseReceived.
    /// </summary>
    public interface ISessionLayer
    {
        /// <summary>
        /// Raised for every data frame received.
        /// </summary>
        event ResponseReceivedEventHandler ResponseReceived;

        /// <summary>
        /// Binds the session layer to its frame layer and the shared log.
        /// </summary>
        void Init(IFrameLayer frameLayer, ThreadedBindingList<LogPacket> logDataSource);

        /// <summary>
        /// Opens the named port through the frame layer.
        /// </summary>
        void Open(string portName);

        /// <summary>
        /// Closes the port.
        /// </summary>
        void Close();

        /// <summary>
        /// The next callback id (1..255) while IsAutoIncrementSequenceNumber is true, the same id
        /// again while it is false.
        /// </summary>
        byte SequenceNumber { get; }

        /// <summary>
        /// Whether each read of SequenceNumber moves on to the next id.
        /// </summary>
        bool IsAutoIncrementSequenceNumber { get; set; }

        /// <summary>
        /// How long ExecuteRequest(cmd, data) waits for its answer.
        /// </summary>
        TimeSpan RequestTimeout { get; set; }

        /// <summary>
        /// Sends a request and returns the Data of the next frame with the same command byte.
        /// Throws RequestTimeoutException when none comes within RequestTimeout.
        /// </summary>
        byte[] ExecuteRequest(byte command, byte[] data);

        /// <summary>
        /// Sends a request and returns the Data of the next frame with the same command byte.
        /// </summary>
        byte[] ExecuteRequest(CommandTypes command, params byte[] data);

        /// <summary>
        /// Sends a request and returns the Data of up to count frames with the same command byte,
        /// fewer when timeout milliseconds pass first.
        /// </summary>
        List<byte[]> ExecuteRequest(byte command, int count, int timeout, byte[] data);

        /// <summary>
        /// Sends a request and returns the Data of up to count frames with the same command byte,
        /// fewer when timeout milliseconds pass first.
        /// </summary>
        List<byte[]> ExecuteRequest(CommandTypes command, int count, int timeout, byte[] data);

        /// <summary>
        /// Sends a request without waiting for an answer.
        /// </summary>
        void ExecuteNonRequest(byte command, byte[] data);

        /// <summary>
        /// Sends a request without waiting for an answer.
        /// </summary>
        void ExecuteNonRequest(CommandTypes command, byte[] data);
    }
}
