using System;
using System.IO.Ports;
using System.Threading;

using Pridevex.ZWave.Events;
using Pridevex.ZWave.Exceptions;

namespace Pridevex.ZWave.SerialPortTransport
{
    /// <summary>
    /// The transport layer: a serial port at 115200 baud 8N1, read by a thread of its own that
    /// hands on the bytes as they come.
    /// </summary>
    public class TransportLayer : ITransportLayer
    {
        private SerialPort mPort;
        private Thread mReadThread;
        private volatile bool mIsOpen;

        /// <summary>
        /// Raised on the read thread with the bytes read.
        /// </summary>
        public event DataReceivedEventHandler DataReceived;

        /// <summary>
        /// Opens the named port and starts reading.
        /// </summary>
        public void Open(string portName)
        {
            try
            {
                mPort = new SerialPort(portName, 115200, Parity.None, 8, StopBits.One);
                mPort.ReadTimeout = 100;
                mPort.Open();
            }
            catch (Exception e)
            {
                throw new TransportLayerException("Cannot open " + portName, e);
            }
            mIsOpen = true;
            mReadThread = new Thread(ReadLoop);
            mReadThread.IsBackground = true;
            mReadThread.Start();
        }

        /// <summary>
        /// Stops reading and releases the port.
        /// </summary>
        public void Close()
        {
            mIsOpen = false;
            if (mReadThread != null)
                mReadThread.Join();
            if (mPort != null)
                mPort.Close();
            mReadThread = null;
            mPort = null;
        }

        /// <summary>
        /// Writes the bytes to the port.
        /// </summary>
        public void Write(byte[] data)
        {
            try
            {
                mPort.Write(data, 0, data.Length);
            }
            catch (Exception e)
            {
                throw new TransportLayerException("Cannot write to the port", e);
            }
        }

        private void ReadLoop()
        {
            byte[] buffer = new byte[256];
            while (mIsOpen)
            {
                int count;
                try
                {
                    count = mPort.Read(buffer, 0, buffer.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                if (count > 0 && DataReceived != null)
                {
                    byte[] data = new byte[count];
                    Array.Copy(buffer, data, count);
                    DataReceived(new DataReceivedEventArgs(data));
                }
            }
        }
    }
}
