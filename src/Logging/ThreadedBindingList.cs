using System.ComponentModel;
using System.Threading;

namespace Pridevex.ZWave.Logging
{
    /// <summary>
    /// A BindingList that any thread may add to. Its change events are raised on the
    /// SynchronizationContext it was created on, or directly where there was none.
    /// </summary>
    public class ThreadedBindingList<T> : BindingList<T>
    {
        private readonly SynchronizationContext mContext = SynchronizationContext.Current;
        private readonly object mLock = new object();

        /// <summary>
        /// Inserts the item under a lock, so the receive threads of several layers can add at once.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            lock (mLock)
            {
                base.InsertItem(index, item);
            }
        }

        /// <summary>
        /// Raises ListChanged on the creating context.
        /// </summary>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (mContext == null || mContext == SynchronizationContext.Current)
                base.OnListChanged(e);
            else
                mContext.Send(delegate { base.OnListChanged(e); }, null);
        }
    }
}
