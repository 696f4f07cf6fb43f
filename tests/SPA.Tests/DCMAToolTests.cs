/*
 * Runs the DCMA assessment on the UN/CEFACT IMS XML files in the test data folder and checks what
 * it counts. Every test except the last goes through Calculate, which loads one file with the
 * named provider, sets the base settings and lets the test change them before the run. The tests
 * cover the full assessment of dcma.xml, a second run on the same tool object, dropping the LOE
 * mapping, the detail planning period and ignoring constraints. The last test builds its settings
 * by hand to check the stop on a file without a status date.
 */
using System;
using System.IO;
using SPA.Tools.dcma;
using SPACommon;
using SPACommon.Objects;
using SPAInternal;
using Xunit;

namespace SPA.Tests
{
    /// <summary>
    /// The assessment of data/dcma.xml (status date 2026-03-02, 8-hour days): a summary, two
    /// complete tasks (Survey finished 5 days late), three incomplete ones (Design with an MSO
    /// constraint and a 2-day lag, Procure with a 1-day lead, 50 days of float, a 60-day baseline,
    /// an FNLT constraint and no resources, Build with negative float, no successor and an actual
    /// start after the status date), a milestone without baseline and an LOE task (WBS "LOE").
    /// </summary>
    public class DCMAToolTests
    {
        /// <summary>
        /// The provider is initialized with its own default settings before the project set is
        /// built from it. The LOE task is picked by the standard WBS field holding the text "LOE",
        /// and there is no planning period. The configure action runs after these settings are
        /// filled in, so a test can override any of them. Passing a tool reuses that object instead
        /// of a new one. A failed Calculate fails the test with the tool's LastError as the
        /// message.
        /// </summary>
        private static DCMAToolNew Calculate(string file, Action<DCMASettings> configure = null, DCMAToolNew tool = null)
        {
            ITaskProvider provider = TaskProviderPluginManager.Instance.GetTaskProviderByName("UN/CEFACT IMS XML File");
            provider.Initialize(provider.GetDefaultSettings());
            var settings = new DCMASettings
            {
                ProjectItem = Host.ProjectSet(provider, new ProjectFileSet { FileName = Host.Data(file) }),
                PlanningPeriod = DetailPlanningPeriod.NoPlanningPeriod,
                LOEMappingRelationship = MappingRelationship.TaskField,
                LOEFieldDefinition = new CriteriaFieldDefinition(CriteriaFieldType.WBS, CriteriaInputType.Text, CriteriaFieldDesignation.StandardField, "WBS"),
                LOEFieldValue = "LOE"
            };
            if (configure != null)
            {
                configure(settings);
            }

            tool = tool ?? new DCMAToolNew();
            Assert.True(tool.Calculate(settings, new pculib.BackgroundWorkerEx()), tool.LastError);
            return tool;
        }

        [Fact]
        public void AssessmentOfAUNCEFACTFile()
        {
            DCMAToolNew tool = Calculate("dcma.xml");

            Assert.Equal(2, tool.CompleteTaskCount);
            Assert.Equal(3, tool.IncompleteTaskCount);
            Assert.Equal(1, tool.MissingLogicCount);
            Assert.Equal(1, tool.TotalLeadCount);
            Assert.Equal(1, tool.TotalLagCount);
            Assert.Equal(4, tool.TotalLinks);
            // The four link types are asserted in the order FS, SS, FF, SF, one link each, which
            // adds up to the 4 links of TotalLinks.
            Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { tool.GetLinkCountByType("FS"), tool.GetLinkCountByType("SS"), tool.GetLinkCountByType("FF"), tool.GetLinkCountByType("SF") });
            Assert.Equal(2, tool.RelTypeTaskCount);
            Assert.Equal(2, tool.HardConstraintCount);
            Assert.Equal(1, tool.GetConstraintCountByType(ConstraintType.MustStartOn));
            Assert.Equal(1, tool.HighFloatCount);
            Assert.Equal(1, tool.NegativeFloatCount);
            Assert.Equal(1, tool.HighDurationCount);
            Assert.Equal(1, tool.InvalidActualDatesCount);
            Assert.Equal(1, tool.InvalidForecastDatesCount);
            Assert.Equal(1, tool.NoAssignedResourcesCount);
            Assert.Equal(3, tool.BaselinedAsCompleteCount);
            Assert.Equal(1, tool.MissedTasksCount);
            // BEI here is tasks completed over tasks baselined to be complete: 2 complete out of 3
            // baselined as complete gives 2/3, about 0.6667, compared to 4 decimal places.
            Assert.Equal(2f / 3f, tool.TraditionalBEIScore, 4);
            Assert.Equal(2, tool.MissingBaselineCount);
            Assert.Equal(new DateTime(2026, 3, 27, 17, 0, 0), tool.LatestFinish);
            Assert.NotNull(tool.CPLIErrorText);
        }

