namespace MP3db {

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("TagDB")]
    public class TagDB : global::System.Data.DataSet {

        private TagsDataTable tableTags;
        private TagCategoryDataTable tableTagCategory;

        public TagDB() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public TagsDataTable Tags { get { return this.tableTags; } }
        public TagCategoryDataTable TagCategory { get { return this.tableTagCategory; } }

        public override global::System.Data.DataSet Clone() {
            TagDB cln = ((TagDB)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        internal void InitVars() {
            this.tableTags = ((TagsDataTable)(base.Tables["Tags"]));
            if ((this.tableTags != null)) {
                this.tableTags.InitVars();
            }
            this.tableTagCategory = ((TagCategoryDataTable)(base.Tables["TagCategory"]));
            if ((this.tableTagCategory != null)) {
                this.tableTagCategory.InitVars();
            }
        }

        private void InitClass() {
            this.DataSetName = "TagDB";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/TagDB.xsd";
            this.EnforceConstraints = true;
            this.tableTags = new TagsDataTable();
            base.Tables.Add(this.tableTags);
            this.tableTagCategory = new TagCategoryDataTable();
            base.Tables.Add(this.tableTagCategory);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public class TagsDataTable : global::System.Data.TypedTableBase<TagsRow> {

            private global::System.Data.DataColumn columnTagNo;
            private global::System.Data.DataColumn columnTagName;
            private global::System.Data.DataColumn columnTagInUse;

            public TagsDataTable() {
                this.TableName = "Tags";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn TagNoColumn { get { return this.columnTagNo; } }
            public global::System.Data.DataColumn TagNameColumn { get { return this.columnTagName; } }
            public global::System.Data.DataColumn TagInUseColumn { get { return this.columnTagInUse; } }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public TagsRow this[int index] {
                get {
                    return ((TagsRow)(this.Rows[index]));
                }
            }

            // Bit n of a track's tags is row n of this table (iTunes.cs, SqueezeCenterFn.cs,
            // MyMusic.GetTagAndGenrePlaylists), so a row is inserted in TagNo order.
            public void AddTagsRow(TagsRow row) {
                int pos = 0;
                while (pos < this.Rows.Count && this[pos].TagNo < row.TagNo) {
                    pos++;
                }
                this.Rows.InsertAt(row, pos);
            }

            public TagsRow AddTagsRow(short TagNo, string TagName, bool TagInUse) {
                TagsRow rowTagsRow = ((TagsRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        TagNo,
                        TagName,
                        TagInUse};
                rowTagsRow.ItemArray = columnValuesArray;
                this.AddTagsRow(rowTagsRow);
                return rowTagsRow;
            }

            public TagsRow FindByTagNo(short TagNo) {
                return ((TagsRow)(this.Rows.Find(new object[] {
                            TagNo})));
            }

            public override global::System.Data.DataTable Clone() {
                TagsDataTable cln = ((TagsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new TagsDataTable();
            }

            internal void InitVars() {
                this.columnTagNo = base.Columns["TagNo"];
                this.columnTagName = base.Columns["TagName"];
                this.columnTagInUse = base.Columns["TagInUse"];
            }

            private void InitClass() {
                this.columnTagNo = new global::System.Data.DataColumn("TagNo", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTagNo);
                this.columnTagName = new global::System.Data.DataColumn("TagName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTagName);
                this.columnTagInUse = new global::System.Data.DataColumn("TagInUse", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTagInUse);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnTagNo}, true));
                this.columnTagNo.AllowDBNull = false;
                this.columnTagNo.Unique = true;
            }

            public TagsRow NewTagsRow() {
                return ((TagsRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TagsRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(TagsRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public class TagCategoryDataTable : global::System.Data.TypedTableBase<TagCategoryRow> {

            private global::System.Data.DataColumn columnCategory1;
            private global::System.Data.DataColumn columnCategory2;
            private global::System.Data.DataColumn columnCategory3;

            public TagCategoryDataTable() {
                this.TableName = "TagCategory";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn Category1Column { get { return this.columnCategory1; } }
            public global::System.Data.DataColumn Category2Column { get { return this.columnCategory2; } }
            public global::System.Data.DataColumn Category3Column { get { return this.columnCategory3; } }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public TagCategoryRow this[int index] {
                get {
                    return ((TagCategoryRow)(this.Rows[index]));
                }
            }

            public void AddTagCategoryRow(TagCategoryRow row) {
                this.Rows.Add(row);
            }

            public override global::System.Data.DataTable Clone() {
                TagCategoryDataTable cln = ((TagCategoryDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new TagCategoryDataTable();
            }

            internal void InitVars() {
                this.columnCategory1 = base.Columns["Category1"];
                this.columnCategory2 = base.Columns["Category2"];
                this.columnCategory3 = base.Columns["Category3"];
            }

            private void InitClass() {
                this.columnCategory1 = new global::System.Data.DataColumn("Category1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategory1);
                this.columnCategory2 = new global::System.Data.DataColumn("Category2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategory2);
                this.columnCategory3 = new global::System.Data.DataColumn("Category3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategory3);
            }

            public TagCategoryRow NewTagCategoryRow() {
                return ((TagCategoryRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TagCategoryRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(TagCategoryRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class TagsRow : global::System.Data.DataRow {

            private TagsDataTable tableTags;

            internal TagsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTags = ((TagsDataTable)(this.Table));
            }

            public short TagNo {
                get { return ((short)(this[this.tableTags.TagNoColumn])); }
                set { this[this.tableTags.TagNoColumn] = value; }
            }

            public string TagName {
                get { return ((string)(this[this.tableTags.TagNameColumn])); }
                set { this[this.tableTags.TagNameColumn] = value; }
            }

            public bool TagInUse {
                get { return ((bool)(this[this.tableTags.TagInUseColumn])); }
                set { this[this.tableTags.TagInUseColumn] = value; }
            }

            public bool IsTagNameNull() { return this.IsNull(this.tableTags.TagNameColumn); }
            public void SetTagNameNull() { this[this.tableTags.TagNameColumn] = global::System.Convert.DBNull; }

            public bool IsTagInUseNull() { return this.IsNull(this.tableTags.TagInUseColumn); }
            public void SetTagInUseNull() { this[this.tableTags.TagInUseColumn] = global::System.Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class TagCategoryRow : global::System.Data.DataRow {

            private TagCategoryDataTable tableTagCategory;

            internal TagCategoryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTagCategory = ((TagCategoryDataTable)(this.Table));
            }

            public string Category1 {
                get { return ((string)(this[this.tableTagCategory.Category1Column])); }
                set { this[this.tableTagCategory.Category1Column] = value; }
            }

            public string Category2 {
                get { return ((string)(this[this.tableTagCategory.Category2Column])); }
                set { this[this.tableTagCategory.Category2Column] = value; }
            }

            public string Category3 {
                get { return ((string)(this[this.tableTagCategory.Category3Column])); }
                set { this[this.tableTagCategory.Category3Column] = value; }
            }

            public bool IsCategory1Null() { return this.IsNull(this.tableTagCategory.Category1Column); }
            public void SetCategory1Null() { this[this.tableTagCategory.Category1Column] = global::System.Convert.DBNull; }

            public bool IsCategory2Null() { return this.IsNull(this.tableTagCategory.Category2Column); }
            public void SetCategory2Null() { this[this.tableTagCategory.Category2Column] = global::System.Convert.DBNull; }

            public bool IsCategory3Null() { return this.IsNull(this.tableTagCategory.Category3Column); }
            public void SetCategory3Null() { this[this.tableTagCategory.Category3Column] = global::System.Convert.DBNull; }
        }
    }
}
