/*
 * Creates, places, shows, hides and destroys the docking indicator forms that appear while a pane
 * is dragged, and reports which indicator the cursor is on. The drag pane and the drop checks come
 * from the DragManager, and the bounds come from the dock manager's host control. All operations
 * share the indicators list, the last control under the cursor and the splitter-bar flag, which
 * the PaneUnderCursor getter writes as a side effect. Every show, reshow, hide or destroy pass is
 * wrapped in BeforeIndicatorFormPaint and AfterIndicatorFormPaint so the drag outline is redrawn
 * around the changes to the forms.
 */
using Infragistics.Win.UltraWinTabs;
using System;
using System.Collections;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
    internal class DockingIndicatorManager
    {
        #region Class DockingIndicatorComparer

        /// <summary>
        /// Compares two DockingIndicatorFormUntrusted objects.
        /// </summary>
        private class DockingIndicatorComparer : System.Collections.IComparer
        {
            /// <summary>
            /// Orders indicators by the integer value of their Position. Objects that are not
            /// indicator forms cast to null, and nulls sort first. Two nulls, or the same instance,
            /// compare equal.
            /// </summary>
            int IComparer.Compare(object x, object y)
            {
                DockingIndicatorFormUntrusted left = x as DockingIndicatorFormUntrusted;
                DockingIndicatorFormUntrusted right = y as DockingIndicatorFormUntrusted;

                if (left == right)
                    return 0;

                if (left == null)
                    return -1;
                if (right == null)
                    return 1;

                return ((int)(left.Position)).CompareTo((int)(right.Position));
            }
        }
        #endregion //Class DockingIndicatorComparer

        #region Class DockingIndicatorInfo

        /// <summary>
        /// Immutable snapshot of the active indicator, built by ActiveIndicatorInfo from a visible
        /// indicator and the pane under the cursor at that moment.
        /// </summary>
        internal class DockingIndicatorInfo
        {
            #region Private Vars

            private DockTarget dockTarget;
			private DockingIndicatorPosition position;
			private DockablePaneBase		 paneUnderCursor;
			private DockedLocation			 dockedLocation;

            #endregion //Private Vars

            #region Constructor
            internal DockingIndicatorInfo(DockTarget dockTarget, DockingIndicatorPosition position, DockablePaneBase paneUnderCursor, DockedLocation dockedLocation)
            {
                this.dockTarget		= dockTarget;
				this.position		= position;
				this.paneUnderCursor = paneUnderCursor;
				this.dockedLocation	= dockedLocation;
            }
            #endregion //Constructor

            #region Properties

            #region DockTarget

            internal DockTarget DockTarget
            {
                get
                {
                    return this.dockTarget;
                }
            }
            #endregion //DockTarget

			#region DockedLocation

			internal DockedLocation DockedLocation
			{
				get
				{
					return this.dockedLocation;
				}
			}
			#endregion //DockedLocation

			#region Position

			internal DockingIndicatorPosition Position
			{
				get
				{
					return this.position;
				}
			}
			#endregion //Position

			#region PaneUnderCursor

			internal DockablePaneBase PaneUnderCursor
			{
				get
				{
					return this.paneUnderCursor;
				}
			}
			#endregion //PaneUnderCursor

			#region IsCenterIndicator

			internal bool IsCenterIndicator
			{
				get
				{
					return this.position == DockingIndicatorPosition.Center;
				}
			}
			#endregion //IsCenterIndicator

			#endregion //Properties
		}
        #endregion //Class DockingIndicatorInfo

        #region Member Vars

        private UltraDockManager dockManager;
        private DragManager dragManager;
        /// <summary>
        /// Initial capacity matches the five positions ShowDockingIndicators creates: center, left,
        /// right, top and bottom.
        /// </summary>
        private ArrayList indicators = new ArrayList(5);
        /// <summary>
        /// The ControlUnderCursor getter updates this field. Hide and destroy clear it to null, so
        /// the next ShouldRecreateDockingIndicators sees a change and returns true.
        /// </summary>
        private Control prevControlUnderCursor;
        /// <summary>
        /// Written only by the PaneUnderCursor getter. ControlUnderCursor reads it right after
        /// calling that getter, so it reflects the current mouse position.
        /// </summary>
        private bool isCursorOverSplitterBar;
        private DockingIndicatorComparer comparer;

		/// <summary>
		/// Holding the sentinel value means no explicit position has been set, and
		/// CurrentMousePosition then falls back to the live Control.MousePosition.
		/// </summary>
		private Point currentMousePosition = DockingIndicatorManager.DefaultCurrentMousePosition;

		internal static readonly Point DefaultCurrentMousePosition = new Point(-10000,-10000);

		#endregion Member Vars

		#region Constructor
		internal DockingIndicatorManager(UltraDockManager dockManager, DragManager dragManager)
		{
			this.dockManager = dockManager;
			this.dragManager = dragManager;
		}
		#endregion //Constructor

		/// <summary>
		/// Runs after indicator forms change. It refreshes the host and owned forms, when a dock
		/// manager exists, before redrawing the drag outline.
		/// </summary>
		internal void AfterIndicatorFormPaint()
        {
			if (this.dockManager != null)
				this.dockManager.UpdateHostAndOwnedForms();

            dragManager.UpdateDragOutline();
        }

        internal void BeforeIndicatorFormPaint()
        {
            dragManager.UpdateDragOutline();
        }

        /// <summary>
        /// Returns false when there is no drag pane or the current drop location is invalid. After
        /// that, the indicator's kind decides which pane setting must be True.
        /// </summary>
        internal bool CanIndicatorParticipate(DockingIndicatorFormUntrusted indicator)
        {
            if (indicator == null ||
                dragManager == null ||
                dragManager.DragPane == null ||
                !dragManager.IsDropLocationValid)
            {
                return false;
            }

            if (indicator.IsCenterIndicator)
            {
                bool retVal = true;
                // For a center indicator over a pane inside a dock area, GetDockedLocation returns
                // that area's side. For example, a center indicator over a left-docked pane
                // requires AllowDockLeft. Any location not listed here leaves retVal true.
                switch (this.GetDockedLocation(indicator))
                {
                    case DockedLocation.Floating:
                        retVal = dragManager.DragPane.SettingsResolved.AllowFloating == DefaultableBoolean.True;
                        break;

                    case DockedLocation.DockedLeft:
                        retVal = dragManager.DragPane.SettingsResolved.AllowDockLeft == DefaultableBoolean.True;
                        break;

                    case DockedLocation.DockedRight:
                        retVal = dragManager.DragPane.SettingsResolved.AllowDockRight == DefaultableBoolean.True;
                        break;
                    
                    case DockedLocation.DockedBottom:
                        retVal = dragManager.DragPane.SettingsResolved.AllowDockBottom == DefaultableBoolean.True;
                        break;

                    case DockedLocation.DockedTop:
                        retVal = dragManager.DragPane.SettingsResolved.AllowDockTop == DefaultableBoolean.True;
                        break;

                    default:
                        break;
                }
                if (retVal == false)
                    return false;

				// A tabbed target with no pane under the cursor means the drop would make the pane
				// an MDI child. Over a pane, the drop would add it as a tab.
				if ( indicator.DockTarget == DockTarget.TabbedOrMdiChildren )
				{
					if ( this.PaneUnderCursor == null )
						return dragManager.CanDragPaneDisplayAsMdiChild;
					else
						return dragManager.CanDragPaneBeDockedAsTab; 
				}

				return true;
            }
            else
            {
				// Each edge indicator needs the matching AllowDock setting. A position not listed
				// falls through to the final return true.
				switch( indicator.Position )
				{
					case DockingIndicatorPosition.Bottom:
						return dragManager.DragPane.SettingsResolved.AllowDockBottom == DefaultableBoolean.True;
					case DockingIndicatorPosition.Left:
						return dragManager.DragPane.SettingsResolved.AllowDockLeft == DefaultableBoolean.True;
					case DockingIndicatorPosition.Right:
						return dragManager.DragPane.SettingsResolved.AllowDockRight == DefaultableBoolean.True;
					case DockingIndicatorPosition.Top:
						return dragManager.DragPane.SettingsResolved.AllowDockTop == DefaultableBoolean.True;
				}
            }

			return true;
		}

		internal void DestroyDockingIndicators()
		{
			DestroyDockingIndicators(DockingIndicators.GlobalAndCentral);
		}

        /// <summary>
        /// Global removes only edge indicators, Central removes only the center one,
        /// GlobalAndCentral removes both, and None does nothing.
        /// </summary>
        internal void DestroyDockingIndicators(DockingIndicators indicatorsToDestroy)
        {
            if (indicatorsToDestroy == DockingIndicators.None)
                return;
            
            BeforeIndicatorFormPaint();

            // The loop walks backwards so that RemoveAt does not shift the entries still to be
            // visited.
            for (int i = this.indicators.Count - 1; i > -1; i--)
            {
                DockingIndicatorFormUntrusted indicator = this.indicators[i] as DockingIndicatorFormUntrusted;
                if (indicator != null)
                {
                    bool removeIndicator = false;

                    if (indicatorsToDestroy == DockingIndicators.GlobalAndCentral)
                        removeIndicator = true;
                    else
                    {
                        if (indicatorsToDestroy == DockingIndicators.Central)
                        {
                            if (indicator.IsCenterIndicator)
                                removeIndicator = true;
                        }
                        else
                        {
                            if (indicatorsToDestroy == DockingIndicators.Global)
                            {
                                if (indicator.IsCenterIndicator == false)
                                    removeIndicator = true;
                            }
                        }
                    }

                    if (removeIndicator)
                    {
                        // Each removed form is closed and disposed, unlike HideDockingIndicators,
                        // which keeps its forms in the list.
                        indicator.Close();
                        indicator.Dispose();
                        this.indicators.RemoveAt(i);
                    }
                }
            }

            AfterIndicatorFormPaint();
            this.prevControlUnderCursor = null;
        }

        internal void HideDockingIndicators()
        {
			HideDockingIndicators(DockingIndicators.GlobalAndCentral);
        }

        /// <summary>
        /// Applies the same selection rules as DestroyDockingIndicators, but forms stay in the
        /// list. CreateDockingIndicator can then return them again for the same position.
        /// </summary>
        internal void HideDockingIndicators(DockingIndicators indicatorsToHide)
        {
            if (indicatorsToHide == DockingIndicators.None)
                return;
            
            BeforeIndicatorFormPaint();

            for (int i = this.indicators.Count - 1; i > -1; i--)
            {
                DockingIndicatorFormUntrusted indicator = this.indicators[i] as DockingIndicatorFormUntrusted;
                if (indicator != null)
                {
                    bool hideIndicator = false;

                    if (indicatorsToHide == DockingIndicators.GlobalAndCentral)
                        hideIndicator = true;
                    else
                    {
                        if (indicatorsToHide == DockingIndicators.Central)
                        {
                            if (indicator.IsCenterIndicator)
                                hideIndicator = true;
                        }
                        else
                        {
                            if (indicatorsToHide == DockingIndicators.Global)
                            {
                                if (indicator.IsCenterIndicator == false)
                                    hideIndicator = true;
                            }
                        }
                    }

                    if (hideIndicator)
                        indicator.Hide();
                }
            }

            AfterIndicatorFormPaint();
            this.prevControlUnderCursor = null;
        }

        /// <summary>
        /// Counts every entry in the list, including hidden ones, so a hidden but undestroyed form
        /// still makes this return true.
        /// </summary>
        internal bool IsDisplayingIndicators()
        {
            if (this.indicators != null)
                return (this.indicators.Count > 0);
            
            return false;
        }

        /// <summary>
        /// With an empty list, only None matches. Otherwise only visible forms are counted. Any
        /// value other than Global or GlobalAndCentral, including None with a non-empty list,
        /// reports whether a visible center indicator exists.
        /// </summary>
        internal bool IsDisplayingIndicators(DockingIndicators indicatorType)
        {
            if (this.IsDisplayingIndicators() == false)
                return indicatorType == DockingIndicators.None;

            bool centerIndicatorsExist = false;
            bool globalIndicatorsExist = false;

			foreach ( DockingIndicatorFormUntrusted indicator in this.indicators )
			{
				if (indicator.Visible)
				{
					if (indicator.IsCenterIndicator)
						centerIndicatorsExist = true;
					else
						globalIndicatorsExist = true;
				}
			}

			if (indicatorType == DockingIndicators.GlobalAndCentral)
				return (centerIndicatorsExist && globalIndicatorsExist);
			else
			{
				if (indicatorType == DockingIndicators.Global)
					return globalIndicatorsExist;
				else
					return centerIndicatorsExist;
			}
        }

        internal void ProcessMouseMove()
        {
            foreach (DockingIndicatorFormUntrusted indicator in this.indicators)
            {
                if (indicator.Visible)
                    indicator.ProcessMouseMove();
            }
        }

        /// <summary>
        /// Sorts the list by position, then shows the visible forms again at their current
        /// locations, in that order.
        /// </summary>
        internal void ReshowDockingIndicators()
        {
            this.indicators.Sort(this.IndicatorsComparer);

            BeforeIndicatorFormPaint();

            foreach ( DockingIndicatorFormUntrusted indicator in this.indicators )
			{
				if (indicator.Visible)
					dragManager.ShowForm(indicator.Location, true, indicator);
			}

            AfterIndicatorFormPaint();
        }

        /// <summary>
        /// The center indicator is created or reused first because each edge indicator receives it.
        /// It joins the list only when Central is requested and a control is under the cursor.
        /// </summary>
        internal void ShowDockingIndicators(DockingIndicators indicatorsToShow)
        {
            Control hostControl = dockManager.HostControl;
            if (hostControl == null)
                return;

            Control control = this.ControlUnderCursor;
            Rectangle rect = dockManager.InnerUnpinnedTabAreaBounds;

            DockingIndicatorFormUntrusted centerIndicator = CreateDockingIndicator(DockingIndicatorPosition.Center, null);

            if ((indicatorsToShow & DockingIndicators.Global) != 0)
            {
                const int padding = 12;
                const int numberOfCornersIndicatorsOccupiesPerEdge = 2;

                DockingIndicatorFormUntrusted left = CreateDockingIndicator(DockingIndicatorPosition.Left, centerIndicator);
                // The usable length of an edge is the unpinned tab area width minus the center
                // indicator's width.
                int leftRightEdgeLen = rect.Width - centerIndicator.Width;
                int leftRightPadding = padding;
                int leftRightIndWidth = numberOfCornersIndicatorsOccupiesPerEdge;

                // When the cursor is over the host control itself, the padding shrinks until two
                // paddings plus two indicator widths fit the edge length. For example, with an
                // edge of 100 and an indicator width of 40, the padding goes 12, 11, 10 and stops
                // at 10 because 20+80 is not greater than 100. The post-decrement can leave the
                // padding at -1 if nothing fits.
                while (hostControl == control &&
                    leftRightPadding * leftRightIndWidth + (left.Width * leftRightIndWidth) > leftRightEdgeLen &&
                    leftRightPadding-- > 0) ;

                // Converts to screen coordinates because the indicator forms are positioned on
                // screen. The edge lengths above were computed beforehand from the unchanged width
                // and height.
                rect = hostControl.RectangleToScreen(rect);
                Point pt = rect.Location;
                // The left indicator sits one padding in from the left edge, vertically centered:
                // half the area height minus one, then up by half its own height.
                pt.Offset(leftRightPadding, rect.Height / 2 - 1);
                pt.Offset(0, -left.Height / 2);
                left.Location = pt;
                this.indicators.Add(left);

                DockingIndicatorFormUntrusted right = CreateDockingIndicator(DockingIndicatorPosition.Right, centerIndicator);
                pt = rect.Location;
                // The right indicator is mirrored: its right side ends one padding in from the
                // right edge.
                pt.Offset(rect.Width - leftRightPadding, rect.Height / 2 - 1);
                pt.Offset(-right.Width, -right.Height / 2);
                right.Location = pt;
                this.indicators.Add(right);

                DockingIndicatorFormUntrusted top = CreateDockingIndicator(DockingIndicatorPosition.Top, centerIndicator);
                int topBottomEdgeLen = rect.Height - centerIndicator.Height;
                int topBottomPadding = padding;
                int topBottomIndHeight = numberOfCornersIndicatorsOccupiesPerEdge;

                // Same shrinking rule as the left and right pair, measured on heights against the
                // area height minus the center indicator's height.
                while (hostControl == control &&
                    topBottomPadding * topBottomIndHeight + (top.Height * topBottomIndHeight) > topBottomEdgeLen &&
                    topBottomPadding-- > 0) ;

                pt = rect.Location;
                pt.Offset(rect.Width / 2 - 1, topBottomPadding);
                pt.Offset(-top.Width / 2, 0);
                top.Location = pt;
                this.indicators.Add(top);

                DockingIndicatorFormUntrusted bottom = CreateDockingIndicator(DockingIndicatorPosition.Bottom, centerIndicator);
                pt = rect.Location;
                pt.Offset(rect.Width / 2 - 1, rect.Height - topBottomPadding);
                pt.Offset(-bottom.Width / 2, -bottom.Height);
                bottom.Location = pt;
                this.indicators.Add(bottom);
            }

            if ((indicatorsToShow & DockingIndicators.Central) != 0 && control != null)
            {
                Point pt;

                // Over the host control, the center indicator is centered on the inner dock area.
                // Over another control, it is centered on that control's display rectangle.
                if (control == hostControl)
                {
                    rect = hostControl.RectangleToScreen(dockManager.InnerDockAreaBounds);
                    pt = rect.Location;
                }
                else
                {
                    rect = control.DisplayRectangle;
                    pt = control.PointToScreen(rect.Location);
                }

                pt.Offset(rect.Width / 2, rect.Height / 2);
                pt.Offset(-centerIndicator.Width / 2, -centerIndicator.Height / 2);
                centerIndicator.Location = pt;
                this.indicators.Add(centerIndicator);
            }

            // The list is sorted before showing so forms appear in position order. Only forms of
            // the requested kind are shown, even if the list holds others.
            this.indicators.Sort(this.IndicatorsComparer);

            this.BeforeIndicatorFormPaint();

            foreach ( DockingIndicatorFormUntrusted indicator in this.indicators )
			{
				DockingIndicators indicatorPosition = indicator.Position == DockingIndicatorPosition.Center ? DockingIndicators.Central : DockingIndicators.Global;
				if ( ( indicatorPosition & indicatorsToShow ) != 0 )
					this.dragManager.ShowForm(indicator.Location, true, indicator);
			}

            this.AfterIndicatorFormPaint();
        }

        #region Properties
        /// <summary>
        /// Returns the first visible indicator, in list order, whose DockTarget is not None, paired
        /// with the pane under the cursor. Returns null when no indicator is active.
        /// </summary>
        internal DockingIndicatorInfo ActiveIndicatorInfo
        {
            get
            {
                foreach (DockingIndicatorFormUntrusted indicator in this.indicators)
                {
                    if (indicator.Visible)
                    {
                        DockTarget target = indicator.DockTarget;
                        if (target != DockTarget.None)
                        {
                            return new DockingIndicatorInfo(
                                target, 
                                indicator.Position, 
                                PaneUnderCursor, 
                                this.GetDockedLocation(indicator, target));
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Prefers the control that hosts the pane element under the cursor. It falls back to the
        /// host control unless the cursor is over a splitter bar, in which case it returns null.
        /// The PaneUnderCursor call sets the splitter flag just before it is read here.
        /// </summary>
        internal Control ControlUnderCursor
        {
            get
            {
                Control control = null;
                DockablePaneBase pane = this.PaneUnderCursor;
                UIElement paneElement = pane != null ? pane.Element : null;
                if (paneElement != null)
                    control = paneElement.Control;

                if (control == null && isCursorOverSplitterBar == false)
                    control = dockManager.HostControl;

                // Records the result as a side effect, so later comparisons against
                // prevControlUnderCursor use this value.
                if (this.prevControlUnderCursor != control)
                    this.prevControlUnderCursor = control;

                return control;
            }
        }

		internal Point CurrentMousePosition
		{
			get
			{
				return (this.currentMousePosition == DockingIndicatorManager.DefaultCurrentMousePosition)
					? Control.MousePosition
					: this.currentMousePosition;
			}
			set
			{
				this.currentMousePosition = value;
			}
		}

		/// <summary>
		/// Inside the unpinned tab area bounds, both kinds are shown when the cursor is over the
		/// inner dock area or over a pane, and only global ones otherwise. Outside those bounds,
		/// only a floating pane under the cursor gets a center indicator.
		/// </summary>
		internal DockingIndicators DockingIndicatorsToDisplay
		{
			get
			{
				if (dockManager.HostControl == null)
					return DockingIndicators.None;

				Point pt = dockManager.HostControl.PointToClient(this.CurrentMousePosition);
				DockablePaneBase paneUnderCursor = this.PaneUnderCursor;

				Rectangle rect = dockManager.InnerUnpinnedTabAreaBounds;
				if (rect.Contains(pt))
				{
					if (this.IsCursorOverHostControl || paneUnderCursor != null)
						return DockingIndicators.GlobalAndCentral;
					else
						return DockingIndicators.Global;
				}
				else
				{
					if (paneUnderCursor != null && paneUnderCursor.DockedState == DockedState.Floating)
						return DockingIndicators.Central;
					else
						return DockingIndicators.None;
				}
			}
		}

		internal UltraDockManager DockManager
		{
			get 
			{ 
				return this.dockManager;
			}
		}

		/// <summary>
		/// Hit-tests at CurrentMousePosition with control panes included and auto-hide, unpinned
		/// tab areas and splitter bars excluded. The drag pane and, for a dock area pane, its
		/// container are passed in.
		/// </summary>
		internal DockablePaneBase PaneUnderCursor
		{
			get
			{
				DockablePaneBase pane = null;
				
				WindowDockingArea windowDockingArea = this.dragManager.DragPane is DockAreaPane
					? ((DockAreaPane)this.dragManager.DragPane).Container
					: null;

				// find the pane under the mouse position
				PaneLocator locator = new PaneLocator(this.dockManager);
                locator.IncludeControlPanes = true;
                
                locator.IncludeAutoHideControl = false;
				locator.IncludeUnpinnedTabAreas = false;
				locator.IncludeSplitterBars = false;
				locator.FindPaneElement(this.CurrentMousePosition, windowDockingArea, this.dragManager.DragPane );
				// Stored for ControlUnderCursor. A pane is never returned while the cursor is over
				// a splitter bar.
				this.isCursorOverSplitterBar = locator.IsCursorOverSplitterBar;

				UIElement paneElement = locator.Element;
				if (paneElement != null && !this.isCursorOverSplitterBar )
				{
					pane = paneElement.GetContext(typeof(DockablePaneBase), true) as DockablePaneBase;

					// An unselected tab in a tab group resolves to its parent's selected tab, the
					// pane that is actually visible.
					if (pane != null && pane.PaneStyle == ChildPaneStyle.TabGroup && !pane.IsSelectedTab)
					{
						if (pane.Parent != null)
							pane = pane.Parent.SelectedTabPane;
					}

                    // Make sure that when the DockableGroupPane is undocked that it does not
                    // get doc'd into itself. Since we are in the TabGroup area, we need to follow 
                    // the DockableGroupPane to its SelectedTabPane.
                    //
                    if (paneElement is TabGroupUIElement ||
                        paneElement is TabLineUIElement ||
                        (pane is DockableGroupPane && pane != this.dragManager.DragPane))
                    {
                        DockableGroupPane group = pane as DockableGroupPane;
                        if (group != null && group.SelectedTabPane != null)
                            pane = group.SelectedTabPane;
                    }

					// Resolving to the dragged pane itself, unless it is a tab group, yields null,
					// so a pane is never offered as a target for itself.
					if (pane != null && pane == this.dragManager.DragPane && pane.PaneStyle != ChildPaneStyle.TabGroup)
						pane = null;
				}

				return pane;
			}
		}
		#endregion //Properties

		#region Methods

		#region ShouldRecreateDockingIndicators
		/// <summary>
		/// Returns false when the control under the cursor is unchanged, the indicators that should
		/// show are showing, and the request is None or both kinds. A request for a single kind
		/// returns whether the other kind is showing. The XOR picks that other kind, as the flag
		/// tests in ShowDockingIndicators treat Global and Central as bits of GlobalAndCentral. The
		/// left operand reads the stored control before the ControlUnderCursor getter overwrites
		/// it.
		/// </summary>
		internal bool ShouldRecreateDockingIndicators(DockingIndicators indicators)
		{
			if (this.prevControlUnderCursor == this.ControlUnderCursor &&
				this.IsDisplayingIndicators(this.DockingIndicatorsToDisplay))
			{
				if (indicators == DockingIndicators.None ||
					indicators == DockingIndicators.GlobalAndCentral)
				{
					return false;
				}

				return this.IsDisplayingIndicators(indicators ^ DockingIndicators.GlobalAndCentral);
			}

			return true;
		}
		#endregion //ShouldRecreateDockingIndicators

		#region CreateDockingIndicator
		/// <summary>
		/// Returns the first existing form at the same position, if any. Otherwise it asserts
		/// unmanaged-code permission where Utilities.CanAssert allows and builds a
		/// DockingIndicatorForm. Any exception during that attempt makes it return a plain
		/// DockingIndicatorFormUntrusted instead.
		/// </summary>
		private DockingIndicatorFormUntrusted CreateDockingIndicator(DockingIndicatorPosition position, DockingIndicatorFormUntrusted centerIndicatorForm)
		{
			// See if the indicator of this position exists yet.
			//
			if (this.indicators != null)
			{
				foreach (DockingIndicatorFormUntrusted indicator in this.indicators)
				{
					if (indicator.Position == position)
						return indicator;
				}
			}

			// Create an indicator window.
			//
			SecurityPermission formWindowPermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

			try
			{
				if (Utilities.CanAssert)
					formWindowPermission.Assert();

				return this.CreateDockingIndicatorUnsafe(position, centerIndicatorForm);
			}
			catch // ide (already has unmanaged code permissions)
			{
				return new DockingIndicatorFormUntrusted(this, position, centerIndicatorForm);
			}
		}

		private DockingIndicatorFormUntrusted CreateDockingIndicatorUnsafe(DockingIndicatorPosition position, DockingIndicatorFormUntrusted centerIndicatorForm)
		{
			return new DockingIndicatorForm(this, position, centerIndicatorForm);
		}
		#endregion // CreateDockingIndicator

		#region DockingIndicatorsComparer
		/// <summary>
		/// Created lazily on first use and reused for every later sort.
		/// </summary>
		private System.Collections.IComparer IndicatorsComparer
            {
                get
                {
                    if (this.comparer == null)
                        this.comparer = new DockingIndicatorComparer();

                    return this.comparer;
                }
            }
            #endregion //DockingIndicatorsComparer

		#region GetDockedLocation
		private DockedLocation GetDockedLocation(DockingIndicatorFormUntrusted indicator)
		{
			return this.GetDockedLocation(indicator, indicator.DockTarget);
		}

		/// <summary>
		/// A center indicator over a pane inside a dock area takes that area's docked location.
		/// Otherwise the target maps to its side, and Floating, TabbedOrMdiChildren and any other
		/// target map to Floating.
		/// </summary>
		private DockedLocation GetDockedLocation(DockingIndicatorFormUntrusted indicator, DockTarget dockTarget)
		{
			DockablePaneBase paneUnderCursor = this.PaneUnderCursor;

			if (indicator.IsCenterIndicator && 
				paneUnderCursor != null &&
				paneUnderCursor.DockAreaPane != null)
			{
				return paneUnderCursor.DockAreaPane.DockedLocation;
			}

			switch (dockTarget)
			{
				case DockTarget.Left:
					return DockedLocation.DockedLeft;
				case DockTarget.Right:
					return DockedLocation.DockedRight;

				case DockTarget.Bottom:
					return DockedLocation.DockedBottom;
				case DockTarget.Top:
					return DockedLocation.DockedTop;
				
				default:
				case DockTarget.Floating:
				case DockTarget.TabbedOrMdiChildren:
					return DockedLocation.Floating;
			}
		}
		#endregion GetDockedLocation

		#region IsCursorOverHostControl
		/// <summary>
		/// Returns false when the host control is missing, has no handle yet or is disposed.
		/// Otherwise it checks whether the cursor, in host client coordinates, lies inside the
		/// inner dock area bounds.
		/// </summary>
		private bool IsCursorOverHostControl
		{
			get
			{
				if (this.dockManager.HostControl == null ||
					!this.dockManager.HostControl.IsHandleCreated ||
					this.dockManager.HostControl.IsDisposed)
				{
					return false;
				}

				Point pt = this.dockManager.HostControl.PointToClient(this.CurrentMousePosition);
				Rectangle dockingArea = this.dockManager.InnerDockAreaBounds;

				return dockingArea.Contains(pt) 
					? true 
					: false;
			}
		}
		#endregion //IsCursorOverHostControl
		
		#endregion //Methods
	}
}
