namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Status of a rediscovery needed request.
    /// </summary>
    public enum RediscoveryNeededReturnValues : byte
    {
        /// <summary>
        /// The route is updated.
        /// </summary>
        Done = 0x00,

        /// <summary>
        /// The asked node will not help.
        /// </summary>
        LostFailed = 0x04,

        /// <summary>
        /// The asked node accepted to help.
        /// </summary>
        LostAccepted = 0x05,
    }
}
