namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// One page of a module's flash.
    /// </summary>
    public interface IFlashPage
    {
    }
}
