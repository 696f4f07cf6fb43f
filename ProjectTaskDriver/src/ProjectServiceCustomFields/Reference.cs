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
    
    /// <summary>
    /// Client of the CustomFields web service of Project Server; Url names the service.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CustomFieldsSoap", Namespace="http://schemas.microsoft.com/office/project/server/webservices/CustomFields/")]
    public partial class CustomFields : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public CustomFields() {
        }
        
        /// <summary>
        /// Reads the custom field definitions that the filter selects (all, for an empty filter).
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/CustomFields/ReadCustomFields", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/CustomFields/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/CustomFields/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CustomFieldDataSet ReadCustomFields(string xmlFilter, bool autoCheckOut) {
            object[] results = this.Invoke("ReadCustomFields", new object[] {xmlFilter, autoCheckOut});
            return ((CustomFieldDataSet)(results[0]));
        }
    }
}
