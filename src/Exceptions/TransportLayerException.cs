/*
 * Defines the transport-layer exception, deriving from Exception; its empty, message and
 * message-with-inner constructors each hand their arguments to the base.
 */
using System;

namespace Pridevex.ZWave.Exceptions
{
	public class TransportLayerException:Exception
	{
        public TransportLayerException()
            : base()
        {


        }
        public TransportLayerException(string describe, Exception innerException)
            : base(describe, innerException)
        {


        }
        public TransportLayerException(string describe)
            : base(describe)
        {


        }

    }
}
