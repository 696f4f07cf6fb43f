/*
 * Holds a project in typed form, as the Project web service hands it over: one project row, its
 * tasks, the dependency links between them, the project's resources, assignments that pair a task
 * with a resource, and task custom field values. The dataset constructor creates each typed table,
 * and each table's own constructor builds its columns by name and type. Each row class caches its
 * table and reads cells through that table's column objects. ProjectServerTask takes minutes per
 * day from Project[0] and reads task cells both through typed properties and by column name.
 * ProjectServerPayRate reads rates from a ProjectResourceRow, so the names used there must match
 * the columns made here.
 */
namespace ProjectTaskDriver.ProjectService {
    /// <summary>
    /// A project as the Project web service hands it over: the project row, its tasks, links, resources, assignments and task custom field values. Durations, lags, slack and variances are in tenths of a minute, work in thousandths of a minute.
    /// </summary>
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("ProjectDataSet")]
    public partial class ProjectDataSet : System.Data.DataSet {
        /// <summary>
        /// Each table is created once in the constructor and kept for the dataset's whole life. The
        /// public properties return these same instances, so a row added through one of them is
        /// also visible through Tables.
        /// </summary>
        private ProjectDataTable tableProject;
        private TaskDataTable tableTask;
        private DependencyDataTable tableDependency;
        private ProjectResourceDataTable tableProjectResource;
        private AssignmentDataTable tableAssignment;
        private TaskCustomFieldsDataTable tableTaskCustomFields;

        /// <summary>
        /// Builds an empty dataset with its full schema: first the name and XML namespace, then
        /// each typed table, created and added to Tables in a fixed order. Tables[0] is therefore
        /// Project and Tables[5] is TaskCustomFields. No table holds a row until a caller or a load
        /// adds one.
        /// </summary>
        public ProjectDataSet() {
            // When the dataset writes XML, DataSetName becomes the root element's name, the same
            // name that the XmlRoot attribute gives the class.
            this.DataSetName = "ProjectDataSet";
            // None of the tables sets a namespace of its own, so each takes this one for its XML
            // elements.
            this.Namespace = "http://schemas.microsoft.com/office/project/server/webservices/ProjectDataSet/";
            // A table's constructor builds all of its columns, so each table arrives here with a
            // complete schema and no rows.
            this.tableProject = new ProjectDataTable();
            // Adding a table here is what gives it a DataSet. ProjectServerTask casts
            // row.Table.DataSet back to ProjectDataSet, and for a table outside any dataset that
            // property is null.
            this.Tables.Add(this.tableProject);
            this.tableTask = new TaskDataTable();
            this.Tables.Add(this.tableTask);
            this.tableDependency = new DependencyDataTable();
            this.Tables.Add(this.tableDependency);
            this.tableProjectResource = new ProjectResourceDataTable();
            this.Tables.Add(this.tableProjectResource);
            this.tableAssignment = new AssignmentDataTable();
            this.Tables.Add(this.tableAssignment);
            this.tableTaskCustomFields = new TaskCustomFieldsDataTable();
            this.Tables.Add(this.tableTaskCustomFields);
        }

        /// <summary>
        /// ProjectServerTask reads Project[0] for every task that passes its prefilter, so the
        /// first row stands for the whole project. If this table is empty, that index throws
        /// IndexOutOfRangeException and no task can be converted.
        /// </summary>
        public ProjectDataTable Project {
            get {
                return this.tableProject;
            }
        }

        /// <summary>
        /// ProjectServerTask accepts a row of this table either bare or wrapped in ProjectRowData.
        /// For a bare row it builds links and resources from the row's dataset on first use and
        /// keeps them per dataset instance in a ConditionalWeakTable, so they are freed along with
        /// the dataset.
        /// </summary>
        public TaskDataTable Task {
            get {
                return this.tableTask;
            }
        }

        /// <summary>
        /// Each row connects two tasks through LINK_PRED_UID and LINK_SUCC_UID and carries the link
        /// type and lag as ints.
        /// </summary>
        public DependencyDataTable Dependency {
            get {
                return this.tableDependency;
            }
        }

        /// <summary>
        /// Rows describe the project's resources. ProjectServerPayRate builds a pay rate from one
        /// such row, and ProjectServerTask wraps rows of this table as the resources of a task.
        /// </summary>
        public ProjectResourceDataTable ProjectResource {
            get {
                return this.tableProjectResource;
            }
        }

        /// <summary>
        /// Each row pairs a TASK_UID with a RES_UID. ProjectServerTask finds a task's resources in
        /// a map keyed by TASK_UID that holds rows of ProjectResource.
        /// </summary>
        public AssignmentDataTable Assignment {
            get {
                return this.tableAssignment;
            }
        }

        /// <summary>
        /// Rows hold custom field values per task. Each row is keyed by TASK_UID and has one column
        /// for each kind of value: date, flag, number and text.
        /// </summary>
        public TaskCustomFieldsDataTable TaskCustomFields {
            get {
                return this.tableTaskCustomFields;
            }
        }

        [System.Serializable()]
        public partial class ProjectDataTable : System.Data.TypedTableBase<ProjectRow> {
            /// <summary>
            /// Internal, so the row class can reach each cell through its DataColumn object.
            /// Lookups by name, such as those in ProjectServerTask, go through the column names
            /// given in the constructor instead.
            /// </summary>
            internal System.Data.DataColumn columnPROJ_UID;
            internal System.Data.DataColumn columnPROJ_NAME;
            internal System.Data.DataColumn columnPROJ_TYPE;
            internal System.Data.DataColumn columnPROJ_INFO_START_DATE;
            internal System.Data.DataColumn columnPROJ_INFO_FINISH_DATE;
            internal System.Data.DataColumn columnPROJ_INFO_STATUS_DATE;
            internal System.Data.DataColumn columnPROJ_OPT_MINUTES_PER_DAY;
            internal System.Data.DataColumn columnPROJ_LAST_SAVED;

            /// <summary>
            /// Each column is created with no expression, so it stores its own values, and with
            /// MappingType.Element, so it is read and written as a child element in XML. The order
            /// of the Add calls is the order of the table's Columns.
            /// </summary>
            public ProjectDataTable() {
                this.TableName = "Project";
                // Project unique ID. Task rows have a PROJ_UID column of the same Guid type.
                this.columnPROJ_UID = new System.Data.DataColumn("PROJ_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnPROJ_UID);
                this.columnPROJ_NAME = new System.Data.DataColumn("PROJ_NAME", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnPROJ_NAME);
                // PROJ_TYPE has no typed property on ProjectRow, so it can only be read by name or
                // index.
                this.columnPROJ_TYPE = new System.Data.DataColumn("PROJ_TYPE", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnPROJ_TYPE);
                this.columnPROJ_INFO_START_DATE = new System.Data.DataColumn("PROJ_INFO_START_DATE", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnPROJ_INFO_START_DATE);
                this.columnPROJ_INFO_FINISH_DATE = new System.Data.DataColumn("PROJ_INFO_FINISH_DATE", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnPROJ_INFO_FINISH_DATE);
                this.columnPROJ_INFO_STATUS_DATE = new System.Data.DataColumn("PROJ_INFO_STATUS_DATE", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnPROJ_INFO_STATUS_DATE);
                // Minutes in one working day, stored as an int. ProjectServerTask uses it as the
                // size of a day lag unit, times 5 for a week and times 20 for a month: at 480, a
                // day is 480 minutes, a week 2400 and a month 9600. Elapsed units such as eday and
                // ewk use fixed sizes instead.
                this.columnPROJ_OPT_MINUTES_PER_DAY = new System.Data.DataColumn("PROJ_OPT_MINUTES_PER_DAY", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnPROJ_OPT_MINUTES_PER_DAY);
                this.columnPROJ_LAST_SAVED = new System.Data.DataColumn("PROJ_LAST_SAVED", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnPROJ_LAST_SAVED);
            }

            /// <summary>
            /// Number of rows. Checking that it is at least 1 before reading Project[0] avoids the
            /// throw that an empty table causes.
            /// </summary>
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            /// <summary>
            /// Casts the row at the given index to ProjectRow. Every row this table makes is a
            /// ProjectRow, through NewRowFromBuilder. An index outside 0 to Count - 1 throws
            /// IndexOutOfRangeException from Rows.
            /// </summary>
            public ProjectRow this[int index] {
                get {
                    return ((ProjectRow)(this.Rows[index]));
                }
            }

            /// <summary>
            /// The row must come from this table's NewRow. Rows.Add throws ArgumentException for a
            /// row that already belongs to a table, including this one.
            /// </summary>
            public void AddProjectRow(ProjectRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// DataTable calls this each time it makes a row, whether through NewRow or while
            /// loading data. That is why every row in the table can be cast to ProjectRow.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) {
                return new ProjectRow(builder);
            }

            /// <summary>
            /// Names the row type DataTable uses when it builds row arrays. It has to agree with
            /// the type NewRowFromBuilder returns.
            /// </summary>
            protected override System.Type GetRowType() {
                return typeof(ProjectRow);
            }
        }

        public partial class ProjectRow : System.Data.DataRow {
            /// <summary>
            /// Taken from Table in the constructor, so each property reaches its column without
            /// casting Table again.
            /// </summary>
            private ProjectDataTable tableProject;

            /// <summary>
            /// Rows are built only by their table, through a DataRowBuilder. The internal
            /// constructor keeps code outside this assembly from making one directly.
            /// </summary>
            internal ProjectRow(System.Data.DataRowBuilder rb) : base(rb) {
                this.tableProject = ((ProjectDataTable)(this.Table));
            }

            /// <summary>
            /// The cell must hold a value. The getter unboxes it straight to Guid, and DBNull in
            /// the cell makes that cast throw InvalidCastException. ProjectRow offers no IsNull
            /// method for this column.
            /// </summary>
            public System.Guid PROJ_UID {
                get { return ((System.Guid)(this[this.tableProject.columnPROJ_UID])); }
                set { this[this.tableProject.columnPROJ_UID] = value; }
            }

            /// <summary>
            /// DBNull is not a string, so a null name makes this cast throw InvalidCastException
            /// instead of returning null. row.IsNull("PROJ_NAME") tests the cell beforehand.
            /// </summary>
            public string PROJ_NAME {
                get { return ((string)(this[this.tableProject.columnPROJ_NAME])); }
                set { this[this.tableProject.columnPROJ_NAME] = value; }
            }

            /// <summary>
            /// Each date comes as a getter paired with an IsNull method. Call
            /// IsPROJ_INFO_START_DATENull before reading, because the getter throws on a null cell.
            /// ProjectServerTask follows the same rule for task dates and turns a null one into
            /// DateTime.MinValue.
            /// </summary>
            public System.DateTime PROJ_INFO_START_DATE {
                get { return ((System.DateTime)(this[this.tableProject.columnPROJ_INFO_START_DATE])); }
                set { this[this.tableProject.columnPROJ_INFO_START_DATE] = value; }
            }

            public bool IsPROJ_INFO_START_DATENull() {
                return this.IsNull(this.tableProject.columnPROJ_INFO_START_DATE);
            }

            public System.DateTime PROJ_INFO_FINISH_DATE {
                get { return ((System.DateTime)(this[this.tableProject.columnPROJ_INFO_FINISH_DATE])); }
                set { this[this.tableProject.columnPROJ_INFO_FINISH_DATE] = value; }
            }

            public bool IsPROJ_INFO_FINISH_DATENull() {
                return this.IsNull(this.tableProject.columnPROJ_INFO_FINISH_DATE);
            }

            /// <summary>
            /// Status date. It follows the same null rule as the other project dates.
            /// </summary>
            public System.DateTime PROJ_INFO_STATUS_DATE {
                get { return ((System.DateTime)(this[this.tableProject.columnPROJ_INFO_STATUS_DATE])); }
                set { this[this.tableProject.columnPROJ_INFO_STATUS_DATE] = value; }
            }

            public bool IsPROJ_INFO_STATUS_DATENull() {
                return this.IsNull(this.tableProject.columnPROJ_INFO_STATUS_DATE);
            }

            /// <summary>
            /// ProjectServerTask reads this value from Project[0] as it stands and widens it to
            /// double, so the cell must hold a value. If it is 0, lags in day, week or month units
            /// divide by zero, which in double arithmetic gives infinity rather than an exception.
            /// </summary>
            public int PROJ_OPT_MINUTES_PER_DAY {
                get { return ((int)(this[this.tableProject.columnPROJ_OPT_MINUTES_PER_DAY])); }
                set { this[this.tableProject.columnPROJ_OPT_MINUTES_PER_DAY] = value; }
            }

            /// <summary>
            /// Last saved time. A null cell has to be tested with IsPROJ_LAST_SAVEDNull before this
            /// getter runs.
            /// </summary>
            public System.DateTime PROJ_LAST_SAVED {
                get { return ((System.DateTime)(this[this.tableProject.columnPROJ_LAST_SAVED])); }
                set { this[this.tableProject.columnPROJ_LAST_SAVED] = value; }
            }

            public bool IsPROJ_LAST_SAVEDNull() {
                return this.IsNull(this.tableProject.columnPROJ_LAST_SAVED);
            }
        }

        [System.Serializable()]
        public partial class TaskDataTable : System.Data.TypedTableBase<TaskRow> {
            /// <summary>
            /// TaskRow has typed properties for only some of these columns. ProjectServerTask reads
            /// the rest by name through its Text, Date and Number helpers, which test IsNull first
            /// and fall back to "", DateTime.MinValue or 0.
            /// </summary>
            internal System.Data.DataColumn columnTASK_UID;
            internal System.Data.DataColumn columnPROJ_UID;
            internal System.Data.DataColumn columnTASK_ID;
            internal System.Data.DataColumn columnTASK_NAME;
            internal System.Data.DataColumn columnTASK_PARENT_UID;
            internal System.Data.DataColumn columnTASK_EXT_PROJ_UID;
            internal System.Data.DataColumn columnTASK_OUTLINE_LEVEL;
            internal System.Data.DataColumn columnTASK_OUTLINE_NUM;
            internal System.Data.DataColumn columnTASK_WBS;
            internal System.Data.DataColumn columnTASK_IS_SUMMARY;
            internal System.Data.DataColumn columnTASK_IS_MILESTONE;
            internal System.Data.DataColumn columnTASK_IS_CRITICAL;
            internal System.Data.DataColumn columnTASK_IS_EXTERNAL;
            internal System.Data.DataColumn columnTASK_START_DATE;
            internal System.Data.DataColumn columnTASK_FINISH_DATE;
            internal System.Data.DataColumn columnTASK_ACT_START;
            internal System.Data.DataColumn columnTASK_ACT_FINISH;
            internal System.Data.DataColumn columnTASK_EARLY_START;
            internal System.Data.DataColumn columnTASK_EARLY_FINISH;
            internal System.Data.DataColumn columnTASK_LATE_START;
            internal System.Data.DataColumn columnTASK_LATE_FINISH;
            internal System.Data.DataColumn columnTASK_CONSTRAINT_TYPE;
            internal System.Data.DataColumn columnTASK_CONSTRAINT_DATE;
            internal System.Data.DataColumn columnTASK_DUR;
            internal System.Data.DataColumn columnTASK_DUR_FMT;
            internal System.Data.DataColumn columnTASK_ACT_DUR;
            internal System.Data.DataColumn columnTASK_REM_DUR;
            internal System.Data.DataColumn columnTASK_WORK;
            internal System.Data.DataColumn columnTASK_COST;
            internal System.Data.DataColumn columnTASK_PCT_COMP;
            internal System.Data.DataColumn columnTASK_TOTAL_SLACK;
            internal System.Data.DataColumn columnTASK_FREE_SLACK;
            internal System.Data.DataColumn columnTASK_START_VAR;
            internal System.Data.DataColumn columnTASK_FINISH_VAR;
            internal System.Data.DataColumn columnTASK_PRIORITY;
            internal System.Data.DataColumn columnTASK_NOTES;
            internal System.Data.DataColumn columnTASK_CAL_UID;
            internal System.Data.DataColumn columnTB_START;
            internal System.Data.DataColumn columnTB_FINISH;
            internal System.Data.DataColumn columnTB_DUR;
            internal System.Data.DataColumn columnTB_WORK;
            internal System.Data.DataColumn columnTB_COST;

            /// <summary>
            /// Columns are added in the order declared above. Each name is also the key that
            /// ProjectServerTask passes to row[column], so renaming a column here makes that lookup
            /// throw ArgumentException for a column the table does not have.
            /// </summary>
            public TaskDataTable() {
                this.TableName = "Task";
                // TASK_UID is the key ProjectServerTask uses to find a task's predecessors,
                // successors and resources. Assignment and TaskCustomFields rows carry a TASK_UID
                // column of the same type.
                this.columnTASK_UID = new System.Data.DataColumn("TASK_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_UID);
                this.columnPROJ_UID = new System.Data.DataColumn("PROJ_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnPROJ_UID);
                // TASK_ID is the task's number within the project. ProjectServerTask turns it into
                // the ID and UniqueID strings, checks it against the prefilter keys, and names the
                // other task by its TASK_ID in link texts, so a link to task 7 reads "7" or "7SS".
                this.columnTASK_ID = new System.Data.DataColumn("TASK_ID", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_ID);
                this.columnTASK_NAME = new System.Data.DataColumn("TASK_NAME", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_NAME);
                this.columnTASK_PARENT_UID = new System.Data.DataColumn("TASK_PARENT_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_PARENT_UID);
                // For a row that comes inside ProjectRowData, ProjectServerTask makes this Guid's
                // string the Subproject, or "" when the cell is null. For a bare row it uses
                // PROJ_UID instead.
                this.columnTASK_EXT_PROJ_UID = new System.Data.DataColumn("TASK_EXT_PROJ_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_EXT_PROJ_UID);
                // ProjectServerTask turns a null outline level into 0.
                this.columnTASK_OUTLINE_LEVEL = new System.Data.DataColumn("TASK_OUTLINE_LEVEL", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_OUTLINE_LEVEL);
                // Outline number and WBS are strings that ProjectServerTask reads by name. A null
                // cell becomes "".
                this.columnTASK_OUTLINE_NUM = new System.Data.DataColumn("TASK_OUTLINE_NUM", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_OUTLINE_NUM);
                this.columnTASK_WBS = new System.Data.DataColumn("TASK_WBS", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_WBS);
                // ProjectServerTask reads each of the four flag columns as false when null, so
                // after conversion a missing flag and a stored false look the same.
                this.columnTASK_IS_SUMMARY = new System.Data.DataColumn("TASK_IS_SUMMARY", typeof(bool), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_IS_SUMMARY);
                this.columnTASK_IS_MILESTONE = new System.Data.DataColumn("TASK_IS_MILESTONE", typeof(bool), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_IS_MILESTONE);
                this.columnTASK_IS_CRITICAL = new System.Data.DataColumn("TASK_IS_CRITICAL", typeof(bool), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_IS_CRITICAL);
                this.columnTASK_IS_EXTERNAL = new System.Data.DataColumn("TASK_IS_EXTERNAL", typeof(bool), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_IS_EXTERNAL);
                // Every date column, baselines included, goes through ProjectServerTask's Date
                // helper, so a null date becomes DateTime.MinValue instead of throwing.
                this.columnTASK_START_DATE = new System.Data.DataColumn("TASK_START_DATE", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_START_DATE);
                this.columnTASK_FINISH_DATE = new System.Data.DataColumn("TASK_FINISH_DATE", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_FINISH_DATE);
                this.columnTASK_ACT_START = new System.Data.DataColumn("TASK_ACT_START", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_ACT_START);
                this.columnTASK_ACT_FINISH = new System.Data.DataColumn("TASK_ACT_FINISH", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_ACT_FINISH);
                this.columnTASK_EARLY_START = new System.Data.DataColumn("TASK_EARLY_START", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_EARLY_START);
                this.columnTASK_EARLY_FINISH = new System.Data.DataColumn("TASK_EARLY_FINISH", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_EARLY_FINISH);
                this.columnTASK_LATE_START = new System.Data.DataColumn("TASK_LATE_START", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_LATE_START);
                this.columnTASK_LATE_FINISH = new System.Data.DataColumn("TASK_LATE_FINISH", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_LATE_FINISH);
                // An int that ProjectServerTask casts straight to its ConstraintType enum, with
                // null becoming AsSoonAsPossible. In C# any int casts to an enum without error,
                // whether or not the enum names that value.
                this.columnTASK_CONSTRAINT_TYPE = new System.Data.DataColumn("TASK_CONSTRAINT_TYPE", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_CONSTRAINT_TYPE);
                this.columnTASK_CONSTRAINT_DATE = new System.Data.DataColumn("TASK_CONSTRAINT_DATE", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_CONSTRAINT_DATE);
                // An int in tenths of a minute. ProjectServerTask reads it through Number, which
                // converts it to double before dividing by 10, so 4805 becomes 480.5 minutes with
                // no truncation.
                this.columnTASK_DUR = new System.Data.DataColumn("TASK_DUR", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_DUR);
                // An int column with no typed property on TaskRow, so it can only be read by name
                // or index.
                this.columnTASK_DUR_FMT = new System.Data.DataColumn("TASK_DUR_FMT", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_DUR_FMT);
                // Actual and remaining duration use the same tenths-of-a-minute scale as TASK_DUR
                // and are divided by 10 in the same way, so 2400 becomes 240 minutes.
                this.columnTASK_ACT_DUR = new System.Data.DataColumn("TASK_ACT_DUR", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_ACT_DUR);
                this.columnTASK_REM_DUR = new System.Data.DataColumn("TASK_REM_DUR", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_REM_DUR);
                this.columnTASK_WORK = new System.Data.DataColumn("TASK_WORK", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_WORK);
                // Cost is taken as stored, with no scaling. A null cell becomes 0.
                this.columnTASK_COST = new System.Data.DataColumn("TASK_COST", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_COST);
                // Percent complete is an int taken as stored, so a stored 50 reaches the task as
                // 50, not 0.5.
                this.columnTASK_PCT_COMP = new System.Data.DataColumn("TASK_PCT_COMP", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_PCT_COMP);
                // Slack and variance columns are ints in tenths of a minute. Dividing by 10 keeps
                // the sign, so a total slack of -2400 becomes -240 minutes.
                this.columnTASK_TOTAL_SLACK = new System.Data.DataColumn("TASK_TOTAL_SLACK", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_TOTAL_SLACK);
                this.columnTASK_FREE_SLACK = new System.Data.DataColumn("TASK_FREE_SLACK", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_FREE_SLACK);
                this.columnTASK_START_VAR = new System.Data.DataColumn("TASK_START_VAR", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_START_VAR);
                this.columnTASK_FINISH_VAR = new System.Data.DataColumn("TASK_FINISH_VAR", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_FINISH_VAR);
                // Priority is an int. ProjectServerTask turns a null into 0.
                this.columnTASK_PRIORITY = new System.Data.DataColumn("TASK_PRIORITY", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_PRIORITY);
                // Notes are read by name as a string. A null cell becomes "".
                this.columnTASK_NOTES = new System.Data.DataColumn("TASK_NOTES", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_NOTES);
                // This Guid is the key into the calendar-name dictionary given to
                // ProjectServerTask. A null Guid, a null dictionary or a Guid the dictionary lacks
                // all give an empty Calendar.
                this.columnTASK_CAL_UID = new System.Data.DataColumn("TASK_CAL_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_CAL_UID);
                // Baseline columns: TB_START and TB_FINISH go through Date, TB_DUR is divided by
                // 10 like TASK_DUR, TB_WORK by 1000 like TASK_WORK, and TB_COST is taken as
                // stored.
                this.columnTB_START = new System.Data.DataColumn("TB_START", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTB_START);
                this.columnTB_FINISH = new System.Data.DataColumn("TB_FINISH", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTB_FINISH);
                this.columnTB_DUR = new System.Data.DataColumn("TB_DUR", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTB_DUR);
                this.columnTB_WORK = new System.Data.DataColumn("TB_WORK", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTB_WORK);
                this.columnTB_COST = new System.Data.DataColumn("TB_COST", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTB_COST);
            }

            /// <summary>
            /// Row count of the task table. Unlike ProjectDataTable, this table has no typed
            /// indexer, so rows are reached through Rows or by enumerating the table.
            /// </summary>
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            /// <summary>
            /// Every row this table makes is a TaskRow, the type ProjectServerTask tests for when
            /// it is handed a bare row.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) {
                return new TaskRow(builder);
            }

            /// <summary>
            /// Must name the same type that NewRowFromBuilder returns.
            /// </summary>
            protected override System.Type GetRowType() {
                return typeof(TaskRow);
            }
        }

        public partial class TaskRow : System.Data.DataRow {
            /// <summary>
            /// Cached in the constructor, as in the other row classes.
            /// </summary>
            private TaskDataTable tableTask;

            internal TaskRow(System.Data.DataRowBuilder rb) : base(rb) {
                this.tableTask = ((TaskDataTable)(this.Table));
            }

            /// <summary>
            /// Has no IsNull method. The getter unboxes straight to Guid and throws on a null cell.
            /// ProjectServerTask reads it for every converted task, both as ServerTaskUniqueId and
            /// as the key for links and resources.
            /// </summary>
            public System.Guid TASK_UID {
                get { return ((System.Guid)(this[this.tableTask.columnTASK_UID])); }
                set { this[this.tableTask.columnTASK_UID] = value; }
            }

            /// <summary>
            /// ProjectServerTask reads this for every converted task as ProjectUniqueId. For a bare
            /// row, its string form also becomes the Subproject.
            /// </summary>
            public System.Guid PROJ_UID {
                get { return ((System.Guid)(this[this.tableTask.columnPROJ_UID])); }
                set { this[this.tableTask.columnPROJ_UID] = value; }
            }

            /// <summary>
            /// Unboxed straight to int, so a null cell throws. ProjectServerTask reads it in the
            /// prefilter test when the prefilter has entries, and in every case for ID, so a null
            /// cell ends the conversion with an exception.
            /// </summary>
            public int TASK_ID {
                get { return ((int)(this[this.tableTask.columnTASK_ID])); }
                set { this[this.tableTask.columnTASK_ID] = value; }
            }

            /// <summary>
            /// Parent task Guid. The cell may be null, so test IsTASK_PARENT_UIDNull before reading
            /// it.
            /// </summary>
            public System.Guid TASK_PARENT_UID {
                get { return ((System.Guid)(this[this.tableTask.columnTASK_PARENT_UID])); }
                set { this[this.tableTask.columnTASK_PARENT_UID] = value; }
            }

            public bool IsTASK_PARENT_UIDNull() {
                return this.IsNull(this.tableTask.columnTASK_PARENT_UID);
            }

            /// <summary>
            /// External project Guid. Test IsTASK_EXT_PROJ_UIDNull first, as ProjectServerTask does
            /// before using it as the Subproject.
            /// </summary>
            public System.Guid TASK_EXT_PROJ_UID {
                get { return ((System.Guid)(this[this.tableTask.columnTASK_EXT_PROJ_UID])); }
                set { this[this.tableTask.columnTASK_EXT_PROJ_UID] = value; }
            }

            public bool IsTASK_EXT_PROJ_UIDNull() {
                return this.IsNull(this.tableTask.columnTASK_EXT_PROJ_UID);
            }

            /// <summary>
            /// Outline level. ProjectServerTask calls IsTASK_OUTLINE_LEVELNull and uses 0 for a
            /// null cell.
            /// </summary>
            public int TASK_OUTLINE_LEVEL {
                get { return ((int)(this[this.tableTask.columnTASK_OUTLINE_LEVEL])); }
                set { this[this.tableTask.columnTASK_OUTLINE_LEVEL] = value; }
            }

            public bool IsTASK_OUTLINE_LEVELNull() {
                return this.IsNull(this.tableTask.columnTASK_OUTLINE_LEVEL);
            }

            /// <summary>
            /// The flags follow the same getter-and-IsNull pattern. ProjectServerTask counts a flag
            /// as set only when the cell is not null and holds true.
            /// </summary>
            public bool TASK_IS_SUMMARY {
                get { return ((bool)(this[this.tableTask.columnTASK_IS_SUMMARY])); }
                set { this[this.tableTask.columnTASK_IS_SUMMARY] = value; }
            }

            public bool IsTASK_IS_SUMMARYNull() {
                return this.IsNull(this.tableTask.columnTASK_IS_SUMMARY);
            }

            public bool TASK_IS_MILESTONE {
                get { return ((bool)(this[this.tableTask.columnTASK_IS_MILESTONE])); }
                set { this[this.tableTask.columnTASK_IS_MILESTONE] = value; }
            }

            public bool IsTASK_IS_MILESTONENull() {
                return this.IsNull(this.tableTask.columnTASK_IS_MILESTONE);
            }

            public bool TASK_IS_CRITICAL {
                get { return ((bool)(this[this.tableTask.columnTASK_IS_CRITICAL])); }
                set { this[this.tableTask.columnTASK_IS_CRITICAL] = value; }
            }

            public bool IsTASK_IS_CRITICALNull() {
                return this.IsNull(this.tableTask.columnTASK_IS_CRITICAL);
            }

            public bool TASK_IS_EXTERNAL {
                get { return ((bool)(this[this.tableTask.columnTASK_IS_EXTERNAL])); }
                set { this[this.tableTask.columnTASK_IS_EXTERNAL] = value; }
            }

            public bool IsTASK_IS_EXTERNALNull() {
                return this.IsNull(this.tableTask.columnTASK_IS_EXTERNAL);
            }

            /// <summary>
            /// The constraint type as an int. ProjectServerTask calls IsTASK_CONSTRAINT_TYPENull
            /// before casting it to ConstraintType.
            /// </summary>
            public int TASK_CONSTRAINT_TYPE {
                get { return ((int)(this[this.tableTask.columnTASK_CONSTRAINT_TYPE])); }
                set { this[this.tableTask.columnTASK_CONSTRAINT_TYPE] = value; }
            }

            public bool IsTASK_CONSTRAINT_TYPENull() {
                return this.IsNull(this.tableTask.columnTASK_CONSTRAINT_TYPE);
            }

            /// <summary>
            /// Has no IsNull method. ProjectServerTask reads this cell by name through Number
            /// instead, which tests IsNull first and gives 0.
            /// </summary>
            public int TASK_DUR {
                get { return ((int)(this[this.tableTask.columnTASK_DUR])); }
                set { this[this.tableTask.columnTASK_DUR] = value; }
            }

            /// <summary>
            /// Priority, paired with IsTASK_PRIORITYNull. ProjectServerTask reads it through that
            /// pair.
            /// </summary>
            public int TASK_PRIORITY {
                get { return ((int)(this[this.tableTask.columnTASK_PRIORITY])); }
                set { this[this.tableTask.columnTASK_PRIORITY] = value; }
            }

            public bool IsTASK_PRIORITYNull() {
                return this.IsNull(this.tableTask.columnTASK_PRIORITY);
            }

            /// <summary>
            /// ProjectServerTask uses the calendar Guid only after IsTASK_CAL_UIDNull returns
            /// false, because this getter throws on a null cell.
            /// </summary>
            public System.Guid TASK_CAL_UID {
                get { return ((System.Guid)(this[this.tableTask.columnTASK_CAL_UID])); }
                set { this[this.tableTask.columnTASK_CAL_UID] = value; }
            }

            public bool IsTASK_CAL_UIDNull() {
                return this.IsNull(this.tableTask.columnTASK_CAL_UID);
            }

            /// <summary>
            /// Baseline start, paired with its IsNull method. ProjectServerTask reads this cell by
            /// the name TB_START instead of through the property.
            /// </summary>
            public System.DateTime TB_START {
                get { return ((System.DateTime)(this[this.tableTask.columnTB_START])); }
                set { this[this.tableTask.columnTB_START] = value; }
            }

            public bool IsTB_STARTNull() {
                return this.IsNull(this.tableTask.columnTB_START);
            }

            public System.DateTime TB_FINISH {
                get { return ((System.DateTime)(this[this.tableTask.columnTB_FINISH])); }
                set { this[this.tableTask.columnTB_FINISH] = value; }
            }

            public bool IsTB_FINISHNull() {
                return this.IsNull(this.tableTask.columnTB_FINISH);
            }

            /// <summary>
            /// Baseline duration, an int in tenths of a minute. For example, 2400 becomes a
            /// BaselineDuration of 240 minutes.
            /// </summary>
            public int TB_DUR {
                get { return ((int)(this[this.tableTask.columnTB_DUR])); }
                set { this[this.tableTask.columnTB_DUR] = value; }
            }

            public bool IsTB_DURNull() {
                return this.IsNull(this.tableTask.columnTB_DUR);
            }
        }

        [System.Serializable()]
        public partial class DependencyDataTable : System.Data.TypedTableBase<DependencyRow> {
            /// <summary>
            /// LINK_UID has no typed property on DependencyRow. Each of the other five columns has
            /// one.
            /// </summary>
            internal System.Data.DataColumn columnLINK_UID;
            internal System.Data.DataColumn columnLINK_PRED_UID;
            internal System.Data.DataColumn columnLINK_SUCC_UID;
            internal System.Data.DataColumn columnLINK_TYPE;
            internal System.Data.DataColumn columnLINK_LAG;
            internal System.Data.DataColumn columnLINK_LAG_FMT;

            /// <summary>
            /// Columns are created as in the other tables: stored, and mapped as XML elements.
            /// </summary>
            public DependencyDataTable() {
                this.TableName = "Dependency";
                this.columnLINK_UID = new System.Data.DataColumn("LINK_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnLINK_UID);
                this.columnLINK_PRED_UID = new System.Data.DataColumn("LINK_PRED_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnLINK_PRED_UID);
                this.columnLINK_SUCC_UID = new System.Data.DataColumn("LINK_SUCC_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnLINK_SUCC_UID);
                this.columnLINK_TYPE = new System.Data.DataColumn("LINK_TYPE", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnLINK_TYPE);
                this.columnLINK_LAG = new System.Data.DataColumn("LINK_LAG", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnLINK_LAG);
                this.columnLINK_LAG_FMT = new System.Data.DataColumn("LINK_LAG_FMT", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnLINK_LAG_FMT);
            }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) {
                return new DependencyRow(builder);
            }

            protected override System.Type GetRowType() {
                return typeof(DependencyRow);
            }
        }

        public partial class DependencyRow : System.Data.DataRow {
            private DependencyDataTable tableDependency;

            internal DependencyRow(System.Data.DataRowBuilder rb) : base(rb) {
                this.tableDependency = ((DependencyDataTable)(this.Table));
            }

            /// <summary>
            /// The predecessor task's Guid. There is no IsNull method, so the cell must hold a
            /// value.
            /// </summary>
            public System.Guid LINK_PRED_UID {
                get { return ((System.Guid)(this[this.tableDependency.columnLINK_PRED_UID])); }
                set { this[this.tableDependency.columnLINK_PRED_UID] = value; }
            }

            /// <summary>
            /// The successor task's Guid. Like the predecessor, it has no IsNull method and must
            /// hold a value.
            /// </summary>
            public System.Guid LINK_SUCC_UID {
                get { return ((System.Guid)(this[this.tableDependency.columnLINK_SUCC_UID])); }
                set { this[this.tableDependency.columnLINK_SUCC_UID] = value; }
            }

            /// <summary>
            /// LINK_TYPE, LINK_LAG and LINK_LAG_FMT all unbox straight to int and have no IsNull
            /// method, so each cell must hold a value before it is read.
            /// </summary>
            public int LINK_TYPE {
                get { return ((int)(this[this.tableDependency.columnLINK_TYPE])); }
                set { this[this.tableDependency.columnLINK_TYPE] = value; }
            }

            /// <summary>
            /// In tenths of a minute. At 480 minutes per day, a lag of 9600 is 960 minutes, which
            /// is two days. A negative value keeps its sign.
            /// </summary>
            public int LINK_LAG {
                get { return ((int)(this[this.tableDependency.columnLINK_LAG])); }
                set { this[this.tableDependency.columnLINK_LAG] = value; }
            }

            public int LINK_LAG_FMT {
                get { return ((int)(this[this.tableDependency.columnLINK_LAG_FMT])); }
                set { this[this.tableDependency.columnLINK_LAG_FMT] = value; }
            }
        }

        [System.Serializable()]
        public partial class ProjectResourceDataTable : System.Data.TypedTableBase<ProjectResourceRow> {
            /// <summary>
            /// ProjectServerPayRate reads RES_STD_RATE, RES_OVT_RATE and RES_COST_PER_USE from
            /// these columns.
            /// </summary>
            internal System.Data.DataColumn columnRES_UID;
            internal System.Data.DataColumn columnRES_NAME;
            internal System.Data.DataColumn columnRES_INITIALS;
            internal System.Data.DataColumn columnRES_CODE;
            internal System.Data.DataColumn columnRES_GROUP;
            internal System.Data.DataColumn columnWRES_EMAIL;
            internal System.Data.DataColumn columnRES_NOTES;
            internal System.Data.DataColumn columnRES_MATERIAL_LABEL;
            internal System.Data.DataColumn columnRES_HYPERLINK_FRIENDLY_NAME;
            internal System.Data.DataColumn columnRES_HYPERLINK_ADDRESS;
            internal System.Data.DataColumn columnRES_HYPERLINK_SUB_ADDRESS;
            internal System.Data.DataColumn columnRES_TYPE;
            internal System.Data.DataColumn columnRES_ACCRUE_AT;
            internal System.Data.DataColumn columnRES_CAN_LEVEL;
            internal System.Data.DataColumn columnRES_IS_OVERALLOCATED;
            internal System.Data.DataColumn columnRES_AVAIL_FROM;
            internal System.Data.DataColumn columnRES_AVAIL_TO;
            internal System.Data.DataColumn columnRES_ACT_COST;
            internal System.Data.DataColumn columnRES_ACT_OVT_COST;
            internal System.Data.DataColumn columnRES_ACT_OVT_WORK;
            internal System.Data.DataColumn columnRES_ACT_WORK;
            internal System.Data.DataColumn columnRES_ACWP;
            internal System.Data.DataColumn columnRES_BCWP;
            internal System.Data.DataColumn columnRES_BCWS;
            internal System.Data.DataColumn columnRES_COST;
            internal System.Data.DataColumn columnRES_COST_PER_USE;
            internal System.Data.DataColumn columnRES_COST_VAR;
            internal System.Data.DataColumn columnRES_CV;
            internal System.Data.DataColumn columnRES_MAX_UNITS;
            internal System.Data.DataColumn columnRES_OVT_COST;
            internal System.Data.DataColumn columnRES_OVT_RATE;
            internal System.Data.DataColumn columnRES_OVT_WORK;
            internal System.Data.DataColumn columnRES_PCT_WORK_COMPLETE;
            internal System.Data.DataColumn columnRES_PEAK;
            internal System.Data.DataColumn columnRES_REG_WORK;
            internal System.Data.DataColumn columnRES_REM_COST;
            internal System.Data.DataColumn columnRES_REM_OVT_COST;
            internal System.Data.DataColumn columnRES_REM_OVT_WORK;
            internal System.Data.DataColumn columnRES_REM_WORK;
            internal System.Data.DataColumn columnRES_STD_RATE;
            internal System.Data.DataColumn columnRES_VAC;
            internal System.Data.DataColumn columnRES_WORK;
            internal System.Data.DataColumn columnRES_WORK_VAR;

            /// <summary>
            /// Every column is stored and mapped as an XML element. Costs, work, rates and units
            /// are doubles, type and accrual are ints, and the leveling and overallocation flags
            /// are bools.
            /// </summary>
            public ProjectResourceDataTable() {
                this.TableName = "ProjectResource";
                // RES_UID identifies the resource. Assignment rows carry a RES_UID column of the
                // same Guid type.
                this.columnRES_UID = new System.Data.DataColumn("RES_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_UID);
                this.columnRES_NAME = new System.Data.DataColumn("RES_NAME", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_NAME);
                this.columnRES_INITIALS = new System.Data.DataColumn("RES_INITIALS", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_INITIALS);
                this.columnRES_CODE = new System.Data.DataColumn("RES_CODE", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_CODE);
                this.columnRES_GROUP = new System.Data.DataColumn("RES_GROUP", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_GROUP);
                // WRES_EMAIL is the one column here without the RES_ prefix, so name lookups must
                // spell it exactly as written.
                this.columnWRES_EMAIL = new System.Data.DataColumn("WRES_EMAIL", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnWRES_EMAIL);
                this.columnRES_NOTES = new System.Data.DataColumn("RES_NOTES", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_NOTES);
                this.columnRES_MATERIAL_LABEL = new System.Data.DataColumn("RES_MATERIAL_LABEL", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_MATERIAL_LABEL);
                this.columnRES_HYPERLINK_FRIENDLY_NAME = new System.Data.DataColumn("RES_HYPERLINK_FRIENDLY_NAME", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_HYPERLINK_FRIENDLY_NAME);
                this.columnRES_HYPERLINK_ADDRESS = new System.Data.DataColumn("RES_HYPERLINK_ADDRESS", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_HYPERLINK_ADDRESS);
                this.columnRES_HYPERLINK_SUB_ADDRESS = new System.Data.DataColumn("RES_HYPERLINK_SUB_ADDRESS", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_HYPERLINK_SUB_ADDRESS);
                this.columnRES_TYPE = new System.Data.DataColumn("RES_TYPE", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_TYPE);
                this.columnRES_ACCRUE_AT = new System.Data.DataColumn("RES_ACCRUE_AT", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_ACCRUE_AT);
                this.columnRES_CAN_LEVEL = new System.Data.DataColumn("RES_CAN_LEVEL", typeof(bool), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_CAN_LEVEL);
                this.columnRES_IS_OVERALLOCATED = new System.Data.DataColumn("RES_IS_OVERALLOCATED", typeof(bool), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_IS_OVERALLOCATED);
                this.columnRES_AVAIL_FROM = new System.Data.DataColumn("RES_AVAIL_FROM", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_AVAIL_FROM);
                this.columnRES_AVAIL_TO = new System.Data.DataColumn("RES_AVAIL_TO", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_AVAIL_TO);
                this.columnRES_ACT_COST = new System.Data.DataColumn("RES_ACT_COST", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_ACT_COST);
                this.columnRES_ACT_OVT_COST = new System.Data.DataColumn("RES_ACT_OVT_COST", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_ACT_OVT_COST);
                this.columnRES_ACT_OVT_WORK = new System.Data.DataColumn("RES_ACT_OVT_WORK", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_ACT_OVT_WORK);
                this.columnRES_ACT_WORK = new System.Data.DataColumn("RES_ACT_WORK", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_ACT_WORK);
                this.columnRES_ACWP = new System.Data.DataColumn("RES_ACWP", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_ACWP);
                this.columnRES_BCWP = new System.Data.DataColumn("RES_BCWP", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_BCWP);
                this.columnRES_BCWS = new System.Data.DataColumn("RES_BCWS", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_BCWS);
                this.columnRES_COST = new System.Data.DataColumn("RES_COST", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_COST);
                // Cost per use, overtime rate and standard rate are the three doubles that
                // ProjectServerPayRate copies into a pay rate, with no scaling.
                this.columnRES_COST_PER_USE = new System.Data.DataColumn("RES_COST_PER_USE", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_COST_PER_USE);
                this.columnRES_COST_VAR = new System.Data.DataColumn("RES_COST_VAR", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_COST_VAR);
                this.columnRES_CV = new System.Data.DataColumn("RES_CV", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_CV);
                this.columnRES_MAX_UNITS = new System.Data.DataColumn("RES_MAX_UNITS", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_MAX_UNITS);
                this.columnRES_OVT_COST = new System.Data.DataColumn("RES_OVT_COST", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_OVT_COST);
                this.columnRES_OVT_RATE = new System.Data.DataColumn("RES_OVT_RATE", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_OVT_RATE);
                this.columnRES_OVT_WORK = new System.Data.DataColumn("RES_OVT_WORK", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_OVT_WORK);
                this.columnRES_PCT_WORK_COMPLETE = new System.Data.DataColumn("RES_PCT_WORK_COMPLETE", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_PCT_WORK_COMPLETE);
                this.columnRES_PEAK = new System.Data.DataColumn("RES_PEAK", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_PEAK);
                this.columnRES_REG_WORK = new System.Data.DataColumn("RES_REG_WORK", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_REG_WORK);
                this.columnRES_REM_COST = new System.Data.DataColumn("RES_REM_COST", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_REM_COST);
                this.columnRES_REM_OVT_COST = new System.Data.DataColumn("RES_REM_OVT_COST", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_REM_OVT_COST);
                this.columnRES_REM_OVT_WORK = new System.Data.DataColumn("RES_REM_OVT_WORK", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_REM_OVT_WORK);
                this.columnRES_REM_WORK = new System.Data.DataColumn("RES_REM_WORK", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_REM_WORK);
                this.columnRES_STD_RATE = new System.Data.DataColumn("RES_STD_RATE", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_STD_RATE);
                this.columnRES_VAC = new System.Data.DataColumn("RES_VAC", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_VAC);
                this.columnRES_WORK = new System.Data.DataColumn("RES_WORK", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_WORK);
                this.columnRES_WORK_VAR = new System.Data.DataColumn("RES_WORK_VAR", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_WORK_VAR);
            }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) {
                return new ProjectResourceRow(builder);
            }

            protected override System.Type GetRowType() {
                return typeof(ProjectResourceRow);
            }
        }

        public partial class ProjectResourceRow : System.Data.DataRow {
            /// <summary>
            /// Cached in the constructor, as in the other row classes.
            /// </summary>
            private ProjectResourceDataTable tableProjectResource;

            internal ProjectResourceRow(System.Data.DataRowBuilder rb) : base(rb) {
                this.tableProjectResource = ((ProjectResourceDataTable)(this.Table));
            }

            /// <summary>
            /// RES_UID has no IsNull method, so the cell must hold a value when read.
            /// </summary>
            public System.Guid RES_UID {
                get { return ((System.Guid)(this[this.tableProjectResource.columnRES_UID])); }
                set { this[this.tableProjectResource.columnRES_UID] = value; }
            }

            /// <summary>
            /// Resource name. Test IsRES_NAMENull first, because a null name makes the string cast
            /// throw.
            /// </summary>
            public string RES_NAME {
                get { return ((string)(this[this.tableProjectResource.columnRES_NAME])); }
                set { this[this.tableProjectResource.columnRES_NAME] = value; }
            }

            public bool IsRES_NAMENull() {
                return this.IsNull(this.tableProjectResource.columnRES_NAME);
            }

            public string RES_INITIALS {
                get { return ((string)(this[this.tableProjectResource.columnRES_INITIALS])); }
                set { this[this.tableProjectResource.columnRES_INITIALS] = value; }
            }

            public bool IsRES_INITIALSNull() {
                return this.IsNull(this.tableProjectResource.columnRES_INITIALS);
            }

            public string RES_CODE {
                get { return ((string)(this[this.tableProjectResource.columnRES_CODE])); }
                set { this[this.tableProjectResource.columnRES_CODE] = value; }
            }

            public bool IsRES_CODENull() {
                return this.IsNull(this.tableProjectResource.columnRES_CODE);
            }

            public string RES_GROUP {
                get { return ((string)(this[this.tableProjectResource.columnRES_GROUP])); }
                set { this[this.tableProjectResource.columnRES_GROUP] = value; }
            }

            public bool IsRES_GROUPNull() {
                return this.IsNull(this.tableProjectResource.columnRES_GROUP);
            }

            public string WRES_EMAIL {
                get { return ((string)(this[this.tableProjectResource.columnWRES_EMAIL])); }
                set { this[this.tableProjectResource.columnWRES_EMAIL] = value; }
            }

            public bool IsWRES_EMAILNull() {
                return this.IsNull(this.tableProjectResource.columnWRES_EMAIL);
            }

            public string RES_NOTES {
                get { return ((string)(this[this.tableProjectResource.columnRES_NOTES])); }
                set { this[this.tableProjectResource.columnRES_NOTES] = value; }
            }

            public bool IsRES_NOTESNull() {
                return this.IsNull(this.tableProjectResource.columnRES_NOTES);
            }

            public string RES_MATERIAL_LABEL {
                get { return ((string)(this[this.tableProjectResource.columnRES_MATERIAL_LABEL])); }
                set { this[this.tableProjectResource.columnRES_MATERIAL_LABEL] = value; }
            }

            public bool IsRES_MATERIAL_LABELNull() {
                return this.IsNull(this.tableProjectResource.columnRES_MATERIAL_LABEL);
            }

            public string RES_HYPERLINK_FRIENDLY_NAME {
                get { return ((string)(this[this.tableProjectResource.columnRES_HYPERLINK_FRIENDLY_NAME])); }
                set { this[this.tableProjectResource.columnRES_HYPERLINK_FRIENDLY_NAME] = value; }
            }

            public bool IsRES_HYPERLINK_FRIENDLY_NAMENull() {
                return this.IsNull(this.tableProjectResource.columnRES_HYPERLINK_FRIENDLY_NAME);
            }

            public string RES_HYPERLINK_ADDRESS {
                get { return ((string)(this[this.tableProjectResource.columnRES_HYPERLINK_ADDRESS])); }
                set { this[this.tableProjectResource.columnRES_HYPERLINK_ADDRESS] = value; }
            }

            public bool IsRES_HYPERLINK_ADDRESSNull() {
                return this.IsNull(this.tableProjectResource.columnRES_HYPERLINK_ADDRESS);
            }

            public string RES_HYPERLINK_SUB_ADDRESS {
                get { return ((string)(this[this.tableProjectResource.columnRES_HYPERLINK_SUB_ADDRESS])); }
                set { this[this.tableProjectResource.columnRES_HYPERLINK_SUB_ADDRESS] = value; }
            }

            public bool IsRES_HYPERLINK_SUB_ADDRESSNull() {
                return this.IsNull(this.tableProjectResource.columnRES_HYPERLINK_SUB_ADDRESS);
            }

            /// <summary>
            /// RES_TYPE and RES_ACCRUE_AT are plain ints paired with IsNull methods. Nothing in
            /// this class gives their numbers a meaning.
            /// </summary>
            public int RES_TYPE {
                get { return ((int)(this[this.tableProjectResource.columnRES_TYPE])); }
                set { this[this.tableProjectResource.columnRES_TYPE] = value; }
            }

            public bool IsRES_TYPENull() {
                return this.IsNull(this.tableProjectResource.columnRES_TYPE);
            }

            public int RES_ACCRUE_AT {
                get { return ((int)(this[this.tableProjectResource.columnRES_ACCRUE_AT])); }
                set { this[this.tableProjectResource.columnRES_ACCRUE_AT] = value; }
            }

            public bool IsRES_ACCRUE_ATNull() {
                return this.IsNull(this.tableProjectResource.columnRES_ACCRUE_AT);
            }

            /// <summary>
            /// Bool flags paired with IsNull methods. Check the IsNull method before reading the
            /// value, because a null cell throws on the bool cast.
            /// </summary>
            public bool RES_CAN_LEVEL {
                get { return ((bool)(this[this.tableProjectResource.columnRES_CAN_LEVEL])); }
                set { this[this.tableProjectResource.columnRES_CAN_LEVEL] = value; }
            }

            public bool IsRES_CAN_LEVELNull() {
                return this.IsNull(this.tableProjectResource.columnRES_CAN_LEVEL);
            }

            public bool RES_IS_OVERALLOCATED {
                get { return ((bool)(this[this.tableProjectResource.columnRES_IS_OVERALLOCATED])); }
                set { this[this.tableProjectResource.columnRES_IS_OVERALLOCATED] = value; }
            }

            public bool IsRES_IS_OVERALLOCATEDNull() {
                return this.IsNull(this.tableProjectResource.columnRES_IS_OVERALLOCATED);
            }

            /// <summary>
            /// Availability dates. Test a null date with IsRES_AVAIL_FROMNull or
            /// IsRES_AVAIL_TONull.
            /// </summary>
            public System.DateTime RES_AVAIL_FROM {
                get { return ((System.DateTime)(this[this.tableProjectResource.columnRES_AVAIL_FROM])); }
                set { this[this.tableProjectResource.columnRES_AVAIL_FROM] = value; }
            }

            public bool IsRES_AVAIL_FROMNull() {
                return this.IsNull(this.tableProjectResource.columnRES_AVAIL_FROM);
            }

            public System.DateTime RES_AVAIL_TO {
                get { return ((System.DateTime)(this[this.tableProjectResource.columnRES_AVAIL_TO])); }
                set { this[this.tableProjectResource.columnRES_AVAIL_TO] = value; }
            }

            public bool IsRES_AVAIL_TONull() {
                return this.IsNull(this.tableProjectResource.columnRES_AVAIL_TO);
            }

            public double RES_ACT_COST {
                get { return ((double)(this[this.tableProjectResource.columnRES_ACT_COST])); }
                set { this[this.tableProjectResource.columnRES_ACT_COST] = value; }
            }

            public bool IsRES_ACT_COSTNull() {
                return this.IsNull(this.tableProjectResource.columnRES_ACT_COST);
            }

            public double RES_ACT_OVT_COST {
                get { return ((double)(this[this.tableProjectResource.columnRES_ACT_OVT_COST])); }
                set { this[this.tableProjectResource.columnRES_ACT_OVT_COST] = value; }
            }

            public bool IsRES_ACT_OVT_COSTNull() {
                return this.IsNull(this.tableProjectResource.columnRES_ACT_OVT_COST);
            }

            public double RES_ACT_OVT_WORK {
                get { return ((double)(this[this.tableProjectResource.columnRES_ACT_OVT_WORK])); }
                set { this[this.tableProjectResource.columnRES_ACT_OVT_WORK] = value; }
            }

            public bool IsRES_ACT_OVT_WORKNull() {
                return this.IsNull(this.tableProjectResource.columnRES_ACT_OVT_WORK);
            }

            public double RES_ACT_WORK {
                get { return ((double)(this[this.tableProjectResource.columnRES_ACT_WORK])); }
                set { this[this.tableProjectResource.columnRES_ACT_WORK] = value; }
            }

            public bool IsRES_ACT_WORKNull() {
                return this.IsNull(this.tableProjectResource.columnRES_ACT_WORK);
            }

            public double RES_ACWP {
                get { return ((double)(this[this.tableProjectResource.columnRES_ACWP])); }
                set { this[this.tableProjectResource.columnRES_ACWP] = value; }
            }

            public bool IsRES_ACWPNull() {
                return this.IsNull(this.tableProjectResource.columnRES_ACWP);
            }

            public double RES_BCWP {
                get { return ((double)(this[this.tableProjectResource.columnRES_BCWP])); }
                set { this[this.tableProjectResource.columnRES_BCWP] = value; }
            }

            public bool IsRES_BCWPNull() {
                return this.IsNull(this.tableProjectResource.columnRES_BCWP);
            }

            public double RES_BCWS {
                get { return ((double)(this[this.tableProjectResource.columnRES_BCWS])); }
                set { this[this.tableProjectResource.columnRES_BCWS] = value; }
            }

            public bool IsRES_BCWSNull() {
                return this.IsNull(this.tableProjectResource.columnRES_BCWS);
            }

            public double RES_COST {
                get { return ((double)(this[this.tableProjectResource.columnRES_COST])); }
                set { this[this.tableProjectResource.columnRES_COST] = value; }
            }

            public bool IsRES_COSTNull() {
                return this.IsNull(this.tableProjectResource.columnRES_COST);
            }

            /// <summary>
            /// ProjectServerPayRate calls IsRES_COST_PER_USENull before this getter and uses 0 for
            /// a null cell.
            /// </summary>
            public double RES_COST_PER_USE {
                get { return ((double)(this[this.tableProjectResource.columnRES_COST_PER_USE])); }
                set { this[this.tableProjectResource.columnRES_COST_PER_USE] = value; }
            }

            public bool IsRES_COST_PER_USENull() {
                return this.IsNull(this.tableProjectResource.columnRES_COST_PER_USE);
            }

            public double RES_COST_VAR {
                get { return ((double)(this[this.tableProjectResource.columnRES_COST_VAR])); }
                set { this[this.tableProjectResource.columnRES_COST_VAR] = value; }
            }

            public bool IsRES_COST_VARNull() {
                return this.IsNull(this.tableProjectResource.columnRES_COST_VAR);
            }

            public double RES_CV {
                get { return ((double)(this[this.tableProjectResource.columnRES_CV])); }
                set { this[this.tableProjectResource.columnRES_CV] = value; }
            }

            public bool IsRES_CVNull() {
                return this.IsNull(this.tableProjectResource.columnRES_CV);
            }

            public double RES_MAX_UNITS {
                get { return ((double)(this[this.tableProjectResource.columnRES_MAX_UNITS])); }
                set { this[this.tableProjectResource.columnRES_MAX_UNITS] = value; }
            }

            public bool IsRES_MAX_UNITSNull() {
                return this.IsNull(this.tableProjectResource.columnRES_MAX_UNITS);
            }

            public double RES_OVT_COST {
                get { return ((double)(this[this.tableProjectResource.columnRES_OVT_COST])); }
                set { this[this.tableProjectResource.columnRES_OVT_COST] = value; }
            }

            public bool IsRES_OVT_COSTNull() {
                return this.IsNull(this.tableProjectResource.columnRES_OVT_COST);
            }

            /// <summary>
            /// ProjectServerPayRate reads the overtime rate only after IsRES_OVT_RATENull returns
            /// false, and uses 0 otherwise.
            /// </summary>
            public double RES_OVT_RATE {
                get { return ((double)(this[this.tableProjectResource.columnRES_OVT_RATE])); }
                set { this[this.tableProjectResource.columnRES_OVT_RATE] = value; }
            }

            public bool IsRES_OVT_RATENull() {
                return this.IsNull(this.tableProjectResource.columnRES_OVT_RATE);
            }

            public double RES_OVT_WORK {
                get { return ((double)(this[this.tableProjectResource.columnRES_OVT_WORK])); }
                set { this[this.tableProjectResource.columnRES_OVT_WORK] = value; }
            }

            public bool IsRES_OVT_WORKNull() {
                return this.IsNull(this.tableProjectResource.columnRES_OVT_WORK);
            }

            public double RES_PCT_WORK_COMPLETE {
                get { return ((double)(this[this.tableProjectResource.columnRES_PCT_WORK_COMPLETE])); }
                set { this[this.tableProjectResource.columnRES_PCT_WORK_COMPLETE] = value; }
            }

            public bool IsRES_PCT_WORK_COMPLETENull() {
                return this.IsNull(this.tableProjectResource.columnRES_PCT_WORK_COMPLETE);
            }

            public double RES_PEAK {
                get { return ((double)(this[this.tableProjectResource.columnRES_PEAK])); }
                set { this[this.tableProjectResource.columnRES_PEAK] = value; }
            }

            public bool IsRES_PEAKNull() {
                return this.IsNull(this.tableProjectResource.columnRES_PEAK);
            }

            public double RES_REG_WORK {
                get { return ((double)(this[this.tableProjectResource.columnRES_REG_WORK])); }
                set { this[this.tableProjectResource.columnRES_REG_WORK] = value; }
            }

            public bool IsRES_REG_WORKNull() {
                return this.IsNull(this.tableProjectResource.columnRES_REG_WORK);
            }

            public double RES_REM_COST {
                get { return ((double)(this[this.tableProjectResource.columnRES_REM_COST])); }
                set { this[this.tableProjectResource.columnRES_REM_COST] = value; }
            }

            public bool IsRES_REM_COSTNull() {
                return this.IsNull(this.tableProjectResource.columnRES_REM_COST);
            }

            public double RES_REM_OVT_COST {
                get { return ((double)(this[this.tableProjectResource.columnRES_REM_OVT_COST])); }
                set { this[this.tableProjectResource.columnRES_REM_OVT_COST] = value; }
            }

            public bool IsRES_REM_OVT_COSTNull() {
                return this.IsNull(this.tableProjectResource.columnRES_REM_OVT_COST);
            }

            public double RES_REM_OVT_WORK {
                get { return ((double)(this[this.tableProjectResource.columnRES_REM_OVT_WORK])); }
                set { this[this.tableProjectResource.columnRES_REM_OVT_WORK] = value; }
            }

            public bool IsRES_REM_OVT_WORKNull() {
                return this.IsNull(this.tableProjectResource.columnRES_REM_OVT_WORK);
            }

            public double RES_REM_WORK {
                get { return ((double)(this[this.tableProjectResource.columnRES_REM_WORK])); }
                set { this[this.tableProjectResource.columnRES_REM_WORK] = value; }
            }

            public bool IsRES_REM_WORKNull() {
                return this.IsNull(this.tableProjectResource.columnRES_REM_WORK);
            }

            /// <summary>
            /// ProjectServerPayRate reads this getter after IsRES_STD_RATENull, with 0 for a null
            /// cell, so a stored 50 becomes a StandardRate of 50. A resource whose three rate cells
            /// are all null yields a pay rate of zeros.
            /// </summary>
            public double RES_STD_RATE {
                get { return ((double)(this[this.tableProjectResource.columnRES_STD_RATE])); }
                set { this[this.tableProjectResource.columnRES_STD_RATE] = value; }
            }

            public bool IsRES_STD_RATENull() {
                return this.IsNull(this.tableProjectResource.columnRES_STD_RATE);
            }

            public double RES_VAC {
                get { return ((double)(this[this.tableProjectResource.columnRES_VAC])); }
                set { this[this.tableProjectResource.columnRES_VAC] = value; }
            }

            public bool IsRES_VACNull() {
                return this.IsNull(this.tableProjectResource.columnRES_VAC);
            }

            public double RES_WORK {
                get { return ((double)(this[this.tableProjectResource.columnRES_WORK])); }
                set { this[this.tableProjectResource.columnRES_WORK] = value; }
            }

            public bool IsRES_WORKNull() {
                return this.IsNull(this.tableProjectResource.columnRES_WORK);
            }

            public double RES_WORK_VAR {
                get { return ((double)(this[this.tableProjectResource.columnRES_WORK_VAR])); }
                set { this[this.tableProjectResource.columnRES_WORK_VAR] = value; }
            }

            public bool IsRES_WORK_VARNull() {
                return this.IsNull(this.tableProjectResource.columnRES_WORK_VAR);
            }
        }

        [System.Serializable()]
        public partial class AssignmentDataTable : System.Data.TypedTableBase<AssignmentRow> {
            /// <summary>
            /// ASSN_UID has no typed property on AssignmentRow. TASK_UID and RES_UID each have one.
            /// </summary>
            internal System.Data.DataColumn columnASSN_UID;
            internal System.Data.DataColumn columnTASK_UID;
            internal System.Data.DataColumn columnRES_UID;

            /// <summary>
            /// Three Guid columns, stored and mapped as XML elements like the columns of the other
            /// tables.
            /// </summary>
            public AssignmentDataTable() {
                this.TableName = "Assignment";
                this.columnASSN_UID = new System.Data.DataColumn("ASSN_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnASSN_UID);
                this.columnTASK_UID = new System.Data.DataColumn("TASK_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_UID);
                this.columnRES_UID = new System.Data.DataColumn("RES_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnRES_UID);
            }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) {
                return new AssignmentRow(builder);
            }

            protected override System.Type GetRowType() {
                return typeof(AssignmentRow);
            }
        }

        public partial class AssignmentRow : System.Data.DataRow {
            private AssignmentDataTable tableAssignment;

            internal AssignmentRow(System.Data.DataRowBuilder rb) : base(rb) {
                this.tableAssignment = ((AssignmentDataTable)(this.Table));
            }

            /// <summary>
            /// The task side of the pair. There is no IsNull method, so the cell must hold a value.
            /// </summary>
            public System.Guid TASK_UID {
                get { return ((System.Guid)(this[this.tableAssignment.columnTASK_UID])); }
                set { this[this.tableAssignment.columnTASK_UID] = value; }
            }

            /// <summary>
            /// The resource side of the pair, the same Guid type as ProjectResourceRow.RES_UID.
            /// There is no IsNull method.
            /// </summary>
            public System.Guid RES_UID {
                get { return ((System.Guid)(this[this.tableAssignment.columnRES_UID])); }
                set { this[this.tableAssignment.columnRES_UID] = value; }
            }
        }

        [System.Serializable()]
        public partial class TaskCustomFieldsDataTable : System.Data.TypedTableBase<TaskCustomFieldsRow> {
            /// <summary>
            /// CUSTOM_FIELD_UID has no typed property on TaskCustomFieldsRow. The other columns
            /// each have one.
            /// </summary>
            internal System.Data.DataColumn columnCUSTOM_FIELD_UID;
            internal System.Data.DataColumn columnTASK_UID;
            internal System.Data.DataColumn columnMD_PROP_UID;
            internal System.Data.DataColumn columnDATE_VALUE;
            internal System.Data.DataColumn columnFLAG_VALUE;
            internal System.Data.DataColumn columnNUM_VALUE;
            internal System.Data.DataColumn columnTEXT_VALUE;

            /// <summary>
            /// One column for each kind of value: DATE_VALUE, FLAG_VALUE, NUM_VALUE and TEXT_VALUE,
            /// each typed to match its kind.
            /// </summary>
            public TaskCustomFieldsDataTable() {
                this.TableName = "TaskCustomFields";
                this.columnCUSTOM_FIELD_UID = new System.Data.DataColumn("CUSTOM_FIELD_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnCUSTOM_FIELD_UID);
                this.columnTASK_UID = new System.Data.DataColumn("TASK_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTASK_UID);
                this.columnMD_PROP_UID = new System.Data.DataColumn("MD_PROP_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnMD_PROP_UID);
                this.columnDATE_VALUE = new System.Data.DataColumn("DATE_VALUE", typeof(System.DateTime), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnDATE_VALUE);
                this.columnFLAG_VALUE = new System.Data.DataColumn("FLAG_VALUE", typeof(bool), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnFLAG_VALUE);
                this.columnNUM_VALUE = new System.Data.DataColumn("NUM_VALUE", typeof(double), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnNUM_VALUE);
                this.columnTEXT_VALUE = new System.Data.DataColumn("TEXT_VALUE", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnTEXT_VALUE);
            }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) {
                return new TaskCustomFieldsRow(builder);
            }

            protected override System.Type GetRowType() {
                return typeof(TaskCustomFieldsRow);
            }
        }

        public partial class TaskCustomFieldsRow : System.Data.DataRow {
            private TaskCustomFieldsDataTable tableTaskCustomFields;

            internal TaskCustomFieldsRow(System.Data.DataRowBuilder rb) : base(rb) {
                this.tableTaskCustomFields = ((TaskCustomFieldsDataTable)(this.Table));
            }

            /// <summary>
            /// The Guid of the task this value belongs to. There is no IsNull method.
            /// </summary>
            public System.Guid TASK_UID {
                get { return ((System.Guid)(this[this.tableTaskCustomFields.columnTASK_UID])); }
                set { this[this.tableTaskCustomFields.columnTASK_UID] = value; }
            }

            /// <summary>
            /// MD_PROP_UID may be null, so test IsMD_PROP_UIDNull first.
            /// </summary>
            public System.Guid MD_PROP_UID {
                get { return ((System.Guid)(this[this.tableTaskCustomFields.columnMD_PROP_UID])); }
                set { this[this.tableTaskCustomFields.columnMD_PROP_UID] = value; }
            }

            public bool IsMD_PROP_UIDNull() {
                return this.IsNull(this.tableTaskCustomFields.columnMD_PROP_UID);
            }

            /// <summary>
            /// The value getters throw on a null cell, and a row may leave any of the four value
            /// columns null, so a reader calls each IsNull method before the getter.
            /// </summary>
            public System.DateTime DATE_VALUE {
                get { return ((System.DateTime)(this[this.tableTaskCustomFields.columnDATE_VALUE])); }
                set { this[this.tableTaskCustomFields.columnDATE_VALUE] = value; }
            }

            public bool IsDATE_VALUENull() {
                return this.IsNull(this.tableTaskCustomFields.columnDATE_VALUE);
            }

            public bool FLAG_VALUE {
                get { return ((bool)(this[this.tableTaskCustomFields.columnFLAG_VALUE])); }
                set { this[this.tableTaskCustomFields.columnFLAG_VALUE] = value; }
            }

            public bool IsFLAG_VALUENull() {
                return this.IsNull(this.tableTaskCustomFields.columnFLAG_VALUE);
            }

            public double NUM_VALUE {
                get { return ((double)(this[this.tableTaskCustomFields.columnNUM_VALUE])); }
                set { this[this.tableTaskCustomFields.columnNUM_VALUE] = value; }
            }

            public bool IsNUM_VALUENull() {
                return this.IsNull(this.tableTaskCustomFields.columnNUM_VALUE);
            }

            public string TEXT_VALUE {
                get { return ((string)(this[this.tableTaskCustomFields.columnTEXT_VALUE])); }
                set { this[this.tableTaskCustomFields.columnTEXT_VALUE] = value; }
            }

            /// <summary>
            /// Returns true for a null text cell, in which case the TEXT_VALUE getter would throw.
            /// </summary>
            public bool IsTEXT_VALUENull() {
                return this.IsNull(this.tableTaskCustomFields.columnTEXT_VALUE);
            }
        }
    }
}
