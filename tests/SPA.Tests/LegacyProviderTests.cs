using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.MSProject;
using pculib;
using SPA.Tools.dcma;
using SPACommon;
using SPACommon.Objects;
using SPAInternal;
using SPAInternal.Objects;
using Xunit;

namespace SPA.Tests
{
    /// <summary>
    /// The legacy provider (Microsoft Project over COM, here the stand-in) on data/plan.xml, and
    /// the entry points that show results in Microsoft Project, for it and for the "Microsoft
    /// Project File" provider.
    /// </summary>
    public class LegacyProviderTests
    {
        private const string Legacy = "Legacy Microsoft Project File";

        private static readonly string Plan = Host.Data("plan.xml");

        private static ITaskProvider Provider(string name = Legacy)
        {
            ITaskProvider provider = TaskProviderPluginManager.Instance.GetTaskProviderByName(name);
            // Both providers need the global file path; here it points at the test copy.
            provider.Initialize(new Dictionary<string, string> { { "GlobalMptFile", Host.Data("global.xml") } });
            return provider;
        }

        private static ProjectSetItem ProjectSet(ProjectFileSet projectFile)
        {
            return Host.ProjectSet(Provider(), projectFile);
        }

        private static List<IBelrovelTask> Extract(ProjectFileSet projectFile, TaskAbstracter abstracter = null)
        {
            return Host.TryExtract(ProjectSet(projectFile), abstracter ?? new TaskAbstracter());
        }

        /// <summary>
        /// A filter of one field test, made in Project as a user would make it.
        /// </summary>
        private static void MakeFilter(string name, string field, string value)
        {
            // An empty string means no error. The plan is opened first because the filter is made
            // in the open project.
            Assert.Equal("", ProjectUtils.TryOpenFile(Plan, false));
            Assert.Equal("", ProjectUtils.TryFilterEdit(name, true, true, true, false, "", field, "", "equals", value, "And", false, false));
        }

        [Fact]
        public void ConvertTasksAndProjectInformation()
        {
            Dictionary<string, IBelrovelTask> tasks = Extract(new ProjectFileSet { FileName = Plan }).ToDictionary(t => t.Name);

            Assert.Equal(5, tasks.Count);
            // A UniqueID is the full file path, "|" and Project's own id, so tasks of different
            // files stay apart.
            Assert.Equal(Path.GetFullPath(Plan) + "|3", tasks["Frame"].UniqueID);
            // The legacy provider writes lags without a space and omits a zero lag, unlike the
            // "Microsoft Project File" provider ("3SS-2 h,2FF0 d,...").
            Assert.Equal("3SS-2h,2FF,5SF+30eh", tasks["Roof"].UniqueIDPredecessors);
            Assert.Equal(ConstraintType.StartNoLaterThan, tasks["Frame"].ConstraintType);
            Assert.Equal(ConstraintType.MustStartOn, tasks["Foundation"].ConstraintType);
            // Slack is in minutes: -480 is one 8-hour day late.
            Assert.Equal(-480, tasks["Frame"].TotalSlack);
            Assert.Equal(new[] { "Carpenter", "Concrete" }, tasks["Foundation"].Resources.Select(r => r.Name));
            Assert.Equal(new[] { 50.0, 55.0 }, tasks["Foundation"].Resources[0].PayRates.Select(r => r.StandardRate));
            // Finish is read through the driver's own resource type.
            Assert.Equal(new DateTime(2026, 3, 27, 17, 0, 0), ((ProjectTaskDriver.ProjectResource)tasks["Foundation"].Resources[0]).Finish);

            ProjectInformation info = Provider().GetProjectInformation(new ProjectItemData { Name = Plan });
            Assert.Equal(new DateTime(2026, 3, 20, 17, 0, 0), info.StatusDate);
            Assert.Equal(8, info.DayDuration);
            Assert.Equal(new[] { "Carpenter", "Concrete" }, info.ResourceList.Select(r => r.Name));
        }

        [Theory]
        [InlineData("spa", "Yes", new[] { "Foundation", "Frame" })]
        [InlineData("project", "Yes", new[] { "Roof" })]
        [InlineData("quick", "Yes", new[] { "Foundation", "Frame" })]
        [InlineData("quick", "No", new[] { "Build", "Roof", "Site management" })]
        public void PrefiltersKeepTheTasksTheyShow(string prefilter, string quickValue, string[] expected)
        {
            // FilterFile is static and shared, one reason the assembly runs tests one at a time.
            FilterItemManager.FilterFile = Host.Data("filters.xml");
            MakeFilter("Flagged", "Flag1", "Yes");
            // With the quick filter on, only Critical = QuickFilterValue decides: Yes keeps
            // Foundation and Frame, No keeps the other three, and Flagged does not narrow either.
            var projectFile = new ProjectFileSet { FileName = Plan, UsingPrefilter = true, UseSPAFilter = prefilter == "spa", UseQuickFilter = prefilter == "quick" };
            projectFile.CustomFilterName = prefilter == "spa" ? "Late or civil" : "Flagged";
            projectFile.QuickFilterName = "Critical";
            projectFile.OperatorType = "=";
            projectFile.QuickFilterValue = quickValue;

            Assert.Equal(expected, Extract(projectFile).Select(t => t.Name));
        }

