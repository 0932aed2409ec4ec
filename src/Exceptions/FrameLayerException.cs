/*
 * Defines the frame-layer exception, deriving from Exception; its empty, message and
 * message-with-inner constructors each pass their arguments straight to the base.
 */
using System;

namespace Pridevex.ZWave.Exceptions
{
    public class FrameLayerException : Exception
    {
        public FrameLayerException()
            : base()
        {


        }
        public FrameLayerException(string describe)
            : base(describe)
        {


        }
        public FrameLayerException(string describe, Exception innerException)
            : base(describe, innerException)
        {


        }
    }
}
