namespace AlbumBrowser
{
    partial class BrowserForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem libraryMenu;
        private System.Windows.Forms.ToolStripMenuItem scanFoldersItem;
        private System.Windows.Forms.ToolStripMenuItem scanFolderItem;
        private System.Windows.Forms.ToolStripMenuItem importItunesItem;
        private System.Windows.Forms.ToolStripSeparator librarySeparator1;
        private System.Windows.Forms.ToolStripMenuItem exportItunesItem;
        private System.Windows.Forms.ToolStripMenuItem exportSqueezeItem;
        private System.Windows.Forms.ToolStripSeparator librarySeparator2;
        private System.Windows.Forms.ToolStripMenuItem statisticsItem;
        private System.Windows.Forms.ToolStripSeparator librarySeparator3;
        private System.Windows.Forms.ToolStripMenuItem exitItem;
        private System.Windows.Forms.ToolStripMenuItem toolsMenu;
        private System.Windows.Forms.ToolStripMenuItem playerMenu;
        private System.Windows.Forms.ToolStripMenuItem helpMenu;
        private System.Windows.Forms.ToolStripMenuItem buyLicenceItem;
        private System.Windows.Forms.ToolStripMenuItem enterLicenceItem;
        private System.Windows.Forms.ToolStrip viewStrip;
        private System.Windows.Forms.ToolStripButton homeButton;
        private System.Windows.Forms.ToolStripLabel groupByLabel;
        private System.Windows.Forms.ToolStripComboBox groupByBox;
        private System.Windows.Forms.ToolStripLabel groupSortLabel;
        private System.Windows.Forms.ToolStripComboBox groupSortBox;
        private System.Windows.Forms.ToolStripLabel albumSortLabel;
        private System.Windows.Forms.ToolStripComboBox albumSortBox;
        private System.Windows.Forms.ToolStripComboBox ratingBox;
        private System.Windows.Forms.ToolStripButton fullAlbumsButton;
        private System.Windows.Forms.ToolStripButton tagsButton;
        private System.Windows.Forms.ToolStripLabel filterLabel;
        private System.Windows.Forms.ToolStripTextBox filterBox;
        private System.Windows.Forms.ToolStrip tagStrip;
        private System.Windows.Forms.SplitContainer split;
        private System.Windows.Forms.TreeView hierarchyTree;
        private System.Windows.Forms.WebBrowser browser;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripProgressBar progressBar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && queue != null)
            {
                // the queue's thread ends with it
                queue.Dispose();
                queue = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            menu = new System.Windows.Forms.MenuStrip();
            libraryMenu = new System.Windows.Forms.ToolStripMenuItem();
            scanFoldersItem = new System.Windows.Forms.ToolStripMenuItem();
            scanFolderItem = new System.Windows.Forms.ToolStripMenuItem();
            importItunesItem = new System.Windows.Forms.ToolStripMenuItem();
            librarySeparator1 = new System.Windows.Forms.ToolStripSeparator();
            exportItunesItem = new System.Windows.Forms.ToolStripMenuItem();
            exportSqueezeItem = new System.Windows.Forms.ToolStripMenuItem();
            librarySeparator2 = new System.Windows.Forms.ToolStripSeparator();
            statisticsItem = new System.Windows.Forms.ToolStripMenuItem();
            librarySeparator3 = new System.Windows.Forms.ToolStripSeparator();
            exitItem = new System.Windows.Forms.ToolStripMenuItem();
            toolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            playerMenu = new System.Windows.Forms.ToolStripMenuItem();
            helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            buyLicenceItem = new System.Windows.Forms.ToolStripMenuItem();
            enterLicenceItem = new System.Windows.Forms.ToolStripMenuItem();
            viewStrip = new System.Windows.Forms.ToolStrip();
            homeButton = new System.Windows.Forms.ToolStripButton();
            groupByLabel = new System.Windows.Forms.ToolStripLabel();
            groupByBox = new System.Windows.Forms.ToolStripComboBox();
            groupSortLabel = new System.Windows.Forms.ToolStripLabel();
            groupSortBox = new System.Windows.Forms.ToolStripComboBox();
            albumSortLabel = new System.Windows.Forms.ToolStripLabel();
            albumSortBox = new System.Windows.Forms.ToolStripComboBox();
            ratingBox = new System.Windows.Forms.ToolStripComboBox();
            fullAlbumsButton = new System.Windows.Forms.ToolStripButton();
            tagsButton = new System.Windows.Forms.ToolStripButton();
            filterLabel = new System.Windows.Forms.ToolStripLabel();
            filterBox = new System.Windows.Forms.ToolStripTextBox();
            tagStrip = new System.Windows.Forms.ToolStrip();
            split = new System.Windows.Forms.SplitContainer();
            hierarchyTree = new System.Windows.Forms.TreeView();
            browser = new System.Windows.Forms.WebBrowser();
            statusStrip = new System.Windows.Forms.StatusStrip();
            statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            progressBar = new System.Windows.Forms.ToolStripProgressBar();
            menu.SuspendLayout();
            viewStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)split).BeginInit();
            split.Panel1.SuspendLayout();
            split.Panel2.SuspendLayout();
            split.SuspendLayout();
            statusStrip.SuspendLayout();
            SuspendLayout();
            // 
            // menu
            // 
            menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { libraryMenu, toolsMenu, playerMenu, helpMenu });
            menu.Location = new System.Drawing.Point(0, 0);
            menu.Name = "menu";
            menu.Size = new System.Drawing.Size(1000, 24);
            menu.TabIndex = 0;
            // 
            // libraryMenu
            // 
            libraryMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { scanFoldersItem, scanFolderItem, importItunesItem, librarySeparator1, exportItunesItem, exportSqueezeItem, librarySeparator2, statisticsItem, librarySeparator3, exitItem });
            libraryMenu.Name = "libraryMenu";
            libraryMenu.Text = "&Library";
            // 
            // scanFoldersItem
            // 
            scanFoldersItem.Name = "scanFoldersItem";
            scanFoldersItem.Text = "&Scan Music Folders";
            scanFoldersItem.Click += scanFoldersItem_Click;
            // 
            // scanFolderItem
            // 
            scanFolderItem.Name = "scanFolderItem";
            scanFolderItem.Text = "Scan a &Folder...";
            scanFolderItem.Click += scanFolderItem_Click;
            // 
            // importItunesItem
            // 
            importItunesItem.Name = "importItunesItem";
            importItunesItem.Text = "Import &iTunes Library...";
            importItunesItem.Click += importItunesItem_Click;
            // 
            // exportItunesItem
            // 
            exportItunesItem.Name = "exportItunesItem";
            exportItunesItem.Text = "Export Playlists to iTunes";
            exportItunesItem.Click += exportItunesItem_Click;
            // 
            // exportSqueezeItem
            // 
            exportSqueezeItem.Name = "exportSqueezeItem";
            exportSqueezeItem.Text = "Export Playlists to SqueezeCenter";
            exportSqueezeItem.Click += exportSqueezeItem_Click;
            // 
            // statisticsItem
            // 
            statisticsItem.Name = "statisticsItem";
            statisticsItem.Text = "S&tatistics";
            statisticsItem.Click += statisticsItem_Click;
            // 
            // exitItem
            // 
            exitItem.Name = "exitItem";
            exitItem.Text = "E&xit";
            exitItem.Click += exitItem_Click;
            // 
            // toolsMenu
            // 
            toolsMenu.Name = "toolsMenu";
            toolsMenu.Text = "&Tools";
            // 
            // playerMenu
            // 
            playerMenu.Name = "playerMenu";
            playerMenu.Text = "&Player";
            // 
            // helpMenu
            // 
            helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { buyLicenceItem, enterLicenceItem });
            helpMenu.Name = "helpMenu";
            helpMenu.Text = "&Help";
            // 
            // buyLicenceItem
            // 
            buyLicenceItem.Name = "buyLicenceItem";
            buyLicenceItem.Text = "&Buy a Licence";
            buyLicenceItem.Click += buyLicenceItem_Click;
            // 
            // enterLicenceItem
            // 
            enterLicenceItem.Name = "enterLicenceItem";
            enterLicenceItem.Text = "&Enter Licence Key...";
            enterLicenceItem.Click += enterLicenceItem_Click;
            // 
            // viewStrip
            // 
            viewStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { homeButton, groupByLabel, groupByBox, groupSortLabel, groupSortBox, albumSortLabel, albumSortBox, ratingBox, fullAlbumsButton, tagsButton, filterLabel, filterBox });
            viewStrip.Location = new System.Drawing.Point(0, 24);
            viewStrip.Name = "viewStrip";
            viewStrip.Size = new System.Drawing.Size(1000, 25);
            viewStrip.TabIndex = 1;
            // 
            // homeButton
            // 
            homeButton.Name = "homeButton";
            homeButton.Text = "Albums";
            homeButton.ToolTipText = "Back to the album list";
            homeButton.Click += homeButton_Click;
            // 
            // groupByLabel
            // 
            groupByLabel.Name = "groupByLabel";
            groupByLabel.Text = "Group:";
            // 
            // groupByBox
            // 
            groupByBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            groupByBox.Name = "groupByBox";
            groupByBox.Size = new System.Drawing.Size(110, 25);
            groupByBox.SelectedIndexChanged += groupByBox_SelectedIndexChanged;
            // 
            // groupSortLabel
            // 
            groupSortLabel.Name = "groupSortLabel";
            groupSortLabel.Text = "Groups by:";
            // 
            // groupSortBox
            // 
            groupSortBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            groupSortBox.Name = "groupSortBox";
            groupSortBox.Size = new System.Drawing.Size(110, 25);
            groupSortBox.SelectedIndexChanged += groupSortBox_SelectedIndexChanged;
            // 
            // albumSortLabel
            // 
            albumSortLabel.Name = "albumSortLabel";
            albumSortLabel.Text = "Albums by:";
            // 
            // albumSortBox
            // 
            albumSortBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            albumSortBox.Name = "albumSortBox";
            albumSortBox.Size = new System.Drawing.Size(90, 25);
            albumSortBox.SelectedIndexChanged += albumSortBox_SelectedIndexChanged;
            // 
            // ratingBox
            // 
            ratingBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ratingBox.Name = "ratingBox";
            ratingBox.Size = new System.Drawing.Size(90, 25);
            ratingBox.ToolTipText = "Minimum rating";
            ratingBox.SelectedIndexChanged += ratingBox_SelectedIndexChanged;
            // 
            // fullAlbumsButton
            // 
            fullAlbumsButton.CheckOnClick = true;
            fullAlbumsButton.Name = "fullAlbumsButton";
            fullAlbumsButton.Text = "Full Albums";
            fullAlbumsButton.ToolTipText = "Full albums only";
            fullAlbumsButton.CheckedChanged += fullAlbumsButton_CheckedChanged;
            // 
            // tagsButton
            // 
            tagsButton.Name = "tagsButton";
            tagsButton.Text = "Tags";
            tagsButton.ToolTipText = "Show/hide the tags to filter by";
            tagsButton.Click += tagsButton_Click;
            // 
            // filterLabel
            // 
            filterLabel.Name = "filterLabel";
            filterLabel.Text = "Filter:";
            // 
            // filterBox
            // 
            filterBox.Name = "filterBox";
            filterBox.Size = new System.Drawing.Size(150, 25);
            filterBox.ToolTipText = "Filter text (Enter to apply)";
            filterBox.KeyDown += filterBox_KeyDown;
            // 
            // tagStrip
            // 
            tagStrip.Location = new System.Drawing.Point(0, 49);
            tagStrip.Name = "tagStrip";
            tagStrip.Size = new System.Drawing.Size(1000, 25);
            tagStrip.TabIndex = 2;
            tagStrip.Visible = false;
            // 
            // split
            // 
            split.Dock = System.Windows.Forms.DockStyle.Fill;
            split.Location = new System.Drawing.Point(0, 49);
            split.Name = "split";
            split.Panel1.Controls.Add(hierarchyTree);
            split.Panel1Collapsed = true;
            split.Panel2.Controls.Add(browser);
            split.Size = new System.Drawing.Size(1000, 629);
            split.SplitterDistance = 245;
            split.TabIndex = 3;
            // 
            // hierarchyTree
            // 
            hierarchyTree.Dock = System.Windows.Forms.DockStyle.Fill;
            hierarchyTree.HideSelection = false;
            hierarchyTree.Name = "hierarchyTree";
            hierarchyTree.TabIndex = 0;
            hierarchyTree.AfterSelect += hierarchyTree_AfterSelect;
            // 
            // browser
            // 
            browser.Dock = System.Windows.Forms.DockStyle.Fill;
            browser.IsWebBrowserContextMenuEnabled = false;
            browser.Name = "browser";
            browser.ScriptErrorsSuppressed = true;
            browser.TabIndex = 0;
            // 
            // statusStrip
            // 
            statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { statusLabel, progressBar });
            statusStrip.Location = new System.Drawing.Point(0, 678);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new System.Drawing.Size(1000, 22);
            statusStrip.TabIndex = 4;
            // 
            // statusLabel
            // 
            statusLabel.Name = "statusLabel";
            statusLabel.Spring = true;
            statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(150, 16);
            // 
            // BrowserForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1000, 700);
            Controls.Add(split);
            Controls.Add(tagStrip);
            Controls.Add(viewStrip);
            Controls.Add(statusStrip);
            Controls.Add(menu);
            MainMenuStrip = menu;
            Name = "BrowserForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "muso";
            FormClosing += BrowserForm_FormClosing;
            menu.ResumeLayout(false);
            menu.PerformLayout();
            viewStrip.ResumeLayout(false);
            viewStrip.PerformLayout();
            split.Panel1.ResumeLayout(false);
            split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)split).EndInit();
            split.ResumeLayout(false);
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
