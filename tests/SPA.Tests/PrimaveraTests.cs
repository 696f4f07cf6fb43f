using System;
using System.Data;
using ProjectTaskDriver;
using SPACommon;
using Xunit;

namespace SPA.Tests
{
    public class PrimaveraTests
    {
        private static string Day(int day, string shifts)
        {
            return "(0||" + day + "()(" + shifts + "))";
        }

        private static string Shift(string start, string finish)
        {
            return "(0||0(s|" + start + "|f|" + finish + ")())";
        }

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
            string data = WeekData + Day(1, "") + Day(2, week) + Day(3, week) + Day(4, week) + Day(5, week)
                + Day(6, Shift("08:00", "08:30")) + Day(7, Shift("16:00", "00:00")) + "))(0||Exceptions()((0||0(d|46085)()))))";
            var calendar = new PrimaveraCalendar("");

            Assert.True(calendar.ParseCalendarData(data));
            Assert.Equal(5, calendar.GetDurationInDays(new DateTime(2026, 3, 2), new DateTime(2026, 3, 9)));

            Assert.False(new PrimaveraCalendar("").ParseCalendarData("(0||CalendarData()((0||Exceptions()())))"));
        }

        [Fact]
        public void DefaultCalendarWorksMondayToFriday()
        {
            var calendar = new PrimaveraCalendar("");
            calendar.SetDefaultCalendar();

            Assert.Equal("Default", calendar.CalendarName);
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
            DataRow row = table.Rows.Add("Welder", DBNull.Value, "RT_Labor", 1200.5m, 40m, 30m, DBNull.Value);

            var resource = (PrimaveraResource)new PrimaveraResource().Convert(row);

            Assert.Equal("Welder", resource.Name);
            Assert.Equal(ProjectResourceType.WorkResource, resource.ResourceType);
            Assert.Equal(1200.5, resource.Cost);
            Assert.Equal(40, resource.Work);
            Assert.Equal(30, resource.StandardRate);
            Assert.Equal(0, resource.MaxUnits);
        }
    }
}