        [Fact]
        public void ASecondRunKeepsNothingOfTheFirst()
        {
            // The inner call assesses dcma.xml and hands its tool to the outer call for
            // schedule.xml. The outer counts (1 complete, 0 incomplete, 0 relationship-type tasks,
            // a single message) differ from the dcma.xml values of 2, 3 and 2, so nothing from the
            // first run is left over.
            DCMAToolNew tool = Calculate("schedule.xml", tool: Calculate("dcma.xml"));

            Assert.Equal(1, tool.CompleteTaskCount);
            Assert.Equal(0, tool.IncompleteTaskCount);
            Assert.Equal(0, tool.RelTypeTaskCount);
            Assert.Single(tool.Messages);
        }

        [Fact]
        public void WithoutLOEMappingTheLOETaskIsATotalTask()
        {
            DCMAToolNew tool = Calculate("dcma.xml", s => s.LOEMappingRelationship = MappingRelationship.None);

            // With no LOE mapping the LOE task counts as an ordinary task: incomplete tasks go
            // from 3 to 4, and missing logic goes from 1 to 2 because that task now counts among
            // the tasks without logic.
            Assert.Equal(4, tool.IncompleteTaskCount);
            Assert.Equal(2, tool.MissingLogicCount);
        }

        [Theory]
        [InlineData(DetailPlanningPeriod.SpecifiedDate, 0)]
        [InlineData(DetailPlanningPeriod.SixMonthsFromStatus, 1)]
        public void HighDurationCountsOnlyTasksStartingInTheDetailPeriod(DetailPlanningPeriod period, int expected)
        {
            // The end date 2026-02-01 lies before the status date of 2026-03-02. With
            // SpecifiedDate that date bounds the detail period and no high-duration task counts.
            // With SixMonthsFromStatus the date is not used as the bound and the one high-duration
            // task counts.
            DCMAToolNew tool = Calculate("dcma.xml", s => { s.PlanningPeriod = period; s.DetailPeriodEndDate = new DateTime(2026, 2, 1); });

            Assert.Equal(expected, tool.HighDurationCount);
        }

        [Fact]
        public void IgnoreConstraintsDropsNoLaterThanConstraints()
        {
            DCMAToolNew tool = Calculate("dcma.xml", s => s.IgnoreConstraints = true);

            // Of the two hard constraints, only the MSO one on Design is left once the FNLT
            // constraint on Procure is ignored.
            Assert.Equal(1, tool.HardConstraintCount);
            Assert.Equal(0, tool.GetConstraintCountByType(ConstraintType.FinishNoLaterThan));
        }

        [Fact]
        public void MissingStatusDateStopsTheAssessment()
        {
            ITaskProvider provider = TaskProviderPluginManager.Instance.GetTaskProviderByName("UN/CEFACT IMS XML File");
            var tool = new DCMAToolNew();

            // These settings set only ProjectItem and pass no background worker. Calculate stops
            // on the missing status date before any counting and returns false.
            Assert.False(tool.Calculate(new DCMASettings { ProjectItem = Host.ProjectSet(provider, new ProjectFileSet { FileName = Host.Data("dcma-no-status.xml") }) }, null));
            Assert.Contains(tool.Messages, m => m.StartsWith("The project does not have a status date"));
        }
    }
}
