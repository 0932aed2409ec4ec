namespace Pridevex.Framework
{
    using System;

    /// <summary>
    /// Declared in Pridevex.Framework; it is a separate type from the System interface of the same
    /// name.
    /// </summary>
    public interface INotifyCollectionChanged
    {
        event EventHandler<NotifyCollectionChangedEventArgs> CollectionChanged;
    }
}
