using System;
using System.Collections.Generic;
using System.Threading;

using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Exceptions;
using Pridevex.ZWave.Logging;

namespace Pridevex.ZWave.SerialPortSession
{
    /// <summary>
    /// The session layer: sends one request at a time and hands it the data frames that carry
    /// its command byte. Every data frame is also raised as ResponseReceived, in order, on a
    /// thread of its own, so a handler may start requests while another request waits.
    /// </summary>
    public class SessionLayer : ISessionLayer
    {
        private IFrameLayer mFrameLayer;
        private ThreadedBindingList<LogPacket> mLogDataSource;
        private readonly object mRequestLock = new object();
        private readonly object mSequenceLock = new object();
        private byte mSequenceNumber;
        private bool mIsAutoIncrementSequenceNumber = true;
        private TimeSpan mRequestTimeout = TimeSpan.FromSeconds(5);
        private PendingRequest mPending;
        private readonly Queue<ResponseReceivedEventArgs> mResponses = new Queue<ResponseReceivedEventArgs>();
        private Thread mDispatchThread;

        /// <summary>
        /// Raised for every data frame received, responses and callbacks alike.
        /// </summary>
        public event ResponseReceivedEventHandler ResponseReceived;

        /// <summary>
        /// Binds the session layer to its frame layer and the shared log.
        /// </summary>
        public void Init(IFrameLayer frameLayer, ThreadedBindingList<LogPacket> logDataSource)
        {
            mFrameLayer = frameLayer;
            mLogDataSource = logDataSource;
        }

        /// <summary>
        /// Opens the named port through the frame layer and listens to it until Close, so a
        /// session layer that has been replaced while closed hears nothing.
        /// </summary>
        public void Open(string portName)
        {
            mFrameLayer.Open(portName);
            mFrameLayer.FrameReceived += OnFrameReceived;
            if (mDispatchThread == null)
            {
                mDispatchThread = new Thread(DispatchLoop);
                mDispatchThread.IsBackground = true;
                mDispatchThread.Start();
            }
        }

        /// <summary>
        /// Stops listening to the frame layer and closes the port.
        /// </summary>
        public void Close()
        {
            mFrameLayer.FrameReceived -= OnFrameReceived;
            mFrameLayer.Close();
        }

        /// <summary>
        /// The next callback id, 1 to 255, while IsAutoIncrementSequenceNumber is true; the last
        /// one again while it is false.
        /// </summary>
        public byte SequenceNumber
        {
            get
            {
                lock (mSequenceLock)
                {
                    if (mIsAutoIncrementSequenceNumber || mSequenceNumber == 0)
                        mSequenceNumber = (byte)(mSequenceNumber % 255 + 1);
                    return mSequenceNumber;
                }
            }
        }

        /// <summary>
        /// Whether each read of SequenceNumber moves on to the next id.
        /// </summary>
        public bool IsAutoIncrementSequenceNumber
        {
            get { return mIsAutoIncrementSequenceNumber; }
            set { mIsAutoIncrementSequenceNumber = value; }
        }

        /// <summary>
        /// How long ExecuteRequest(cmd, data) waits for its answer; 5 seconds at first.
        /// </summary>
        public TimeSpan RequestTimeout
        {
            get { return mRequestTimeout; }
            set { mRequestTimeout = value; }
        }

        /// <summary>
        /// Sends a request and returns the Data of the next frame with the same command byte.
        /// </summary>
        public byte[] ExecuteRequest(byte command, byte[] data)
        {
            List<byte[]> answers = ExecuteRequest(command, 1, (int)mRequestTimeout.TotalMilliseconds, data);
            if (answers.Count == 0)
                throw new RequestTimeoutException("No answer to request 0x" + Tools.ToHexString(command));
            return answers[0];
        }

        /// <summary>
        /// Sends a request and returns the Data of the next frame with the same command byte.
        /// </summary>
        public byte[] ExecuteRequest(CommandTypes command, params byte[] data)
        {
            return ExecuteRequest((byte)command, data);
        }

