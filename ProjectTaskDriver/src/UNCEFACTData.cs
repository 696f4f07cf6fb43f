/*
 * Carries what was read from one file as plain properties. UNCEFACTData groups one project record,
 * the tasks and the relationships between them. Each task also holds its own constraint list,
 * resource assignments and named extra fields.
 */
using System.Collections.Generic;

namespace ProjectTaskDriver
{
    /// <summary>
    /// What UNCEFACTFileReader reads from one UN/CEFACT IMS XML file. Every value is the element's
    /// text as ValueLI gives it, "{line:position}value", or null when the element is absent;
    /// StringExtensions.raw strips the position.
    /// </summary>
    public class UNCEFACTData
    {
        /// <summary>
        /// Null until the reader sets it. The lists and the dictionary below also start as null,
        /// not empty, because these auto-properties have no initializers.
        /// </summary>
        public UNCEFACTProjectData ProjectData { get; set; }
        public List<UNCEFACTTaskData> TasksData { get; set; }
        public List<UNCEFACTRelationshipData> RelationshipsData { get; set; }
    }

    public class UNCEFACTProjectData
    {
        public string FileCreationDate { get; set; }
        public string FileDescription { get; set; }
        public string FileEffectiveStart { get; set; }
        public string FileEffectiveFinish { get; set; }
        public string FileLastModifiedDate { get; set; }
        public string Filename { get; set; }
        public string ID { get; set; }
        public string ContractID { get; set; }
        public string ProjectDescription { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Text with its position prefix. It has to be stripped with raw and parsed before it can
        /// serve as the double hoursPerDay argument of UNCEFACTDurationStringToMinutes.
        /// </summary>
        public string HoursPerDay { get; set; }
        public string BaselineStart { get; set; }
        public string BaselineFinish { get; set; }
        public string ActualStart { get; set; }
        public string ActualFinish { get; set; }
        public string EstimatedStart { get; set; }
        public string EstimatedFinish { get; set; }
        public string ReportingStart { get; set; }
        public string ReportingFinish { get; set; }
        public string SubprojectID { get; set; }
    }

    public class UNCEFACTTaskData
    {
        /// <summary>
        /// Two equal IDs read from different places carry different "{line:position}" prefixes.
        /// Compare them, for instance with a relationship's PredecessorID, only after raw has
        /// stripped the position.
        /// </summary>
        public string ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string CalculatedCompletionPercent { get; set; }
        public string AssessedCompletionPercent { get; set; }
        public string FreeFloat { get; set; }
        public string TotalFloat { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Once stripped, an ISO form such as "P5D" gives 5 × 8 × 60 = 2400 minutes from
        /// UNCEFACTDurationStringToMinutes at 8 hours a day. Null or non-ISO text gives -1.
        /// </summary>
        public string TotalDuration { get; set; }
        public string RemainingDuration { get; set; }
        public string OriginalDuration { get; set; }
        public string BaselineDuration { get; set; }
        public string Critical { get; set; }
        public string ScheduleLevel { get; set; }
        public string SourceID { get; set; }
        public string ProjectID { get; set; }
        public string ActualStart { get; set; }
        public string ActualFinish { get; set; }
        public string EstimatedFinish { get; set; }
        public string StartVarianceDurationMeasure { get; set; }
        public string FinishVarianceDurationMeasure { get; set; }
        public string CurrentStartEarly { get; set; }
        public string CurrentFinishEarly { get; set; }
        public string CurrentStartLate { get; set; }
        public string CurrentFinishLate { get; set; }
        public string BaselineStartEarly { get; set; }
        public string BaselineFinishEarly { get; set; }
        public string BaselineStartLate { get; set; }
        public string BaselineFinishLate { get; set; }
        /// <summary>
        /// Each constraint as "type;date".
        /// </summary>
        public List<string> Constraints { get; set; }
        /// <summary>
        /// Each entry names its resource by both ID and name, each in the same prefixed text form.
        /// </summary>
        public List<UNCEFACTResourceAssignment> Assignments { get; set; }
        /// <summary>
        /// The user-defined notes, by name.
        /// </summary>
        public Dictionary<string, string> AdditionalFields { get; set; }
    }

    /// <summary>
    /// One resource put on one task; it holds no amounts or dates.
    /// </summary>
    public class UNCEFACTResourceAssignment
    {
        public string ID { get; set; }
        public string ResourceID { get; set; }
        public string ResourceName { get; set; }
    }

    public class UNCEFACTRelationshipData
    {
        /// <summary>
        /// F2S, S2S, F2F or S2F.
        /// </summary>
        public string TypeCode { get; set; }
        /// <summary>
        /// When it holds an ISO duration such as "-PT4H", UNCEFACTDurationStringToMinutes returns
        /// -240 after raw has removed the position, since the leading sign negates the result.
        /// </summary>
        public string LagTime { get; set; }
        /// <summary>
        /// The lag as a fraction of the predecessor's duration.
        /// </summary>
        public string LagTimePercent { get; set; }
        /// <summary>
        /// Each side carries the same three identifiers a task has (ID, SourceID, ProjectID).
        /// </summary>
        public string PredecessorID { get; set; }
        public string PredecessorSourceID { get; set; }
        public string PredecessorProjectID { get; set; }
        public string SuccessorID { get; set; }
        public string SuccessorSourceID { get; set; }
        public string SuccessorProjectID { get; set; }
    }
}
