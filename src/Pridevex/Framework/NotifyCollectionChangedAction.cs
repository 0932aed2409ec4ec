/*
 * Five change kinds implicitly numbered 0 to 4, so an unset value reads as Add.
 */
namespace Pridevex.Framework
{
    public enum NotifyCollectionChangedAction
    {
        Add,
        Remove,
        Replace,
        Move,
        Reset
    }
}
