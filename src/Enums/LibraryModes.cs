namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// The kind of library the manager is initialised for.
    /// </summary>
    public enum LibraryModes
    {
        /// <summary>
        /// A controller library.
        /// </summary>
        Controller = 0,

        /// <summary>
        /// A slave library.
        /// </summary>
        Slave = 1,
    }
}
