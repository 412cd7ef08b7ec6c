namespace MP3db {

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("BookmarkDB")]
    public class BookmarkDB : global::System.Data.DataSet {

        private BookmarkDataTable tableBookmark;

        public BookmarkDB() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public BookmarkDataTable Bookmark { get { return this.tableBookmark; } }

        public override global::System.Data.DataSet Clone() {
            BookmarkDB cln = ((BookmarkDB)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        internal void InitVars() {
            this.tableBookmark = ((BookmarkDataTable)(base.Tables["Bookmark"]));
            if ((this.tableBookmark != null)) {
                this.tableBookmark.InitVars();
            }
        }

        private void InitClass() {
            this.DataSetName = "BookmarkDB";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/BookmarkDB.xsd";
            this.EnforceConstraints = true;
            this.tableBookmark = new BookmarkDataTable();
            base.Tables.Add(this.tableBookmark);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public class BookmarkDataTable : global::System.Data.TypedTableBase<BookmarkRow> {

            private global::System.Data.DataColumn columnlabel;
            private global::System.Data.DataColumn columnurl;
            private global::System.Data.DataColumn columndateCreated;

            public BookmarkDataTable() {
                this.TableName = "Bookmark";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn labelColumn { get { return this.columnlabel; } }
            public global::System.Data.DataColumn urlColumn { get { return this.columnurl; } }
            public global::System.Data.DataColumn dateCreatedColumn { get { return this.columndateCreated; } }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public BookmarkRow this[int index] {
                get {
                    return ((BookmarkRow)(this.Rows[index]));
                }
            }

            public void AddBookmarkRow(BookmarkRow row) {
                this.Rows.Add(row);
            }

            public BookmarkRow AddBookmarkRow(string label, string url, global::System.DateTime dateCreated) {
                BookmarkRow rowBookmarkRow = ((BookmarkRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        label,
                        url,
                        dateCreated};
                rowBookmarkRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowBookmarkRow);
                return rowBookmarkRow;
            }

            public override global::System.Data.DataTable Clone() {
                BookmarkDataTable cln = ((BookmarkDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new BookmarkDataTable();
            }

            internal void InitVars() {
                this.columnlabel = base.Columns["label"];
                this.columnurl = base.Columns["url"];
                this.columndateCreated = base.Columns["dateCreated"];
            }

            private void InitClass() {
                this.columnlabel = new global::System.Data.DataColumn("label", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlabel);
                this.columnurl = new global::System.Data.DataColumn("url", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnurl);
                this.columndateCreated = new global::System.Data.DataColumn("dateCreated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndateCreated);
            }

            public BookmarkRow NewBookmarkRow() {
                return ((BookmarkRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new BookmarkRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(BookmarkRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class BookmarkRow : global::System.Data.DataRow {

            private BookmarkDataTable tableBookmark;

            internal BookmarkRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableBookmark = ((BookmarkDataTable)(this.Table));
            }

            public string label {
                get { return ((string)(this[this.tableBookmark.labelColumn])); }
                set { this[this.tableBookmark.labelColumn] = value; }
            }

            public string url {
                get { return ((string)(this[this.tableBookmark.urlColumn])); }
                set { this[this.tableBookmark.urlColumn] = value; }
            }

            public global::System.DateTime dateCreated {
                get { return ((global::System.DateTime)(this[this.tableBookmark.dateCreatedColumn])); }
                set { this[this.tableBookmark.dateCreatedColumn] = value; }
            }

            public bool IslabelNull() { return this.IsNull(this.tableBookmark.labelColumn); }
            public void SetlabelNull() { this[this.tableBookmark.labelColumn] = global::System.Convert.DBNull; }

            public bool IsurlNull() { return this.IsNull(this.tableBookmark.urlColumn); }
            public void SeturlNull() { this[this.tableBookmark.urlColumn] = global::System.Convert.DBNull; }

            public bool IsdateCreatedNull() { return this.IsNull(this.tableBookmark.dateCreatedColumn); }
            public void SetdateCreatedNull() { this[this.tableBookmark.dateCreatedColumn] = global::System.Convert.DBNull; }
        }
    }
}
