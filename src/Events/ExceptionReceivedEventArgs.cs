/*
 * Bundles received bytes with the exception they raised as public fields, copied unchanged, null
 * included.
 */
using System;

namespace Pridevex.ZWave.Events
{
    public class ExceptionReceivedEventArgs : EventArgs
    {
        public byte[] Data;
        public Exception InnerException;
        public ExceptionReceivedEventArgs(byte[] data, Exception innerException)
        {
            Data = data;
            InnerException = innerException;
        }
    }
}
