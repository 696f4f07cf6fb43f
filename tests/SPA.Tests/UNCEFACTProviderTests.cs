/*
 * Tests the file provider named in ProviderName against data/schedule.xml and against two files
 * that cannot be read. Providers are initialized with their own default settings, and the success
 * of that call is not asserted. Tasks are extracted through TaskAbstracter and indexed by unique
 * ID, which for this provider is the file's own task ID with no path. Durations, slack and work
 * are in minutes, and the link strings also give their lags in minutes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using SPACommon;
using SPACommon.Objects;
using SPAInternal;
using Xunit;

namespace SPA.Tests
{
    public class UNCEFACTProviderTests
    {
        private const string ProviderName = "UN/CEFACT IMS XML File";

        private static ITaskProvider Provider()
        {
            ITaskProvider provider = TaskProviderPluginManager.Instance.GetTaskProviderByName(ProviderName);
            // The result of Initialize is ignored; the tests rely on the defaults alone.
            provider.Initialize(provider.GetDefaultSettings());
            return provider;
        }

        private static List<IBelrovelTask> ExtractTasks(string file, List<TaskExtractionArgs> updates = null)
        {
            var abstracter = new TaskAbstracter();
            // Only when a list is passed are the extraction events recorded, with their status
            // text.
            if (updates != null)
            {
                abstracter.TaskExtractionEvent += (sender, e) => updates.Add(e);
            }

            return Host.Extract(Host.ProjectSet(Provider(), new ProjectFileSet { FileName = Host.Data(file) }), abstracter);
        }

        [Fact]
        public void ConvertTasksReadsTasksLinksAndOutline()
        {
            var updates = new List<TaskExtractionArgs>();
            var tasks = ExtractTasks("schedule.xml", updates).ToDictionary(t => t.UniqueID);

            Assert.Equal(4, tasks.Count);
            // At least one progress update must name the file being read.
            Assert.Contains(updates, u => u.StatusText.StartsWith("Reading tasks from file: schedule"));

            IBelrovelTask build = tasks["3"];
            Assert.Equal("Build", build.Name);
            Assert.Equal(new DateTime(2026, 1, 12, 8, 0, 0), build.Start);
            Assert.Equal(new DateTime(2026, 1, 23, 17, 0, 0), build.Finish);
            Assert.Equal(10 * 480, build.Duration);
            Assert.Equal(0.25, build.PercentComplete);
            // Remaining duration is three quarters of the 4800-minute duration, 3600, which
            // matches 0.25 complete.
            Assert.Equal(7.5 * 480, build.RemainingDuration);
            Assert.Equal(ConstraintType.SNET, build.ConstraintType);
            Assert.Equal(3 * 480, build.TotalSlack);
            // Free slack of 16 hours is 960 minutes, two 480-minute days, against three days of
            // total slack.
            Assert.Equal(16 * 60, build.FreeSlack);
            Assert.Equal("Crew,Crane", build.ResourceNames);
            // ResourceNames lists two names, yet only one resource object is built.
            Assert.Single(build.Resources);
            // The file repeats the note; its first value is kept.
            Assert.Equal(1500, build.Cost);
            // Lags read in minutes: 480 is one 8-hour day and 2400 is five.
            Assert.Equal("2FS+480min", build.Predecessors);
            Assert.Equal("4SS+2400min", build.Successors);
            Assert.False(build.ExternalTask);

            IBelrovelTask handover = tasks["4"];
            Assert.True(handover.Milestone);
            Assert.True(handover.ExternalTask);
            // Handover's predecessors include the SS link seen from Build's side, plus an FF link
            // from task 2 with a lead of 240 minutes.
            Assert.Equal("3SS+2400min,2FF-240min", handover.Predecessors);

            IBelrovelTask design = tasks["2"];
            Assert.Equal("1.1", design.WBS);
            Assert.Equal(32 * 60, design.BaselineWork);
            Assert.Equal(4 * 480, design.BaselineDuration);
            Assert.Equal("Drawings and calculations", design.Notes);

            Assert.True(tasks["1"].Summary);
            // Only tasks 2 and 3 are outline children of task 1; task 4 is not.
            Assert.Equal(new[] { "2", "3" }, tasks["1"].OutlineChildren.Select(t => t.UniqueID));
        }

        [Fact]
        public void FileNumbersReadTheSameInACultureWithDecimalCommas()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma, so number parsing that followed the current
            // culture would change these values.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                IBelrovelTask build = ExtractTasks("schedule.xml").Single(t => t.UniqueID == "3");
                Assert.Equal(0.25, build.PercentComplete);
                Assert.Equal("4SS+2400min", build.Successors);
            }
            finally
            {
                // CurrentCulture belongs to the running thread, so it is restored even when an
                // assertion throws, and later tests on that thread keep their own culture.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void GetProjectInformationReadsTheHeader()
        {
            ProjectInformation info = Provider().GetProjectInformation(new ProjectItemData { Name = Host.Data("schedule.xml") });

            Assert.Equal("Bridge", info.ProjectName);
            Assert.Equal(new DateTime(2026, 1, 16, 17, 0, 0), info.StatusDate);
            Assert.Equal(new DateTime(2026, 1, 5, 8, 0, 0), info.StartDate);
            Assert.Equal(new DateTime(2026, 2, 13, 17, 0, 0), info.FinishDate);
            // A 7.5-hour day, unlike the 8-hour days in the other providers' data.
            Assert.Equal(7.5, info.DayDuration);
        }

        [Fact]
        public void SettingsAndCustomFields()
        {
            ITaskProvider provider = TaskProviderPluginManager.Instance.GetTaskProviderByName(ProviderName);
            Dictionary<string, string> settings = provider.GetDefaultSettings();
            Assert.Equal("D10A", settings["schemaVersion"]);

            CriteriaFieldDefinition flag1 = provider.GetCustomFields().Single(f => f.Name == "Flag1");
            Assert.Equal(CriteriaInputType.CheckBox, flag1.InputType);

            // The file gives the WBS as a note.
            IBelrovelTask task = ExtractTasks("schedule.xml").Single(t => t.UniqueID == "2");
            // The standard WBS field reads back the same 1.1 as the task's WBS property.
            Assert.Equal("1.1", provider.GetFieldValue(new CriteriaFieldDefinition(CriteriaFieldType.WBS, CriteriaInputType.Text, CriteriaFieldDesignation.StandardField, "WBS"), task));
        }

        [Theory]
        [InlineData("no-header.xml", "The project was missing necessary data.")]
        [InlineData("not-there.xml", "does not exist")]
        public void ReadErrorsComeOutInLastError(string file, string message)
        {
            ITaskProvider provider = Provider();

            // In both cases GetProjectInformation returns null instead of throwing, sets HadError
            // and puts the message in LastError.
            Assert.Null(provider.GetProjectInformation(new ProjectItemData { Name = Host.Data(file) }));
            Assert.True(provider.HadError);
            Assert.Contains(message, provider.LastError);
        }
    }
}
