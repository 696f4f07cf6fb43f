/*
 * Holds the projects offered for selection as WPF dependency properties and fills them from a
 * ProjectDataSet when constructed. The constructor makes sure both collections exist, copies every
 * row of the data set's Project table into Projects, then replaces Projects with a copy ordered by
 * PROJ_NAME. SelectedProjects is created empty and is not filled here.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ProjectTaskDriver.ProjectService;
using System.ServiceModel;
using SPAInternal;
using Microsoft.Win32;
using System.Xml.Serialization;


namespace ProjectTaskDriver.ViewModels
{
    public class ProjectSelectViewModel : DependencyObject
    {
        /// <summary>
        /// The registered default is null, so each new instance starts with no collection until the
        /// constructor assigns one.
        /// </summary>
        public static readonly DependencyProperty ProjectsProperty = DependencyProperty.Register("Projects",
                                                                                                  typeof(ObservableCollection<ProjectDataSet.ProjectRow>),
                                                                                                  typeof(ProjectSelectViewModel), new UIPropertyMetadata(null));


        public ObservableCollection<ProjectDataSet.ProjectRow> Projects
        {
            get
            {
                return (ObservableCollection<ProjectDataSet.ProjectRow>)GetValue(ProjectsProperty);
            }
            set
            {
                SetValue(ProjectsProperty, value);
            }
        }

        /// <summary>
        /// Starts as an empty collection; nothing in this class adds to it.
        /// </summary>
        public static readonly DependencyProperty SelectedProjectsProperty = DependencyProperty.Register("SelectedProjects",
                                                                                                          typeof(ObservableCollection<ProjectDataSet.ProjectRow>),
                                                                                                          typeof(ProjectSelectViewModel), new UIPropertyMetadata(null));


        public ObservableCollection<ProjectDataSet.ProjectRow> SelectedProjects
        {
            get
            {
                return (ObservableCollection<ProjectDataSet.ProjectRow>)GetValue(SelectedProjectsProperty);
            }
            set
            {
                SetValue(SelectedProjectsProperty, value);
            }
        }


        private ProjectDataSet projectDataSet;

        public ProjectSelectViewModel(ProjectDataSet projectDataSet)
        {
            this.projectDataSet = projectDataSet;

            // Both properties default to null, so a new instance gets fresh collections here
            // before any rows are added.
            if (Projects == null)
            {
                this.Projects = new ObservableCollection<ProjectDataSet.ProjectRow>();               
            }

            if (SelectedProjects == null)
            {
                this.SelectedProjects = new ObservableCollection<ProjectDataSet.ProjectRow>();
            }

            this.Projects.Clear();

            for (int i = 0; i < projectDataSet.Project.Count; i++)
            {
                Projects.Add(projectDataSet.Project[i]);
            }
            // Sorting is skipped for an empty list. Otherwise a new collection is assigned through
            // the property, so bindings receive a new instance. For example, rows named "Beta" and
            // "Alpha" end up as "Alpha", "Beta".
            if (!Projects.IsNullOrEmpty())
            {
                Projects = Projects.OrderBy(p => p.PROJ_NAME).ToObservableCollection();
            }
        }
    }
}
