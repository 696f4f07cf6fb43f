using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Microsoft.Office.Interop.MSProject;
using pculib;
using ProjectTaskDriver;
using SPA.Tools.dcma;
using SPACommon;
using SPACommon.Objects;
using SPAInternal;
using Xunit;

namespace SPA.Tests
{
    /// <summary>
    /// Starts the Project Server stand-in on free loopback ports, serving data/server (Warehouse,
    /// which inserts Fitout as a subproject): under Forms authentication for the user pm, and
    /// under Windows authentication; stops both at the end.
    /// </summary>
    public class ProjectServerFixture : IDisposable
    {
        /// <summary>
        /// Base address of the server started with Forms credentials; WindowsAddress serves the
        /// same folder with no credentials.
        /// </summary>
        public readonly string Address;
        public readonly string WindowsAddress;
        /// <summary>
        /// Both server processes, which Dispose kills together.
        /// </summary>
        private readonly Process[] servers;
        private readonly string folder = Host.Data("server");

        public ProjectServerFixture()
        {
            // The first server gets the user pm and a password appended to its arguments, with the
            // leading space separating them from the folder; the second gets nothing and serves
            // Windows authentication.
            servers = new[] { Start(" pm secret", out Address), Start("", out WindowsAddress) };
            // Set in this process after both servers have started, so the child processes do not
            // inherit it; only code in the test process sees it.
            Environment.SetEnvironmentVariable("MSPROJECT_SERVER_FOLDER", folder);
        }

        private Process Start(string credentials, out string address)
        {
            // Binding to port 0 makes the system pick a free loopback port, which is read back and
            // then released for the server to take.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProjectServer.exe");
            // Under Mono the executable is run through the mono command, with its path as the
            // first argument; otherwise it is started directly.
            bool mono = Type.GetType("Mono.Runtime") != null;
            // The arguments are the port, the quoted data folder, then any credentials; standard
            // output is redirected so that the next line can read it.
            Process server = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + port + " \"" + folder + "\"" + credentials) { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server writes its first line, so the address is not handed to the
            // tests before the process has produced output.
            server.StandardOutput.ReadLine();
            address = "http://127.0.0.1:" + port;
            return server;
        }

        public void Dispose()
        {
            foreach (Process server in servers)
            {
                // Waiting after Kill makes sure each process has ended before Dispose returns.
                server.Kill();
                server.WaitForExit();
            }
        }
    }

    public class ProjectServerTests : IClassFixture<ProjectServerFixture>
    {
        /// <summary>
        /// GUID of the Warehouse project in the served data, passed as the project identifier.
        /// </summary>
        private static readonly Guid Warehouse = new Guid("dd302d37-4928-3e81-f674-855253900679");
        private readonly ProjectServerFixture server;

