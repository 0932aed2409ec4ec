/*
 * Defines the application-layer exception with the three usual Exception constructors, plus
 * InvalidResponseSerialApiException, a subclass offering only a parameterless constructor and so
 * no custom message.
 */
using System;

namespace Pridevex.ZWave.Exceptions
{
	public class ApplicationLayerException : Exception
	{
		public ApplicationLayerException()
			: base()
		{


		}
		public ApplicationLayerException(string describe)
			: base(describe)
		{


		}
		public ApplicationLayerException(string describe, Exception innerException)
			: base(describe, innerException)
		{

		}
	}
	
	public class InvalidResponseSerialApiException : ApplicationLayerException
	{
		public InvalidResponseSerialApiException():base()
		{
			
		}
	}
}
