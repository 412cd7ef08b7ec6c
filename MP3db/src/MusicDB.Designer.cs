namespace MP3db {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("MusicDB")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class MusicDB : global::System.Data.DataSet {
        
        private TrackDataTable tableTrack;
        
        private ArtistSortDataTable tableArtistSort;

        private CustomTagsDataTable tableCustomTags;
        
        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public MusicDB() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected MusicDB(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                global::System.Xml.XmlTextReader schemaReader = new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema));
                schemaReader.DtdProcessing = global::System.Xml.DtdProcessing.Prohibit;
                ds.ReadXmlSchema(schemaReader);
                if ((ds.Tables["Track"] != null)) {
                    base.Tables.Add(new TrackDataTable(ds.Tables["Track"]));
                }
                if ((ds.Tables["ArtistSort"] != null)) {
                    base.Tables.Add(new ArtistSortDataTable(ds.Tables["ArtistSort"]));
                }
                if ((ds.Tables["CustomTags"] != null)) {
                    base.Tables.Add(new CustomTagsDataTable(ds.Tables["CustomTags"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                global::System.Xml.XmlTextReader schemaReader = new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema));
                schemaReader.DtdProcessing = global::System.Xml.DtdProcessing.Prohibit;
                this.ReadXmlSchema(schemaReader);
            }
            this.GetSerializationData(info, context);
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TrackDataTable Track {
            get {
                return this.tableTrack;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ArtistSortDataTable ArtistSort {
            get {
                return this.tableArtistSort;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CustomTagsDataTable CustomTags
        {
            get
            {
                return this.tableCustomTags;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            MusicDB cln = ((MusicDB)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["Track"] != null)) {
                    this.Tables.Add(new TrackDataTable(ds.Tables["Track"]));
                }
                if ((ds.Tables["ArtistSort"] != null)) {
                    this.Tables.Add(new ArtistSortDataTable(ds.Tables["ArtistSort"]));
                }
                if ((ds.Tables["CustomTags"] != null))
                {
                    this.Tables.Add(new CustomTagsDataTable(ds.Tables["CustomTags"]));
                }

                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tableTrack = ((TrackDataTable)(base.Tables["Track"]));
            if ((initTable == true)) {
                if ((this.tableTrack != null)) {
                    this.tableTrack.InitVars();
                }
            }
            this.tableArtistSort = ((ArtistSortDataTable)(base.Tables["ArtistSort"]));
            if ((initTable == true)) {
                if ((this.tableArtistSort != null)) {
                    this.tableArtistSort.InitVars();
                }
            }
            this.tableCustomTags = ((CustomTagsDataTable)(base.Tables["CustomTags"]));
            if ((initTable == true))
            {
                if ((this.tableCustomTags != null))
                {
                    this.tableCustomTags.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "MusicDB";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/MusicDB.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableTrack = new TrackDataTable();
            base.Tables.Add(this.tableTrack);
            this.tableArtistSort = new ArtistSortDataTable();
            base.Tables.Add(this.tableArtistSort);
            this.tableCustomTags = new CustomTagsDataTable();
            base.Tables.Add(this.tableCustomTags);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeTrack() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeArtistSort() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeCustomTags()
        {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            MusicDB ds = new MusicDB();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (xs.Contains(dsSchema.TargetNamespace)) {
                global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    dsSchema.Write(s1);
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        s2.SetLength(0);
                        schema.Write(s2);
                        if ((s1.Length == s2.Length)) {
                            s1.Position = 0;
                            s2.Position = 0;
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            xs.Add(dsSchema);
            return type;
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TrackDataTable : global::System.Data.TypedTableBase<TrackRow> {
            
            private global::System.Data.DataColumn columnTrackID;
            
            private global::System.Data.DataColumn columnTitle;
            
            private global::System.Data.DataColumn columnArtist;
            
            private global::System.Data.DataColumn columnAlbum;
            
            private global::System.Data.DataColumn columnGenre;
            
            private global::System.Data.DataColumn columnComment;
            
            private global::System.Data.DataColumn columnCompilation;
            
            private global::System.Data.DataColumn columnTrackNumber;
            
            private global::System.Data.DataColumn columnTotalTracks;
            
            private global::System.Data.DataColumn columnDiskNumber;
            
            private global::System.Data.DataColumn columnTotalDisks;
            
            private global::System.Data.DataColumn columnDuration;
            
            private global::System.Data.DataColumn columnYear;
            
            private global::System.Data.DataColumn columnAlbumArtist;
            
            private global::System.Data.DataColumn columnLastFolder;
            
            private global::System.Data.DataColumn columnFileName;
            
            private global::System.Data.DataColumn columnFullPath;
            
            private global::System.Data.DataColumn columnSelected;
            
            private global::System.Data.DataColumn columnDateAdded;
            
            private global::System.Data.DataColumn columnRating;
            
            private global::System.Data.DataColumn columnPlayCount;
            
            private global::System.Data.DataColumn columnLastPlayed;
            
            private global::System.Data.DataColumn columnUpdated;
            
            private global::System.Data.DataColumn columnTags1;
            
            private global::System.Data.DataColumn columnTags2;
            
            private global::System.Data.DataColumn columnLyrics;
            
            private global::System.Data.DataColumn columnComposer;
            
            private global::System.Data.DataColumn columnBand;
            
            private global::System.Data.DataColumn columnSoloist;
            
            private global::System.Data.DataColumn columnConductor;
            
            private global::System.Data.DataColumn columnGroupHeader;
            
            private global::System.Data.DataColumn columnCollateType;
            
            private global::System.Data.DataColumn columnAlbumKey;
            
            private global::System.Data.DataColumn columnSize;
            
            private global::System.Data.DataColumn columnLabel;
            
            private global::System.Data.DataColumn columnexternal_trackid;
            
            private global::System.Data.DataColumn columnCustom1;
            
            private global::System.Data.DataColumn columnCustom2;
            
            private global::System.Data.DataColumn columnCustom3;
            
            private global::System.Data.DataColumn columnCustom4;
            
            private global::System.Data.DataColumn columnCustom5;
            
            private global::System.Data.DataColumn columnCustom6;
            
            private global::System.Data.DataColumn columnCustom7;
            
            private global::System.Data.DataColumn columnCustom8;
            
            private global::System.Data.DataColumn columnCustom9;
            
            private global::System.Data.DataColumn columnCustom10;
            
            private global::System.Data.DataColumn columnBitrate;
            
            private global::System.Data.DataColumn columnSamplerate;

            private global::System.Data.DataColumn columnSamplesize;

            private global::System.Data.DataColumn columnBonus;

            private global::System.Data.DataColumn columnAlbumSubheader;

            private global::System.Data.DataColumn columnDiskSubheader;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TrackDataTable() {
                this.TableName = "Track";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TrackDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected TrackDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TrackIDColumn {
                get {
                    return this.columnTrackID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TitleColumn {
                get {
                    return this.columnTitle;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ArtistColumn {
                get {
                    return this.columnArtist;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AlbumColumn {
                get {
                    return this.columnAlbum;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GenreColumn {
                get {
                    return this.columnGenre;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CommentColumn {
                get {
                    return this.columnComment;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CompilationColumn {
                get {
                    return this.columnCompilation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TrackNumberColumn {
                get {
                    return this.columnTrackNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalTracksColumn {
                get {
                    return this.columnTotalTracks;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DiskNumberColumn {
                get {
                    return this.columnDiskNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalDisksColumn {
                get {
                    return this.columnTotalDisks;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DurationColumn {
                get {
                    return this.columnDuration;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn YearColumn {
                get {
                    return this.columnYear;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AlbumArtistColumn {
                get {
                    return this.columnAlbumArtist;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastFolderColumn {
                get {
                    return this.columnLastFolder;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FileNameColumn {
                get {
                    return this.columnFileName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FullPathColumn {
                get {
                    return this.columnFullPath;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SelectedColumn {
                get {
                    return this.columnSelected;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DateAddedColumn {
                get {
                    return this.columnDateAdded;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RatingColumn {
                get {
                    return this.columnRating;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PlayCountColumn {
                get {
                    return this.columnPlayCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastPlayedColumn {
                get {
                    return this.columnLastPlayed;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UpdatedColumn {
                get {
                    return this.columnUpdated;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Tags1Column {
                get {
                    return this.columnTags1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Tags2Column {
                get {
                    return this.columnTags2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LyricsColumn {
                get {
                    return this.columnLyrics;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ComposerColumn {
                get {
                    return this.columnComposer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BandColumn {
                get {
                    return this.columnBand;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SoloistColumn {
                get {
                    return this.columnSoloist;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ConductorColumn {
                get {
                    return this.columnConductor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GroupHeaderColumn {
                get {
                    return this.columnGroupHeader;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CollateTypeColumn {
                get {
                    return this.columnCollateType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AlbumKeyColumn {
                get {
                    return this.columnAlbumKey;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SizeColumn {
                get {
                    return this.columnSize;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LabelColumn {
                get {
                    return this.columnLabel;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn external_trackidColumn {
                get {
                    return this.columnexternal_trackid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Custom1Column {
                get {
                    return this.columnCustom1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Custom2Column {
                get {
                    return this.columnCustom2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Custom3Column {
                get {
                    return this.columnCustom3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Custom4Column {
                get {
                    return this.columnCustom4;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Custom5Column {
                get {
                    return this.columnCustom5;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Custom6Column {
                get {
                    return this.columnCustom6;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Custom7Column {
                get {
                    return this.columnCustom7;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Custom8Column {
                get {
                    return this.columnCustom8;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Custom9Column {
                get {
                    return this.columnCustom9;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Custom10Column {
                get {
                    return this.columnCustom10;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BitrateColumn {
                get {
                    return this.columnBitrate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SamplerateColumn {
                get {
                    return this.columnSamplerate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SamplesizeColumn {
                get {
                    return this.columnSamplesize;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BonusColumn {
                get {
                    return this.columnBonus;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AlbumSubheaderColumn {
                get {
                    return this.columnAlbumSubheader;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DiskSubheaderColumn {
                get {
                    return this.columnDiskSubheader;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TrackRow this[int index] {
                get {
                    return ((TrackRow)(this.Rows[index]));
                }
            }
            
            public event TrackRowChangeEventHandler TrackRowChanging;
            
            public event TrackRowChangeEventHandler TrackRowChanged;
            
            public event TrackRowChangeEventHandler TrackRowDeleting;
            
            public event TrackRowChangeEventHandler TrackRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddTrackRow(TrackRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TrackRow AddTrackRow(string Title, string Artist, string Album, string Genre, string Comment, bool Compilation, short TrackNumber, short TotalTracks, short DiskNumber, short TotalDisks, System.TimeSpan Duration, short Year, string AlbumArtist, string LastFolder, string FileName, string FullPath, bool Selected, System.DateTime DateAdded, short Rating, int PlayCount, System.DateTime LastPlayed, System.DateTime Updated, int Tags1, int Tags2, string Lyrics, string Composer, string Band, string Soloist, string Conductor, string GroupHeader, short CollateType, string AlbumKey, long Size, string Label, int external_trackid, string Custom1, string Custom2, string Custom3, string Custom4, string Custom5, string Custom6, string Custom7, string Custom8, string Custom9, string Custom10, int Bitrate, int Samplerate, int Samplesize, bool Bonus, string AlbumSubheader, string DiskSubheader)
            {
                TrackRow rowTrackRow = ((TrackRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        Title,
                        Artist,
                        Album,
                        Genre,
                        Comment,
                        Compilation,
                        TrackNumber,
                        TotalTracks,
                        DiskNumber,
                        TotalDisks,
                        Duration,
                        Year,
                        AlbumArtist,
                        LastFolder,
                        FileName,
                        FullPath,
                        Selected,
                        DateAdded,
                        Rating,
                        PlayCount,
                        LastPlayed,
                        Updated,
                        Tags1,
                        Tags2,
                        Lyrics,
                        Composer,
                        Band,
                        Soloist,
                        Conductor,
                        GroupHeader,
                        CollateType,
                        AlbumKey,
                        Size,
                        Label,
                        external_trackid,
                        Custom1,
                        Custom2,
                        Custom3,
                        Custom4,
                        Custom5,
                        Custom6,
                        Custom7,
                        Custom8,
                        Custom9,
                        Custom10,
                        Bitrate,
                        Samplerate,
                        Samplesize,
                        Bonus,
                        AlbumSubheader,
                        DiskSubheader
                };
                rowTrackRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowTrackRow);
                return rowTrackRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TrackRow FindByLastFolderFileName(string LastFolder, string FileName) {
                return ((TrackRow)(this.Rows.Find(new object[] {
                            LastFolder,
                            FileName})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TrackDataTable cln = ((TrackDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TrackDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnTrackID = base.Columns["TrackID"];
                this.columnTitle = base.Columns["Title"];
                this.columnArtist = base.Columns["Artist"];
                this.columnAlbum = base.Columns["Album"];
                this.columnGenre = base.Columns["Genre"];
                this.columnComment = base.Columns["Comment"];
                this.columnCompilation = base.Columns["Compilation"];
                this.columnTrackNumber = base.Columns["TrackNumber"];
                this.columnTotalTracks = base.Columns["TotalTracks"];
                this.columnDiskNumber = base.Columns["DiskNumber"];
                this.columnTotalDisks = base.Columns["TotalDisks"];
                this.columnDuration = base.Columns["Duration"];
                this.columnYear = base.Columns["Year"];
                this.columnAlbumArtist = base.Columns["AlbumArtist"];
                this.columnLastFolder = base.Columns["LastFolder"];
                this.columnFileName = base.Columns["FileName"];
                this.columnFullPath = base.Columns["FullPath"];
                this.columnSelected = base.Columns["Selected"];
                this.columnDateAdded = base.Columns["DateAdded"];
                this.columnRating = base.Columns["Rating"];
                this.columnPlayCount = base.Columns["PlayCount"];
                this.columnLastPlayed = base.Columns["LastPlayed"];
                this.columnUpdated = base.Columns["Updated"];
                this.columnTags1 = base.Columns["Tags1"];
                this.columnTags2 = base.Columns["Tags2"];
                this.columnLyrics = base.Columns["Lyrics"];
                this.columnComposer = base.Columns["Composer"];
                this.columnBand = base.Columns["Band"];
                this.columnSoloist = base.Columns["Soloist"];
                this.columnConductor = base.Columns["Conductor"];
                this.columnGroupHeader = base.Columns["GroupHeader"];
                this.columnCollateType = base.Columns["CollateType"];
                this.columnAlbumKey = base.Columns["AlbumKey"];
                this.columnSize = base.Columns["Size"];
                this.columnLabel = base.Columns["Label"];
                this.columnexternal_trackid = base.Columns["external_trackid"];
                this.columnCustom1 = base.Columns["Custom1"];
                this.columnCustom2 = base.Columns["Custom2"];
                this.columnCustom3 = base.Columns["Custom3"];
                this.columnCustom4 = base.Columns["Custom4"];
                this.columnCustom5 = base.Columns["Custom5"];
                this.columnCustom6 = base.Columns["Custom6"];
                this.columnCustom7 = base.Columns["Custom7"];
                this.columnCustom8 = base.Columns["Custom8"];
                this.columnCustom9 = base.Columns["Custom9"];
                this.columnCustom10 = base.Columns["Custom10"];
                this.columnBitrate = base.Columns["Bitrate"];
                this.columnSamplerate = base.Columns["Samplerate"];
                this.columnSamplesize = base.Columns["Samplesize"];
                this.columnBonus = base.Columns["Bonus"];
                this.columnAlbumSubheader = base.Columns["AlbumSubheader"];
                this.columnDiskSubheader = base.Columns["DiskSubheader"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnTrackID = new global::System.Data.DataColumn("TrackID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTrackID);
                this.columnTitle = new global::System.Data.DataColumn("Title", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTitle);
                this.columnArtist = new global::System.Data.DataColumn("Artist", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArtist);
                this.columnAlbum = new global::System.Data.DataColumn("Album", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAlbum);
                this.columnGenre = new global::System.Data.DataColumn("Genre", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGenre);
                this.columnComment = new global::System.Data.DataColumn("Comment", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnComment);
                this.columnCompilation = new global::System.Data.DataColumn("Compilation", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompilation);
                this.columnTrackNumber = new global::System.Data.DataColumn("TrackNumber", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTrackNumber);
                this.columnTotalTracks = new global::System.Data.DataColumn("TotalTracks", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalTracks);
                this.columnDiskNumber = new global::System.Data.DataColumn("DiskNumber", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiskNumber);
                this.columnTotalDisks = new global::System.Data.DataColumn("TotalDisks", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalDisks);
                this.columnDuration = new global::System.Data.DataColumn("Duration", typeof(global::System.TimeSpan), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDuration);
                this.columnYear = new global::System.Data.DataColumn("Year", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnYear);
                this.columnAlbumArtist = new global::System.Data.DataColumn("AlbumArtist", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAlbumArtist);
                this.columnLastFolder = new global::System.Data.DataColumn("LastFolder", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastFolder);
                this.columnFileName = new global::System.Data.DataColumn("FileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFileName);
                this.columnFullPath = new global::System.Data.DataColumn("FullPath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFullPath);
                this.columnSelected = new global::System.Data.DataColumn("Selected", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelected);
                this.columnDateAdded = new global::System.Data.DataColumn("DateAdded", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateAdded);
                this.columnRating = new global::System.Data.DataColumn("Rating", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRating);
                this.columnPlayCount = new global::System.Data.DataColumn("PlayCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPlayCount);
                this.columnLastPlayed = new global::System.Data.DataColumn("LastPlayed", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastPlayed);
                this.columnUpdated = new global::System.Data.DataColumn("Updated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUpdated);
                this.columnTags1 = new global::System.Data.DataColumn("Tags1", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTags1);
                this.columnTags2 = new global::System.Data.DataColumn("Tags2", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTags2);
                this.columnLyrics = new global::System.Data.DataColumn("Lyrics", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLyrics);
                this.columnComposer = new global::System.Data.DataColumn("Composer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnComposer);
                this.columnBand = new global::System.Data.DataColumn("Band", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBand);
                this.columnSoloist = new global::System.Data.DataColumn("Soloist", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSoloist);
                this.columnConductor = new global::System.Data.DataColumn("Conductor", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnConductor);
                this.columnGroupHeader = new global::System.Data.DataColumn("GroupHeader", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGroupHeader);
                this.columnCollateType = new global::System.Data.DataColumn("CollateType", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCollateType);
                this.columnAlbumKey = new global::System.Data.DataColumn("AlbumKey", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAlbumKey);
                this.columnSize = new global::System.Data.DataColumn("Size", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSize);
                this.columnLabel = new global::System.Data.DataColumn("Label", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLabel);
                this.columnexternal_trackid = new global::System.Data.DataColumn("external_trackid", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnexternal_trackid);
                this.columnCustom1 = new global::System.Data.DataColumn("Custom1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustom1);
                this.columnCustom2 = new global::System.Data.DataColumn("Custom2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustom2);
                this.columnCustom3 = new global::System.Data.DataColumn("Custom3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustom3);
                this.columnCustom4 = new global::System.Data.DataColumn("Custom4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustom4);
                this.columnCustom5 = new global::System.Data.DataColumn("Custom5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustom5);
                this.columnCustom6 = new global::System.Data.DataColumn("Custom6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustom6);
                this.columnCustom7 = new global::System.Data.DataColumn("Custom7", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustom7);
                this.columnCustom8 = new global::System.Data.DataColumn("Custom8", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustom8);
                this.columnCustom9 = new global::System.Data.DataColumn("Custom9", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustom9);
                this.columnCustom10 = new global::System.Data.DataColumn("Custom10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustom10);
                this.columnBitrate = new global::System.Data.DataColumn("Bitrate", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBitrate);
                this.columnSamplerate = new global::System.Data.DataColumn("Samplerate", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSamplerate);
                this.columnSamplesize = new global::System.Data.DataColumn("Samplesize", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSamplesize);
                this.columnBonus = new global::System.Data.DataColumn("Bonus", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBonus);
                this.columnAlbumSubheader = new global::System.Data.DataColumn("AlbumSubheader", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAlbumSubheader);
                this.columnDiskSubheader = new global::System.Data.DataColumn("DiskSubheader", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDiskSubheader);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("TrackKey", new global::System.Data.DataColumn[] {
                                this.columnTrackID}, false));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("FileKey", new global::System.Data.DataColumn[] {
                                this.columnLastFolder,
                                this.columnFileName}, true));
                this.columnTrackID.AutoIncrement = true;
                this.columnTrackID.AllowDBNull = false;
                this.columnTrackID.Unique = true;
                this.columnLastFolder.AllowDBNull = false;
                this.columnFileName.AllowDBNull = false;
                this.columnTags1.DefaultValue = ((object)(0));
                this.columnTags2.DefaultValue = ((object)(0));
                this.columnBonus.Caption = "Bonus Track";
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TrackRow NewTrackRow() {
                return ((TrackRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TrackRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TrackRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.TrackRowChanged != null)) {
                    this.TrackRowChanged(this, new TrackRowChangeEvent(((TrackRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.TrackRowChanging != null)) {
                    this.TrackRowChanging(this, new TrackRowChangeEvent(((TrackRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.TrackRowDeleted != null)) {
                    this.TrackRowDeleted(this, new TrackRowChangeEvent(((TrackRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.TrackRowDeleting != null)) {
                    this.TrackRowDeleting(this, new TrackRowChangeEvent(((TrackRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveTrackRow(TrackRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                MusicDB ds = new MusicDB();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "TrackDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ArtistSortDataTable : global::System.Data.TypedTableBase<ArtistSortRow> {
            
            private global::System.Data.DataColumn columnname;
            
            private global::System.Data.DataColumn columnnamesort;
            
            private global::System.Data.DataColumn columnimported;

            private global::System.Data.DataColumn columnselected;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ArtistSortDataTable() {
                this.TableName = "ArtistSort";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ArtistSortDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected ArtistSortDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nameColumn {
                get {
                    return this.columnname;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn namesortColumn {
                get {
                    return this.columnnamesort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn importedColumn {
                get {
                    return this.columnimported;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn selectedColumn {
                get {
                    return this.columnselected;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ArtistSortRow this[int index] {
                get {
                    return ((ArtistSortRow)(this.Rows[index]));
                }
            }
            
            public event ArtistSortRowChangeEventHandler ArtistSortRowChanging;
            
            public event ArtistSortRowChangeEventHandler ArtistSortRowChanged;
            
            public event ArtistSortRowChangeEventHandler ArtistSortRowDeleting;
            
            public event ArtistSortRowChangeEventHandler ArtistSortRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddArtistSortRow(ArtistSortRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ArtistSortRow AddArtistSortRow(string name, string namesort, bool imported, bool selected) {
                ArtistSortRow rowArtistSortRow = ((ArtistSortRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        name,
                        namesort,
                        imported,
                        selected};
                rowArtistSortRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowArtistSortRow);
                return rowArtistSortRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ArtistSortRow FindByname(string name) {
                return ((ArtistSortRow)(this.Rows.Find(new object[] {
                            name})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ArtistSortDataTable cln = ((ArtistSortDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ArtistSortDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnname = base.Columns["name"];
                this.columnnamesort = base.Columns["namesort"];
                this.columnimported = base.Columns["imported"];
                this.columnselected = base.Columns["selected"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnname = new global::System.Data.DataColumn("name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnname);
                this.columnnamesort = new global::System.Data.DataColumn("namesort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnamesort);
                this.columnimported = new global::System.Data.DataColumn("imported", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnimported);
                this.columnselected = new global::System.Data.DataColumn("selected", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnselected);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnname}, true));
                this.columnname.AllowDBNull = false;
                this.columnname.Unique = true;
                this.columnimported.DefaultValue = ((object)(false));
                this.columnselected.DefaultValue = ((object)(true));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ArtistSortRow NewArtistSortRow() {
                return ((ArtistSortRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ArtistSortRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ArtistSortRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ArtistSortRowChanged != null)) {
                    this.ArtistSortRowChanged(this, new ArtistSortRowChangeEvent(((ArtistSortRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ArtistSortRowChanging != null)) {
                    this.ArtistSortRowChanging(this, new ArtistSortRowChangeEvent(((ArtistSortRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ArtistSortRowDeleted != null)) {
                    this.ArtistSortRowDeleted(this, new ArtistSortRowChangeEvent(((ArtistSortRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ArtistSortRowDeleting != null)) {
                    this.ArtistSortRowDeleting(this, new ArtistSortRowChangeEvent(((ArtistSortRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveArtistSortRow(ArtistSortRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                MusicDB ds = new MusicDB();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "ArtistSortDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CustomTagsDataTable : global::System.Data.TypedTableBase<CustomTagsRow>
        {
            
            private global::System.Data.DataColumn columnCustomTagNo;
            
            private global::System.Data.DataColumn columnCustomTagField;
            
            private global::System.Data.DataColumn columnFormatValue;
            
            private global::System.Data.DataColumn columnCustomTagHeader;
            
            private global::System.Data.DataColumn columnMustExist;
            
            private global::System.Data.DataColumn columnCustomTagID;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CustomTagsDataTable()
            {
                this.TableName = "CustomTags";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CustomTagsDataTable(global::System.Data.DataTable table)
            {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive))
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString()))
                {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace))
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected CustomTagsDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context)
            {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CustomTagNoColumn
            {
                get {
                    return this.columnCustomTagNo;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CustomTagFieldColumn
            {
                get {
                    return this.columnCustomTagField;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FormatValueColumn
            {
                get {
                    return this.columnFormatValue;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CustomTagHeaderColumn
            {
                get {
                    return this.columnCustomTagHeader;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MustExistColumn
            {
                get {
                    return this.columnMustExist;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CustomTagIDColumn
            {
                get {
                    return this.columnCustomTagID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count
            {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CustomTagsRow this[int index]
            {
                get {
                    return ((CustomTagsRow)(this.Rows[index]));
                }
            }
            
            public event CustomTagsRowChangeEventHandler CustomTagsRowChanging;
            
            public event CustomTagsRowChangeEventHandler CustomTagsRowChanged;
            
            public event CustomTagsRowChangeEventHandler CustomTagsRowDeleting;
            
            public event CustomTagsRowChangeEventHandler CustomTagsRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCustomTagsRow(CustomTagsRow row)
            {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CustomTagsRow AddCustomTagsRow(int CustomTagNo, string CustomTagField, string FormatValue, string CustomTagHeader, bool MustExist, string CustomTagID)
            {
                CustomTagsRow rowCustomTagsRow = ((CustomTagsRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        CustomTagNo,
                        CustomTagField,
                        FormatValue,
                        CustomTagHeader,
                        MustExist,
                        CustomTagID};
                rowCustomTagsRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCustomTagsRow);
                return rowCustomTagsRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CustomTagsRow FindByCustomTagNo(int CustomTagNo)
            {
                return ((CustomTagsRow)(this.Rows.Find(new object[] {
                            CustomTagNo})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone()
            {
                CustomTagsDataTable cln = ((CustomTagsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance()
            {
                return new CustomTagsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars()
            {
                this.columnCustomTagNo = base.Columns["CustomTagNo"];
                this.columnCustomTagField = base.Columns["CustomTagField"];
                this.columnFormatValue = base.Columns["FormatValue"];
                this.columnCustomTagHeader = base.Columns["CustomTagHeader"];
                this.columnMustExist = base.Columns["MustExist"];
                this.columnCustomTagID = base.Columns["CustomTagID"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass()
            {
                this.columnCustomTagNo = new global::System.Data.DataColumn("CustomTagNo", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustomTagNo);
                this.columnCustomTagField = new global::System.Data.DataColumn("CustomTagField", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustomTagField);
                this.columnFormatValue = new global::System.Data.DataColumn("FormatValue", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFormatValue);
                this.columnCustomTagHeader = new global::System.Data.DataColumn("CustomTagHeader", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustomTagHeader);
                this.columnMustExist = new global::System.Data.DataColumn("MustExist", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMustExist);
                this.columnCustomTagID = new global::System.Data.DataColumn("CustomTagID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustomTagID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnCustomTagNo}, true));
                this.columnCustomTagNo.AllowDBNull = false;
                this.columnCustomTagNo.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CustomTagsRow NewCustomTagsRow()
            {
                return ((CustomTagsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder)
            {
                return new CustomTagsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType()
            {
                return typeof(CustomTagsRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if ((this.CustomTagsRowChanged != null))
                {
                    this.CustomTagsRowChanged(this, new CustomTagsRowChangeEvent(((CustomTagsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if ((this.CustomTagsRowChanging != null))
                {
                    this.CustomTagsRowChanging(this, new CustomTagsRowChangeEvent(((CustomTagsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if ((this.CustomTagsRowDeleted != null))
                {
                    this.CustomTagsRowDeleted(this, new CustomTagsRowChangeEvent(((CustomTagsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if ((this.CustomTagsRowDeleting != null))
                {
                    this.CustomTagsRowDeleting(this, new CustomTagsRowChangeEvent(((CustomTagsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveCustomTagsRow(CustomTagsRow row)
            {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs)
            {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                MusicDB ds = new MusicDB();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "CustomTagsDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace))
                {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try
                    {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); )
                        {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length))
                            {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); )
                                {
                                    ;
                                }
                                if ((s1.Position == s1.Length))
                                {
                                    return type;
                                }
                            }
                        }
                    }
                    finally
                    {
                        if ((s1 != null))
                        {
                            s1.Close();
                        }
                        if ((s2 != null))
                        {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TrackRow : global::System.Data.DataRow {
            
            private TrackDataTable tableTrack;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TrackRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTrack = ((TrackDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TrackID {
                get {
                    return ((int)(this[this.tableTrack.TrackIDColumn]));
                }
                set {
                    this[this.tableTrack.TrackIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Title {
                get {                   
                    try {
                        return ((string)(this[this.tableTrack.TitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Title\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.TitleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Artist {
                get {
                    if (this.IsArtistNull())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.ArtistColumn]));
                    }
                }
                set {
                    this[this.tableTrack.ArtistColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Album {
                get {
                    if (this.IsAlbumNull())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.AlbumColumn]));
                    }
                }
                set {
                    this[this.tableTrack.AlbumColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Genre {
                get {
                    if (this.IsGenreNull())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.GenreColumn]));
                    }
                }
                set {
                    this[this.tableTrack.GenreColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Comment {
                get {
                    if (this.IsCommentNull())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.CommentColumn]));
                    }
                }
                set {
                    this[this.tableTrack.CommentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Compilation {
                get {
                    try {
                        return ((bool)(this[this.tableTrack.CompilationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Compilation\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.CompilationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short TrackNumber {
                get {
                    try {
                        return ((short)(this[this.tableTrack.TrackNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TrackNumber\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.TrackNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short TotalTracks {
                get {
                    try {
                        return ((short)(this[this.tableTrack.TotalTracksColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalTracks\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.TotalTracksColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short DiskNumber {
                get {
                    try {
                        return ((short)(this[this.tableTrack.DiskNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DiskNumber\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.DiskNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short TotalDisks {
                get {
                    try {
                        return ((short)(this[this.tableTrack.TotalDisksColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalDisks\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.TotalDisksColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan Duration {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tableTrack.DurationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Duration\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.DurationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short Year {
                get {
                    try {
                        return ((short)(this[this.tableTrack.YearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Year\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.YearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AlbumArtist {
                get {
                    if (this.IsAlbumArtistNull())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.AlbumArtistColumn]));
                    }
                }
                set {
                    this[this.tableTrack.AlbumArtistColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastFolder {
                get {
                    return ((string)(this[this.tableTrack.LastFolderColumn]));
                }
                set {
                    this[this.tableTrack.LastFolderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FileName {
                get {
                    return ((string)(this[this.tableTrack.FileNameColumn]));
                }
                set {
                    this[this.tableTrack.FileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FullPath {
                get {
                    if (this.IsFullPathNull())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.FullPathColumn]));
                    }
                }
                set {
                    this[this.tableTrack.FullPathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Selected {
                get {
                    try {
                        return ((bool)(this[this.tableTrack.SelectedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Selected\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.SelectedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateAdded {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableTrack.DateAddedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateAdded\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.DateAddedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short Rating {
                get {
                    try {
                        return ((short)(this[this.tableTrack.RatingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Rating\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.RatingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PlayCount {
                get {
                    try {
                        return ((int)(this[this.tableTrack.PlayCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PlayCount\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.PlayCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastPlayed {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableTrack.LastPlayedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastPlayed\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.LastPlayedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Updated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableTrack.UpdatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Updated\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.UpdatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Tags1 {
                get {
                    try {
                        return ((int)(this[this.tableTrack.Tags1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Tags1\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.Tags1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Tags2 {
                get {
                    try {
                        return ((int)(this[this.tableTrack.Tags2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Tags2\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.Tags2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Lyrics {
                get {
                    if (this.IsLyricsNull())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.LyricsColumn]));
                    }
                }
                set {
                    this[this.tableTrack.LyricsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Composer {
                get {
                    if (this.IsComposerNull())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.ComposerColumn]));
                    }
                }
                set {
                    this[this.tableTrack.ComposerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Band {
                get {
                    if (this.IsBandNull())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.BandColumn]));
                    }
                }
                set {
                    this[this.tableTrack.BandColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Soloist {
                get {
                    if (this.IsSoloistNull())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.SoloistColumn]));
                    }
                }
                set {
                    this[this.tableTrack.SoloistColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Conductor {
                get {
                    if (this.IsConductorNull())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.ConductorColumn]));
                    }
                }
                set {
                    this[this.tableTrack.ConductorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GroupHeader {
                get {
                    if (this.IsGroupHeaderNull())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.GroupHeaderColumn]));
                    }
                }
                set {
                    this[this.tableTrack.GroupHeaderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CollateType {
                get {
                    try {
                        return ((short)(this[this.tableTrack.CollateTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CollateType\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.CollateTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AlbumKey {
                get {
                    try {
                        return ((string)(this[this.tableTrack.AlbumKeyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AlbumKey\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.AlbumKeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long Size {
                get {
                    try {
                        return ((long)(this[this.tableTrack.SizeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Size\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.SizeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Label {
                get {
                    if (this.IsLabelNull())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.LabelColumn]));
                    }
                }
                set {
                    this[this.tableTrack.LabelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int external_trackid {
                get {
                    try {
                        return ((int)(this[this.tableTrack.external_trackidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'external_trackid\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.external_trackidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Custom1 {
                get {
                    if (this.IsCustom1Null())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.Custom1Column]));
                    }
                }
                set {
                    this[this.tableTrack.Custom1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Custom2 {
                get {
                    if (this.IsCustom2Null())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.Custom2Column]));
                    }
                }
                set {
                    this[this.tableTrack.Custom2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Custom3 {
                get {
                    if (this.IsCustom3Null())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.Custom3Column]));
                    }
                }
                set {
                    this[this.tableTrack.Custom3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Custom4 {
                get {
                    if (this.IsCustom4Null())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.Custom4Column]));
                    }
                }
                set {
                    this[this.tableTrack.Custom4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Custom5 {
                get {
                    if (this.IsCustom5Null())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.Custom5Column]));
                    }
                }
                set {
                    this[this.tableTrack.Custom5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Custom6 {
                get {
                    if (this.IsCustom6Null())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.Custom6Column]));
                    }
                }
                set {
                    this[this.tableTrack.Custom6Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Custom7 {
                get {
                    if (this.IsCustom7Null())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.Custom7Column]));
                    }
                }
                set {
                    this[this.tableTrack.Custom7Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Custom8 {
                get {
                    if (this.IsCustom8Null())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.Custom8Column]));
                    }
                }
                set {
                    this[this.tableTrack.Custom8Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Custom9 {
                get {
                    if (this.IsCustom9Null())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.Custom9Column]));
                    }
                }
                set {
                    this[this.tableTrack.Custom9Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Custom10 {
                get {
                    if (this.IsCustom10Null())
                    {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tableTrack.Custom10Column]));
                    }
                }
                set {
                    this[this.tableTrack.Custom10Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Bitrate {
                get {
                    try {
                        return ((int)(this[this.tableTrack.BitrateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Bitrate\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.BitrateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Samplerate {
                get {
                    try {
                        return ((int)(this[this.tableTrack.SamplerateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Samplerate\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.SamplerateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Samplesize {
                get {
                    try {
                        return ((int)(this[this.tableTrack.SamplesizeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Samplesize\' in table \'Track\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.SamplesizeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Bonus
            {
                get {
                    try {
                        return ((bool)(this[this.tableTrack.BonusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column 'Bonus' in table 'Track' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.BonusColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AlbumSubheader
            {
                get {
                    try {
                        return ((string)(this[this.tableTrack.AlbumSubheaderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column 'AlbumSubheader' in table 'Track' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.AlbumSubheaderColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DiskSubheader
            {
                get {
                    try {
                        return ((string)(this[this.tableTrack.DiskSubheaderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column 'DiskSubheader' in table 'Track' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTrack.DiskSubheaderColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTitleNull() {
                return this.IsNull(this.tableTrack.TitleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTitleNull() {
                this[this.tableTrack.TitleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsArtistNull() {
                return this.IsNull(this.tableTrack.ArtistColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetArtistNull() {
                this[this.tableTrack.ArtistColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAlbumNull() {
                return this.IsNull(this.tableTrack.AlbumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAlbumNull() {
                this[this.tableTrack.AlbumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGenreNull() {
                return this.IsNull(this.tableTrack.GenreColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGenreNull() {
                this[this.tableTrack.GenreColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCommentNull() {
                return this.IsNull(this.tableTrack.CommentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCommentNull() {
                this[this.tableTrack.CommentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCompilationNull() {
                return this.IsNull(this.tableTrack.CompilationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCompilationNull() {
                this[this.tableTrack.CompilationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTrackNumberNull() {
                return this.IsNull(this.tableTrack.TrackNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTrackNumberNull() {
                this[this.tableTrack.TrackNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalTracksNull() {
                return this.IsNull(this.tableTrack.TotalTracksColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalTracksNull() {
                this[this.tableTrack.TotalTracksColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDiskNumberNull() {
                return this.IsNull(this.tableTrack.DiskNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDiskNumberNull() {
                this[this.tableTrack.DiskNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalDisksNull() {
                return this.IsNull(this.tableTrack.TotalDisksColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalDisksNull() {
                this[this.tableTrack.TotalDisksColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDurationNull() {
                return this.IsNull(this.tableTrack.DurationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDurationNull() {
                this[this.tableTrack.DurationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearNull() {
                return this.IsNull(this.tableTrack.YearColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearNull() {
                this[this.tableTrack.YearColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAlbumArtistNull() {
                return this.IsNull(this.tableTrack.AlbumArtistColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAlbumArtistNull() {
                this[this.tableTrack.AlbumArtistColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFullPathNull() {
                return this.IsNull(this.tableTrack.FullPathColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFullPathNull() {
                this[this.tableTrack.FullPathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSelectedNull() {
                return this.IsNull(this.tableTrack.SelectedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSelectedNull() {
                this[this.tableTrack.SelectedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateAddedNull() {
                return this.IsNull(this.tableTrack.DateAddedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateAddedNull() {
                this[this.tableTrack.DateAddedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRatingNull() {
                return this.IsNull(this.tableTrack.RatingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRatingNull() {
                this[this.tableTrack.RatingColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPlayCountNull() {
                return this.IsNull(this.tableTrack.PlayCountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPlayCountNull() {
                this[this.tableTrack.PlayCountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastPlayedNull() {
                return this.IsNull(this.tableTrack.LastPlayedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastPlayedNull() {
                this[this.tableTrack.LastPlayedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUpdatedNull() {
                return this.IsNull(this.tableTrack.UpdatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUpdatedNull() {
                this[this.tableTrack.UpdatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTags1Null() {
                return this.IsNull(this.tableTrack.Tags1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTags1Null() {
                this[this.tableTrack.Tags1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTags2Null() {
                return this.IsNull(this.tableTrack.Tags2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTags2Null() {
                this[this.tableTrack.Tags2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLyricsNull() {
                return this.IsNull(this.tableTrack.LyricsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLyricsNull() {
                this[this.tableTrack.LyricsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsComposerNull() {
                return this.IsNull(this.tableTrack.ComposerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetComposerNull() {
                this[this.tableTrack.ComposerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBandNull() {
                return this.IsNull(this.tableTrack.BandColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBandNull() {
                this[this.tableTrack.BandColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSoloistNull() {
                return this.IsNull(this.tableTrack.SoloistColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSoloistNull() {
                this[this.tableTrack.SoloistColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConductorNull() {
                return this.IsNull(this.tableTrack.ConductorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConductorNull() {
                this[this.tableTrack.ConductorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGroupHeaderNull() {
                return this.IsNull(this.tableTrack.GroupHeaderColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGroupHeaderNull() {
                this[this.tableTrack.GroupHeaderColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCollateTypeNull() {
                return this.IsNull(this.tableTrack.CollateTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCollateTypeNull() {
                this[this.tableTrack.CollateTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAlbumKeyNull() {
                return this.IsNull(this.tableTrack.AlbumKeyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAlbumKeyNull() {
                this[this.tableTrack.AlbumKeyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSizeNull() {
                return this.IsNull(this.tableTrack.SizeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSizeNull() {
                this[this.tableTrack.SizeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLabelNull() {
                return this.IsNull(this.tableTrack.LabelColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLabelNull() {
                this[this.tableTrack.LabelColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isexternal_trackidNull() {
                return this.IsNull(this.tableTrack.external_trackidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setexternal_trackidNull() {
                this[this.tableTrack.external_trackidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCustom1Null() {
                return this.IsNull(this.tableTrack.Custom1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCustom1Null() {
                this[this.tableTrack.Custom1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCustom2Null() {
                return this.IsNull(this.tableTrack.Custom2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCustom2Null() {
                this[this.tableTrack.Custom2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCustom3Null() {
                return this.IsNull(this.tableTrack.Custom3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCustom3Null() {
                this[this.tableTrack.Custom3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCustom4Null() {
                return this.IsNull(this.tableTrack.Custom4Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCustom4Null() {
                this[this.tableTrack.Custom4Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCustom5Null() {
                return this.IsNull(this.tableTrack.Custom5Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCustom5Null() {
                this[this.tableTrack.Custom5Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCustom6Null() {
                return this.IsNull(this.tableTrack.Custom6Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCustom6Null() {
                this[this.tableTrack.Custom6Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCustom7Null() {
                return this.IsNull(this.tableTrack.Custom7Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCustom7Null() {
                this[this.tableTrack.Custom7Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCustom8Null() {
                return this.IsNull(this.tableTrack.Custom8Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCustom8Null() {
                this[this.tableTrack.Custom8Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCustom9Null() {
                return this.IsNull(this.tableTrack.Custom9Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCustom9Null() {
                this[this.tableTrack.Custom9Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCustom10Null() {
                return this.IsNull(this.tableTrack.Custom10Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCustom10Null() {
                this[this.tableTrack.Custom10Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBitrateNull() {
                return this.IsNull(this.tableTrack.BitrateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBitrateNull() {
                this[this.tableTrack.BitrateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSamplerateNull() {
                return this.IsNull(this.tableTrack.SamplerateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSamplerateNull() {
                this[this.tableTrack.SamplerateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSamplesizeNull() {
                return this.IsNull(this.tableTrack.SamplesizeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSamplesizeNull() {
                this[this.tableTrack.SamplesizeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBonusNull() {
                return this.IsNull(this.tableTrack.BonusColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBonusNull() {
                this[this.tableTrack.BonusColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAlbumSubheaderNull() {
                return this.IsNull(this.tableTrack.AlbumSubheaderColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAlbumSubheaderNull() {
                this[this.tableTrack.AlbumSubheaderColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDiskSubheaderNull() {
                return this.IsNull(this.tableTrack.DiskSubheaderColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDiskSubheaderNull() {
                this[this.tableTrack.DiskSubheaderColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ArtistSortRow : global::System.Data.DataRow {
            
            private ArtistSortDataTable tableArtistSort;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ArtistSortRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableArtistSort = ((ArtistSortDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string name {
                get {
                    return ((string)(this[this.tableArtistSort.nameColumn]));
                }
                set {
                    this[this.tableArtistSort.nameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string namesort {
                get {
                    try {
                        return ((string)(this[this.tableArtistSort.namesortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'namesort\' in table \'ArtistSort\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableArtistSort.namesortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool imported {
                get {
                    try {
                        return ((bool)(this[this.tableArtistSort.importedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'imported\' in table \'ArtistSort\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableArtistSort.importedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool selected {
                get {
                    try {
                        return ((bool)(this[this.tableArtistSort.selectedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'selected\' in table \'ArtistSort\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableArtistSort.selectedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnamesortNull() {
                return this.IsNull(this.tableArtistSort.namesortColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnamesortNull() {
                this[this.tableArtistSort.namesortColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsimportedNull() {
                return this.IsNull(this.tableArtistSort.importedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetimportedNull() {
                this[this.tableArtistSort.importedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsselectedNull() {
                return this.IsNull(this.tableArtistSort.selectedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetselectedNull() {
                this[this.tableArtistSort.selectedColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CustomTagsRow : global::System.Data.DataRow
        {
            
            private CustomTagsDataTable tableCustomTags;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CustomTagsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tableCustomTags = ((CustomTagsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CustomTagNo
            {
                get {
                    return ((int)(this[this.tableCustomTags.CustomTagNoColumn]));
                }
                set {
                    this[this.tableCustomTags.CustomTagNoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CustomTagField
            {
                get {
                    try {
                        return ((string)(this[this.tableCustomTags.CustomTagFieldColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CustomTagField\' in table \'CustomTags\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCustomTags.CustomTagFieldColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FormatValue
            {
                get {
                    try {
                        return ((string)(this[this.tableCustomTags.FormatValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FormatValue\' in table \'CustomTags\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCustomTags.FormatValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CustomTagHeader
            {
                get {
                    try {
                        return ((string)(this[this.tableCustomTags.CustomTagHeaderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CustomTagHeader\' in table \'CustomTags\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCustomTags.CustomTagHeaderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MustExist
            {
                get {
                    try {
                        return ((bool)(this[this.tableCustomTags.MustExistColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MustExist\' in table \'CustomTags\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCustomTags.MustExistColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CustomTagID
            {
                get {
                    try {
                        return ((string)(this[this.tableCustomTags.CustomTagIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CustomTagID\' in table \'CustomTags\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCustomTags.CustomTagIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCustomTagFieldNull()
            {
                return this.IsNull(this.tableCustomTags.CustomTagFieldColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCustomTagFieldNull()
            {
                this[this.tableCustomTags.CustomTagFieldColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFormatValueNull()
            {
                return this.IsNull(this.tableCustomTags.FormatValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFormatValueNull()
            {
                this[this.tableCustomTags.FormatValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCustomTagHeaderNull()
            {
                return this.IsNull(this.tableCustomTags.CustomTagHeaderColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCustomTagHeaderNull()
            {
                this[this.tableCustomTags.CustomTagHeaderColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMustExistNull()
            {
                return this.IsNull(this.tableCustomTags.MustExistColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMustExistNull()
            {
                this[this.tableCustomTags.MustExistColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCustomTagIDNull()
            {
                return this.IsNull(this.tableCustomTags.CustomTagIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCustomTagIDNull()
            {
                this[this.tableCustomTags.CustomTagIDColumn] = global::System.Convert.DBNull;
            }
        }

        public delegate void TrackRowChangeEventHandler(object sender, TrackRowChangeEvent e);

        public delegate void ArtistSortRowChangeEventHandler(object sender, ArtistSortRowChangeEvent e);
        
        public delegate void CustomTagsRowChangeEventHandler(object sender, CustomTagsRowChangeEvent e); 
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TrackRowChangeEvent : global::System.EventArgs {
            
            private TrackRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TrackRowChangeEvent(TrackRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TrackRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ArtistSortRowChangeEvent : global::System.EventArgs {
            
            private ArtistSortRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ArtistSortRowChangeEvent(ArtistSortRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ArtistSortRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
		/// <summary>
		///Row event argument class
		///</summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class CustomTagsRowChangeEvent : global::System.EventArgs
		{
            
            private CustomTagsRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CustomTagsRowChangeEvent(CustomTagsRow row, global::System.Data.DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CustomTagsRow Row
            {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action
            {
                get {
                    return this.eventAction;
                }
            }
        }

        private class AlbumDataTable
        {
        }

        private class SimilarArtistDataTable
        {
        }
    }
}

#pragma warning restore 1591
