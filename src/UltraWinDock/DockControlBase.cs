using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Abstract base class for the controls created by the <see cref="UltraDockManager"/>.
	/// </summary>
	[ToolboxItem(false)]
	public abstract class DockControlBase : ContainerControl, IUltraControlElement
	{
		#region Private Members

		private UltraDockManager owner;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private DragManager dragManager;
		private bool isDragging;
		private bool captureOnNextMove;

		internal bool suspendOnFontChanged;
		internal bool skipDestroyComponent;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DockControlBase"/> class.
		/// </summary>
		protected DockControlBase()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.ContainerControl, false);
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Returns or sets the <see cref="UltraDockManager"/> that owns the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraDockManager Owner
		{
			get { return this.owner; }
			set { this.owner = value; }
		}

		/// <summary>
		/// Returns the main UIElement of the control.
		/// </summary>
		protected abstract ControlUIElementBase ControlUIElement { get; }

		/// <summary>
		/// Returns true if the main UIElement has been created.
		/// </summary>
		protected internal virtual bool HasControlUIElement
		{
			get { return this.ControlUIElement != null; }
		}

		internal bool AreTouchMetricsEnabled
		{
			get { return Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled(this); }
		}

		internal ControlUIElementBase ControlElement
		{
			get { return this.ControlUIElement; }
		}

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get { return this.ControlUIElement; }
		}

		internal SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return this.subObjectPropChangeHandler;
			}
		}

		internal bool IsVerifyChildElementsPending
		{
			get
			{
				ControlUIElementBase element = this.HasControlUIElement ? this.ControlUIElement : null;

				return element != null && element.ChildElementsDirty;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Called when a property of an object the control listens to has changed.
		/// </summary>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
		}

		internal void SetContainerControlState(bool isContainerControl)
		{
			this.SetStyle(ControlStyles.ContainerControl, isContainerControl);
		}

		internal bool PotentialStartDrag(DragManager dragManager)
		{
			return this.PotentialStartDrag(dragManager, false);
		}

		internal bool PotentialStartDrag(DragManager dragManager, bool captureMouse)
		{
			if (dragManager == null || this.IsDisposed)
				return false;

			this.dragManager = dragManager;

			if (captureMouse)
				this.Capture = true;

			return true;
		}

		internal bool StartDrag()
		{
			if (this.dragManager == null || this.IsDisposed)
				return false;

			this.isDragging = true;
			this.Capture = true;

			return this.Capture || !this.IsHandleCreated;
		}

		internal void EndDrag()
		{
			this.isDragging = false;
			this.captureOnNextMove = false;
			this.dragManager = null;

			if (this.Capture)
				this.Capture = false;
		}

		internal void DelayedMouseCapture()
		{
			this.captureOnNextMove = true;
		}

		#endregion Methods

		#region Overrides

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

		/// <summary>
		/// Draws the main UIElement.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			ControlUIElementBase element = this.SizedElement;

			if (element != null && !element.Disposed)
				element.DrawControl(e.Graphics, e.ClipRectangle, AlphaBlendMode.Optimized);

			base.OnPaint(e);
		}

		/// <summary>
		/// Lets the owning manager auto-select the tab that an outside drag enters.
		/// </summary>
		protected override void OnDragEnter(DragEventArgs e)
		{
			base.OnDragEnter(e);

			if (this.owner != null)
				this.owner.ProcessDragDropAction(this, e, DragDropAction.DragEnter);
		}

		/// <summary>
		/// Lets the owning manager auto-select the tab that an outside drag is over.
		/// </summary>
		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);

			if (this.owner != null)
				this.owner.ProcessDragDropAction(this, e, DragDropAction.DragOver);
		}

		/// <summary>
		/// Ends the owning manager's tab auto-selection.
		/// </summary>
		protected override void OnDragLeave(EventArgs e)
		{
			base.OnDragLeave(e);

			if (this.owner != null)
				this.owner.ProcessDragDropAction(this, null, DragDropAction.DragLeave);
		}

		/// <summary>
		/// Ends the owning manager's tab auto-selection.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);

			if (this.owner != null)
				this.owner.ProcessDragDropAction(this, e, DragDropAction.DragDrop);
		}

		/// <summary>
		/// Passes the mouse down to the drag manager or to the main UIElement.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (this.isDragging && this.dragManager != null)
			{
				this.dragManager.MouseDown(e);
				return;
			}

			ControlUIElementBase element = this.SizedElement;

			if (element != null)
				element.ProcessMouseDown(e);

			base.OnMouseDown(e);
		}

		/// <summary>
		/// Passes the mouse move to the drag manager or to the main UIElement.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (this.captureOnNextMove)
			{
				this.captureOnNextMove = false;
				this.Capture = true;
			}

			if (this.dragManager != null)
			{
				this.dragManager.MouseMove(e);
				return;
			}

			ControlUIElementBase element = this.SizedElement;

			if (element != null)
				element.ProcessMouseMove(e);

			base.OnMouseMove(e);
		}

		/// <summary>
		/// Passes the mouse up to the drag manager or to the main UIElement.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (this.dragManager != null)
			{
				this.dragManager.MouseUp(e);
				return;
			}

			ControlUIElementBase element = this.SizedElement;

			if (element != null)
				element.ProcessMouseUp(e);

			base.OnMouseUp(e);
		}

		/// <summary>
		/// Passes the double click to the main UIElement.
		/// </summary>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			ControlUIElementBase element = this.SizedElement;

			if (element != null)
				element.ProcessDoubleClick(new Point(e.X, e.Y));

			base.OnMouseDoubleClick(e);
		}

		/// <summary>
		/// Passes the hover to the main UIElement.
		/// </summary>
		protected override void OnMouseHover(EventArgs e)
		{
			ControlUIElementBase element = this.ControlUIElement;

			if (element != null)
				element.ProcessMouseHover();

			base.OnMouseHover(e);
		}

		/// <summary>
		/// Passes the mouse leaving the control to the main UIElement.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			ControlUIElementBase element = this.ControlUIElement;

			if (element != null)
				element.ProcessMouseLeave();

			base.OnMouseLeave(e);
		}

		/// <summary>
		/// Redoes the layout of the main UIElement when the size changes.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			if (this.HasControlUIElement)
				this.ControlUIElement.DirtyChildElements();
		}

		/// <summary>
		/// Ignores font changes while the control moves between parents.
		/// </summary>
		protected override void OnFontChanged(EventArgs e)
		{
			if (this.suspendOnFontChanged)
				return;

			base.OnFontChanged(e);
		}

		/// <summary>
		/// Re-enables font change handling once the control has a parent again.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);

			if (this.Parent != null)
				this.suspendOnFontChanged = false;
		}

		#endregion Overrides
	}
}
