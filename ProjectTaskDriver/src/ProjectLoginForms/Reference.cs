namespace ProjectTaskDriver.ProjectLoginForms {
    /// <summary>
    /// These delegates share their names with the ones in the other login namespace but are
    /// separate types that cannot be swapped for each other.
    /// </summary>
    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);

    public delegate void LogoffCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <summary>
    /// Client of the LoginForms web service of Project Server; Url names the service.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LoginFormsSoap", Namespace="http://schemas.microsoft.com/office/project/server/webservices/LoginForms/")]
    public partial class LoginForms : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public LoginForms() {
        }
        
        /// <summary>
        /// Logs on with a Forms account; the session cookie goes into CookieContainer.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/LoginForms/Login", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/LoginForms/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/LoginForms/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Login(string username, string password) {
            object[] results = this.Invoke("Login", new object[] {username, password});
            return ((bool)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class LoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal LoginCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
}
