namespace MP3db {

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("ReferenceDB")]
    public class ReferenceDB : global::System.Data.DataSet {

        private AlbumDataTable tableAlbum;
        private AlbumASINExcludeDataTable tableAlbumASINExclude;
        private ArtistDataTable tableArtist;
        private SimilarArtistDataTable tableSimilarArtist;
        private ComposerDataTable tableComposer;
        private ClassicalPeriodDataTable tableClassicalPeriod;
        private ClassicalGenreDataTable tableClassicalGenre;
        private global::System.Data.DataRelation relationAlbum_AlbumASINExclude;
        private global::System.Data.DataRelation relationArtist_SimilarArtist;

        public ReferenceDB() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public AlbumDataTable Album { get { return this.tableAlbum; } }
        public AlbumASINExcludeDataTable AlbumASINExclude { get { return this.tableAlbumASINExclude; } }
        public ArtistDataTable Artist { get { return this.tableArtist; } }
        public SimilarArtistDataTable SimilarArtist { get { return this.tableSimilarArtist; } }
        public ComposerDataTable Composer { get { return this.tableComposer; } }
        public ClassicalPeriodDataTable ClassicalPeriod { get { return this.tableClassicalPeriod; } }
        public ClassicalGenreDataTable ClassicalGenre { get { return this.tableClassicalGenre; } }

        public override global::System.Data.DataSet Clone() {
            ReferenceDB cln = ((ReferenceDB)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        internal void InitVars() {
            this.tableAlbum = ((AlbumDataTable)(base.Tables["Album"]));
            if ((this.tableAlbum != null)) {
                this.tableAlbum.InitVars();
            }
            this.tableAlbumASINExclude = ((AlbumASINExcludeDataTable)(base.Tables["AlbumASINExclude"]));
            if ((this.tableAlbumASINExclude != null)) {
                this.tableAlbumASINExclude.InitVars();
            }
            this.tableArtist = ((ArtistDataTable)(base.Tables["Artist"]));
            if ((this.tableArtist != null)) {
                this.tableArtist.InitVars();
            }
            this.tableSimilarArtist = ((SimilarArtistDataTable)(base.Tables["SimilarArtist"]));
            if ((this.tableSimilarArtist != null)) {
                this.tableSimilarArtist.InitVars();
            }
            this.tableComposer = ((ComposerDataTable)(base.Tables["Composer"]));
            if ((this.tableComposer != null)) {
                this.tableComposer.InitVars();
            }
            this.tableClassicalPeriod = ((ClassicalPeriodDataTable)(base.Tables["ClassicalPeriod"]));
            if ((this.tableClassicalPeriod != null)) {
                this.tableClassicalPeriod.InitVars();
            }
            this.tableClassicalGenre = ((ClassicalGenreDataTable)(base.Tables["ClassicalGenre"]));
            if ((this.tableClassicalGenre != null)) {
                this.tableClassicalGenre.InitVars();
            }
            this.relationAlbum_AlbumASINExclude = this.Relations["Album_AlbumASINExclude"];
            this.relationArtist_SimilarArtist = this.Relations["Artist_SimilarArtist"];
        }

        private void InitClass() {
            this.DataSetName = "ReferenceDB";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/ReferenceDB.xsd";
            this.EnforceConstraints = true;
            this.tableAlbum = new AlbumDataTable();
            base.Tables.Add(this.tableAlbum);
            this.tableAlbumASINExclude = new AlbumASINExcludeDataTable();
            base.Tables.Add(this.tableAlbumASINExclude);
            this.tableArtist = new ArtistDataTable();
            base.Tables.Add(this.tableArtist);
            this.tableSimilarArtist = new SimilarArtistDataTable();
            base.Tables.Add(this.tableSimilarArtist);
            this.tableComposer = new ComposerDataTable();
            base.Tables.Add(this.tableComposer);
            this.tableClassicalPeriod = new ClassicalPeriodDataTable();
            base.Tables.Add(this.tableClassicalPeriod);
            this.tableClassicalGenre = new ClassicalGenreDataTable();
            base.Tables.Add(this.tableClassicalGenre);
            this.relationAlbum_AlbumASINExclude = new global::System.Data.DataRelation("Album_AlbumASINExclude", new global::System.Data.DataColumn[] {
                        this.tableAlbum.AlbumKeyColumn}, new global::System.Data.DataColumn[] {
                        this.tableAlbumASINExclude.AlbumKeyExcludeColumn}, false);
            this.Relations.Add(this.relationAlbum_AlbumASINExclude);
            this.relationArtist_SimilarArtist = new global::System.Data.DataRelation("Artist_SimilarArtist", new global::System.Data.DataColumn[] {
                        this.tableArtist.ArtistKeyColumn}, new global::System.Data.DataColumn[] {
                        this.tableSimilarArtist.ArtistKeyColumn}, false);
            this.Relations.Add(this.relationArtist_SimilarArtist);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public class AlbumDataTable : global::System.Data.TypedTableBase<AlbumRow> {

            private global::System.Data.DataColumn columnAlbumKey;
            private global::System.Data.DataColumn columnAlbumASIN;
            private global::System.Data.DataColumn columnAlbumInfo;
            private global::System.Data.DataColumn columnAlbumSummary;
            private global::System.Data.DataColumn columnlargeImageUrl;
            private global::System.Data.DataColumn columnsmallImageUrl;
            private global::System.Data.DataColumn columnLinks;
            private global::System.Data.DataColumn columnLocalImagePath;
            private global::System.Data.DataColumn columnLocalThumbnailPath;
            private global::System.Data.DataColumn columnReviews;
            private global::System.Data.DataColumn columnTrackListing;
            private global::System.Data.DataColumn columnAvaxInfo;
            private global::System.Data.DataColumn columnAmazonLastChecked;
            private global::System.Data.DataColumn columnLastFMLastChecked;
            private global::System.Data.DataColumn columnCoverSearched;

            public AlbumDataTable() {
                this.TableName = "Album";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn AlbumKeyColumn { get { return this.columnAlbumKey; } }
            public global::System.Data.DataColumn AlbumASINColumn { get { return this.columnAlbumASIN; } }
            public global::System.Data.DataColumn AlbumInfoColumn { get { return this.columnAlbumInfo; } }
            public global::System.Data.DataColumn AlbumSummaryColumn { get { return this.columnAlbumSummary; } }
            public global::System.Data.DataColumn largeImageUrlColumn { get { return this.columnlargeImageUrl; } }
            public global::System.Data.DataColumn smallImageUrlColumn { get { return this.columnsmallImageUrl; } }
            public global::System.Data.DataColumn LinksColumn { get { return this.columnLinks; } }
            public global::System.Data.DataColumn LocalImagePathColumn { get { return this.columnLocalImagePath; } }
            public global::System.Data.DataColumn LocalThumbnailPathColumn { get { return this.columnLocalThumbnailPath; } }
            public global::System.Data.DataColumn ReviewsColumn { get { return this.columnReviews; } }
            public global::System.Data.DataColumn TrackListingColumn { get { return this.columnTrackListing; } }
            public global::System.Data.DataColumn AvaxInfoColumn { get { return this.columnAvaxInfo; } }
            public global::System.Data.DataColumn AmazonLastCheckedColumn { get { return this.columnAmazonLastChecked; } }
            public global::System.Data.DataColumn LastFMLastCheckedColumn { get { return this.columnLastFMLastChecked; } }
            public global::System.Data.DataColumn CoverSearchedColumn { get { return this.columnCoverSearched; } }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public AlbumRow this[int index] {
                get {
                    return ((AlbumRow)(this.Rows[index]));
                }
            }

            public void AddAlbumRow(AlbumRow row) {
                this.Rows.Add(row);
            }

            public AlbumRow FindByAlbumKey(string AlbumKey) {
                return ((AlbumRow)(this.Rows.Find(new object[] {
                            AlbumKey})));
            }

            public override global::System.Data.DataTable Clone() {
                AlbumDataTable cln = ((AlbumDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new AlbumDataTable();
            }

            internal void InitVars() {
                this.columnAlbumKey = base.Columns["AlbumKey"];
                this.columnAlbumASIN = base.Columns["AlbumASIN"];
                this.columnAlbumInfo = base.Columns["AlbumInfo"];
                this.columnAlbumSummary = base.Columns["AlbumSummary"];
                this.columnlargeImageUrl = base.Columns["largeImageUrl"];
                this.columnsmallImageUrl = base.Columns["smallImageUrl"];
                this.columnLinks = base.Columns["Links"];
                this.columnLocalImagePath = base.Columns["LocalImagePath"];
                this.columnLocalThumbnailPath = base.Columns["LocalThumbnailPath"];
                this.columnReviews = base.Columns["Reviews"];
                this.columnTrackListing = base.Columns["TrackListing"];
                this.columnAvaxInfo = base.Columns["AvaxInfo"];
                this.columnAmazonLastChecked = base.Columns["AmazonLastChecked"];
                this.columnLastFMLastChecked = base.Columns["LastFMLastChecked"];
                this.columnCoverSearched = base.Columns["CoverSearched"];
            }

            private void InitClass() {
                this.columnAlbumKey = new global::System.Data.DataColumn("AlbumKey", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAlbumKey);
                this.columnAlbumASIN = new global::System.Data.DataColumn("AlbumASIN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAlbumASIN);
                this.columnAlbumInfo = new global::System.Data.DataColumn("AlbumInfo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAlbumInfo);
                this.columnAlbumSummary = new global::System.Data.DataColumn("AlbumSummary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAlbumSummary);
                this.columnlargeImageUrl = new global::System.Data.DataColumn("largeImageUrl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlargeImageUrl);
                this.columnsmallImageUrl = new global::System.Data.DataColumn("smallImageUrl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsmallImageUrl);
                this.columnLinks = new global::System.Data.DataColumn("Links", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLinks);
                this.columnLocalImagePath = new global::System.Data.DataColumn("LocalImagePath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocalImagePath);
                this.columnLocalThumbnailPath = new global::System.Data.DataColumn("LocalThumbnailPath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLocalThumbnailPath);
                this.columnReviews = new global::System.Data.DataColumn("Reviews", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReviews);
                this.columnTrackListing = new global::System.Data.DataColumn("TrackListing", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTrackListing);
                this.columnAvaxInfo = new global::System.Data.DataColumn("AvaxInfo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAvaxInfo);
                this.columnAmazonLastChecked = new global::System.Data.DataColumn("AmazonLastChecked", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAmazonLastChecked);
                this.columnLastFMLastChecked = new global::System.Data.DataColumn("LastFMLastChecked", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastFMLastChecked);
                this.columnCoverSearched = new global::System.Data.DataColumn("CoverSearched", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCoverSearched);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnAlbumKey}, true));
                this.columnAlbumKey.AllowDBNull = false;
                this.columnAlbumKey.Unique = true;
            }

            public AlbumRow NewAlbumRow() {
                return ((AlbumRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AlbumRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(AlbumRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public class AlbumASINExcludeDataTable : global::System.Data.TypedTableBase<AlbumASINExcludeRow> {

            private global::System.Data.DataColumn columnAlbumKeyExclude;
            private global::System.Data.DataColumn columnASINExclude;

            public AlbumASINExcludeDataTable() {
                this.TableName = "AlbumASINExclude";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn AlbumKeyExcludeColumn { get { return this.columnAlbumKeyExclude; } }
            public global::System.Data.DataColumn ASINExcludeColumn { get { return this.columnASINExclude; } }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public AlbumASINExcludeRow this[int index] {
                get {
                    return ((AlbumASINExcludeRow)(this.Rows[index]));
                }
            }

            public void AddAlbumASINExcludeRow(AlbumASINExcludeRow row) {
                this.Rows.Add(row);
            }

            public AlbumASINExcludeRow FindByAlbumKeyExcludeASINExclude(string AlbumKeyExclude, string ASINExclude) {
                return ((AlbumASINExcludeRow)(this.Rows.Find(new object[] {
                            AlbumKeyExclude,
                            ASINExclude})));
            }

            public override global::System.Data.DataTable Clone() {
                AlbumASINExcludeDataTable cln = ((AlbumASINExcludeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new AlbumASINExcludeDataTable();
            }

            internal void InitVars() {
                this.columnAlbumKeyExclude = base.Columns["AlbumKeyExclude"];
                this.columnASINExclude = base.Columns["ASINExclude"];
            }

            private void InitClass() {
                this.columnAlbumKeyExclude = new global::System.Data.DataColumn("AlbumKeyExclude", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAlbumKeyExclude);
                this.columnASINExclude = new global::System.Data.DataColumn("ASINExclude", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnASINExclude);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnAlbumKeyExclude,
                                this.columnASINExclude}, true));
                this.columnAlbumKeyExclude.AllowDBNull = false;
                this.columnASINExclude.AllowDBNull = false;
            }

            public AlbumASINExcludeRow NewAlbumASINExcludeRow() {
                return ((AlbumASINExcludeRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AlbumASINExcludeRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(AlbumASINExcludeRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public class ArtistDataTable : global::System.Data.TypedTableBase<ArtistRow> {

            private global::System.Data.DataColumn columnArtistKey;
            private global::System.Data.DataColumn columnArtistName;
            private global::System.Data.DataColumn columnArtistSummary;
            private global::System.Data.DataColumn columnArtistInfo;
            private global::System.Data.DataColumn columnsmallImageUrl;
            private global::System.Data.DataColumn columnlargeImageUrl;
            private global::System.Data.DataColumn columnLastFMLastChecked;
            private global::System.Data.DataColumn columnSimilarArtistsLastChecked;

            public ArtistDataTable() {
                this.TableName = "Artist";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn ArtistKeyColumn { get { return this.columnArtistKey; } }
            public global::System.Data.DataColumn ArtistNameColumn { get { return this.columnArtistName; } }
            public global::System.Data.DataColumn ArtistSummaryColumn { get { return this.columnArtistSummary; } }
            public global::System.Data.DataColumn ArtistInfoColumn { get { return this.columnArtistInfo; } }
            public global::System.Data.DataColumn smallImageUrlColumn { get { return this.columnsmallImageUrl; } }
            public global::System.Data.DataColumn largeImageUrlColumn { get { return this.columnlargeImageUrl; } }
            public global::System.Data.DataColumn LastFMLastCheckedColumn { get { return this.columnLastFMLastChecked; } }
            public global::System.Data.DataColumn SimilarArtistsLastCheckedColumn { get { return this.columnSimilarArtistsLastChecked; } }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public ArtistRow this[int index] {
                get {
                    return ((ArtistRow)(this.Rows[index]));
                }
            }

            public void AddArtistRow(ArtistRow row) {
                this.Rows.Add(row);
            }

            public ArtistRow FindByArtistKey(string ArtistKey) {
                return ((ArtistRow)(this.Rows.Find(new object[] {
                            ArtistKey})));
            }

            public override global::System.Data.DataTable Clone() {
                ArtistDataTable cln = ((ArtistDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new ArtistDataTable();
            }

            internal void InitVars() {
                this.columnArtistKey = base.Columns["ArtistKey"];
                this.columnArtistName = base.Columns["ArtistName"];
                this.columnArtistSummary = base.Columns["ArtistSummary"];
                this.columnArtistInfo = base.Columns["ArtistInfo"];
                this.columnsmallImageUrl = base.Columns["smallImageUrl"];
                this.columnlargeImageUrl = base.Columns["largeImageUrl"];
                this.columnLastFMLastChecked = base.Columns["LastFMLastChecked"];
                this.columnSimilarArtistsLastChecked = base.Columns["SimilarArtistsLastChecked"];
            }

            private void InitClass() {
                this.columnArtistKey = new global::System.Data.DataColumn("ArtistKey", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArtistKey);
                this.columnArtistName = new global::System.Data.DataColumn("ArtistName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArtistName);
                this.columnArtistSummary = new global::System.Data.DataColumn("ArtistSummary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArtistSummary);
                this.columnArtistInfo = new global::System.Data.DataColumn("ArtistInfo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArtistInfo);
                this.columnsmallImageUrl = new global::System.Data.DataColumn("smallImageUrl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsmallImageUrl);
                this.columnlargeImageUrl = new global::System.Data.DataColumn("largeImageUrl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlargeImageUrl);
                this.columnLastFMLastChecked = new global::System.Data.DataColumn("LastFMLastChecked", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastFMLastChecked);
                this.columnSimilarArtistsLastChecked = new global::System.Data.DataColumn("SimilarArtistsLastChecked", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSimilarArtistsLastChecked);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnArtistKey}, true));
                this.columnArtistKey.AllowDBNull = false;
                this.columnArtistKey.Unique = true;
            }

            public ArtistRow NewArtistRow() {
                return ((ArtistRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ArtistRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(ArtistRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public class SimilarArtistDataTable : global::System.Data.TypedTableBase<SimilarArtistRow> {

            private global::System.Data.DataColumn columnArtistKey;
            private global::System.Data.DataColumn columnSimilarArtistName;
            private global::System.Data.DataColumn columnpcMatch;

            public SimilarArtistDataTable() {
                this.TableName = "SimilarArtist";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn ArtistKeyColumn { get { return this.columnArtistKey; } }
            public global::System.Data.DataColumn SimilarArtistNameColumn { get { return this.columnSimilarArtistName; } }
            public global::System.Data.DataColumn pcMatchColumn { get { return this.columnpcMatch; } }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public SimilarArtistRow this[int index] {
                get {
                    return ((SimilarArtistRow)(this.Rows[index]));
                }
            }

            public void AddSimilarArtistRow(SimilarArtistRow row) {
                this.Rows.Add(row);
            }

            public SimilarArtistRow FindByArtistKeySimilarArtistName(string ArtistKey, string SimilarArtistName) {
                return ((SimilarArtistRow)(this.Rows.Find(new object[] {
                            ArtistKey,
                            SimilarArtistName})));
            }

            public override global::System.Data.DataTable Clone() {
                SimilarArtistDataTable cln = ((SimilarArtistDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SimilarArtistDataTable();
            }

            internal void InitVars() {
                this.columnArtistKey = base.Columns["ArtistKey"];
                this.columnSimilarArtistName = base.Columns["SimilarArtistName"];
                this.columnpcMatch = base.Columns["pcMatch"];
            }

            private void InitClass() {
                this.columnArtistKey = new global::System.Data.DataColumn("ArtistKey", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArtistKey);
                this.columnSimilarArtistName = new global::System.Data.DataColumn("SimilarArtistName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSimilarArtistName);
                this.columnpcMatch = new global::System.Data.DataColumn("pcMatch", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpcMatch);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnArtistKey,
                                this.columnSimilarArtistName}, true));
                this.columnArtistKey.AllowDBNull = false;
                this.columnSimilarArtistName.AllowDBNull = false;
                this.columnpcMatch.DefaultValue = ((object)(0));
            }

            public SimilarArtistRow NewSimilarArtistRow() {
                return ((SimilarArtistRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SimilarArtistRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SimilarArtistRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public class ComposerDataTable : global::System.Data.TypedTableBase<ComposerRow> {

            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnSort;
            private global::System.Data.DataColumn columnBirth;
            private global::System.Data.DataColumn columnDeath;
            private global::System.Data.DataColumn columnCountryCode;
            private global::System.Data.DataColumn columnCore;

            public ComposerDataTable() {
                this.TableName = "Composer";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn NameColumn { get { return this.columnName; } }
            public global::System.Data.DataColumn SortColumn { get { return this.columnSort; } }
            public global::System.Data.DataColumn BirthColumn { get { return this.columnBirth; } }
            public global::System.Data.DataColumn DeathColumn { get { return this.columnDeath; } }
            public global::System.Data.DataColumn CountryCodeColumn { get { return this.columnCountryCode; } }
            public global::System.Data.DataColumn CoreColumn { get { return this.columnCore; } }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public ComposerRow this[int index] {
                get {
                    return ((ComposerRow)(this.Rows[index]));
                }
            }

            public void AddComposerRow(ComposerRow row) {
                this.Rows.Add(row);
            }

            public ComposerRow FindByName(string Name) {
                return ((ComposerRow)(this.Rows.Find(new object[] {
                            Name})));
            }

            public override global::System.Data.DataTable Clone() {
                ComposerDataTable cln = ((ComposerDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new ComposerDataTable();
            }

            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnSort = base.Columns["Sort"];
                this.columnBirth = base.Columns["Birth"];
                this.columnDeath = base.Columns["Death"];
                this.columnCountryCode = base.Columns["CountryCode"];
                this.columnCore = base.Columns["Core"];
            }

            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnSort = new global::System.Data.DataColumn("Sort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSort);
                this.columnBirth = new global::System.Data.DataColumn("Birth", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBirth);
                this.columnDeath = new global::System.Data.DataColumn("Death", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeath);
                this.columnCountryCode = new global::System.Data.DataColumn("CountryCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCountryCode);
                this.columnCore = new global::System.Data.DataColumn("Core", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCore);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnName}, true));
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
            }

            public ComposerRow NewComposerRow() {
                return ((ComposerRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ComposerRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(ComposerRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public class ClassicalPeriodDataTable : global::System.Data.TypedTableBase<ClassicalPeriodRow> {

            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnStart_Date;
            private global::System.Data.DataColumn columnEnd_Date;

            public ClassicalPeriodDataTable() {
                this.TableName = "ClassicalPeriod";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn NameColumn { get { return this.columnName; } }
            public global::System.Data.DataColumn Start_DateColumn { get { return this.columnStart_Date; } }
            public global::System.Data.DataColumn End_DateColumn { get { return this.columnEnd_Date; } }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public ClassicalPeriodRow this[int index] {
                get {
                    return ((ClassicalPeriodRow)(this.Rows[index]));
                }
            }

            public void AddClassicalPeriodRow(ClassicalPeriodRow row) {
                this.Rows.Add(row);
            }

            public ClassicalPeriodRow FindByName(string Name) {
                return ((ClassicalPeriodRow)(this.Rows.Find(new object[] {
                            Name})));
            }

            public override global::System.Data.DataTable Clone() {
                ClassicalPeriodDataTable cln = ((ClassicalPeriodDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new ClassicalPeriodDataTable();
            }

            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnStart_Date = base.Columns["Start_Date"];
                this.columnEnd_Date = base.Columns["End_Date"];
            }

            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnStart_Date = new global::System.Data.DataColumn("Start_Date", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStart_Date);
                this.columnEnd_Date = new global::System.Data.DataColumn("End_Date", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEnd_Date);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnName}, true));
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
            }

            public ClassicalPeriodRow NewClassicalPeriodRow() {
                return ((ClassicalPeriodRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ClassicalPeriodRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(ClassicalPeriodRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public class ClassicalGenreDataTable : global::System.Data.TypedTableBase<ClassicalGenreRow> {

            private global::System.Data.DataColumn columnName;

            public ClassicalGenreDataTable() {
                this.TableName = "ClassicalGenre";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn NameColumn { get { return this.columnName; } }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public ClassicalGenreRow this[int index] {
                get {
                    return ((ClassicalGenreRow)(this.Rows[index]));
                }
            }

            public void AddClassicalGenreRow(ClassicalGenreRow row) {
                this.Rows.Add(row);
            }

            public ClassicalGenreRow FindByName(string Name) {
                return ((ClassicalGenreRow)(this.Rows.Find(new object[] {
                            Name})));
            }

            public override global::System.Data.DataTable Clone() {
                ClassicalGenreDataTable cln = ((ClassicalGenreDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new ClassicalGenreDataTable();
            }

            internal void InitVars() {
                this.columnName = base.Columns["Name"];
            }

            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnName}, true));
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
            }

            public ClassicalGenreRow NewClassicalGenreRow() {
                return ((ClassicalGenreRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ClassicalGenreRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(ClassicalGenreRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class AlbumRow : global::System.Data.DataRow {

            private AlbumDataTable tableAlbum;

            internal AlbumRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAlbum = ((AlbumDataTable)(this.Table));
            }

            public string AlbumKey {
                get { return ((string)(this[this.tableAlbum.AlbumKeyColumn])); }
                set { this[this.tableAlbum.AlbumKeyColumn] = value; }
            }

            public string AlbumASIN {
                get { return ((string)(this[this.tableAlbum.AlbumASINColumn])); }
                set { this[this.tableAlbum.AlbumASINColumn] = value; }
            }

            public string AlbumInfo {
                get { return ((string)(this[this.tableAlbum.AlbumInfoColumn])); }
                set { this[this.tableAlbum.AlbumInfoColumn] = value; }
            }

            public string AlbumSummary {
                get { return ((string)(this[this.tableAlbum.AlbumSummaryColumn])); }
                set { this[this.tableAlbum.AlbumSummaryColumn] = value; }
            }

            public string largeImageUrl {
                get { return ((string)(this[this.tableAlbum.largeImageUrlColumn])); }
                set { this[this.tableAlbum.largeImageUrlColumn] = value; }
            }

            public string smallImageUrl {
                get { return ((string)(this[this.tableAlbum.smallImageUrlColumn])); }
                set { this[this.tableAlbum.smallImageUrlColumn] = value; }
            }

            public string Links {
                get { return ((string)(this[this.tableAlbum.LinksColumn])); }
                set { this[this.tableAlbum.LinksColumn] = value; }
            }

            public string LocalImagePath {
                get { return ((string)(this[this.tableAlbum.LocalImagePathColumn])); }
                set { this[this.tableAlbum.LocalImagePathColumn] = value; }
            }

            public string LocalThumbnailPath {
                get { return ((string)(this[this.tableAlbum.LocalThumbnailPathColumn])); }
                set { this[this.tableAlbum.LocalThumbnailPathColumn] = value; }
            }

            public string Reviews {
                get { return ((string)(this[this.tableAlbum.ReviewsColumn])); }
                set { this[this.tableAlbum.ReviewsColumn] = value; }
            }

            public string TrackListing {
                get { return ((string)(this[this.tableAlbum.TrackListingColumn])); }
                set { this[this.tableAlbum.TrackListingColumn] = value; }
            }

            public string AvaxInfo {
                get { return ((string)(this[this.tableAlbum.AvaxInfoColumn])); }
                set { this[this.tableAlbum.AvaxInfoColumn] = value; }
            }

            public global::System.DateTime AmazonLastChecked {
                get { return ((global::System.DateTime)(this[this.tableAlbum.AmazonLastCheckedColumn])); }
                set { this[this.tableAlbum.AmazonLastCheckedColumn] = value; }
            }

            public global::System.DateTime LastFMLastChecked {
                get { return ((global::System.DateTime)(this[this.tableAlbum.LastFMLastCheckedColumn])); }
                set { this[this.tableAlbum.LastFMLastCheckedColumn] = value; }
            }

            public bool CoverSearched {
                get { return ((bool)(this[this.tableAlbum.CoverSearchedColumn])); }
                set { this[this.tableAlbum.CoverSearchedColumn] = value; }
            }

            public bool IsAlbumASINNull() { return this.IsNull(this.tableAlbum.AlbumASINColumn); }
            public void SetAlbumASINNull() { this[this.tableAlbum.AlbumASINColumn] = global::System.Convert.DBNull; }

            public bool IsAlbumInfoNull() { return this.IsNull(this.tableAlbum.AlbumInfoColumn); }
            public void SetAlbumInfoNull() { this[this.tableAlbum.AlbumInfoColumn] = global::System.Convert.DBNull; }

            public bool IsAlbumSummaryNull() { return this.IsNull(this.tableAlbum.AlbumSummaryColumn); }
            public void SetAlbumSummaryNull() { this[this.tableAlbum.AlbumSummaryColumn] = global::System.Convert.DBNull; }

            public bool IslargeImageUrlNull() { return this.IsNull(this.tableAlbum.largeImageUrlColumn); }
            public void SetlargeImageUrlNull() { this[this.tableAlbum.largeImageUrlColumn] = global::System.Convert.DBNull; }

            public bool IssmallImageUrlNull() { return this.IsNull(this.tableAlbum.smallImageUrlColumn); }
            public void SetsmallImageUrlNull() { this[this.tableAlbum.smallImageUrlColumn] = global::System.Convert.DBNull; }

            public bool IsLinksNull() { return this.IsNull(this.tableAlbum.LinksColumn); }
            public void SetLinksNull() { this[this.tableAlbum.LinksColumn] = global::System.Convert.DBNull; }

            public bool IsLocalImagePathNull() { return this.IsNull(this.tableAlbum.LocalImagePathColumn); }
            public void SetLocalImagePathNull() { this[this.tableAlbum.LocalImagePathColumn] = global::System.Convert.DBNull; }

            public bool IsLocalThumbnailPathNull() { return this.IsNull(this.tableAlbum.LocalThumbnailPathColumn); }
            public void SetLocalThumbnailPathNull() { this[this.tableAlbum.LocalThumbnailPathColumn] = global::System.Convert.DBNull; }

            public bool IsReviewsNull() { return this.IsNull(this.tableAlbum.ReviewsColumn); }
            public void SetReviewsNull() { this[this.tableAlbum.ReviewsColumn] = global::System.Convert.DBNull; }

            public bool IsTrackListingNull() { return this.IsNull(this.tableAlbum.TrackListingColumn); }
            public void SetTrackListingNull() { this[this.tableAlbum.TrackListingColumn] = global::System.Convert.DBNull; }

            public bool IsAvaxInfoNull() { return this.IsNull(this.tableAlbum.AvaxInfoColumn); }
            public void SetAvaxInfoNull() { this[this.tableAlbum.AvaxInfoColumn] = global::System.Convert.DBNull; }

            public bool IsAmazonLastCheckedNull() { return this.IsNull(this.tableAlbum.AmazonLastCheckedColumn); }
            public void SetAmazonLastCheckedNull() { this[this.tableAlbum.AmazonLastCheckedColumn] = global::System.Convert.DBNull; }

            public bool IsLastFMLastCheckedNull() { return this.IsNull(this.tableAlbum.LastFMLastCheckedColumn); }
            public void SetLastFMLastCheckedNull() { this[this.tableAlbum.LastFMLastCheckedColumn] = global::System.Convert.DBNull; }

            public bool IsCoverSearchedNull() { return this.IsNull(this.tableAlbum.CoverSearchedColumn); }
            public void SetCoverSearchedNull() { this[this.tableAlbum.CoverSearchedColumn] = global::System.Convert.DBNull; }

            public AlbumASINExcludeRow[] GetAlbumASINExcludeRows() {
                if ((this.Table.ChildRelations["Album_AlbumASINExclude"] == null)) {
                    return new AlbumASINExcludeRow[0];
                }
                else {
                    return ((AlbumASINExcludeRow[])(base.GetChildRows(this.Table.ChildRelations["Album_AlbumASINExclude"])));
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class AlbumASINExcludeRow : global::System.Data.DataRow {

            private AlbumASINExcludeDataTable tableAlbumASINExclude;

            internal AlbumASINExcludeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAlbumASINExclude = ((AlbumASINExcludeDataTable)(this.Table));
            }

            public string AlbumKeyExclude {
                get { return ((string)(this[this.tableAlbumASINExclude.AlbumKeyExcludeColumn])); }
                set { this[this.tableAlbumASINExclude.AlbumKeyExcludeColumn] = value; }
            }

            public string ASINExclude {
                get { return ((string)(this[this.tableAlbumASINExclude.ASINExcludeColumn])); }
                set { this[this.tableAlbumASINExclude.ASINExcludeColumn] = value; }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class ArtistRow : global::System.Data.DataRow {

            private ArtistDataTable tableArtist;

            internal ArtistRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableArtist = ((ArtistDataTable)(this.Table));
            }

            public string ArtistKey {
                get { return ((string)(this[this.tableArtist.ArtistKeyColumn])); }
                set { this[this.tableArtist.ArtistKeyColumn] = value; }
            }

            public string ArtistName {
                get { return ((string)(this[this.tableArtist.ArtistNameColumn])); }
                set { this[this.tableArtist.ArtistNameColumn] = value; }
            }

            public string ArtistSummary {
                get { return ((string)(this[this.tableArtist.ArtistSummaryColumn])); }
                set { this[this.tableArtist.ArtistSummaryColumn] = value; }
            }

            public string ArtistInfo {
                get { return ((string)(this[this.tableArtist.ArtistInfoColumn])); }
                set { this[this.tableArtist.ArtistInfoColumn] = value; }
            }

            public string smallImageUrl {
                get { return ((string)(this[this.tableArtist.smallImageUrlColumn])); }
                set { this[this.tableArtist.smallImageUrlColumn] = value; }
            }

            public string largeImageUrl {
                get { return ((string)(this[this.tableArtist.largeImageUrlColumn])); }
                set { this[this.tableArtist.largeImageUrlColumn] = value; }
            }

            public global::System.DateTime LastFMLastChecked {
                get { return ((global::System.DateTime)(this[this.tableArtist.LastFMLastCheckedColumn])); }
                set { this[this.tableArtist.LastFMLastCheckedColumn] = value; }
            }

            public global::System.DateTime SimilarArtistsLastChecked {
                get { return ((global::System.DateTime)(this[this.tableArtist.SimilarArtistsLastCheckedColumn])); }
                set { this[this.tableArtist.SimilarArtistsLastCheckedColumn] = value; }
            }

            public bool IsArtistNameNull() { return this.IsNull(this.tableArtist.ArtistNameColumn); }
            public void SetArtistNameNull() { this[this.tableArtist.ArtistNameColumn] = global::System.Convert.DBNull; }

            public bool IsArtistSummaryNull() { return this.IsNull(this.tableArtist.ArtistSummaryColumn); }
            public void SetArtistSummaryNull() { this[this.tableArtist.ArtistSummaryColumn] = global::System.Convert.DBNull; }

            public bool IsArtistInfoNull() { return this.IsNull(this.tableArtist.ArtistInfoColumn); }
            public void SetArtistInfoNull() { this[this.tableArtist.ArtistInfoColumn] = global::System.Convert.DBNull; }

            public bool IssmallImageUrlNull() { return this.IsNull(this.tableArtist.smallImageUrlColumn); }
            public void SetsmallImageUrlNull() { this[this.tableArtist.smallImageUrlColumn] = global::System.Convert.DBNull; }

            public bool IslargeImageUrlNull() { return this.IsNull(this.tableArtist.largeImageUrlColumn); }
            public void SetlargeImageUrlNull() { this[this.tableArtist.largeImageUrlColumn] = global::System.Convert.DBNull; }

            public bool IsLastFMLastCheckedNull() { return this.IsNull(this.tableArtist.LastFMLastCheckedColumn); }
            public void SetLastFMLastCheckedNull() { this[this.tableArtist.LastFMLastCheckedColumn] = global::System.Convert.DBNull; }

            public bool IsSimilarArtistsLastCheckedNull() { return this.IsNull(this.tableArtist.SimilarArtistsLastCheckedColumn); }
            public void SetSimilarArtistsLastCheckedNull() { this[this.tableArtist.SimilarArtistsLastCheckedColumn] = global::System.Convert.DBNull; }

            public SimilarArtistRow[] GetSimilarArtistRows() {
                if ((this.Table.ChildRelations["Artist_SimilarArtist"] == null)) {
                    return new SimilarArtistRow[0];
                }
                else {
                    return ((SimilarArtistRow[])(base.GetChildRows(this.Table.ChildRelations["Artist_SimilarArtist"])));
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class SimilarArtistRow : global::System.Data.DataRow {

            private SimilarArtistDataTable tableSimilarArtist;

            internal SimilarArtistRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSimilarArtist = ((SimilarArtistDataTable)(this.Table));
            }

            public string ArtistKey {
                get { return ((string)(this[this.tableSimilarArtist.ArtistKeyColumn])); }
                set { this[this.tableSimilarArtist.ArtistKeyColumn] = value; }
            }

            public string SimilarArtistName {
                get { return ((string)(this[this.tableSimilarArtist.SimilarArtistNameColumn])); }
                set { this[this.tableSimilarArtist.SimilarArtistNameColumn] = value; }
            }

            public int pcMatch {
                get { return ((int)(this[this.tableSimilarArtist.pcMatchColumn])); }
                set { this[this.tableSimilarArtist.pcMatchColumn] = value; }
            }

            public bool IspcMatchNull() { return this.IsNull(this.tableSimilarArtist.pcMatchColumn); }
            public void SetpcMatchNull() { this[this.tableSimilarArtist.pcMatchColumn] = global::System.Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class ComposerRow : global::System.Data.DataRow {

            private ComposerDataTable tableComposer;

            internal ComposerRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableComposer = ((ComposerDataTable)(this.Table));
            }

            public string Name {
                get { return ((string)(this[this.tableComposer.NameColumn])); }
                set { this[this.tableComposer.NameColumn] = value; }
            }

            public string Sort {
                get { return ((string)(this[this.tableComposer.SortColumn])); }
                set { this[this.tableComposer.SortColumn] = value; }
            }

            public short Birth {
                get { return ((short)(this[this.tableComposer.BirthColumn])); }
                set { this[this.tableComposer.BirthColumn] = value; }
            }

            public short Death {
                get { return ((short)(this[this.tableComposer.DeathColumn])); }
                set { this[this.tableComposer.DeathColumn] = value; }
            }

            public string CountryCode {
                get { return ((string)(this[this.tableComposer.CountryCodeColumn])); }
                set { this[this.tableComposer.CountryCodeColumn] = value; }
            }

            public bool Core {
                get { return ((bool)(this[this.tableComposer.CoreColumn])); }
                set { this[this.tableComposer.CoreColumn] = value; }
            }

            public bool IsSortNull() { return this.IsNull(this.tableComposer.SortColumn); }
            public void SetSortNull() { this[this.tableComposer.SortColumn] = global::System.Convert.DBNull; }

            public bool IsBirthNull() { return this.IsNull(this.tableComposer.BirthColumn); }
            public void SetBirthNull() { this[this.tableComposer.BirthColumn] = global::System.Convert.DBNull; }

            public bool IsDeathNull() { return this.IsNull(this.tableComposer.DeathColumn); }
            public void SetDeathNull() { this[this.tableComposer.DeathColumn] = global::System.Convert.DBNull; }

            public bool IsCountryCodeNull() { return this.IsNull(this.tableComposer.CountryCodeColumn); }
            public void SetCountryCodeNull() { this[this.tableComposer.CountryCodeColumn] = global::System.Convert.DBNull; }

            public bool IsCoreNull() { return this.IsNull(this.tableComposer.CoreColumn); }
            public void SetCoreNull() { this[this.tableComposer.CoreColumn] = global::System.Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class ClassicalPeriodRow : global::System.Data.DataRow {

            private ClassicalPeriodDataTable tableClassicalPeriod;

            internal ClassicalPeriodRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableClassicalPeriod = ((ClassicalPeriodDataTable)(this.Table));
            }

            public string Name {
                get { return ((string)(this[this.tableClassicalPeriod.NameColumn])); }
                set { this[this.tableClassicalPeriod.NameColumn] = value; }
            }

            public short Start_Date {
                get { return ((short)(this[this.tableClassicalPeriod.Start_DateColumn])); }
                set { this[this.tableClassicalPeriod.Start_DateColumn] = value; }
            }

            public short End_Date {
                get { return ((short)(this[this.tableClassicalPeriod.End_DateColumn])); }
                set { this[this.tableClassicalPeriod.End_DateColumn] = value; }
            }

            public bool IsStart_DateNull() { return this.IsNull(this.tableClassicalPeriod.Start_DateColumn); }
            public void SetStart_DateNull() { this[this.tableClassicalPeriod.Start_DateColumn] = global::System.Convert.DBNull; }

            public bool IsEnd_DateNull() { return this.IsNull(this.tableClassicalPeriod.End_DateColumn); }
            public void SetEnd_DateNull() { this[this.tableClassicalPeriod.End_DateColumn] = global::System.Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class ClassicalGenreRow : global::System.Data.DataRow {

            private ClassicalGenreDataTable tableClassicalGenre;

            internal ClassicalGenreRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableClassicalGenre = ((ClassicalGenreDataTable)(this.Table));
            }

            public string Name {
                get { return ((string)(this[this.tableClassicalGenre.NameColumn])); }
                set { this[this.tableClassicalGenre.NameColumn] = value; }
            }
        }
    }
}
