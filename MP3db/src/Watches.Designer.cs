namespace MP3db {

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("Watches")]
    public class Watches : global::System.Data.DataSet {

        private WatchFoldersDataTable tableWatchFolders;

        public Watches() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public WatchFoldersDataTable WatchFolders { get { return this.tableWatchFolders; } }

        public override global::System.Data.DataSet Clone() {
            Watches cln = ((Watches)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        internal void InitVars() {
            this.tableWatchFolders = ((WatchFoldersDataTable)(base.Tables["WatchFolders"]));
            if ((this.tableWatchFolders != null)) {
                this.tableWatchFolders.InitVars();
            }
        }

        private void InitClass() {
            this.DataSetName = "Watches";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/Watches.xsd";
            this.EnforceConstraints = true;
            this.tableWatchFolders = new WatchFoldersDataTable();
            base.Tables.Add(this.tableWatchFolders);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public class WatchFoldersDataTable : global::System.Data.TypedTableBase<WatchFoldersRow> {

            private global::System.Data.DataColumn columnFolder;
            private global::System.Data.DataColumn columnInclude;
            private global::System.Data.DataColumn columnQuickCheck;

            public WatchFoldersDataTable() {
                this.TableName = "WatchFolders";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn FolderColumn { get { return this.columnFolder; } }
            public global::System.Data.DataColumn IncludeColumn { get { return this.columnInclude; } }
            public global::System.Data.DataColumn QuickCheckColumn { get { return this.columnQuickCheck; } }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public WatchFoldersRow this[int index] {
                get {
                    return ((WatchFoldersRow)(this.Rows[index]));
                }
            }

            public void AddWatchFoldersRow(WatchFoldersRow row) {
                this.Rows.Add(row);
            }

            public WatchFoldersRow AddWatchFoldersRow(string Folder, bool Include, bool QuickCheck) {
                WatchFoldersRow rowWatchFoldersRow = ((WatchFoldersRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Folder,
                        Include,
                        QuickCheck};
                rowWatchFoldersRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowWatchFoldersRow);
                return rowWatchFoldersRow;
            }

            public override global::System.Data.DataTable Clone() {
                WatchFoldersDataTable cln = ((WatchFoldersDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new WatchFoldersDataTable();
            }

            internal void InitVars() {
                this.columnFolder = base.Columns["Folder"];
                this.columnInclude = base.Columns["Include"];
                this.columnQuickCheck = base.Columns["QuickCheck"];
            }

            private void InitClass() {
                this.columnFolder = new global::System.Data.DataColumn("Folder", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFolder);
                this.columnInclude = new global::System.Data.DataColumn("Include", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInclude);
                this.columnQuickCheck = new global::System.Data.DataColumn("QuickCheck", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQuickCheck);
            }

            public WatchFoldersRow NewWatchFoldersRow() {
                return ((WatchFoldersRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new WatchFoldersRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(WatchFoldersRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class WatchFoldersRow : global::System.Data.DataRow {

            private WatchFoldersDataTable tableWatchFolders;

            internal WatchFoldersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWatchFolders = ((WatchFoldersDataTable)(this.Table));
            }

            public string Folder {
                get { return ((string)(this[this.tableWatchFolders.FolderColumn])); }
                set { this[this.tableWatchFolders.FolderColumn] = value; }
            }

            public bool Include {
                get { return ((bool)(this[this.tableWatchFolders.IncludeColumn])); }
                set { this[this.tableWatchFolders.IncludeColumn] = value; }
            }

            public bool QuickCheck {
                get { return ((bool)(this[this.tableWatchFolders.QuickCheckColumn])); }
                set { this[this.tableWatchFolders.QuickCheckColumn] = value; }
            }

            public bool IsFolderNull() { return this.IsNull(this.tableWatchFolders.FolderColumn); }
            public void SetFolderNull() { this[this.tableWatchFolders.FolderColumn] = global::System.Convert.DBNull; }

            public bool IsIncludeNull() { return this.IsNull(this.tableWatchFolders.IncludeColumn); }
            public void SetIncludeNull() { this[this.tableWatchFolders.IncludeColumn] = global::System.Convert.DBNull; }

            public bool IsQuickCheckNull() { return this.IsNull(this.tableWatchFolders.QuickCheckColumn); }
            public void SetQuickCheckNull() { this[this.tableWatchFolders.QuickCheckColumn] = global::System.Convert.DBNull; }
        }
    }
}
