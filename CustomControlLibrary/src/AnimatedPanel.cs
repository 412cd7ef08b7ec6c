using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;

namespace CustomControlLibrary
{
	#region Sprite Object

	/// <summary>
	/// Scrollable panel that paints sprites in virtual coordinates and can animate them between
	/// layouts using a timer.
	/// </summary>
	public class AnimatedPanel : System.Windows.Forms.Panel
	{
		#region Private definiions
		private int virtualHeight; // size of complete display in control pixels
		private int virtualWidth;
		/// <summary>
		/// These public counters are only statistics about the animation. They are reset each time
		/// DoAnimate runs.
		/// </summary>
		public int swapTickCount;
		public int shapeTickCount;
		public int shapeDrawCount;
		public int shapeRenderCount;
		public int tickSkipCount;
		private SpriteCollection _sprites = new SpriteCollection();
		private System.Windows.Forms.Timer animationTimer = new System.Windows.Forms.Timer();
		public System.Windows.Forms.Label point;
		private System.Drawing.Rectangle _limits;
		private System.Drawing.Rectangle _visibleWindow;
		private bool _animateinprogress;

		public int tickCount;
		public int tickTotal;
		private int swapStarted;

		private SpriteCollection _arrCollection;
		private AlignProperty _arrAlign;
		private LineAlignProperty _arrLineAlign;
		private System.Windows.Forms.Padding _arrMargin;
		private int _arrPadding;
		private bool _arrAnimate;

		private System.ComponentModel.IContainer components;
		#endregion

		#region Enum Properties
		public enum AlignProperty
		{
			Left,
			Right,
			Centre,
			Adjust
		}

		public enum LineAlignProperty
		{
			Top,
			Bottom,
			Centre
		}
		#endregion

		public AnimatedPanel()
		{
			InitializeComponent();

			animationTimer.Tick += new EventHandler(animationTimer_Tick);

			_sprites = new SpriteCollection();

			// Set styling for panel
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
				| ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			// Enable default scroll bars
			this.AutoScroll = true;

			// Display size must be set to limits, otherwise can't scroll
			point = new Label();
			point.AutoSize = false;
			point.Size = new Size(1,1);
			point.BackColor = this.BackColor;
			// This 1x1 label is moved to the far corner of the virtual area, so AutoScroll sizes
			// the scrollbars to the virtual size.
			this.Controls.Add(point);

			this.Scroll += new ScrollEventHandler(AnimatedPanel_Scroll);
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
		}
		#endregion

		private void AnimatedPanel_Scroll(object sender, ScrollEventArgs e)
		{
			VisibleWindow = new Rectangle(
				this.HorizontalScroll.Value,
				this.VerticalScroll.Value,
				this.ClientRectangle.Width - (this.VerticalScroll.Visible ? 18 : 0), 
				this.ClientRectangle.Height - (this.VerticalScroll.Visible ? 18 : 0));
			Invalidate();
		}

		public void AddSprite(Sprite s)
		{
			_sprites.Add(s);
		}

		public void SetVirtualPanelSize(int width, int height)
		{
			virtualWidth = width;
			virtualHeight = height;
			// Move the label around to adjust the scrollbars as needed
			point.Location = new Point(width, height);
			// Limits and VisibleWindow are read from the scrollbars, so the label must be moved
			// first.
			Limits = new Rectangle(
				this.ClientRectangle.X,
				this.ClientRectangle.Y,
				this.HorizontalScroll.Maximum + this.ClientRectangle.Width - (this.VerticalScroll.Visible ? 18 : 0),
				this.VerticalScroll.Maximum + this.ClientRectangle.Height - (this.HorizontalScroll.Visible ? 18 : 0));
			VisibleWindow = new Rectangle(
				this.HorizontalScroll.Value,
				this.VerticalScroll.Value,
				this.ClientRectangle.Width - (this.VerticalScroll.Visible ? 18 : 0), 
				this.ClientRectangle.Height - (this.VerticalScroll.Visible ? 18 : 0));
		}

