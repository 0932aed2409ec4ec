/*
 * Groups five settings as properties, each a single byte and so limited to 0 to 255.
 */
namespace Pridevex.ZWave.Devices
{
    public interface IFlashSettings
    {
        byte Frequency { get; set; }
        byte NormalPower { get; set; }
        byte LowPower { get; set; }
        byte RxMatch { get; set; }
        byte TxMatch { get; set; }
    }
}