        /// <summary>
        /// Sends a request and returns the Data of up to count frames with the same command byte,
        /// fewer when timeout milliseconds pass first.
        /// </summary>
        public List<byte[]> ExecuteRequest(CommandTypes command, int count, int timeout, byte[] data)
        {
            return ExecuteRequest((byte)command, count, timeout, data);
        }

        /// <summary>
        /// Sends a request and returns the Data of up to count frames with the same command byte,
        /// fewer when timeout milliseconds pass first. Throws SessionLayerException when the
        /// frame layer gets no ACK.
        /// </summary>
        public List<byte[]> ExecuteRequest(byte command, int count, int timeout, byte[] data)
        {
            lock (mRequestLock)
            {
                PendingRequest pending = new PendingRequest(command, count);
                mPending = pending;
                try
                {
                    Send(command, data);
                    pending.Done.WaitOne(timeout);
                }
                finally
                {
                    mPending = null;
                }
                lock (pending.Answers)
                {
                    return new List<byte[]>(pending.Answers);
                }
            }
        }

        /// <summary>
        /// Sends a request without waiting for an answer.
        /// </summary>
        public void ExecuteNonRequest(byte command, byte[] data)
        {
            Send(command, data);
        }

        /// <summary>
        /// Sends a request without waiting for an answer.
        /// </summary>
        public void ExecuteNonRequest(CommandTypes command, byte[] data)
        {
            Send((byte)command, data);
        }

        private void Send(byte command, byte[] data)
        {
            IDataFrame frame = mFrameLayer.CreateDataFrame(FrameTypes.Request, command);
            if (data != null)
                frame.AddPayload(data);
            Log(true, frame.GetFrameBuffer());
            if (!mFrameLayer.Write(frame))
                throw new SessionLayerException("Request 0x" + Tools.ToHexString(command) + " was not acknowledged");
        }

        private void Log(bool isOutgoing, byte[] frame)
        {
            if (mLogDataSource != null)
                mLogDataSource.Add(new LogPacket("Session", isOutgoing, frame));
        }

        /// <summary>
        /// Hands the frame to the waiting request when it carries its command, then queues it for
        /// ResponseReceived.
        /// </summary>
        private void OnFrameReceived(FrameReceivedEventArgs args)
        {
            Log(false, args.FrameBuffer);
            PendingRequest pending = mPending;
            if (pending != null && pending.Command == args.CommandType)
            {
                lock (pending.Answers)
                {
                    if (pending.Answers.Count < pending.Count)
                        pending.Answers.Add(args.Data);
                    if (pending.Answers.Count == pending.Count)
                        pending.Done.Set();
                }
            }
            lock (mResponses)
            {
                mResponses.Enqueue(new ResponseReceivedEventArgs(args.Data, args.CommandType, args.FrameBuffer));
                Monitor.Pulse(mResponses);
            }
        }

        private void DispatchLoop()
        {
            while (true)
            {
                ResponseReceivedEventArgs args;
                lock (mResponses)
                {
                    while (mResponses.Count == 0)
                        Monitor.Wait(mResponses);
                    args = mResponses.Dequeue();
                }
                try
                {
                    if (ResponseReceived != null)
                        ResponseReceived(args);
                }
                catch (Exception e)
                {
                    Tools._writeDebugDiagnosticMessage("ResponseReceived handler failed: " + e.Message, true, true);
                }
            }
        }

        /// <summary>
        /// A request waiting for its answers.
        /// </summary>
        private class PendingRequest
        {
            public readonly byte Command;
            public readonly int Count;
            public readonly List<byte[]> Answers = new List<byte[]>();
            public readonly ManualResetEvent Done = new ManualResetEvent(false);

            public PendingRequest(byte command, int count)
            {
                Command = command;
                Count = count;
            }
        }
    }
}
