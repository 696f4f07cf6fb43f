/*
 * Plain data holders for Primavera schedule records: one type holds a single user-defined field
 * value tied to a task, the other a project's identity, dates, durations and calendar.
 */
using System;

namespace ProjectTaskDriver
{
    public class PrimaveraUDF 
    {
        public int UDFTypeId{get;set;}
        public string UDFTypeName{get; set;}
        public int TaskId {get;set;}
        /// <summary>
        /// These three nullable or reference value slots each stay null until assigned.
        /// </summary>
        public DateTime? DateTimeValue{get;set;}
        public double? NumberValue {get;set;}
        public string StringValue {get;set;}
        
    }
    public class PrimaveraProject
    {
        public string ProjectName {get;set;}
        public int ProjectId {get;set;}
        public DateTime? StatusDate { get; set; }
        public double CriticalHourDuration { get; set; }
        public int CalendarId { get; set; }
        public double DayDuration { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime FinishDate { get; set; }
        public DateTime BaselineStartDate { get; set; }
        public DateTime BaselineFinishDate { get; set; }
        public double BaselineDuration { get; set; }
        public double Duration { get; set; }
        public DateTime LastModification{get;set;}
        public int BaselineProjectId{get;set;}
        /// <summary>
        /// BaselineProjectId starts at -1 rather than 0 when never assigned.
        /// </summary>
        public PrimaveraProject() { BaselineProjectId = -1; }
    }
}
