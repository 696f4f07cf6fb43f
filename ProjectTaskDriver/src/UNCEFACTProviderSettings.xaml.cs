/*
 * Settings dialog filled from four public properties before display, which writes edited values
 * back into them on OK. Window_Loaded pushes the properties into the controls. buttonOK_Click
 * reads them back, checks the two numeric fields and sets DialogResult true, while the other
 * button only closes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ProjectTaskDriver
{
    /// <summary>
    /// Interaction logic for UNCEFACTProviderSettingsWindow.xaml
    /// </summary>
    public partial class UNCEFACTProviderSettingsWindow : Window
    {
        public string version { get; set; }
        public bool validationEveryRun { get; set; }
        public double daysPerWeek { get; set; }
        public double weeksPerMonth { get; set; }

        public UNCEFACTProviderSettingsWindow()
        {
            this.InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // A null version or D10A leaves the checkbox and combo box at their XAML defaults. Any
            // other value ticks the checkbox and selects the combo item whose content equals it,
            // keeping the default selection if none matches.
            if (version != null && !version.Equals("D10A"))
            {
                latestSchemaCheckbox.IsChecked = true;
                ComboBoxItem versionItem = versionCheckbox.Items.OfType<ComboBoxItem>().FirstOrDefault(item => version.Equals(item.Content));
                if (versionItem != null)
                    versionCheckbox.SelectedItem = versionItem;
            }
            validateEveryRunCheckbox.IsChecked = validationEveryRun;
            // Formatting here and parsing on OK both use the current culture; non-numeric text
            // is refused on OK.
            daysTextbox.Text = daysPerWeek.ToString();
            weeksTextbox.Text = weeksPerMonth.ToString();
        }
        #region Mouse Event Handlers

        void Button_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult leaves all four properties as they were.
            Close();
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // Version and the checkbox state are written before the numbers are checked, so a
            // failed parse keeps the dialog open with these two already updated.
            version = (string)((ComboBoxItem)(versionCheckbox.SelectedItem)).Content;
            validationEveryRun = validateEveryRunCheckbox.IsChecked.Value;
            double days, weeks;
            if (!Double.TryParse(daysTextbox.Text, out days) || !Double.TryParse(weeksTextbox.Text, out weeks))
            {
                MessageBox.Show("Days per week and weeks per month must be numbers");
                return;
            }
            daysPerWeek = days;
            weeksPerMonth = weeks;
            this.DialogResult = true;
            Close();
        }

        // Event Handler for Dragging Window around Screen.
        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            DragMove();
        }
        #endregion
    }
}
