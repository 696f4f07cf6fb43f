/*
 * Loads the Project Server provider's settings dictionary into editable properties and writes them
 * back through ToSettings as a dictionary with the same eight keys. A missing string setting comes
 * back as empty and a missing flag as false. The authentication type is held as a single bool, so
 * edits reach the settings only when ToSettings is called.
 */
using System.Collections.Generic;
using System.Windows;

namespace ProjectTaskDriver.ViewModels
{
    /// <summary>
    /// The settings of the Project Server provider as the settings window edits them; the keys
    /// are the ones PServer2007TaskDriver.Initialize reads.
    /// </summary>
    public class ProjectServerSettingsViewModel : DependencyObject
    {
        public ProjectServerSettingsViewModel(Dictionary<string, string> settings)
        {
            // One out variable serves every lookup, and each TryGetValue overwrites it. Because of
            // the &&, bool.Parse runs only when the key exists. A missing flag therefore reads as
            // false, while a stored value such as "yes" (anything but true or false, case ignored)
            // throws FormatException.
            string value;
            ProjectServer = settings.TryGetValue("ProjectServer", out value) ? value : "";
            PSIAddress = settings.TryGetValue("PSIAddress", out value) ? value : "";
            UserName = settings.TryGetValue("UserName", out value) ? value : "";
            Password = settings.TryGetValue("Password", out value) ? value : "";
            Published = settings.TryGetValue("Published", out value) && bool.Parse(value);
            HighlightTasks = settings.TryGetValue("HighlightTasks", out value) && bool.Parse(value);
            ServerBasedExtension = settings.TryGetValue("ServerBasedExtension", out value) && bool.Parse(value);
            // Forms is chosen only on an exact, case-sensitive match with the enum name. Any other
            // stored value, a lowercase spelling included, reads as Windows and is written back as
            // WindowsAuthentication.
            FormsAuthentication = settings.TryGetValue("AuthenticationType", out value) && value == ProjectServerAuthenticationType.FormsAuthentication.ToString();
        }

        public string ProjectServer { get; set; }
        public string PSIAddress { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool Published { get; set; }
        public bool HighlightTasks { get; set; }
        public bool ServerBasedExtension { get; set; }
        public bool FormsAuthentication { get; set; }

        /// <summary>
        /// Always writes all eight keys, with flags as True or False, which bool.Parse in the
        /// constructor reads back. A settings dictionary that lacked Published therefore holds
        /// Published = False after one round trip.
        /// </summary>
        public Dictionary<string, string> ToSettings()
        {
            return new Dictionary<string, string>
            {
                { "ProjectServer", ProjectServer },
                { "PSIAddress", PSIAddress },
                { "UserName", UserName },
                { "Password", Password },
                { "Published", Published.ToString() },
                { "HighlightTasks", HighlightTasks.ToString() },
                { "ServerBasedExtension", ServerBasedExtension.ToString() },
                { "AuthenticationType", (FormsAuthentication ? ProjectServerAuthenticationType.FormsAuthentication : ProjectServerAuthenticationType.WindowsAuthentication).ToString() }
            };
        }
    }
}
