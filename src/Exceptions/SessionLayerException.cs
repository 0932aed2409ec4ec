/*
 * Defines the session-layer exception, deriving from Exception; its empty, message and
 * message-with-inner constructors each hand their arguments to the base.
 */
using System;

namespace Pridevex.ZWave.Exceptions
{
    public class SessionLayerException : Exception
    {
        public SessionLayerException()
            : base()
        {


        }
        public SessionLayerException(string describe, Exception innerException)
            : base(describe, innerException)
        {


        }

        public SessionLayerException(string describe)
            : base(describe)
        {


        }
    }

}
