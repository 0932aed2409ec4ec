/*
 * Timer control with three parameterless calls: start, restart and stop.
 */
namespace Pridevex.ZWave.Devices
{
    public interface IDeviceTimer
    {
        void Start();

        void Restart();

        void Stop();
    }
}
