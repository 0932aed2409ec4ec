using System;

namespace Pridevex.ZWave.Exceptions
{
	/// <summary>
	/// thrown in case of runtime configuration doesn't match the expected format.
	/// </summary>
	public class RuntimeConfigurationException:System.ApplicationException
	{
		/// <summary>
		/// This derives from ApplicationException, unlike the layer exceptions, which derive from
		/// Exception.
		/// </summary>
		public RuntimeConfigurationException():base()
		{
			
		}
	}
}
