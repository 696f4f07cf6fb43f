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
    
    /// <summary>
    /// Client of the Project web service of Project Server; Url names the service.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ProjectSoap", Namespace="http://schemas.microsoft.com/office/project/server/webservices/Project/")]
    public partial class Project : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public Project() {
        }
        
        /// <summary>
        /// Reads one project with its tasks, links, resources, assignments and custom field values.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Project/ReadProject", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Project/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Project/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProjectDataSet ReadProject(System.Guid projectUid, DataStoreEnum dataStore) {
            object[] results = this.Invoke("ReadProject", new object[] {projectUid, dataStore});
            return ((ProjectDataSet)(results[0]));
        }
        
        /// <summary>
        /// Reads the project rows of one project, or of every project of the given type when projectUid is empty.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Project/ReadProjectStatus", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Project/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Project/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProjectDataSet ReadProjectStatus(System.Guid projectUid, DataStoreEnum dataStore, string projectName, int projectType) {
            object[] results = this.Invoke("ReadProjectStatus", new object[] {projectUid, dataStore, projectName, projectType});
            return ((ProjectDataSet)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CreateOperationsWorkFromWssListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal CreateOperationsWorkFromWssListCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CreateProjectFromTemplateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal CreateProjectFromTemplateCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetProjectNameFromProjectUidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal GetProjectNameFromProjectUidCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class QueuePublishCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal QueuePublishCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReadProjectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal ReadProjectCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReadProjectEntitiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal ReadProjectEntitiesCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReadProjectListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal ReadProjectListCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReadProjectStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal ReadProjectStatusCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReadProjectTeamCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal ReadProjectTeamCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReadSchedulingContextCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal ReadSchedulingContextCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReadServerListSeparatorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal ReadServerListSeparatorCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
}
