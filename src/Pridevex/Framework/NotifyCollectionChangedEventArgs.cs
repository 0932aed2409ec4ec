namespace Pridevex.Framework
{
    using System;

    /// <summary>
    /// Event arguments of INotifyCollectionChanged.CollectionChanged.
    /// </summary>
    public class NotifyCollectionChangedEventArgs : EventArgs
    {
        private NotifyCollectionChangedAction mAction;

        /// <summary>
        /// Initialises the arguments with the change that happened.
        /// </summary>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action)
        {
            mAction = action;
        }

        /// <summary>
        /// The change that happened.
        /// </summary>
        public NotifyCollectionChangedAction Action
        {
            get { return mAction; }
        }
    }
}
