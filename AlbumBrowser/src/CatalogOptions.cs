/*
 * Collects catalog export options, restores them from one pipe-separated setting string when the
 * dialog is built, and writes them back whenever it closes. The constructor fills the theme list,
 * loads the saved choices and then keeps the caller's filter, tags and rating. Generate subscribes
 * to the generator's progress event and calls WriteXml, which blocks until the run ends. While it
 * runs, the progress handler pumps messages, so a click on Cancel can set the generator's cancel
 * flag. Checkbox handlers keep dependent options enabled or disabled and show or hide the Ajax
 * warning.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using CatGen;

using CustomFunctions;
using MP3db;



namespace AlbumBrowser
{
    /// <summary>
    /// Options dialog for catalog export. It runs the generation itself on the UI thread, shows
    /// progress with a Cancel button, and saves its choices to settings when it closes.
    /// </summary>
    public class CatalogOptions : Form
    {

        /// <summary>
        /// Generator supplied by the caller. This dialog subscribes to its progress event only for
        /// the length of one run and sets its cancel flag from the Cancel button.
        /// </summary>
        private MP3db.HTMLGenerator hgen;
        /// <summary>
        /// Caller's current filter text. It reaches WriteXml only when the Restricted option is
        /// both ticked and enabled.
        /// </summary>
        string filter;
        /// <summary>
        /// Caller's tag selection. The constructor sets it to null when tags are switched off in
        /// MyMusic.
        /// </summary>
        BitArray tags;
        /// <summary>
        /// Caller's rating. A value of 0 counts as no rating, both when deciding whether Restricted
        /// makes sense and when it is passed on.
        /// </summary>
        int rating;
        

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the owned components are left alone and only the base form
            // is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CatalogOptions));
            this.catFull = new System.Windows.Forms.CheckBox();
            this.catLookup = new System.Windows.Forms.CheckBox();
            this.catGO = new System.Windows.Forms.Button();
            this.catAlbumInfo = new System.Windows.Forms.CheckBox();
            this.catCovers = new System.Windows.Forms.CheckBox();
            this.catOpen = new System.Windows.Forms.CheckBox();
            this.catArtistInfo = new System.Windows.Forms.CheckBox();
            this.catTracks = new System.Windows.Forms.CheckBox();
            this.catRestricted = new System.Windows.Forms.CheckBox();
            this.catHTML = new System.Windows.Forms.RadioButton();
            this.catXML = new System.Windows.Forms.RadioButton();
            this.catIndex = new System.Windows.Forms.CheckBox();
            this.catRatings = new System.Windows.Forms.CheckBox();
            this.catShortInfo = new System.Windows.Forms.CheckBox();
            this.catCopyImages = new System.Windows.Forms.CheckBox();
            this.catTitle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.catArtistImage = new System.Windows.Forms.CheckBox();
            this.catTrackNumbers = new System.Windows.Forms.CheckBox();
            this.catTrackLine = new System.Windows.Forms.CheckBox();
            this.genProgressLabel = new System.Windows.Forms.Label();
            this.genProgressCancel = new System.Windows.Forms.Button();
            this.catOptimise = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.theme = new System.Windows.Forms.ComboBox();
            this.labelWarning = new System.Windows.Forms.Label();
            this.catTitled = new System.Windows.Forms.CheckBox();
            this.manageThemes = new System.Windows.Forms.Button();
            this.genProgress = new CustomControlLibrary.ProgressPanel();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // catFull
            // 
            this.catFull.AutoSize = true;
            this.catFull.Checked = true;
            this.catFull.CheckState = System.Windows.Forms.CheckState.Checked;
            this.catFull.Location = new System.Drawing.Point(20, 69);
            this.catFull.Name = "catFull";
            this.catFull.Size = new System.Drawing.Size(104, 17);
            this.catFull.TabIndex = 0;
            this.catFull.Text = "Only Full Albums";
            this.catFull.UseVisualStyleBackColor = true;
            // 
            // catLookup
            // 
            this.catLookup.AutoSize = true;
            this.catLookup.BackColor = System.Drawing.Color.Transparent;
            this.catLookup.Location = new System.Drawing.Point(19, 301);
            this.catLookup.Name = "catLookup";
            this.catLookup.Size = new System.Drawing.Size(250, 17);
            this.catLookup.TabIndex = 1;
            this.catLookup.Text = "Lookup missing information (artwork, bios, etc)";
            this.catLookup.UseVisualStyleBackColor = false;
            // 
            // catGO
            // 
            this.catGO.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.catGO.Location = new System.Drawing.Point(169, 378);
            this.catGO.Name = "catGO";
            this.catGO.Size = new System.Drawing.Size(114, 23);
            this.catGO.TabIndex = 2;
            this.catGO.Text = "Generate Catalog";
            this.catGO.UseVisualStyleBackColor = true;
            this.catGO.Click += new System.EventHandler(this.catGO_Click);
            // 
            // catAlbumInfo
            // 
            this.catAlbumInfo.AutoSize = true;
            this.catAlbumInfo.Checked = true;
            this.catAlbumInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.catAlbumInfo.Location = new System.Drawing.Point(19, 216);
            this.catAlbumInfo.Name = "catAlbumInfo";
            this.catAlbumInfo.Size = new System.Drawing.Size(78, 17);
            this.catAlbumInfo.TabIndex = 3;
            this.catAlbumInfo.Text = "Album Info";
            this.catAlbumInfo.UseVisualStyleBackColor = true;
            // 
            // catCovers
            // 
            this.catCovers.AutoSize = true;
            this.catCovers.Checked = true;
            this.catCovers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.catCovers.Location = new System.Drawing.Point(19, 193);
            this.catCovers.Name = "catCovers";
            this.catCovers.Size = new System.Drawing.Size(92, 17);
            this.catCovers.TabIndex = 4;
            this.catCovers.Text = "Album Covers";
            this.catCovers.UseVisualStyleBackColor = true;
            // 
            // catOpen
            // 
            this.catOpen.AutoSize = true;
            this.catOpen.Checked = true;
            this.catOpen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.catOpen.Location = new System.Drawing.Point(19, 335);
            this.catOpen.Name = "catOpen";
            this.catOpen.Size = new System.Drawing.Size(150, 17);
            this.catOpen.TabIndex = 5;
            this.catOpen.Text = "Auto-Open on Completion";
            this.catOpen.UseVisualStyleBackColor = true;
            this.catOpen.CheckedChanged += new System.EventHandler(this.catOpen_CheckedChanged);
            // 
            // catArtistInfo
            // 
            this.catArtistInfo.AutoSize = true;
            this.catArtistInfo.Checked = true;
            this.catArtistInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.catArtistInfo.Location = new System.Drawing.Point(19, 146);
            this.catArtistInfo.Name = "catArtistInfo";
            this.catArtistInfo.Size = new System.Drawing.Size(110, 17);
            this.catArtistInfo.TabIndex = 6;
            this.catArtistInfo.Text = "Artist Biographies";
            this.catArtistInfo.UseVisualStyleBackColor = true;
            // 
            // catTracks
            // 
            this.catTracks.AutoSize = true;
            this.catTracks.Checked = true;
            this.catTracks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.catTracks.Location = new System.Drawing.Point(19, 239);
            this.catTracks.Name = "catTracks";
            this.catTracks.Size = new System.Drawing.Size(61, 17);
            this.catTracks.TabIndex = 7;
            this.catTracks.Text = "Tracks:";
            this.catTracks.UseVisualStyleBackColor = true;
            this.catTracks.CheckedChanged += new System.EventHandler(this.catTracks_CheckedChanged);
            // 
            // catRestricted
            // 
            this.catRestricted.AutoSize = true;
            this.catRestricted.Checked = true;
            this.catRestricted.CheckState = System.Windows.Forms.CheckState.Checked;
            this.catRestricted.Location = new System.Drawing.Point(20, 113);
            this.catRestricted.Name = "catRestricted";
            this.catRestricted.Size = new System.Drawing.Size(120, 17);
            this.catRestricted.TabIndex = 8;
            this.catRestricted.Text = "Apply Current Filter";
            this.catRestricted.UseVisualStyleBackColor = true;
            // 
            // catHTML
            // 
            this.catHTML.AutoSize = true;
            this.catHTML.Checked = true;
            this.catHTML.Location = new System.Drawing.Point(229, 17);
            this.catHTML.Name = "catHTML";
            this.catHTML.Size = new System.Drawing.Size(74, 17);
            this.catHTML.TabIndex = 9;
            this.catHTML.TabStop = true;
            this.catHTML.Text = "Web Page";
            this.catHTML.UseVisualStyleBackColor = true;
            // 
            // catXML
            // 
            this.catXML.AutoSize = true;
            this.catXML.Location = new System.Drawing.Point(13, 17);
            this.catXML.Name = "catXML";
            this.catXML.Size = new System.Drawing.Size(44, 17);
            this.catXML.TabIndex = 10;
            this.catXML.Text = "XML";
            this.catXML.UseVisualStyleBackColor = true;
            // 
            // catIndex
            // 
            this.catIndex.AutoSize = true;
            this.catIndex.Checked = true;
            this.catIndex.CheckState = System.Windows.Forms.CheckState.Checked;
            this.catIndex.Location = new System.Drawing.Point(236, 70);
            this.catIndex.Name = "catIndex";
            this.catIndex.Size = new System.Drawing.Size(157, 17);
            this.catIndex.TabIndex = 12;
            this.catIndex.Text = "Dynamic Index (Javascript)";
            this.catIndex.UseVisualStyleBackColor = true;
            this.catIndex.CheckedChanged += new System.EventHandler(this.catIndex_CheckedChanged);
            // 
            // catRatings
            // 
            this.catRatings.AutoSize = true;
            this.catRatings.Location = new System.Drawing.Point(88, 239);
            this.catRatings.Name = "catRatings";
            this.catRatings.Size = new System.Drawing.Size(62, 17);
            this.catRatings.TabIndex = 14;
            this.catRatings.Text = "Ratings";
            // 
            // catShortInfo
            // 
            this.catShortInfo.AutoSize = true;
            this.catShortInfo.Checked = true;
            this.catShortInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.catShortInfo.Location = new System.Drawing.Point(19, 278);
            this.catShortInfo.Name = "catShortInfo";
            this.catShortInfo.Size = new System.Drawing.Size(139, 17);
            this.catShortInfo.TabIndex = 15;
            this.catShortInfo.Text = "Shorter Info Summaries";
            this.catShortInfo.UseVisualStyleBackColor = true;
            // 
            // catCopyImages
            // 
            this.catCopyImages.AutoSize = true;
            this.catCopyImages.Location = new System.Drawing.Point(236, 115);
            this.catCopyImages.Name = "catCopyImages";
            this.catCopyImages.Size = new System.Drawing.Size(173, 17);
            this.catCopyImages.TabIndex = 16;
            this.catCopyImages.Text = "Copy Images to Catalog folder";
            this.catCopyImages.UseVisualStyleBackColor = true;
            // 
            // catTitle
            // 
            this.catTitle.Location = new System.Drawing.Point(268, 135);
            this.catTitle.Name = "catTitle";
            this.catTitle.Size = new System.Drawing.Size(163, 21);
            this.catTitle.TabIndex = 17;
            this.catTitle.Text = "Music Catalog";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(233, 137);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Title:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.catXML);
            this.groupBox1.Controls.Add(this.catHTML);
            this.groupBox1.Location = new System.Drawing.Point(7, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(426, 45);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Format ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.DarkRed;
            this.label1.Location = new System.Drawing.Point(36, 316);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "NB. This may take some time";
            // 
            // catArtistImage
            // 
            this.catArtistImage.AutoSize = true;
            this.catArtistImage.Checked = true;
            this.catArtistImage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.catArtistImage.Location = new System.Drawing.Point(19, 169);
            this.catArtistImage.Name = "catArtistImage";
            this.catArtistImage.Size = new System.Drawing.Size(85, 17);
            this.catArtistImage.TabIndex = 21;
            this.catArtistImage.Text = "Artist Image";
            this.catArtistImage.UseVisualStyleBackColor = true;
            // 
            // catTrackNumbers
            // 
            this.catTrackNumbers.AutoSize = true;
            this.catTrackNumbers.Location = new System.Drawing.Point(88, 255);
            this.catTrackNumbers.Name = "catTrackNumbers";
            this.catTrackNumbers.Size = new System.Drawing.Size(97, 17);
            this.catTrackNumbers.TabIndex = 22;
            this.catTrackNumbers.Text = "Track Numbers";
            // 
            // catTrackLine
            // 
            this.catTrackLine.AutoSize = true;
            this.catTrackLine.Location = new System.Drawing.Point(236, 216);
            this.catTrackLine.Name = "catTrackLine";
            this.catTrackLine.Size = new System.Drawing.Size(116, 17);
            this.catTrackLine.TabIndex = 31;
            this.catTrackLine.Text = "One Track per Line";
            // 
            // genProgressLabel
            // 
            this.genProgressLabel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.genProgressLabel.AutoSize = true;
            this.genProgressLabel.Location = new System.Drawing.Point(17, 382);
            this.genProgressLabel.Name = "genProgressLabel";
            this.genProgressLabel.Size = new System.Drawing.Size(53, 13);
            this.genProgressLabel.TabIndex = 25;
            this.genProgressLabel.Text = "Progress:";
            this.genProgressLabel.Visible = false;
            // 
            // genProgressCancel
            // 
            this.genProgressCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.genProgressCancel.Location = new System.Drawing.Point(372, 377);
            this.genProgressCancel.Name = "genProgressCancel";
            this.genProgressCancel.Size = new System.Drawing.Size(60, 23);
            this.genProgressCancel.TabIndex = 26;
            this.genProgressCancel.Text = "Cancel";
            this.genProgressCancel.UseVisualStyleBackColor = true;
            this.genProgressCancel.Visible = false;
            this.genProgressCancel.MouseLeave += new System.EventHandler(this.genProgressCancel_MouseLeave);
            this.genProgressCancel.Click += new System.EventHandler(this.genProgressCancel_Click);
            this.genProgressCancel.MouseEnter += new System.EventHandler(this.genProgressCancel_MouseEnter);
            // 
            // catOptimise
            // 
            this.catOptimise.AutoSize = true;
            this.catOptimise.Checked = true;
            this.catOptimise.CheckState = System.Windows.Forms.CheckState.Checked;
            this.catOptimise.Location = new System.Drawing.Point(252, 86);
            this.catOptimise.Name = "catOptimise";
            this.catOptimise.Size = new System.Drawing.Size(140, 17);
            this.catOptimise.TabIndex = 27;
            this.catOptimise.Text = "Optimise for web (Ajax)";
            this.catOptimise.UseVisualStyleBackColor = true;
            this.catOptimise.CheckedChanged += new System.EventHandler(this.catOptimise_CheckedChanged);
            this.catOptimise.EnabledChanged += new System.EventHandler(this.catOptimise_EnabledChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(233, 166);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 28;
            this.label3.Text = "Theme:";
            // 
            // theme
            // 
            this.theme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.theme.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.theme.ForeColor = Color.Black;
            this.theme.FormattingEnabled = true;
            this.theme.Location = new System.Drawing.Point(282, 162);
            this.theme.Name = "theme";
            this.theme.Size = new System.Drawing.Size(149, 21);
            this.theme.TabIndex = 29;
            // 
            // labelWarning
            // 
            this.labelWarning.BackColor = Color.Transparent;
            this.labelWarning.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.labelWarning.ForeColor = Color.OrangeRed;
            this.labelWarning.Location = new System.Drawing.Point(279, 254);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(154, 91);
            this.labelWarning.TabIndex = 206;
            this.labelWarning.Text = "WARNING! \"Ajax\" fetches do not work on some browsers (eg." +
                " Chrome, Opera) when testing locally (for security reasons), but WILL work when" +
                " the catalog is web-deployed.";
            this.labelWarning.Visible = false;
            // 
            // catTitled
            // 
            this.catTitled.AutoSize = true;
            this.catTitled.Checked = true;
            this.catTitled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.catTitled.Location = new System.Drawing.Point(20, 91);
            this.catTitled.Name = "catTitled";
            this.catTitled.Size = new System.Drawing.Size(199, 17);
            this.catTitled.TabIndex = 1;
            this.catTitled.Text = "Only Titled Artists (not contributors)";
            this.catTitled.UseVisualStyleBackColor = true;
            // 
            // manageThemes
            // 
            this.manageThemes.Location = new System.Drawing.Point(371, 183);
            this.manageThemes.Name = "manageThemes";
            this.manageThemes.Size = new System.Drawing.Size(61, 23);
            this.manageThemes.TabIndex = 30;
            this.manageThemes.Text = "Manage Themes";
            this.manageThemes.UseVisualStyleBackColor = true;
            this.manageThemes.Click += new System.EventHandler(this.manageThemes_Click);
            // 
            // genProgress
            // 
            this.genProgress.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.genProgress.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.genProgress.DisplayText = "";
            this.genProgress.ForeColor = System.Drawing.Color.CadetBlue;
            this.genProgress.Location = new System.Drawing.Point(73, 379);
            this.genProgress.Name = "genProgress";
            this.genProgress.ShowValue = true;
            this.genProgress.Size = new System.Drawing.Size(294, 20);
            this.genProgress.TabIndex = 24;
            this.genProgress.Value = 25;
            this.genProgress.Visible = false;
            // 
            // CatalogOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(443, 407);
            this.Controls.Add(this.manageThemes);
            this.Controls.Add(this.catTitled);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.theme);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.catOptimise);
            this.Controls.Add(this.genProgressCancel);
            this.Controls.Add(this.genProgressLabel);
            this.Controls.Add(this.catTrackLine);
            this.Controls.Add(this.catTrackNumbers);
            this.Controls.Add(this.catArtistImage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.catTitle);
            this.Controls.Add(this.catCopyImages);
            this.Controls.Add(this.catShortInfo);
            this.Controls.Add(this.catRatings);
            this.Controls.Add(this.catIndex);
            this.Controls.Add(this.catRestricted);
            this.Controls.Add(this.catTracks);
            this.Controls.Add(this.catArtistInfo);
            this.Controls.Add(this.catOpen);
            this.Controls.Add(this.catCovers);
            this.Controls.Add(this.catAlbumInfo);
            this.Controls.Add(this.catGO);
            this.Controls.Add(this.catLookup);
            this.Controls.Add(this.catFull);
            this.Controls.Add(this.genProgress);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CatalogOptions";
            this.Text = "Catalog Options";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CatalogOptions_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #region Component Designer generated code
        /// <summary>
        /// Container for owned components. Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components;
        private CheckBox catFull;
        private CheckBox catLookup;
        private Button catGO;
        private CheckBox catAlbumInfo;
        private CheckBox catCovers;
        private CheckBox catOpen;
        private CheckBox catArtistInfo;
        private CheckBox catTracks;
        private CheckBox catRestricted;
        /// <summary>
        /// Both format buttons sit inside groupBox1, so checking one of them unchecks the other.
        /// </summary>
        private RadioButton catHTML;
        private RadioButton catXML;
        private CheckBox catIndex;
        private CheckBox catRatings;
        private CheckBox catShortInfo;
        private CheckBox catCopyImages;
        private TextBox catTitle;
        private Label label2;
        private GroupBox groupBox1;
        private Label label1;
        private CheckBox catArtistImage;
        private CheckBox catTrackNumbers;
        private CheckBox catTrackLine;
        
        /// <summary>
        /// Progress bar for a run. The progress handler sets its Value and DisplayText, and
        /// catGO_Click resets it to 0 before each run.
        /// </summary>
        private CustomControlLibrary.ProgressPanel genProgress; 
        private Label genProgressLabel;
        private Button genProgressCancel;
        private CheckBox catOptimise;
        private Label label3;
        /// <summary>
        /// Because the combo box is a DropDownList, the user can pick only names added by
        /// GetThemes.
        /// </summary>
        private ComboBox theme;
        private Label labelWarning;
        private CheckBox catTitled;
        private Button manageThemes;
        #endregion

        /// <summary>
        /// Public constructor
        /// </summary>
        public CatalogOptions(MP3db.HTMLGenerator _hgen, string _filter, System.Collections.BitArray _tags, int _rating)
        {
            // The controls must exist before GetThemes and LoadSettings touch them.
            InitializeComponent();
            // The theme list is filled before the settings load, so the saved theme name has an
            // item to match in the drop-down list.
            GetThemes();
            // Setting Checked raises CheckedChanged only when the value actually changes. For
            // example, a saved Tracks value of False disables Ratings, Track Numbers and One Track
            // per Line, while a saved True leaves their designer state as it is.
            LoadSettings();


            // In classical mode, 'Artist' in these captions becomes 'Composer'.
            if (MP3db.MyMusic.Mode == MP3db.MyMusic.eMusicMode.Classical)
            {
                // The suffix is added to the caption that InitializeComponent set.
                this.Text += " -- Classical Mode";
                catArtistImage.Text = catArtistImage.Text.Replace("Artist", "Composer");
                catArtistInfo.Text = catArtistInfo.Text.Replace("Artist", "Composer");
            }

            // These are stored after LoadSettings, which does not use them.
            hgen = _hgen;
            filter = _filter;                   // Existing filter
            tags = _tags;                       // Existing tags
            rating = _rating;                   // Existing rating

            // Restricted option redundent if no filter or tags or ratings?
            if ((string.IsNullOrEmpty(filter)) && (MP3db.HTMLGenerator.TagsAreAllOff(_tags)) && (_rating == 0))
            {
                // No filter or tags, disable filter option
                catRestricted.Enabled = false;
            }

            // Tags
            if (!MP3db.MyMusic.UseTags)
            {
                // This runs after the Restricted check, so tags still count toward enabling that
                // option even when tags are switched off.
                tags = null;
            }

            // Ratings
            if (!MP3db.MyMusic.UseRatings)
            {
                // With ratings off, catGO_Click passes 0 for the rating even when Restricted
                // applies.
                rating = 0;
            }
            
        }


        /// <summary>
        /// Fill the theme list with the available catalog themes
        /// </summary>
        private void GetThemes()
        {
            // This instance is only used to read the list of theme names.
            GenerateCatalog cat = new GenerateCatalog("muso", false, false, false);
            // Theme names are added in the order the generator returns them.
            foreach (string s in cat.GetThemes())
            {
                theme.Items.Add(s);
            }
        }


 

        /// <summary>
        /// catGO click
        /// </summary>
        private void catGO_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the whole run, because WriteXml does not return until the
            // catalog is finished, cancelled or has failed.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Clear the progress
                genProgress.Value = 0;
                // Showing these controls hides nothing else except Generate. They share the bottom
                // row of the form.
                genProgress.Visible = true;
                genProgressLabel.Visible = true;
                genProgressCancel.Visible = true;
                // Generate is hidden while the run is going. The progress handler pumps messages,
                // so a second click could otherwise start a nested run.
                catGO.Visible = false;

                // The current filter, tags and rating are passed on only if Restricted is both
                // ticked and enabled. Otherwise empty values are passed, which means no
                // restriction.
                String ofilter = (catRestricted.Checked && catRestricted.Enabled ? filter : "");
                // For example, with no filter, all tags off and rating 0, Restricted is disabled
                // by the constructor, so "", null and 0 are passed even if the box is ticked.
                BitArray otags = (catRestricted.Checked && catRestricted.Enabled ? tags : null);
                int orating = (catRestricted.Checked && catRestricted.Enabled ? rating : 0);

                // Event handler
                hgen.CatalogPercentCompleted += new CatalogPercentCompletedHandler(hgen_CatalogPercentCompleted);

                // Write and create the catalog
                hgen.WriteXml(catHTML.Checked, ofilter, otags, orating, catTracks.Checked, catLookup.Checked, 
                  catFull.Checked, catTitled.Checked, catAlbumInfo.Checked, catCovers.Checked, catOpen.Checked,
                  catArtistInfo.Checked, catArtistImage.Checked, catIndex.Checked, catRatings.Checked, 
                  catTrackNumbers.Checked, catTrackLine.Checked, catShortInfo.Checked, catCopyImages.Checked,
                  catOptimise.Checked, catTitle.Text, theme.Text);

                // Closing raises FormClosing, which saves the settings. This is reached only when
                // WriteXml returns without an exception.
                this.Close();
            }
            catch(Exception ex)
            {
                // An exception whose message is exactly "Aborted" is dropped without a message
                // box. Any other failure is shown and logged, and the dialog stays open.
                if (ex.Message != @"Aborted")
                {
                    // The user sees only the message. The stack trace goes to the debug log.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    CustomFunctions.LogDebug.WriteLine(ex.Message);
                    CustomFunctions.LogDebug.WriteLine(ex.StackTrace);
                }
            }
            finally
            {
                // The handler goes with the run, so the long-lived generator keeps none of this
                // dialog's after it closes. This restores the controls on success, on abort and on error.
                hgen.CatalogPercentCompleted -= new CatalogPercentCompletedHandler(hgen_CatalogPercentCompleted);
                // This hides the progress row again and brings back Generate for another run.
                genProgress.Visible = false;
                genProgressLabel.Visible = false;
                genProgressCancel.Visible = false;
                catGO.Visible = true;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Generate catalog progress event handler
        /// </summary>
        void hgen_CatalogPercentCompleted(object sender, ProgressEventArgs e)
        {
            // ProgressPanel
            genProgress.DisplayText = e.statusMsg;
            // e.percentComplete is shown as the bar's value, and the bar also displays the number
            // because ShowValue is true.
            genProgress.Value = e.percentComplete;
            // The bar is repainted at once, because the message loop is blocked inside WriteXml.
            genProgress.Refresh();

            // Refresh form
            this.Refresh();
            // DoEvents lets clicks be handled during the run, which is how a click on Cancel
            // reaches its handler. It also lets the form repaint.
            Application.DoEvents();
        }

        /// <summary>
        /// on close, save settings
        /// </summary>
        private void CatalogOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The choices are saved however the form closes, so a run is not needed to remember
            // them.
            SaveSettings();
        }


        /// <summary>
        /// Load settings
        /// </summary>
        private void LoadSettings()
        {
            // An empty, short or malformed string throws partway through. Fields read before the
            // failure keep their saved values, and the rest keep the designer defaults. The theme
            // falls back to "Vanilla" unless field 19 was read.
            try
            {
                // Default theme
                theme.Text = "Vanilla";

                // Get packed settings string
                string settingString = Properties.Settings.Default.catalogSettings;

                // Restore settings
                string[] setting = settingString.Split('|');
                // Each index must match its position in SaveSettings. The slot at 5 is kept empty
                // so that later fields do not shift.
                // without a saved format the web page (the designer's choice) stays
                catHTML.Checked = (setting[0] != "XML");
                // Any value other than "XML", including a missing or empty field, leaves the web
                // page format selected.
                catXML.Checked = (setting[0] == "XML");
                // Boolean.Parse accepts the "True" and "False" strings that SaveSettings writes
                // with ToString. It throws on anything else, and that ends the restore at this
                // field.
                catAlbumInfo.Checked = Boolean.Parse(setting[1]);
                catArtistInfo.Checked = Boolean.Parse(setting[2]);
                catCopyImages.Checked = Boolean.Parse(setting[3]);
                catCovers.Checked = Boolean.Parse(setting[4]);
                // setting[5] not used
                catFull.Checked = Boolean.Parse(setting[6]);
                catIndex.Checked = Boolean.Parse(setting[7]);
                catLookup.Checked = Boolean.Parse(setting[8]);
                catOpen.Checked = Boolean.Parse(setting[9]);
                catRatings.Checked = Boolean.Parse(setting[10]);
                catRestricted.Checked = Boolean.Parse(setting[11]);
                catShortInfo.Checked = Boolean.Parse(setting[12]);
                // The title is stored as raw text between separators.
                catTitle.Text = setting[13];
                catTracks.Checked = Boolean.Parse(setting[14]);
                catArtistImage.Checked = Boolean.Parse(setting[15]);
                catTrackNumbers.Checked = Boolean.Parse(setting[16]);
                catTrackLine.Checked = Boolean.Parse(setting[17]);
                catOptimise.Checked = Boolean.Parse(setting[18]);
                // This runs after GetThemes has filled the list, so the saved name can match an
                // item.
                theme.Text = setting[19];
                // Field 20 is last. A string saved with only 20 fields throws here, after every
                // other field has been restored.
                catTitled.Checked = Boolean.Parse(setting[20]);
            }
            catch
            {
                // Unpacking failed, use defaults
            }

            // Show or hide the Ajax warning
            updateWarning();
        }


        /// <summary>
        /// Save settings
        /// </summary>
        private void SaveSettings()
        {
            // Pack all settings in a string
            string settingString = String.Concat(
                (catHTML.Checked ? "HTML" : "XML"), "|",
                catAlbumInfo.Checked.ToString(), "|",
                catArtistInfo.Checked.ToString(), "|",
                catCopyImages.Checked.ToString(), "|",
                catCovers.Checked.ToString(), "|",
                "|",      // setting[5] not used
                catFull.Checked.ToString(), "|",
                catIndex.Checked.ToString(), "|",
                catLookup.Checked.ToString(), "|",
                catOpen.Checked.ToString(), "|",
                catRatings.Checked.ToString(), "|",
                catRestricted.Checked.ToString(), "|",
                catShortInfo.Checked.ToString(), "|",
                catTitle.Text, "|",
                catTracks.Checked.ToString(), "|",
                catArtistImage.Checked.ToString(), "|",
                catTrackNumbers.Checked.ToString(), "|",
                catTrackLine.Checked.ToString(), "|",
                catOptimise.Checked.ToString(), "|",
                theme.Text, "|",
                catTitled.Checked.ToString());

            // Save settings
            Properties.Settings.Default.catalogSettings = settingString;
            // Settings are saved on every close, including a cancelled close or a close after a
            // failed run.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Tracks checked or unchecked
        /// </summary>
        private void catTracks_CheckedChanged(object sender, EventArgs e)
        {
            // Sub-controls
            catTrackNumbers.Enabled = catTracks.Checked;
            // These options only apply when tracks are listed.
            catRatings.Enabled = catTracks.Checked;
            // Unticking Tracks disables these options but keeps their ticks, and WriteXml still
            // receives their Checked values.
            catTrackLine.Enabled = catTracks.Checked;
        }

        /// <summary>
        /// catIndex checkedChanged
        /// </summary>
        private void catIndex_CheckedChanged(object sender, EventArgs e)
        {
            // Changing Enabled raises EnabledChanged, which updates the Ajax warning.
            catOptimise.Enabled = catIndex.Checked;
        }

        /// <summary>
        /// Cancel click
        /// </summary>
        private void genProgressCancel_Click(object sender, EventArgs e)
        {
            // This only sets a flag. The generator checks it during the run.
            hgen.CatalogGenerationCancel = true;
        }


        /// <summary>
        /// cnacel mouse enter
        /// </summary>
        private void genProgressCancel_MouseEnter(object sender, EventArgs e)
        {
            // This changes the cursor only while the pointer is over Cancel during a run.
            Cursor.Current = Cursors.Hand;
        }

        /// <summary>
        /// cnacel mouse leave
        /// </summary>
        private void genProgressCancel_MouseLeave(object sender, EventArgs e)
        {
            // This goes back to the wait cursor and not the default one, because the pointer only
            // leaves Cancel while a run is in progress.
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// Update catalog warning
        /// </summary>
        private void updateWarning()
        {
            // The warning appears only when the Ajax option is in effect and the catalog opens
            // automatically, because that is when it would be viewed locally.
            labelWarning.Visible = (catOptimise.Checked && catOptimise.Enabled && catOpen.Checked);
        }

        /// <summary>
        /// Auto open checkbox
        /// </summary>
        private void catOpen_CheckedChanged(object sender, EventArgs e)
        {
            // The warning depends on Auto-Open, Optimise's tick and Optimise's enabled state. Each
            // of these has a handler here that re-evaluates it.
            updateWarning();
        }

        /// <summary>
        /// Optimise checkbox
        /// </summary>
        private void catOptimise_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking or unticking Optimise re-evaluates the warning.
            updateWarning();
        }

        /// <summary>
        /// Enabled checkbox
        /// </summary>
        private void catOptimise_EnabledChanged(object sender, EventArgs e)
        {
            // This handler is raised when catIndex_CheckedChanged enables or disables Optimise.
            updateWarning();
        }

        /// <summary>
        /// After a confirmation prompt, opens the catalog themes folder in the shell.
        /// </summary>
        private void manageThemes_Click(object sender, EventArgs e)
        {
            // catalaog themes folder
            GenerateCatalog cat = new GenerateCatalog("muso", false, false, false);
            


            // Only OK continues. Cancel, or closing the box, returns without opening anything.
            DialogResult dr = MessageBox.Show("You will be taken to the catalog themes folder.\n"
                + "\n"
                + "If you change any standard themes they may be overwritten by a subsequent upgrade,"
                + " we recommend taking a copy of standard themes as a starting point for new themes.",
                "Manage Catalog Themes", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

            // Process.Start on a folder path opens it in the system's file browser.
            if (dr == DialogResult.OK)
            {
                // View themes
                DirectoryInfo di = new DirectoryInfo(cat.CatalagFolder);
                // The themes folder sits next to the catalog folder. For example, if CatalagFolder
                // is C:\Data\catalog, the folder opened is C:\Data\catalog_themes.
                Process.Start(Path.Combine(di.Parent.FullName, @"catalog_themes"));
            }
        }

    }
}
