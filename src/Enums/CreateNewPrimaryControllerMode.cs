namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Values are explicit and skip 0, so the default value of this enum is not a named member.
    /// </summary>
    public enum CreateNewPrimaryControllerMode
    {
        /// <summary>
        /// Mode to start add node process in primary controller.
        /// </summary>
        Start = 2,
        /// <summary>
        /// Mode to stop add node process in primary controller.
        /// </summary>
        Stop = 5,
        /// <summary>
        /// Controller could not transfer control of the network
        /// </summary>
        StopFailed = 6,
    }
}
