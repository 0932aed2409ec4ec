namespace Pridevex.ZWave.Exceptions
{
	/// <summary>
	/// throw when Serial API does not supports a command.
	/// </summary>
	public class NotSupportedCommandSerialApiException : ApplicationLayerException
	{
		/// <summary>
		/// constructor
		/// </summary>
		public NotSupportedCommandSerialApiException():base()
		{
			
		}
	}
}
