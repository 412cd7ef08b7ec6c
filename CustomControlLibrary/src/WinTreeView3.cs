/*
 * Extends TreeView with an OwnerDrawn styling that paints each node itself: gradient bands
 * coloured by depth, a +/- glyph, a rounded badge taken from trailing "(...)" text, and a star
 * rating for nodes whose Name carries a score. In that mode a click handler toggles expansion from
 * the glyph and builds a multi-node selection in the public SelectedNodes list, which the painter
 * reads. AfterSelect resets that list to the single new node unless Shift or Ctrl is held. Any
 * styling other than Standard also applies the explorer window theme when the handle is created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CustomControlLibrary
{
	public class WinTreeView3 : TreeView
	{
		#region Native stuff
		[DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
		private static extern int SetWindowTheme(IntPtr hWnd, 
												 string pszSubAppName, string pszSubIdList);
		#endregion

		#region Private definitions
		/// <summary>
		/// Pixels of indent per level, used both when shifting drawn nodes and when hit-testing the
		/// +/- glyph, so the two stay in line.
		/// </summary>
		private int indent = 10;
		private bool _nohoriz = true;
		private bool _multiSelect = true;

		/// <summary>
		/// Current selection while MultiSelect is on; the click and AfterSelect handlers maintain
		/// it, and the draw handler highlights its members.
		/// </summary>
		public List<TreeNode> SelectedNodes = new List<TreeNode>();
		#endregion

		#region Operating constants
		public enum TreeAppearance
		{
			Standard,
			Modern,
			OwnerDrawn
		}
		#endregion

		public WinTreeView3()
		{
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			this.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.WinTreeView3_AfterSelect);
		}

		/// <summary>
		/// Hooked up only in OwnerDrawn mode. Child nodes are shifted right and narrowed by indent
		/// per level: at level 2 with a bounds width of 200, x grows by 20 and width becomes 199 -
		/// 20 = 179.
		/// </summary>
		private void WinTreeView_DrawNode(object sender, System.Windows.Forms.DrawTreeNodeEventArgs e)
		{
			//Extend rectangle
			int height = e.Bounds.Height;
			int width = e.Bounds.Width - 1;
			int x = e.Bounds.X;
			int y = e.Bounds.Y;

			if (e.Node.Level > 0)
			{
				x += indent * e.Node.Level;
				width -= indent * e.Node.Level;
			}
			Rectangle rc = new Rectangle(x, y, width, height);
			
			//Don't render anything with 0 width
			if (rc.Width > 0 && rc.Height > 0)
			{
				bool selected = false;
				if (!MultiSelect)
				{
					selected = e.Node.IsSelected;
				}
				else
				{
					selected = SelectedNodes.Contains(e.Node);
				}

				//Set up background brush
				Brush GradientFill;
				// Vertical (90 degree) gradient from Lighten(colour, 30) to Darken(colour, 0);
				// level 0 uses the level-1 colours, deeper levels the level-2 colours.
				if (selected)
				{
        			if (e.Node.Level == 0)
          				GradientFill = new System.Drawing.Drawing2D.LinearGradientBrush(rc, 
					ColourFunctions.Lighten(_level1Hilite,30), ColourFunctions.Darken(_level1Hilite,0), 90);
					else		
          				GradientFill = new System.Drawing.Drawing2D.LinearGradientBrush(rc, 
					ColourFunctions.Lighten(_level2Hilite,30), ColourFunctions.Darken(_level2Hilite,0), 90);
				}
				else
				{
        			if (e.Node.Level == 0)
          				GradientFill = new System.Drawing.Drawing2D.LinearGradientBrush(rc, 
					ColourFunctions.Lighten(_level1Color,30), ColourFunctions.Darken(_level1Color,0), 90);
					else		
          				GradientFill = new System.Drawing.Drawing2D.LinearGradientBrush(rc, 
					ColourFunctions.Lighten(_level2Color,30), ColourFunctions.Darken(_level2Color,0), 90);
				}

				//Set up border pen
				Pen BorderPen;
				if (e.Node.Level > 0)
				{
          			BorderPen = new Pen(ColourFunctions.Darken(_level2Color,30));      
				}
				else
				{
					if (selected)
						BorderPen = new Pen(ColourFunctions.Darken(_level1Hilite,30));
					else
          				BorderPen = new Pen(ColourFunctions.Darken(_level1Color,30));      
				}

				// Text colour is picked against the gradient's second colour. The cast holds
				// because every branch above builds a LinearGradientBrush.
				Color FontColour = ColourFunctions.IdealTextColor(((LinearGradientBrush)GradientFill).LinearColors[1]);
				Brush FontBrush = new SolidBrush(FontColour);              

				// Level 0 fills the indented rectangle, level 1 the full node bounds, and deeper
				// levels use the gradient only when selected and otherwise draw a flat band with
				// side and bottom lines.
				if (e.Node.Level == 0)
				{
					e.Graphics.FillRectangle(GradientFill, rc);      
					e.Graphics.DrawRectangle(BorderPen, rc);
				}
				else if (e.Node.Level == 1)
				{
					e.Graphics.FillRectangle(GradientFill, e.Bounds);
					e.Graphics.DrawRectangle(BorderPen, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height);
				}
				else
				{
					if (selected)
						e.Graphics.FillRectangle(GradientFill, e.Bounds);
					else
						e.Graphics.FillRectangle(new SolidBrush(_level2Color), e.Bounds);

					e.Graphics.DrawLine(BorderPen,
						e.Bounds.X,
						e.Bounds.Y,
						e.Bounds.X,
						e.Bounds.Bottom);
					e.Graphics.DrawLine(BorderPen,
						e.Bounds.Right - 1,
						e.Bounds.Y,
						e.Bounds.Right - 1,
						e.Bounds.Bottom);         
					e.Graphics.DrawLine(BorderPen,
						e.Bounds.X,
						e.Bounds.Bottom + 1,
						e.Bounds.Right - 1,
						e.Bounds.Bottom + 1);         
				}

				//Highlight the top rectangle
				if (e.Node.Level == 0)
				{ 
					Pen glow = new Pen(Color.FromArgb(50, Color.White));
					e.Graphics.DrawLine(glow, 
						rc.X,
						rc.Y + 1,
						rc.X + rc.Width,
						rc.Y + 1);
				}

				// Text starts 4 pixels in, plus 10 when the expand glyph is drawn at x + 3.
				int pos = x + 4;
				if (e.Node.Nodes.Count > 0)
				{
					//Draw the +/- to indicate expand/collapse
					if (e.Node.IsExpanded) 
						Imaging.DrawImage(e.Graphics, Properties.Resources.minus, x + 3, y + 6);
					else
						Imaging.DrawImage(e.Graphics, Properties.Resources.plus, x + 3, y + 6);
					pos += 10;   
				}
				// Text such as "Rock (12)" gives last 5, end 8 and rem "12"; the badge shows "12"
				// and the label is Substring(0, 4), "Rock".
				if (e.Node.Text.Trim().EndsWith(")") && !e.Node.Text.Trim().StartsWith("(") && e.Node.Text.Contains("("))
				{
					int end = e.Node.Text.LastIndexOf(")");
					int last = e.Node.Text.LastIndexOf("(");
					string rem = e.Node.Text.Substring(last + 1, end - last -1);
					float remWidth;
					Font rfont = new Font("Tahoma",7);
					remWidth = DrawHelp.MeasureString(e.Graphics, rem, rfont, true).Width;
					// The badge sits at the right of the bounds, 8 pixels wider than the measured
					// text and 14 high, with the text 4 pixels inside it.
					Imaging3.FillRoundedRectangle(e.Graphics, e.Node.Level == 0 ? Brushes.White : Brushes.LightGray, 
						e.Bounds.Width - remWidth - 14, y + 3, remWidth + 8, 14, 8);
					Imaging3.DrawRoundedRectangle(e.Graphics, e.Node.Level == 0 ? Pens.DimGray : Pens.SteelBlue	,
						e.Bounds.Width - remWidth - 14, y + 3, remWidth + 8, 14, 8);
					e.Graphics.DrawString(rem, rfont, e.Node.Level == 0 ? Brushes.DimGray : Brushes.Black, 
						e.Bounds.Width - remWidth - 10, y + 5);
					// The clip region keeps the label and stars out of the badge area at the
					// right. It is reset after them, as Mono draws every node on one Graphics.
					e.Graphics.SetClip(new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 22, e.Bounds.Height));

					// The score counts half stars out of five: 7 gives 3 full stars, one half
					// star, then empty stars from (7 + 1) / 2 = 4 up to 5, one more. int.Parse
					// throws if the rest of the Name is not a number.
					if (e.Node.Name.StartsWith("Album Score: "))
					{
						int score =  int.Parse(e.Node.Name.Replace("Album Score: ",""));
						int full = score / 2;
						pos += 3;
						for (int i=0 ; i < full ; i++)
						{
							e.Graphics.DrawImage(Properties.Resources.full_star, pos, y + 4, 12, 12);
							pos += 12;
						}	
						if (full * 2 < score)
						{
							e.Graphics.DrawImage(Properties.Resources.half_star, pos, y + 4, 12, 12);
							pos += 12;
						}
						for (int i = (score + 1) / 2 ; i < 5 ; i ++)
						{
							e.Graphics.DrawImage(Properties.Resources.empty_star, pos, y + 4, 12, 12);
							pos += 12;
						}
					}
					else
						e.Graphics.DrawString(e.Node.Text.Substring(0,last-1), Font, FontBrush, pos, y + 3);
					e.Graphics.ResetClip();
				}
				else 
					e.Graphics.DrawString(e.Node.Text, Font, FontBrush, pos, y + 3);
			}

		}

		/// <summary>
		/// The theme is applied only here, so a later change to Styling takes effect only when the
		/// handle is created again.
		/// </summary>
		protected override void CreateHandle()
		{
			base.CreateHandle();
			if (Styling != TreeAppearance.Standard)
			{
				try
				{
					SetWindowTheme(this.Handle, "explorer", null);
				}
				catch (DllNotFoundException) { } // no uxtheme.dll (Mono): keep the default look
				catch (EntryPointNotFoundException) { }
			}
		}

		/// <summary>
		/// Read when the window is created; setting NoHorizontalScroll afterwards changes nothing
		/// until the handle is recreated.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams param = base.CreateParams;
				if (NoHorizontalScroll)
				{
					param.Style |= 0x8000; // Turn on TVS_NOHSCROLL
				}
				return param;
			}
		}

		[DefaultValue(true)]
		[Category("Appearance")]
		[Browsable(true)]
		[Description("Suppress the horizontal scrollbar")]
		[DisplayName("No Horizontal Scrollbar")]
		public bool NoHorizontalScroll
		{
			get { return _nohoriz; }
			set { _nohoriz = value; }
		}


		[Category("Behaviour")]
		[DefaultValue(true)]
		[Browsable(true)]
		[DisplayName("Multi-node selection")]
		public bool MultiSelect
		{
			get { return _multiSelect; }
			set { _multiSelect = value; }
		}

		/// <summary>
		/// Provides the styling for the treeview
		/// </summary>
		private TreeAppearance _style = TreeAppearance.Modern;
		[DefaultValue(typeof (TreeAppearance), "Modern")]
		[Browsable(true)]
		[DisplayName("Styling")]
		[Description("Display the tree with styling")]
		[Category("Appearance")]
		public TreeAppearance Styling
		{
			get { return _style; }
			// Handlers are removed before they are added, so setting OwnerDrawn twice never
			// subscribes twice. ItemHeight 20 fits the fixed offsets used by the painter, and the
			// native +/- and root lines are hidden because the painter draws its own glyph.
			set 
			{ 
				_style = value; 
				if (_style == TreeAppearance.OwnerDrawn)
				{
					this.DrawMode = TreeViewDrawMode.OwnerDrawAll;
					ItemHeight = 20;
					DrawNode -= new System.Windows.Forms.DrawTreeNodeEventHandler(this.WinTreeView_DrawNode);
					DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.WinTreeView_DrawNode);
					NodeMouseClick -= new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.WinTreeView_NodeMouseClick);
					NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.WinTreeView_NodeMouseClick);		
					ShowPlusMinus = false;
					ShowRootLines = false;
				}
				else
				{
					this.DrawMode = TreeViewDrawMode.Normal;
					DrawNode -= new System.Windows.Forms.DrawTreeNodeEventHandler(this.WinTreeView_DrawNode);
					NodeMouseClick -= new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.WinTreeView_NodeMouseClick);		
				}
			}
		}


		/// <summary>
		/// The glyph hit area runs 12 pixels from 3 + indent * level, the same place the painter
		/// draws it: at level 1 that is x = 13 to 25.
		/// </summary>
		private void WinTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Node.Nodes.Count > 0)
			{
				int pos = 3;
				if (e.Node.Level > 0)
				{
					pos += indent * e.Node.Level;
				}
				if (e.X >= pos && e.X <= pos + 12)
				{
					// On +/- sign - toggle node
					if (e.Node.IsExpanded) 
						e.Node.Collapse();
					else
						e.Node.Expand();
					return;
				}
			}

			if (SelectedNodes.Count == 1 && SelectedNodes[0] == e.Node)
			{
				//Do nothing because node is already selected		
				return;
			}

			if (!MultiSelect)
			{
				if (!e.Node.IsSelected)
				{
					SelectedNodes.Clear();
					SelectedNodes.Add(e.Node);
					e.Node.TreeView.SelectedNode = e.Node;
				}
			}
			else
			{
				//Is no shift or control pressed then clear all nodes
				if ((ModifierKeys & Keys.Shift) == 0
				 && (ModifierKeys & Keys.Control) == 0)
				{
					//Then clear selection
					SelectedNodes.Clear();
					SelectedNodes.Add(e.Node);
				}

				//Is selectedNodes is anything but current type of node then clear
				if (SelectedNodes.Count > 0)
				{
					// The list is cleared only when its first node differs from the clicked one in
					// both level and parent.
					if (SelectedNodes[0].Level != e.Node.Level
					 && SelectedNodes[0].Parent != e.Node.Parent)
					{
						SelectedNodes.Clear();
					}
				}


				//Select all inbetween
				if ( (ModifierKeys & Keys.Shift) == Keys.Shift
				&& SelectedNodes.Count > 0)
				{
					//Get the start and end indexes
					int start = -1;
					// The clicked node is added, then its sibling list (the parent's Nodes, or the
					// root Nodes) is scanned for the first and last selected index, and every node
					// between them is added. With siblings A to E, B selected and D shift-clicked,
					// start is 1, end is 3, and C is added.
					int end = -1;

					//Always add current node to the selection
					if (!SelectedNodes.Contains(e.Node))
					{
						SelectedNodes.Add(e.Node);
					}

					//If it's a child node add all the sibling nodes between current and all the other current selections
					if (e.Node.Parent != null)
					{
						//Determine minimum and maximum indexes of the selected nodes
						for (int i = 0; i < e.Node.Parent.Nodes.Count; i++)
						{
							if (SelectedNodes.Contains(e.Node.Parent.Nodes[i]))
							{
								if (start == -1) start = i;
								end = i;
							}
						}

						//Now add them if they're not there already
						for (int i = start; i <= end; i++)
						{
							if (!SelectedNodes.Contains(e.Node.Parent.Nodes[i]))
							{
								SelectedNodes.Add(e.Node.Parent.Nodes[i]);
							}
						}
					}
					else
					{
						//Determine minimum and maximum indexes of the selected nodes
						for (int i = 0; i < Nodes.Count; i++)
						{
							if (SelectedNodes.Contains(Nodes[i]))
							{
								if (start == -1) start = i;
								end = i;
							}
						}

						//Now add them if they're not there already
						for (int i = start; i <= end; i++)
						{
							if (!SelectedNodes.Contains(Nodes[i]))
							{
								SelectedNodes.Add(Nodes[i]);
							}
						}
					}
				}
				else
				{
					// Ctrl alone toggles the clicked node in or out of the list.
					if ((ModifierKeys & Keys.Control) == Keys.Control)
					{
						//Remove if already selected
						if (SelectedNodes.Contains(e.Node) 
						 && SelectedNodes.Count > 1)
							SelectedNodes.Remove(e.Node);
						else
							SelectedNodes.Add(e.Node);
					}
				}

				//Sort alphabetically
				if (SelectedNodes.Count > 1)
				{
					// Each node is removed and appended again in text order, so [C, A, B] becomes
					// [A, B, C]. A node whose Text repeats an earlier one is not moved and ends up
					// ahead of the sorted ones.
					SortedList list = new SortedList();
					foreach (TreeNode node in SelectedNodes)
					{
						if (!list.ContainsKey(node.Text))
						{
							list.Add(node.Text, node);
						}
					}
					foreach (TreeNode node in list.Values)
					{
						SelectedNodes.Remove(node);
						SelectedNodes.Add(node);
					}
				}
				// This raises AfterSelect, which leaves the list alone while Shift or Ctrl is
				// held, so the multi-selection built above is kept.
				e.Node.TreeView.SelectedNode = e.Node;
			}
			Refresh();
		}

		/// <summary>
		/// Also runs for keyboard and programmatic selection; without modifiers, or with
		/// MultiSelect off, the list becomes just the new node.
		/// </summary>
		private void WinTreeView3_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (!MultiSelect 
				|| ((ModifierKeys & Keys.Shift) == 0
					&& (ModifierKeys & Keys.Control) == 0)
				)
			{
				SelectedNodes.Clear();
				SelectedNodes.Add(e.Node);
			}
		}

		#region Property colors
		/// <summary>
		/// These defaults match the DefaultValue attributes below, so the designer does not
		/// serialize unchanged colours; each setter invalidates the tree so it repaints.
		/// </summary>
		Color _level1Color = Color.DimGray;
		Color _level1Hilite = Color.Gold;
		Color _level2Color = Color.WhiteSmoke;
		Color _level2Hilite = Color.LemonChiffon;

		// Level1Color color property
		[DefaultValue(typeof(Color), "DimGray")]
		[Browsable(true)]
		[DisplayName("Level1Colour"), Category("Appearance")]
		public Color Level1Color
		{
			get
			{
				return _level1Color;
			}
			set
			{
				_level1Color = value;
				Invalidate();
			}
		}

		// Level1Hilite color property
		[DefaultValue(typeof(Color), "Gold")]
		[Browsable(true)]
		[DisplayName("Level1Hilite"), Category("Appearance")]
		public Color Level1Hilite
		{
			get
			{
				return _level1Hilite;
			}
			set
			{
				_level1Hilite = value;
				Invalidate();
			}
		}

		// Level2Color color property
		[DefaultValue(typeof(Color), "WhiteSmoke")]
		[Browsable(true)]
		[DisplayName("Level2Colour"), Category("Appearance")]
		public Color Level2Color
		{
			get
			{
				return _level2Color;
			}
			set
			{
				_level2Color = value;
				Invalidate();
			}
		}

		// Level2Hilite color property
		[DefaultValue(typeof(Color), "LemonChiffon")]
		[Browsable(true)]
		[DisplayName("Level2Hilite"), Category("Appearance")]
		public Color Level2Hilite
		{
			get
			{
				return _level2Hilite;
			}
			set
			{
				_level2Hilite = value;
				Invalidate();
			}
		}

		#endregion

	}

}
