namespace ProjectTaskDriver
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using ProjectTaskDriver.ViewModels;

    /// <summary>
    /// Interaction logic for PrimaveraSelectProject.xaml
    /// </summary>
    public partial class PrimaveraSelectProject : Window
    {
        #region Members

        /// <summary>
        /// Backing member for VM.
        /// </summary>
        private PrimaveraSelectProjectViewModel vm;

        #endregion // Members

        #region Properties

        /// <summary>
        /// Gets the projects selected by the user.
        /// </summary>
        public List<PrimaveraProject> SelectedProjects
        {
            // Returns a new list on each call, so callers can change it without changing the view
            // model's selection.
            get { return this.vm.SelectedProjects.ToList(); }
        }

        #endregion // Properties

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="PrimaveraSelectProject"/> class.
        /// </summary>
        public PrimaveraSelectProject(List<PrimaveraProject> projects)
        {
            // The view model is created and set as the DataContext before InitializeComponent, so
            // the XAML bindings find it on first load.
            this.vm = new PrimaveraSelectProjectViewModel(projects);
            this.DataContext = this.vm;
            // Setting the owner keeps the dialog over the main window; this needs a running
            // Application with a main window.
            this.Owner = Application.Current.MainWindow;
            this.InitializeComponent();
        }

        #endregion // Construction

        #region Events handlers

        /// <summary>
        /// Hands the projects selected in the list to the view model.
        /// </summary>
        private void projectList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            this.vm.SelectedProjects = new System.Collections.ObjectModel.ObservableCollection<PrimaveraProject>(this.projectList.SelectedItems.Cast<PrimaveraProject>());
        }

        /// <summary>
        /// Handles the OK button click by accepting and closing the window.
        /// </summary>
        /// <param name="sender">The sender of the click event.</param>
        /// <param name="e">The event arguments of the click event.</param>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window opened with ShowDialog closes it and makes
            // ShowDialog return true.
            this.DialogResult = true;
            this.Close();
        }

        #endregion // Event handlers
    }
}
