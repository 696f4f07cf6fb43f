namespace ProjectTaskDriver.ProjectServiceCustomFields {
    /// <summary>
    /// Custom fields follow the same check-out, update, check-in cycle as calendars.
    /// </summary>
    public delegate void CheckInCustomFieldsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CheckOutCustomFieldsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CreateCustomFieldsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeleteCustomFieldsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Reading by entity or by property identifiers returns typed results in completion arguments
    /// that are distinct from those of a plain read.
    /// </summary>
    public delegate void ReadCustomFieldsByEntityCompletedEventHandler(object sender, ReadCustomFieldsByEntityCompletedEventArgs e);

    public delegate void ReadCustomFieldsByMdPropUidsCompletedEventHandler(object sender, ReadCustomFieldsByMdPropUidsCompletedEventArgs e);

    public delegate void ReadCustomFieldsCompletedEventHandler(object sender, ReadCustomFieldsCompletedEventArgs e);

    public delegate void UpdateCustomFieldsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
