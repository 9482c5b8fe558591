/*
 * Declares delegate types for events raised elsewhere in the program. Each takes a source and an
 * argument object, either plain EventArgs or a specific class carrying a date range, a date and
 * time, a user, a size, a filter or message text.
 */
using System;

namespace CatManager.CatEvent
{
    #region Delegate
    public delegate void DateRangeEventHandler(object source, DateRangeEventArgs e);
    public delegate void DatetimeEventHandler(object source, DateTimeEventArgs e);
    public delegate void UpdateUserEventHandler(object source, UserEventArgs e);
    public delegate void DeleteAccountEventHandler(object source, EventArgs e);
    public delegate void CancelThreadEventHandler(object source, EventArgs e);
    public delegate void SizeEventHandler(object source, SizeEventArgs e);
    public delegate void FilterEventHandler(object source, FilterEventArgs e);
    public delegate void MessageTextEventHandler(object source, MessageTextEventArgs e);
    public delegate void DisplayEventHandler(object source, EventArgs e);
    public delegate void CloseFormEventHandler(object source, EventArgs e);
    #endregion
}
