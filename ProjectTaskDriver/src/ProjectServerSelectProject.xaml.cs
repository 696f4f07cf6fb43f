/*
 * Shows a window for picking projects from a project dataset. A view model built from that dataset
 * is the binding source, list selection changes are copied into it, and the caller reads
 * SelectedProjects once OK has set DialogResult to true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ProjectTaskDriver.ProjectService;
using ProjectTaskDriver.ViewModels;

namespace ProjectTaskDriver
{
    /// <summary>
    /// Interaction logic for ProjectServerSelectProject.xaml
    /// </summary>
    public partial class ProjectServerSelectProject : Window
    {
        private ProjectSelectViewModel vm;

        public List<ProjectDataSet.ProjectRow> SelectedProjects
        {
            get
            {
                // Returns a new list copy, so later changes in the view model don't alter what the
                // caller holds.
                return vm.SelectedProjects.ToList();
            }
        }

        public ProjectServerSelectProject(ProjectDataSet dsProject)
        {
            vm = new ProjectSelectViewModel(dsProject);
            DataContext = vm;
            Owner = Application.Current.MainWindow;
            InitializeComponent();
        }

        private void projectList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Rebuilds the whole collection on every change so the view model always matches the
            // list's current selection.
            vm.SelectedProjects = new System.Collections.ObjectModel.ObservableCollection<ProjectDataSet.ProjectRow>(projectList.SelectedItems.Cast<ProjectDataSet.ProjectRow>());
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }
    }
}
