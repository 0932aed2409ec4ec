using System;
using System.Collections.Generic;

using Pridevex.ZWave.Enums;
 
namespace Pridevex.ZWave.Devices
{
	public class DeviceLedCollection : List<IDeviceLed>
	{
		/// <summary>
		/// Finds the IDeviceLed having the given type.
		/// </summary>
		public IDeviceLed GetByType(LedTypes type)
		{
			IDeviceLed led = null;
			// Returns the first match in list order, or null when none matches. A null entry
			// throws.
			foreach (IDeviceLed iled in this)
			{
				if (iled.Type == type)
				{
					led = iled;
					break;
				}
			}

			return led;
		}
	}

}
