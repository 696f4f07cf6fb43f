/*
 * Holds the server's calendars in a typed ADO.NET data set. Its single Calendars table has a GUID
 * and a name per calendar, and its rows are created as CalendarsRow so each cell reads and writes
 * as a typed property. The table builds its columns in its constructor and keeps them in internal
 * fields, which the rows use to index their cells.
 */
namespace ProjectTaskDriver.ProjectServiceCalendar {
    /// <summary>
    /// The calendars of the server, by unique ID and name.
    /// </summary>
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("CalendarDataSet")]
    public partial class CalendarDataSet : System.Data.DataSet {
        /// <summary>
        /// Created once in the constructor and returned as it is by Calendars; it is the only table
        /// the set adds.
        /// </summary>
        private CalendarsDataTable tableCalendars;

        public CalendarDataSet() {
            this.DataSetName = "CalendarDataSet";
            // XML read into or written from the set is matched against this namespace together
            // with the table and column names below.
            this.Namespace = "http://schemas.microsoft.com/office/project/server/webservices/CalendarDataSet/";
            this.tableCalendars = new CalendarsDataTable();
            this.Tables.Add(this.tableCalendars);
        }

        public CalendarsDataTable Calendars {
            get {
                return this.tableCalendars;
            }
        }

        [System.Serializable()]
        public partial class CalendarsDataTable : System.Data.TypedTableBase<CalendarsRow> {
            /// <summary>
            /// Internal so that CalendarsRow can index its cells by column object instead of
            /// looking them up by name.
            /// </summary>
            internal System.Data.DataColumn columnCAL_UID;
            internal System.Data.DataColumn columnCAL_NAME;

            public CalendarsDataTable() {
                this.TableName = "Calendars";
                // MappingType.Element reads and writes each column as a child element of the row
                // rather than as an attribute.
                this.columnCAL_UID = new System.Data.DataColumn("CAL_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnCAL_UID);
                this.columnCAL_NAME = new System.Data.DataColumn("CAL_NAME", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnCAL_NAME);
            }

            /// <summary>
            /// NewRow and row loading both come through here, so every row of this table is a
            /// CalendarsRow.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) {
                return new CalendarsRow(builder);
            }

            protected override System.Type GetRowType() {
                return typeof(CalendarsRow);
            }
        }

        public partial class CalendarsRow : System.Data.DataRow {
            private CalendarsDataTable tableCalendars;

            internal CalendarsRow(System.Data.DataRowBuilder rb) : base(rb) {
                // The builder has already tied the row to its table, so Table is cast once here
                // and reused by both properties.
                this.tableCalendars = ((CalendarsDataTable)(this.Table));
            }

            public System.Guid CAL_UID {
                // A DBNull cell makes this cast throw InvalidCastException, and the name getter
                // below does the same.
                get { return ((System.Guid)(this[this.tableCalendars.columnCAL_UID])); }
                set { this[this.tableCalendars.columnCAL_UID] = value; }
            }

            public string CAL_NAME {
                get { return ((string)(this[this.tableCalendars.columnCAL_NAME])); }
                set { this[this.tableCalendars.columnCAL_NAME] = value; }
            }
        }
    }
}
