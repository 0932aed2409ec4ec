namespace Pridevex.ZWave.Enums.Command
{
    /// <summary>
    /// Command class keys the device classes test for.
    /// </summary>
    public enum CommandClassKeys : byte
    {
        /// <summary>
        /// COMMAND_CLASS_ASSOCIATION.
        /// </summary>
        Association = 0x85,
    }
}
