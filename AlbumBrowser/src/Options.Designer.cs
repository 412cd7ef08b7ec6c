namespace AlbumBrowser {
    public partial class Options : System.Windows.Forms.Form {
        private void InitializeComponentPart3() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Options));
            this.tagsPanel.Controls.Add(this.tag34label);
            this.tagsPanel.Controls.Add(this.tag18);
            this.tagsPanel.Controls.Add(this.tag34);
            this.tagsPanel.Controls.Add(this.tag18label);
            this.tagsPanel.Controls.Add(this.tag33label);
            this.tagsPanel.Controls.Add(this.tag19);
            this.tagsPanel.Controls.Add(this.tag33);
            this.tagsPanel.Controls.Add(this.tag19label);
            this.tagsPanel.Controls.Add(this.tag32label);
            this.tagsPanel.Controls.Add(this.tag20);
            this.tagsPanel.Controls.Add(this.tag32);
            this.tagsPanel.Controls.Add(this.tag20label);
            this.tagsPanel.Controls.Add(this.tag31label);
            this.tagsPanel.Controls.Add(this.tag21);
            this.tagsPanel.Controls.Add(this.tag31);
            this.tagsPanel.Controls.Add(this.tag21label);
            this.tagsPanel.Controls.Add(this.tag30label);
            this.tagsPanel.Controls.Add(this.tag22);
            this.tagsPanel.Controls.Add(this.tag30);
            this.tagsPanel.Controls.Add(this.tag22label);
            this.tagsPanel.Controls.Add(this.tag29label);
            this.tagsPanel.Controls.Add(this.tag23);
            this.tagsPanel.Controls.Add(this.tag29);
            this.tagsPanel.Controls.Add(this.tag23label);
            this.tagsPanel.Controls.Add(this.tag28label);
            this.tagsPanel.Controls.Add(this.tag24);
            this.tagsPanel.Controls.Add(this.tag28);
            this.tagsPanel.Controls.Add(this.tag24label);
            this.tagsPanel.Controls.Add(this.tag27label);
            this.tagsPanel.Controls.Add(this.tag25);
            this.tagsPanel.Controls.Add(this.tag27);
            this.tagsPanel.Controls.Add(this.tag25label);
            this.tagsPanel.Controls.Add(this.tag26label);
            this.tagsPanel.Controls.Add(this.tag26);
            this.tagsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tagsPanel.Location = new System.Drawing.Point(0, 0);
            this.tagsPanel.Name = "tagsPanel";
            this.tagsPanel.Size = new System.Drawing.Size(779, 577);
            this.tagsPanel.TabIndex = 209;
            // 
            // Moods
            // 
            this.Moods.AutoSize = true;
            this.Moods.BackColor = System.Drawing.Color.Transparent;
            this.Moods.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Moods.ForeColor = System.Drawing.Color.CadetBlue;
            this.Moods.Location = new System.Drawing.Point(3, 10);
            this.Moods.Name = "Moods";
            this.Moods.Size = new System.Drawing.Size(57, 13);
            this.Moods.TabIndex = 72;
            this.Moods.Text = "Category";
            // 
            // label29
            // 
            this.label29.BackColor = System.Drawing.Color.Transparent;
            this.label29.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.ForeColor = System.Drawing.Color.CadetBlue;
            this.label29.Location = new System.Drawing.Point(15, 375);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(744, 55);
            this.label29.TabIndex = 208;
            this.label29.Text = resources.GetString("label29.Text");
            // 
            // tag1
            // 
            this.tag1.AllowDrop = true;
            this.tag1.BackColor = System.Drawing.Color.Transparent;
            this.tag1.Checked = true;
            this.tag1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag1.ContextMenuStrip = this.tagMenu;
            this.tag1.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag1.Image = ((System.Drawing.Image)(resources.GetObject("tag1.Image")));
            this.tag1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag1.Location = new System.Drawing.Point(15, 27);
            this.tag1.Name = "tag1";
            this.tag1.Size = new System.Drawing.Size(41, 26);
            this.tag1.TabIndex = 107;
            this.tag1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag1.UseVisualStyleBackColor = false;
            this.tag1.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag1.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag1.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tagMenu
            // 
            this.tagMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetImageToolStripMenuItem,
            this.clearAllToolStripMenuItem});
            this.tagMenu.Name = "tagMenu";
            this.tagMenu.Size = new System.Drawing.Size(139, 48);
            // 
            // resetImageToolStripMenuItem
            // 
            this.resetImageToolStripMenuItem.Name = "resetImageToolStripMenuItem";
            this.resetImageToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.resetImageToolStripMenuItem.Text = "Reset Image";
            this.resetImageToolStripMenuItem.Click += new System.EventHandler(this.resetImageToolStripMenuItem_Click);
            // 
            // clearAllToolStripMenuItem
            // 
            this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
            this.clearAllToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.clearAllToolStripMenuItem.Text = "Clear All";
            this.clearAllToolStripMenuItem.ToolTipText = "Clear This Tag on All Tracks/Albums";
            this.clearAllToolStripMenuItem.Click += new System.EventHandler(this.clearAllToolStripMenuItem_Click);
            // 
            // cat3
            // 
            this.cat3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cat3.Location = new System.Drawing.Point(557, 7);
            this.cat3.Name = "cat3";
            this.cat3.Size = new System.Drawing.Size(100, 20);
            this.cat3.TabIndex = 207;
            this.cat3.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag2
            // 
            this.tag2.AllowDrop = true;
            this.tag2.BackColor = System.Drawing.Color.Transparent;
            this.tag2.Checked = true;
            this.tag2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag2.ContextMenuStrip = this.tagMenu;
            this.tag2.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag2.Image = ((System.Drawing.Image)(resources.GetObject("tag2.Image")));
            this.tag2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag2.Location = new System.Drawing.Point(15, 48);
            this.tag2.Name = "tag2";
            this.tag2.Size = new System.Drawing.Size(41, 26);
            this.tag2.TabIndex = 109;
            this.tag2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag2.UseVisualStyleBackColor = false;
            this.tag2.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag2.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag2.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // cat2
            // 
            this.cat2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cat2.Location = new System.Drawing.Point(311, 7);
            this.cat2.Name = "cat2";
            this.cat2.Size = new System.Drawing.Size(100, 20);
            this.cat2.TabIndex = 206;
            this.cat2.TextChanged += new System.EventHandler(this.cat2_TextChanged);
            this.cat2.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag3
            // 
            this.tag3.AllowDrop = true;
            this.tag3.BackColor = System.Drawing.Color.Transparent;
            this.tag3.Checked = true;
            this.tag3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag3.ContextMenuStrip = this.tagMenu;
            this.tag3.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag3.Image = ((System.Drawing.Image)(resources.GetObject("tag3.Image")));
            this.tag3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag3.Location = new System.Drawing.Point(15, 69);
            this.tag3.Name = "tag3";
            this.tag3.Size = new System.Drawing.Size(41, 26);
            this.tag3.TabIndex = 111;
            this.tag3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag3.UseVisualStyleBackColor = false;
            this.tag3.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag3.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag3.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // cat1
            // 
            this.cat1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cat1.Location = new System.Drawing.Point(61, 7);
            this.cat1.Name = "cat1";
            this.cat1.Size = new System.Drawing.Size(100, 20);
            this.cat1.TabIndex = 205;
            this.cat1.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag4
            // 
            this.tag4.AllowDrop = true;
            this.tag4.BackColor = System.Drawing.Color.Transparent;
            this.tag4.Checked = true;
            this.tag4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag4.ContextMenuStrip = this.tagMenu;
            this.tag4.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag4.Image = ((System.Drawing.Image)(resources.GetObject("tag4.Image")));
            this.tag4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag4.Location = new System.Drawing.Point(15, 90);
            this.tag4.Name = "tag4";
            this.tag4.Size = new System.Drawing.Size(41, 26);
            this.tag4.TabIndex = 113;
            this.tag4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag4.UseVisualStyleBackColor = false;
            this.tag4.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag4.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag4.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.CadetBlue;
            this.label17.Location = new System.Drawing.Point(499, 10);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(57, 13);
            this.label17.TabIndex = 204;
            this.label17.Text = "Category";
            // 
            // tag5
            // 
            this.tag5.AllowDrop = true;
            this.tag5.BackColor = System.Drawing.Color.Transparent;
            this.tag5.Checked = true;
            this.tag5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag5.ContextMenuStrip = this.tagMenu;
            this.tag5.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag5.Image = ((System.Drawing.Image)(resources.GetObject("tag5.Image")));
            this.tag5.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag5.Location = new System.Drawing.Point(15, 111);
            this.tag5.Name = "tag5";
            this.tag5.Size = new System.Drawing.Size(41, 26);
            this.tag5.TabIndex = 115;
            this.tag5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag5.UseVisualStyleBackColor = false;
            this.tag5.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag5.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag5.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.CadetBlue;
            this.label7.Location = new System.Drawing.Point(252, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 13);
            this.label7.TabIndex = 203;
            this.label7.Text = "Category";
            // 
            // tag6
            // 
            this.tag6.AllowDrop = true;
            this.tag6.BackColor = System.Drawing.Color.Transparent;
            this.tag6.Checked = true;
            this.tag6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag6.ContextMenuStrip = this.tagMenu;
            this.tag6.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag6.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag6.Image = ((System.Drawing.Image)(resources.GetObject("tag6.Image")));
            this.tag6.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag6.Location = new System.Drawing.Point(15, 132);
            this.tag6.Name = "tag6";
            this.tag6.Size = new System.Drawing.Size(41, 26);
            this.tag6.TabIndex = 117;
            this.tag6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag6.UseVisualStyleBackColor = false;
            this.tag6.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag6.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag6.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag48label
            // 
            this.tag48label.Location = new System.Drawing.Point(558, 345);
            this.tag48label.Name = "tag48label";
            this.tag48label.Size = new System.Drawing.Size(140, 21);
            this.tag48label.TabIndex = 202;
            this.tag48label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag7
            // 
            this.tag7.AllowDrop = true;
            this.tag7.BackColor = System.Drawing.Color.Transparent;
            this.tag7.Checked = true;
            this.tag7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag7.ContextMenuStrip = this.tagMenu;
            this.tag7.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag7.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag7.Image = ((System.Drawing.Image)(resources.GetObject("tag7.Image")));
            this.tag7.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag7.Location = new System.Drawing.Point(15, 153);
            this.tag7.Name = "tag7";
            this.tag7.Size = new System.Drawing.Size(41, 26);
            this.tag7.TabIndex = 119;
            this.tag7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag7.UseVisualStyleBackColor = false;
            this.tag7.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag7.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag7.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag48
            // 
            this.tag48.AllowDrop = true;
            this.tag48.BackColor = System.Drawing.Color.Transparent;
            this.tag48.ContextMenuStrip = this.tagMenu;
            this.tag48.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag48.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag48.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag48.Location = new System.Drawing.Point(512, 342);
            this.tag48.Name = "tag48";
            this.tag48.Size = new System.Drawing.Size(41, 26);
            this.tag48.TabIndex = 201;
            this.tag48.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag48.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag48.UseVisualStyleBackColor = false;
            this.tag48.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag48.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag48.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag8
            // 
            this.tag8.AllowDrop = true;
            this.tag8.BackColor = System.Drawing.Color.Transparent;
            this.tag8.Checked = true;
            this.tag8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag8.ContextMenuStrip = this.tagMenu;
            this.tag8.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag8.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag8.Image = global::AlbumBrowser.Properties.Resources.tag8;
            this.tag8.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag8.Location = new System.Drawing.Point(15, 174);
            this.tag8.Name = "tag8";
            this.tag8.Size = new System.Drawing.Size(41, 26);
            this.tag8.TabIndex = 121;
            this.tag8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag8.UseVisualStyleBackColor = false;
            this.tag8.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag8.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag8.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag47label
            // 
            this.tag47label.Location = new System.Drawing.Point(558, 324);
            this.tag47label.Name = "tag47label";
            this.tag47label.Size = new System.Drawing.Size(140, 21);
            this.tag47label.TabIndex = 200;
            this.tag47label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag17
            // 
            this.tag17.AllowDrop = true;
            this.tag17.BackColor = System.Drawing.Color.Transparent;
            this.tag17.Checked = true;
            this.tag17.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag17.ContextMenuStrip = this.tagMenu;
            this.tag17.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag17.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag17.Image = global::AlbumBrowser.Properties.Resources.tag17;
            this.tag17.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag17.Location = new System.Drawing.Point(265, 27);
            this.tag17.Name = "tag17";
            this.tag17.Size = new System.Drawing.Size(41, 26);
            this.tag17.TabIndex = 139;
            this.tag17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag17.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag17.UseVisualStyleBackColor = false;
            this.tag17.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag17.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag17.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag17label
            // 
            this.tag17label.Location = new System.Drawing.Point(311, 30);
            this.tag17label.Name = "tag17label";
            this.tag17label.Size = new System.Drawing.Size(140, 21);
            this.tag17label.TabIndex = 140;
            this.tag17label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag47
            // 
            this.tag47.AllowDrop = true;
            this.tag47.BackColor = System.Drawing.Color.Transparent;
            this.tag47.ContextMenuStrip = this.tagMenu;
            this.tag47.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag47.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag47.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag47.Location = new System.Drawing.Point(512, 321);
            this.tag47.Name = "tag47";
            this.tag47.Size = new System.Drawing.Size(41, 26);
            this.tag47.TabIndex = 199;
            this.tag47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag47.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag47.UseVisualStyleBackColor = false;
            this.tag47.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag47.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag47.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag1label
            // 
            this.tag1label.Location = new System.Drawing.Point(61, 30);
            this.tag1label.Name = "tag1label";
            this.tag1label.Size = new System.Drawing.Size(140, 21);
            this.tag1label.TabIndex = 108;
            this.tag1label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag46label
            // 
            this.tag46label.Location = new System.Drawing.Point(558, 303);
            this.tag46label.Name = "tag46label";
            this.tag46label.Size = new System.Drawing.Size(140, 21);
            this.tag46label.TabIndex = 198;
            this.tag46label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag2label
            // 
            this.tag2label.Location = new System.Drawing.Point(61, 51);
            this.tag2label.Name = "tag2label";
            this.tag2label.Size = new System.Drawing.Size(140, 21);
            this.tag2label.TabIndex = 110;
            this.tag2label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag46
            // 
            this.tag46.AllowDrop = true;
            this.tag46.BackColor = System.Drawing.Color.Transparent;
            this.tag46.ContextMenuStrip = this.tagMenu;
            this.tag46.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag46.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag46.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag46.Location = new System.Drawing.Point(512, 300);
            this.tag46.Name = "tag46";
            this.tag46.Size = new System.Drawing.Size(41, 26);
            this.tag46.TabIndex = 197;
            this.tag46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag46.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag46.UseVisualStyleBackColor = false;
            this.tag46.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag46.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag46.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag3label
            // 
            this.tag3label.Location = new System.Drawing.Point(61, 72);
            this.tag3label.Name = "tag3label";
            this.tag3label.Size = new System.Drawing.Size(140, 21);
            this.tag3label.TabIndex = 112;
            this.tag3label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag45label
            // 
            this.tag45label.Location = new System.Drawing.Point(558, 282);
            this.tag45label.Name = "tag45label";
            this.tag45label.Size = new System.Drawing.Size(140, 21);
            this.tag45label.TabIndex = 196;
            this.tag45label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag4label
            // 
            this.tag4label.Location = new System.Drawing.Point(61, 93);
            this.tag4label.Name = "tag4label";
            this.tag4label.Size = new System.Drawing.Size(140, 21);
            this.tag4label.TabIndex = 114;
            this.tag4label.TextChanged += new System.EventHandler(this.tag4label_TextChanged);
            this.tag4label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag45
            // 
            this.tag45.AllowDrop = true;
            this.tag45.BackColor = System.Drawing.Color.Transparent;
            this.tag45.ContextMenuStrip = this.tagMenu;
            this.tag45.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag45.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag45.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag45.Location = new System.Drawing.Point(512, 279);
            this.tag45.Name = "tag45";
            this.tag45.Size = new System.Drawing.Size(41, 26);
            this.tag45.TabIndex = 195;
            this.tag45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag45.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag45.UseVisualStyleBackColor = false;
            this.tag45.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag45.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag45.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag5label
            // 
            this.tag5label.Location = new System.Drawing.Point(61, 114);
            this.tag5label.Name = "tag5label";
            this.tag5label.Size = new System.Drawing.Size(140, 21);
            this.tag5label.TabIndex = 116;
            this.tag5label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag44label
            // 
            this.tag44label.Location = new System.Drawing.Point(558, 261);
            this.tag44label.Name = "tag44label";
            this.tag44label.Size = new System.Drawing.Size(140, 21);
            this.tag44label.TabIndex = 194;
            this.tag44label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag6label
            // 
            this.tag6label.Location = new System.Drawing.Point(61, 135);
            this.tag6label.Name = "tag6label";
            this.tag6label.Size = new System.Drawing.Size(140, 21);
            this.tag6label.TabIndex = 118;
            this.tag6label.TextChanged += new System.EventHandler(this.tag6label_TextChanged);
            this.tag6label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag44
            // 
            this.tag44.AllowDrop = true;
            this.tag44.BackColor = System.Drawing.Color.Transparent;
            this.tag44.ContextMenuStrip = this.tagMenu;
            this.tag44.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag44.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag44.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag44.Location = new System.Drawing.Point(512, 258);
            this.tag44.Name = "tag44";
            this.tag44.Size = new System.Drawing.Size(41, 26);
            this.tag44.TabIndex = 193;
            this.tag44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag44.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag44.UseVisualStyleBackColor = false;
            this.tag44.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag44.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag44.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag7label
            // 
            this.tag7label.Location = new System.Drawing.Point(61, 156);
            this.tag7label.Name = "tag7label";
            this.tag7label.Size = new System.Drawing.Size(140, 21);
            this.tag7label.TabIndex = 120;
            this.tag7label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag43label
            // 
            this.tag43label.Location = new System.Drawing.Point(558, 240);
            this.tag43label.Name = "tag43label";
            this.tag43label.Size = new System.Drawing.Size(140, 21);
            this.tag43label.TabIndex = 192;
            this.tag43label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag8label
            // 
            this.tag8label.Location = new System.Drawing.Point(61, 177);
            this.tag8label.Name = "tag8label";
            this.tag8label.Size = new System.Drawing.Size(140, 21);
            this.tag8label.TabIndex = 122;
            this.tag8label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag43
            // 
            this.tag43.AllowDrop = true;
            this.tag43.BackColor = System.Drawing.Color.Transparent;
            this.tag43.ContextMenuStrip = this.tagMenu;
            this.tag43.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag43.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag43.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag43.Location = new System.Drawing.Point(512, 237);
            this.tag43.Name = "tag43";
            this.tag43.Size = new System.Drawing.Size(41, 26);
            this.tag43.TabIndex = 191;
            this.tag43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag43.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag43.UseVisualStyleBackColor = false;
            this.tag43.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag43.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag43.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag9
            // 
            this.tag9.AllowDrop = true;
            this.tag9.BackColor = System.Drawing.Color.Transparent;
            this.tag9.ContextMenuStrip = this.tagMenu;
            this.tag9.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag9.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag9.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag9.Location = new System.Drawing.Point(15, 195);
            this.tag9.Name = "tag9";
            this.tag9.Size = new System.Drawing.Size(41, 26);
            this.tag9.TabIndex = 123;
            this.tag9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag9.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag9.UseVisualStyleBackColor = false;
            this.tag9.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag9.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag9.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag42label
            // 
            this.tag42label.Location = new System.Drawing.Point(558, 219);
            this.tag42label.Name = "tag42label";
            this.tag42label.Size = new System.Drawing.Size(140, 21);
            this.tag42label.TabIndex = 190;
            this.tag42label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag9label
            // 
            this.tag9label.Location = new System.Drawing.Point(61, 198);
            this.tag9label.Name = "tag9label";
            this.tag9label.Size = new System.Drawing.Size(140, 21);
            this.tag9label.TabIndex = 124;
            this.tag9label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag42
            // 
            this.tag42.AllowDrop = true;
            this.tag42.BackColor = System.Drawing.Color.Transparent;
            this.tag42.ContextMenuStrip = this.tagMenu;
            this.tag42.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag42.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag42.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag42.Location = new System.Drawing.Point(512, 216);
            this.tag42.Name = "tag42";
            this.tag42.Size = new System.Drawing.Size(41, 26);
            this.tag42.TabIndex = 189;
            this.tag42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag42.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag42.UseVisualStyleBackColor = false;
            this.tag42.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag42.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag42.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag10
            // 
            this.tag10.AllowDrop = true;
            this.tag10.BackColor = System.Drawing.Color.Transparent;
            this.tag10.ContextMenuStrip = this.tagMenu;
            this.tag10.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag10.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag10.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag10.Location = new System.Drawing.Point(15, 216);
            this.tag10.Name = "tag10";
            this.tag10.Size = new System.Drawing.Size(41, 26);
            this.tag10.TabIndex = 125;
            this.tag10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag10.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag10.UseVisualStyleBackColor = false;
            this.tag10.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag10.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag10.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag41label
            // 
            this.tag41label.Location = new System.Drawing.Point(558, 198);
            this.tag41label.Name = "tag41label";
            this.tag41label.Size = new System.Drawing.Size(140, 21);
            this.tag41label.TabIndex = 188;
            this.tag41label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag10label
            // 
            this.tag10label.Location = new System.Drawing.Point(61, 219);
            this.tag10label.Name = "tag10label";
            this.tag10label.Size = new System.Drawing.Size(140, 21);
            this.tag10label.TabIndex = 126;
            this.tag10label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag41
            // 
            this.tag41.AllowDrop = true;
            this.tag41.BackColor = System.Drawing.Color.Transparent;
            this.tag41.ContextMenuStrip = this.tagMenu;
            this.tag41.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag41.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag41.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag41.Location = new System.Drawing.Point(512, 195);
            this.tag41.Name = "tag41";
            this.tag41.Size = new System.Drawing.Size(41, 26);
            this.tag41.TabIndex = 187;
            this.tag41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag41.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag41.UseVisualStyleBackColor = false;
            this.tag41.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag41.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag41.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag11
            // 
            this.tag11.AllowDrop = true;
            this.tag11.BackColor = System.Drawing.Color.Transparent;
            this.tag11.ContextMenuStrip = this.tagMenu;
            this.tag11.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag11.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag11.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag11.Location = new System.Drawing.Point(15, 237);
            this.tag11.Name = "tag11";
            this.tag11.Size = new System.Drawing.Size(41, 26);
            this.tag11.TabIndex = 127;
            this.tag11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag11.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag11.UseVisualStyleBackColor = false;
            this.tag11.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag11.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag11.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag40label
            // 
            this.tag40label.Location = new System.Drawing.Point(558, 177);
            this.tag40label.Name = "tag40label";
            this.tag40label.Size = new System.Drawing.Size(140, 21);
            this.tag40label.TabIndex = 186;
            this.tag40label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag11label
            // 
            this.tag11label.Location = new System.Drawing.Point(61, 240);
            this.tag11label.Name = "tag11label";
            this.tag11label.Size = new System.Drawing.Size(140, 21);
            this.tag11label.TabIndex = 128;
            this.tag11label.TextChanged += new System.EventHandler(this.tag11label_TextChanged);
            this.tag11label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag40
            // 
            this.tag40.AllowDrop = true;
            this.tag40.BackColor = System.Drawing.Color.Transparent;
            this.tag40.ContextMenuStrip = this.tagMenu;
            this.tag40.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag40.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag40.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag40.Location = new System.Drawing.Point(512, 174);
            this.tag40.Name = "tag40";
            this.tag40.Size = new System.Drawing.Size(41, 26);
            this.tag40.TabIndex = 185;
            this.tag40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag40.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag40.UseVisualStyleBackColor = false;
            this.tag40.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag40.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag40.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag12
            // 
            this.tag12.AllowDrop = true;
            this.tag12.BackColor = System.Drawing.Color.Transparent;
            this.tag12.ContextMenuStrip = this.tagMenu;
            this.tag12.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag12.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag12.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag12.Location = new System.Drawing.Point(15, 258);
            this.tag12.Name = "tag12";
            this.tag12.Size = new System.Drawing.Size(41, 26);
            this.tag12.TabIndex = 129;
            this.tag12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag12.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag12.UseVisualStyleBackColor = false;
            this.tag12.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag12.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag12.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag39label
            // 
            this.tag39label.Location = new System.Drawing.Point(558, 156);
            this.tag39label.Name = "tag39label";
            this.tag39label.Size = new System.Drawing.Size(140, 21);
            this.tag39label.TabIndex = 184;
            this.tag39label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag12label
            // 
            this.tag12label.Location = new System.Drawing.Point(61, 261);
            this.tag12label.Name = "tag12label";
            this.tag12label.Size = new System.Drawing.Size(140, 21);
            this.tag12label.TabIndex = 130;
            this.tag12label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag39
            // 
            this.tag39.AllowDrop = true;
            this.tag39.BackColor = System.Drawing.Color.Transparent;
            this.tag39.ContextMenuStrip = this.tagMenu;
            this.tag39.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag39.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag39.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag39.Location = new System.Drawing.Point(512, 153);
            this.tag39.Name = "tag39";
            this.tag39.Size = new System.Drawing.Size(41, 26);
            this.tag39.TabIndex = 183;
            this.tag39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag39.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag39.UseVisualStyleBackColor = false;
            this.tag39.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag39.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag39.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag13
            // 
            this.tag13.AllowDrop = true;
            this.tag13.BackColor = System.Drawing.Color.Transparent;
            this.tag13.ContextMenuStrip = this.tagMenu;
            this.tag13.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag13.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag13.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag13.Location = new System.Drawing.Point(15, 279);
            this.tag13.Name = "tag13";
            this.tag13.Size = new System.Drawing.Size(41, 26);
            this.tag13.TabIndex = 131;
            this.tag13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag13.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag13.UseVisualStyleBackColor = false;
            this.tag13.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag13.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag13.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag38label
            // 
            this.tag38label.Location = new System.Drawing.Point(558, 135);
            this.tag38label.Name = "tag38label";
            this.tag38label.Size = new System.Drawing.Size(140, 21);
            this.tag38label.TabIndex = 182;
            this.tag38label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag13label
            // 
            this.tag13label.Location = new System.Drawing.Point(61, 282);
            this.tag13label.Name = "tag13label";
            this.tag13label.Size = new System.Drawing.Size(140, 21);
            this.tag13label.TabIndex = 132;
            this.tag13label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag38
            // 
            this.tag38.AllowDrop = true;
            this.tag38.BackColor = System.Drawing.Color.Transparent;
            this.tag38.ContextMenuStrip = this.tagMenu;
            this.tag38.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag38.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag38.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag38.Location = new System.Drawing.Point(512, 132);
            this.tag38.Name = "tag38";
            this.tag38.Size = new System.Drawing.Size(41, 26);
            this.tag38.TabIndex = 181;
            this.tag38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag38.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag38.UseVisualStyleBackColor = false;
            this.tag38.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag38.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag38.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag14
            // 
            this.tag14.AllowDrop = true;
            this.tag14.BackColor = System.Drawing.Color.Transparent;
            this.tag14.ContextMenuStrip = this.tagMenu;
            this.tag14.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag14.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag14.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag14.Location = new System.Drawing.Point(15, 300);
            this.tag14.Name = "tag14";
            this.tag14.Size = new System.Drawing.Size(41, 26);
            this.tag14.TabIndex = 133;
            this.tag14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag14.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag14.UseVisualStyleBackColor = false;
            this.tag14.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag14.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag14.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag37label
            // 
            this.tag37label.Location = new System.Drawing.Point(558, 114);
            this.tag37label.Name = "tag37label";
            this.tag37label.Size = new System.Drawing.Size(140, 21);
            this.tag37label.TabIndex = 180;
            this.tag37label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag14label
            // 
            this.tag14label.Location = new System.Drawing.Point(61, 303);
            this.tag14label.Name = "tag14label";
            this.tag14label.Size = new System.Drawing.Size(140, 21);
            this.tag14label.TabIndex = 134;
            this.tag14label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag37
            // 
            this.tag37.AllowDrop = true;
            this.tag37.BackColor = System.Drawing.Color.Transparent;
            this.tag37.ContextMenuStrip = this.tagMenu;
            this.tag37.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag37.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag37.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag37.Location = new System.Drawing.Point(512, 111);
            this.tag37.Name = "tag37";
            this.tag37.Size = new System.Drawing.Size(41, 26);
            this.tag37.TabIndex = 179;
            this.tag37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag37.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag37.UseVisualStyleBackColor = false;
            this.tag37.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag37.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag37.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag15
            // 
            this.tag15.AllowDrop = true;
            this.tag15.BackColor = System.Drawing.Color.Transparent;
            this.tag15.ContextMenuStrip = this.tagMenu;
            this.tag15.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag15.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag15.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag15.Location = new System.Drawing.Point(15, 321);
            this.tag15.Name = "tag15";
            this.tag15.Size = new System.Drawing.Size(41, 26);
            this.tag15.TabIndex = 135;
            this.tag15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag15.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag15.UseVisualStyleBackColor = false;
            this.tag15.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag15.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag15.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag36label
            // 
            this.tag36label.Location = new System.Drawing.Point(558, 93);
            this.tag36label.Name = "tag36label";
            this.tag36label.Size = new System.Drawing.Size(140, 21);
            this.tag36label.TabIndex = 178;
            this.tag36label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag15label
            // 
            this.tag15label.Location = new System.Drawing.Point(61, 324);
            this.tag15label.Name = "tag15label";
            this.tag15label.Size = new System.Drawing.Size(140, 21);
            this.tag15label.TabIndex = 136;
            this.tag15label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag36
            // 
            this.tag36.AllowDrop = true;
            this.tag36.BackColor = System.Drawing.Color.Transparent;
            this.tag36.Checked = true;
            this.tag36.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag36.ContextMenuStrip = this.tagMenu;
            this.tag36.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag36.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag36.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag36.Location = new System.Drawing.Point(512, 90);
            this.tag36.Name = "tag36";
            this.tag36.Size = new System.Drawing.Size(41, 26);
            this.tag36.TabIndex = 177;
            this.tag36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag36.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag36.UseVisualStyleBackColor = false;
            this.tag36.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag36.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag36.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag16
            // 
            this.tag16.AllowDrop = true;
            this.tag16.BackColor = System.Drawing.Color.Transparent;
            this.tag16.ContextMenuStrip = this.tagMenu;
            this.tag16.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag16.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag16.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag16.Location = new System.Drawing.Point(15, 342);
            this.tag16.Name = "tag16";
            this.tag16.Size = new System.Drawing.Size(41, 26);
            this.tag16.TabIndex = 137;
            this.tag16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag16.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag16.UseVisualStyleBackColor = false;
            this.tag16.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag16.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag16.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag35label
            // 
            this.tag35label.Location = new System.Drawing.Point(558, 72);
            this.tag35label.Name = "tag35label";
            this.tag35label.Size = new System.Drawing.Size(140, 21);
            this.tag35label.TabIndex = 176;
            this.tag35label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag16label
            // 
            this.tag16label.Location = new System.Drawing.Point(61, 345);
            this.tag16label.Name = "tag16label";
            this.tag16label.Size = new System.Drawing.Size(140, 21);
            this.tag16label.TabIndex = 138;
            this.tag16label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag35
            // 
            this.tag35.AllowDrop = true;
            this.tag35.BackColor = System.Drawing.Color.Transparent;
            this.tag35.Checked = true;
            this.tag35.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag35.ContextMenuStrip = this.tagMenu;
            this.tag35.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag35.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag35.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag35.Location = new System.Drawing.Point(512, 69);
            this.tag35.Name = "tag35";
            this.tag35.Size = new System.Drawing.Size(41, 26);
            this.tag35.TabIndex = 175;
            this.tag35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag35.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag35.UseVisualStyleBackColor = false;
            this.tag35.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag35.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag35.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag34label
            // 
            this.tag34label.Location = new System.Drawing.Point(558, 51);
            this.tag34label.Name = "tag34label";
            this.tag34label.Size = new System.Drawing.Size(140, 21);
            this.tag34label.TabIndex = 174;
            this.tag34label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag18
            // 
            this.tag18.AllowDrop = true;
            this.tag18.BackColor = System.Drawing.Color.Transparent;
            this.tag18.Checked = true;
            this.tag18.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag18.ContextMenuStrip = this.tagMenu;
            this.tag18.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag18.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag18.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag18.Location = new System.Drawing.Point(265, 48);
            this.tag18.Name = "tag18";
            this.tag18.Size = new System.Drawing.Size(41, 26);
            this.tag18.TabIndex = 141;
            this.tag18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag18.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag18.UseVisualStyleBackColor = false;
            this.tag18.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag18.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag18.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag34
            // 
            this.tag34.AllowDrop = true;
            this.tag34.BackColor = System.Drawing.Color.Transparent;
            this.tag34.Checked = true;
            this.tag34.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag34.ContextMenuStrip = this.tagMenu;
            this.tag34.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag34.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag34.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag34.Location = new System.Drawing.Point(512, 48);
            this.tag34.Name = "tag34";
            this.tag34.Size = new System.Drawing.Size(41, 26);
            this.tag34.TabIndex = 173;
            this.tag34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag34.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag34.UseVisualStyleBackColor = false;
            this.tag34.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag34.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag34.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag18label
            // 
            this.tag18label.Location = new System.Drawing.Point(311, 51);
            this.tag18label.Name = "tag18label";
            this.tag18label.Size = new System.Drawing.Size(140, 21);
            this.tag18label.TabIndex = 142;
            this.tag18label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag33label
            // 
            this.tag33label.Location = new System.Drawing.Point(558, 30);
            this.tag33label.Name = "tag33label";
            this.tag33label.Size = new System.Drawing.Size(140, 21);
            this.tag33label.TabIndex = 172;
            this.tag33label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag19
            // 
            this.tag19.AllowDrop = true;
            this.tag19.BackColor = System.Drawing.Color.Transparent;
            this.tag19.Checked = true;
            this.tag19.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag19.ContextMenuStrip = this.tagMenu;
            this.tag19.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag19.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag19.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag19.Location = new System.Drawing.Point(265, 69);
            this.tag19.Name = "tag19";
            this.tag19.Size = new System.Drawing.Size(41, 26);
            this.tag19.TabIndex = 143;
            this.tag19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag19.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag19.UseVisualStyleBackColor = false;
            this.tag19.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag19.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag19.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag33
            // 
            this.tag33.AllowDrop = true;
            this.tag33.BackColor = System.Drawing.Color.Transparent;
            this.tag33.Checked = true;
            this.tag33.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag33.ContextMenuStrip = this.tagMenu;
            this.tag33.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag33.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag33.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag33.Location = new System.Drawing.Point(512, 27);
            this.tag33.Name = "tag33";
            this.tag33.Size = new System.Drawing.Size(41, 26);
            this.tag33.TabIndex = 171;
            this.tag33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag33.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag33.UseVisualStyleBackColor = false;
            this.tag33.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag33.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag33.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag19label
            // 
            this.tag19label.Location = new System.Drawing.Point(311, 72);
            this.tag19label.Name = "tag19label";
            this.tag19label.Size = new System.Drawing.Size(140, 21);
            this.tag19label.TabIndex = 144;
            this.tag19label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag32label
            // 
            this.tag32label.Location = new System.Drawing.Point(311, 345);
            this.tag32label.Name = "tag32label";
            this.tag32label.Size = new System.Drawing.Size(140, 21);
            this.tag32label.TabIndex = 170;
            this.tag32label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag20
            // 
            this.tag20.AllowDrop = true;
            this.tag20.BackColor = System.Drawing.Color.Transparent;
            this.tag20.Checked = true;
            this.tag20.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag20.ContextMenuStrip = this.tagMenu;
            this.tag20.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag20.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag20.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag20.Location = new System.Drawing.Point(265, 90);
            this.tag20.Name = "tag20";
            this.tag20.Size = new System.Drawing.Size(41, 26);
            this.tag20.TabIndex = 145;
            this.tag20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag20.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag20.UseVisualStyleBackColor = false;
            this.tag20.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag20.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag20.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag32
            // 
            this.tag32.AllowDrop = true;
            this.tag32.BackColor = System.Drawing.Color.Transparent;
            this.tag32.ContextMenuStrip = this.tagMenu;
            this.tag32.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag32.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag32.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag32.Location = new System.Drawing.Point(265, 342);
            this.tag32.Name = "tag32";
            this.tag32.Size = new System.Drawing.Size(41, 26);
            this.tag32.TabIndex = 169;
            this.tag32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag32.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag32.UseVisualStyleBackColor = false;
            this.tag32.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag32.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag32.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag20label
            // 
            this.tag20label.Location = new System.Drawing.Point(311, 93);
            this.tag20label.Name = "tag20label";
            this.tag20label.Size = new System.Drawing.Size(140, 21);
            this.tag20label.TabIndex = 146;
            this.tag20label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag31label
            // 
            this.tag31label.Location = new System.Drawing.Point(311, 324);
            this.tag31label.Name = "tag31label";
            this.tag31label.Size = new System.Drawing.Size(140, 21);
            this.tag31label.TabIndex = 168;
            this.tag31label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag21
            // 
            this.tag21.AllowDrop = true;
            this.tag21.BackColor = System.Drawing.Color.Transparent;
            this.tag21.Checked = true;
            this.tag21.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag21.ContextMenuStrip = this.tagMenu;
            this.tag21.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag21.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag21.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag21.Location = new System.Drawing.Point(265, 111);
            this.tag21.Name = "tag21";
            this.tag21.Size = new System.Drawing.Size(41, 26);
            this.tag21.TabIndex = 147;
            this.tag21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag21.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag21.UseVisualStyleBackColor = false;
            this.tag21.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag21.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag21.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag31
            // 
            this.tag31.AllowDrop = true;
            this.tag31.BackColor = System.Drawing.Color.Transparent;
            this.tag31.ContextMenuStrip = this.tagMenu;
            this.tag31.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag31.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag31.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag31.Location = new System.Drawing.Point(265, 321);
            this.tag31.Name = "tag31";
            this.tag31.Size = new System.Drawing.Size(41, 26);
            this.tag31.TabIndex = 167;
            this.tag31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag31.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag31.UseVisualStyleBackColor = false;
            this.tag31.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
            this.tag31.CheckedChanged += new System.EventHandler(this.tagCheck);
            this.tag31.DragEnter += new System.Windows.Forms.DragEventHandler(this.tagDragEnter);
            // 
            // tag21label
            // 
            this.tag21label.Location = new System.Drawing.Point(311, 114);
            this.tag21label.Name = "tag21label";
            this.tag21label.Size = new System.Drawing.Size(140, 21);
            this.tag21label.TabIndex = 148;
            this.tag21label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag30label
            // 
            this.tag30label.Location = new System.Drawing.Point(311, 303);
            this.tag30label.Name = "tag30label";
            this.tag30label.Size = new System.Drawing.Size(140, 21);
            this.tag30label.TabIndex = 166;
            this.tag30label.Validating += new System.ComponentModel.CancelEventHandler(this.tagValidating);
            // 
            // tag22
            // 
            this.tag22.AllowDrop = true;
            this.tag22.BackColor = System.Drawing.Color.Transparent;
            this.tag22.Checked = true;
            this.tag22.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tag22.ContextMenuStrip = this.tagMenu;
            this.tag22.FlatAppearance.CheckedBackColor = System.Drawing.Color.Yellow;
            this.tag22.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tag22.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag22.Location = new System.Drawing.Point(265, 132);
            this.tag22.Name = "tag22";
            this.tag22.Size = new System.Drawing.Size(41, 26);
            this.tag22.TabIndex = 149;
            this.tag22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tag22.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.tag22.UseVisualStyleBackColor = false;
            this.tag22.DragDrop += new System.Windows.Forms.DragEventHandler(this.tagDragDrop);
        }
    }
}
