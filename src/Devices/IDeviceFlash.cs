using System.Collections.Generic;

namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// The flash of a Z-Wave module.
    /// </summary>
    public interface IDeviceFlash
    {
        /// <summary>
        /// The device this flash belongs to.
        /// </summary>
        IDevice Device { get; set; }

        /// <summary>
        /// The flash pages; Device.ReadSignatureBits sizes the list for the chip.
        /// </summary>
        List<IFlashPage> Pages { get; set; }

        /// <summary>
        /// Erases the flash.
        /// </summary>
        /// <param name="isAsic">True for an ASIC ZW0102.</param>
        void Erase(bool isAsic);
    }
}
