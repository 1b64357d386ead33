/*
 * Keeps a borderless top-level form that hosts a floated dock area in step with that area's
 * settings, in both directions. Initialize binds the form to a DockAreaPane and its manager. It
 * pushes the pane's floating location, size, visibility and enabled state onto the form, then
 * subscribes to the pane's property changes so that every later change repeats that push. User
 * moves and resizes flow back into the pane's FloatingLocation and Size, and the synchronizing
 * flag stops the two directions from feeding each other. Painting, cursor choice and design-time
 * key-downs go through a lazily built UI element, and the full-trust subclass adds native message
 * handling.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing;
using Infragistics.Win.UltraWinDock;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// This class is used for all floated panes. It simply hosts the actual control that contains the pane.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class FloatingWindowContainer : System.Windows.Forms.Form, IUltraControlElement, IReceiveMouseMessage, IOwnedForm, IOwnedFormToolbarsShouldDeactivateActiveTool
	{
		private System.ComponentModel.Container components;
		/// <summary>
		/// Set by Initialize. While it is null, synchronization, bounds calculation and caption
		/// checks return early or fall back to the form's own bounds.
		/// </summary>
		private DockAreaPane dockArea = null;
		private UltraDockManager manager = null;
		/// <summary>
		/// Created on first access of ControlUIElement, and only once a manager exists.
		/// </summary>
		private FloatingWindowContainerUIElement	controlElement = null;

		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

		/// <summary>
		/// Re-entrancy guard. It is true while pane values are being pushed onto the form, so
		/// OnSizeChanged skips writing sizes back and SynchronizeBounds does not run again from
		/// inside itself.
		/// </summary>
		private bool		synchronizing	= false;
		/// <summary>
		/// Set only when the design-mode keyboard hook is attached, so RemoveHook runs only after
		/// AddHook did.
		/// </summary>
		private bool		hooksInstalled	= false;

		/// <summary>
		/// True only inside CreateHandle. OnSizeChanged ignores sizes raised during handle creation
		/// so they don't overwrite the pane's Size.
		/// </summary>
		private bool		creatingHandle	= false;

		private FormClosedEventHandler formClosedHandler = null;

		internal FloatingWindowContainer()
		{
			// Turned off before InitializeComponent so that automatic scaling never alters the
			// sizes that are later taken from the pane.
			this.AutoScaleMode = AutoScaleMode.None;
			this.InitializeComponent();

			// The form draws everything itself during WM_PAINT with no background erase, handles
			// its own mouse input and is not selectable; UpdateStyles applies these styles to an
			// existing window.
			this.SetStyle( ControlStyles.UserPaint, true );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.Opaque, true );
			this.SetStyle( ControlStyles.UserMouse, true );
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, false );
			this.UpdateStyles();
		}

		/// <summary>
		/// False here; FloatingWindowContainerEx returns true.
		/// </summary>
		protected virtual bool IsFullTrust
		{
			get { return false; }
		}

		internal void Initialize( DockAreaPane dockArea )
		{
			// Detaches from the owner's FormClosed and any keyboard hook first, so that
			// re-initializing does not leave them attached twice.
			this.UninstallHooks();

			if ( null != this.dockArea )
				this.dockArea.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.dockArea = dockArea;
			this.manager = dockArea.Manager;

			// The initial push runs before subscribing, so it is not repeated through
			// OnSubObjectPropChanged.
			this.SynchronizeDockAreaProperties();

			this.dockArea.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.InstallHooks();
		}

		internal void SynchronizeDockAreaProperties()
		{
			// Nothing is touched when no pane is bound or the form is being or has been disposed.
			if ( null == this.dockArea )
				return;

			if ( this.IsDisposed )
				return;

			if ( this.Disposing )
				return;

			this.SynchronizeBounds( true );

			// Visibility is decided by the manager, not read from the pane.
			bool visible = this.Manager.IsFloatingWindowVisible( this );
			bool oldVisible = this.Visible;

			// When the window is about to hide while it contains the manager's active pane, the
			// owner form is activated first, so activation moves there instead of staying on a
			// hidden window.
			if ( oldVisible && 
				false == visible && 
				null != this.Manager.ActivePane &&
				null != this.DockAreaPane &&
				this.DockAreaPane.Contains( this.Manager.ActivePane, true ) )
			{
				// A SecurityException from activating the owner is swallowed; the window still
				// hides below.
				try
				{
					Form parent = UltraWinDock.Utilities.GetOwner(this);
					if ( null != parent && parent.CanSelect )
						UltraWinDock.Utilities.ActivateForm( parent );
				}
				catch( System.Security.SecurityException )
				{
				}
			}
			
			this.Visible = visible;

			// Only a hidden-to-shown transition brings the window to the front. A window that is
			// already shown keeps its z-order.
			if ( visible && false == oldVisible )
				this.BringToFront();

			// The window's Enabled always mirrors the manager's.
			this.Enabled = this.Manager.Enabled;
		}

		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new Size(5, 13);
			this.FormBorderStyle = FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ControlBox = false;
			this.Name = "FloatingWindowContainer";
			this.ShowInTaskbar = false;
			this.Text = "";
		}

		#region Properties

		/// <summary>
		/// Gets or sets the cursor that is displayed when the mouse pointer is over the control.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
				// If the cursor was specifically set for the element hierarchy under the mouse, then
				// use it regardless of whether the manager is controlling the cursor
				//
				if ( this.ControlUIElement != null )
				{
					Cursor uiCursor = this.ControlUIElement.CurrentCursor;
					if ( null != uiCursor )
						return uiCursor;
				}

				// Once a manager exists, its cursor wins over any value stored through the setter;
				// base.Cursor is returned only before Initialize.
				if ( null != this.manager )
				{
					return this.manager.Cursor;
				}
				else
					return base.Cursor;
			}
			set
			{
				base.Cursor = value;
			}
		}

		/// <summary>
		/// Returns a rectangle that defines the displayable area of the pane.
		/// </summary>
		public override System.Drawing.Rectangle DisplayRectangle
		{
			// Shrinks the area by the frame thickness on every side. With a 4x4 frame, a 200x100
			// rectangle at (0,0) becomes 192x92 at (4,4).
			get
			{
				System.Drawing.Rectangle rect = base.DisplayRectangle;

				Size frameSize = this.FrameSize;

				rect.Inflate( - frameSize.Width, - frameSize.Height );

				return rect;
			}
		}

		#endregion Properties

		#region Public Properties

		/// <summary>
		/// Provides manager access.
		/// </summary>
		public UltraDockManager Manager
		{
			get { return this.manager; }
		}

		public DockAreaPane DockAreaPane
		{
			get { return this.dockArea; }
		}

		internal WindowDockingArea DockingArea
		{
			// Null until a pane is bound.
			get
			{
				if ( null == this.DockAreaPane )
					return null;

				return this.DockAreaPane.Container;
			}
		}

		protected virtual ControlUIElementBase ControlUIElement
		{
			// Returns null until a manager is set, so every caller checks for null.
			get
			{
				if (null == this.controlElement && null != this.Manager)
				{
					this.controlElement = new FloatingWindowContainerUIElement(this, this.Manager );
				}

				return this.controlElement;
			}
		}

		#endregion Public Properties	
	
		#region Private Properties

		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// Built once and reused, so the same instance is both added to and removed from
				// events.
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		internal FormClosedEventHandler FormClosedHandler
		{
			get
			{
				if ( null == formClosedHandler )
					formClosedHandler = new FormClosedEventHandler( this.OnParentFormClosed );

				return this.formClosedHandler;
			}
		}

		#endregion Private Properties

		#region Private Methods
		private Size FrameSize
		{
			// Resizable areas use the sizing-frame thickness and others the fixed-frame thickness;
			// an unbound form has no frame. Every conversion between pane size and window size
			// goes through this, so the pane's Size excludes the frame while the window's Size
			// includes it.
			get
			{
				DockAreaPane dockArea = this.DockAreaPane;

				if ( null == dockArea )
					return Size.Empty;

				if ( DefaultableBoolean.True == dockArea.SettingsResolved.AllowResize )
					return System.Windows.Forms.SystemInformation.FrameBorderSize;
				else
					return System.Windows.Forms.SystemInformation.FixedFrameBorderSize;
			}
		}

		private void OnKeyHookMessage( object sender, KeyHookEventArgs e )
		{
			// Only key-downs are forwarded; key-ups and other hook events are ignored.
			if ( e.EventType == KeyHookEventType.KeyDown )
			{
				if ( this.ControlUIElement != null )
					this.ControlUIElement.ProcessKeyDown( (KeyEventArgs)e );
			}
		}

		/// <summary>
		/// Attaches to the owner's FormClosed so settings are saved when the owner closes. The
		/// process-wide keyboard hook is joined only in design mode, and hooksInstalled is set only
		/// then. Outside design mode, therefore, the early return never fires, and it is the
		/// UninstallHooks call in Initialize that keeps FormClosed handlers from stacking up.
		/// </summary>
		private void InstallHooks()
		{
			if ( this.hooksInstalled )
				return;

			Form parent = UltraWinDock.Utilities.GetOwner(this);
			if ( null != parent )
				parent.FormClosed += this.FormClosedHandler;

			// Only need to install keyboard hooks when in design mode.
			//
			if ( null == this.Manager || false == this.Manager.IsDesignMode )
				return;

			this.hooksInstalled = true;
			this.AddHook( ); 
		}

		private void AddHook()
		{
			// KeyHook is static, so this subscription keeps the form reachable until RemoveHook
			// runs.
			KeyboardHookManager.KeyHook += new KeyHookEventHandler(this.OnKeyHookMessage);
		}

		private void RemoveHook()
		{
			// A new delegate to the same method and target compares equal, so it removes the one
			// added in AddHook.
			KeyboardHookManager.KeyHook -= new KeyHookEventHandler(this.OnKeyHookMessage);
		}

		private void UninstallHooks()
		{
			// Runs whether or not hooks were installed. Removing a handler that was never added
			// has no effect on a standard event.
			Form parent = UltraWinDock.Utilities.GetOwner(this);
			if ( null != parent )
				parent.FormClosed -= this.FormClosedHandler;

			if ( false == this.hooksInstalled )
				return;

			this.hooksInstalled = false;
			this.RemoveHook( );
		}

		#endregion Private Methods

		#region Base Class Overrides

		/// <summary>
		/// Overrides OnPaint
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint( PaintEventArgs pe )
		{
			// Draws only when a manager exists and is not inside an update batch. Otherwise
			// nothing is drawn, and because Opaque is set, no background is erased either. Layout
			// is suspended for the duration of the element draw.
			if( null != this.ControlUIElement && null != this.manager 
				&& false == this.manager.IsUpdating )
			{
				this.SuspendLayout();

				this.ControlUIElement.Draw(pe.Graphics, 
					pe.ClipRectangle, 
					! this.GetStyle (ControlStyles.OptimizedDoubleBuffer),
					this.manager.AlphaBlendMode);

				this.ResumeLayout();
			}

			base.OnPaint( pe );
		}

		/// <summary>
		/// Overrides Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && this.components != null )
			{
				this.components.Dispose();
			}

			// Runs on both the disposing and non-disposing paths, so the static keyboard hook
			// drops this form either way.
			this.UninstallHooks();

			if ( disposing && null != this.dockArea )
				this.dockArea.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			base.Dispose( disposing );
		}

		/// <summary>
		/// Moves the window so that its main pane caption intersects the working area of the screen
		/// it is on. It does nothing during a drag, before the handle exists, while hidden, or when
		/// no caption element or control is found.
		/// </summary>
		internal void EnsureCaptionIsVisible( )
		{
			if ( null == this.Manager || this.Manager.DragManager.IsDragging )
				return;

			if ( false == this.IsHandleCreated )
				return;

			if ( false == this.Visible )
				return;

			PaneCaptionUIElement element = this.GetMainCaptionElement( );

			if ( null == element || null == element.Control )
				return;

			// If the control is about to be offscreen then don't do
			// anything for now.
			//
			if ( element.Control.Left == -10000 )
				return;

			// Computed by summing Left and Top up the parent chain; see RectangleToScreen below.
			Rectangle rect = FloatingWindowContainer.RectangleToScreen( element.Rect, element.Control );

			if ( rect.IsEmpty )
				return;

			// Now Ensure that the caption element is visible onscreen
			// in the working area, which includes the taskbar, etc..
			//			
			Rectangle workingArea = UIElement.GetDeskTopWorkArea( rect );

			// if the working area contains the caption area then
			// there is nothing to do here
			//
			if ( workingArea.IntersectsWith( rect ) )
				return; 

			// Whole-window bounds. Only one edge is corrected per call, checked in the order top,
			// bottom, left, right. With a working area spanning y 0 to 1040 and a 300-high window:
			// a caption top at -30 sets Top to 0, and a caption top at 1100 sets Top to 740.
			Rectangle clientRect = this.Bounds;

			// otherwise make sure that his container is moved onscreen
			// so that the caption element for the pane is visible
			//
			if ( rect.Top < workingArea.Top )
				this.Top = workingArea.Top;
			else if ( rect.Top >= workingArea.Bottom )
				this.Top = workingArea.Bottom - clientRect.Height;
			else if ( rect.Left < workingArea.Left )
				this.Left = workingArea.Left;
			else if ( rect.Left >= workingArea.Right )
				this.Left = workingArea.Right - clientRect.Width;
		}

		/// <summary>
		/// Looks first at the dock area's own control. If that has no caption, the first child pane
		/// decides. A tab group uses the selected tab's control, and a sliding group yields null.
		/// Any other style uses that pane's control only when it is a control pane inside the
		/// area's control. The loop returns on its first pane, and an empty Panes collection gives
		/// null.
		/// </summary>
		private PaneCaptionUIElement GetMainCaptionElement( )
		{
			if ( null == this.DockAreaPane )
				return null;

			DockControlBase control = this.DockAreaPane.ContainingControl;

			PaneCaptionUIElement element = this.GetCaptionElement( control );

			if ( null != element )
				return element;

			foreach( DockablePaneBase pane in this.DockAreaPane.Panes )
			{
				switch ( this.DockAreaPane.ChildPaneStyle )
				{
					case Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup:
					{
						DockablePaneBase selectedPane = this.DockAreaPane.SelectedTabPane;

						if ( null != selectedPane )
							return this.GetCaptionElement( selectedPane.ContainingControl );

						return null;
					}
					case Infragistics.Win.UltraWinDock.ChildPaneStyle.SlidingGroup:
						// in a sliding group not caption is visible, but we need to make
						// sure that the sliding tab area is visible. hence we return
						// null if part of a sliding group
						//
						return null;
					default:

						if ( pane is DockableControlPane )
						{
							if ( control.Contains( pane.ContainingControl ) )
								return this.GetCaptionElement( pane.ContainingControl );
							else
								return null;
						}
						return null;
				}
			}

			return null;
		}

		/// <summary>
		/// When layout is not suspended and the children are stale, an empty element is first given
		/// the control's client rectangle and its children are rebuilt. The search then sees
		/// current elements and returns the first caption descendant, or null.
		/// </summary>
		private PaneCaptionUIElement GetCaptionElement( DockControlBase control )
		{
			if ( null == control )
				return null;

			UIElement element = ((IUltraControlElement)control).MainUIElement;

			if ( null == element )
				return null;

			// If we're not suspended, there's no 
			// guarantee that the child elements are 
			// ready.
			//
			if (!this.manager.IsLayoutSuspended)
				if ( element.ChildElementsDirty )
				{
					if ( element.Rect.IsEmpty )
						element.Rect = control.ClientRectangle;

					element.VerifyChildElements( true );
				}
			
			return element.GetDescendant( typeof(Infragistics.Win.UltraWinDock.PaneCaptionUIElement) ) as PaneCaptionUIElement;
		}

		/// <summary>
		/// Overrides OnLocationChanged.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLocationChanged(System.EventArgs e)
		{
			// A user move first pulls the caption back on screen. Setting Top or Left there raises
			// this method again, which takes the else branch and just records the location. Either
			// way, the pane's FloatingLocation ends up equal to the final Location.
			if ( this.DockAreaPane != null )
			{
				if ( false == this.synchronizing )
				{
					this.synchronizing = true;
					this.EnsureCaptionIsVisible( );
					this.DockAreaPane.FloatingLocation = this.Location;
					this.synchronizing = false;
				}
				else
					this.DockAreaPane.FloatingLocation = this.Location;
			}

			base.OnLocationChanged(e);
		}
		#endregion Base Class Overrides

		#region Private Methods
		/// <summary>
		/// Adds the frame on both sides: a 200x150 pane with a 4x4 frame gives a 208x158 window.
		/// </summary>
		Size AddFrameSize( Size size )
		{
			Size frameSize = this.FrameSize;

			size.Width += 2 * frameSize.Width;
			size.Height += 2 * frameSize.Height;

			return size;
		}

		/// <summary>
		/// The inverse of AddFrameSize, with no clamp at zero.
		/// </summary>
		Size RemoveFrameSize( Size size )
		{
			Size frameSize = this.FrameSize;

			size.Width -= 2 * frameSize.Width;
			size.Height -= 2 * frameSize.Height;

			return size;
		}

		/// <summary>
		/// Keeps the current location and takes the size from the pane plus the frame; falls back
		/// to the current bounds when no pane is bound.
		/// </summary>
		private Rectangle CalculateBounds( )
		{
			if ( null == this.DockAreaPane )
				return this.Bounds;

			Size size = this.DockAreaPane.Size;	// Control zones dragging resize.

			size = this.AddFrameSize( size );

			return new Rectangle( this.Location, size ); 
		}

		/// <summary>
		/// Pushes the pane's FloatingLocation and Size onto the form. With initialize set, a
		/// location equal to FloatingLocationDefault lets Windows choose the position, and any
		/// other location uses Manual placement.
		/// </summary>
		private void SynchronizeBounds( bool initialize )
		{
			if ( this.synchronizing )
				return;

			this.synchronizing = true;

			Point location	= this.DockAreaPane.FloatingLocation ;

			if ( initialize )
			{
				if ( DockAreaPane.FloatingLocationDefault == location )
					this.StartPosition = FormStartPosition.WindowsDefaultLocation;
				else
					this.StartPosition = FormStartPosition.Manual;
			}

			Size size = this.DockAreaPane.Size;	// Control zones dragging resize.

			size = this.AddFrameSize( size );

			bool positionChanged = location != this.Location;
			bool sizeChanged	 = this.Size != size;

			// With no visible child control pane, neither location nor size is applied.
			if ( false == this.DockAreaPane.HasVisibleChildControlPane )
			{
				sizeChanged = positionChanged = false;
			}

			// When both location and size differ, they are applied in a single Bounds assignment.
			// Under the listed conditions, the non-client difference between Size and ClientSize
			// is added to the width and height.
			if (positionChanged && sizeChanged)
			{
				Rectangle newBounds = new Rectangle( location, size );

				Rectangle oldBounds = this.Bounds;
				if ( this.Bounds != ClientRectangle )
				{
					if ( this.IsRestrictedWindow || this.IsHandleCreated || this.FormBorderStyle != FormBorderStyle.None )
					{
						newBounds.Width += this.Width - ClientSize.Width;
						newBounds.Height += this.Height - ClientSize.Height;
					}
				}

				this.Bounds = newBounds;
			}
			else if ( positionChanged )
				this.Location = location;
			else if ( sizeChanged )
				ClientSize = size;

			// Only a position change rechecks the caption. Any move this causes re-enters
			// OnLocationChanged, which sees synchronizing set and only records the location.
			if ( positionChanged )
				this.EnsureCaptionIsVisible( );

			this.synchronizing = false;
		}
		#endregion Private Methods	
	
		#region Event Handlers
		protected virtual void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			// Any change on the pane or its sub-objects resynchronizes everything, whichever
			// property changed.
			this.SynchronizeDockAreaProperties();
		}
		#endregion Event Handlers	
    
		#region Base Class Overrides

		/// <summary>
		/// Overrides OnSizeChanged.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);

			// Sizes raised while synchronizing or creating the handle come from the pane itself,
			// so they are not written back.
			if (this.synchronizing || this.DockAreaPane == null || this.creatingHandle)
				return; // Avoid recursion.

			// Writes the window size minus the frame back to the pane, clamped at zero. With a 4x4
			// frame, a 208x158 window gives a 200x150 pane, and a 6x6 window gives 0x0.
			Size frameSize = this.FrameSize;
		
			Size size = this.Size; // Control zones dragging resize.

			size.Width -= 2 * frameSize.Width;
			size.Height -= 2 * frameSize.Height;

			if ( size.Width < 0 )
				size.Width = 0;

			if ( size.Height < 0 )
				size.Height = 0;

			this.DockAreaPane.Size = size;

		}
		#endregion Base Class Overrides
		#region Overrides
		protected override void CreateHandle()
		{
			// Taken from the pane before the handle exists, then reapplied after creation.
			Rectangle bounds = this.CalculateBounds( );

			// Restored afterwards rather than cleared, so a caller that already holds the flag
			// keeps it.
			bool oldSynchronizing = this.synchronizing;

			this.synchronizing = true;
			this.creatingHandle = true;

			try
			{
				this.SuspendLayout( );

				base.CreateHandle();

				this.ResumeLayout( false );
			}
			finally
			{
				// set the bounds back. in the CreateHandle we need to avoid
				// the default start position setting.
				//
				this.Bounds			= bounds;
				this.synchronizing	= oldSynchronizing;
				this.creatingHandle = false;
			}
		}

		protected override void OnActivated( System.EventArgs e )
		{			
			base.OnActivated( e );

			// Activation may change which pane is active, so the manager re-evaluates it, and the
			// element is invalidated so it repaints in the new state.
			if ( null != this.Manager )
				this.Manager.NotifyPossibleActivePaneChange();

			this.EnsureCaptionIsVisible( );

			if ( null != this.ControlUIElement )
				this.ControlUIElement.Invalidate();
		}

		protected override void OnDeactivate( System.EventArgs e )
		{
			base.OnDeactivate( e );
			
			// The same re-evaluation and repaint as in OnActivated.
			if ( null != this.Manager )
				this.Manager.NotifyPossibleActivePaneChange();

			if ( null != this.ControlUIElement )
				this.ControlUIElement.Invalidate();
		}

		[UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// The owning form should close when alt+F4 is pressed.
			if (keyData == ( Keys.F4 | Keys.Alt ) )
			{
				// Closes the owner, or the owner's MDI parent when it has one, instead of this
				// window. True is returned even with no owner, so Alt+F4 never reaches the form's
				// own handling.
				Form parent = UltraWinDock.Utilities.GetOwner(this);

				if ( null != parent )						
				{
					Form parentMdiWindow = UltraWinDock.Utilities.GetMdiParent( parent );

					if ( null != parentMdiWindow )
						parent = parentMdiWindow;

					NativeWindowMethods.CloseForm( parent );
				}

				return true;
			}

			// Almost everything else is done by the Form
			return base.ProcessDialogKey(keyData);
		}

		#endregion Overrides
		
		/// <summary>
		/// Adds each control's Left and Top up to the top-level control, whose location is in
		/// screen coordinates. A rect at (2,3) in a control at (10,20) inside a form at (100,200)
		/// maps to (112,223). The UI permission is asserted only when asserting is allowed; a
		/// SecurityException falls back to Control.RectangleToScreen.
		/// </summary>
		private static Rectangle RectangleToScreen( Rectangle controlRect, System.Windows.Forms.Control control )
		{
			try
			{
				UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);

				if ( Infragistics.Win.Utilities.CanAssert )
					permission.Assert();

				// get the screen location of this control by travelling up through parent controls
				// until we hit a top level form
				// 
				Point controlScreenLocation = controlRect.Location;

				while ( control != null )
				{
					controlScreenLocation.X += control.Left;
					controlScreenLocation.Y += control.Top  ;

					control = control.Parent;
				}
				
				controlRect.Location = controlScreenLocation;
				return controlRect;
			}
			catch ( System.Security.SecurityException )
			{
				return control.RectangleToScreen( controlRect );
			}
		}

		private void OnParentFormClosed(object sender, FormClosedEventArgs e)
		{
			// Saves the manager's component settings when the owner form closes.
			if ( null != this.Manager )
				this.Manager.TriggerSaveComponentSettings( );
		}

		#region IUltraControlElement Members

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get
			{
				// Null until a manager is set.
				return this.ControlUIElement;
			}
		}

		#endregion

		#region IReceiveMouseMessage Members

		void IReceiveMouseMessage.MouseDown(MouseEventArgs e)
		{			
			// Mouse messages routed here by the manager are fed into the form's own mouse
			// handlers.
			OnMouseDown( e );
		}

		void IReceiveMouseMessage.MouseMove(MouseEventArgs e)
		{
			OnMouseMove( e );
		}

		void IReceiveMouseMessage.MouseUp(MouseEventArgs e)
		{
			OnMouseUp( e );	
		}

		void IReceiveMouseMessage.DoubleClick(MouseEventArgs e)
		{
			// The mouse details are dropped; only an empty EventArgs is passed on.
			OnDoubleClick( EventArgs.Empty );
		}

		#endregion

		#region IOwnedForm Members

		System.Windows.Forms.Control IOwnedForm.Owner
		{
			get 
			{ 
				// The manager's host control, not the Form.Owner property, is reported as the
				// owner.
				if ( null != this.Manager )
					return this.Manager.HostControl;

				return null;
			}
		}

		#endregion

		// Implemented to support treeview tooltips.
		//
		#region IOwnedFormToolbarsShouldDeactivateActiveTool Members

		bool IOwnedFormToolbarsShouldDeactivateActiveTool.ShouldDeactivateActiveTool
		{
			// Always true for floating windows.
			get { return true; }
		}

		#endregion

		#region OnHandleCreated [override]

		/// <summary>
		/// Called to notify the control that its window handle has changed.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnHandleCreated( EventArgs e )
		{
			base.OnHandleCreated( e );

			// Support for treeview tooltips
			//
			if (null != this.Manager)
				this.Manager.ResetTreeToolTips(this);
		}

		#endregion //OnHandleCreated
	}

	// Derivative of the FloatingWindowContainer class that overrides
	// some of the methods. This derivative class is used when the application
	// is running in full trust.
	//
	internal class FloatingWindowContainerEx : FloatingWindowContainer
	{
		private const int WM_ACTIVATEAPP = 0x001C;
		private const int WM_SYSCHAR = 0x0106;
		private const int WM_SYSCOMMAND = 0x0112;
		private const int SC_KEYMENU = 0xF100;
		private const int VK_SPACE = 0x20;

		internal FloatingWindowContainerEx( ) { }

		protected override void WndProc( ref Message message )
		{
			// Default processing fills MINMAXINFO first. Then only the minimum tracking size is
			// overwritten with one caption button's size, so the user cannot shrink the window
			// below that; the other fields keep their defaults.
			if ( message.Msg == (int)Win32.WM.GETMINMAXINFO )
			{
				// This allows for windows to process this message
				base.WndProc ( ref message );
			
				NativeWindowMethods.MINMAXINFO mmi = (NativeWindowMethods.MINMAXINFO)System.Runtime.InteropServices.Marshal.PtrToStructure (message.LParam, typeof(NativeWindowMethods.MINMAXINFO ) );

				// Minimum size constrains of a floating window is the caption size.
				Size captionButtonSize = SystemInformation.CaptionButtonSize;
				mmi.ptMinTrackSize = new NativeWindowMethods.POINT( captionButtonSize.Width, captionButtonSize.Height );

				System.Runtime.InteropServices.Marshal.StructureToPtr( mmi, message.LParam, true );

				message.Result = IntPtr.Zero;

				return;
			}

			// This prevents a floating dock window from stealing the focus from an mdi child.
			// The problem is shown as the focus appearing to move first to a floating dock window and 
			// then to an mdi child window.

			if( message.Msg == (int) Win32.WM.MOUSEACTIVATE)
			{
				// An MDI-child owner is activated instead, without base processing; any other
				// owner gets the default mouse activation.
				Form frmParent = UltraWinDock.Utilities.GetOwner(this);
				if( frmParent != null && frmParent.IsMdiChild )
					frmParent.Activate();
				else
					base.WndProc( ref message );

				return;
			}

			if( message.Msg == WM_ACTIVATEAPP )
			{
				// Allow the DefWndProc to continue processing the message.
				base.WndProc (ref message);
				// After default processing, the manager reconciles floating pane visibility with
				// the application's new active state.
				if ( null != this.Manager )
					this.Manager.SyncFloatingPaneVisibilityWithFormActive( );

				return;
			}

			// Check for an ALT+SPACE
			//
			if ( WM_SYSCHAR == message.Msg )
			{
				// Alt+Space with an owner activates the owner, sends it SC_KEYMENU with the space
				// key, and swallows the message. Other characters, or no owner, fall through to
				// base processing.
				Form parent = UltraWinDock.Utilities.GetOwner(this);

				if ( parent != null)
				{
					IntPtr wParam = message.WParam;

					// see whether the key pressed was space
					if (  wParam.ToInt32() == VK_SPACE) 
					{
						// show the system menu of the owning form
						parent.Activate( );

						NativeWindowMethods.SendMessageApi( parent.Handle, WM_SYSCOMMAND, new IntPtr( SC_KEYMENU ), message.WParam ); 
						return;
					}
				}
			}

		
			base.WndProc( ref message );

		}

		protected override bool IsFullTrust
		{
			get
			{
				// Always true for this subclass.
				return true;
			}
		}
	}
}
