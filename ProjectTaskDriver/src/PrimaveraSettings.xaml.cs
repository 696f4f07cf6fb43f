using System.Windows;
using System.Collections.Generic;

namespace ProjectTaskDriver
{
    using System.Xml.Serialization;
    using ViewModels;
    using System.Windows.Controls;
    using SPAInternal;

    /// <summary>
    /// This forms returns the authentication and protocol settings to connect to Primavera.
    /// It is modal.
    /// </summary>
    public partial class PrimaveraSettings : Window
    {
        /// <summary>
        /// Backing attribute to store the values of the settings form.
        /// These values are passed to the PrimaveraConnector class to establish the connection.
        /// </summary>
        PrimaveraSettingsViewModel vm = null;

        /// <summary>
        /// Construct the settings form. Initialize the components with the existing values.
        /// </summary>
        /// <param name="settings">Dictionary with existing settings</param>
        public PrimaveraSettings(Dictionary<string, string> settings)
        {
            // The view model is created before InitializeComponent so the bindings in the XAML
            // find their DataContext already set.
            this.vm = new PrimaveraSettingsViewModel(settings);
            // Setting the owner lets WindowStartupLocation CenterOwner center the dialog on the
            // main window and keeps it above that window.
            this.Owner = Application.Current.MainWindow;
            this.DataContext = this.vm;
            InitializeComponent();
        }

        /// <summary>
        /// Return the user changed values in a dictionary that can be used to confiogure the
        /// PrimaveraConnector class.
        /// </summary>
        /// <returns>Configured Primavera settings ready to use by the PrimaveraConnector connector</returns>
        public Dictionary<string, string> GetSettings()
        {
            // Builds the dictionary from the view model even when the dialog was cancelled, so
            // callers should check DialogResult first.
            return vm.ToSettings();
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true makes ShowDialog return true and closes the window.
            this.DialogResult = true;
            Close();
        }
    }
}
