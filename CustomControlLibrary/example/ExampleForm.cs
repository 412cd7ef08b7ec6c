/*
 * Builds a demo window that places one of each library control with sample data, started from
 * Main. The constructor wires a few interactions: the rounded button steps the progress panel, the
 * extended button toggles its image, and the shuffle button reverses the sprite collection and
 * re-arranges it. Swatch and Cover make the images the controls show. Once the form is visible,
 * the Shown handler fills the suggest text box and opens the menu.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CustomControlLibrary;

namespace ControlExample
{
    /// <summary>
    /// Every control of CustomControlLibrary on one form.
    /// </summary>
    public class ExampleForm : Form
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its COM-based features such as the
        /// clipboard and drag and drop.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // Visual styles must be enabled before any control is created, so this comes before
            // the form is constructed.
            Application.EnableVisualStyles();
            Application.Run(new ExampleForm());
        }

        /// <summary>
        /// These are fields because Shuffle replaces the collection and arranges the panel again
        /// long after the constructor has finished.
        /// </summary>
        private AnimatedPanel animated = new AnimatedPanel();
        private SpriteCollection sprites = new SpriteCollection();

        public ExampleForm()
        {
            Text = "CustomControlLibrary example";
            ClientSize = new Size(1000, 640);
            BackColor = Color.WhiteSmoke;

            // ToolStripEx with a drop-down menu that starts with a ContextMenuHeader
            var tools = new ToolStripEx { ClickThrough = true };
            var menu = new ToolStripDropDownButton("Menu");
            menu.DropDownItems.Add(new ContextMenuHeader("ContextMenuHeader"));
            menu.DropDownItems.Add("First item");
            menu.DropDownItems.Add("Second item");
            tools.Items.Add(menu);
            tools.Items.Add(new ToolStripButton("ToolStripEx button", null, (s, e) => Text = "ToolStripEx clicked"));
            Controls.Add(tools);

            // DataGridView with a PointerColumn: the arrow marks the selected row
            var grid = new DataGridView { Location = new Point(10, 120), Size = new Size(300, 130), AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            grid.Columns.Add("Album", "Album");
            grid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Album is set to Fill, so it takes whatever width the PointerColumn leaves.
            grid.Columns.Add(new PointerColumn());
            grid.Rows.Add("Blue Train");
            grid.Rows.Add("Kind of Blue");
            grid.Rows.Add("Head Hunters");
            Controls.Add(grid);

            AddLabel("NumericTextbox:", 10, 260);
            Controls.Add(new NumericTextbox { Location = new Point(10, 278), Width = 140 });

            // SuggestBox: typing in the text box offers matches from its AutoCompleteCustomSource
            AddLabel("SuggestBox (type):", 160, 260);
            var artist = new TextBox { Location = new Point(160, 278), Width = 150 };
            artist.AutoCompleteCustomSource.AddRange(new[] { "Miles Davis", "Herbie Hancock", "John Coltrane", "Dave Brubeck", "Davis Sisters" });
            Controls.Add(artist);
            var suggest = new SuggestBox();
            Controls.Add(suggest);
            suggest.AttachTo(artist);

            var panelBorder = new PanelBorder { Location = new Point(10, 350), Size = new Size(300, 60), Borders = AnchorStyles.Top | AnchorStyles.Bottom, BorderWidth = 2 };
            panelBorder.Controls.Add(new Label { Text = "PanelBorder", ForeColor = Color.White, BackColor = Color.Transparent, Location = new Point(10, 20), AutoSize = true });
            Controls.Add(panelBorder);

            var progress = new ProgressPanel { Location = new Point(10, 420), Size = new Size(300, 24), Value = 60, ShowValue = true, DisplayText = "ProgressPanel", ForeColor = Color.YellowGreen };
            Controls.Add(progress);

            var rounded = new RoundedButton { Text = "RoundedButton", Location = new Point(10, 460), Size = new Size(140, 26) };
            // Each click adds 10 and wraps at 110: 100 + 10 = 110 becomes 0, so Value cycles 0,
            // 10, ..., 100.
            rounded.Click += (s, e) => progress.Value = (progress.Value + 10) % 110;
            Controls.Add(rounded);

            // Three different swatches let each of the button's three images be told apart.
            var mouse = new MouseButton { Text = "MouseButton", Location = new Point(160, 460), Size = new Size(150, 26), ImageAlign = ContentAlignment.MiddleLeft,
                Image = Swatch(Color.Gray), Image2 = Swatch(Color.Orange), Image3 = Swatch(Color.Red) };
            Controls.Add(mouse);

            var extended = new ExtendedButton { Text = "ExtendedButton", Location = new Point(10, 496), Size = new Size(140, 26), Image2 = Swatch(Color.Blue) };
            // Each click flips Image between null and Image2.
            extended.Click += (s, e) => extended.Image = extended.Image == null ? extended.Image2 : null;
            Controls.Add(extended);

            // WinTreeView and WinTreeView3, owner drawn: "(n)" becomes a badge, "Album Score: n" stars
            var tree = new WinTreeView { Location = new Point(330, 40), Size = new Size(300, 200), Styling = WinTreeView.TreeAppearance.OwnerDrawn };
            // Add returns the new TreeNode, which is kept so children can be added and it can be
            // expanded.
            var jazz = tree.Nodes.Add("Jazz (3)");
            jazz.Nodes.Add("Miles Davis (2)");
            jazz.Nodes.Add("John Coltrane (1)");
            tree.Nodes.Add("Rock (12)").Nodes.Add("Queen");
            tree.Nodes.Add("WinTreeView");
            jazz.Expand();
            Controls.Add(tree);

            var tree3 = new WinTreeView3 { Location = new Point(330, 250), Size = new Size(300, 210), Styling = WinTreeView3.TreeAppearance.OwnerDrawn };
            var album = tree3.Nodes.Add("Kind of Blue (1959)");
            // The two-string Add takes a key and then text, so this node's Name is "Album Score:
            // 7" and its Text is "Score (7)".
            album.Nodes.Add("Album Score: 7", "Score (7)");
            album.Nodes.Add("So What (9:22)");
            album.Nodes.Add("Freddie Freeloader");
            tree3.Nodes.Add("WinTreeView3 (2)").Nodes.Add("child");
            album.Expand();
            Controls.Add(tree3);

            // RoundedPanel2 holding an ExtendedPictureBox with a cover made by Imaging
            var panel = new RoundedPanel2 { Location = new Point(650, 40), Size = new Size(330, 290), HeaderText = "RoundedPanel2" };
            var picture = new ExtendedPictureBox { Location = new Point(20, 40), Size = new Size(300, 240), BackColor = Color.Transparent, SizeMode = PictureBoxSizeMode.Normal };
            picture.Image = Cover();
            panel.Controls.Add(picture);
            Controls.Add(panel);

            // AnimatedPanel with sprites; the button re-arranges them with animation
            AddLabel("AnimatedPanel with Sprites:", 650, 342);
            animated.Location = new Point(650, 360);
            animated.Size = new Size(330, 200);
            animated.BackColor = Color.White;
            animated.BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(animated);
            for (int i = 1; i <= 12; i++)
                sprites.Add(new NumberSprite { ShapeNumber = i, Size = new Size(40 + (i % 3) * 15, 40) });
            // The first layout passes false as the last argument, where Shuffle passes true.
            animated.AutoArrange(sprites, AnimatedPanel.AlignProperty.Left, AnimatedPanel.LineAlignProperty.Top, new Padding(8), 6, false);
            var shuffle = new Button { Text = "Shuffle sprites", Location = new Point(650, 570), Size = new Size(130, 26) };
            shuffle.Click += (s, e) => Shuffle();
            Controls.Add(shuffle);

            // type into the SuggestBox's text box and open the menu, so both can be seen at once
            Shown += (s, e) => { artist.Text = "dav"; menu.ShowDropDown(); };
        }

        private void AddLabel(string text, int x, int y)
        {
            Controls.Add(new Label { Text = text, Location = new Point(x, y), AutoSize = true });
        }

        private static Image Swatch(Color colour)
        {
            // A new 16x16 bitmap, owned by the control it is given to.
            var b = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(b))
                g.Clear(colour);
            return b;
        }

        /// <summary>
        /// A made-up cover through the Imaging transforms: thumbnail, rounded corners, shadow and
        /// reflection underneath.
        /// </summary>
        private static Image Cover()
        {
            // The art is drawn at 400x300; each Imaging step below returns a new image that
            // replaces the previous one in thumb.
            var art = new Bitmap(400, 300);
            using (Graphics g = Graphics.FromImage(art))
            {
                g.Clear(Color.SteelBlue);
                g.FillEllipse(Brushes.Gold, 120, 70, 160, 160);
                Imaging.Fit2TextMultiLineIntelligent("Imaging", new Font("Arial", 40), Brushes.White, "thumbnail, corners, shadow, reflection", new Font("Arial", 30), Brushes.Navy, g, new Rectangle(0, 0, 400, 300));
            }
            Image thumb = Imaging.GenerateThumbnail(art, new Size(180, 180), true, Color.LightGray, Color.DimGray, 1);
            thumb = Imaging.ApplyRoundedCorners(thumb, 12, Color.DimGray);
            thumb = Imaging.ApplyShadow(thumb, -1, -1, 5, Color.Gray, true);
            // The reflection is made from the finished, shadowed thumbnail, so it mirrors the
            // corners and shadow too.
            Image reflection = Imaging.GenerateReflection(thumb, 40, 2, 120);
            // Thumbnail and reflection are stacked vertically, so the height is the sum of the
            // two.
            var result = new Bitmap(thumb.Width, thumb.Height + reflection.Height);
            using (Graphics g = Graphics.FromImage(result))
            {
                Imaging.DrawImage(g, thumb, 0, 0);
                Imaging.DrawImage(g, reflection, 0, thumb.Height);
            }
            return result;
        }

        private void Shuffle()
        {
            // The new collection is filled from the last sprite to the first, so 1..12 becomes
            // 12..1 and the next click restores 1..12.
            var reordered = new SpriteCollection();
            for (int i = sprites.Count - 1; i >= 0; i--)
                reordered.Add(sprites[i]);
            sprites = reordered;
            animated.AutoArrange(sprites, AnimatedPanel.AlignProperty.Left, AnimatedPanel.LineAlignProperty.Top, new Padding(8), 6, true);
        }

        /// <summary>
        /// A rounded box with its number; Location is its centre.
        /// </summary>
        private class NumberSprite : Sprite
        {
            public override void RenderObject(Graphics g)
            {
                // The rectangle is centred on the origin because Location is the centre; a 55x40
                // sprite gives (-27, -20, 55, 40) after integer division.
                var r = new Rectangle(-Size.Width / 2, -Size.Height / 2, Size.Width, Size.Height);
                Imaging3.FillRoundedRectangle(g, new SolidBrush(ForeColor), r, 10);
                g.DrawString(ShapeNumber.ToString(), SystemFonts.DefaultFont, Brushes.White, r, DrawHelp.StringFormatCentre);
            }
        }
    }
}