		public void DoAnimate( int totMS, int tickSize)
		{
			swapTickCount = 0;
			shapeTickCount = 0;
			shapeDrawCount = 0;
			shapeRenderCount = 0;
			tickSkipCount = 0;
			AnimateInProgress = true;
			// The number of frames is the integer quotient. For example, 250ms with a 25ms tick
			// gives 10 frames. If totMS is less than tickSize, this gives 0, and the first tick
			// just stops the timer.
			int tickTot = totMS / tickSize;

			tickCount = 0;
			tickTotal = tickTot;
			animationTimer.Interval = tickSize;
			animationTimer.Enabled = true;
			// The start time is recorded so later ticks can measure how far behind the animation
			// has fallen.
			swapStarted = System.Environment.TickCount; 
		}

		#region OnPaint
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			foreach (Sprite s in this._sprites)
			{
				s.Draw(pe.Graphics);
			}
		}
		#endregion

		public System.Drawing.Rectangle Limits
		{
			get { return _limits; }
			set { _limits = value; }
		}

		public System.Drawing.Rectangle VisibleWindow
		{
			get { return _visibleWindow; }
			set { _visibleWindow = value; }
		}

		public bool AnimateInProgress
		{
			get { return _animateinprogress; }
			set { _animateinprogress = value; }
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// Recalculate limits and visible
			SetVirtualPanelSize(virtualWidth, virtualHeight);
			// Rearrange
			Rearrange();
			base.OnSizeChanged (e);
		}

		private void animationTimer_Tick(object sender, EventArgs e)
		{
			swapTickCount ++;
			tickCount ++;

			//Time to stop
			if (tickCount == tickTotal)
			{
				// Finish all sprites
				foreach (Sprite s in _sprites)
				{
					// The last tick snaps every sprite exactly to its target, which removes the
					// rounding left by the interpolation.
					s.Location = s.EndLocation;
					s.Size = s.EndSize;
				}
				AnimateInProgress = false;
				Invalidate();
				animationTimer.Enabled = false;
			}
			else if (tickCount < tickTotal)
			{
				// Get each object to generate new animation data
				foreach (Sprite s in _sprites)
				{
					s.Tick();
				}

				//If this tick is part of animation where shapes only update on 1/3 ticks then skip drawing screen
				//Use time elapsed to decide number of rows to skip
				if (tickCount % 4 < 3)
				{
					// When the animation runs late, frames are skipped. Ticks with tickCount%4 < 3
					// are dropped once 500ms behind; even ticks are dropped once 250ms behind.
					// Sprite positions still advance on every tick.
					if (System.Environment.TickCount - swapStarted > tickCount * animationTimer.Interval + 500)
					{
						//Skip drawing it
						tickSkipCount ++; 
						return;
					}
				}
				if (tickCount % 2 == 0)
				{
					if (System.Environment.TickCount - swapStarted > tickCount * animationTimer.Interval + 250)
					{
						//Skip drawing it
						tickSkipCount ++; 
						return;
					}
				}

				//Invalidate panel
				Invalidate();
			}
			else
			{
				animationTimer.Enabled = false;
			}
		}

		#region Object Layout (Horizontal)
		/// <summary>
		/// Places one line of sprites left to right. Location is the sprite centre, hence the
		/// half-size offsets. ypos then advances to the bottom of the tallest sprite plus padding.
		/// </summary>
		private void ArrangeLine(SpriteCollection c, ref int ypos, int w)
		{
			//Position leftmost object
			int pos;
			int maxht = 0;
			pos = _arrMargin.Left;

			//Call each object's draw method
			foreach (Sprite s in c)
			{
				//Work along the line
				if (_arrAnimate)
				{
					s.StartLocation = s.Location;
					s.StartSize = s.Size;
					// In animated mode only the target is set. Tick interpolates from the current
					// location to this target.
					s.EndLocation = new Point(pos + s.Size.Width / 2,ypos + s.Size.Height / 2);
					s.EndSize = s.Size;
				}
				else
				{
					s.Location = new Point(pos + s.Size.Width / 2,ypos + s.Size.Height / 2);
				}
				pos += s.Size.Width + _arrPadding;
				if (ypos + s.Size.Height + _arrPadding > maxht)
				{
					maxht = ypos + s.Size.Height + _arrPadding;
				}
			}
			//Move ypos
			ypos = maxht;
		}
		#endregion

