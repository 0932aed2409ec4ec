namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Status of a ZWaveManager.
    /// </summary>
    public enum ManagerStatus
    {
        /// <summary>
        /// Not initialised.
        /// </summary>
        None = 0,

        /// <summary>
        /// Every layer is initialised.
        /// </summary>
        Initialized = 1,
    }
}
