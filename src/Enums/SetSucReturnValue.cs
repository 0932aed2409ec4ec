namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Result of setting the SUC node id.
    /// </summary>
    public enum SetSucReturnValue : byte
    {
        /// <summary>
        /// No result came back.
        /// </summary>
        SucUndefined = 0x00,

        /// <summary>
        /// The node accepted the SUC role.
        /// </summary>
        SucSetSucceeded = 0x05,

        /// <summary>
        /// The node refused the SUC role.
        /// </summary>
        SucSetFailed = 0x06,
    }
}
