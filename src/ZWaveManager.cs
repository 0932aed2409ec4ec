using System;

using System.Windows.Forms;

using Pridevex.ZWave.Logging;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Runtime;

namespace Pridevex.ZWave
{
        /// <summary>
    /// Manages the interaction between layers and their instantiation.
    /// </summary>
	/// <remarks>
    /// Provides a programming model for application interaction with Z-Wave serial API.
    /// </remarks>
    public class ZWaveManager
    {
        /// <summary>
        /// Each layer field stays null until an Init overload or ChangeLayer assigns it through
        /// RuntimeManager.
        /// </summary>
        private IApplicationLayer   mApplicationLayer;
        private IFrameLayer         mFrameLayer;
        private ISessionLayer       mSessionLayer;
        private ITransportLayer     mTransportLayer;
        private	ManagerStatus		mStatus;
        /// <summary>
        /// This field is static, so every manager instance shares one mode, and the most recent
        /// Init call wins.
        /// </summary>
        public static LibraryModes  LibraryMode;
        /// <summary>
        /// Event occurs when Status property is changed.
        /// </summary>
        public event System.EventHandler StatusChanged;
        /// <summary>
        /// Contains items to be written on to log stream.
        /// </summary>
        private ThreadedBindingList<LogPacket> mLogDataSource = new ThreadedBindingList<LogPacket>();

        /// <summary>
        /// Gets the application layer instance.
        /// </summary>
        public IApplicationLayer ApplicationLayer
        {
            get
            {
                return mApplicationLayer;
            }
            set
            {
                mApplicationLayer = value;
            }
        }

        /// <summary>
        /// Gets the frame layer instance.
        /// </summary>
        public IFrameLayer FrameLayer
        {
            get
            {
                return mFrameLayer;
            }
            set
            {
                mFrameLayer = value;
            }
        }

        /// <summary>
        /// Gets the session layer instance.
        /// </summary>
        public ISessionLayer SessionLayer
        {
            get
            {
                return mSessionLayer;
            }
            set
            {
                mSessionLayer = value;
            }
        }

        /// <summary>
        /// Gets the transport layer instance.
        /// </summary>
        public ITransportLayer TransportLayer
        {
            get
            {
                return mTransportLayer;
            }
            set
            {
                mTransportLayer = value;
            }
        }

        /// <summary>
        /// Gets the status value indicating status of z-server.
        /// </summary>
        public ManagerStatus Status
        {
            get
            {
                return mStatus;
            }
            set
            {
                mStatus = value;
                // The event is raised on every assignment, even when the new value equals the old
                // one, and runs on the assigning thread.
                if (StatusChanged != null)
                {
                    StatusChanged.Invoke(this, EventArgs.Empty);
                }
            }
        }
        
        /// <summary>
        /// The same list instance goes to the frame and session layers, so their entries all land
        /// in one shared log.
        /// </summary>
        public ThreadedBindingList<LogPacket> LogDataSource
        {
            get
            {
                return mLogDataSource;
            }
        }


        /// <summary>
        /// Initializes the manager.
        /// </summary>
        public void Init(LibraryModes mode)
        { 
            // Layers are initialised bottom-up: the frame layer needs the transport, the session
            // layer needs the frame, and the application layer needs the session. Reordering these
            // calls hands a layer one that is not yet initialised.
            RuntimeManager.LoadAssemblies(this);
            FrameLayer.Init(TransportLayer, LogDataSource);
            SessionLayer.Init(FrameLayer,LogDataSource);
            ApplicationLayer.Init(SessionLayer);
            // Status is set only after every layer Init has returned. If any of them throws,
            // Status keeps its previous value. StatusChanged handlers run before LibraryMode is
            // updated.
            Status = ManagerStatus.Initialized;

            // Save the mode for later queries.
            LibraryMode = mode;
        }

        /// <summary>
        /// Initializes the components.
        /// </summary>
        public void Init(
            string applicationLayerDllName,
            string applicationLayerInstanceName,
            string transportLayerDllName,
            string transportLayerInstanceName,
            string sessionLayerDllName,
            string sessionLayerInstanceName,
            string frameLayerDllName,
            string frameLayerInstanceName,
            LibraryModes mode)
        {

            // Each DLL name is loaded as a file, and each instance name is the full type name
            // created from it.
            RuntimeManager.LoadAssemblies(
                this,
                applicationLayerDllName,
                applicationLayerInstanceName,
                transportLayerDllName,
                transportLayerInstanceName,
                sessionLayerDllName,
                sessionLayerInstanceName,
                frameLayerDllName,
                frameLayerInstanceName);

            FrameLayer.Init(TransportLayer, LogDataSource);
            SessionLayer.Init(FrameLayer, LogDataSource);
            ApplicationLayer.Init(SessionLayer);
            Status = ManagerStatus.Initialized;

            // Save the mode for later queries.
            LibraryMode = mode;
        }

        /// <summary>
        /// Change the specified layer and re-initialize the layers.
        /// </summary>
        public void ChangeLayer(
            RuntimeManager.Layers layer,
            string layerDllName,
            string layerInstanceName)
        {
            // Only the named layer is replaced, but all three Init calls run again so the layers
            // above it are rebound to the new instance. Status is not touched here.
            RuntimeManager.LoadAssembly(this,layer,layerDllName,layerInstanceName);

            FrameLayer.Init(TransportLayer, LogDataSource);
            SessionLayer.Init(FrameLayer, LogDataSource);
            ApplicationLayer.Init(SessionLayer);
        }
    }
}