        [Fact]
        public void MistakesGiveTheirMessages()
        {
            var abstracter = new TaskAbstracter();
            Assert.Null(Extract(new ProjectFileSet { FileName = Plan, UsingPrefilter = true, CustomFilterName = "Not there" }, abstracter));
            Assert.Contains(abstracter.ErrorList, e => e.Contains("The filter \"Not there\" does not exist"));

            abstracter = new TaskAbstracter();
            Assert.Null(Extract(new ProjectFileSet { FileName = Plan + ".missing" }, abstracter));
            Assert.Contains(abstracter.ErrorList, e => e.Contains("was not found"));

            ITaskProvider provider = Provider();
            Assert.Equal("", ProjectUtils.TryOpenFile(Plan, false));
            Assert.Null(provider.GetProjectInformation(new ProjectItemData { Name = Plan + ".missing" }));
            Assert.Contains("was not found", provider.LastError);
            // A missing filter gives null rather than an empty list, with the reason in LastError.
            Assert.Null(provider.RunFilter(new ProjectItemData { Name = Plan }, "Not there"));
            Assert.Equal("Filter: Not there does not exist", provider.LastError);
        }

        [Fact]
        public void AssessmentWithCPLIAndLOEByTaskFilter()
        {
            MakeFilter("LOE", "Text1", "LOE");
            var settings = new DCMASettings
            {
                ProjectItem = ProjectSet(new ProjectFileSet { FileName = Plan }),
                LOEMappingRelationship = MappingRelationship.TaskFilter,
                LOEFilterName = "LOE",
                AutoCalculateCPLI = true
            };
            var tool = new DCMAToolNew();

            Assert.True(tool.Calculate(settings, null), tool.LastError);
            Assert.Equal(3, tool.TotalTaskCount);
            Assert.Null(tool.CPLIErrorText);
            // 15 days × 480 minutes = 7200; with -480 of float the score is (7200 - 480) / 7200 ≈
            // 0.9333.
            Assert.Equal(15 * 480, tool.CPLILength);
            Assert.Equal(-480, tool.CPLIFloat);
            Assert.Equal((7200f - 480f) / 7200f, tool.CPLIScore, 4);
            // The assessment's filtering leaves all five tasks in the open project.
            Assert.Equal(5, PCUtil.EnsureValidInstance().ActiveProject.Tasks.Count);
        }

        [Theory]
        [InlineData(Legacy)]
        [InlineData("Microsoft Project File")]
        public void ShowingResultsInMicrosoftProject(string providerName)
        {
            ITaskProvider provider = Provider(providerName);
            var project = new ProjectItemData { Name = Plan };
            MakeFilter("Critical only", "Critical", "Yes");
            Assert.True(provider.SetActiveProject(project));

            string frame = Path.GetFullPath(Plan) + "|3";
            // With false only the listed tasks stay shown; with true all five show again.
            Assert.True(provider.PerformFilterOnTasks(new List<string> { frame }, false, ""), provider.LastError);
            _MSProject msp = PCUtil.EnsureValidInstance();
            msp.SelectAll();
            Assert.Equal(new[] { "Frame" }, msp.ActiveSelection.Tasks.Cast<Task>().Select(t => t.Name));
            Assert.True(provider.PerformFilterOnTasks(new List<string> { frame }, true, ""));
            msp.SelectAll();
            Assert.Equal(5, msp.ActiveSelection.Tasks.Count);

            Assert.Equal(new[] { Path.GetFullPath(Plan) + "|2", frame }, provider.RunFilter(project, "Critical only").Select(t => t.UniqueID));
            // With no list every match counts (Foundation and Frame); a list of Project ids ("3",
            // not the full UniqueID) keeps only those.
            Assert.Equal(2, provider.CountByFilter("Critical only", null));
            Assert.Equal(1, provider.CountByFilter("Critical only", new List<string> { "3" }));
            if (providerName == Legacy)
            {
                Assert.Contains("Critical only", provider.GetFilterList(project));
            }

            // Showing all tasks again makes row 4 Roof; the filter applied before would hide it.
            msp.FilterApply("All Tasks", false, "", "");
            msp.SelectRow(4, false);
            IBelrovelTask selected = provider.GetSelectedTask();
            Assert.Equal("Roof", selected.Name);
            Assert.Equal(Path.GetFullPath(Plan) + "|4", selected.UniqueID);
            Assert.Equal("Roof", provider.GetFieldValue(new CriteriaFieldDefinition(CriteriaFieldType.Name, CriteriaInputType.Text, CriteriaFieldDesignation.StandardField, "Name"), selected));
        }
    }
}
