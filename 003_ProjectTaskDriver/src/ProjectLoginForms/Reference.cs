namespace ProjectTaskDriver.ProjectLoginForms {
    /// <summary>
    /// These delegates share their names with the ones in the other login namespace but are
    /// separate types that cannot be swapped for each other.
    /// </summary>
    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);

    public delegate void LogoffCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
