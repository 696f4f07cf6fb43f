namespace ProjectTaskDriver.ProjectServiceCalendar {
    using System;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using Microsoft.Office.Project.Server.Library;
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ListCalendarsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListCalendarsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public CalendarDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CalendarDataSet)(this.results[0]));
            }
        }
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ReadCalendarsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReadCalendarsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public CalendarDataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CalendarDataSet)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Client of the Calendar web service of Project Server; Url names the service.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CalendarSoap", Namespace="http://schemas.microsoft.com/office/project/server/webservices/Calendar/")]
    public partial class Calendar : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public Calendar() {
        }
        
        /// <summary>
        /// Lists the calendars of the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.microsoft.com/office/project/server/webservices/Calendar/ListCalendars", RequestNamespace="http://schemas.microsoft.com/office/project/server/webservices/Calendar/", ResponseNamespace="http://schemas.microsoft.com/office/project/server/webservices/Calendar/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CalendarDataSet ListCalendars() {
            object[] results = this.Invoke("ListCalendars", new object[] {});
            return ((CalendarDataSet)(results[0]));
        }
    }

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
