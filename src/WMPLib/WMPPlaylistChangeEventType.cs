namespace WMPLib
{
    /// <summary>
    /// The kinds of playlist change that the media player control reports.
    /// </summary>
    public enum WMPPlaylistChangeEventType
    {
        wmplcUnknown = 0,
        wmplcClear = 1,
        wmplcInfoChange = 2,
        wmplcMove = 3,
        wmplcDelete = 4,
        wmplcInsert = 5,
        wmplcAppend = 6,
        wmplcPrivate = 7,
        wmplcNameChange = 8,
        wmplcMorph = 9,
        wmplcSort = 10,
        wmplcLast = 11,
    }
}
