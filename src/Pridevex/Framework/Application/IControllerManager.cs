namespace Pridevex.Framework.Application
{
    using System;

    /// <summary>
    /// Call Initialize with Console or GUI before relying on ApplicationMode. The manager is
    /// IDisposable, so its owner must dispose it.
    /// </summary>
    public interface IControllerManager : IDisposable
    {
        /// <summary>
        /// Initializes the specified application mode.
        /// </summary>
        /// <param name="applicationMode">The application mode.</param>
        void Initialize(ApplicationMode applicationMode);

        /// <summary>
        /// Gets the application mode.
        /// </summary>
        ApplicationMode ApplicationMode{get; }


    }
}
