/*
 * Defines the request timeout exception with the usual three constructors; it derives directly
 * from Exception, so catching ApplicationLayerException does not catch it.
 */
using System;

namespace Pridevex.ZWave.Exceptions
{
    public class RequestTimeoutException : Exception
    {
        public RequestTimeoutException()
            : base()
        {

        }

        public RequestTimeoutException(string describe, Exception innerException)
            : base(describe, innerException)
        {


        }
        public RequestTimeoutException(string describe)
            : base(describe)
        {


        }

    }
}
