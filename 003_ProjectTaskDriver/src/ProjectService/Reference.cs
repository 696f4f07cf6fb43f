namespace ProjectTaskDriver.ProjectService {
    /// <summary>
    /// Handlers built on plain AsyncCompletedEventArgs receive only error, cancellation and user
    /// state, not a result.
    /// </summary>
    public delegate void CheckOutProjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CreateOperationsWorkFromWssListCompletedEventHandler(object sender, CreateOperationsWorkFromWssListCompletedEventArgs e);

    public delegate void CreateProjectFromTemplateCompletedEventHandler(object sender, CreateProjectFromTemplateCompletedEventArgs e);

    /// <summary>
    /// The XML namespace must match the server schema or the value will not serialize or
    /// deserialize.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/office/project/server/webservices/Project/")]
    [System.SerializableAttribute()]
    public enum DataStoreEnum {
        /// <summary>
        /// The numeric values go over the wire as names, yet other code may cast them; keep each
        /// value fixed.
        /// </summary>
        WorkingStore = 0,
        PublishedStore = 1,
        VersionsStore = 2,
        ReportingStore = 3,
    }

    public delegate void GetProjectNameFromProjectUidCompletedEventHandler(object sender, GetProjectNameFromProjectUidCompletedEventArgs e);

    /// <summary>
    /// Queue operations only report that the request was accepted; the queued job finishes later on
    /// the server.
    /// </summary>
    public delegate void QueueAddToProjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueueCheckInProjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueueCreateProjectAndCheckOutCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueueCreateProjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueueCreateProposalProjectAndCheckoutCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueueDeleteFromProjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueueDeleteProjectsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Publish completion carries its own argument type, unlike the other queue calls.
    /// </summary>
    public delegate void QueuePublishCompletedEventHandler(object sender, QueuePublishCompletedEventArgs e);

    public delegate void QueueRenameProjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueueSynchronizeProjectWorkspaceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueueUpdateProjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueueUpdateProjectTeamCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueueUpgradeProjectCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Read operations deliver their data through typed completion arguments, so handlers must
    /// check Error before reading the result.
    /// </summary>
    public delegate void ReadProjectCompletedEventHandler(object sender, ReadProjectCompletedEventArgs e);

    public delegate void ReadProjectEntitiesCompletedEventHandler(object sender, ReadProjectEntitiesCompletedEventArgs e);

    public delegate void ReadProjectListCompletedEventHandler(object sender, ReadProjectListCompletedEventArgs e);

    public delegate void ReadProjectStatusCompletedEventHandler(object sender, ReadProjectStatusCompletedEventArgs e);

    public delegate void ReadProjectTeamCompletedEventHandler(object sender, ReadProjectTeamCompletedEventArgs e);

    public delegate void ReadSchedulingContextCompletedEventHandler(object sender, ReadSchedulingContextCompletedEventArgs e);

    public delegate void ReadServerListSeparatorCompletedEventHandler(object sender, ReadServerListSeparatorCompletedEventArgs e);

    public delegate void UpdateProjectWorkspaceAddressCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
