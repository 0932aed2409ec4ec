namespace Pridevex.ZWave.Devices
{
    using Pridevex.ZWave.Enums;

    /// <summary>
    /// Device led representation.
    /// </summary>
    public interface IDeviceLed
    {
        /// <summary>
        /// Gets or sets the led type.
        /// </summary>
        LedTypes Type { get; set; }

        /// <summary>
        /// Sets the led state.
        /// </summary>
        /// <param name="state">if set to <c>true</c> the led state is ON.</param>
        void SetState(bool state);
    }
}
