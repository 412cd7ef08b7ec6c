/*
 * A TreeView with three looks chosen by Styling: any style but Standard applies the Explorer
 * visual theme when the handle is created, and OwnerDrawn also has WinTreeView_DrawNode paint
 * every node while WinTreeView_NodeMouseClick handles expand, collapse and selection clicks.
 * NoHorizontalScroll is read through CreateParams, so it only acts when the window handle is
 * created. AutoOpen hooks AfterSelect so that selecting a top-level node collapses the other roots
 * and expands it. The setters remove each handler before adding it, so repeated sets never
 * subscribe twice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Media;
using System.Runtime.InteropServices;

namespace CustomControlLibrary
{
    // a modern looking treeview with control over scrollbars

    public class WinTreeView : TreeView
    {
        private bool _autoOpen;

        /// <summary>
        /// Win32 call that gives the native control another visual style; it is missing on
        /// platforms without uxtheme.dll, which CreateHandle tolerates.
        /// </summary>
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        private static extern int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList);

        public enum TreeAppearance
        {
            Standard,
            Modern,
            OwnerDrawn,
        };

        /// <summary>
        /// Pixels of horizontal offset per node level, shared by drawing and click hit-testing so
        /// the glyph and its click zone line up.
        /// </summary>
        private int indent = 10;
        private bool _nohoriz = true;
        /// <summary>
        /// When true, unselected top-level nodes get the dark blue gradient and white text.
        /// </summary>
        private bool _darkLevel1 = true;
        private TreeAppearance _style = TreeAppearance.Modern;

        public WinTreeView()
        {
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        private void WinTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            var height = e.Bounds.Height;
            var width = e.Bounds.Width - 1;
            var x = e.Bounds.X;
            var y = e.Bounds.Y;

            if (e.Node.Level > 0)
            {
                // Deeper nodes start further right by indent per level and shrink by the same
                // amount, so a level 2 node starts 20 pixels in.
                x += (indent * e.Node.Level);
                width -= (indent * e.Node.Level);
            }

            var node = new Rectangle(x, y, width, height);

            // A node indented to zero or negative width, or with no height, is skipped, which also
            // keeps the gradient brushes from being built on an empty rectangle.
            if (node.Width > 0 && node.Height > 0)
            {
                Brush b;
                Pen p;
                Brush fontBrush;

                // Selected top-level rows get a yellow gradient, selected deeper rows a flat pale
                // yellow, unselected top-level rows a blue gradient when _darkLevel1 is set, and
                // everything else a grey-to-white fade.
                if (e.Node.IsSelected)
                {
                    if (e.Node.Level == 0)
                    {
                        b = new LinearGradientBrush(node, Color.FromArgb(255, 244, 180), Color.FromArgb(251, 221, 83), 90f);
                    }
                    else
                    {
                        b = Brushes.LemonChiffon;
                    }
                }
                else
                {
                    if (e.Node.Level == 0 && _darkLevel1)
                    {
                        b = new LinearGradientBrush(node, Color.FromArgb(93, 154, 195), Color.FromArgb(59, 110, 160), 90f);
                    }
                    else
                    {
                        b = new LinearGradientBrush(node, Color.FromArgb(241, 241, 241), Color.White, 90f);
                    }
                }

                // Outline colour is light grey for any child, gold for a selected top-level node
                // and dark blue otherwise.
                if (e.Node.Level > 0)
                {
                    p = new Pen(Color.FromArgb(204, 204, 204));
                }
                else
                {
                    if (e.Node.IsSelected)
                    {
                        p = new Pen(Color.FromArgb(244, 198, 63));
                    }
                    else
                    {
                        p = new Pen(Color.FromArgb(0, 65, 94));
                    }
                }

                if (e.Node.IsSelected)
                {
                    fontBrush = Brushes.Black;
                }
                else
                {
                    if (e.Node.Level == 0 && _darkLevel1)
                    {
                        fontBrush = Brushes.White;
                    }
                    else
                    {
                        fontBrush = Brushes.Black;
                    }
                }

                // Level 0 uses the indented rectangle, level 1 fills the full row bounds with a
                // box outline, and deeper levels fill white unless selected, drawing only side
                // lines and a line one pixel below the bounds.
                if (e.Node.Level == 0)
                {
                    e.Graphics.FillRectangle(b, node);
                    e.Graphics.DrawRectangle(p, node);
                }
                else if (e.Node.Level == 1)
                {
                    e.Graphics.FillRectangle(b, e.Bounds);
                    e.Graphics.DrawRectangle(p, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height);
                }
                else
                {
                    e.Graphics.FillRectangle(e.Node.IsSelected ? b : Brushes.White, e.Bounds);
                    e.Graphics.DrawLine(p, e.Bounds.X, e.Bounds.Y, e.Bounds.X, e.Bounds.Bottom);
                    e.Graphics.DrawLine(p, e.Bounds.Right - 1, e.Bounds.Y, e.Bounds.Right - 1, e.Bounds.Bottom);
                    e.Graphics.DrawLine(p, e.Bounds.X, e.Bounds.Bottom + 1, e.Bounds.Right - 1, e.Bounds.Bottom + 1);
                }

                if (e.Node.Level == 0)
                {
                    // A faint white line (alpha 50) one pixel below the top edge gives top-level
                    // rows a highlight.
                    var hili = new Pen(Color.FromArgb(50, Color.White));
                    e.Graphics.DrawLine(hili, node.X, node.Y + 1, node.X + node.Width, node.Y + 1);
                }

                var x_text = x + 4;

                // Nodes with children get the plus or minus image 3 pixels right of x, matching
                // the click zone in WinTreeView_NodeMouseClick, and their text moves 10 pixels
                // further right.
                if (e.Node.Nodes.Count > 0)
                {
                    if (e.Node.IsExpanded)
                    {
                        Imaging.DrawImage(e.Graphics, CustomControlLibrary.Properties.Resources.minus, x + 3, y + 6);
                    }
                    else
                    {
                        Imaging.DrawImage(e.Graphics, CustomControlLibrary.Properties.Resources.plus, x + 3, y + 6);
                    }

                    x_text += 10;
                }

                // Text like "Inbox (12)" is split into a label and a count badge: rc = 9 and lc =
                // 6, so the badge shows "12" and the label is Substring(0, 5), "Inbox", dropping
                // the space before the bracket.
                if (e.Node.Text.Trim().EndsWith(")") && !e.Node.Text.Trim().StartsWith("(") && e.Node.Text.Contains("("))
                {
                    var rc = e.Node.Text.LastIndexOf(")");
                    var lc = e.Node.Text.LastIndexOf("(");
                    var excess = e.Node.Text.Substring(lc + 1, rc - lc - 1);

                    var font = new Font("Tahoma", 7);
                    var w = DrawHelp.MeasureString(e.Graphics, excess, font, true).Width;

                    // The badge is a rounded box w + 8 wide and 14 high ending 6 pixels from the
                    // right edge, with its text inset 4 pixels.
                    Imaging3.FillRoundedRectangle(e.Graphics, e.Node.Level == 0 ? Brushes.White : Brushes.LightGray, (float)(e.Bounds.Width - (w) - 14), (float)y + 3, w + 8, 14, 8);
                    Imaging3.DrawRoundedRectangle(e.Graphics, e.Node.Level == 0 ? Pens.DimGray : Pens.SteelBlue, (float)(e.Bounds.Width - (w) - 14), (float)y + 3, w + 8, 14, 8);
                    e.Graphics.DrawString(excess, font, e.Node.Level == 0 ? Brushes.DimGray : Brushes.Black, (float)(e.Bounds.Width - (w) - 10), (float)y + 5);

                    // The label is clipped 22 pixels short of the right edge so long text stops
                    // before the badge area.
                    e.Graphics.SetClip(new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 22, e.Bounds.Height));
                    e.Graphics.DrawString(e.Node.Text.Substring(0, lc - 1), this.Font, fontBrush, x_text, e.Bounds.Y + 3);
                    // Mono draws every node on one Graphics: lift the clip for the nodes after this
                    e.Graphics.ResetClip();
                }
                else
                {
                    e.Graphics.DrawString(e.Node.Text, this.Font, fontBrush, x_text, e.Bounds.Y + 3);
                }
            }
        }

        protected override void CreateHandle()
        {
            base.CreateHandle();
            if (Styling != TreeAppearance.Standard)
            {
                try
                {
                    // The "explorer" sub-app name switches the native tree to the Explorer theme's
                    // look.
                    SetWindowTheme(this.Handle, "explorer", null);
                }
                catch (DllNotFoundException) { } // no uxtheme.dll (Mono): keep the default look
                catch (EntryPointNotFoundException) { }
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;

                if (NoHorizontalScroll)
                {
                    cp.Style |= 0X8000; // TVS_NOHSCROLL
                }

                return cp;
            }
        }

        [DefaultValue(true)]
        [Category("Appearance")]
        [DisplayName("No Horizontal Scrollbar")]
        [Description("Suppress the horizontal scrollbar")]
        [Browsable(true)]
        public bool NoHorizontalScroll
        {
            get
            {
                return _nohoriz;
            }

            set
            {
                _nohoriz = value;
            }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(TreeAppearance), "Modern")]
        [DisplayName("Styling")]
        [Description("Display the tree with styling")]
        [Browsable(true)]
        public TreeAppearance Styling
        {
            get
            {
                return _style;
            }

            set
            {
                _style = value;

                // Owner drawing replaces the native plus/minus and root lines, so they are
                // switched off, and the fixed 20 pixel height matches the offsets the drawing code
                // uses.
                if (_style == TreeAppearance.OwnerDrawn)
                {
                    this.DrawMode = TreeViewDrawMode.OwnerDrawAll;
                    this.ItemHeight = 20;
                    DrawNode -= new DrawTreeNodeEventHandler(WinTreeView_DrawNode);
                    DrawNode += new DrawTreeNodeEventHandler(WinTreeView_DrawNode);
                    NodeMouseClick -= new TreeNodeMouseClickEventHandler(WinTreeView_NodeMouseClick);
                    NodeMouseClick += new TreeNodeMouseClickEventHandler(WinTreeView_NodeMouseClick);
                    ShowPlusMinus = false;
                    ShowRootLines = false;
                }
                else
                {
                    this.DrawMode = TreeViewDrawMode.Normal;
                    DrawNode -= new DrawTreeNodeEventHandler(WinTreeView_DrawNode);
                    NodeMouseClick -= new TreeNodeMouseClickEventHandler(WinTreeView_NodeMouseClick);
                }
            }
        }

        private void WinTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Nodes.Count > 0)
            {
                var x = 3;
                if (e.Node.Level > 0)
                {
                    x = x + (indent * e.Node.Level);
                }

                // The hit zone is 13 pixels wide (x to x + 12), starting 3 pixels plus the level
                // indent in; for example a level 2 node toggles for clicks at X 23 to 35.
                if (e.X >= x && e.X <= x + 12)
                {
                    if (e.Node.IsExpanded)
                    {
                        e.Node.Collapse();
                    }
                    else
                    {
                        e.Node.Expand();
                    }
                }
            }

            if (!e.Node.IsSelected)
            {
                // Any click, including one on the glyph, selects the node if it is not already
                // selected.
                e.Node.TreeView.SelectedNode = e.Node;
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [DisplayName("Auto-open Level 1")]
        [Description("Auto-open Level 1 on selection (close others)")]
        [DefaultValue(false)]
        public bool AutoOpen
        {
            get
            {
                return _autoOpen;
            }
            set
            {
                _autoOpen = value;

                if (_autoOpen)
                {
                    AfterSelect -= new TreeViewEventHandler(WinTreeView_AfterSelect);
                    AfterSelect += new TreeViewEventHandler(WinTreeView_AfterSelect);
                }
                else
                {
                    AfterSelect -= new TreeViewEventHandler(WinTreeView_AfterSelect);
                }
            }
        }

        private void WinTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only top-level selections act: every expanded root, the selected one included, is
            // collapsed, and the selected one is then expanded.
            if (e.Node.Level == 0)
            {
                // node is highest level, so close all others
                foreach (TreeNode tn in e.Node.TreeView.Nodes)
                {
                    if (tn.IsExpanded)
                        tn.Collapse();
                }
                e.Node.Expand();
            }
        }
    }
}
