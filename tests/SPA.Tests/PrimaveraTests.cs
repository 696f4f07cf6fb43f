/*
 * Tests the calendar, resource and task classes from ProjectTaskDriver on input built inside the
 * tests, with no file or database behind it. Calendars are parsed from nested bracket strings
 * assembled by the Day and Shift helpers. Resources and activities are converted from DataTable
 * rows whose columns and values the tests set up themselves. Durations and float come back in
 * minutes, with 480 to the 8-hour day used by the default calendar and the test project.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ProjectTaskDriver;
using SPACommon;
using Xunit;

namespace SPA.Tests
{
    public class PrimaveraTests
    {
        /// <summary>
        /// Builds one weekday node: the day number, then its shifts, where an empty shift list
        /// makes the day a day off; in the calendar test, day 1 is Sunday and day 7 is Saturday.
        /// </summary>
        private static string Day(int day, string shifts)
        {
            return "(0||" + day + "()(" + shifts + "))";
        }

        /// <summary>
        /// Builds a shift node whose s and f fields hold the start and finish as clock text.
        /// </summary>
        private static string Shift(string start, string finish)
        {
            return "(0||0(s|" + start + "|f|" + finish + ")())";
        }

        /// <summary>
        /// Opening of the calendar data, up to the day-of-week list; the test closes the brackets
        /// itself after the last day.
        /// </summary>
        private const string WeekData = "(0||CalendarData()((0||DaysOfWeek()(";

        /// <summary>
        /// Calendar data as Primavera stores it: Monday to Thursday 08:00-12:00 and 13:00-16:30,
        /// Friday 08:00-08:30, Saturday 16:00-00:00, Sunday off, and Wednesday 2026-03-04
        /// (serial 46085) a holiday.
        /// </summary>
        [Fact]
        public void CalendarCountsTheWorkingDaysOfItsData()
        {
            string week = Shift("08:00", "12:00") + Shift("13:00", "16:30");
            // After the week list is closed, the Exceptions node lists the holiday in a d field.
            string data = WeekData + Day(1, "") + Day(2, week) + Day(3, week) + Day(4, week) + Day(5, week)
                + Day(6, Shift("08:00", "08:30")) + Day(7, Shift("16:00", "00:00")) + "))(0||Exceptions()((0||0(d|46085)()))))";
            var calendar = new PrimaveraCalendar("");

            Assert.True(calendar.ParseCalendarData(data));
            // From one Monday to the next, the expected 5 matches Monday, Tuesday, Thursday,
            // Friday and Saturday: Wednesday is the holiday, Sunday has no shifts, the half-hour
            // Friday and the shift ending at midnight each count as a day, and the closing Monday
            // is not counted.
            Assert.Equal(5, calendar.GetDurationInDays(new DateTime(2026, 3, 2), new DateTime(2026, 3, 9)));

            // Calendar data with an Exceptions node but no DaysOfWeek node does not parse.
            Assert.False(new PrimaveraCalendar("").ParseCalendarData("(0||CalendarData()((0||Exceptions()())))"));
        }

        [Fact]
        public void DefaultCalendarWorksMondayToFriday()
        {
            var calendar = new PrimaveraCalendar("");
            // SetDefaultCalendar sets up a Monday-to-Friday week named Default without any data
            // string.
            calendar.SetDefaultCalendar();

            Assert.Equal("Default", calendar.CalendarName);
            // Two weeks from a Monday give 10 working days: weekends are left out, and so is the
            // closing Monday.
            Assert.Equal(10, calendar.GetDurationInDays(new DateTime(2026, 3, 2), new DateTime(2026, 3, 16)));
        }

        [Fact]
        public void ResourceConvertsARow()
        {
            var table = new DataTable();
            table.Columns.Add("RSRC_NAME", typeof(string));
            table.Columns.Add("EMAIL_ADDR", typeof(string));
            table.Columns.Add("RSRC_TYPE", typeof(string));
            table.Columns.Add("BudgetedCost", typeof(decimal));
            table.Columns.Add("BudgetedWork", typeof(decimal));
            table.Columns.Add("Rate", typeof(decimal));
            table.Columns.Add("MaxUnits", typeof(decimal));
            // Email and MaxUnits are DBNull; the Rate column is what StandardRate is checked
            // against.
            DataRow row = table.Rows.Add("Welder", DBNull.Value, "RT_Labor", 1200.5m, 40m, 30m, DBNull.Value);

            var resource = (PrimaveraResource)new PrimaveraResource().Convert(row);
            // A row holding only a name, with every other column null, converts to a Material
            // resource, unlike the RT_Labor row.
            Assert.Equal(ProjectResourceType.Material, ((PrimaveraResource)new PrimaveraResource().Convert(table.Rows.Add("Steel"))).ResourceType);

            Assert.Equal("Welder", resource.Name);
            Assert.Equal(ProjectResourceType.WorkResource, resource.ResourceType);
            Assert.Equal(1200.5, resource.Cost);
            Assert.Equal(40, resource.Work);
            Assert.Equal(30, resource.StandardRate);
            // The DBNull MaxUnits reads back as zero.
            Assert.Equal(0, resource.MaxUnits);
        }
    
        /// <summary>
        /// An activity row, as the data-row constructor takes it: Monday to Friday on the default
        /// calendar (8-hour days), a 32-hour baseline finishing a day early, 16 hours of total and
        /// 8 of free float, an MSO constraint, 10 of 40 units of work done.
        /// </summary>
        [Fact]
        public void TaskConvertsAnActivityRow()
        {
            // Keys are the activity table's column names; any column not set here stays DBNull in
            // the row.
            var values = new Dictionary<string, object>
            {
                { "task_id", 7 }, { "task_name", "Weld" }, { "status_code", "TK_NotStart" },
                { "target_start_date", new DateTime(2026, 3, 2, 8, 0, 0) }, { "target_end_date", new DateTime(2026, 3, 6, 17, 0, 0) },
                { "base_end_date", new DateTime(2026, 3, 5, 17, 0, 0) }, { "target_drtn_hr_cnt", 32.0 }, { "base_work_cost", 40.0 },
                { "total_float_hr_cnt", 16.0 }, { "free_float_hr_cnt", 8.0 }, { "cstr_type", "CS_MSO" }, { "cstr_date", new DateTime(2026, 3, 2) }
            };
            var table = new DataTable();
            // Every column is typed object, so each value keeps the CLR type given above: an int
            // ID, doubles for hour counts and DateTimes for dates.
            foreach (string column in "act_cost act_end_date act_start_date base_end_date base_start_date base_work_cost clndr_id complete_pct_type create_date cstr_date cstr_date2 cstr_type cstr_type2 early_end_date early_start_date est_wt ev_compute_type free_float_hr_cnt guid late_end_date late_start_date reend_date remain_work_qty resume_date status_code target_drtn_hr_cnt target_end_date target_start_date task_id task_name task_type total_float_hr_cnt wbs_short_name".Split(' '))
            {
                table.Columns.Add(column, typeof(object));
            }
            DataRow row = table.NewRow();
            foreach (var value in values)
            {
                row[value.Key] = value.Value;
            }
            table.Rows.Add(row);
            var project = new PrimaveraProject { ProjectName = "Plant", ProjectId = 12, DayDuration = 8 };
            // Auxiliary data is keyed by task_id, so the entry for 7 gives this activity 10 units
            // of actual work.
            var auxiliary = new Dictionary<int, PrimaveraAuxData> { { 7, new PrimaveraAuxData { ActualWorkQty = 10 } } };

            var task = new PrimaveraTask(row, null, project, null, new List<PrimaveraUDF>(), auxiliary, null, null, null, null);

            Assert.False(task.HadError, task.LastMessage);
            // The unique ID is the project ID and the task ID joined by a bar.
            Assert.Equal("12|7", task.UniqueID);
            Assert.Equal(5 * 480, task.Duration);
            // Traced: the target dates span five 8-hour days, 2400 minutes, against the 32-hour
            // count of 1920, which gives -480; the baseline finish one day before the target
            // finish gives 24 elapsed hours, 1440.
            Assert.Equal(32 * 60 - 5 * 480, task.DurationVariance);
            Assert.Equal(24 * 60, task.FinishVariance);
            Assert.Equal(16 * 60, task.TotalSlack);
            Assert.Equal(8 * 60, task.FreeSlack);
            // With 16 hours of total float, the task is not critical.
            Assert.False(task.Critical);
            Assert.Equal(new DateTime(2026, 3, 2), task.ConstraintDate);
            // 10 of the 40 base work units done gives 0.25.
            Assert.Equal(0.25, task.PercentWorkComplete);
        }
    }
}
