/*
 * Holds the server's custom field definitions in a typed ADO.NET data set. Its single CustomFields
 * table has four columns: a field GUID, a name, an entity type GUID and an integer. Rows are
 * created as CustomFieldsRow, which reads the field GUID as a typed property and can test that
 * cell for DBNull first.
 */
namespace ProjectTaskDriver.ProjectServiceCustomFields {
    /// <summary>
    /// The custom field definitions of the server: name, entity type (task, resource, project) and value type.
    /// </summary>
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("CustomFieldDataSet")]
    public partial class CustomFieldDataSet : System.Data.DataSet {
        private CustomFieldsDataTable tableCustomFields;

        public CustomFieldDataSet() {
            this.DataSetName = "CustomFieldDataSet";
            // XML read into or written from the set is matched against this namespace together
            // with the CustomFields table and column names.
            this.Namespace = "http://schemas.microsoft.com/office/project/server/webservices/CustomFieldDataSet/";
            this.tableCustomFields = new CustomFieldsDataTable();
            this.Tables.Add(this.tableCustomFields);
        }

        public CustomFieldsDataTable CustomFields {
            get {
                return this.tableCustomFields;
            }
        }

        [System.Serializable()]
        public partial class CustomFieldsDataTable : System.Data.TypedTableBase<CustomFieldsRow> {
            /// <summary>
            /// Internal so that CustomFieldsRow can index its cells by column object; the rows need
            /// the table's own instances, not columns with equal names.
            /// </summary>
            internal System.Data.DataColumn columnMD_PROP_UID;
            internal System.Data.DataColumn columnMD_PROP_NAME;
            internal System.Data.DataColumn columnMD_ENT_TYPE_UID;
            internal System.Data.DataColumn columnMD_PROP_TYPE_ENUM;

            public CustomFieldsDataTable() {
                this.TableName = "CustomFields";
                // Every column maps to a child element, and the order of the Add calls is the
                // order of Columns and of each row's ItemArray.
                this.columnMD_PROP_UID = new System.Data.DataColumn("MD_PROP_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnMD_PROP_UID);
                this.columnMD_PROP_NAME = new System.Data.DataColumn("MD_PROP_NAME", typeof(string), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnMD_PROP_NAME);
                this.columnMD_ENT_TYPE_UID = new System.Data.DataColumn("MD_ENT_TYPE_UID", typeof(System.Guid), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnMD_ENT_TYPE_UID);
                this.columnMD_PROP_TYPE_ENUM = new System.Data.DataColumn("MD_PROP_TYPE_ENUM", typeof(int), null, System.Data.MappingType.Element);
                this.Columns.Add(this.columnMD_PROP_TYPE_ENUM);
            }

            /// <summary>
            /// NewRow and row loading both come through here, so every row in this table is a
            /// CustomFieldsRow.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) {
                return new CustomFieldsRow(builder);
            }

            protected override System.Type GetRowType() {
                return typeof(CustomFieldsRow);
            }
        }

        public partial class CustomFieldsRow : System.Data.DataRow {
            private CustomFieldsDataTable tableCustomFields;

            internal CustomFieldsRow(System.Data.DataRowBuilder rb) : base(rb) {
                // The table is cast once at construction so later reads need no further cast.
                this.tableCustomFields = ((CustomFieldsDataTable)(this.Table));
            }

            public System.Guid MD_PROP_UID {
                // A DBNull cell makes this cast throw InvalidCastException, so call
                // IsMD_PROP_UIDNull first when the value may be unset.
                get { return ((System.Guid)(this[this.tableCustomFields.columnMD_PROP_UID])); }
                set { this[this.tableCustomFields.columnMD_PROP_UID] = value; }
            }

            /// <summary>
            /// A new row holds DBNull in every cell until a value is set, because these columns
            /// keep the default DefaultValue, so this returns true for such a row.
            /// </summary>
            public bool IsMD_PROP_UIDNull() {
                return this.IsNull(this.tableCustomFields.columnMD_PROP_UID);
            }
        }
    }
}
