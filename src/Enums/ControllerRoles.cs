namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Roles of a controller in its network, built from its capability bits.
    /// </summary>
    [System.Flags]
    public enum ControllerRoles
    {
        /// <summary>
        /// No role.
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Secondary controller.
        /// </summary>
        Secondary = 0x01,

        /// <summary>
        /// Member of another network.
        /// </summary>
        OtherNetwork = 0x02,

        /// <summary>
        /// A node id server is present.
        /// </summary>
        NodeIdServerPresent = 0x04,

        /// <summary>
        /// The real primary controller.
        /// </summary>
        RealPrimary = 0x08,

        /// <summary>
        /// Static update controller.
        /// </summary>
        SUC = 0x10,

        /// <summary>
        /// SUC id server.
        /// </summary>
        SIS = 0x20,

        /// <summary>
        /// Inclusion controller.
        /// </summary>
        Inclusion = 0x40,
    }
}
