/*
 * Shows a borderless list of suggestions beneath a TextBox, or beneath a DataGridView cell being
 * edited, taken from that TextBox's AutoCompleteCustomSource. AttachTo hooks the TextBox's
 * TextChanged, KeyDown and Leave events and places the list. Each text change filters the words,
 * writes the matches as padded lines with the typed part underlined, and shows the list only when
 * it holds between one and NumLines matches. Lines are numbered from 1, and 0 means no line. Arrow
 * keys and the mouse move the highlight through hiliteLine. Enter, a click, or leaving the TextBox
 * with a highlighted line copies that suggestion back through acceptLine.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Text;

namespace CustomControlLibrary
{
    public class SuggestBox : System.Windows.Forms.RichTextBox
    {
        #region Variables

        /// <summary>
        /// Trailing spaces built by calcSize and appended to every line, so each line's text, and
        /// its highlight colour, runs past the visible width.
        /// </summary>
        String padding = "";
        /// <summary>
        /// Pixel height of one line; mouse Y positions are divided by it to get 1-based line
        /// numbers.
        /// </summary>
        int lineHeight = 14;
        TextBox masterTextBox;
        /// <summary>
        /// Suggestions currently shown, in display order: line n is matches[n - 1]. It is null
        /// until the first qualifying text change.
        /// </summary>
        ArrayList matches;
        ArrayList substringMatches;
        /// <summary>
        /// Keyboard-selected line, 1-based; 0 means none, so Enter and Leave accept nothing.
        /// </summary>
        int cursorLine;
        short _lines = 3;
        short _chars = 2;
        AutoCompleteStringCollection wordList;
        int mouseLine;
        Color _hiliteBackground = Color.LightSteelBlue;
        Color _hiliteForeground = Color.Black;
        int prevLine;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion

		public SuggestBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            BackColor = System.Drawing.Color.SteelBlue;
            ForeColor = Color.White;
            Visible = false;
            Multiline = false;
            ScrollBars = RichTextBoxScrollBars.None;
            BorderStyle = BorderStyle.None;
            WordWrap = false;
            AcceptsTab = true;
            StartWords = true;
            MouseClick += new MouseEventHandler(SuggestBox_MouseClick);
            FontChanged += new EventHandler(SuggestBox_FontChanged);
            MouseMove += new MouseEventHandler(SuggestBox_MouseMove);
            MouseLeave += new EventHandler(SuggestBox_MouseLeave);
		}
        private void SuggestBox_FontChanged(object sender, EventArgs e)
        {
            calcSize();
        }
        private void calcSize()
        {
            TextFormatFlags flags = TextFormatFlags.NoClipping |
                                    TextFormatFlags.NoPadding;
            Size max = new Size(Int32.MaxValue, Int32.MaxValue);
            SizeF testStrSize = TextRenderer.MeasureText("XyjpW#@'", Font, max, flags);

            // The height is measured on a sample string with ascenders and descenders, so a line
            // covers the font's full extent.
            lineHeight = (int)Math.Ceiling(testStrSize.Height);
            if (Multiline == false)
            {
                Height = lineHeight + 1;
            }
            string filler = "          ";
            SizeF fillerStrSize = TextRenderer.MeasureText(filler, Font, max, flags);
            // Integer division happens first, then the result is multiplied by 15: Width 200 with
            // a 10-space filler measuring 40 pixels gives 200/40*15 = 75 spaces.
            int numFillers = Width / (int)fillerStrSize.Width * 15;
            padding = "".PadLeft(numFillers, ' ');

        }

        protected override Padding DefaultMargin
        {
            get { return new Padding(0); }
        }
        
        protected override Cursor DefaultCursor
        {
            get { return Cursors.Hand; }
        }

        protected override Size DefaultSize
        {
            get
            {
                return new Size(100, 14);
            }
        }
        [ReadOnly(true)]
        public new BorderStyle BorderStyle
        {
            get
            {
                // These getters report fixed values whatever the base holds; the private setters
                // are used only by the constructor.
                return BorderStyle.None;
            }
            private set
            {
                base.BorderStyle = value;
            }
        }
        [ReadOnly(true)]
        public new bool WordWrap
        {
            get
            {
                return false;
            }
            private set
            {
                base.WordWrap = value;
            }
        }
        [ReadOnly(true)]
        public new bool ReadOnly
        {
            get
            {
                return false;
            }
        }
        void SuggestBox_MouseLeave(object sender, EventArgs e)
        {
            mouseLine = 0;
            hiliteLine(mouseLine);
        }

        void SuggestBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Turns the cursor's Y into a 1-based line: with lineHeight 14, Y = 30 gives 30/14 + 1
            // = 3. The highlight is redone only when the line changes.
            int mLine = (e.Y / lineHeight) + 1;
            if (mLine != mouseLine)
            {
                mouseLine = (e.Y / lineHeight) + 1;
                hiliteLine(mouseLine);
            }
        }

        #region Properties

        [DefaultValue(3),
         Category("Custom"),
         Localizable(true),
         Bindable(true),
         DisplayName("Lines to Display"),
         Description("Maximum number of lines to display in the dropdown")]
        public short NumLines
        {
            get
            {
                return this._lines;
            }
            set
            {
                // Upper bound on matches shown; when filtering yields more, the list stays hidden
                // rather than showing part of it.
                this._lines = value;
            }
        }

        [DefaultValue(3),
        Category("Custom"),
        Localizable(true),
        Bindable(true),
        DisplayName("Minimum Characters"),
        Description("Minimum number of characters that must be entered before the dropdown fires")]
        public short NumChars
        {
            get
            {
                return this._chars;
            }
            set
            {
                this._chars = value;
            }
        }

        [DefaultValue(true),
       Category("Custom"),
       DisplayName("Start Word Precedence"),
       Description("Give precedence to matching the start of words")]
        public bool StartWords { get; set; }

        [DefaultValue(typeof(Color), "LightSteelBlue"),
        Category("Custom"),
        Browsable(true),
        DisplayName("Highlight Background")]
        public Color HiliteBackground
        {
            get
            {
                return _hiliteBackground;
            }
            set
            {
                _hiliteBackground = value;
                Invalidate();
            }
        }
        [DefaultValue(typeof(Color), "Black"),
        Category("Custom"),
        Browsable(true),
        DisplayName("Highlight Foreground")]
        public Color HiliteForeground
        {
            get
            {
                return _hiliteForeground;
            }
            set
            {
                _hiliteForeground = value;
                Invalidate();
            }
        }
        #endregion

        void SuggestBox_MouseClick(object sender, MouseEventArgs e)
        {
            int mLine = (e.Y / lineHeight) + 1;
            acceptLine(mLine);
        }

        #region Attach to TextBox

        /// <summary>
        /// Removes the three handlers AttachTo added, so that TextBox no longer drives the list.
        /// </summary>
        public void Detach()
        {
            if (masterTextBox != null)
            {
                masterTextBox.TextChanged -= masterTextBox_TextChanged;
                masterTextBox.KeyDown -= masterTextBox_KeyDown;
                masterTextBox.Leave -= masterTextBox_Leave;
            }
            masterTextBox = null;

        }
        public void AttachTo(object t)
        {
            // Arguments that are not TextBoxes are ignored, and any current attachment stays in
            // place.
            if (t is TextBox)
            {
                if (masterTextBox != null)
                {
                    masterTextBox.TextChanged -= masterTextBox_TextChanged;
                    masterTextBox.KeyDown -= masterTextBox_KeyDown;
                    masterTextBox.Leave -= masterTextBox_Leave;
                }
                masterTextBox = (TextBox)t;
                // Turns off the TextBox's own autocompletion so only this list offers suggestions
                // from the same source.
                masterTextBox.AutoCompleteMode = AutoCompleteMode.None;
                masterTextBox.TextChanged += new System.EventHandler(this.masterTextBox_TextChanged);
                masterTextBox.KeyDown += new KeyEventHandler(this.masterTextBox_KeyDown);
                masterTextBox.Leave += new EventHandler(this.masterTextBox_Leave);


                if (masterTextBox is DataGridViewTextBoxEditingControl)
                {

                    DataGridViewCell cell = ((DataGridViewTextBoxEditingControl)masterTextBox).EditingControlDataGridView.CurrentCell;
                    // The cell rectangle is relative to the grid, so the grid's Left and Top are
                    // added to place the list just under the cell in the grid's parent
                    // coordinates.
                    Rectangle r = cell.DataGridView.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, true);

                    Width = r.Width - Margin.Right - Margin.Left;
                    Location = new Point(r.X + Margin.Left + cell.DataGridView.Left, r.Bottom + Margin.Top + cell.DataGridView.Top);


                }
                else
                {
                    Width = masterTextBox.Width - Margin.Right - Margin.Left;
                    // Placed directly under the TextBox in its parent's coordinates; with the zero
                    // DefaultMargin its width equals the TextBox's.
                    Location = new Point(masterTextBox.Location.X + Margin.Left, masterTextBox.Location.Y + masterTextBox.Height + Margin.Top);
                }


                Visible = false;
                calcSize();
                cursorLine = 0;
                wordList = masterTextBox.AutoCompleteCustomSource;

            }
        }

        void masterTextBox_Leave(object sender, EventArgs e)
        {
            if (matches != null && matches.Count > 0 && cursorLine > 0)
            {
                acceptLine(cursorLine);
            }
            cursorLine = 0;
            // If focus has moved into the list itself, the list stays visible.
            if (!Focused)
            {
                Visible = false;
            }
        }

        void acceptLine(int line)
        {
            if (matches.Count > 0 && line <= matches.Count)
            {
                // Trim strips surrounding spaces from the stored word. Setting Text raises
                // TextChanged, which filters again; the accepted word now equals the text exactly,
                // so it is excluded. For a grid editor the value is also written to the current
                // cell.
                masterTextBox.Text = matches[line - 1].ToString().Trim();
                if (masterTextBox is DataGridViewTextBoxEditingControl)
                {

                    ((DataGridViewTextBoxEditingControl)masterTextBox).EditingControlDataGridView.CurrentCell.Value = masterTextBox.Text;
                }
            }
        }

        void masterTextBox_KeyDown(object sender, KeyEventArgs e)
        {

            
            if (e.KeyCode == Keys.Down && Visible && matches != null && cursorLine < matches.Count)
            {
                cursorLine++;
                hiliteLine(cursorLine);
                e.Handled = false;
            }
            else if (e.KeyCode == Keys.Up && cursorLine > 1)
            {
                cursorLine--;
                hiliteLine(cursorLine);
                e.Handled = false;
            }
            else if (e.KeyCode == Keys.Return && cursorLine > 0)
            {

                acceptLine(cursorLine);
                // Suppressing the key press keeps the Enter keystroke from reaching the TextBox
                // after its text is replaced.
                e.SuppressKeyPress = true;
                e.Handled = false;

            }
        }

        void masterTextBox_TextChanged(object sender, EventArgs e)
        {

            Tag = null;
            cursorLine = 0;

            if(!String.IsNullOrEmpty(masterTextBox.Text) && masterTextBox.Text.Length >= _chars){
                // Matching compares accent-stripped, upper-cased copies, so typing "cafe" finds
                // "Café". If no ASCII characters remain, p is empty and IndexOf returns 0 for
                // every word.
                string p = RemoveAccents(masterTextBox.Text).ToUpper();
                matches = new ArrayList();
                substringMatches = new ArrayList();
                foreach (string test in wordList)
                {

                    string t = RemoveAccents(test).ToUpper();
                    // This compares the original strings, so only a word identical to the typed
                    // text, case included, is left out.
                    if (test != masterTextBox.Text && t.IndexOf(p) > -1)
                    {
                        if (StartWords)
                        {
                            // Typed "york" counts as a start match in "New York" through " YORK"
                            // and in "St.York" through ".YORK", but "Newyork" goes to
                            // substringMatches.
                            if (t.Trim().StartsWith(p) || t.IndexOf(" " + p) > -1 || t.IndexOf("." + p) > -1)
                            {
                                matches.Add(test);
                            }
                            else
                            {
                                substringMatches.Add(test);
                            }
                        }
                        else
                        {
                            matches.Add(test);
                        }
                    }
                }
                // With no start matches, mid-word matches replace the list if they fit in _lines;
                // otherwise they are appended only if both lists fit together. With _lines 3, two
                // start matches and two mid-word matches total 4, so only the start matches
                // remain.
                if (matches.Count == 0 && substringMatches.Count <= _lines)
                {
                    matches = substringMatches;
                }
                else if (substringMatches.Count + matches.Count <= _lines)
                {
                    foreach (string m in substringMatches)
                    {
                        matches.Add(m);
                    }
                }
                if (matches.Count > 0 && matches.Count <= _lines)
                {
                    Text = "";
                    // One line height per match plus one pixel: three matches at lineHeight 14
                    // give 43.
                    Height = lineHeight * matches.Count + 1;

                    // A single match keeps the box single-line; more than one switches to
                    // multi-line with one padded line per match.
                    if (matches.Count == 1)
                    {
                        Multiline = false;
                        addText(" " + matches[0].ToString(), masterTextBox.Text);
                    }
                    else
                    {
                        Multiline = true;
                        // Mono turns word wrap back on with Multiline; the padded lines must not wrap
                        base.WordWrap = false;

                        foreach (string m in matches)
                        {

                            addText(" " + m, masterTextBox.Text);
                        }
                    }

                    BringToFront();
                    Visible = true;
                    hiliteLine(0);
                }
                else
                {
                    Visible = false;
                }

            }
            else
            {
                Visible = false;
            }

        }
        void addText(string s, string pattern)
        {

            int startFrom = Text.Length;
            AppendText(s + padding + "\n");
            // The offset is found on accent-stripped upper-cased copies: s " New York" with
            // pattern "york" gives 5, so four characters from startFrom + 5 are underlined.
            int matchingPoint = RemoveAccents(s).ToUpper().IndexOf(RemoveAccents(pattern).ToUpper());
            if (matchingPoint > -1)
            {
                SelectionStart = startFrom + matchingPoint;
                SelectionLength = pattern.Length;
                SelectionFont = new Font(Font,  FontStyle.Underline);
            }
        }
        public string RemoveAccents(string input)
        {
            // FormKD splits accented letters into a base letter plus combining marks. The ASCII
            // encoding with empty fallbacks then drops every non-ASCII character, so "Café"
            // becomes "Cafe", and characters without an ASCII base vanish entirely.
            string stFormD = input.Normalize(NormalizationForm.FormKD);
            Encoding nonunicode = Encoding.GetEncoding(Encoding.ASCII.CodePage, new EncoderReplacementFallback(""), new DecoderReplacementFallback(""));
            byte[] b = nonunicode.GetBytes(stFormD);
            return Encoding.ASCII.GetString(b);
        }

        void hiliteLine(int line)
        {
            if (line == 0)
            {
                SelectionStart = 0;
                SelectionLength = Text.Length;

                SelectionBackColor = BackColor;
                SelectionColor = ForeColor;

            }
            else if (line > 0 && line <= matches.Count)
            {
                // Restores the previously highlighted line first. Each line is found by splitting
                // Text on newlines and searching for the first occurrence of that line's text.
                if (prevLine > 0 && prevLine <= matches.Count)
                {
                    string prev = Text.Split('\n')[prevLine - 1];
                    SelectionStart = Text.IndexOf(prev);
                    SelectionLength = prev.Length;
                    SelectionBackColor = BackColor;
                    SelectionColor = ForeColor;
                }
                string curLine = Text.Split('\n')[line - 1];
                SelectionStart = Text.IndexOf(curLine);
                SelectionLength = curLine.Length;
                SelectionBackColor = HiliteBackground;
                SelectionColor = HiliteForeground;
                prevLine = line;
            }
            Invalidate();
        }

        #endregion

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion 
	}
}
