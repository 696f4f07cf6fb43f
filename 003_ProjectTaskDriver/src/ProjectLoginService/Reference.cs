namespace ProjectTaskDriver.ProjectLoginService {
    /// <summary>
    /// Login completion carries typed event arguments so the handler can read the result; logoff
    /// only reports completion or error.
    /// </summary>
    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);
    public delegate void LogoffCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