        public ProjectServerTests(ProjectServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Both the ProjectServer and PSIAddress settings point at one server: Windows
        /// authentication selects the second address, and any other value selects the Forms one.
        /// The bools are passed as text, and configuration and initialization are both asserted, so
        /// a rejected setting fails the test here.
        /// </summary>
        private ITaskProvider Provider(bool psi, string authentication = "FormsAuthentication", string password = "secret", bool published = false)
        {
            ITaskProvider provider = TaskProviderPluginManager.Instance.GetTaskProviderByName("Project Server 2007/2010");
            string address = authentication == "WindowsAuthentication" ? server.WindowsAddress : server.Address;
            var settings = new Dictionary<string, string>
            {
                { "ProjectServer", address }, { "PSIAddress", address }, { "UserName", "pm" }, { "Password", password },
                { "Published", published.ToString() }, { "AuthenticationType", authentication }, { "ServerBasedExtension", psi.ToString() }
            };
            Assert.True(provider.IsConfigured(settings));
            Assert.True(provider.Initialize(settings));
            return provider;
        }

        /// <summary>
        /// The file set's name is always Warehouse while the identifier carries the GUID, so a new
        /// GUID names a project the server does not have; a file set passed in is changed in place.
        /// </summary>
        private static ProjectSetItem ProjectSet(ITaskProvider provider, Guid project, ProjectFileSet projectFile = null)
        {
            projectFile = projectFile ?? new ProjectFileSet();
            projectFile.FileName = "Warehouse";
            projectFile.Identifier = project.ToString();
            return Host.ProjectSet(provider, projectFile);
        }

        private static Dictionary<string, IBelrovelTask> Extract(ITaskProvider provider, ProjectFileSet projectFile = null)
        {
            return Host.Extract(ProjectSet(provider, Warehouse, projectFile)).ToDictionary(t => t.Name);
        }

        private static DCMAToolNew Assess(ITaskProvider provider)
        {
            var tool = new DCMAToolNew();
            // AutoCalculateCPLI makes the tool work out CPLI itself; the second argument is null.
            Assert.True(tool.Calculate(new DCMASettings { ProjectItem = ProjectSet(provider, Warehouse), AutoCalculateCPLI = true }, null), tool.LastError);
            return tool;
        }

        [Fact]
        public void LoginUnderWindowsAndFormsAuthentication()
        {
            // GetProjectInformation takes the project name as Name and the GUID text as
            // ProjectData.
            ProjectInformation info = Provider(false, "WindowsAuthentication").GetProjectInformation(new ProjectItemData { Name = "Warehouse", ProjectData = Warehouse.ToString() });
            Assert.Equal("Warehouse", info.ProjectName);
            Assert.Equal(new DateTime(2026, 3, 20, 17, 0, 0), info.StatusDate);
            Assert.Equal(8, info.DayDuration);

            // A Forms login with the wrong password returns no project information and leaves
            // "Unable to login" in LastError.
            ITaskProvider provider = Provider(false, password: "wrong");
            Assert.Null(provider.GetProjectInformation(new ProjectItemData { Name = "Warehouse", ProjectData = Warehouse.ToString() }));
            Assert.Equal("Unable to login", provider.LastError);
        }

        [Fact]
        public void ConvertTasksInCOMModeWithTheAssessment()
        {
            ITaskProvider provider = Provider(false);
            var abstracter = new TaskAbstracter();
            var warnings = new List<TaskExtractionArgs>();
            // Only events flagged as warnings are kept, so the Assert.Empty below checks that
            // COM-mode extraction warns about nothing.
            abstracter.TaskExtractionEvent += (sender, e) => { if (e.HadWarning) warnings.Add(e); };
            Dictionary<string, IBelrovelTask> tasks = Host.Extract(ProjectSet(provider, Warehouse), abstracter).ToDictionary(t => t.Name);

            Assert.Empty(warnings);
            // Six tasks here, against eight in PSI mode, where the inserted project's Painting and
            // Partitions are among the tasks.
            Assert.Equal(6, tasks.Count);
            // The COM link text has no space and leaves out a zero lag, unlike the file provider's
            // "2FF0 d"; PSI mode writes hours as hr.
            Assert.Equal("3SS-2h,2FF,5SF+30eh", tasks["Roof"].UniqueIDPredecessors);
            Assert.Equal(new[] { "Foundation", "Frame" }, tasks["Build"].OutlineChildren.Select(t => t.Name));

            DCMAToolNew tool = Assess(provider);
            Assert.Equal(4, tool.TotalTaskCount);
            // 7200 is fifteen 480-minute days, the CPLILength that PSI mode reports; the expected
            // score takes one 480-minute day off it, 6720 / 7200, about 0.9333, compared to four
            // decimal places.
            Assert.Equal((7200f - 480f) / 7200f, tool.CPLIScore, 4);
        }

        [Fact]
        public void ConvertTasksInPSIModeReadsTheServerRows()
        {
            ITaskProvider provider = Provider(true);
            Dictionary<string, IBelrovelTask> tasks = Extract(provider);

            Assert.Equal(8, tasks.Count);
            IBelrovelTask roof = tasks["Roof"];
            Assert.Equal("3SS-2hr,2FF,5SF+30ehr", roof.UniqueIDPredecessors);
            Assert.Equal(72 * 60, roof.Duration);
            Assert.Equal(-480, tasks["Frame"].TotalSlack);
            Assert.Equal(ConstraintType.StartNoLaterThan, tasks["Frame"].ConstraintType);
            Assert.Equal(new[] { "Carpenter", "Concrete" }, tasks["Foundation"].Resources.Select(r => r.Name));
            Assert.Equal(new[] { "Foundation", "Frame" }, tasks["Build"].OutlineChildren.Select(t => t.Name));
            // Roof belongs to Warehouse itself and has an empty Subproject; Painting comes from
            // the inserted project and has one set.
            Assert.Equal("", tasks["Roof"].Subproject);
            Assert.NotEqual("", tasks["Painting"].Subproject);
            // The inserted project's tasks keep their links, in its own 7.5-hour days, and resources.
            Assert.Equal("1FS+5day", tasks["Painting"].UniqueIDPredecessors);
            Assert.Equal(new[] { "Painter" }, tasks["Partitions"].Resources.Select(r => r.Name));

            // Custom field values are read from the published store, by the published unique IDs.
            provider = Provider(true, published: true);
            // Text1 is matched on the CustomField designation as well as the name, and First takes
            // the first field that matches both.
            CriteriaFieldDefinition text1 = provider.GetCustomFields().First(f => f.Name == "Text1" && f.Designation == CriteriaFieldDesignation.CustomField);
            tasks = Extract(provider);
            Assert.Equal("Steel", provider.GetFieldValue(text1, tasks["Frame"]));
            Assert.Equal("Finish", provider.GetFieldValue(text1, tasks["Painting"]));

            DCMAToolNew tool = Assess(provider);
            Assert.Equal(4, tool.TotalTaskCount);
            Assert.Equal(1, tool.NegativeFloatCount);
            // Fifteen days of 480 minutes, the same length that the COM test's expected score is
            // based on.
            Assert.Equal(15 * 480, tool.CPLILength);
        }

        [Fact]
        public void AResourceRowWithoutOvertimeCostConverts()
        {
            var resources = new ProjectTaskDriver.ProjectService.ProjectDataSet().ProjectResource;
            // A typed row from a new dataset with only RES_UID set, so the overtime cost column
            // and every other column stay null.
            var row = (ProjectTaskDriver.ProjectService.ProjectDataSet.ProjectResourceRow)resources.NewRow();
            row.RES_UID = Guid.NewGuid();
            resources.Rows.Add(row);

            // The null overtime cost converts to 0.
            Assert.Equal(0, ((ProjectServerResource)new ProjectServerResource(row).Convert(row)).OvertimeCost);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PrefiltersInBothModes(bool psi)
        {
            ITaskProvider provider = Provider(psi);
            Extract(provider);
            // The test expects empty text back when TryFilterEdit defines "Critical only", a
            // filter on the Critical field equal to Yes.
            Assert.Equal("", ProjectUtils.TryFilterEdit("Critical only", true, true, true, false, "", "Critical", "", "equals", "Yes", "And", false, false));

            var prefiltered = new ProjectFileSet { UsingPrefilter = true, CustomFilterName = "Critical only" };
            // With UsingPrefilter set, the named filter limits extraction to the critical tasks,
            // Foundation and Frame, in both modes.
            Assert.Equal(new[] { "Foundation", "Frame" }, Extract(provider, prefiltered).Keys);
        }

        [Fact]
        public void ShowingResultsInProject()
        {
            ITaskProvider provider = Provider(false);
            var project = new ProjectItemData { Name = "Warehouse", ProjectData = Warehouse.ToString() };
            // SetActiveProject has to succeed before the filter is defined and listed for this
            // project.
            Assert.True(provider.SetActiveProject(project));
            Assert.Equal("", ProjectUtils.TryFilterEdit("Critical only", true, true, true, false, "", "Critical", "", "equals", "Yes", "And", false, false));

            Assert.Contains("Critical only", provider.GetFilterList(project));
            Assert.Equal(new[] { "Foundation", "Frame" }, provider.RunFilter(project, "Critical only").Select(t => t.Name));
            // CountByFilter, with a null second argument, counts the same two tasks that RunFilter
            // returns.
            Assert.Equal(2, provider.CountByFilter("Critical only", null));

            // Filtering on unique ID 3 leaves only Frame, so selecting every row afterwards
            // selects that task alone.
            Assert.True(provider.PerformFilterOnTasks(new List<string> { "3" }, false, ""));
            _MSProject msp = PCUtil.EnsureValidInstance();
            msp.SelectAll();
            Assert.Equal(new[] { "Frame" }, msp.ActiveSelection.Tasks.Cast<Task>().Select(t => t.Name));

            msp.FilterApply("All Tasks", false, "", "");
            // With All Tasks applied, every row is back; absolute row 4 (the second argument is
            // false) is Roof, after Build, Foundation and Frame, and GetSelectedTask reports it.
            msp.SelectRow(4, false);
            Assert.Equal("Roof", provider.GetSelectedTask().Name);
        }

        [Fact]
        public void AProjectNotOnTheServerGivesItsMessage()
        {
            ITaskProvider provider = Provider(false);
            var abstracter = new TaskAbstracter();

            // A new random GUID is not in the served data, so the abstracter returns null and its
            // errors name the cause.
            Assert.Null(abstracter.GetProjectInformation(ProjectSet(provider, Guid.NewGuid())));
            Assert.Contains(abstracter.ErrorList, e => e.Contains("not on the server"));
        }
    }
}
