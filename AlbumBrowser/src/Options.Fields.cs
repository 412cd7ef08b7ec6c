/*
 * Builds the options window's control tree in ordered stages and releases what it owns on
 * disposal. InitializeComponent runs the parts strictly in sequence: the first creates every
 * control, opens the component container and puts the form and its child containers into suspended
 * layout and initialisation, and later parts assign properties and parents to those same
 * instances. Running a later part before the first would dereference null fields. The form fields
 * declared at the end are shared by all parts and stay null until the first part runs.
 */
namespace AlbumBrowser {
    public partial class Options {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Only the explicit Dispose() path passes true; a finalizer call skips managed
            // cleanup, and the null check covers a form disposed before InitializeComponent
            // created the container.
            if (disposing && (components != null)) {
                // The container owns components registered with it, such as the tag context menu,
                // which is not part of any Controls collection and so would not be released
                // through the form's own disposal.
                components.Dispose();
            }
            // Runs on every path, including when components is null, so the form, its handle and
            // the controls in its Controls collections are still released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.InitializeComponentPart1();
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }

        /// <summary>
        /// Controls with ISupportInitialize get BeginInit and containers get SuspendLayout before
        /// any property is set, so later range settings, sizes and child additions are applied as a
        /// batch instead of triggering a layout or validation pass per assignment. tagMenu is
        /// constructed with this.components so that Dispose releases it.
        /// </summary>
        private void InitializeComponentPart1() {
            this.components = new System.ComponentModel.Container();
            this.lnkSaveOptions = new System.Windows.Forms.LinkLabel();
            this.OptionTabs = new System.Windows.Forms.TabControl();
            this.pageNameSort = new System.Windows.Forms.TabPage();
            this.sortGrid = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SSPort = new System.Windows.Forms.NumericUpDown();
            this.msPort = new System.Windows.Forms.NumericUpDown();
            this.WSPort = new System.Windows.Forms.NumericUpDown();
            this.pageMisc = new System.Windows.Forms.TabPage();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.showSplash = new System.Windows.Forms.CheckBox();
            this.pageSources = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.liteBox = new System.Windows.Forms.GroupBox();
            this.myBox = new System.Windows.Forms.GroupBox();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.itGroup = new System.Windows.Forms.GroupBox();
            this.importActions = new System.Windows.Forms.GroupBox();
            this.customBox = new System.Windows.Forms.GroupBox();
            this.pageCollation = new System.Windows.Forms.TabPage();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.compBox = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.albumsInSet = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.AlbumMinDuration = new System.Windows.Forms.NumericUpDown();
            this.AlbumMinTracks = new System.Windows.Forms.NumericUpDown();
            this.pageAppearance = new System.Windows.Forms.TabPage();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.opacity = new System.Windows.Forms.NumericUpDown();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.artistSize = new System.Windows.Forms.NumericUpDown();
            this.albumSize = new System.Windows.Forms.NumericUpDown();
            this.webSize = new System.Windows.Forms.NumericUpDown();
            this.headingSize = new System.Windows.Forms.NumericUpDown();
            this.pageTags = new System.Windows.Forms.TabPage();
            this.tagsPanel = new System.Windows.Forms.Panel();
            this.Moods = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.tag1 = new System.Windows.Forms.CheckBox();
            this.tagMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resetImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cat3 = new System.Windows.Forms.TextBox();
            this.tag2 = new System.Windows.Forms.CheckBox();
            this.cat2 = new System.Windows.Forms.TextBox();
            this.tag3 = new System.Windows.Forms.CheckBox();
            this.cat1 = new System.Windows.Forms.TextBox();
            this.tag4 = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tag5 = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tag6 = new System.Windows.Forms.CheckBox();
            this.tag48label = new System.Windows.Forms.TextBox();
            this.tag7 = new System.Windows.Forms.CheckBox();
            this.tag48 = new System.Windows.Forms.CheckBox();
            this.tag8 = new System.Windows.Forms.CheckBox();
            this.tag47label = new System.Windows.Forms.TextBox();
            this.tag17 = new System.Windows.Forms.CheckBox();
            this.tag17label = new System.Windows.Forms.TextBox();
            this.tag47 = new System.Windows.Forms.CheckBox();
            this.tag1label = new System.Windows.Forms.TextBox();
            this.tag46label = new System.Windows.Forms.TextBox();
            this.tag2label = new System.Windows.Forms.TextBox();
            this.tag46 = new System.Windows.Forms.CheckBox();
            this.tag3label = new System.Windows.Forms.TextBox();
            this.tag45label = new System.Windows.Forms.TextBox();
            this.tag4label = new System.Windows.Forms.TextBox();
            this.tag45 = new System.Windows.Forms.CheckBox();
            this.tag5label = new System.Windows.Forms.TextBox();
            this.tag44label = new System.Windows.Forms.TextBox();
            this.tag6label = new System.Windows.Forms.TextBox();
            this.tag44 = new System.Windows.Forms.CheckBox();
            this.tag7label = new System.Windows.Forms.TextBox();
            this.tag43label = new System.Windows.Forms.TextBox();
            this.tag8label = new System.Windows.Forms.TextBox();
            this.tag43 = new System.Windows.Forms.CheckBox();
            this.tag9 = new System.Windows.Forms.CheckBox();
            this.tag42label = new System.Windows.Forms.TextBox();
            this.tag9label = new System.Windows.Forms.TextBox();
            this.tag42 = new System.Windows.Forms.CheckBox();
            this.tag10 = new System.Windows.Forms.CheckBox();
            this.tag41label = new System.Windows.Forms.TextBox();
            this.tag10label = new System.Windows.Forms.TextBox();
            this.tag41 = new System.Windows.Forms.CheckBox();
            this.tag11 = new System.Windows.Forms.CheckBox();
            this.tag40label = new System.Windows.Forms.TextBox();
            this.tag11label = new System.Windows.Forms.TextBox();
            this.tag40 = new System.Windows.Forms.CheckBox();
            this.tag12 = new System.Windows.Forms.CheckBox();
            this.tag39label = new System.Windows.Forms.TextBox();
            this.tag12label = new System.Windows.Forms.TextBox();
            this.tag39 = new System.Windows.Forms.CheckBox();
            this.tag13 = new System.Windows.Forms.CheckBox();
            this.tag38label = new System.Windows.Forms.TextBox();
            this.tag13label = new System.Windows.Forms.TextBox();
            this.tag38 = new System.Windows.Forms.CheckBox();
            this.tag14 = new System.Windows.Forms.CheckBox();
            this.tag37label = new System.Windows.Forms.TextBox();
            this.tag14label = new System.Windows.Forms.TextBox();
            this.tag37 = new System.Windows.Forms.CheckBox();
            this.tag15 = new System.Windows.Forms.CheckBox();
            this.tag36label = new System.Windows.Forms.TextBox();
            this.tag15label = new System.Windows.Forms.TextBox();
            this.tag36 = new System.Windows.Forms.CheckBox();
            this.tag16 = new System.Windows.Forms.CheckBox();
            this.tag35label = new System.Windows.Forms.TextBox();
            this.tag16label = new System.Windows.Forms.TextBox();
            this.tag35 = new System.Windows.Forms.CheckBox();
            this.tag34label = new System.Windows.Forms.TextBox();
            this.tag18 = new System.Windows.Forms.CheckBox();
            this.tag34 = new System.Windows.Forms.CheckBox();
            this.tag18label = new System.Windows.Forms.TextBox();
            this.tag33label = new System.Windows.Forms.TextBox();
            this.tag19 = new System.Windows.Forms.CheckBox();
            this.tag33 = new System.Windows.Forms.CheckBox();
            this.tag19label = new System.Windows.Forms.TextBox();
            this.tag32label = new System.Windows.Forms.TextBox();
            this.tag20 = new System.Windows.Forms.CheckBox();
            this.tag32 = new System.Windows.Forms.CheckBox();
            this.tag20label = new System.Windows.Forms.TextBox();
            this.tag31label = new System.Windows.Forms.TextBox();
            this.tag21 = new System.Windows.Forms.CheckBox();
            this.tag31 = new System.Windows.Forms.CheckBox();
            this.tag21label = new System.Windows.Forms.TextBox();
            this.tag30label = new System.Windows.Forms.TextBox();
            this.tag22 = new System.Windows.Forms.CheckBox();
            this.tag30 = new System.Windows.Forms.CheckBox();
            this.tag22label = new System.Windows.Forms.TextBox();
            this.tag29label = new System.Windows.Forms.TextBox();
            this.tag23 = new System.Windows.Forms.CheckBox();
            this.tag29 = new System.Windows.Forms.CheckBox();
            this.tag23label = new System.Windows.Forms.TextBox();
            this.tag28label = new System.Windows.Forms.TextBox();
            this.tag24 = new System.Windows.Forms.CheckBox();
            this.tag28 = new System.Windows.Forms.CheckBox();
            this.tag24label = new System.Windows.Forms.TextBox();
            this.tag27label = new System.Windows.Forms.TextBox();
            this.tag25 = new System.Windows.Forms.CheckBox();
            this.tag27 = new System.Windows.Forms.CheckBox();
            this.tag25label = new System.Windows.Forms.TextBox();
            this.tag26label = new System.Windows.Forms.TextBox();
            this.tag26 = new System.Windows.Forms.CheckBox();
            this.pageArt = new System.Windows.Forms.TabPage();
            this.label45 = new System.Windows.Forms.Label();
            this.copyArt = new System.Windows.Forms.CheckBox();
            this.showArtworkOther = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btnClearArt = new System.Windows.Forms.Button();
            this.label37 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label32 = new System.Windows.Forms.Label();
            this.autoWeb = new System.Windows.Forms.CheckBox();
            this.fileSpec = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.pageOther = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label68 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.magicNumber = new System.Windows.Forms.NumericUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbFoobar = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbSlimserver = new System.Windows.Forms.CheckBox();
            this.cbiTunes = new System.Windows.Forms.CheckBox();
            this.cbWinamp = new System.Windows.Forms.CheckBox();
            this.amazonBox = new System.Windows.Forms.GroupBox();
            this.ca = new System.Windows.Forms.RadioButton();
            this.fr = new System.Windows.Forms.RadioButton();
            this.jp = new System.Windows.Forms.RadioButton();
            this.de = new System.Windows.Forms.RadioButton();
            this.us = new System.Windows.Forms.RadioButton();
            this.uk = new System.Windows.Forms.RadioButton();
            this.pageClassical = new System.Windows.Forms.TabPage();
            this.label50 = new System.Windows.Forms.Label();
            this.classicalSpecialized = new System.Windows.Forms.CheckBox();
            this.classicalPeriodsBox = new System.Windows.Forms.GroupBox();
            this.label48 = new System.Windows.Forms.Label();
            this.periodView = new System.Windows.Forms.DataGridView();
            this.classicalComposersBox = new System.Windows.Forms.GroupBox();
            this.label47 = new System.Windows.Forms.Label();
            this.composerView = new System.Windows.Forms.DataGridView();
            this.classicalGenreBox = new System.Windows.Forms.GroupBox();
            this.genreView = new System.Windows.Forms.DataGridView();
            this.label46 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.status = new System.Windows.Forms.Label();
            this.pageNameSort.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sortGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.msPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WSPort)).BeginInit();
            this.OptionTabs.SuspendLayout();
            this.pageMisc.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.pageSources.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tabPage9.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.liteBox.SuspendLayout();
            this.myBox.SuspendLayout();
            this.gb4.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.itGroup.SuspendLayout();
            this.importActions.SuspendLayout();
            this.customBox.SuspendLayout();
            this.pageCollation.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.compBox.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.albumsInSet)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlbumMinDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AlbumMinTracks)).BeginInit();
            this.pageAppearance.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opacity)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.artistSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.albumSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.webSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headingSize)).BeginInit();
            this.pageTags.SuspendLayout();
            this.tagsPanel.SuspendLayout();
            this.tagMenu.SuspendLayout();
            this.pageArt.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.pageOther.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.magicNumber)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.amazonBox.SuspendLayout();
            this.pageClassical.SuspendLayout();
            this.classicalPeriodsBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.periodView)).BeginInit();
            this.classicalComposersBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.composerView)).BeginInit();
            this.classicalGenreBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.genreView)).BeginInit();
            this.SuspendLayout();
        }

        /// <summary>
        /// Applies properties and parent links to the controls created in InitializeComponentPart1.
        /// Numeric limits use the decimal(int[]) constructor, whose array holds low, middle and
        /// high 32-bit words plus flags. For example, {65535, 0, 0, 0} is 65535 with scale 0, and
        /// {40, 0, 0, 0} is 40. The order of Controls.Add calls on OptionTabs sets the visible tab
        /// order. With SelectedIndex 0, "Music Sources" opens first, whatever each page's TabIndex
        /// value is.
        /// </summary>
        private void InitializeComponentPart2() {
            // 
            // lnkSaveOptions
            // 
            this.lnkSaveOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkSaveOptions.AutoSize = true;
            this.lnkSaveOptions.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkSaveOptions.Location = new System.Drawing.Point(768, 628);
            this.lnkSaveOptions.Name = "lnkSaveOptions";
            this.lnkSaveOptions.Size = new System.Drawing.Size(38, 16);
            this.lnkSaveOptions.TabIndex = 1;
            this.lnkSaveOptions.TabStop = true;
            this.lnkSaveOptions.Text = "Save";
            this.lnkSaveOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSaveOptions_LinkClicked);
            // 
            // OptionTabs
            // 
            this.OptionTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.OptionTabs.Controls.Add(this.pageSources);
            this.OptionTabs.Controls.Add(this.pageCollation);
            this.OptionTabs.Controls.Add(this.pageAppearance);
            this.OptionTabs.Controls.Add(this.pageTags);
            this.OptionTabs.Controls.Add(this.pageArt);
            this.OptionTabs.Controls.Add(this.pageOther);
            this.OptionTabs.Controls.Add(this.pageClassical);
            this.OptionTabs.Controls.Add(this.pageNameSort);
            this.OptionTabs.Controls.Add(this.pageMisc);
            this.OptionTabs.Location = new System.Drawing.Point(16, 12);
            this.OptionTabs.Name = "OptionTabs";
            this.OptionTabs.SelectedIndex = 0;
            this.OptionTabs.Size = new System.Drawing.Size(787, 603);
            this.OptionTabs.TabIndex = 0;
            // 
            // pageNameSort
            // 
            this.pageNameSort.Controls.Add(this.sortGrid);
            this.pageNameSort.Location = new System.Drawing.Point(4, 22);
            this.pageNameSort.Name = "pageNameSort";
            this.pageNameSort.Size = new System.Drawing.Size(779, 577);
            this.pageNameSort.TabIndex = 13;
            this.pageNameSort.Text = "Artist Sort Names";
            this.pageNameSort.UseVisualStyleBackColor = true;
            // 
            // sortGrid
            // 
            this.sortGrid.AllowUserToResizeRows = false;
            this.sortGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sortGrid.BackgroundColor = System.Drawing.SystemColors.Control;
            this.sortGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sortGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            this.sortGrid.Location = new System.Drawing.Point(16, 16);
            this.sortGrid.Name = "sortGrid";
            this.sortGrid.RowHeadersWidth = 24;
            this.sortGrid.Size = new System.Drawing.Size(740, 545);
            this.sortGrid.TabIndex = 0;
            // 
            // SSPort
            // 
            this.SSPort.Location = new System.Drawing.Point(16, 24);
            this.SSPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.SSPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.SSPort.Name = "SSPort";
            this.SSPort.Size = new System.Drawing.Size(70, 21);
            this.SSPort.TabIndex = 0;
            this.SSPort.Value = new decimal(new int[] {
            9090,
            0,
            0,
            0});
            // 
            // msPort
            // 
            this.msPort.Location = new System.Drawing.Point(16, 24);
            this.msPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.msPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.msPort.Name = "msPort";
            this.msPort.Size = new System.Drawing.Size(70, 21);
            this.msPort.TabIndex = 0;
            this.msPort.Value = new decimal(new int[] {
            9092,
            0,
            0,
            0});
            // 
            // WSPort
            // 
            this.WSPort.Location = new System.Drawing.Point(16, 24);
            this.WSPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.WSPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.WSPort.Name = "WSPort";
            this.WSPort.Size = new System.Drawing.Size(70, 21);
            this.WSPort.TabIndex = 0;
            this.WSPort.Value = new decimal(new int[] {
            9000,
            0,
            0,
            0});
            // 
            // pageMisc
            // 
            this.pageMisc.Controls.Add(this.groupBox9);
            this.pageMisc.Location = new System.Drawing.Point(4, 22);
            this.pageMisc.Name = "pageMisc";
            this.pageMisc.Size = new System.Drawing.Size(779, 577);
            this.pageMisc.TabIndex = 5;
            this.pageMisc.Text = "General";
            this.pageMisc.UseVisualStyleBackColor = true;
            // 
            // groupBox18
            // 
            this.groupBox18.Location = new System.Drawing.Point(16, 220);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(478, 60);
            this.groupBox18.TabIndex = 1;
            this.groupBox18.TabStop = false;
            // 
            // groupBox16
            // 
            this.groupBox16.Location = new System.Drawing.Point(16, 290);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(478, 60);
            this.groupBox16.TabIndex = 2;
            this.groupBox16.TabStop = false;
            // 
            // groupBox12
            // 
            this.groupBox12.Location = new System.Drawing.Point(16, 360);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(478, 60);
            this.groupBox12.TabIndex = 3;
            this.groupBox12.TabStop = false;
            // 
            // groupBox14
            // 
            this.groupBox14.Location = new System.Drawing.Point(16, 430);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(478, 60);
            this.groupBox14.TabIndex = 4;
            this.groupBox14.TabStop = false;
            // 
            // groupBox10
            // 
            this.groupBox10.Location = new System.Drawing.Point(16, 500);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(478, 60);
            this.groupBox10.TabIndex = 5;
            this.groupBox10.TabStop = false;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.showSplash);
            this.groupBox9.Location = new System.Drawing.Point(16, 19);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(478, 192);
            this.groupBox9.TabIndex = 0;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = " Start Up ";
            // 
            // pageSources
            // 
            this.pageSources.Controls.Add(this.tabControl1);
            this.pageSources.Location = new System.Drawing.Point(4, 22);
            this.pageSources.Name = "pageSources";
            this.pageSources.Size = new System.Drawing.Size(779, 577);
            this.pageSources.TabIndex = 0;
            this.pageSources.Text = "Music Sources";
            this.pageSources.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(779, 577);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.dataGridView1);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Size = new System.Drawing.Size(771, 551);
            this.tabPage7.TabIndex = 0;
            this.tabPage7.Text = "Watch Folders";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(6, 6);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 24;
            this.dataGridView1.Size = new System.Drawing.Size(759, 539);
            this.dataGridView1.TabIndex = 0;
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.liteBox);
            this.tabPage9.Controls.Add(this.myBox);
            this.tabPage9.Controls.Add(this.gb4);
            this.tabPage9.Location = new System.Drawing.Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Size = new System.Drawing.Size(771, 551);
            this.tabPage9.TabIndex = 2;
            this.tabPage9.Text = "Squeezebox Server";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // groupBox17
            // 
            this.groupBox17.Location = new System.Drawing.Point(16, 232);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(300, 60);
            this.groupBox17.TabIndex = 3;
            this.groupBox17.TabStop = false;
            // 
            // liteBox
            // 
            this.liteBox.Controls.Add(this.SSPort);
            this.liteBox.Location = new System.Drawing.Point(16, 19);
            this.liteBox.Name = "liteBox";
            this.liteBox.Size = new System.Drawing.Size(300, 60);
            this.liteBox.TabIndex = 0;
            this.liteBox.TabStop = false;
            this.liteBox.Text = " Squeezebox Server CLI Port ";
            // 
            // myBox
            // 
            this.myBox.Controls.Add(this.msPort);
            this.myBox.Location = new System.Drawing.Point(16, 90);
            this.myBox.Name = "myBox";
            this.myBox.Size = new System.Drawing.Size(300, 60);
            this.myBox.TabIndex = 1;
            this.myBox.TabStop = false;
            this.myBox.Text = " Squeezebox Server MySQL Port ";
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.WSPort);
            this.gb4.Location = new System.Drawing.Point(16, 161);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(300, 60);
            this.gb4.TabIndex = 2;
            this.gb4.TabStop = false;
            this.gb4.Text = " Squeezebox Server Web Port ";
            // 
            // tabPage8
            // 
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Size = new System.Drawing.Size(771, 551);
            this.tabPage8.TabIndex = 1;
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // itGroup
            // 
            this.itGroup.Location = new System.Drawing.Point(16, 19);
            this.itGroup.Name = "itGroup";
            this.itGroup.Size = new System.Drawing.Size(478, 60);
            this.itGroup.TabIndex = 0;
            this.itGroup.TabStop = false;
            // 
            // importActions
            // 
            this.importActions.Location = new System.Drawing.Point(16, 90);
            this.importActions.Name = "importActions";
            this.importActions.Size = new System.Drawing.Size(478, 60);
            this.importActions.TabIndex = 1;
            this.importActions.TabStop = false;
            // 
            // customBox
            // 
            this.customBox.Location = new System.Drawing.Point(16, 161);
            this.customBox.Name = "customBox";
            this.customBox.Size = new System.Drawing.Size(478, 60);
            this.customBox.TabIndex = 2;
            this.customBox.TabStop = false;
            // 
            // pageCollation
            // 
            this.pageCollation.Controls.Add(this.groupBox1);
            this.pageCollation.Controls.Add(this.groupBox2);
            this.pageCollation.Location = new System.Drawing.Point(4, 22);
            this.pageCollation.Name = "pageCollation";
            this.pageCollation.Size = new System.Drawing.Size(779, 577);
            this.pageCollation.TabIndex = 1;
            this.pageCollation.Text = "Album Collation";
            this.pageCollation.UseVisualStyleBackColor = true;
            // 
            // groupBox19
            // 
            this.groupBox19.Location = new System.Drawing.Point(16, 161);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(478, 60);
            this.groupBox19.TabIndex = 2;
            this.groupBox19.TabStop = false;
            // 
            // compBox
            // 
            this.compBox.Location = new System.Drawing.Point(16, 232);
            this.compBox.Name = "compBox";
            this.compBox.Size = new System.Drawing.Size(478, 60);
            this.compBox.TabIndex = 3;
            this.compBox.TabStop = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Location = new System.Drawing.Point(16, 303);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(478, 60);
            this.groupBox8.TabIndex = 4;
            this.groupBox8.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.albumsInSet);
            this.groupBox1.Location = new System.Drawing.Point(16, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 60);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Albums per Set ";
            // 
            // albumsInSet
            // 
            this.albumsInSet.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.albumsInSet.Location = new System.Drawing.Point(16, 24);
            this.albumsInSet.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.albumsInSet.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.albumsInSet.Name = "albumsInSet";
            this.albumsInSet.Size = new System.Drawing.Size(70, 21);
            this.albumsInSet.TabIndex = 0;
            this.albumsInSet.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.AlbumMinTracks);
            this.groupBox2.Controls.Add(this.AlbumMinDuration);
            this.groupBox2.Location = new System.Drawing.Point(16, 90);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(300, 60);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " An Album Needs: Tracks / Minutes ";
            // 
            // AlbumMinDuration
            // 
            this.AlbumMinDuration.Location = new System.Drawing.Point(100, 24);
            this.AlbumMinDuration.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.AlbumMinDuration.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.AlbumMinDuration.Name = "AlbumMinDuration";
            this.AlbumMinDuration.Size = new System.Drawing.Size(70, 21);
            this.AlbumMinDuration.TabIndex = 1;
            this.AlbumMinDuration.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            // 
            // AlbumMinTracks
            // 
            this.AlbumMinTracks.Location = new System.Drawing.Point(16, 24);
            this.AlbumMinTracks.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.AlbumMinTracks.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.AlbumMinTracks.Name = "AlbumMinTracks";
            this.AlbumMinTracks.Size = new System.Drawing.Size(70, 21);
            this.AlbumMinTracks.TabIndex = 0;
            this.AlbumMinTracks.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // pageAppearance
            // 
            this.pageAppearance.Controls.Add(this.groupBox5);
            this.pageAppearance.Controls.Add(this.groupBox11);
            this.pageAppearance.Location = new System.Drawing.Point(4, 22);
            this.pageAppearance.Name = "pageAppearance";
            this.pageAppearance.Size = new System.Drawing.Size(779, 577);
            this.pageAppearance.TabIndex = 2;
            this.pageAppearance.Text = "Appearance";
            this.pageAppearance.UseVisualStyleBackColor = true;
            // 
            // groupBox15
            // 
            this.groupBox15.Location = new System.Drawing.Point(16, 161);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(478, 60);
            this.groupBox15.TabIndex = 2;
            this.groupBox15.TabStop = false;
            // 
            // groupBox13
            // 
            this.groupBox13.Location = new System.Drawing.Point(16, 232);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(478, 60);
            this.groupBox13.TabIndex = 3;
            this.groupBox13.TabStop = false;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.opacity);
            this.groupBox11.Location = new System.Drawing.Point(16, 90);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(300, 60);
            this.groupBox11.TabIndex = 1;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = " Background Image Opacity (%) ";
            // 
            // opacity
            // 
            this.opacity.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.opacity.Location = new System.Drawing.Point(16, 24);
            this.opacity.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.opacity.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.opacity.Name = "opacity";
            this.opacity.Size = new System.Drawing.Size(70, 21);
            this.opacity.TabIndex = 0;
            this.opacity.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.headingSize);
            this.groupBox5.Controls.Add(this.artistSize);
            this.groupBox5.Controls.Add(this.albumSize);
            this.groupBox5.Controls.Add(this.webSize);
            this.groupBox5.Location = new System.Drawing.Point(16, 19);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(478, 60);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = " Font Sizes (%): Headings / Artists / Albums / Text ";
            // 
            // artistSize
            // 
            this.artistSize.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.artistSize.Location = new System.Drawing.Point(100, 24);
            this.artistSize.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.artistSize.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.artistSize.Name = "artistSize";
            this.artistSize.Size = new System.Drawing.Size(70, 21);
            this.artistSize.TabIndex = 1;
            this.artistSize.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // albumSize
            // 
            this.albumSize.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.albumSize.Location = new System.Drawing.Point(184, 24);
            this.albumSize.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.albumSize.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.albumSize.Name = "albumSize";
            this.albumSize.Size = new System.Drawing.Size(70, 21);
            this.albumSize.TabIndex = 2;
            this.albumSize.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // webSize
            // 
            this.webSize.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.webSize.Location = new System.Drawing.Point(268, 24);
            this.webSize.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.webSize.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.webSize.Name = "webSize";
            this.webSize.Size = new System.Drawing.Size(70, 21);
            this.webSize.TabIndex = 3;
            this.webSize.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // headingSize
            // 
            this.headingSize.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.headingSize.Location = new System.Drawing.Point(16, 24);
            this.headingSize.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.headingSize.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.headingSize.Name = "headingSize";
            this.headingSize.Size = new System.Drawing.Size(70, 21);
            this.headingSize.TabIndex = 0;
            this.headingSize.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // pageTags
            // 
            this.pageTags.Controls.Add(this.tagsPanel);
            this.pageTags.Location = new System.Drawing.Point(4, 22);
            this.pageTags.Name = "pageTags";
            this.pageTags.Size = new System.Drawing.Size(779, 577);
            this.pageTags.TabIndex = 3;
            this.pageTags.Text = "Tags";
            this.pageTags.UseVisualStyleBackColor = true;
            // 
            // tagsPanel
            // 
            this.tagsPanel.Controls.Add(this.Moods);
            this.tagsPanel.Controls.Add(this.label29);
            this.tagsPanel.Controls.Add(this.tag1);
            this.tagsPanel.Controls.Add(this.cat3);
            this.tagsPanel.Controls.Add(this.tag2);
            this.tagsPanel.Controls.Add(this.cat2);
            this.tagsPanel.Controls.Add(this.tag3);
            this.tagsPanel.Controls.Add(this.cat1);
            this.tagsPanel.Controls.Add(this.tag4);
            this.tagsPanel.Controls.Add(this.label17);
            this.tagsPanel.Controls.Add(this.tag5);
            this.tagsPanel.Controls.Add(this.label7);
            this.tagsPanel.Controls.Add(this.tag6);
            this.tagsPanel.Controls.Add(this.tag48label);
            this.tagsPanel.Controls.Add(this.tag7);
            this.tagsPanel.Controls.Add(this.tag48);
            this.tagsPanel.Controls.Add(this.tag8);
            this.tagsPanel.Controls.Add(this.tag47label);
            this.tagsPanel.Controls.Add(this.tag17);
            this.tagsPanel.Controls.Add(this.tag17label);
            this.tagsPanel.Controls.Add(this.tag47);
            this.tagsPanel.Controls.Add(this.tag1label);
            this.tagsPanel.Controls.Add(this.tag46label);
            this.tagsPanel.Controls.Add(this.tag2label);
            this.tagsPanel.Controls.Add(this.tag46);
            this.tagsPanel.Controls.Add(this.tag3label);
            this.tagsPanel.Controls.Add(this.tag45label);
            this.tagsPanel.Controls.Add(this.tag4label);
            this.tagsPanel.Controls.Add(this.tag45);
            this.tagsPanel.Controls.Add(this.tag5label);
            this.tagsPanel.Controls.Add(this.tag44label);
            this.tagsPanel.Controls.Add(this.tag6label);
            this.tagsPanel.Controls.Add(this.tag44);
            this.tagsPanel.Controls.Add(this.tag7label);
            this.tagsPanel.Controls.Add(this.tag43label);
            this.tagsPanel.Controls.Add(this.tag8label);
            this.tagsPanel.Controls.Add(this.tag43);
            this.tagsPanel.Controls.Add(this.tag9);
            this.tagsPanel.Controls.Add(this.tag42label);
            this.tagsPanel.Controls.Add(this.tag9label);
            this.tagsPanel.Controls.Add(this.tag42);
            this.tagsPanel.Controls.Add(this.tag10);
            this.tagsPanel.Controls.Add(this.tag41label);
            this.tagsPanel.Controls.Add(this.tag10label);
            this.tagsPanel.Controls.Add(this.tag41);
            this.tagsPanel.Controls.Add(this.tag11);
            this.tagsPanel.Controls.Add(this.tag40label);
            this.tagsPanel.Controls.Add(this.tag11label);
            this.tagsPanel.Controls.Add(this.tag40);
            this.tagsPanel.Controls.Add(this.tag12);
            this.tagsPanel.Controls.Add(this.tag39label);
            this.tagsPanel.Controls.Add(this.tag12label);
            this.tagsPanel.Controls.Add(this.tag39);
            this.tagsPanel.Controls.Add(this.tag13);
            this.tagsPanel.Controls.Add(this.tag38label);
            this.tagsPanel.Controls.Add(this.tag13label);
            this.tagsPanel.Controls.Add(this.tag38);
            this.tagsPanel.Controls.Add(this.tag14);
            this.tagsPanel.Controls.Add(this.tag37label);
            this.tagsPanel.Controls.Add(this.tag14label);
            this.tagsPanel.Controls.Add(this.tag37);
            this.tagsPanel.Controls.Add(this.tag15);
            this.tagsPanel.Controls.Add(this.tag36label);
            this.tagsPanel.Controls.Add(this.tag15label);
            this.tagsPanel.Controls.Add(this.tag36);
            this.tagsPanel.Controls.Add(this.tag16);
            this.tagsPanel.Controls.Add(this.tag35label);
            this.tagsPanel.Controls.Add(this.tag16label);
            this.tagsPanel.Controls.Add(this.tag35);
        }

        /// <summary>
        /// Anchored to Bottom | Right at (768, 628), it keeps its distance from the lower-right
        /// corner when the form is resized. It is the one control here whose event, LinkClicked, is
        /// wired to a handler.
        /// </summary>
        private System.Windows.Forms.LinkLabel lnkSaveOptions;
        /// <summary>
        /// Anchored on all four sides, so it grows with the form. Its pages appear in the order
        /// they were added: Sources, Collation, Appearance, Tags, Art, Other, Classical, Artist
        /// Sort Names, General.
        /// </summary>
        private System.Windows.Forms.TabControl OptionTabs;
        private System.Windows.Forms.TabPage pageNameSort;
        /// <summary>
        /// Holds the two text columns added through Columns.AddRange. Row resizing by the user is
        /// disabled, and the row header is fixed at 24 pixels.
        /// </summary>
        private System.Windows.Forms.DataGridView sortGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        /// <summary>
        /// The three port spinners share the range 1 to 65535 and differ only in default: 9090 for
        /// this one, 9092 for msPort and 9000 for WSPort. Each sits in its own group box on the
        /// Squeezebox Server sub-page.
        /// </summary>
        private System.Windows.Forms.NumericUpDown SSPort;
        private System.Windows.Forms.NumericUpDown msPort;
        private System.Windows.Forms.NumericUpDown WSPort;
        private System.Windows.Forms.TabPage pageMisc;
        private System.Windows.Forms.GroupBox groupBox18;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.CheckBox showSplash;
        private System.Windows.Forms.TabPage pageSources;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage7;
        /// <summary>
        /// With AutoSizeColumnsMode.Fill, columns are widened to share the grid's full width
        /// instead of keeping their own widths.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.GroupBox liteBox;
        private System.Windows.Forms.GroupBox myBox;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.GroupBox itGroup;
        private System.Windows.Forms.GroupBox importActions;
        private System.Windows.Forms.GroupBox customBox;
        private System.Windows.Forms.TabPage pageCollation;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.GroupBox compBox;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Steps by 10 within 10 to 10000 and defaults to 100. The minimum equals the increment, so
        /// stepping down from 20 reaches 10 and stops there.
        /// </summary>
        private System.Windows.Forms.NumericUpDown albumsInSet;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Accepts 0 to 999 and defaults to 40. Zero is allowed here, while AlbumMinTracks cannot
        /// go below 1; its default is 7.
        /// </summary>
        private System.Windows.Forms.NumericUpDown AlbumMinDuration;
        private System.Windows.Forms.NumericUpDown AlbumMinTracks;
        private System.Windows.Forms.TabPage pageAppearance;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.GroupBox groupBox11;
        /// <summary>
        /// A percentage from 0 to 100 that moves in steps of 5 and starts at 100.
        /// </summary>
        private System.Windows.Forms.NumericUpDown opacity;
        private System.Windows.Forms.GroupBox groupBox5;
        /// <summary>
        /// The four font-size spinners each range from 50 to 300 in steps of 10 and default to 100.
        /// They sit left to right at x = 16, 100, 184 and 268, in the order given by their group
        /// box caption: headings, artists, albums, text.
        /// </summary>
        private System.Windows.Forms.NumericUpDown artistSize;
        private System.Windows.Forms.NumericUpDown albumSize;
        private System.Windows.Forms.NumericUpDown webSize;
        private System.Windows.Forms.NumericUpDown headingSize;
        private System.Windows.Forms.TabPage pageTags;
        /// <summary>
        /// Add order sets z-order: controls added earlier are drawn above those added later where
        /// they overlap.
        /// </summary>
        private System.Windows.Forms.Panel tagsPanel;
        private System.Windows.Forms.Label Moods;
        private System.Windows.Forms.Label label29;
        /// <summary>
        /// Each tagN CheckBox pairs by number with a tagNlabel TextBox, for N from 1 to 48. The
        /// fields are declared in an interleaved order, not by number, so code that reaches them
        /// should go by name rather than by declaration or Controls order.
        /// </summary>
        private System.Windows.Forms.CheckBox tag1;
        /// <summary>
        /// Created with the form's component container as owner, so it is released in Dispose
        /// together with its two menu items.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip tagMenu;
        private System.Windows.Forms.ToolStripMenuItem resetImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearAllToolStripMenuItem;
        /// <summary>
        /// cat1 to cat3 are separate TextBox fields declared among the tag controls, with no number
        /// pairing to any tagN.
        /// </summary>
        private System.Windows.Forms.TextBox cat3;
        private System.Windows.Forms.CheckBox tag2;
        private System.Windows.Forms.TextBox cat2;
        private System.Windows.Forms.CheckBox tag3;
        private System.Windows.Forms.TextBox cat1;
        private System.Windows.Forms.CheckBox tag4;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox tag5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox tag6;
        private System.Windows.Forms.TextBox tag48label;
        private System.Windows.Forms.CheckBox tag7;
        private System.Windows.Forms.CheckBox tag48;
        private System.Windows.Forms.CheckBox tag8;
        private System.Windows.Forms.TextBox tag47label;
        private System.Windows.Forms.CheckBox tag17;
        private System.Windows.Forms.TextBox tag17label;
        private System.Windows.Forms.CheckBox tag47;
        private System.Windows.Forms.TextBox tag1label;
        private System.Windows.Forms.TextBox tag46label;
        private System.Windows.Forms.TextBox tag2label;
        private System.Windows.Forms.CheckBox tag46;
        private System.Windows.Forms.TextBox tag3label;
        private System.Windows.Forms.TextBox tag45label;
        private System.Windows.Forms.TextBox tag4label;
        private System.Windows.Forms.CheckBox tag45;
        private System.Windows.Forms.TextBox tag5label;
        private System.Windows.Forms.TextBox tag44label;
        private System.Windows.Forms.TextBox tag6label;
        private System.Windows.Forms.CheckBox tag44;
        private System.Windows.Forms.TextBox tag7label;
        private System.Windows.Forms.TextBox tag43label;
        private System.Windows.Forms.TextBox tag8label;
        private System.Windows.Forms.CheckBox tag43;
        private System.Windows.Forms.CheckBox tag9;
        private System.Windows.Forms.TextBox tag42label;
        private System.Windows.Forms.TextBox tag9label;
        private System.Windows.Forms.CheckBox tag42;
        private System.Windows.Forms.CheckBox tag10;
        private System.Windows.Forms.TextBox tag41label;
        private System.Windows.Forms.TextBox tag10label;
        private System.Windows.Forms.CheckBox tag41;
        private System.Windows.Forms.CheckBox tag11;
        private System.Windows.Forms.TextBox tag40label;
        private System.Windows.Forms.TextBox tag11label;
        private System.Windows.Forms.CheckBox tag40;
        private System.Windows.Forms.CheckBox tag12;
        private System.Windows.Forms.TextBox tag39label;
        private System.Windows.Forms.TextBox tag12label;
        private System.Windows.Forms.CheckBox tag39;
        private System.Windows.Forms.CheckBox tag13;
        private System.Windows.Forms.TextBox tag38label;
        private System.Windows.Forms.TextBox tag13label;
        private System.Windows.Forms.CheckBox tag38;
        private System.Windows.Forms.CheckBox tag14;
        private System.Windows.Forms.TextBox tag37label;
        private System.Windows.Forms.TextBox tag14label;
        private System.Windows.Forms.CheckBox tag37;
        private System.Windows.Forms.CheckBox tag15;
        private System.Windows.Forms.TextBox tag36label;
        private System.Windows.Forms.TextBox tag15label;
        private System.Windows.Forms.CheckBox tag36;
        private System.Windows.Forms.CheckBox tag16;
        private System.Windows.Forms.TextBox tag35label;
        private System.Windows.Forms.TextBox tag16label;
        private System.Windows.Forms.CheckBox tag35;
        private System.Windows.Forms.TextBox tag34label;
        private System.Windows.Forms.CheckBox tag18;
        private System.Windows.Forms.CheckBox tag34;
        private System.Windows.Forms.TextBox tag18label;
        private System.Windows.Forms.TextBox tag33label;
        private System.Windows.Forms.CheckBox tag19;
        private System.Windows.Forms.CheckBox tag33;
        private System.Windows.Forms.TextBox tag19label;
        private System.Windows.Forms.TextBox tag32label;
        private System.Windows.Forms.CheckBox tag20;
        private System.Windows.Forms.CheckBox tag32;
        private System.Windows.Forms.TextBox tag20label;
        private System.Windows.Forms.TextBox tag31label;
        private System.Windows.Forms.CheckBox tag21;
        private System.Windows.Forms.CheckBox tag31;
        private System.Windows.Forms.TextBox tag21label;
        private System.Windows.Forms.TextBox tag30label;
        private System.Windows.Forms.CheckBox tag22;
        private System.Windows.Forms.CheckBox tag30;
        private System.Windows.Forms.TextBox tag22label;
        private System.Windows.Forms.TextBox tag29label;
        private System.Windows.Forms.CheckBox tag23;
        private System.Windows.Forms.CheckBox tag29;
        private System.Windows.Forms.TextBox tag23label;
        private System.Windows.Forms.TextBox tag28label;
        private System.Windows.Forms.CheckBox tag24;
        private System.Windows.Forms.CheckBox tag28;
        private System.Windows.Forms.TextBox tag24label;
        private System.Windows.Forms.TextBox tag27label;
        private System.Windows.Forms.CheckBox tag25;
        private System.Windows.Forms.CheckBox tag27;
        private System.Windows.Forms.TextBox tag25label;
        private System.Windows.Forms.TextBox tag26label;
        private System.Windows.Forms.CheckBox tag26;
        private System.Windows.Forms.TabPage pageArt;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.CheckBox copyArt;
        private System.Windows.Forms.CheckBox showArtworkOther;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button btnClearArt;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.CheckBox autoWeb;
        private System.Windows.Forms.TextBox fileSpec;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TabPage pageOther;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.NumericUpDown magicNumber;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox cbFoobar;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cbSlimserver;
        private System.Windows.Forms.CheckBox cbiTunes;
        private System.Windows.Forms.CheckBox cbWinamp;
        private System.Windows.Forms.GroupBox amazonBox;
        private System.Windows.Forms.RadioButton ca;
        private System.Windows.Forms.RadioButton fr;
        private System.Windows.Forms.RadioButton jp;
        private System.Windows.Forms.RadioButton de;
        private System.Windows.Forms.RadioButton us;
        private System.Windows.Forms.RadioButton uk;
        private System.Windows.Forms.TabPage pageClassical;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.CheckBox classicalSpecialized;
        private System.Windows.Forms.GroupBox classicalPeriodsBox;
        private System.Windows.Forms.Label label48;
        /// <summary>
        /// periodView, composerView and genreView are grids that each sit in their own classical
        /// group box. Each one was placed in BeginInit during the first part.
        /// </summary>
        private System.Windows.Forms.DataGridView periodView;
        private System.Windows.Forms.GroupBox classicalComposersBox;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.DataGridView composerView;
        private System.Windows.Forms.GroupBox classicalGenreBox;
        private System.Windows.Forms.DataGridView genreView;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Label status;
    }
}
