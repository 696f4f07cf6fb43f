namespace ProjectTaskDriver.ProjectServiceCalendar {
    /// <summary>
    /// Check-out and check-in come in pairs; an update is expected between them, and a failed
    /// check-in leaves the calendars checked out.
    /// </summary>
    public delegate void CheckInCalendarsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CheckOutCalendarsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CreateCalendarsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeleteCalendarsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// List and read completions carry typed results; the rest only signal completion.
    /// </summary>
    public delegate void ListCalendarsCompletedEventHandler(object sender, ListCalendarsCompletedEventArgs e);

    public delegate void ReadCalendarsCompletedEventHandler(object sender, ReadCalendarsCompletedEventArgs e);

    public delegate void UpdateCalendarsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
