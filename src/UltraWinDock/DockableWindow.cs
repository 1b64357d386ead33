using Infragistics.Shared;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace Infragistics.Win.UltraWinDock
{
	#region DockableWindow Class
	/// <summary>
	/// Represents a 
	/// window associated with a <see cref="DockableControlPane"/> object.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// <b>DockableWindow</b> derives from the <see cref="DockControlBase"/> class. This allows a <b>DockableWindow</b> 
	/// to contain other controls. Any controls that you add to a <b>DockableWindow</b> will appear in the <see cref="UltraDockManager"/> 
	/// that's associated with the <b>DockableWindow</b> instead of the <see cref="Form"/> to which the 
	/// <b>DockableWindow</b> is a member of.
	/// </para>
	/// </remarks>
	/// <seealso cref="DockableControlPane"/>
	[ToolboxItem(false), 
	Designer("Infragistics.Win.UltraWinDock.Design.DockableWindowDesigner, Infragistics4.Win.v20.1.Design, Version=20.1.20201.12, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	public class DockableWindow : DockControlBase
	
	{
		/// <summary>
		/// A default constructor.
		/// </summary>
		public DockableWindow() 
		{
			this.UpdateStyles();
		}
	
		private DockableWindowUIElement controlElement = null;
		private DockableControlPane pane = null;
		private string paneId = null;

		/// <summary>
		/// Normally kept in step with ControlPane by its setter. Setting it directly does not
		/// change or look up the pane.
		/// </summary>
		internal string PaneId
		{
			get 
			{
				return this.paneId;
			}
			set
			{
				this.paneId = value;
			}
		}

		/// <summary>
		/// The <see cref="DockablePaneBase"/> object that the window is displaying.
		/// </summary>
		[LocalizedDescription("LD_DockableWindow_P_Pane")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DockableControlPane Pane
		{
			get
			{
				return this.ControlPane;
			}

		}

		internal DockableControlPane ControlPane
		{	
			get
			{
				return this.pane;
			}

			set
			{
				// Assigning the same pane does nothing. This prevents subscribing twice to the
				// same pane's SubObjectPropChanged.
				if (this.pane == value) 
					return;

				// Unhook from the old pane before replacing it; otherwise the old pane would keep
				// notifying this window.
				if (this.pane != null)
					this.pane.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

				this.pane = value;

				// PaneId follows the pane's InternalIdString and becomes null when the pane is
				// cleared.
				if (value == null)
					this.paneId = null;
				else
					this.paneId = this.pane.InternalIdString;

				if (this.ControlPane != null)
					this.pane.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

				// The element may not exist yet. When it is created later, the ControlUIElement
				// getter initializes it with the current pane.
				if (this.controlElement != null)
					this.controlElement.Initialize(this.pane);
			}
		}

		/// <summary>
		/// Returns the ControlUIElement which can be used to draw onscreen representations of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// The element is created lazily and only once Owner is set. Until then the getter
				// returns null.
				if (this.controlElement == null && this.Owner != null)
				{
					this.controlElement = new DockableWindowUIElement(this, this.Owner as UltraDockManager);
					this.controlElement.Initialize(this.ControlPane);
				}
				return this.controlElement;
			}
		}

		/// <summary>
		/// Returns a rectangle that represents the client area of the control in control coordinates.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				// start with the base implementation
				//
				Rectangle displayRect = base.DisplayRectangle;

				// check for the presence of a pane
				//
				if (this.Pane != null)
				{
					// get the content margins
					//
					Margins margins = this.Pane.ContentsMargins;

					// make adjustments
					//
					displayRect.X += margins.Left;
					// For example, a base rect of 0,0,200,100 with margins left 4, right 6, top 2
					// and bottom 3 gives X 4, Width 190, Y 2 and Height 95. Margins larger than
					// the size give a zero or negative width or height.
					displayRect.Width -= ( margins.Left + margins.Right );
					displayRect.Y += margins.Top;
					displayRect.Height -= ( margins.Top + margins.Bottom );
				}

				return displayRect;
			}
		}



		/// <summary>
		/// Indicates whether a control-specific UIElement is present in the element tree associated with this instance of the control.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Returns true only if the UIElement property has been accessed for this instance of the control.
		/// </para>
		/// </remarks>
		protected internal override bool HasControlUIElement
		{
			get
			{
				// The field is tested first, so this check never creates the element through the
				// lazy getter.
				return null != this.controlElement && null != this.ControlUIElement;
			}
		}

		/// <summary>
		/// Invoked when the entity that this control is currently managing notifies it of a PropChangeNotification.
		/// </summary>
		/// <param name="propChange">The PropChangeInfo object describing the notification.</param>
		/// <remarks>
		/// This method is invoked whenever this control's managed primary object notifies us of a change to one of its properties. If there is a corresponding ControlUIElement, it will get notified of the PropChange as well.
		/// </remarks>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Only dirty an element that already exists, rather than creating one just to dirty
			// it.
			if (this.HasControlUIElement)
				this.ControlUIElement.DirtyChildElements(true);
		}

		/// <summary>
		/// Performs the actual layout of child controls and UI elements.
		/// </summary>
		/// <param name="levent">Event arguments for the event being raised.</param>
		protected override void OnLayout(LayoutEventArgs levent)
		{
		}
	}
	#endregion // DockableWindow Class

	#region DockableWindowPlaceholderUIElement Class

	/// <summary>
	/// Represents a placeholder for a <see cref="DockablePaneBase"/> contained within a <see cref="DockableWindow"/>.
	/// </summary>
	public class DockableWindowPlaceholderUIElement : UIElement
	{
		private DockableControlPane pane;

		/// <summary>
		/// Initializes a new <see cref="DockableWindowPlaceholderUIElement"/>.
		/// </summary>
		/// <param name="pane">The <see cref="DockableControlPane"/> that this UIElement will act as a placeholder for.</param>
		/// <param name="parent">The parent <see cref="UIElement"/>.</param>
		public DockableWindowPlaceholderUIElement(DockableControlPane pane, UIElement parent) 
			: base(parent)
		{
			this.Initialize(pane);
		}

		internal void Initialize(DockableControlPane pane)
		{
			this.PrimaryContext = pane;
			this.pane = pane;
		}

		/// <summary>
		/// Draws the background color of the element.
		/// </summary>
		/// <param name="drawParams">A <see cref="UIElementDrawParams"/> structure containing information needed when drawing elements.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// this element does not draw; it just provides a reserved area for
			// the associated pane's container control
			//
		}

		protected override void PositionChildElements()
		{
			// Position the container only when it is a descendant of this element's control.
			// Otherwise this element would set the bounds and visibility of a container that is
			// hosted elsewhere.
			if (null != pane && null != pane.Container && this.Control.Contains(this.pane.Container))
			{
				// Bounds are always assigned, even when empty. Visible is only ever set to true
				// here and never back to false; hiding a zero-sized pane is left to
				// DockableWindowUIElement.
				Rectangle drawRect = this.DrawingRectInsideBorders;
				pane.Container.Bounds = drawRect;

				// position only if there's a valid drawing rect
				//
				if ( drawRect.Width > 0 && drawRect.Height > 0 )
					pane.Container.Visible = true;

				// ----------------------------------------------------------------------
				// Need to ask the element to dirty its child elements (which is the
				// control element). It is necessary to do this since we are not able to 
				// throw bounds changed events when we are positioning our child elements.
				// The reason being if we throw the bounds changed events, the
				// Infragistics.Win.AppStyling.StyledControlWrapper instances will throw 
				// others and we'll have a nested cascade of bounds changed events being
				// thrown.
				//
				// Dirtying the child elements without verifying them recursively.
				//
				ControlUIElementBase controlElem = ((IUltraControlElement)pane.Container).MainUIElement;
				// Skip dirtying while the container's element is drawing, so its child elements
				// are not invalidated in the middle of a paint.
				if ( null != controlElem && ! controlElem.IsDrawing )
					controlElem.DirtyChildElements( );
				// ----------------------------------------------------------------------
			}

			// This should be called last
			//
			// NOTE: this method does nothing unless the DirtyChildElements flag is set
			//
			base.PositionChildElements();
		}
		
		/// <summary>
		/// Returns a boolean value indicating if this element is visible. This is dependent
		/// on the clipping region of the <see cref="ControlUIElementBase"/> parent and the visible rect of this
		/// element as well as whether the element's DisplayStyle is not <b>SuppressDraw</b>.
		/// </summary>
		public override bool IsElementDrawn 
		{ 
			get 
			{ 
				// The element only reserves space for the container control and is never drawn.
				return false;	// never draw this element
			}
		}
	}

	#endregion // DockableWindowPlaceholderUIElement Class

	#region DockableWindowUIElement

	/// <summary>
	/// Represents the UIElement for a <see cref="DockableWindow"/>
	/// </summary>
	public class DockableWindowUIElement : ControlUIElementBase
	{
		#region Member Vars

		private PaneUIElement paneElement;

		#endregion Member Vars	

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="DockableWindowUIElement"/>.
		/// </summary>
		/// <param name="control">The associated <see cref="DockableWindow"/>.</param>
		/// <param name="dockManager">The owning <see cref="UltraDockManager"/>.</param>
		public DockableWindowUIElement(DockableWindow control, UltraDockManager dockManager)
			: base(control, dockManager)
		{
		}

		#endregion Constructor	

		#region Overrides

		#region Pane

		/// <summary>
		/// The <see cref="DockablePaneBase"/> associated with this <see cref="DockableWindowUIElement"/>.
		/// </summary>
		public DockablePaneBase Pane
		{
			get
			{
				// The cast throws if this element's control is not a DockableWindow.
				return ((DockableWindow)this.Control).ControlPane;
			}
		}

		#endregion Pane	

		#region PaneElement

		private PaneUIElement PaneElement
		{
			get
			{
				// Created once and reused on every layout pass; it is re-initialized with the
				// current pane each time.
				if ( null == this.paneElement )
				{
					this.paneElement = new PaneUIElement( this );
				}

				return this.paneElement;
			}
		}

		#endregion // PaneElement

		#region EnsureParentControlElementsVerified

		// the parent docking area control/element may set the visible property but not
		// reverify it's children until layout occurs. this can happen when our manager
		// is in designer mode and we add the tab via code. the problem is that we have
		// no guarantee when that layout will occur - we may want to query before that
		// happens. if we're in that mode (where the parent docking area element has 
		// has elementschanged = true (and verification is not in progress) then just
		// have it verify its children immediately
		//
		private void EnsureParentControlElementsVerified()
		{
			DockableWindow dockWindow = this.Control as DockableWindow;

			if (dockWindow == null) 
				return;

			DockableControlPane paneObj = dockWindow.Pane;

			if (paneObj == null) 
				return;

			DockableGroupPane groupPane = paneObj.Parent;

			if (groupPane == null) 
				return;

			DockControlBase wndDockArea = groupPane.ContainingControl;

			if (wndDockArea != null && wndDockArea.HasControlUIElement)
			{
                if ( wndDockArea.ControlElement.ElementsChanged )
                {
                    WindowDockingAreaUIElement dockArea = wndDockArea.ControlElement as WindowDockingAreaUIElement;

                    // Return if the docking area is already verifying, to avoid starting a second,
                    // reentrant verification of the same element tree.
                    if (null != dockArea && dockArea.IsBeingVerified)
                        return;

					// Recursively verify the docking area's children now, rather than waiting for
					// its next layout pass.
					wndDockArea.ControlElement.VerifyChildElements( true);
                }
			}
		}

		#endregion //EnsureParentControlElementsVerified

		#endregion Overrides	

		#region Methods
		#region Initialize

		internal void Initialize(DockablePaneBase context)
		{
			this.PrimaryContext = context;
		}

		#endregion Initialize

		#endregion Methods

		#region Base class overrides

		#region PositionChildElements

		/// <summary>
		/// Performs the layout of the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Clear the children first, so every early return below leaves this element with no
			// pane element.
			this.ChildElements.Clear();

			if (null == this.Pane)
				return;

			// A zero Rect on a control with nonzero size means the element has not been sized yet,
			// so nothing is hidden. A zero or negative width or height hides the pane's controls,
			// except for an MDI child pane.
			Rectangle drawRect = this.RectInsideBorders;

			// ----------------------------------------------------------------
			if (Rectangle.Empty == this.Rect && Size.Empty != this.Control.Size)
				return;

			// if the element's size is zero the we have to hide the 
			//
			if (drawRect.Width <= 0 || drawRect.Height <= 0 )
			{
				// Don't suspend layout if the control is an MDI child whose
				// visibility should be a combination of that and the parent
				// group pane visibility
				//
				if (!(this.Pane is DockableControlPane) || !((DockableControlPane)this.Pane).IsMdiChild)
					this.Pane.HideControls();

				return;
			}
			// ----------------------------------------------------------------

			this.PaneElement.Rect = drawRect;
			// Re-initialize on every pass, because the pane may have changed since the element was
			// created.
			this.PaneElement.Initialize(this.Pane);
			this.ChildElements.Add(this.PaneElement);
		}

		#endregion // PositionChildElements

		#region VerifyChildElements

		/// <summary>
		/// Invoked during verification to perform any custom logic related to ensuring the child elements are up-to-date for this element.
		/// </summary>
		/// <param name="controlElement">The control related to this element.</param>
		/// <param name="recursive">True if the method should verify its child elements; false if in 
		///	response to a position verification.</param>
		protected override void VerifyChildElements(ControlUIElementBase controlElement, bool recursive)
		{
			// the parent docking area control/element may set the visible property but not
			// reverify it's children until layout occurs. this can happen when our manager
			// is in designer mode and we add the tab via code. the problem is that we have
			// no guarantee when that layout will occur - we may want to query before that
			// happens. if we're in that mode (where the parent docking area element has 
			// has elementschanged = true (and verification is not in progress) then just
			// have it verify its children immediately
			//
			this.EnsureParentControlElementsVerified();

			// Runs after the parent docking area has been verified, so this element is verified
			// against the parent's current layout.
			base.VerifyChildElements(controlElement, recursive);
		}

		#endregion // VerifyChildElements

		#region RightToLeft

		/// <summary>
		/// Gets the right-to-left aspect of the element.
		/// </summary>
		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get
			{
				// cache the control in a local variable.
				//
				Control ctrl = this.Control;

				// Reads the value from the control each time, so it always follows the control's
				// current setting.
				return ctrl.RightToLeft;
			}
		}

		#endregion // RightToLeft
		#endregion
	}
	#endregion // DockableWindowUIElement
}
