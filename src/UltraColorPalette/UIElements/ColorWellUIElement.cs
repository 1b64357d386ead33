using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
	/// <summary>
	/// One colour swatch of an <see cref="UltraColorPalette"/>; a click picks its colour, and a drag moves it into the
	/// custom palette.
	/// </summary>
	public class ColorWellUIElement : UIElement
	{
		#region Private Members

		private Color color;
		private int index;
		private Point coords;
		private Point mouseDownPoint;
		private bool isMouseDown;
		private bool wasDragged;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates the well of the colour at the index and the column and row given by coords.
		/// </summary>
		public ColorWellUIElement(UIElement parent, Color color, int index, Point coords)
			: base(parent)
		{
			this.color = color;
			this.index = index;
			this.coords = coords;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The colour of the well.
		/// </summary>
		public Color Color
		{
			get { return this.color; }
		}

		/// <summary>
		/// The index of the colour in its list.
		/// </summary>
		public int Index
		{
			get { return this.index; }
		}

		/// <summary>
		/// The column and row of the well in its palette.
		/// </summary>
		public Point Coords
		{
			get { return this.coords; }
		}

		/// <summary>
		/// The well is drawn with a solid border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		private UltraColorPalette ColorPalette
		{
			get { return ((UltraColorPaletteUIElement)this.ControlElement).ColorPalette; }
		}

		#endregion //Properties

		#region Methods

		#region InitAppearance

		/// <summary>
		/// The well is filled with its colour; the picked colour's well gets a dark border.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			appearance.BackColor = this.color;
			appearance.BorderColor = this.color == this.ColorPalette.Color ? SystemColors.ControlText : SystemColors.ControlDark;
		}

		#endregion //InitAppearance

		#region Mouse

		/// <summary>
		/// Takes the mouse capture, so that a drag can start.
		/// </summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button != MouseButtons.Left)
				return false;

			this.isMouseDown = true;
			this.wasDragged = false;
			this.mouseDownPoint = new Point(e.X, e.Y);
			captureMouseForElement = this;
			return true;
		}

		/// <summary>
		/// Starts a drag once the mouse has moved far enough, and moves it along.
		/// </summary>
		protected internal override void OnMouseMove(MouseEventArgs e)
		{
			ColorWellDragManager dragManager = this.ColorPalette.DragManager;

			if (dragManager.IsDragging)
			{
				dragManager.DragMove();
				return;
			}

			if (!this.isMouseDown || this.wasDragged)
				return;

			Size dragSize = SystemInformation.DragSize;
			if (Math.Abs(e.X - this.mouseDownPoint.X) > dragSize.Width / 2 || Math.Abs(e.Y - this.mouseDownPoint.Y) > dragSize.Height / 2)
			{
				this.wasDragged = true;
				if (dragManager.DragStart(this))
					dragManager.DragMove();
			}
		}

		/// <summary>
		/// Drops a dragged colour.
		/// </summary>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			this.isMouseDown = false;

			ColorWellDragManager dragManager = this.ColorPalette.DragManager;
			if (dragManager.IsDragging)
				dragManager.DragEnd();

			return true;
		}

		/// <summary>
		/// Picks the colour of the well, unless it was dragged.
		/// </summary>
		protected internal override void OnClick()
		{
			if (!this.wasDragged)
				this.ColorPalette.Color = this.color;
		}

		/// <summary>
		/// Cancels a drag when the capture is lost.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			this.isMouseDown = false;

			ColorWellDragManager dragManager = this.ColorPalette.DragManager;
			if (dragManager.IsDragging)
				dragManager.DragCancel();
		}

		#endregion //Mouse

		#endregion //Methods
	}
}
