/*
 * Draws a horizontal progress bar inside a panel. Every property setter stores its value and
 * invalidates the control. The repaint in OnPaintBackground then draws the border, a fill
 * proportional to Value over MaxValue, an optional glossy 3D overlay and an optional caption. The
 * surface is cleared first, so each paint shows only the current property values.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace CustomControlLibrary
{
    public class ProgressPanel : System.Windows.Forms.Panel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Denominator for both the fill width and the percentage; the default of 100 lets Value
        /// act directly as a percentage.
        /// </summary>
        int maxVal = 100;
        string displayText = "";
        int val;
        bool _3d = true;

        bool showVal = false;
        Color _borderCol = Color.DimGray;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ProgressPanel
            // 
            this.Name = "ProgressPanel";
            this.Size = new System.Drawing.Size(338, 36);
            this.ResumeLayout(false);

        }

        #endregion

        public ProgressPanel()
        {
            InitializeComponent();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                SuspendLayout();
                base.OnPaintBackground(e);
                // Clearing the whole surface means a smaller Value leaves no stale fill from an
                // earlier paint.
                e.Graphics.Clear(BackColor);

                // Multiplying before dividing keeps integer division from truncating to zero:
                // Width 338, Value 50 and MaxValue 100 give 336*50/100 = 168. A MaxValue of 0
                // makes this throw, and the empty catch then ends the paint with only the cleared
                // background.
                int w = (int)((Width - 2) * Value / MaxValue);
                e.Graphics.DrawRectangle(new Pen(_borderCol), new Rectangle(0, 0, Width - 1, Height - 1));

                using (SolidBrush b = new SolidBrush(ForeColor))
                {
                    // The fill starts one pixel in so the border stays visible; ForeColor is the
                    // bar colour, not the text colour.
                    e.Graphics.FillRectangle(b, new Rectangle(1, 1, w, Height - 2));

                    if (ThreeDimensional)
                    {
                        // Translucent white over the upper half of the fill gives the raised look;
                        // at Height 36 it is 34/2 - 1 = 16 pixels tall.
                        using (SolidBrush b2 = new SolidBrush(Color.FromArgb(82, Color.White)))
                        {
                            e.Graphics.FillRectangle(b2, new Rectangle(1, 1, w, (Height - 2) / 2 - 1));
                        }
                        using (Pen p = new Pen(Color.FromArgb(35, Color.Black), 2))
                        {
                            // A two-pixel translucent dark line marks the right end of the fill.
                            e.Graphics.DrawLine(p, w + 1, 1, w + 1, Height - 1);
                        }
                    }
                }
                if (ShowValue || DisplayText != "")
                {
                    StringFormat sf = new StringFormat();
                    // The caption is left-aligned when DisplayText is set and centred when only
                    // the percentage is shown.
                    sf.Alignment = DisplayText != "" ? StringAlignment.Near : StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    string text = "";
                    if (DisplayText != "")
                        text = " " + DisplayText + " ";
                    if (ShowValue)
                    {
                        // Uses the same scaling as the fill: Value 50 of MaxValue 200 shows
                        // "(25%)", and with DisplayText "Saving" the caption becomes " Saving
                        // (25%)".
                        int v = (int)(Value * 100 / MaxValue);
                        text += "(" + v.ToString() + "%)";
                    }
                    // The caption is always black over the whole client area, whatever ForeColor
                    // is.
                    e.Graphics.DrawString(text, Font, Brushes.Black, ClientRectangle, sf);
                }
                ResumeLayout();
            }
            catch
            {
            }
        }
        [DefaultValue(100),
        Category("Data"),
        Localizable(true),
        Bindable(true),
        DisplayName("MaxValue"),
        Description("Maximum Value")]
        public int MaxValue
        {
            get { return maxVal; }
            set
            {
                maxVal = value;
                // Invalidate triggers the repaint; every setter here follows the same
                // store-then-invalidate pattern.
                this.Invalidate();

            }
        }

        [DefaultValue(0),
        Category("Data"),
         Localizable(true),
         Bindable(true),
         Description("Value (eg percentage)"),
         DisplayName("Value")]
        public int Value
        {
            get { return val; }
            set
            {
                // Value is not clamped against 0 or MaxValue, either here or when painting.
                val = value;
                this.Invalidate();

            }
        }
        [DefaultValue(false),
        Category("Appearance"),
         Localizable(true),
         Bindable(true),
         Description("Show Value"),
         DisplayName("ShowValue")]
        public bool ShowValue
        {
            get { return showVal; }
            set
            {
                showVal = value;
                this.Invalidate();

            }

        }

        [Category("Appearance"),
        Bindable(true),
        Description("Display Text"),
        DisplayName("DisplayText")]
        public string DisplayText
        { 
            get{
                return displayText;
            }

            set
            {
                displayText = value;
                this.Invalidate();
            }
        }


        [DefaultValue(true),
         Bindable(true),
         Category("Appearance"),
         Description("3D Appearance"),
         Localizable(true),
         DisplayName("3DAppearance")]
        public bool ThreeDimensional
        {
            get
            {
                return _3d;
            }
            set
            {
                _3d = value;
                Invalidate();
            }
        }

        [DefaultValue(typeof(Color), "DimGray"),
      Bindable(true),
      Category("Appearance"),
      Description("Border Colour"),
      Localizable(true),
      DisplayName("BorderColour")]
        public Color BorderColour
        {
            get
            {
                return _borderCol;
            }
            set
            {
                _borderCol = value;
                Invalidate();
            }
        }
    }
}
