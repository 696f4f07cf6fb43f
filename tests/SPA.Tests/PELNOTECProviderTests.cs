/*
 * Checks the file-based task provider named in ProviderName against the XML plan in the test data,
 * both on its own and through TaskAbstracter with the Host helpers. Every test gets the provider
 * from the plugin manager's shared instance and initializes it with data/global.xml as its
 * GlobalMptFile. Extracted tasks are indexed by name, so the expectations refer to tasks and not
 * to positions, and a plan with two tasks of the same name would make ToDictionary throw. Later
 * tests use the same plan for prefilters and for a DCMAToolNew assessment, whose counts follow
 * from the plan's links, constraints and float.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SPA.Tools.dcma;
using SPACommon;
using SPACommon.Objects;
using SPAInternal;
using SPAInternal.Objects;
using Xunit;

namespace SPA.Tests
{
    /// <summary>
    /// The "Microsoft Project File" provider on data/plan.xml: a summary (Build) over Foundation
    /// (done) and Frame (half done, SNLT, 1 day late, Text1 "Steel"), Roof (SS -2h, FF and SF +30eh
    /// links, 72 elapsed hours) and an LOE task; two resources on Foundation.
    /// </summary>
    public class PELNOTECProviderTests
    {
        private const string ProviderName = "Microsoft Project File";

        /// <summary>
        /// Initialization is asserted here, so a missing or rejected global file fails the calling
        /// test at this point rather than later during extraction.
        /// </summary>
        private static ITaskProvider Provider()
        {
            ITaskProvider provider = TaskProviderPluginManager.Instance.GetTaskProviderByName(ProviderName);
            Assert.True(provider.Initialize(new Dictionary<string, string> { { "GlobalMptFile", Host.Data("global.xml") } }));
            return provider;
        }

        private static ProjectSetItem ProjectSet(ProjectFileSet projectFile)
        {
            return Host.ProjectSet(Provider(), projectFile);
        }

        private static Dictionary<string, IBelrovelTask> Extract(ProjectFileSet projectFile)
        {
            return Host.Extract(ProjectSet(projectFile)).ToDictionary(t => t.Name);
        }

        [Fact]
        public void ConvertTasksReadsAMicrosoftProjectXmlFile()
        {
            Dictionary<string, IBelrovelTask> tasks = Extract(new ProjectFileSet { FileName = Host.Data("plan.xml") });

            // Assert.Equal compares the key sequence in order, so this also fixes the order in
            // which the five tasks come back, with the summary first.
            Assert.Equal(new[] { "Build", "Foundation", "Frame", "Roof", "Site management" }, tasks.Keys);
            IBelrovelTask frame = tasks["Frame"];
            // The unique ID joins the file's full path and the task's own ID with a bar, so the
            // same task ID in two different files gives different unique IDs.
            Assert.Equal(Path.GetFullPath(Host.Data("plan.xml")) + "|3", frame.UniqueID);
            Assert.Equal(new DateTime(2026, 3, 10, 8, 0, 0), frame.Start);
            // Durations, slack and variances are in minutes, with 480 to an 8-hour day: 112 hours
            // here against an 80-hour baseline, and total slack of -480, one day behind.
            Assert.Equal(112 * 60, frame.Duration);
            Assert.Equal(80 * 60, frame.BaselineDuration);
            Assert.Equal(-480, frame.TotalSlack);
            Assert.Equal(5 * 480, frame.FinishVariance);
            Assert.Equal(ConstraintType.StartNoLaterThan, frame.ConstraintType);
            Assert.Equal("Steel", frame.Text1);
            // Link strings give the other task's ID, any type letters and the lag with its unit;
            // the same SS link shows from both ends, on Frame as successor 4 and on Roof as
            // predecessor 3.
            Assert.Equal("2+1 d", frame.UniqueIDPredecessors);
            Assert.Equal("4SS-2 h", frame.UniqueIDSuccessors);

            IBelrovelTask roof = tasks["Roof"];
            Assert.Equal("3SS-2 h,2FF0 d,5SF+30 eh", roof.UniqueIDPredecessors);
            Assert.Equal(72 * 60, roof.Duration);
            Assert.True(roof.Flag1);
            Assert.Equal(2.5, tasks["Site management"].Number1);

            IBelrovelTask foundation = tasks["Foundation"];
            Assert.Equal(3, foundation.FixedCostAccrual);
            Assert.Equal(ConstraintType.MustStartOn, foundation.ConstraintType);
            Assert.Equal("Carpenter,Concrete", foundation.ResourceNames);
            Assert.Equal(new[] { 50.0, 55.0 }, foundation.Resources[0].PayRates.Select(r => r.StandardRate));
            Assert.Equal(new DateTime(2026, 4, 1), foundation.Resources[0].PayRates[1].EffectiveDate);
            Assert.Equal(new[] { "Foundation", "Frame" }, tasks["Build"].OutlineChildren.Select(t => t.Name));
            // Each task carries the project's status date, the same value GetProjectInformation
            // reports in the next test.
            Assert.Equal(new DateTime(2026, 3, 20, 17, 0, 0), foundation.StatusDate);
        }

        /// <summary>
        /// Calls ConvertTasks directly, without TaskAbstracter, and clears ExtractionUpdate first
        /// so that the conversion runs with no progress listener; exactly five tasks shows that no
        /// task is added twice on this path.
        /// </summary>
        [Fact]
        public void ConvertTasksWithoutAListenerAddsEveryTaskOnce()
        {
            ITaskProvider provider = Provider();
            provider.ExtractionUpdate = null;
            var package = new ProjectSetPackage();
            package.ProjectItems.Add(new ProjectFileSet { FileName = Host.Data("plan.xml") });
            var tasksByProject = new Dictionary<ExtractedTaskInformation, List<IBelrovelTask>>();

            // The last dictionary is passed empty; when ConvertTasks returns false, LastError
            // becomes the assertion's message.
            Assert.True(provider.ConvertTasks(tasksByProject, new Dictionary<string, ProjectInformation>(), package, new Dictionary<ExtractedTaskInformation, List<string>>()), provider.LastError);
            Assert.Equal(5, tasksByProject.Values.Single().Count);
        }

        [Fact]
        public void GetProjectInformationReadsTheHeaderAndResources()
        {
            // The item's Name carries the file path, and the project name comes back as the file
            // name without its folder.
            ProjectInformation info = Provider().GetProjectInformation(new ProjectItemData { Name = Host.Data("plan.xml") });

            Assert.Equal("plan.xml", info.ProjectName);
            Assert.Equal(new DateTime(2026, 3, 2, 8, 0, 0), info.StartDate);
            Assert.Equal(new DateTime(2026, 3, 20, 17, 0, 0), info.StatusDate);
            Assert.Equal(new DateTime(2026, 4, 3, 17, 0, 0), info.BaselineFinishDate);
            // DayDuration is in hours; eight matches the 480 minutes per day used for the task
            // durations above.
            Assert.Equal(8, info.DayDuration);
            Assert.Equal(new[] { "Carpenter", "Concrete" }, info.ResourceList.Select(r => r.Name));
        }

        [Fact]
        public void SettingsFiltersAndFields()
        {
            // The provider is taken without Provider() so that its default settings and a failing
            // Initialize can be checked before any successful initialization.
            ITaskProvider provider = TaskProviderPluginManager.Instance.GetTaskProviderByName(ProviderName);
            Assert.True(provider.GetDefaultSettings().ContainsKey("GlobalMptFile"));
            // An empty GlobalMptFile path makes Initialize return false and leaves the not-found
            // message in LastError.
            Assert.False(provider.Initialize(new Dictionary<string, string> { { "GlobalMptFile", "" } }));
            Assert.Contains("Global.mpt file not found", provider.LastError);

            provider = Provider();
            CriteriaFieldDefinition text1 = provider.GetCustomFields().Single(f => f.Name == "Text1");
            Assert.Equal("Steel", provider.GetFieldValue(text1, Extract(new ProjectFileSet { FileName = Host.Data("plan.xml") })["Frame"]));
        }

        [Fact]
        public void SPAPrefilterKeepsTheTasksItShows()
        {
            // FilterFile is set through the type, so the setting is shared by anything that runs
            // after it in the same process.
            FilterItemManager.FilterFile = Host.Data("filters.xml");
            // With both prefilter flags set, the named filter from the filters file decides which
            // tasks extraction keeps: here Foundation and Frame.
            var prefiltered = new ProjectFileSet { FileName = Host.Data("plan.xml"), UsingPrefilter = true, UseSPAFilter = true, CustomFilterName = "Late or civil" };

            Assert.Equal(new[] { "Foundation", "Frame" }, Extract(prefiltered).Keys);

            // A filter name that the file does not hold makes the whole extraction fail, so
            // TryExtract is used instead of Extract to check for the null result and the
            // abstracter's message.
            prefiltered.CustomFilterName = "Not saved";
            var abstracter = new TaskAbstracter();
            Assert.Null(Host.TryExtract(ProjectSet(prefiltered), abstracter));
            Assert.Contains("Could not find or load prefilter item named: Not saved", abstracter.ErrorList);
        }

        [Fact]
        public void MissingProjectFileGivesItsMessage()
        {
            var abstracter = new TaskAbstracter();

            // On a missing file the abstracter returns null, and one of its errors names the file.
            Assert.Null(abstracter.GetProjectInformation(ProjectSet(new ProjectFileSet { FileName = Host.Data("missing.xml") })));
            Assert.Contains(abstracter.ErrorList, e => e.Contains("missing.xml"));
        }

        [Fact]
        public void AssessmentOfAMicrosoftProjectFile()
        {
            // LOE tasks are those whose Text1 equals "LOE", with Text1 read as a plain text user
            // field.
            var settings = new DCMASettings
            {
                ProjectItem = ProjectSet(new ProjectFileSet { FileName = Host.Data("plan.xml") }),
                LOEMappingRelationship = MappingRelationship.TaskField,
                LOEFieldDefinition = new CriteriaFieldDefinition(CriteriaFieldType.Text1, CriteriaInputType.Text, CriteriaFieldDesignation.UserField, "Text1"),
                LOEFieldValue = "LOE"
            };
            var tool = new DCMAToolNew();

            // The second argument is passed as null; LastError explains a false result.
            Assert.True(tool.Calculate(settings, null), tool.LastError);
            Assert.Equal(1, tool.CompleteTaskCount);
            Assert.Equal(2, tool.IncompleteTaskCount);
            Assert.Equal(1, tool.MissingLogicCount);
            // Traced from the plan's links: Frame after task 2 with +1 d, and Roof after 3 (SS-2
            // h), 2 (FF0 d) and 5 (SF+30 eh), make four links; only the -2 h is a lead, +1 d and
            // +30 eh are the two lags, and a zero lag counts as neither.
            Assert.Equal(1, tool.TotalLeadCount);
            Assert.Equal(2, tool.TotalLagCount);
            Assert.Equal(4, tool.TotalLinks);
            // Frame's SNLT is the single constraint of that type; Foundation's MustStartOn is a
            // different type and is not counted here.
            Assert.Equal(1, tool.GetConstraintCountByType(ConstraintType.StartNoLaterThan));
            // Frame, with -480 minutes of slack, is the one task with negative float.
            Assert.Equal(1, tool.NegativeFloatCount);
            Assert.Equal(1, tool.NoAssignedResourcesCount);
            Assert.Equal(1, tool.MissedTasksCount);
            Assert.Equal(0.5f, tool.TraditionalBEIScore);
        }
    }
}
