using System;
using System.Reflection;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using Infragistics.Shared;


namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A control dedicated to hosting the flyout of an unpinned pane.
	/// </summary>
	[ToolboxItem(false)]
	[Designer("Infragistics.Win.UltraWinDock.Design.AutoHideContainerDesigner, Infragistics4.Win.v20.1.Design, Version=20.1.20201.12, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	public class AutoHideControl : DockControlBase, IDockingAreaEx, IDockingArea, Infragistics.Win.Layout.ILayoutItem
	{		
		private AutoHideControlUIElement controlElement;
		private DockableControlPane currentFlyoutPane;
		private UnpinnedTabArea tabArea;
		private DockStyle dockLocation;
		private Timer hideTimer;
		private Timer animationTimer;
		private DateTime mouseLeaveTime = DateTime.MaxValue;
		private Size stepOffsetSize = Size.Empty;
		private readonly int firstStep = 1;
		private int lastStep = 10;
		private int currentAnimationStep = 0 ;
		private Size flyoutSize = Size.Empty;
		private int animationStepInterval = 0;
		private FlyoutState state = FlyoutState.Hidden;
		private EventHandler tabAreaResizeHandler;
		private EventHandler animationTimerTickHandler;
		private EventHandler hideTimerTickHandler;
		private System.WeakReference hotTrackTabPane;
		private bool checkActiveState = true;
		private System.WeakReference previousActiveControl;
		private bool isFirstHideTick = false ;
		private int modalCounter = 0 ;

		#region Constructor

		/// <summary>
		/// Creates a new instance of the AutoHideControl class.
		/// </summary>
		public AutoHideControl()
		{
		}

		#endregion Constructor

		#region Base Class Overrides

		/// <summary>
		/// Gets the control element.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get 
			{
				// The element is created only when owned by an UltraDockManager. Otherwise this
				// returns null.
				if (this.controlElement == null)
				{
					if (this.Owner is UltraDockManager)
						this.controlElement = new AutoHideControlUIElement(this, this.Owner as UltraDockManager);
				}

				return this.controlElement;
			}
		}		

		private EventHandler TabAreaResizeHandler
		{
			get 
			{
				// The handler is cached so the same instance is used for both subscribing and
				// unsubscribing.
				if (this.tabAreaResizeHandler == null)
					this.tabAreaResizeHandler = new EventHandler(this.OnTabAreaResize);

				return this.tabAreaResizeHandler;
			}
		}

		private EventHandler HideTimerTickHandler
		{
			get 
			{
				if (this.hideTimerTickHandler == null)
					this.hideTimerTickHandler = new EventHandler(this.OnHideTimerTick);

				return this.hideTimerTickHandler;
			}
		}

		private EventHandler AnimationTimerTickHandler
		{
			get 
			{
				if (this.animationTimerTickHandler == null)
					this.animationTimerTickHandler = new EventHandler(this.OnAnimationTimerTick);

				return this.animationTimerTickHandler;
			}
		}
		
		internal DockStyle DockLocation
		{
			get 
			{ 
				return this.dockLocation; 
			}
		}

		internal UltraDockManager Manager
		{
			get { return this.Owner as UltraDockManager; }
		}

		internal bool IsVertical
		{
			get
			{
				switch (this.DockLocation)
				{
					case DockStyle.Left:
					case DockStyle.Right:
						return true;
					default:						
						return false;
				}
			}
		}

		internal DockableControlPane FlyoutPane
		{
			get
			{
				return this.currentFlyoutPane;
			}
		}

		internal UnpinnedTabArea TabArea
		{
			get
			{
				return this.tabArea;
			}
		}

		internal FlyoutState State
		{
			get
			{
				return this.state;
			}
		}

		private bool IsMouseOverControl
		{
			get
			{
				if (!this.Visible)
					return false;
				
				if(this.IsDisposed ||
					this.Disposing)
				{
					return false;
				}


				Point pt = Control.MousePosition;
				pt = this.PointToClient(pt);

				// base.DisplayRectangle includes the splitter bar, so hovering over the bar counts
				// as being over the flyout.
				Rectangle rect = base.DisplayRectangle;
				return rect.Contains(pt);
			}
		}

		/// <summary>
		/// Returns the control's display rectangle.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle r = base.DisplayRectangle;
				
				UnpinnedTabArea unpinnedTabArea = this.TabArea;

				if (unpinnedTabArea == null || Manager == null)
					return r;

				int splitterBarWidth = this.Manager.SplitterBarWidthResolved;
				DockStyle dock = this.DockLocation;

				// Adjust the location/size of the display rect to take the splitter bar into account.
				//
				switch (dock)
				{
					case DockStyle.Top:
						r.Height -= splitterBarWidth;
						break;
					case DockStyle.Bottom:
						r.Height -= splitterBarWidth;
						r.Y += splitterBarWidth;
						break;
					case DockStyle.Left:
						r.Width -= splitterBarWidth;
						break;
					case DockStyle.Right:
						r.X += splitterBarWidth;
						r.Width -= splitterBarWidth;
						break;
				}

				return r;
			}
		}

		private bool IsMouseOverTab
		{
			get
			{
				if (this.Manager != null)
				{
					UIElement mouseOverElement = this.Manager.ElementFromPoint(Control.MousePosition);

					if (mouseOverElement == null ||
						mouseOverElement.GetAncestor(typeof(Infragistics.Win.UltraWinTabs.TabItemUIElement)) == null)
						return false;

					object context = mouseOverElement.GetContext(typeof(DockablePaneBase));
					return (context == this.currentFlyoutPane);
				}
				else
				{
					// Without a dock manager to hit-test, the pane last reported by
					// MouseEnterAutoHideTab is used.
					DockableControlPane pane = Utilities.GetWeakReferenceTarget(hotTrackTabPane) as DockableControlPane;
					return (this.currentFlyoutPane == pane);
				}
			}
		}

		private bool IsFlyoutPaneActive
		{
			get
			{
				if (this.currentFlyoutPane != null)
				{
					if (this.currentFlyoutPane.IsActive)
						return true;

					// A form owned by the pane's control, such as a dialog it opened, counts as
					// activity and keeps the flyout open.
					if (UltraDockManager.ContainsOwnedForm(this.currentFlyoutPane.Control))
						return true;
				}
				return false;
			}
		}

		private Control CurrentActiveControl
		{
			get
			{
				Form form = Utilities.ActiveForm;
				if (form != null)
					return form.ActiveControl;
				return null;
			}
		}

		protected internal override bool HasControlUIElement
		{
			get
			{
				// This reports only an element that already exists, without creating one through
				// the lazy getter.
				if(this.controlElement != null)
					return this.ControlUIElement != null;

				return false;				
			}
		}

		private Control PreviousActiveControl
		{
			get { return Utilities.GetWeakReferenceTarget(this.previousActiveControl) as Control; }
			// A weak reference, so a recorded control is not kept alive by the flyout.
			set { this.previousActiveControl = (value != null) ? new System.WeakReference(value) : null; }
		}

		#endregion Base Class Overrides

		#region Event Handlers

		/// <summary>
		/// Disposes of the control, if necessary.
		/// </summary>
		/// <param name="disposing">true if "IDispose.Dispose()" initiates the disposal process</param>
		protected override void Dispose(bool disposing)
		{
			// The timers are stopped first so no tick runs on a disposed control. StopHideTimer
			// also detaches the static Application handlers, which would otherwise keep this
			// control referenced.
			this.StopHideTimer();
			this.StopAnimationTimer();
			base.Dispose(disposing);
		}

		private void OnTabAreaResize(object sender, EventArgs e)
		{
			this.SyncControlBounds();
		}

		internal void SyncControlBounds()
		{
			Rectangle tabAreaBounds = this.Manager.InnerUnpinnedTabAreaBounds;

			switch (this.DockLocation)
			{
				// Attached below the top tab area
				case DockStyle.Top:
					// The current size is kept along the slide axis, and the control spans the tab
					// area in the other direction.
					this.Bounds = new Rectangle(tabAreaBounds.X, tabAreaBounds.Y, tabAreaBounds.Width, this.Size.Height);
					break;

				// Attached above the bottom tab area
				case DockStyle.Bottom:
					this.Bounds = new Rectangle(tabAreaBounds.X, tabAreaBounds.Bottom - this.Size.Height, tabAreaBounds.Width, this.Size.Height);
					break;

				// Attached to the left of the right tab area
				case DockStyle.Right:
					this.Bounds = new Rectangle(tabAreaBounds.Right - this.Size.Width, tabAreaBounds.Y, this.Size.Width, tabAreaBounds.Height);
					break;

				// Attached to the right of the left tab area
				case DockStyle.Left:
				default:
					this.Bounds = new Rectangle(tabAreaBounds.X, tabAreaBounds.Y, this.Size.Width, tabAreaBounds.Height);
					break;
			}
		}

		private void OnHideTimerTick(object sender, EventArgs e)
		{
			if (this.Manager != null && this.Manager.IsDropDownOpen)
				return;

			// While a modal window is displayed this control is frozen, because closing
			// that window would otherwise hide the flyout pane. The counter is maintained
			// by the EnterThreadModal and LeaveThreadModal handlers.
			if (this.modalCounter > 0)
				return;

			// The PropertyGrid drop down does not have focus at this point, so check
			// whether such a drop down is open from the flyout pane.
			if (this.IsPropertyGridDropDownOpenOnActivePane())
				return;

			bool checkActiveFlyoutPane = this.checkActiveState ? this.IsFlyoutPaneActive : false;
			// While checkActiveState is off, the pane's active state is ignored until the active
			// control on the active form differs from the one recorded at show time. The first
			// tick is skipped so the control activated by the show itself does not count as a
			// change.
			if (!this.isFirstHideTick && !this.checkActiveState && 
			    this.PreviousActiveControl != this.CurrentActiveControl)
			{
			    this.checkActiveState = true;
			    checkActiveFlyoutPane = this.IsFlyoutPaneActive;

			    this.PreviousActiveControl = this.CurrentActiveControl;
			}

			this.isFirstHideTick = false;

			switch (this.State)
			{
				case FlyoutState.Hidden:
					this.StopHideTimer();
					break;

				case FlyoutState.Closing:
					// The mouse coming back, or the pane being active, during a slide-in reverses
					// it. ForceClosing is not handled in this switch, so a forced close always
					// completes.
					if (this.IsMouseOverTab || this.IsMouseOverControl || checkActiveFlyoutPane)
						this.state = FlyoutState.OpeningMouseHover;
					break;

				case FlyoutState.Displayed:
					if (!checkActiveFlyoutPane && !this.IsMouseOverTab && !this.IsMouseOverControl)
					{
						this.mouseLeaveTime = DateTime.Now;
						this.state = FlyoutState.DisplayedPotentialHide;

                        // Record the current active control so that a later change of the
                        // active control on the form can be detected.
                        //
                        if (!this.checkActiveState)
                            this.PreviousActiveControl = this.CurrentActiveControl;
					}
					break;

				// A slide started by a click keeps opening even if the mouse leaves. Only
				// OpeningMouseHover can turn back into Closing.
				case FlyoutState.Opening:
					break;

				case FlyoutState.OpeningMouseHover:
					if (!this.IsMouseOverTab && !this.IsMouseOverControl && !checkActiveFlyoutPane)
						this.state = FlyoutState.Closing;
					break;

				case FlyoutState.DisplayedPotentialHide:
					// If the active control on the active form has changed, start
					// checking the active state of the flyout pane.
					//
					if (!this.checkActiveState && this.PreviousActiveControl != this.CurrentActiveControl)
					{
						this.checkActiveState = true;
						checkActiveFlyoutPane = this.IsFlyoutPaneActive;
					}

					if (this.IsMouseOverTab || this.IsMouseOverControl || checkActiveFlyoutPane)
						this.state = FlyoutState.Displayed;
                    // Keep the flyout displayed while something (e.g. the splitter) is being dragged.
                    //
                    else if (this.Manager.DragManager.IsDragging || this.Capture)
						this.state = FlyoutState.Displayed;
					else
					{
						DateTime now = DateTime.Now;
						TimeSpan span = now.Subtract(this.mouseLeaveTime);

						// The hide timer fires every AutoHideDelay ms and mouseLeaveTime is
						// recorded on a tick. Hiding therefore happens on a later tick, about one
						// to two delays after the mouse leaves. For example, with a delay of 2000
						// the leave is recorded at t and the hide happens near t+2000 or t+4000.
						if (span.TotalMilliseconds >= this.Manager.AutoHideDelay)
							this.HideFlyoutPane(this.Manager.AnimationEnabled);
					}
					break;
			}
		}

		private void OnAnimationTimerTick(object sender, EventArgs e)
		{
			// Pause the animation while something is being dragged, so the user
			// can size the flyout window with the splitter.
			//
			if (this.Manager.DragManager.IsDragging)
				return;

			Size offsetSize = this.stepOffsetSize;
			int increment = this.firstStep;
			switch (this.State)
			{
				case FlyoutState.Closing:
				case FlyoutState.ForceClosing:
					offsetSize.Width *= -1;
					offsetSize.Height *= -1;
					increment = -1;
					break;

				case FlyoutState.Opening:
				case FlyoutState.OpeningMouseHover:
					break;

				default:
					// Hidden or fully displayed: no slide is in progress, so the timer is stopped.
					this.StopAnimationTimer();
					return;
			}

			Rectangle r = this.Bounds;

			switch (this.DockLocation)
			{
				// Attached below the top tab area
				case DockStyle.Top:
					r.Height += offsetSize.Height;
					break;

				// Attached above the bottom tab area
				case DockStyle.Bottom:
					// When attached to the bottom or right tab area, the origin moves opposite to
					// the growth, so the edge touching the tab area stays fixed and the flyout
					// slides away from it.
					r.Height += offsetSize.Height;
					r.Y -= offsetSize.Height;
					break;

				// Attached to the right of the left tab area
				case DockStyle.Left:
					r.Width += offsetSize.Width;
					break;

				// Attached to the left of the right tab area
				case DockStyle.Right:
					r.Width += offsetSize.Width;
					r.X -= offsetSize.Width;
					break;
			}

			// Opening counts up from firstStep and closing counts down from lastStep. Reaching
			// either end replaces the last partial step with the exact final state, so rounding in
			// the step size never leaves the flyout a few pixels off.
			this.currentAnimationStep += increment;

			if (this.currentAnimationStep <= this.firstStep)
				this.HideFlyoutImmediately();
			else if (this.currentAnimationStep >= this.lastStep)
			{
				this.ShowFlyoutImmediately();
				this.StopAnimationTimer();
			}
			else
			{
				this.BringToFront();
				this.Visible = true;

				this.Bounds = r;
			}
		}

		private void OnApplicationEnterThreadModal(object sender, EventArgs e)
		{
			this.modalCounter++;
		}

		private void OnApplicationLeaveThreadModal(object sender, EventArgs e)
		{
			this.modalCounter--;
		}

		#endregion Event Handlers

		#region Helper Methods

		private void StartHideTimer()
		{
			if (this.hideTimer != null)
				return;

			this.isFirstHideTick = true ;

			this.hideTimer = Infragistics.Win.Utilities.CreateTimer();

			int delay = this.Manager.AutoHideDelay;
			// The interval is kept at least 1 ms when AutoHideDelay is zero or negative.
			this.hideTimer.Interval = delay > 0 ? delay : 1;

			this.hideTimer.Tick += this.HideTimerTickHandler;

			// Track modal windows shown while this control is displayed, so the
			// flyout stays frozen while they are active.
			Application.EnterThreadModal += new EventHandler(this.OnApplicationEnterThreadModal);
			Application.LeaveThreadModal += new EventHandler(this.OnApplicationLeaveThreadModal);

			this.hideTimer.Start();
		}

		private void StopHideTimer()
		{
			if (this.hideTimer == null)
				return;

			// Clean up the events hooked up in the StartHideTimer method.
			Application.EnterThreadModal -= new EventHandler(this.OnApplicationEnterThreadModal);
			Application.LeaveThreadModal -= new EventHandler(this.OnApplicationLeaveThreadModal);

			this.hideTimer.Stop();

			this.hideTimer.Tick -= this.HideTimerTickHandler;

			this.hideTimer.Dispose();

			this.hideTimer = null;
		}

		private void StartAnimationTimer()
		{
			if (this.animationTimer != null)
				return;

			this.animationTimer = Infragistics.Win.Utilities.CreateTimer();

			this.animationTimer.Interval = this.animationStepInterval;

			this.animationTimer.Tick += this.AnimationTimerTickHandler;

			this.animationTimer.Start();
		}

		private void StopAnimationTimer()
		{
			if (this.animationTimer == null)
				return;

			this.animationTimer.Stop();

			this.animationTimer.Tick -= this.AnimationTimerTickHandler;

			this.animationTimer.Dispose();

			this.animationTimer = null;
		}

		internal bool IsPaneDisplayed(DockableControlPane pane)
		{
			return pane == this.currentFlyoutPane;
		}

		internal void MouseEnterAutoHideTab(DockableControlPane pane)
		{
			this.hotTrackTabPane = new WeakReference(pane);
		}

		internal void MouseLeaveAutoHideTab(DockableControlPane pane)
		{
			this.hotTrackTabPane = null;
		}

		#endregion Helper Methods

		#region Flyout Pane

		/// <summary>
		/// Sub-object property change handler.
		/// </summary>
		/// <param name="propChange">propChange</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Closing the displayed pane hides the flyout at once, without animation.
			if (this.currentFlyoutPane.Closed)
				this.HideFlyoutPane(false);
		}

		internal void ShowFlyoutPane(DockableControlPane pane, UnpinnedTabArea tabArea, bool slide, DefaultableBoolean honorActiveState)
		{
			if (this.IsPaneDisplayed(pane))
			    return;

			// If there is a flyout currently shown, hide it.
			this.HideFlyoutPane(false);

			if (pane != null)
			{
				CancelableControlPaneEventArgs e = new CancelableControlPaneEventArgs(pane);

				this.Manager.FireEvent(DockManagerEventIds.BeforeShowFlyout, e);

				if (e.Cancel)
					return;
			}

			// Since unpinned panes are not activated when the mouse enters over them, the active state check stays on for them.
			//
			this.checkActiveState = pane.IsUnpinned ? !pane.IsActive : false;
			switch (honorActiveState)
			{
				case DefaultableBoolean.Default:
					// nothing to do here, we already computed the flag
					break;
				case DefaultableBoolean.True:
					this.checkActiveState = true;
					break;
				case DefaultableBoolean.False:
					this.checkActiveState = false;
					break;
			}

			this.PreviousActiveControl = this.CurrentActiveControl;
			// A docking area as active control is recorded as the pane's control instead for the
			// later change check.
			if (this.PreviousActiveControl is WindowDockingArea)
				this.PreviousActiveControl = pane.Control;

			if (pane.IsUnpinned && pane.IsActive)
				if (honorActiveState == DefaultableBoolean.Default)
				{
					this.checkActiveState = false;
					this.PreviousActiveControl = null;
				}

			this.state = FlyoutState.Opening;

			// Store the tab in which the flyout pane was clicked and the pane we need to show.
			this.tabArea = tabArea;
			this.currentFlyoutPane = pane;

			// Get the dock location.
			this.dockLocation = tabArea.Dock;

			TabManagerBase tabManager = Manager.GetOwningTabInfo(pane);

			// Without an owning tab manager the show is abandoned before any events are hooked, so
			// HideFlyoutImmediately has nothing to detach beyond the state set above.
			if (tabManager == null)
			{
				this.HideFlyoutImmediately();
				return;
			}

			tabManager.SelectedTabItem = pane;
			tabManager.Dirty(true, false, true);

			// Hook up to the needed events.
			tabArea.Resize += this.TabAreaResizeHandler;
			tabArea.LocationChanged += this.TabAreaResizeHandler;
			pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// Update the flyoutSize variable from the flyout pane.
			this.UpdateFlyoutSizeFromPane();

			// The control starts empty along the slide axis and is attached to the tab area, so
			// the slide begins at the tab area edge.
			this.Size = Size.Empty;
			this.SyncControlBounds();

			// Setup animation information.
			this.PrepareAnimationInfo();
			this.currentAnimationStep = this.firstStep;

			// Synchronize the pinned state of the pane being displayed.
			pane.InitializePinnedState(false);

			// Check the current state of the WindowState property to determine if we need to remove
			// the container from the 'ViewState' container.
			//
			pane.VerifyIsInViewState();

			// Make sure the control containing the flyout pane is visible.
			pane.Container.Visible = true;

			// Show the flyout pane.
			if (slide)
			{
				this.Visible = true ;
				this.StartAnimationTimer();
			}
			else
			{
				this.ShowFlyoutImmediately();
			}

			// Start the tick timer.
			this.StartHideTimer();
		}

		private void ShowFlyoutImmediately()
		{
			this.state = FlyoutState.Displayed;

            // The flyout pane may already have been cleared by a message processed
            // between the animation timer tick and this call.
            if (null != this.currentFlyoutPane)
                this.currentFlyoutPane.Container.Dock = DockStyle.Fill;

            
            this.Size = this.flyoutSize;
			this.SyncControlBounds();
			this.Visible = true ;
			this.BringToFront();
		}

		private void PrepareAnimationInfo()
		{
			DockableControlPane pane = this.currentFlyoutPane;

			if (pane == null)
				return;

            if ( pane.Container == null )
            {
                this.HideFlyoutImmediately();
                return;
            }

            Size flyoutSize = this.flyoutSize;
            int splitterWidth = this.Manager.SplitterBarWidthResolved;

            if ( this.IsVertical )
                flyoutSize.Width -= splitterWidth;
            else
			    flyoutSize.Height -= splitterWidth;

			// Initialize the size and dock properties of the flyout pane.
			switch (this.DockLocation)
			{
				// Attached below the top tab area
				case DockStyle.Top:
					// During the slide, the container is docked to the side away from the tab
					// area, so its far edge shows first while the control grows.
					// ShowFlyoutImmediately switches it to Fill once fully displayed.
					pane.Container.Dock = DockStyle.Bottom;
					break;

				// Attached above the bottom tab area
				case DockStyle.Bottom:
					pane.Container.Dock = DockStyle.Top;
					break;

				// Attached to the right of the left tab area
				case DockStyle.Left:
					pane.Container.Dock = DockStyle.Right;
					break;

				// Attached to the left of the right tab area
				case DockStyle.Right:
					pane.Container.Dock = DockStyle.Left;
					break;
			}

            pane.Container.Size = flyoutSize;

			// Compute the number of animation iterations that we need to perform in order
			// to slide the control into view.
			int bounds = this.IsVertical ? this.flyoutSize.Width : this.flyoutSize.Height;
			int step = 5;
			
			switch (this.Manager.AnimationSpeed)
			{
				case AnimationSpeed.StandardSpeedMinus5:
					step = 2;
					this.animationStepInterval = 30;
					break;

				case AnimationSpeed.StandardSpeedMinus4:
					step = 3;
					this.animationStepInterval = 20;
					break;

				case AnimationSpeed.StandardSpeedMinus3:
					step = 5;
					this.animationStepInterval = 12;
					break;

				case AnimationSpeed.StandardSpeedMinus2:
					step = 6;
					this.animationStepInterval = 10;
					break;

				case AnimationSpeed.StandardSpeedMinus1:
					step = 8;
					this.animationStepInterval = 10;
					break;

				case AnimationSpeed.StandardSpeed:
					step = 10;
					this.animationStepInterval = 10;
					break;

				case AnimationSpeed.StandardSpeedPlus1:
					step = 14;
					this.animationStepInterval = 10;
					break;

				case AnimationSpeed.StandardSpeedPlus2:
					step = 19;
					this.animationStepInterval = 10;
					break;

				case AnimationSpeed.StandardSpeedPlus3:
					step = 25;
					this.animationStepInterval = 10;
					break;

				case AnimationSpeed.StandardSpeedPlus4:
					step = 31;
					this.animationStepInterval = 10;
					break;

				case AnimationSpeed.StandardSpeedPlus5:
					step = 40;
					this.animationStepInterval = 10;
					break;
			}
			
			bounds = Math.Max(step, bounds);
			// Worked example: a flyout 204 wide (200 plus a 4 pixel splitter) at StandardSpeed
			// (step 10) gives lastStep = 204 / 10 + 1 = 21. The Math.Max above keeps a flyout
			// narrower than one step at lastStep 2, so it still takes at least one tick.
			this.lastStep = (bounds / step) + 1;
			this.stepOffsetSize = new Size(step, step);
		}

		internal void HideFlyoutPane(bool slide)
		{
			this.HideFlyoutPane(slide, false);
		}

		internal void HideFlyoutPane(bool slide, bool force)
		{
			if (!slide || this.currentFlyoutPane == null)
				this.HideFlyoutImmediately();
			else
			{
				this.PrepareAnimationInfo();

				if (force)
					this.state = FlyoutState.ForceClosing;
				else
					this.state = FlyoutState.Closing;

				this.currentAnimationStep = this.lastStep;

				this.StartAnimationTimer();
			}
		}

		internal void HideFlyoutImmediately()
		{
			DockableControlPane paneToHide = this.currentFlyoutPane;
			UnpinnedTabArea oldTabArea = this.TabArea;

			// State is set to Hidden and the timers are stopped before anything else, so a tick
			// raised during the teardown below does nothing.
			this.state = FlyoutState.Hidden;

			this.StopAnimationTimer();
			this.StopHideTimer();

			// If the active pane's container is hosted in this control, keep the control
			// visible and just collapse it; otherwise hide it.
			//
			if (this.Manager == null				||
				this.Manager.ActivePane == null		||
				this.Manager.ActivePane.Container == null ||
				!this.Contains(this.Manager.ActivePane.Container))
				this.Visible = false;
			else
				this.Size = Size.Empty;
				
			// This is cleared before AfterHideFlyout fires, so handlers see no current flyout and
			// IsPaneDisplayed is false for the hidden pane.
			this.currentFlyoutPane = null;
			
			if (paneToHide != null)
			{
				paneToHide.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if (this.Contains(paneToHide.Container))
				{
					paneToHide.Container.Dock = DockStyle.None;

					// If the pane to hide isn't the active pane then just
					// hide it
					if (!paneToHide.IsActive)
					{
						paneToHide.Container.Visible = false;
						paneToHide.HideControls();
					}
					else
					{
						// put it off screen so its not reachable in the UI
						paneToHide.Container.Left = -10000;
					}
				}
			}

			this.tabArea = null;
			
			if (oldTabArea != null)
			{
				oldTabArea.Resize -= this.TabAreaResizeHandler;
				oldTabArea.LocationChanged -= this.TabAreaResizeHandler;
			}
			
			if (paneToHide != null)
			{
				ControlPaneEventArgs e = new ControlPaneEventArgs(paneToHide);

				this.Manager.FireEvent(DockManagerEventIds.AfterHideFlyout, e);

				if (paneToHide != null)
					paneToHide.VerifyIsInViewState();
			}
		}

		/// <summary>
		/// Called when a control is removed from this control.
		/// </summary>
		/// <param name="e">The event args</param>
		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved (e);

			// Once the flyout has been torn down (no current flyout pane), perform a
			// layout so the position of other controls in the area is updated.
			//
			if (!this.Disposing && 
				!this.IsDisposed &&
				this.currentFlyoutPane == null &&
				this.Manager != null && 
				!this.Manager.IsDisposing)
			{
				this.PerformLayout();
			}
		}

		/// <summary>
		/// Called when the size of the control changes.
		/// </summary>
		/// <param name="e">The event args</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			// A size change while displayed, for example from dragging the splitter, is written
			// back to the pane's FlyoutSize so the next flyout reuses it. Only the dimension along
			// the slide axis is taken from the control, and any pending hide is cancelled.
			if (this.State == FlyoutState.Displayed ||
				this.State == FlyoutState.DisplayedPotentialHide)
			{
				this.state = FlyoutState.Displayed;

				if (this.currentFlyoutPane != null)
				{
					Size s = this.currentFlyoutPane.FlyoutSize;

					if ( this.IsVertical )
						s.Width = this.DisplayRectangle.Width;
					else
 						s.Height = this.DisplayRectangle.Height;

					this.currentFlyoutPane.InternalSetFlyoutSize(s);

					this.flyoutSize = this.Size;
				}
			}

			base.OnSizeChanged(e);

			if (this.Manager != null)
				this.Manager.DelayInvalidateOverlayControl();
		}

		#endregion Flyout Pane

		#region Internal Methods

		/// <summary>
		/// This restores field defaults only. Timers, event subscriptions, tabArea and visibility
		/// are left as they are.
		/// </summary>
		internal void Reset()
		{
			this.currentFlyoutPane = null;
			this.state = FlyoutState.Hidden;
			this.hotTrackTabPane = null;
			this.mouseLeaveTime = DateTime.MaxValue;
			this.stepOffsetSize = Size.Empty;
			this.currentAnimationStep = 0;
			this.lastStep = 10;
			this.flyoutSize = Size.Empty;
			this.animationStepInterval = 0;
			this.checkActiveState = true;
			this.previousActiveControl = null;
			this.isFirstHideTick = false;
		}

		private void UpdateFlyoutSizeFromPane()
		{
			DockableControlPane pane = this.currentFlyoutPane;

			if (pane == null)
				return;

			// Get the pane's flyout size.
			Size paneFlyoutSize = pane.FlyoutSize;

			bool isVertical = this.IsVertical;

			// Adjust flyout dimensions if there's an empty dimension value for the pane.
			int splitterWidth = this.Manager.SplitterBarWidthResolved;

			// A negative flyout dimension means none was set, and the pane's display size is used
			// instead.
			if (isVertical && paneFlyoutSize.Width < 0)
				paneFlyoutSize.Width = pane.DisplaySize.Width;
			else
				if (!isVertical && paneFlyoutSize.Height < 0)
				paneFlyoutSize.Height = pane.DisplaySize.Height;

            // Calculate the size of the tab area.
            Rectangle tabAreaBounds = this.Manager.InnerUnpinnedTabAreaBounds;

			// The flyout spans the tab area along its edge and may not extend
			// past the tab area (less the splitter) in the other direction.
			//
			if (isVertical)
				paneFlyoutSize.Height = tabAreaBounds.Height;
			else
				paneFlyoutSize.Width = tabAreaBounds.Width;

			// The flyout may not be wider than the tab area minus the splitter bar. For example,
			// with a tab area 600 wide and a 4 pixel bar, a pane width of 800 becomes 596, and
			// adding the bar below gives exactly 600.
			if (isVertical && paneFlyoutSize.Width > tabAreaBounds.Width - splitterWidth)
				paneFlyoutSize.Width = tabAreaBounds.Width - splitterWidth;
			else
				if (!isVertical && paneFlyoutSize.Height > tabAreaBounds.Height - splitterWidth)
				paneFlyoutSize.Height = tabAreaBounds.Height - splitterWidth;

			// The control is one splitter bar wider than the pane's content. PrepareAnimationInfo
			// subtracts the bar again when it sizes the pane container, and DisplayRectangle
			// leaves it out.
			if (isVertical)
				paneFlyoutSize.Width += splitterWidth;
			else
				paneFlyoutSize.Height += splitterWidth;

			this.flyoutSize = paneFlyoutSize;
		}

		/// <summary>
		/// This resynchronizes the size of the autohide controls from the flyout size of the control pane. Flyout sizes
		/// are updated when resized. This method gets called to resynchronize the autohide size from the flyout size in
		/// cases where the app code calls SizeFlyout while a control pane is already flying out.
		/// </summary>
		internal void ResynchronizeFlyoutSize()
		{
			DockableControlPane pane = this.currentFlyoutPane;

			if (pane == null)
				return;

			this.UpdateFlyoutSizeFromPane();
			// The new size is applied without animation.
			this.ShowFlyoutImmediately();
		}

		#endregion Internal Methods

		#region IsPropertyGridDropDownOpenOnActivePane

		private bool IsPropertyGridDropDownOpenOnActivePane()
		{
			if (this.currentFlyoutPane == null)
				return false;

			Form activeForm = Utilities.ActiveForm;

			if (activeForm == null)
				return false;

			// See if the active form is the DropDownHolder, which is the data type used when a drop down window is opened in
			// the PropertyGrid.
			Type activeFormType = activeForm.GetType();
			// The drop-down window of a PropertyGrid is recognized by its type name. If the type
			// or its gridView field cannot be found, this returns false and the flyout may hide
			// normally.
			if (activeFormType.FullName != "System.Windows.Forms.PropertyGridInternal.PropertyGridView+DropDownHolder")
				return false;

			// Get the PropertyGridView from which the DropDownHolder was opened.
			FieldInfo gridViewField;

			try
			{
				gridViewField = activeFormType.GetField("gridView", BindingFlags.NonPublic | BindingFlags.Instance);

				// If there was no field, the framework class must have changed. Just return false so the flyout will be hidden.
				if (gridViewField == null)
					return false;

				// See if the PropertyGridView is owned by the currently displayed flyout pane by walking up its
				// hierarchy. This tells us if the drop down was opened from a PropertyGrid in the current flyout pane.
				Control dropDownGridView = gridViewField.GetValue(activeForm) as Control;

				// The drop-down counts only if the grid view sits somewhere under the flyout
				// pane's control.
				for (Control control = dropDownGridView; control != null; control = Utilities.GetParent(control))
				{
					if (control == this.currentFlyoutPane.Control)
						return true;
				}
			}
			catch (SecurityException)
			{
				// just a protection against running in an untrusted environment without 
				// the correct permissions and results in nothing happening.
			}

			return false;
		}

		#endregion IsPropertyGridDropDownOpenOnActivePane

		#region ILayoutItem Members

		int IDockingArea.PriorityLevel
		{
			get
			{ 
				return 1000;
			}
		}

		DockingAreaPosition IDockingAreaEx.Position
		{
			get 
			{ 
				return DockingAreaPosition.Front;
			}
		}

		bool Infragistics.Win.Layout.ILayoutItem.IsVisible
		{
			get { return false; }
		}

		Size Infragistics.Win.Layout.ILayoutItem.MinimumSize
		{
			get { return Size.Empty; }
		}

		Size Infragistics.Win.Layout.ILayoutItem.PreferredSize
		{
			get { return Size.Empty; }
		}

		#endregion //ILayoutItem Members
	}
}
