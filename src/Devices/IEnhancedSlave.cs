namespace Pridevex.ZWave.Devices
{
    using Pridevex.ZWave.Enums;

    /// <summary>
    /// Interface for Enhanced Slave devices.
    /// </summary>
    public interface IEnhancedSlave: ISlave
    {
        /// <summary>
        /// Both methods return void, so their results cannot be read from the call.
        /// </summary>
        void RequestNewRouteDestinations();

        void IsNodeWithinDirectRange();
    }
}
