/*
 * Tests for the frame and session layers, run over a scripted transport instead of a serial port.
 * The transport records every write and answers a frame at once, so each exchange runs on the test
 * thread while Write is still running. The tests check that frames are sent again until
 * acknowledged, parsed across any read boundaries, and answered with ACK or NAK. They also check
 * how sequence numbers advance and wrap, and how requests end when no answer arrives.
 */
using System.Collections.Generic;
using System.Linq;

using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Events;
using Pridevex.ZWave.Logging;
using Pridevex.ZWave.SerialPortFrame;
using Pridevex.ZWave.SerialPortSession;
using Xunit;

namespace Pridevex.ZWave.Tests
{
    public class LayerTests
    {
        /// <summary>
        /// A transport that keeps what is written and answers each frame with the next of the
        /// given answers.
        /// </summary>
        internal class ScriptedTransport : ITransportLayer
        {
            /// <summary>
            /// Holds every write in order, including the one-byte ACK and NAK replies the frame
            /// layer sends back.
            /// </summary>
            public readonly List<byte[]> Written = new List<byte[]>();
            public readonly Queue<byte> Answers = new Queue<byte>();

            public event DataReceivedEventHandler DataReceived;

            public void Open(string portName) { }

            public void Close() { }

            public void Write(byte[] data)
            {
                Written.Add(data);
                // Only writes longer than one byte use up an answer, so the frame layer's own
                // acknowledgements never take an answer meant for a frame.
                if (data.Length > 1 && Answers.Count > 0)
                    Receive(Answers.Dequeue());
            }

            public void Receive(params byte[] data)
            {
                // Raised synchronously, so the frame layer handles the data before the Write or
                // Receive call that caused it returns.
                DataReceived(new DataReceivedEventArgs(data));
            }
        }

        [Fact]
        public void FramesAreSentAgainUntilAcknowledged()
        {
            ScriptedTransport transport = new ScriptedTransport();
            FrameLayer frameLayer = new FrameLayer();
            frameLayer.Init(transport, new ThreadedBindingList<LogPacket>());
            frameLayer.Open("scripted");
            IDataFrame frame = frameLayer.CreateDataFrame(FrameTypes.Request, 0x15);
            Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x15, 0xE9 }, frame.GetFrameBuffer());

            transport.Answers.Enqueue(FrameLayer.NAK);
            transport.Answers.Enqueue(FrameLayer.CAN);
            transport.Answers.Enqueue(FrameLayer.ACK);
            Assert.True(frameLayer.Write(frame));
            // NAK and CAN each lead to one more send and ACK ends it, so the queue gives three
            // writes.
            Assert.Equal(3, transport.Written.Count);

            transport.Written.Clear();
            // With the queue empty, nothing answers: one first send plus MAX_RETRANSMISSIONS
            // retries, then Write returns false.
            Assert.False(frameLayer.Write(frame));
            Assert.Equal(1 + FrameLayer.MAX_RETRANSMISSIONS, transport.Written.Count);
        }

        [Fact]
        public void FramesAreParsedWhateverTheReadBoundaries()
        {
            ScriptedTransport transport = new ScriptedTransport();
            FrameLayer frameLayer = new FrameLayer();
            ThreadedBindingList<LogPacket> log = new ThreadedBindingList<LogPacket>();
            frameLayer.Init(transport, log);
            frameLayer.Open("scripted");
            List<FrameReceivedEventArgs> frames = new List<FrameReceivedEventArgs>();
            frameLayer.FrameReceived += frames.Add;

            // A frame split across two reads must still come out as one event.
            transport.Receive(0x01, 0x04, 0x01);
            transport.Receive(0x13, 0x01, 0xE8);
            Assert.Single(frames);
            Assert.Equal(0x13, frames[0].CommandType);
            Assert.Equal(new byte[] { 0x01 }, frames[0].Data);
            Assert.Equal(6, frames[0].FrameBuffer.Length);
            Assert.Equal(new byte[] { FrameLayer.ACK }, transport.Written.Last());

            // The same frame with its last byte changed to 0x00 raises no event and is answered
            // with NAK.
            transport.Receive(0x01, 0x04, 0x01, 0x13, 0x01, 0x00);
            Assert.Single(frames);
            Assert.Equal(new byte[] { FrameLayer.NAK }, transport.Written.Last());

            // Two whole frames in a single read each raise an event.
            transport.Receive(0x01, 0x03, 0x01, 0x15, 0xE8, 0x01, 0x04, 0x01, 0x13, 0x01, 0xE8);
            Assert.Equal(3, frames.Count);
            Assert.Equal(0x15, frames[1].CommandType);
            Assert.Empty(frames[1].Data);
            // Four frames arrived in all, counting the rejected one, and the log holds four
            // entries.
            Assert.Equal(4, log.Count);
        }

        [Fact]
        public void SequenceNumbersMoveOnOnlyWhileAutoIncrementIsOn()
        {
            SessionLayer session = new SessionLayer();
            // Each read of SequenceNumber moves it on, starting at 1.
            Assert.Equal(1, session.SequenceNumber);
            Assert.Equal(2, session.SequenceNumber);
            session.IsAutoIncrementSequenceNumber = false;
            Assert.Equal(2, session.SequenceNumber);
            Assert.Equal(2, session.SequenceNumber);
            session.IsAutoIncrementSequenceNumber = true;
            for (int i = 3; i <= 255; i++)
                Assert.Equal(i, session.SequenceNumber);
            // After 255 it wraps to 1, so 0 is never handed out.
            Assert.Equal(1, session.SequenceNumber);
        }

        [Fact]
        public void RequestsTimeOutWithoutAnAnswer()
        {
            ScriptedTransport transport = new ScriptedTransport();
            FrameLayer frameLayer = new FrameLayer();
            SessionLayer session = new SessionLayer();
            frameLayer.Init(transport, null);
            session.Init(frameLayer, null);
            session.Open("scripted");
            session.RequestTimeout = System.TimeSpan.FromMilliseconds(100);
            // The ACK accepts the frame, but no answer frame follows, so the request ends after
            // the 100 ms timeout.
            transport.Answers.Enqueue(FrameLayer.ACK);
            Assert.Throws<Exceptions.RequestTimeoutException>(() => session.ExecuteRequest(0x15, null));
            transport.Answers.Enqueue(FrameLayer.ACK);
            Assert.Empty(session.ExecuteRequest(0x13, 2, 100, new byte[] { 2 }));
            // Nothing is queued here, so the frame is never acknowledged and the call fails with
            // SessionLayerException.
            Assert.Throws<Exceptions.SessionLayerException>(() => session.ExecuteNonRequest(0x11, new byte[0]));
        }
    }
}
