// Stand-in for the Win framework's control element (ControlUIElementBase) and control base (UltraControlBase):
// the root element of a control's tree, with the mouse routed through it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region ControlUIElementBase

	/// <summary>
	/// The root element of a control: sized to the client area, draws the tree and routes the mouse to the elements.
	/// </summary>
	public abstract partial class ControlUIElementBase : UIElement
	{
		private Control control;
		private IUltraControl owner;
		private UIElement captureElement;
		private UIElement lastElementEntered;
		private UIElement mouseDownElement;
		private UIElement adjustingElement;
		private UIElementAdjustmentRangeParams adjustmentRange;
		private Point adjustmentStart;
		private bool isDrawing;

		/// <summary>Creates the element of the control and its owner.</summary>
		protected ControlUIElementBase(Control control, IUltraControl owner)
			: base(null)
		{
			this.control = control;
			this.owner = owner;
		}

		/// <summary>Creates an element that no control hosts yet.</summary>
		protected ControlUIElementBase()
			: this(null, null)
		{
		}

		/// <summary>This element.</summary>
		public override ControlUIElementBase ControlElement
		{
			get { return this; }
		}

		/// <summary>The control that hosts the tree.</summary>
		public override Control Control
		{
			get { return this.control; }
		}

		internal Control HostControl
		{
			get { return this.control; }
		}

		/// <summary>The component that owns the element.</summary>
		public IUltraControl UltraControl
		{
			get { return this.owner; }
		}

		internal bool IsDrawingTree
		{
			get { return this.isDrawing; }
		}

		internal bool IsCapturing
		{
			get { return this.captureElement != null || this.adjustingElement != null; }
		}

		/// <summary>The element that has the mouse capture, or null.</summary>
		public UIElement ElementWithMouseCapture
		{
			get { return this.captureElement; }
		}

		/// <summary>The cursor of the element under the mouse.</summary>
		public Cursor CurrentCursor
		{
			get
			{
				if (this.control == null)
					return Cursors.Default;

				Point point = this.control.PointToClient(Cursor.Position);
				return this.GetCursor(point);
			}
		}

		/// <summary>The reading direction of the control.</summary>
		public override RightToLeft RightToLeft
		{
			get { return this.control != null ? this.control.RightToLeft : RightToLeft.No; }
		}

		/// <summary>True when the control is enabled.</summary>
		public override bool Enabled
		{
			get { return this.control == null || this.control.Enabled; }
			set { }
		}

		/// <summary>True when scaling the control element dirties its children.</summary>
		protected virtual bool ControlElementScalingDirtiesChildElements
		{
			get { return true; }
		}

		/// <summary>The non-client hit test code of the point.</summary>
		public virtual int GetNonClientHitTestCode(Point point)
		{
			return NativeWindowMethods.HTCLIENT;
		}

		/// <summary>Gives the mouse capture to the element.</summary>
		public void CaptureMouseForElement(UIElement element)
		{
			this.captureElement = element;
			if (this.control != null)
				this.control.Capture = element != null;
		}

		/// <summary>Takes the control's colours and font where the appearance left them unset.</summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.control == null)
				return;

			if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = this.control.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = this.control.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		/// <summary>Sizes the element to the control and draws the tree.</summary>
		internal void DrawControl(Graphics graphics, Rectangle invalidRect, AlphaBlendMode alphaBlendMode)
		{
			this.isDrawing = true;
			try
			{
				this.Draw(graphics, invalidRect, false, alphaBlendMode);
			}
			finally
			{
				this.isDrawing = false;
			}
		}

		private Cursor GetCursor(Point point)
		{
			if (this.adjustingElement != null)
			{
				Cursor adjusting = this.adjustingElement.GetAdjustableCursor(point);
				if (adjusting != null)
					return adjusting;
			}

			for (UIElement element = this.ElementFromPoint(point); element != null; element = element.Parent)
			{
				if (element.Adjustable && element.PointInAdjustableArea(point))
				{
					Cursor adjustable = element.GetAdjustableCursor(point);
					if (adjustable != null)
						return adjustable;
				}

				Cursor cursor = element.Cursor;
				if (cursor != null)
					return cursor;
			}
			return null;
		}

		/// <summary>Hands a mouse down to the element under the mouse, or starts a drag resize.</summary>
		public void ProcessMouseDown(MouseEventArgs e)
		{
			Point point = new Point(e.X, e.Y);
			UIElement element = this.ElementFromPoint(point);
			this.mouseDownElement = element;

			for (UIElement target = element; target != null; target = target.Parent)
			{
				bool adjustableArea = target.Adjustable && target.PointInAdjustableArea(point);

				if (adjustableArea && e.Button == MouseButtons.Left)
				{
					SplitterUIElement splitter = target as SplitterUIElement;
					if (splitter == null || splitter.StartAdjustment(e))
					{
						target.GetAdjustmentRange(point, out this.adjustmentRange);
						this.adjustingElement = target;
						this.adjustmentStart = point;
						if (this.control != null)
							this.control.Capture = true;
						return;
					}
				}

				UIElement capture = null;
				bool handled = target.OnMouseDown(e, adjustableArea, ref capture);
				if (capture != null)
					this.CaptureMouseForElement(capture);

				if (handled)
					return;
			}
		}

		/// <summary>Hands a mouse move to the element with the capture or under the mouse.</summary>
		public void ProcessMouseMove(MouseEventArgs e)
		{
			Point point = new Point(e.X, e.Y);

			if (this.adjustingElement != null)
			{
				SplitterUIElement splitter = this.adjustingElement as SplitterUIElement;
				if (splitter != null)
					splitter.TrackAdjustment(this.ClampDelta(point));
				return;
			}

			UIElement element = this.ElementFromPoint(point);
			this.SetElementEntered(element);

			if (this.control != null)
			{
				Cursor cursor = this.GetCursor(point);
				this.control.Cursor = cursor != null ? cursor : Cursors.Default;
			}

			if (this.captureElement != null)
				this.captureElement.OnMouseMove(e);
			else if (element != null)
				element.OnMouseMove(e);
		}

		/// <summary>Ends a drag resize, or hands a mouse up to the element with the capture and clicks it.</summary>
		public void ProcessMouseUp(MouseEventArgs e)
		{
			Point point = new Point(e.X, e.Y);

			if (this.adjustingElement != null)
			{
				UIElement adjusting = this.adjustingElement;
				Point delta = this.ClampDelta(point);
				this.adjustingElement = null;
				if (this.control != null)
					this.control.Capture = false;

				SplitterUIElement splitter = adjusting as SplitterUIElement;
				if (splitter != null)
					splitter.EndAdjustment();

				adjusting.ApplyAdjustment(delta);
				return;
			}

			UIElement element = this.ElementFromPoint(point);
			UIElement capture = this.captureElement;
			UIElement pressed = this.mouseDownElement;
			this.mouseDownElement = null;

			if (capture != null)
			{
				this.captureElement = null;
				if (this.control != null)
					this.control.Capture = false;

				capture.OnMouseUp(e);

				if (e.Button == MouseButtons.Left && capture.Rect.Contains(point))
					capture.OnClick();
				return;
			}

			for (UIElement target = element; target != null; target = target.Parent)
			{
				if (target.OnMouseUp(e))
					return;
			}

			if (e.Button == MouseButtons.Left && element != null && element == pressed)
			{
				for (UIElement target = element; target != null; target = target.Parent)
				{
					target.OnClick();
					break;
				}
			}
		}

		/// <summary>Hands a double click to the element under the mouse.</summary>
		public void ProcessDoubleClick(Point point)
		{
			UIElement element = this.ElementFromPoint(point);
			if (element == null)
				return;

			bool adjustableArea = element.Adjustable && element.PointInAdjustableArea(point);
			element.OnDoubleClick(adjustableArea);
		}

		/// <summary>Tells the element under the mouse that the mouse rests.</summary>
		public void ProcessMouseHover()
		{
			for (UIElement element = this.lastElementEntered; element != null; element = element.Parent)
			{
				if (element.WantsMouseHover)
				{
					element.OnMouseHover();
					return;
				}
			}
		}

		/// <summary>Tells the element under the mouse that the mouse left the control.</summary>
		public void ProcessMouseLeave()
		{
			if (this.adjustingElement == null && this.captureElement == null)
				this.SetElementEntered(null);
		}

		/// <summary>Aborts the mouse capture.</summary>
		public void ProcessCaptureAborted()
		{
			if (this.adjustingElement != null)
			{
				UIElement adjusting = this.adjustingElement;
				this.adjustingElement = null;

				SplitterUIElement splitter = adjusting as SplitterUIElement;
				if (splitter != null)
					splitter.EndAdjustment();

				adjusting.OnElementAdjustmentAborted();
			}

			if (this.captureElement != null)
			{
				UIElement capture = this.captureElement;
				this.captureElement = null;
				capture.OnCaptureAborted();
			}
		}

		/// <summary>Handles a key of the control.</summary>
		public void ProcessKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape && this.IsCapturing)
			{
				this.ProcessCaptureAborted();
				if (this.control != null)
					this.control.Capture = false;
			}
		}

		private Point ClampDelta(Point point)
		{
			int dx = point.X - this.adjustmentStart.X;
			int dy = point.Y - this.adjustmentStart.Y;

			dx = Math.Max(this.adjustmentRange.maxDeltaLeft, Math.Min(this.adjustmentRange.maxDeltaRight, dx));
			dy = Math.Max(this.adjustmentRange.maxDeltaUp, Math.Min(this.adjustmentRange.maxDeltaDown, dy));

			return new Point(dx, dy);
		}

		private void SetElementEntered(UIElement element)
		{
			if (element == this.lastElementEntered)
				return;

			UIElement previous = this.lastElementEntered;
			this.lastElementEntered = element;

			if (previous != null && !previous.Disposed)
				previous.OnMouseLeave();

			if (element != null)
				element.OnMouseEnter();
		}
	}

	#endregion //ControlUIElementBase

	#region UltraControlBase

	/// <summary>
	/// A control drawn by its main element: the element is sized to the client area, paints the control and takes its mouse.
	/// </summary>
	public abstract partial class UltraControlBase : Control, IUltraControl, IUltraControlElement
	{
		private AlphaBlendMode alphaBlendMode = AlphaBlendMode.Optimized;

		/// <summary>Creates the control, drawn by its element.</summary>
		protected UltraControlBase()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>The main element of the control.</summary>
		protected abstract ControlUIElementBase ControlUIElement { get; }

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get { return this.ControlUIElement; }
		}

		private ControlUIElementBase SizedElement
		{
			get
			{
				ControlUIElementBase element = this.ControlUIElement;
				if (element != null && !element.Disposed)
					element.Rect = this.ClientRectangle;

				return element;
			}
		}

		/// <summary>Paints the control through its element.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			ControlUIElementBase element = this.SizedElement;
			if (element != null && !element.Disposed)
				element.DrawControl(e.Graphics, e.ClipRectangle, this.alphaBlendMode);

			base.OnPaint(e);
		}

		/// <summary>Re-positions the element.</summary>
		protected override void OnResize(EventArgs e)
		{
			ControlUIElementBase element = this.SizedElement;
			if (element != null)
				element.DirtyChildElements();

			base.OnResize(e);
		}

		/// <summary>Routes the mouse down to the element.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			ControlUIElementBase element = this.SizedElement;
			if (element != null)
				element.ProcessMouseDown(e);

			base.OnMouseDown(e);
		}

		/// <summary>Routes the mouse move to the element.</summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			ControlUIElementBase element = this.SizedElement;
			if (element != null)
				element.ProcessMouseMove(e);

			base.OnMouseMove(e);
		}

		/// <summary>Routes the mouse up to the element.</summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			ControlUIElementBase element = this.SizedElement;
			if (element != null)
				element.ProcessMouseUp(e);

			base.OnMouseUp(e);
		}

		/// <summary>Routes the double click to the element.</summary>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			ControlUIElementBase element = this.SizedElement;
			if (element != null)
				element.ProcessDoubleClick(new Point(e.X, e.Y));

			base.OnMouseDoubleClick(e);
		}

		/// <summary>Routes the hover to the element.</summary>
		protected override void OnMouseHover(EventArgs e)
		{
			ControlUIElementBase element = this.ControlUIElement;
			if (element != null)
				element.ProcessMouseHover();

			base.OnMouseHover(e);
		}

		/// <summary>Routes the leave to the element.</summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			ControlUIElementBase element = this.ControlUIElement;
			if (element != null)
				element.ProcessMouseLeave();

			base.OnMouseLeave(e);
		}

		/// <summary>Aborts a capture of the element.</summary>
		protected override void OnMouseCaptureChanged(EventArgs e)
		{
			ControlUIElementBase element = this.ControlUIElement;
			if (element != null && !this.Capture && element.IsCapturing)
				element.ProcessCaptureAborted();

			base.OnMouseCaptureChanged(e);
		}

		/// <summary>Routes the key to the element.</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			ControlUIElementBase element = this.ControlUIElement;
			if (element != null)
				element.ProcessKeyDown(e);

			base.OnKeyDown(e);
		}

		/// <summary>Repaints when enabled changes.</summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			this.Invalidate();
			base.OnEnabledChanged(e);
		}
	}

	#endregion //UltraControlBase
}
