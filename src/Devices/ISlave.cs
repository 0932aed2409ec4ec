/*
 * Extends IDevice with one extra call that takes no arguments and returns nothing.
 */
namespace Pridevex.ZWave.Devices
{
    public interface ISlave: IDevice
    {
        void Support9600Only();
    }
}
