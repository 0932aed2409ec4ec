using System;
using System.Collections.Generic;
using System.Threading;

using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Logging;

namespace Pridevex.ZWave.SerialPortFrame
{
    /// <summary>
    /// The frame layer: builds and parses data frames, acknowledges the frames it receives and
    /// sends its own again when no ACK comes.
    /// </summary>
    public class FrameLayer : IFrameLayer
    {
        /// <summary>
        /// Acknowledge.
        /// </summary>
        public const byte ACK = 0x06;

        /// <summary>
        /// Negative acknowledge: a frame arrived with a bad checksum.
        /// </summary>
        public const byte NAK = 0x15;

        /// <summary>
        /// Cancel: the frame collided with one coming the other way.
        /// </summary>
        public const byte CAN = 0x18;

        /// <summary>
        /// How many times a frame is sent again after the first try.
        /// </summary>
        public const int MAX_RETRANSMISSIONS = 3;

        /// <summary>
        /// How long a sent frame waits for its ACK, in milliseconds.
        /// </summary>
        public const int ACK_TIMEOUT = 1600;

        private ITransportLayer mTransportLayer;
        private ThreadedBindingList<LogPacket> mLogDataSource;
        private readonly object mSendLock = new object();
        private readonly object mWriteLock = new object();
        private readonly AutoResetEvent mAnswerReceived = new AutoResetEvent(false);
        private byte mAnswer;
        private List<byte> mFrame = new List<byte>();

        /// <summary>
        /// Raised on the transport's read thread for every data frame with a good checksum.
        /// </summary>
        public event FrameReceivedEventHandler FrameReceived;

        /// <summary>
        /// Raised when the transport fails to write.
        /// </summary>
        public event ExceptionReceivedEventHandler ExceptionReceived;

        /// <summary>
        /// Binds the frame layer to its transport layer and the shared log.
        /// </summary>
        public void Init(ITransportLayer transportLayer, ThreadedBindingList<LogPacket> logDataSource)
        {
            mTransportLayer = transportLayer;
            mLogDataSource = logDataSource;
        }

        /// <summary>
        /// Opens the named port through the transport layer and listens to it until Close, so a
        /// frame layer that has been replaced while closed hears nothing.
        /// </summary>
        public void Open(string portName)
        {
            mFrame.Clear();
            mTransportLayer.Open(portName);
            mTransportLayer.DataReceived += OnDataReceived;
        }

        /// <summary>
        /// Stops listening to the transport layer and closes the port.
        /// </summary>
        public void Close()
        {
            mTransportLayer.DataReceived -= OnDataReceived;
            mTransportLayer.Close();
        }

        /// <summary>
        /// Creates an empty data frame.
        /// </summary>
        public IDataFrame CreateDataFrame(FrameTypes type, byte command)
        {
            return new DataFrame(type, command);
        }

        /// <summary>
        /// Sends the frame and waits for its ACK; sends it again after a NAK, a CAN or no answer,
        /// up to MAX_RETRANSMISSIONS times. False when it was never acknowledged or the
        /// transport failed.
        /// </summary>
        public bool Write(IDataFrame frame)
        {
            byte[] buffer = frame.GetFrameBuffer();
            lock (mSendLock)
            {
                for (int attempt = 0; attempt <= MAX_RETRANSMISSIONS; attempt++)
                {
                    mAnswerReceived.Reset();
                    if (!Send(buffer))
                        return false;
                    if (mAnswerReceived.WaitOne(ACK_TIMEOUT) && mAnswer == ACK)
                        return true;
                }
            }
            return false;
        }

        private bool Send(byte[] buffer)
        {
            try
            {
                lock (mWriteLock)
                {
                    mTransportLayer.Write(buffer);
                }
            }
            catch (Exception e)
            {
                if (ExceptionReceived != null)
                    ExceptionReceived(new ExceptionReceivedEventArgs(buffer, e));
                return false;
            }
            if (buffer.Length > 1)
                Log(true, buffer);
            return true;
        }

        private void Log(bool isOutgoing, byte[] data)
        {
            if (mLogDataSource != null)
                mLogDataSource.Add(new LogPacket("Frame", isOutgoing, data));
        }

        /// <summary>
        /// Parses the bytes as they come, whatever the read boundaries.
        /// </summary>
        private void OnDataReceived(DataReceivedEventArgs args)
        {
            foreach (byte b in args.Data)
            {
                if (mFrame.Count == 0)
                {
                    if (b == DataFrame.SOF)
                        mFrame.Add(b);
                    else if (b == ACK || b == NAK || b == CAN)
                    {
                        mAnswer = b;
                        mAnswerReceived.Set();
                    }
                    continue;
                }

                mFrame.Add(b);
                if (mFrame.Count > 1 && mFrame.Count == mFrame[1] + 2)
                {
                    byte[] buffer = mFrame.ToArray();
                    mFrame.Clear();
                    Receive(buffer);
                }
            }
        }

        private void Receive(byte[] buffer)
        {
            Log(false, buffer);
            if (buffer.Length < 5 || DataFrame.Checksum(buffer, 1, buffer.Length - 2) != buffer[buffer.Length - 1])
            {
                Send(new byte[] { NAK });
                return;
            }
            Send(new byte[] { ACK });

            byte[] data = new byte[buffer.Length - 5];
            Array.Copy(buffer, 4, data, 0, data.Length);
            if (FrameReceived != null)
                FrameReceived(new FrameReceivedEventArgs(data, false, buffer[3], buffer));
        }
    }
}
