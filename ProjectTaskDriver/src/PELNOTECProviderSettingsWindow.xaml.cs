/*
 * Dialog for editing two settings, a path to a global.mpt file and a task highlighting flag. The
 * caller sets the properties before showing the window, Window_Loaded copies them into the
 * controls, and only the OK handler writes both back after validating the path and sets
 * DialogResult to true; the plain close button leaves DialogResult unset.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.IO;
using System.Windows.Media.Animation;

namespace ProjectTaskDriver
{
    /// <summary>
    /// Interaction logic for PELNOTECProviderSettingsWindow.xaml
    /// </summary>
    public partial class PELNOTECProviderSettingsWindow : Window
    {
        /// <summary>
        /// Path to the global.mpt file; an empty string passes validation as no file.
        /// </summary>
        public string GlobalMptFile { get; set; }
        public bool HighlightTasks { get; set; }

	    public PELNOTECProviderSettingsWindow()
	    {
	        this.InitializeComponent();
	    }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Properties are read here, so they must be assigned before the window loads.
            textBoxGlobalMPTFile.Text = GlobalMptFile;
            checkBoxHighlightTasks.IsChecked = HighlightTasks;
        }

        //Close window
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // An empty box is accepted; only non-empty text must name an existing file.
            if (textBoxGlobalMPTFile.Text.Length > 0 && !File.Exists(textBoxGlobalMPTFile.Text))
            {
                MessageBox.Show("The specified location for global.mpt is not valid");
                return;
            }
            GlobalMptFile = textBoxGlobalMPTFile.Text;
            HighlightTasks = checkBoxHighlightTasks.IsChecked.Value;
            // Setting DialogResult makes ShowDialog return true to the caller.
            DialogResult = true;
            Close();
        }

        //Move window, triggered by mouse down on the window header
        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }

        private void buttonBrowse_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.Multiselect = false;
            dialog.Filter = "Global MPT (*.mpt)|*.mpt|All Files (*.*)|*.*";

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                GlobalMptFile = dialog.FileName;
                textBoxGlobalMPTFile.Text = dialog.FileName;
            }
        }

	}
}
