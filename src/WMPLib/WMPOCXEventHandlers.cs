/*
 * Declares delegate types for player control events, each marked ComVisible(false) so COM clients
 * do not see the delegate type itself. Every parameter is marked [In], so values flow only into
 * the handler. Most handlers take no arguments; the rest pass mouse data, state numbers, positions
 * or COM objects.
 */
namespace WMPLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The three mouse delegates share one signature: button and shift state as 16-bit shorts, and
    /// X and Y as 32-bit ints.
    /// </summary>
    [ComVisible(false)]
    public delegate void _WMPOCXEvents_MouseDownEventHandler([In] short nButton, [In] short nShiftState, [In] int fX, [In] int fY);

    [ComVisible(false)]
    public delegate void _WMPOCXEvents_MouseMoveEventHandler([In] short nButton, [In] short nShiftState, [In] int fX, [In] int fY);

    [ComVisible(false)]
    public delegate void _WMPOCXEvents_MouseUpEventHandler([In] short nButton, [In] short nShiftState, [In] int fX, [In] int fY);

    [ComVisible(false)]
    public delegate void _WMPOCXEvents_NewStreamEventHandler();

    /// <summary>
    /// MarshalAs IDispatch passes the item as a late-bound COM object, which .NET sees only as
    /// object.
    /// </summary>
    [ComVisible(false)]
    public delegate void _WMPOCXEvents_OpenPlaylistSwitchEventHandler([In] [MarshalAs(UnmanagedType.IDispatch)] object pItem);

    /// <summary>
    /// The new open state arrives as a bare int, and nothing here maps it to named values.
    /// </summary>
    [ComVisible(false)]
    public delegate void _WMPOCXEvents_OpenStateChangeEventHandler([In] int NewState);

    [ComVisible(false)]
    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler([In] int NewState);

    [ComVisible(false)]
    public delegate void _WMPOCXEvents_PlayerDockedStateChangeEventHandler();

    [ComVisible(false)]
    public delegate void _WMPOCXEvents_PlayerReconnectEventHandler();

    [ComVisible(false)]
    public delegate void _WMPOCXEvents_PlaylistChangeEventHandler([In] [MarshalAs(UnmanagedType.IDispatch)] object Playlist, [In] WMPPlaylistChangeEventType change);

    [ComVisible(false)]
    public delegate void _WMPOCXEvents_PlaylistCollectionChangeEventHandler();

    /// <summary>
    /// Both the old and the new position are passed, so a handler can work out the jump without
    /// tracking the position itself.
    /// </summary>
    [ComVisible(false)]
    public delegate void _WMPOCXEvents_PositionChangeEventHandler([In] double oldPosition, [In] double newPosition);

    [ComVisible(false)]
    public delegate void _WMPOCXEvents_StatusChangeEventHandler();

    [ComVisible(false)]
    public delegate void _WMPOCXEvents_SwitchedToControlEventHandler();

    [ComVisible(false)]
    public delegate void _WMPOCXEvents_SwitchedToPlayerApplicationEventHandler();
}
