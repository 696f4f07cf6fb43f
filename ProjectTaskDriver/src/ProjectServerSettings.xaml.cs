/*
 * Settings dialog: the constructor wraps the given string dictionary in a view model, binds it as
 * DataContext and sets the main window as owner before loading the XAML, and GetSettings reads the
 * edited values back through that view model.
 */
namespace ProjectTaskDriver
{
    using ProjectTaskDriver.ViewModels;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;

    public partial class ProjectServerSettings : Window
    {
        private ProjectTaskDriver.ViewModels.ProjectServerSettingsViewModel vm;

        public ProjectServerSettings(Dictionary<string, string> settings)
        {
            this.vm = new ProjectTaskDriver.ViewModels.ProjectServerSettingsViewModel(settings);
            base.DataContext = this.vm;
            base.Owner = Application.Current.MainWindow;
            this.InitializeComponent();
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // A true DialogResult tells the code that opened the window with ShowDialog that the
            // user accepted the settings.
            base.DialogResult = true;
            base.Close();
        }

        public Dictionary<string, string> GetSettings()
        {
            return this.vm.ToSettings();
        }
    }
}
