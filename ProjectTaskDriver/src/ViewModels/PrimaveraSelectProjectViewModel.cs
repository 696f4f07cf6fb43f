using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ProjectTaskDriver.ViewModels
{
    /// <summary>
    /// The Primavera projects to choose from, by name, and the ones chosen.
    /// </summary>
    public class PrimaveraSelectProjectViewModel
    {
        public PrimaveraSelectProjectViewModel(List<PrimaveraProject> projects)
        {
            Projects = new ObservableCollection<PrimaveraProject>(projects.OrderBy(p => p.ProjectName));
            SelectedProjects = new ObservableCollection<PrimaveraProject>();
        }

        public ObservableCollection<PrimaveraProject> Projects { get; private set; }

        public ObservableCollection<PrimaveraProject> SelectedProjects { get; set; }
    }
}