		public void AutoArrange(SpriteCollection c, AlignProperty align, LineAlignProperty lineAlign, 
			System.Windows.Forms.Padding margin, int padding, bool animate)
		{
			// Set properties
			_arrCollection = c;
			_arrAlign = align;
			_arrLineAlign = lineAlign;
			_arrMargin = margin;
			_arrPadding = padding;
			_arrAnimate = animate;

			//Reset the sprites only if we're not animating.  
			//If we're animating then we want to move the animation between the current sprite locations and the new arrangement
			if (!animate)
				_sprites = new SpriteCollection();

			//Reset scroll bars
			this.VerticalScroll.Value = 0;
			this.HorizontalScroll.Value = 0;

			//Arrange the sprite properties
			Rearrange();
		}

		/// <summary>
		/// Lays out the arranged collection in wrapping lines, sizes the virtual area, then either
		/// animates or repaints. It does nothing until AutoArrange has been called.
		/// </summary>
		public void Rearrange()
		{
			if (_arrCollection == null)
				return;

			//Calculate available width
			int width = this.ClientRectangle.Width - 18;    //Scrollbar margin

			SpriteCollection line = new SpriteCollection();
			int xpos = _arrMargin.Left;
			int ypos = _arrMargin.Top;
			int cnt = 0;

			//Arrange each sprite on a line
			foreach (Sprite s in _arrCollection)
			{
				//Set panel
				cnt ++;
				s.ParentPanel = this;
				// Every sprite is forced to Inline, so the Block branch below is never reached
				// from here.
				s.Display = Sprite.DisplayProperty.Inline;
				s.BackColor = this.BackColor;
				s.ForeColor = Color.DarkViolet;

				//Add to sprite collection
				if (!_sprites.Contains(s))
				{
					_sprites.Add(s);
				}

				if (s.Display == Sprite.DisplayProperty.Inline)
				{
					//Determine where to put it - on this line or on a new one?
					if (line.Count > 0)
					{
						//line will wrap, so go to next line
						if (xpos + s.Size.Width + _arrMargin.Right > width)
						{
							//Draw the line
							ArrangeLine(line, ref ypos, width);

							//Scroll line down
							xpos = _arrMargin.Left;
							line = new SpriteCollection();
						}
					}
					//Add to current line
					line.Add(s);
					xpos += s.Size.Width + _arrPadding;
				}
				else if (s.Display == Sprite.DisplayProperty.Block)
				{
					//Add a block item with a min 2 width
					if (line.Count > 1)
					{
						//Draw the line
						ArrangeLine(line, ref ypos, width);
						line = new SpriteCollection();
					}
					//Add to current line
					line.Add(s);
					//Draw the line (1 object)
					ArrangeLine(line, ref ypos, width);
					line = new SpriteCollection();
				}
			}

			//Draw any remaining line items
			if (line.Count > 0)
			{
				ArrangeLine(line, ref ypos, width);
			}

			//Determine virtual size
			virtualHeight = ypos + _arrMargin.Bottom;
			
			// Only the height is recomputed. virtualWidth keeps its earlier value.
			SetVirtualPanelSize(virtualWidth, virtualHeight);

			if (_arrAnimate)
				DoAnimate(250, 25);
			else
				Invalidate();
		}
}
	#endregion
}
