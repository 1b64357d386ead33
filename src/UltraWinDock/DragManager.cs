/*
 * Runs a pane drag through three states (None, Pending, Dragging), fed by mouse, key and focus
 * events that dock controls forward. A left press on a draggable pane records the source pane, the
 * pane that will move, the screen press point and the grab offset, then sets the state to Pending.
 * The drag starts once the control key is down or the mouse leaves the system drag size around the
 * press point, and a BeforeDockChangeStart handler can still cancel it. While dragging, each move
 * hit-tests a DropLocation and draws feedback as an XOR screen frame, a hatched outline form or a
 * translucent layered form; in one style the pane is moved into a floating window during the drag.
 * Releasing the button lets DropLocation apply the drop unless a Dropping handler cancels it,
 * while cancel paths restore the previously active pane; both paths end by calling Reset.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using System.ComponentModel.Design;
using Infragistics.Win.UltraWinDock.Design;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Manages dragging of panes and controls.
    /// </summary>
    internal class DragManager
    {
        #region Private Vars

		/// <summary>
		/// Moves None to Pending on a left press and Pending to Dragging in InitiateDrag; EndDrag,
		/// CancelDrag and Reset set it back to None.
		/// </summary>
		private DragState dragState;
		/// <summary>
		/// Pane under the press point; the Manager property is read through it, so Manager is null
		/// until a press is recorded and again after Reset.
		/// </summary>
		private DockablePaneBase sourcePane = null;
		/// <summary>
		/// Pane that actually moves, chosen by GetDragPane: the pressed pane, its parent group or
		/// its whole floating dock area. TransferDragToFloatingPane replaces it with the new
		/// floating dock area.
		/// </summary>
		private DockablePaneBase dragPane = null;
		/// <summary>
		/// Control that holds focus and mouse capture for the drag; the ShowForm overload takes
		/// focus and capture back to it after showing feedback windows.
		/// </summary>
		private DockControlBase dragPaneControl;
		/// <summary>
		/// Copied from the manager's resolved style in InitiateDrag. It decides between layered
		/// feedback, outline feedback and repositioning the floating form.
		/// </summary>
		private DragWindowStyle dragStyle;
		private Form dragForm = null;
		private bool controlKeyDown = false;
		private Color dragColor = SystemColors.Highlight;
		private double dragOpacity = .5;
		/// <summary>
		/// These three fields describe the feedback drawn last. Equal values let redraws be
		/// skipped, and in XOR mode the frame is erased by drawing the same frame again.
		/// </summary>
		private bool lastRectWasTab = false;
		private Rectangle lastRect = Rectangle.Empty;
		private Location lastRectTabLocation;
		/// <summary>
		/// Press point in screen coordinates, compared with the current mouse position by
		/// IsOutsideDragRect.
		/// </summary>
		private Point initialMousePosition = Point.Empty;
		/// <summary>
		/// Grab point as a fraction of the pane element's size, passed to DropLocation. For
		/// example, a press at screen x 150 on an element at left 100 with width 200 gives 0.25.
		/// </summary>
		private decimal offsetX = 0;
		private decimal offsetY = 0;
		/// <summary>
		/// Created in InitiateDrag and hit-tested on every move; EndDrag keeps a local copy because
		/// Reset clears this field before the drop is applied.
		/// </summary>
		private DropLocation dropLocation = null;
		/// <summary>
		/// Active pane at press time. The cancel paths and a completed drop activate it again;
		/// CancelDrag clears it, but Reset does not.
		/// </summary>
		private DockableControlPane previousActivePane = null;
		private DockingIndicatorManager dockingIndicatorManager;
		/// <summary>
		/// Set to true around showing forms, changing floating-form transparency and floating a
		/// pane, so that the focus changes these cause do not make LostFocus cancel the drag.
		/// </summary>
		private bool ignoreLostFocus = false;
		/// <summary>
		/// Cached result for UseReversibleFrame: null until first read, then kept across drags
		/// because Reset does not clear it. InitiateDrag forces it to true when layered windows are
		/// not permitted.
		/// </summary>
		private bool? canUseReversibleFrame = null;
		#endregion //Private Vars

		#region Constructors

		internal DragManager() 
		{
		}

		#endregion //Constructors

		#region Properties

		    #region Public Properties

		internal bool IsDragging
		{
			get
			{ 
				return this.dragState == DragState.Dragging;
			}
		}    

		internal bool IsDragPending
		{
			get
			{ 
				return this.dragState == DragState.Pending;
			}
		}    

		/// <summary>
		/// True only when the drag pane is a floating dock area whose form has transparency off.
		/// ChangeFloatingDragPaneVisible turns AllowTransparency off to show that form and on to
		/// fade it, so this flag doubles as its visibility.
		/// </summary>
		private bool IsFloatingDragFormVisible
		{
			get
			{
				DockAreaPane dockArea = this.dragPane as DockAreaPane;
				if (dockArea != null && dockArea.DockedState == DockedState.Floating)
				{
					Form dockAreaForm = this.GetFloatingDockAreaForm(dockArea);
					return !dockAreaForm.AllowTransparency;
				}
				
				return false;
			}
		}

		/// <summary>
		/// Checks for unmanaged-code permission through Utilities.VerifyPermission. Any exception
		/// gives false, and InitiateDrag then falls back to plain outline styles with the XOR
		/// frame.
		/// </summary>
		private bool CanDragLayeredWindow
		{
			get
			{
				SecurityPermission permission;

				bool result;
				try
				{
					permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
					Utilities.VerifyPermission(permission);
					result = true;
				}
				catch
				{
					result = false;
				}

				return result;
			}
		}
		

		internal DockablePaneBase SourcePane 
		{
			get { return this.sourcePane; }
		}

		internal DockablePaneBase DragPane 
		{
			get { return this.dragPane; }
		}

		/// <summary>
		/// Creates the feedback form on demand: borderless, manually positioned and kept off the
		/// taskbar, with style settings from InitializeDragForm. Its handle is created at once. It
		/// is created again after DisposeDragForm sets the field to null or while the old form is
		/// being disposed.
		/// </summary>
		private Form DragForm 
		{
			get 
			{
				if ( this.dragForm == null || this.dragForm.Disposing )
				{
					this.dragForm = new OutlineForm();
					this.dragForm.StartPosition = FormStartPosition.Manual;
					this.dragForm.FormBorderStyle = FormBorderStyle.None;
					this.dragForm.ShowInTaskbar = false;

					this.InitializeDragForm();

					((OutlineForm)this.dragForm).ForceHandleCreation();
				}

				return this.dragForm; 
			}
		}
		#endregion //Public Properties

		    #region Private/Internal Properties

        protected bool IsControlKeyDown 
		{
			get { return this.controlKeyDown; }
		}


		internal DockControlBase DragPaneControl
		{
			get { return this.dragPaneControl; }
		}
		
		/// <summary>
		/// Null whenever no source pane is recorded, so callers that run outside a drag check it
		/// before use.
		/// </summary>
		private UltraDockManager Manager 
			{
			get
			{ 
				return SourcePane != null ? SourcePane.Manager : null;
			}
		}

		internal DockableControlPane PreviousActivePane 
		{
			get { return this.previousActivePane; }
		}

		/// <summary>
		/// Created on first access with the manager that is current at that moment, then kept for
		/// later drags.
		/// </summary>
		internal DockingIndicatorManager DockingIndicatorManager 
		{
			get 
			{
				if ( this.dockingIndicatorManager == null )
					this.dockingIndicatorManager = new DockingIndicatorManager(this.Manager, this);

				return this.dockingIndicatorManager; 
			}
		}

		internal bool UseLayeredWindows
		{
			get
			{
				return this.dragStyle == DragWindowStyle.LayeredWindow ||
					   this.dragStyle == DragWindowStyle.LayeredWindowWithIndicators ;
			}
		}

		/// <summary>
		/// True only for LayeredWindowWithIndicators. In that style a drop over a floating position
		/// moves the real pane into a floating window during the drag instead of drawing an
		/// outline.
		/// </summary>
		private bool DragRepositionsFloatingForm
		{
			get
			{
				return this.dragStyle == DragWindowStyle.LayeredWindowWithIndicators;
			}
		}

		internal bool CanHideFloatingFormDuringDrag
		{
			get
			{
				return this.DragRepositionsFloatingForm;
			}
		}

		/// <summary>
		/// Layered styles never use the XOR frame. Otherwise the result is computed once, true
		/// unless Utilities reports Windows 10 or later, and stored in canUseReversibleFrame.
		/// </summary>
		internal bool UseReversibleFrame
		{
			get
			{
				if (this.UseLayeredWindows)
					return false;

				if (this.canUseReversibleFrame.HasValue == false)				
					this.canUseReversibleFrame = Infragistics.Win.Utilities.IsWin10OrLater == false;

				return canUseReversibleFrame.Value;
			}
		}

		/// <summary>
		/// Acts only on a floating dock area. Showing sets opacity 1 and turns transparency off;
		/// hiding turns transparency on and applies the manager's DragWindowOpacity. Mouse capture
		/// is then given back to the drag control's main element, and ignoreLostFocus keeps the
		/// form change from cancelling the drag.
		/// </summary>
		private void ChangeFloatingDragPaneVisible(bool visible)
		{
			DockAreaPane dockArea = this.dragPane as DockAreaPane;
			if (dockArea != null && dockArea.DockedState == DockedState.Floating)
			{
				bool oldIgnoreLostFocusValue = this.ignoreLostFocus;
				this.ignoreLostFocus = true;
				try
				{
					Form dockAreaForm = this.GetFloatingDockAreaForm(dockArea);
					if (visible)
					{
						dockAreaForm.Opacity = 1;
						dockAreaForm.AllowTransparency = false;
					}
					else
					{
						dockAreaForm.AllowTransparency = true;
						dockAreaForm.Opacity = this.Manager.DragWindowOpacity;
					}					
					
					IUltraControlElement controlElement = (IUltraControlElement)this.DragPaneControl;
					controlElement.MainUIElement.CaptureMouseForElement(controlElement.MainUIElement);
				}
				finally
				{
					this.ignoreLostFocus = oldIgnoreLostFocusValue;
				}
			}
		}

		/// <summary>
		/// Returns null unless the pane is a floating dock area; otherwise returns the form that
		/// holds its container.
		/// </summary>
		internal Form GetFloatingDockAreaForm(DockAreaPane dockArea)
		{
			if (dockArea != null && dockArea.DockedState == DockedState.Floating)
			{
				return Utilities.FindForm(dockArea.Container);
			}

			return null;
		}

        /// <summary>
        /// Initialize the dragForm layered form.
        /// </summary>
        private void InitializeDragForm()
        {
            // Returns when the form is not created yet; the DragForm getter calls this again after
            // creating it.
            if (this.dragForm == null)
                return;

            try
            {
                // For outline styles, TransparencyKey is set to the back colour so the form body
                // shows through and only the hatched border from ShowDragOutline is visible. For
                // layered styles the key is removed, the drag opacity is applied only when below
                // 1, and the form is filled with the drag colour.
                if (this.UseLayeredWindows == false)
                {
                    this.dragForm.Opacity = 1;
                    this.dragForm.TransparencyKey = this.dragForm.BackColor;
                }
                else
                {
                    this.dragForm.TransparencyKey = Color.Empty;

                    if (this.dragOpacity < 1)
                        this.dragForm.Opacity = this.dragOpacity;

                    this.dragForm.BackColor = this.dragColor;
                }
            }            
            catch 
            {
            }
        }

        /// <summary>
        /// Dispose of the dragForm.
        /// </summary>
        private void DisposeDragForm()
        {
            // Setting the field to null makes the DragForm getter build a fresh form on the next
            // drag. Reset calls this at the end of every drag.
            if (this.dragForm is null)
                return;

            this.dragForm.Dispose();

            this.dragForm = null;
        }

        #endregion //Private/Internal Properties

		#endregion

            #region Private/Internal Methods

		/// <summary>
		/// Looks up the DockablePaneBase context of the element; a null element gives null.
		/// </summary>
		private DockablePaneBase PaneFromElement(UIElement element)
		{
			if (element == null)
				return null;

			return element.GetContext(typeof(DockablePaneBase), true) as DockablePaneBase;
		}

		private void ShowForm(Rectangle rect)             
		{
			this.ShowForm(rect, true);
		}

		/// <summary>
		/// Works on the field rather than the DragForm getter, so nothing happens until that getter
		/// has created the form. Showing again at the same bounds is skipped. When docking
		/// indicators are enabled, they are shown again after each move of the form.
		/// </summary>
		private void ShowForm(Rectangle rect, bool topmost)
		{
			if (this.dragForm == null)
				return;

			// if this form is already visible with the same bounds, return.
			if (this.dragForm.Visible && this.dragForm.Bounds == rect)
				return;

			this.ShowForm(rect, topmost, this.dragForm);

			// only reshow the indicators when they are enabled
			if (this.Manager != null && this.Manager.ShowDockingIndicators)
                this.DockingIndicatorManager.ReshowDockingIndicators();
		}

		internal void ShowForm(Point pt, bool topmost, Form form)
		{
			this.ShowForm(new Rectangle(pt, form.Size), topmost, form);
		}

		/// <summary>
		/// The form is shown without activation. Showing a window can still take focus or capture,
		/// so both are given back to the drag control; ignoreLostFocus stops LostFocus from
		/// cancelling meanwhile.
		/// </summary>
		internal void ShowForm(Rectangle rect, bool topmost, Form form)
		{
			bool oldIgnoreLostFocusValue = this.ignoreLostFocus;
			this.ignoreLostFocus = true;
			try
			{
				NativeWindowMethods.ShowNoActivate(form, rect, topmost);

				if (this.dragPaneControl != null && this.dragPaneControl.Focused == false)
					Utilities.FocusControl(this.dragPaneControl);

				if (this.dragPaneControl != null && this.dragPaneControl.Capture == false)
					this.dragPaneControl.StartDrag();
			}
			finally
			{
				this.ignoreLostFocus = oldIgnoreLostFocusValue;
			}
		}

		/// <summary>
		/// Draws, moves or erases drag feedback and then records its rect, tab flag and tab
		/// location. Form mode shows the form at rect or hides it. With layered windows, a tab
		/// region or no region gives the form its shape. For outline styles, a 50% hatched border
		/// is painted on the form. XOR mode draws straight on the screen, where each draw toggles
		/// the pixels, so the old frame is drawn again to erase it.
		/// </summary>
		private void ShowDragOutline(Rectangle rect, bool tab, Location tabLocation, bool clear)
		{
			if (this.UseReversibleFrame == false)
			{
				Form frame = this.DragForm;

				if (clear)
				{
					frame.Hide();
				}
				else
				{
					this.ShowForm(rect);
				}

				if (clear == false)
				{
					if (this.UseLayeredWindows)
					{
						if (tab)
						{
							// The same tab shape at the same place is already applied, so building
							// a new region is skipped.
							if (rect == this.lastRect &&
								this.lastRectWasTab && tabLocation == this.lastRectTabLocation)
							{
								return;
							}


							UltraDockManager manager = this.Manager;
							bool isRightToLeft = manager == null ? false : manager.IsHostRightToLeft;
							Region region = NativeWindowMethods.GetTabRegion(rect, tabLocation, isRightToLeft);
							// The old region is disposed only after the form holds the new one. A
							// SecurityException while setting the region is ignored, and the form
							// keeps its old shape.
							Region oldRegion = frame.Region;
							try
							{
								frame.Region = region;
							}
							catch (System.Security.SecurityException)
							{
							}

							if (oldRegion != null)
								oldRegion.Dispose();
						}
						else
						{
							if (frame.Region != null)
							{
								try
								{
									frame.Region = null;
								}
								catch (System.Security.SecurityException)
								{
								}
							}
						}
					}
					else
					{
						Graphics graphics = frame.CreateGraphics();
						try
						{
							// First clear the old rects
							if (rect.Size != this.lastRect.Size || tab != this.lastRectWasTab || tabLocation != this.lastRectTabLocation)
								graphics.Clear(frame.BackColor);

							// The border thickness follows the system frame border width, and
							// GetTabRects or GetRects split the client area into border strips of
							// that width.
							Size size = SystemInformation.FrameBorderSize;
							int thickness = size.Width;

							HatchBrush brush = new HatchBrush(HatchStyle.Percent50, Color.White, Color.Black); 
							try
							{
								Rectangle[] rects = tab ? NativeWindowMethods.GetTabRects(frame.ClientRectangle, thickness, tabLocation) :
									NativeWindowMethods.GetRects(frame.ClientRectangle, thickness);

								graphics.FillRectangles(brush, rects);
							}
							finally
							{
								if (brush != null)
									brush.Dispose();
							}

						}
					
						finally
						{
							if (graphics != null)
								graphics.Dispose();
						}
					}
				}
			}
			else
			{
				// An identical XOR frame is not drawn again, because drawing it a second time
				// would erase it.
				if (clear == false
						&& rect == this.lastRect && tab == this.lastRectWasTab && tabLocation == this.lastRectTabLocation)
					return;

				if (clear)
				{
					// Clearing draws the last frame once more so the XOR cancels it; when nothing
					// was drawn, lastRect is empty and nothing is drawn.
					if (!this.lastRect.IsEmpty)
					{
						if (this.lastRectWasTab)
							NativeWindowMethods.DrawTabRectFrame(this.lastRect, this.lastRectTabLocation);
						else
							NativeWindowMethods.DrawReversibleFrame(this.lastRect);
					}
				}
				else
				{
					// A previous tab frame is always erased first. A previous plain frame is
					// erased here only when the new frame is a tab.
					if (this.lastRectWasTab)
						NativeWindowMethods.DrawTabRectFrame(this.lastRect, this.lastRectTabLocation);
					else if (!this.lastRectWasTab && tab && this.lastRect.IsEmpty == false)
						NativeWindowMethods.DrawReversibleFrame(this.lastRect);

					if (tab)
						NativeWindowMethods.DrawTabRectFrame(rect, tabLocation);
					else if (clear || this.lastRectWasTab || this.lastRect.IsEmpty)
						NativeWindowMethods.DrawReversibleFrame(rect);
					else
						NativeWindowMethods.DrawReversibleFrame(rect, this.lastRect);
				}
			}

			// Clearing records an empty rect so the next draw does not try to erase anything.
			if (clear)
			{
				this.lastRect = Rectangle.Empty;
				this.lastRectWasTab = false;
				this.lastRectTabLocation = Location.Default;
			}
			else
			{
				this.lastRect = rect;
				this.lastRectWasTab = tab;
				this.lastRectTabLocation = tabLocation;
			}
		}

		/// <summary>
		/// Fires the cancelable BeforeDockChangeStart event for the drag pane. It then checks that
		/// the state is not None, since a handler may have ended the drag, and asks the control to
		/// start the drag, cancelling when it refuses. Style, colour and opacity come from the
		/// manager. Returns true only when the state reaches Dragging, a DropLocation is built and
		/// the first drop point is shown.
		/// </summary>
		private bool InitiateDrag()
		{
			UltraDockManager manager = this.Manager;

			if (manager == null)
				return false;

			CancelablePaneEventArgs e = new CancelablePaneEventArgs(this.dragPane);

			manager.FireEvent(DockManagerEventIds.BeforeDockChangeStart, e);

			if (e.Cancel)
				return false;

			// can get cleared by pane handling the event and exiting dragging
			if (this.dragState == DragState.None)
				return false;

			if (this.DragPaneControl.StartDrag())
			{
				this.dragState = DragState.Dragging;
			}
			else
			{
				this.CancelDrag();
				return false;
			}

			this.dragStyle = manager.DragWindowStyleResolved;
			this.dragColor = manager.DragWindowColor;
			this.dragOpacity = manager.DragWindowOpacity;

			// Without unmanaged-code permission, the style drops to Outline or
			// OutlineWithIndicators and the cache is forced to true. UseLayeredWindows is then
			// false, so UseReversibleFrame gives true and the XOR frame is used.
			if (this.UseReversibleFrame == false)
			{
				if (!this.CanDragLayeredWindow)
				{
					this.dragStyle = manager.ShowDockingIndicators ? DragWindowStyle.OutlineWithIndicators : DragWindowStyle.Outline;
					this.canUseReversibleFrame = true;
				}
				else
					this.InitializeDragForm();                    
			}

			this.dropLocation = new DropLocation(this.DragPane, offsetX, offsetY);
			this.DragPaneControl.Update();
			this.UpdateDropPoint();

			return true;
		}

		/// <summary>
		/// Floats the drag pane into a new floating dock area at initialBounds and moves the drag
		/// over to it. A group is tracked through its first visible control pane so the new dock
		/// area can be found after floating. Drag pane, source pane and control all move to the new
		/// area, so Manager is then read through it. BeginUpdate is called only when the manager is
		/// not already updating, so an outer update batch is not ended early.
		/// </summary>
		internal DockAreaPane TransferDragToFloatingPane(Rectangle initialBounds)
		{
			DockableControlPane pane = this.dragPane as DockableControlPane;
			if (pane == null)
				pane = FindFirstVisibleControlPane(this.dragPane as DockableGroupPane);

			// prevent new form from stealing focus
			bool restoreIgnoreValue = this.ignoreLostFocus;
			this.ignoreLostFocus = true;
			bool isUpdatingSetting = this.Manager.IsUpdating;

			DockControlBase oldDragPaneControl = pane.DockAreaPane.Container;
			DockAreaPane newDragPane;
			try
			{
				// stop drag on the current pane control
				this.dragPaneControl.EndDrag();
				if (!isUpdatingSetting)
				{
					this.Manager.BeginUpdate();
				}
				this.Manager.SuspendLayout();

				// move the pane to a floating dock area
				this.Manager.FloatPane(this.dragPane, false, initialBounds);

				// change the drag and source pane to the floating dock area
				newDragPane = pane.DockAreaPane;
				this.dragPane = newDragPane;
				this.sourcePane = newDragPane;
				this.dragPaneControl = newDragPane.Container;
				this.dragPaneControl.PotentialStartDrag(this);
				this.dragPaneControl.StartDrag();
				this.dropLocation.ResetDragPane(this.dragPane);

				if (this.Manager.IsDesignMode && this.Manager.Site != null)
				{
					IDesignerHost host = this.Manager.Site.GetService(typeof(IDesignerHost))
						as IDesignerHost;

					IDockableControlDesignerBase designerBase = host != null ?
						host.GetDesigner(this.dragPaneControl) as IDockableControlDesignerBase : null;

					if (designerBase != null)
						designerBase.StartDrag();
				}
			}
			finally
			{
				this.Manager.ResumeLayout();
				if (!isUpdatingSetting)
				{
					this.Manager.EndUpdate();
				}
				// restore the value after the operations have completed
				this.ignoreLostFocus = restoreIgnoreValue;
			}

			return newDragPane;
		}

		/// <summary>
		/// Depth-first search in child order. The first visible child decides: a control pane is
		/// returned, and a group is searched, with its result returned even when that result is
		/// null.
		/// </summary>
		private DockableControlPane FindFirstVisibleControlPane(DockableGroupPane group)
		{
			foreach (DockablePaneBase current in group.Panes)
			{
				if (current is DockableControlPane && current.IsVisible)
				{
					return current as DockableControlPane;
				}
				if (current is DockableGroupPane && current.IsVisible)
				{
					return this.FindFirstVisibleControlPane(current as DockableGroupPane);
				}
			}
			return null;
		}

		/// <summary>
		/// In XOR mode only, erases the current frame and clears the stored state, so the next
		/// drop-point update draws a whole new frame.
		/// </summary>
		internal void UpdateDragOutline()
		{
			if (this.UseReversibleFrame)
				this.ShowDragOutline(this.lastRect, this.lastRectWasTab,
					this.lastRectTabLocation, true);
		}

		/// <summary>
		/// Nothing is drawn when there is no DropLocation, its HitTest returns false, or no drag is
		/// running. For a valid target, a tab location other than Default means tab-shaped
		/// feedback; Default gives a plain rectangle at DisplayRect. An invalid target erases the
		/// feedback, shows a floating form again if it was hidden, and sets the No cursor.
		/// </summary>
		private void UpdateDropPoint()
		{
			DropLocation dropLocation = this.dropLocation;

			if (dropLocation == null)
				return;

			if (!dropLocation.HitTest())
				return;

			if (!this.IsDragging)
				return;

			if (dropLocation.IsValidDropLocation)
			{
				Rectangle rect = dropLocation.DisplayRect;
				Location tabLocation = dropLocation.TabLocation;
				bool isTab = tabLocation != Location.Default;

				// In repositioning style, a floating target whose change type is neither NewGroup
				// nor None moves the real pane. The first such move floats it at rect, and later
				// FloatingWindowReposition changes move that form to rect. Any other target fades
				// the floating form and draws an outline instead.
				if (this.DragRepositionsFloatingForm)
				{
					DockAreaPane dockArea = this.dragPane as DockAreaPane;
					if (dropLocation.DropDockLocation == DockedLocation.Floating &&
						(dropLocation.ChangeType != DockChangeType.NewGroup) &&
						(dropLocation.ChangeType != DockChangeType.None))
					{
						// erase the previous outline
						this.ShowDragOutline(Rectangle.Empty, false, Location.Default, true);

						if (dockArea == null || dockArea.DockedState != DockedState.Floating)
							dockArea = this.TransferDragToFloatingPane(rect);
						else
						{
							if (dropLocation.ChangeType == DockChangeType.FloatingWindowReposition)
							{
								Form floatingForm = this.GetFloatingDockAreaForm(dockArea);
								floatingForm.Location = rect.Location;
							}
						}

						this.Manager.UpdateHostAndOwnedForms();

						if (this.CanHideFloatingFormDuringDrag)
						{
							// show this floating pane
							this.ChangeFloatingDragPaneVisible(true);
						}
					}
					else
					{
						if (this.CanHideFloatingFormDuringDrag && dockArea != null && dockArea.DockedState == DockedState.Floating
							&& this.IsFloatingDragFormVisible)
						{
							if (this.UseReversibleFrame)
								this.ShowDragOutline(Rectangle.Empty, false, Location.Default, true);

							// hide this floating pane
							this.ChangeFloatingDragPaneVisible(false);
							this.Manager.UpdateHostAndOwnedForms();
						}

						this.ShowDragOutline(rect, isTab, tabLocation, false);
					}
				}
				else
				{
					this.ShowDragOutline(rect, isTab, tabLocation, false);
				}
				// Set the cursor to the default while dragging.
				if (Cursor.Current != Cursors.Default)
				{
					Cursor.Current = Cursors.Default;
					UltraDockManager.ResetCursorPosition();
				}
			}
			else
			{
				// erase the previous outline
				this.ShowDragOutline(Rectangle.Empty, false, Location.Default, true);
				if (this.DragRepositionsFloatingForm && this.CanHideFloatingFormDuringDrag)
					this.ChangeFloatingDragPaneVisible(true);

				// Indicate that dragging is not allowed at this point
				if (Cursor.Current != Cursors.No)
				{
					Cursor.Current = Cursors.No;
					UltraDockManager.ResetCursorPosition();
				}
			}
		}

		/// <summary>
		/// Reads the physical state of the modifier keys, so a control key pressed before the mouse
		/// press still counts.
		/// </summary>
		private void InitializeControlKeyState()
		{
			// Check the value of the modifier keys to set the initial value.
			if ((Control.ModifierKeys & Keys.Control) != 0)
				this.controlKeyDown = true;
			else
				this.controlKeyDown = false;
		}

		/// <summary>
		/// Only a single left press on a pinned pane with AllowDragging resolved to True can begin
		/// a drag; a drag already running is cancelled first without reactivation. In design mode
		/// the element's own control is used, otherwise the pane's containing control. Returns true
		/// only when the control key is held and the drag starts at once. A plain press leaves the
		/// state Pending for ProcessMouseMove.
		/// </summary>
		internal bool ProcessMouseDown(UIElement element, MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
				return false;

			// if we are already in some sort of drag mode, cancel.
			if (IsDragPending || IsDragging)
				CancelDrag(false);

			if (1 < e.Clicks)
				return false;

			DockablePaneBase pane = this.PaneFromElement(element);

			if (pane == null || pane.IsUnpinned)
				return false;

			// Allow the pane to be dragged based on the dragging setting.
			if (pane.SettingsResolved.AllowDragging != DefaultableBoolean.True)
				return false;

			DockControlBase dockControl = null;

			if (pane.Manager.IsDesignMode)
			{
				dockControl = element.Control as DockControlBase;
			}
			else
			{
				dockControl = pane.ContainingControl;
			}

			// set the drag state to pending
			this.dragState = DragState.Pending;

			this.previousActivePane = pane.Manager.ActivePane;

			if (dockControl == null ||
				dockControl.IsDisposed)
				return false;

			bool dragAllowed = dockControl.PotentialStartDrag(this, true);

			if (!dragAllowed)
				return false;

			this.dragState = DragState.Pending;

			this.InitializeControlKeyState();

			this.dragPane = this.GetDragPane(pane, element);
			// Design mode takes the cursor's screen position; otherwise the event point is mapped
			// to screen coordinates from the element's control.
			this.initialMousePosition = pane.Manager.IsDesignMode
						? Control.MousePosition : element.Control.PointToScreen(new Point(e.X, e.Y));
			this.dragPaneControl = dockControl;
			this.sourcePane = pane;

			// get the ancestor pane ui element - we need this to calculate the
			// offset values
			UIElement paneElement = element.GetAncestor(typeof(PaneUIElement));
			Rectangle paneElementRect = paneElement.Control.RectangleToScreen(paneElement.Rect);
			// Math.Max keeps a zero-width or zero-height element from dividing by zero. For
			// example, a press at y 30 on an element at top 20 with height 40 gives offsetY 0.25.
			offsetX = (decimal)(this.initialMousePosition.X - paneElementRect.Left) / Math.Max(paneElementRect.Width, 1);
			offsetY = (decimal)(this.initialMousePosition.Y - paneElementRect.Top) / Math.Max(paneElementRect.Height, 1);

			// only need to initiate the drag if the ctrl key is down
			if (!this.IsControlKeyDown)
			{
				this.dragState = DragState.Pending;
				return false;
			}

			// Verify that dragging was initiated since a handler of the
			// before event may have cancelled it.
			bool dragInitiated = this.InitiateDrag();
			if (!dragInitiated)
				return false;

			return true;
		}

		private Size GetFloatingPaneSize(DockablePaneBase pane)
		{
			DockablePaneBase floatingPane = pane.ParentFloating;
			return floatingPane.DisplaySize;
		}

		#region Refactored

		/// <summary>
		/// Picks what moves. A root pane, a tab item or a sliding group moves itself. A shown
		/// caption moves the pane, or the parent when the parent is a tab group with a hidden
		/// caption. With a hidden caption, split styles move the pane and a tab group moves the
		/// parent. For a floating result, the whole floating dock area moves when the result holds
		/// all of that area's visible control panes.
		/// </summary>
		private DockablePaneBase GetDragPane(DockablePaneBase pane, UIElement element)
		{
			DockableGroupPane parent = pane.Parent;
			DockablePaneBase dragPane = null;

			if (parent == null)
			{
				dragPane = pane;
			}
			else if (element is TabItemUIElement ||
					element is TabItemButtonUIElement ||
					element.GetContext(typeof(ITabItem), false) == pane)
			{
				dragPane = pane;
			}
			else
			{
				if (element is PaneCaptionUIElement)
				{
					if (pane.SettingsResolved.ShowCaption == DefaultableBoolean.True)
					{
						if (pane.Parent != null &&
							pane.Parent.ChildPaneStyle == ChildPaneStyle.TabGroup &&
							pane.Parent.SettingsResolved.ShowCaption == DefaultableBoolean.False)
						{
							dragPane = parent;
						}
						else
						{
							dragPane = pane;
						}
					}
					else
					{
						ChildPaneStyle style = pane.PaneStyle;
						switch (style)
						{
							case ChildPaneStyle.VerticalSplit:
							case ChildPaneStyle.HorizontalSplit:
								dragPane = pane;
								break;
							case ChildPaneStyle.TabGroup:
								dragPane = parent;
								break;
						}
					}
				}
				else if (element is PaneSlidingGroupUIElement)
				{
					dragPane = pane;
				}
			}

			// For example, if a floating dock area shows 2 control panes and the chosen group
			// holds both, the dock area is dragged instead of the group.
			if (dragPane.DockedState == DockedState.Floating && !(dragPane is DockAreaPane))
			{
				int visiblePaneCount;
				DockableGroupPane dragPaneGroup = dragPane as DockableGroupPane;
				if (dragPaneGroup != null)
				{
					visiblePaneCount = dragPaneGroup.GetVisibleControlPaneCount();
				}
				else
				{
					visiblePaneCount = 1;
				}
				DockAreaPane dockArea = dragPane.DockAreaPane;
				if (dockArea.GetVisibleControlPaneCount() == visiblePaneCount)
				{
					dragPane = dockArea;
				}
			}
			return dragPane;
		}

		#endregion Refactored

        /// <summary>
        /// Cancels the drag when the left button is no longer down, for example after another
        /// window took activation; the previous pane is reactivated only if the drag control still
        /// has focus. A pending drag starts when the control key is down or the mouse has moved
        /// beyond the drag size. After that, drop feedback and docking indicators are updated.
        /// </summary>
        internal void ProcessMouseMove()
        {
			// Transferring a docked pane to a floating pane without the mouse
			// button pressed resulted in the pane shrinking incorrectly.
			//
			if (this.IsDragging && (Control.MouseButtons & MouseButtons.Left) != MouseButtons.Left)
			{
				// Handle the MouseMove occuring without the mouse button being down
				// e.g. if another window activated while we were dragging
				//
				this.CancelDrag(this.DragPaneControl != null ? this.DragPaneControl.Focused : false);
			}

			// If the left mouse button is not down then we should also cancel a pending drag.
			if (this.IsDragPending && false == NativeWindowMethods.IsLeftButtonDown())
				this.CancelDrag(this.DragPaneControl != null ? this.DragPaneControl.Focused : false);

            switch (this.dragState)
            {
                case DragState.None:
                    {
                        // nothing to drag
                        return;
                    }

                case DragState.Pending:
                    {
						// Initiate a drag if the control key goes down
						if (!this.IsControlKeyDown && this.IsOutsideDragRect())
                            return;

						// Verify that dragging was initiated since a handler of the
						// before event may have cancelled it.
						bool dragInitiated = this.InitiateDrag();
						if (!dragInitiated)
							return;

                        break;
                    }
            }

          	// determine if dragging is allowed at the location under the mouse
			this.UpdateDropPoint();
			
			if (this.Manager != null && this.Manager.ShowDockingIndicators)
				this.DockingIndicatorManager.ProcessMouseMove();
        }

		/// <summary>
		/// Builds a rectangle centred on the current mouse position, twice the scaled drag size
		/// across, and returns true while the press point lies inside it. With a drag size of 4×4
		/// and the mouse at (100,100), the rectangle is (96,96,8,8). A press at (103,99) gives true
		/// and the drag stays pending; a press at (104,100) gives false.
		/// </summary>
		private bool IsOutsideDragRect()
		{
			// Allows for leaving the mouse alone. Otherwise if the mouse moved
			// just a pixel or two, we would be dragging.
			Point testPoint = Control.MousePosition;
			Size checkSize = ScaledSystemInformation.GetDragSize(this.DragPaneControl);
			Rectangle dragRect = new Rectangle(testPoint.X - checkSize.Width, testPoint.Y - checkSize.Height, 
				checkSize.Width * 2, checkSize.Height * 2);

			return dragRect.Contains( this.initialMousePosition);
		}

		/// <summary>
		/// A left release cancels a pending drag and ends a running one. Releasing another button
		/// keeps the drag running and calls DelayedMouseCapture on the drag control.
		/// </summary>
		internal void ProcessMouseUp(MouseEventArgs e)
		{
			// Get the mouse button that was down.
			bool isLeftButtonDown = (e.Button & MouseButtons.Left) != 0;

			switch (this.dragState)
			{
				case DragState.None:
				{
					// nothing to drag
					break;
				}
				case DragState.Pending:
				{
					if (isLeftButtonDown)
					{
						// if the mouse button comes up and the 
						// dragging isn't started, then cancel the drag manager.
						this.CancelDrag(this.DragPaneControl != null ? this.DragPaneControl.Focused : false);
					}
					break;
				}
				case DragState.Dragging:
				{
					if (isLeftButtonDown)
					{
						this.EndDrag();
					}
					else
					{
						this.DragPaneControl.DelayedMouseCapture();
					}



					break;
				}
			}
		}

		/// <summary>
		/// Raised after Reset and before the drop is applied; setting Cancel keeps the layout
		/// unchanged.
		/// </summary>
		internal event CancelEventHandler Dropping;

		/// <summary>
		/// Raised only after the drop is applied and a pane has been activated.
		/// </summary>
		internal event EventHandler Dropped;

		internal void OnDropping(CancelEventArgs e)
		{
			if ( null == this.Dropping)
				return;

			this.Dropping(this, e);
		}

		internal void OnDropped(EventArgs e)
		{
			if ( null == this.Dropped)
				return;

			this.Dropped(this, e);
		}

		/// <summary>
		/// A pending drag is cancelled and a drag that is not running is ignored. A running drag
		/// first removes all feedback, then saves the source pane and the DropLocation, because
		/// Reset clears them. Reset runs before Dropping, so handlers already see no drag and a
		/// null DragPane. Unless Dropping cancels, ProcessDrop runs inside an update batch with
		/// IsInView events suspended. Then the previous active pane, or else the source pane, is
		/// activated and Dropped is raised.
		/// </summary>
		private void EndDrag()
        {
			switch (this.dragState)
			{
				case DragState.None:
                    {
                        // nothing to drag
                        return;
                    }
				case DragState.Pending:
					{
						// Instead of simply clearing the drag state cancel the dragging
						this.CancelDrag(this.DragPaneControl != null ? this.DragPaneControl.Focused : false);

						return;
					}

                default:
                    {
                        UltraDockManager manager = this.Manager;

						// Clear the outline eagerly before firing the change.
                        // Erase the drag control.
						this.ShowDragOutline(this.lastRect, this.lastRectWasTab, this.lastRectTabLocation, true);
						

						if (this.CanHideFloatingFormDuringDrag && this.DragRepositionsFloatingForm)
						{
							// show the actual pane.
							this.ChangeFloatingDragPaneVisible(true);
						}


						if (manager != null && manager.ShowDockingIndicators && this.DockingIndicatorManager.IsDisplayingIndicators())
						{
							this.DockingIndicatorManager.DestroyDockingIndicators();
						}

						this.dragState = DragState.None;

                        DockablePaneBase activePaneBeforeDrag = this.sourcePane;

						DropLocation dropLocation = this.dropLocation;

						if (this.DragPaneControl != null)
							this.DragPaneControl.EndDrag();

						this.Reset();

						// Check to see if the drop was cancelled
						CancelEventArgs dropping = new CancelEventArgs();
						this.OnDropping(dropping);

						if ( false == dropping.Cancel)
						{
							// Begins and ends an update only when the manager is not already
							// updating, so an outer batch stays in charge.
							bool updatingSetting = manager.IsUpdating;	
							if ( false == updatingSetting )
								manager.BeginUpdate( );

							try
							{
                                manager.SuspendIsInViewEvents();
								dropLocation.ProcessDrop();
							}
							finally
							{
                                manager.ResumeIsInViewEvents(true);
							}

							if ( false == updatingSetting )
								manager.EndUpdate( );

							// make sure a control in the pane gets activated
							if (this.previousActivePane != null)
							{
								manager.ActivatePane(this.previousActivePane, true);
							}
							else if (activePaneBeforeDrag != null)
							{
								if (activePaneBeforeDrag is DockableControlPane)
									manager.ActivatePane(activePaneBeforeDrag as DockableControlPane, true);
								else
									activePaneBeforeDrag.Activate();
							}

							this.OnDropped(EventArgs.Empty);
                        }

                        // Runs whether or not the drop was cancelled, so the manager always learns
                        // that the drag is over.
                        if (manager != null)
						{
							manager.NotifyPossibleActivePaneChange();

							manager.AfterDragChange();
						}

						if (this.UseReversibleFrame && manager != null)
							manager.RefreshHostAndOwnedForms();

                        break;
                    }
            }
        }

		internal void CancelDrag()
		{
			this.CancelDrag(true);
		}

		// Pass false when calling from the lost focus code, because
		// restoring the active pane initiates a focus change which
		// causes an invalid operation.
		internal void CancelDrag(bool activatePreviousPane)
        {
			// if dragging was actually initiated, we need to restore some stuff
			if (this.IsDragging)
			{
				// The floating form may have been hidden during the drag,
				// so show it first.
				if (this.CanHideFloatingFormDuringDrag && this.DragRepositionsFloatingForm)
					this.ChangeFloatingDragPaneVisible(true);

				// Erase the drag control.
				this.ShowDragOutline(this.lastRect, this.lastRectWasTab, this.lastRectTabLocation, true);

                if (this.Manager.ShowDockingIndicators)
                    this.DockingIndicatorManager.DestroyDockingIndicators();
			}

            // Both values are read before Reset, which sets the state to None and the style to
            // Outline and would make DragRepositionsFloatingForm false.
            DragState previousDragState = this.dragState;
            bool repositionsFloatingForm = this.DragRepositionsFloatingForm;

			// No drag needed.
			this.dragState = DragState.None;

			UltraDockManager manager = this.Manager;

			// Cleared before activation so a later cancel or drop does not reuse the pane.
			DockableControlPane activePane = this.previousActivePane;
			this.previousActivePane = null;

			if (this.DragPaneControl != null)
				this.DragPaneControl.EndDrag();

			this.Reset();

			// Only restore the pane after the drag operation has been aborted
			//
			if (activatePreviousPane && manager != null && activePane != null && activePane.Disposed == false &&
				activePane.IsVisible)
			{
				manager.ActivatePane(activePane, true);
			}

			// Host and owned forms are refreshed only when a drag actually ran in XOR mode; a drag
			// that was only pending drew nothing.
			if (this.UseReversibleFrame && manager != null && previousDragState == DragState.Dragging)
				manager.RefreshHostAndOwnedForms();

			if (manager != null)
			{
				manager.NotifyPossibleActivePaneChange();

				// Only the repositioning style can have moved the pane into a floating window
				// during the drag, so only then is AfterDragChange called.
				if (repositionsFloatingForm)
				{
					manager.AfterDragChange();
				}
			}
        }

		#region Reset

		/// <summary>
		/// Clears the per-drag fields, disposes the feedback form and restores the default cursor.
		/// It leaves previousActivePane, ignoreLostFocus, the cached XOR decision and the indicator
		/// manager unchanged.
		/// </summary>
		private void Reset()
		{
			this.controlKeyDown = false;
			this.dragColor = Color.Empty;
			this.DisposeDragForm();
			this.dragOpacity = 0.5;
			this.dragPane = null;
			this.dragPaneControl = null;
			this.dragState = DragState.None;
			this.dragStyle = DragWindowStyle.Outline;
			this.lastRect = Rectangle.Empty;
			this.lastRectTabLocation = Location.Bottom;
			this.lastRectWasTab = false;
			this.sourcePane = null;
			this.initialMousePosition = Point.Empty;
			this.offsetX = default(decimal);
			this.offsetY = default(decimal);
			this.dropLocation = null;
            // Set the cursor to the default and reset the cursor position.
			Cursor.Current = Cursors.Default;
			UltraDockManager.ResetCursorPosition();
		}

		#endregion // Reset

		#endregion //Private/Internal Methods

		#region Internal Properties

		/// <summary>
		/// Docking as a tab is allowed unless the drag pane's setting is explicitly False.
		/// </summary>
		internal bool CanDragPaneBeDockedAsTab
		{
			get
			{
				return this.DragPane != null && this.DragPane.SettingsResolved.AllowDockAsTab != DefaultableBoolean.False;
			}
		}

		/// <summary>
		/// Requires runtime mode, a manager that can create MDI child forms and a drag pane whose
		/// CanDisplayAsMdiChild resolves to True.
		/// </summary>
		internal bool CanDragPaneDisplayAsMdiChild
		{
			get
			{
				return this.Manager != null && this.Manager.IsDesignMode == false &&
					this.DragPane != null &&
					this.Manager.CanCreateMdiChildForms &&
					DefaultableBoolean.True == this.DragPane.SettingsResolved.CanDisplayAsMdiChild;
			}
		}

      internal bool IsDropLocationValid
      {
         get
         {
            if (this.dropLocation != null)
            {
               return this.dropLocation.IsValidDropLocation;
            }
            return false;
         }
      }
		#endregion //Internal Properties

		#region Internal Methods

		/// <summary>
		/// Pressing the control key starts a drag that is not running yet; when InitiateDrag fails,
		/// for example because no press is recorded, any leftover pending state is cancelled. The
		/// flag is then set and mouse-move processing runs again so feedback appears without moving
		/// the mouse. Escape cancels and reactivates the previous pane.
		/// </summary>
		internal void KeyDown(KeyEventArgs e)
		{            
            switch ( e.KeyCode )
            {
                case Keys.ControlKey:
					{
						// initiate the drag when the control key is pressed
						if( !this.IsDragging )
						{
							if (!this.InitiateDrag())
							{
								this.CancelDrag();
							}
						}

						this.controlKeyDown = true;

                        // update the drop information
                        this.ProcessMouseMove();

						break;
					}
                case Keys.Escape:
					{
						this.CancelDrag();
						break;
					}
            }
		}

		internal void KeyUp(KeyEventArgs e)
		{
			switch ( e.KeyCode )
			{
				// Only the flag is cleared; a drag that is already running continues.
				case Keys.ControlKey:
				{
					this.controlKeyDown = false;
					break;
				}
			}
		}

		/// <summary>
		/// Cancels without reactivating a pane unless one of this class's own focus-changing steps
		/// has set ignoreLostFocus.
		/// </summary>
		internal void LostFocus(EventArgs e)
		{
			if ( this.ignoreLostFocus )
				return ;

			// By default the drag should be canceled when focus is lost
			this.CancelDrag(false);
		}

		internal void MouseDown(MouseEventArgs e)
		{
		}

		internal void MouseMove(MouseEventArgs e)
		{
			this.ProcessMouseMove();
		}

		internal void MouseUp(MouseEventArgs e)
		{
			this.ProcessMouseUp(e);
		}
		#endregion //Internal Methods

        /// <summary>
        /// Ends the drag when a click arrives after the left button is up; EndDrag cancels a
        /// pending drag and ignores the None state.
        /// </summary>
        internal void Click()
        {
            if ((Control.MouseButtons & MouseButtons.Left) == 0)
            {
                EndDrag();
            }
        }
	}

	#region OutlineWindow

	/// <summary>
	/// Plain form used as drag feedback; the drag manager sets its style, transparency and region.
	/// </summary>
	internal class OutlineForm : Form
	{
		internal OutlineForm()
		{
		}

		/// <summary>
		/// Exposes the protected CreateHandle so the DragForm getter can create the window before
		/// it is first shown.
		/// </summary>
		internal void ForceHandleCreation()
		{
			this.CreateHandle();
		}
	}

	#endregion  // OutlineForm
}
