using System.Collections.Generic;
using System.Security;
using System.Web.Services.Protocols;
using ProjectTaskDriver.ViewModels;
using SPACommon;
using SPACommon.Objects;
using SPAInternal;

namespace ProjectTaskDriver {
    /// <summary>
    /// Entry point class for the Project Server 2003 Task Driver
    /// </summary>
    public class PServer2003TaskDriver {

        #region Properties

        public ProjectServerAuthenticationType AuthenticationType { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ProjectServer { get; set; }
        /// <summary>
        /// Fixed identifier for this driver; changing it would stop saved settings keyed by it from
        /// matching.
        /// </summary>
        public string Id { get { return "{128BF772-1CB9-4849-86F8-AE79BAD1FFE2}"; } }
        public string ProviderName { get { return "Project Server 2003"; } }
        public string LastError { get; private set; }
        public System.EventHandler<TaskExtractionArgs> ExtractionUpdate { get; set; }
        public List<ErrorTask> ErrorTasks { get; set; }

        #endregion

        #region methods

        /// <summary>
        /// Indicates if the Task Driver expects and can consume custom settings
        /// </summary>
        public bool HasCustomSettings {
            get { return true; }
        }

        /// <summary>
        /// Initializes the custom settings form for this Task Driver
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public bool ShowCustomSettingsForm(ref Dictionary<string, string> settings) {
            // Returns true without showing a form or changing settings.
            return true;
        }

        public bool HasDefaultSettings {
            get { return false; }
        }

        /// <summary>
        /// Immediately after the standard settings are loaded, gives the Task Driver implementation a chance to further configure itself
        /// </summary>
        /// <param name="settings">Settings for the Project Server Task Driver</param>
        public bool Initialize(Dictionary<string, string> settings) {
            // Each setting is optional; a missing key leaves the property unchanged rather than
            // clearing it.
            if (settings.ContainsKey("UserName"))
                UserName = settings["UserName"];
            if (settings.ContainsKey("Password"))
                Password = settings["Password"];
            if (settings.ContainsKey("ProjectServer"))
                ProjectServer = settings["ProjectServer"];

            // TryGetValue sets authString to null when the key is absent, so the empty initial
            // value is only a placeholder; AuthenticationType then keeps its prior value.
            string authString = "";
            // Enum.Parse is case-sensitive here and throws ArgumentException for a name not in
            // ProjectServerAuthenticationType, so a bad saved setting makes Initialize throw
            // instead of returning false.
            if(settings.TryGetValue("AuthenticationType", out authString))
                AuthenticationType = (ProjectServerAuthenticationType)System.Enum.Parse(typeof(ProjectServerAuthenticationType), authString);

            // Always reports success; failures surface only as exceptions from the enum parse.
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Class representing a validation issue
    /// </summary>
    public class UNCEFACTIssue {
        /// <summary>
        /// The line this issue was found on.  this value is -1 if no line number is applicable
        /// </summary>
        private int Line { get; set; }
        /// <summary>
        /// The column this issue was found on.  This value is -1 if no column number is applicable.
        /// </summary>
        private int Column { get; set; }
        /// <summary>
        /// The type of error found.
        /// </summary>
        public Type IssueType { get; private set; }
        /// <summary>
        /// The severity
        /// </summary>
        public Severity IssueSeverity { get; private set; }
        /// <summary>
        /// short message explaining why the validation failed, this message is public faceing
        /// </summary>
        public string ShortMessage { get; private set; }
        /// <summary>
        /// Full message explaining why the validation failed, this message is displayed in a tooltip.
        /// </summary>
        public string FullMessage { get; private set; }

        #region constructors
        /// <summary>
        /// Pass -1 for line or column when no position applies; the values are stored as given
        /// without checks.
        /// </summary>
        public UNCEFACTIssue(int line, int column, Type issueType, Severity issueSeverity, string shortMessage, string fullMessage) {
            Line = line;
            Column = column;
            IssueType = issueType;
            IssueSeverity = issueSeverity;
            ShortMessage = shortMessage;
            FullMessage = fullMessage;
        }
        #endregion

        /// <summary>
        /// Gets the line number, however if this value is -1, return a empty string.
        /// </summary>
        public string LineNumber {
            // Any negative value, not just -1, is shown as blank, so a grid column stays empty for
            // issues without a position.
            get { return Line < 0 ? "" : Line.ToString(); }
        }

        /// <summary>
        /// Gets the column number, however if this value is -1, return a empty string.
        /// </summary>
        public string ColumnNumber {
            // Same rule as LineNumber: negative means not applicable and displays as blank.
            get { return Column < 0 ? "" : Column.ToString(); }
        }
        
        /// <summary>
        /// Returns the color of the message, based on the severity
        /// </summary>
        public System.Windows.Media.Brush Color {
            get {
                // Unrecognised severities fall back to red, matching Error, so an added enum value
                // is shown as an error until given its own case.
                switch (IssueSeverity) {
                    case Severity.Warning:
                        return System.Windows.Media.Brushes.Yellow;
                    case Severity.Error:
                        return System.Windows.Media.Brushes.Red;
                    case Severity.Both:
                        // Both uses a combined red and yellow brush so one issue can signal
                        // warning and error at once.
                        return UNCEFACTBrushes.RedYellowBrush;
                    default:
                        return System.Windows.Media.Brushes.Red;
                }
            }
        }

        /// <summary>
        /// Describe the Type of issue found
        /// </summary>
        public enum Type { XML, UNCEFACT, SPA, UNCEFACTElementIssue, NotUNCEFACT }

        /// <summary>
        /// Severity of the issue found.  A warning, error or both.
        /// </summary>
        public enum Severity { Warning, Error, Both }

    }
}
