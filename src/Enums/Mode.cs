namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Add node modes.
    /// </summary>
    public enum Mode : byte
    {
        /// <summary>
        /// Add any kind of node.
        /// </summary>
        NodeAny = 0x01,
    }
}
