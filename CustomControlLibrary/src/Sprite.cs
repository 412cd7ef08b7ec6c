/*
 * Gives each sprite a position and size, a way to move between a start and an end state over a run
 * of ticks, and a draw step that works in the parent panel's scrolled coordinates. AnimatedPanel
 * calls Tick on each sprite for every timer step and Draw from its paint handler; both methods
 * return early until ParentPanel is set. Draw skips sprites outside the panel's VisibleWindow,
 * then translates the Graphics, calls the overridable RenderObject and restores the Graphics.
 * SpriteCollection is the typed list the panel keeps its sprites in.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CustomControlLibrary
{
	#region Sprite base class
	/// <summary>
	/// Descendents override the RenderObject method to draw themselves.
	/// Provides positioning, clipping against the visible window and animation between locations.
	/// </summary>
	public class Sprite
	{
		#region Private definitions
		private AnimatedPanel _parentPanel;
		private int _shapeNumber;

		private DisplayProperty _display;
		private Point _location;
		private Size _size;

		private Point _endlocation;
		private Point _startlocation;
		private Size _startsize;
		private Size _endsize;

		private Color _backColor;
		private Color _foreColor;
		private int _borderThickness;
		private float _transparency;
		#endregion

		#region Enum Properties
		/// <summary>
		/// Rearrange in AnimatedPanel lays out only Inline and Block sprites; a new sprite starts
		/// as None until Rearrange sets it to Inline.
		/// </summary>
		public enum DisplayProperty 
		{
			Inline,
			Block,
			None
		}
		#endregion

		#region Constructor
		public Sprite()
		{
			Display = DisplayProperty.None;
			Location= new Point(0,0);
			Size = new System.Drawing.Size(0,0);
			Transparency = 1.0F;
		}
		#endregion

		#region Properties

		public AnimatedPanel ParentPanel 
		{
			get { return _parentPanel; }
			set { _parentPanel = value; }
		}
		public int ShapeNumber 
		{
			get { return _shapeNumber; }
			set { _shapeNumber = value; }
		}
		public DisplayProperty Display 
		{
            get { return _display; }
            set { _display = value; }
		}
		public Point Location 
		{
			get { return _location; }
			set { _location = value; }
		}
		public Size Size 
		{
			get { return _size; }
			set { _size = value; }
		}

		public Point EndLocation
		{
			get { return _endlocation; }
			set { _endlocation = value; }
		}
		public Point StartLocation
		{
			get { return _startlocation; }
			set { _startlocation = value; }
		}
		public  Size StartSize
		{
			get { return _startsize; }
			set { _startsize = value; }
		}
		public Size EndSize
		{
			get { return _endsize; }
			set { _endsize = value; }
		}
		public Color BackColor
		{
			get { return _backColor; }
			set { _backColor = value; }
		}
		public Color ForeColor
		{
			get { return _foreColor; }
			set { _foreColor = value; }
		}
		public int BorderThickness
		{
			get { return _borderThickness; }
			set { _borderThickness = value; }
		}
		/// <summary>
		/// Clamps to the range 0 to 1: 1.5 is stored as 1.0 and -0.2 as 0.0.
		/// </summary>
		public float Transparency
		{
			get { return _transparency; }
			set { _transparency = value >= 0.0F ? value <= 1.0F ? value : 1.0F : 0.0F; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Replaces the whole Graphics transform with a translation to Location minus the
		/// VisibleWindow origin, so RenderObject draws with the origin at Location. The saved state
		/// is kept in a single field, so each call must be paired with RestoreTransform before the
		/// next sprite draws.
		/// </summary>
		protected void SetupTransform(Graphics g)
		{
			_state = g.Save();
			Matrix translateMatrix = new Matrix();
			translateMatrix.Translate(
				Location.X - ParentPanel.VisibleWindow.X, Location.Y - ParentPanel.VisibleWindow.Y,
				 MatrixOrder.Append);
			g.Transform = translateMatrix;
		}

		protected void RestoreTransform(Graphics g)
		{
			g.Restore(_state);
		}

		/// <summary>
		/// Location is treated as the sprite's centre, so half of Size is subtracted or added to
		/// get its edges. A sprite is skipped when it lies wholly right of, below or above the
		/// visible window.
		/// </summary>
		public void Draw(Graphics g)
		{	
			if (ParentPanel == null)
				return;

			//Statistics
			if (ParentPanel.AnimateInProgress)
				ParentPanel.shapeDrawCount ++;

			//Is right of visible region
			if (Location.X - Size.Width/2 > ParentPanel.VisibleWindow.Left + ParentPanel.VisibleWindow.Width)
				return;

			//Is below visible region
			if (Location.Y - Size.Height/2 > ParentPanel.VisibleWindow.Top + ParentPanel.VisibleWindow.Height)
				return;

			//Is above visible region
			if (Location.Y + Size.Height/2 < ParentPanel.VisibleWindow.Top)
				return;

			//Translate co-ordinates			
			SetupTransform(g);

			RenderObject(g);

			//restore transform
			RestoreTransform(g);
		}

		/// <summary>
		/// Linear step from the start to the end values, multiplying before the integer division so
		/// that fractions are not lost. For example, StartLocation.X 0, EndLocation.X 100,
		/// tickCount 3 and tickTotal 10 give 0 + 100 * 3 / 10 = 30.
		/// </summary>
		public virtual void Tick()
		{
			if (ParentPanel == null)
				return;
			
			ParentPanel.shapeTickCount ++;

			//Work out new size and position
			Location = new Point(
				StartLocation.X + (EndLocation.X - StartLocation.X) * ParentPanel.tickCount / ParentPanel.tickTotal,
				StartLocation.Y + (EndLocation.Y - StartLocation.Y) * ParentPanel.tickCount / ParentPanel.tickTotal
				);

			Size = new Size(
				StartSize.Width + (EndSize.Width - StartSize.Width) * ParentPanel.tickCount / ParentPanel.tickTotal,
				StartSize.Height + (EndSize.Height - StartSize.Height) * ParentPanel.tickCount / ParentPanel.tickTotal
				);

		}

		public virtual void RenderObject(Graphics g)
		{
		}
		#endregion

		#region Transform State
		private GraphicsState _state;

		#endregion
	}
	#endregion

	#region SpriteCollection (ArrayList)
	/// <summary>
	/// Typed wrapper over CollectionBase. Contains and Remove compare by reference, because Sprite
	/// does not override Equals.
	/// </summary>
	public class SpriteCollection : System.Collections.CollectionBase
	{
		public void Add(Sprite s)
		{
			List.Add(s);
		}

		public void Remove(Sprite s)
		{
			List.Remove(s);
		}

		public bool Contains(Sprite s)
		{
			return List.Contains(s);
		}
 
		public Sprite this[int index]
        {
			get
			{
				return (Sprite)List[index];
			}
			set
			{
				 List[index] = value;
			}
		}
	}
	#endregion

}
