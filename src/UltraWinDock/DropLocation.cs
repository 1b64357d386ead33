/*
 * Works out, while a pane is dragged, where it would land if dropped, and then carries out that
 * drop on the dock manager. Each HitTest reads the mouse position and picks a target in one of
 * three ways: Ctrl forces a float, the active docking indicator decides, or the UI elements under
 * the cursor and the distance to nearby edges decide. The result goes into the shared dropInfo,
 * and GetRect turns it into a screen preview rectangle (dropRect) plus a tab side (tabLocation).
 * The drop is then checked against the pane's Allow settings and offered to the cancelable
 * BeforeDockChange event. ProcessDrop applies whatever the last HitTest recorded, so HitTest must
 * run before DisplayRect, TabLocation, IsValidDropLocation or ProcessDrop are read or called.
 * InitializeNewDockAreaDropInfo, InitializeNewGroupPane and InitializeNewChildPane are the three
 * ways a target is written into dropInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Encapsulation class used for docking panes.
	/// </summary>
	internal class DropLocation
	{
        #region Infrastructure

        /// <summary>
        /// Static variable indicating whether to output debug information
        /// </summary>
        private static bool OutputDebug;

        /// <summary>
        /// The dock manager is taken from the drag pane once, here, and ResetDragPane later
        /// replaces only the pane. offsetX and offsetY are fractions of the floating size that
        /// GetFloatRect subtracts from the cursor point, so the cursor keeps the same relative spot
        /// inside a floating preview. For example, 0.5 with a pane 300 wide shifts the preview 150
        /// pixels left.
        /// </summary>
        internal DropLocation(DockablePaneBase dragPane, decimal offsetX, decimal offsetY)
		{
			this.dragPane = dragPane;
			this.dockManager = dragPane.Manager;
			this.offsetX = offsetX;
			this.offsetY = offsetY;
		}

		#region Variables

		/// <summary>
		/// The pane being dragged, which can be a single pane, a group or a whole DockAreaPane; the
		/// code below branches on each of these.
		/// </summary>
		private DockablePaneBase dragPane;
        private decimal offsetX;
        private decimal offsetY;
		private UltraDockManager dockManager;
        /// <summary>
        /// Holds the outcome of the last HitTest: target location, change type, new parent,
        /// sibling, pane index, child style and validity. ProcessDrop and the properties below read
        /// it, so they always reflect the most recent hit test.
        /// </summary>
        private DropInfo dropInfo;
		/// <summary>
		/// Screen rectangle of the drop preview, computed by GetRect near the end of each HitTest.
		/// ProcessDrop also uses its size and location when docking into a new area or floating.
		/// </summary>
		private Rectangle dropRect = Rectangle.Empty;
		/// <summary>
		/// Reset to Location.Default at the start of each HitTest and changed by GetRect only for
		/// drops that form or join a tab group; exposed through TabLocation.
		/// </summary>
		private Location tabLocation;
        /// <summary>
        /// Ctrl state captured at the start of the last HitTest.
        /// </summary>
        private bool wasControlKeyDown;

		#endregion Variables

		#region Properties

		/// <summary>
		/// Includes any later invalidation by the settings checks or a canceled BeforeDockChange;
		/// ProcessDrop returns at once when this is false.
		/// </summary>
		internal bool IsValidDropLocation
		{
			get { return this.dropInfo.IsValidLocation; }
		}

		internal DockablePaneBase DragPane
		{
			get { return this.dragPane; }
		}

		/// <summary>
		/// Tests only the Ctrl bit of the current modifiers, so Ctrl held together with Shift or
		/// Alt still counts as down.
		/// </summary>
		private bool IsControlKeyDown
		{
			get { return (0 != (Control.ModifierKeys & Keys.Control)); }
		}

		private UltraDockManager DockManager
		{
			get { return this.dockManager; }
		}

		/// <summary>
		/// Index of the drag pane's own dock area among all dock areas, used as the insertion index
		/// when a drop floats the pane; falls back to 0 when the manager or pane is missing.
		/// </summary>
		private int CurrentDockAreaIndex
		{
			get
			{				
				return ( this.DockManager != null && this.DragPane != null ) ?
					this.DockManager.DockAreas.IndexOf((DockAreaPane)this.DragPane.DockAreaPane) : 0;
			}
		}

        private bool IsFloating
        {
            get { return this.DragPane.DockedState == DockedState.Floating; }
        }

		internal Rectangle DisplayRect
		{
			get { return this.dropRect; }
		}
		internal Location TabLocation
		{
			get { return this.tabLocation; }
		}

		internal DockedLocation DropDockLocation
		{
            get { return this.dropInfo.DockLocation; }
		}

		internal DockChangeType ChangeType
		{
            get { return this.dropInfo.DockType; }
		}

        #endregion Properties

        #endregion Infrastructure

        #region InitializeNewDockAreaDropInfo
        /// <summary>
        /// Records a drop that creates a dock area at newLocation and insertion index newIndex.
        /// Only one case is not NewDockArea: a whole floating window (a DockAreaPane that is
        /// already floating) dropped at another floating spot, which merely moves the window as
        /// FloatingWindowReposition. A single pane pulled out of a floating window, or any docked
        /// pane, gets a new area.
        /// </summary>
        private void InitializeNewDockAreaDropInfo(DockedLocation newLocation, int newIndex)
        {
            dropInfo.DockLocation = newLocation;
            dropInfo.PaneIndex = newIndex;
            if (this.IsFloating &&
                newLocation == DockedLocation.Floating)
            {
                if (this.dragPane is DockAreaPane)
                {
                    dropInfo.DockType = DockChangeType.FloatingWindowReposition;
                }
                else
                {
                    dropInfo.DockType = DockChangeType.NewDockArea;
                }
            }
            else
            {
                dropInfo.DockType = DockChangeType.NewDockArea;
            }
        }
        #endregion InitializeNewDockAreaDropInfo

		#region InitializDropInfoFromElement
		/// <summary>
		/// Fills dropInfo from an element already filtered by GetKnownDropElement and returns
		/// whether the element is a kind it handles and the drop is allowed there. It returns false
		/// for unrecognised element types and for tab docking refused by AllowDockAsTab; HitTest
		/// then falls back to the pane elements above. Each branch relies on the element's context
		/// to find the pane or group it belongs to.
		/// </summary>
		private bool InitializDropInfoFromElement(UIElement element)
		{
			if (null == element)
				return false;

			DockablePaneBase dragPane = this.dragPane;

			// A splitter between dock areas creates a new dock area on the same side, directly
			// after the area that owns the splitter; for example, an area at index 2 leads to a
			// new area at index 3.
			if (element is WindowDockingAreaSplitterUIElement)
			{
				DockAreaPane dockAreaPane = element.GetContext(typeof(DockAreaPane), true) as DockAreaPane;

				DockedLocation dockLoc = dockAreaPane.DockedLocation;
				int dropIndex = this.DockManager.DockAreas.IndexOf(dockAreaPane) + 1;

				this.InitializeNewDockAreaDropInfo(dockLoc, dropIndex);
			}
			else if (element is PaneCaptionUIElement)
			{
				// On a group caption, a tab group takes the pane as its last tab, while a split or
				// sliding group is wrapped together with the drag pane in a new tab group placed
				// after it.
				DockablePaneBase captionPane = element.GetContext( typeof(DockablePaneBase), true ) as DockablePaneBase;

				if ( captionPane is DockableGroupPane )
				{
					DockableGroupPane groupPaneUnderCursor = ( DockableGroupPane ) captionPane;
								
					// AllowDockAsTab False only blocks a move into a different group; when the
					// drag pane's parent is this group, the drop still proceeds.
					if(this.dragPane.Parent != groupPaneUnderCursor && this.dragPane.SettingsResolved.AllowDockAsTab == DefaultableBoolean.False)
						return false;

					switch (groupPaneUnderCursor.ChildPaneStyle)
					{
						case ChildPaneStyle.SlidingGroup:
						case ChildPaneStyle.HorizontalSplit:
						case ChildPaneStyle.VerticalSplit:
							this.InitializeNewGroupPane(groupPaneUnderCursor.Parent, ChildPaneStyle.TabGroup, groupPaneUnderCursor, false);
							break;
						case ChildPaneStyle.TabGroup:
							this.InitializeNewChildPane(groupPaneUnderCursor, groupPaneUnderCursor.Panes.Count);
							break;
					}
				}
				else
				{
					// A plain pane caption always forms a tab group of that pane and the drag
					// pane, so AllowDockAsTab False rejects it outright.
					if (dragPane.SettingsResolved.AllowDockAsTab == DefaultableBoolean.False)
						return false;

					this.InitializeNewGroupPane(captionPane.Parent, ChildPaneStyle.TabGroup, captionPane, false);
				}
			}
			else if (element is PaneSlidingGroupUIElement)
			{
				DockablePaneBase paneUnderCursor = element.GetContext( typeof(DockablePaneBase), true ) as DockablePaneBase;
				DockableGroupPane groupPaneUnderCursor = paneUnderCursor.Parent;

				// The pane is inserted at the index of the sliding button under the cursor,
				// pushing the existing pane down one slot.
				int newIndex = groupPaneUnderCursor.Panes.IndexOf(paneUnderCursor);

				// When dragging over the drag pane itself within its own group,
				// insert after it.
				//
				if (groupPaneUnderCursor == dragPane.Parent)
				{
					int dragPaneIndex = groupPaneUnderCursor.Panes.IndexOf(dragPane);

					if (newIndex == dragPaneIndex)
						newIndex += 1;
				}

				InitializeNewChildPane(groupPaneUnderCursor, newIndex);
			}
			else if (element is PaneSplitterUIElement)
			{	
				// Dropping on a splitter inside a group inserts at the index of the pane after the
				// splitter, which puts the drag pane between the two panes the splitter separates.
				PaneSplitterUIElement splitterElement = (PaneSplitterUIElement)element;
				DockableGroupPane groupPane = splitterElement.GroupPane;

				InitializeNewChildPane(groupPane, groupPane.Panes.IndexOf(splitterElement.PaneAfter));
			}
			else if (element is Infragistics.Win.UltraWinTabs.TabItemUIElement ||
					element is Infragistics.Win.UltraWinTabs.TabItemButtonUIElement)
			{
				DockablePaneBase paneUnderCursor = element.GetContext( typeof(DockablePaneBase), true ) as DockablePaneBase;
				DockableGroupPane groupPane = paneUnderCursor.Parent;

				this.dropInfo.PaneStyle = ChildPaneStyle.TabGroup;

				int paneIndex = groupPane.Panes.IndexOf(paneUnderCursor);

				if (groupPane == dragPane.Parent)
				{
					int dragPaneIndex = groupPane.Panes.IndexOf(dragPane);
					if (paneIndex == dragPaneIndex && paneUnderCursor != this.dragPane)
						paneIndex = paneIndex + 1;
				}
				else
				{
					// Dropping on a tab of another group requires AllowDockAsTab; inside the drag
					// pane's own group this is a reorder and is not checked here.
					if (dragPane.SettingsResolved.AllowDockAsTab == DefaultableBoolean.False)
						return false;
				}

				InitializeNewChildPane( groupPane, paneIndex );
			}
			else if (element is Infragistics.Win.UltraWinTabs.TabRowUIElement ||
					element is Infragistics.Win.UltraWinTabs.TabGroupUIElement)
			{
				DockableGroupPane groupPane = element.GetContext( typeof(DockableGroupPane), true ) as DockableGroupPane;

				// Empty tab-row space appends at the end. When the drag pane already belongs to
				// the group, the last index is Count - 1 because the pane itself fills one slot;
				// for example, a group of 4 that holds the drag pane gives index 3.
				int paneIndex = groupPane.Panes.Count;

				this.dropInfo.PaneStyle = ChildPaneStyle.TabGroup;
					
				if (dragPane.Parent == groupPane)
				{
					paneIndex = paneIndex - 1; 
				}
				else
				{
					if (dragPane.SettingsResolved.AllowDockAsTab == DefaultableBoolean.False)
						return false;
				}
					
				this.InitializeNewChildPane(groupPane, paneIndex);
			}
			else
				return false;

			return true;
		}
		#endregion InitializDropInfoFromElement

		#region InitializeNewGroupPane
		/// <summary>
		/// Records placing the drag pane next to siblingPane in a group of style paneStyleParent.
		/// When the parent is known and the sibling's PaneStyle already equals that style, no new
		/// group is needed, and the pane is inserted just before or after the sibling in that
		/// parent. Otherwise a NewGroup is recorded; if the parent is null, ProcessDrop creates a
		/// new DockAreaPane instead of a nested group.
		/// </summary>
		private void InitializeNewGroupPane(DockableGroupPane parent, ChildPaneStyle paneStyleParent, DockablePaneBase siblingPane, bool beforeSibling)
		{
			if (null != parent &&
				paneStyleParent == siblingPane.PaneStyle)
			{
				int paneIndex = parent.Panes.IndexOf(siblingPane);

				if (!beforeSibling)
					paneIndex++;

				InitializeNewChildPane(parent, paneIndex);
				return;
			}

			// The new group docks where the sibling's dock area is, whatever style is requested.
			this.dropInfo.DockLocation = siblingPane.DockAreaPane.DockedLocation;
			this.dropInfo.DockType = DockChangeType.NewGroup;
			this.dropInfo.NewSibling = siblingPane;
			this.dropInfo.PaneStyle = paneStyleParent;
			this.dropInfo.NewParent = parent;
			// For NewGroup, PaneIndex is not a collection index but a flag: 0 for before the
			// sibling, 1 for after. GetRect uses it to align the preview, and ProcessDrop uses it
			// to order the two panes inside the new group.
			if (beforeSibling)
				this.dropInfo.PaneIndex = 0;
			else 
				this.dropInfo.PaneIndex = 1;
		}
		#endregion InitializeNewGroupPane

		#region InitializeNewChildPane
		/// <summary>
		/// Records an insertion into an existing group at newIndex, taking location and style from
		/// that group. A move within the same parent is marked SiblingPaneReposition, which skips
		/// the Allow checks in HitTest and makes ProcessDrop only reorder.
		/// </summary>
		private void InitializeNewChildPane(DockableGroupPane parent, int newIndex)
		{
			this.dropInfo.DockLocation = parent.DockAreaPane.DockedLocation;
			this.dropInfo.NewParent = parent;
			this.dropInfo.PaneIndex = newIndex;
			this.dropInfo.PaneStyle = parent.ChildPaneStyle;

			if (this.dragPane.Parent == parent)
				this.dropInfo.DockType = DockChangeType.SiblingPaneReposition;
			else
				this.dropInfo.DockType = DockChangeType.NewSiblingPane;
		}
		#endregion InitializeNewChildPane

		#region HitTest

		/// <summary>
		/// Recomputes the drop from the current mouse position, stores it in dropInfo, dropRect and
		/// tabLocation, and always returns true; the actual outcome is read from
		/// IsValidDropLocation. Ctrl floats the pane. Otherwise, when docking indicators are
		/// enabled and the cursor is not over a tab group, the active indicator decides. In the
		/// remaining cases the elements under the cursor, or the distance to the dock manager's
		/// edges, decide. The result is then validated and offered to BeforeDockChange.
		/// </summary>
		internal bool HitTest()
		{
			Point mousePositionLocal = Control.MousePosition;
			// The indicator manager gets the position before its active indicator is read further
			// down, so that indicator matches this mouse move.
			this.DockingIndicatorManager.CurrentMousePosition = mousePositionLocal;

			// Every hit test starts from a cleared dropInfo that is valid by default. The steps
			// below can only turn validity off, never back on.
			this.dropInfo.Reset();
			this.dropInfo.Location = mousePositionLocal;
			this.tabLocation = Location.Default;
			this.dropInfo.PaneStyle = DragPane.PaneStyle;
			this.dropInfo.IsValidLocation = true;

            bool controlDown = (this.wasControlKeyDown = this.IsControlKeyDown);

			#region Check for tab group element
        
            // Stays true unless the cursor is over a tab group. In that case it is cleared, and
            // the element-based branch decides the drop even though indicators are enabled.
            bool disableDockingIndicators = true;

			// When the mouse is over the tab area of a pane, the global and central
			// indicators are hidden and docking is determined from the elements.
			//
			if ( !controlDown && dockManager.ShowDockingIndicators )
			{
				// Only a known drop element inside a TabGroupUIElement clears the flag; any other
				// element, or none, keeps the indicator path.
				UIElement element = this.ElementFromPoint( mousePositionLocal, false );

				if ( null != element && !dockManager.IsInheritedDesignComponent(element.Control) )
				{
					UIElement elementWithLimitedContext = GetKnownDropElement( element, this.dragPane );

					if ( null != elementWithLimitedContext &&
						null != elementWithLimitedContext.GetAncestor( typeof(Infragistics.Win.UltraWinTabs.TabGroupUIElement) ) )
					{
						if ( this.DockingIndicatorManager.IsDisplayingIndicators( DockingIndicators.Global ) ||
							this.DockingIndicatorManager.IsDisplayingIndicators( DockingIndicators.Central ) )
						{
							// Only the global and central indicators are hidden, and only when one
							// of them is showing.
							this.DockingIndicatorManager.HideDockingIndicators( DockingIndicators.GlobalAndCentral );
						}

                        disableDockingIndicators = false;
					}
				} 
			}

			#endregion Check for tab group element

			// With Ctrl held, the pane always floats at its current dock area index, and every
			// indicator that is showing is removed.
			if( controlDown )
			{
				this.InitializeNewDockAreaDropInfo(DockedLocation.Floating, this.CurrentDockAreaIndex);

				if (null != dockManager && 
						dockManager.ShowDockingIndicators && 
                        this.DockingIndicatorManager.IsDisplayingIndicators()
					)
				{
					this.DockingIndicatorManager.HideDockingIndicators();
				}
			}
			else if( disableDockingIndicators && dockManager.ShowDockingIndicators )
			{
				#region Docking Indicators Shown

				// If the DockingIndicators to display has changed since last time we were here,
				// we need to hide the ones that are no longer displayed and show the new ones.
				//

                DockingIndicators dockingIndicatorsToDisplay = this.DockingIndicatorManager.DockingIndicatorsToDisplay;

				// No indicators apply at this position, so the drop floats: a whole floating
				// window is just moved, and anything else gets a new floating dock area.
				if (dockingIndicatorsToDisplay == DockingIndicators.Nothing)
				{
					if (this.DockingIndicatorManager.IsDisplayingIndicators())
						this.DockingIndicatorManager.HideDockingIndicators();

                    if (this.IsFloating &&
                        this.dragPane is DockAreaPane)
                        this.dropInfo.DockType = DockChangeType.FloatingWindowReposition;
                    else
                        this.InitializeNewDockAreaDropInfo(DockedLocation.Floating, this.CurrentDockAreaIndex);
				}
				else
				{
					// Indicators are rebuilt only when the set to display has changed. Global
					// indicators that are already up and still wanted are left alone. Every other
					// indicator to display is hidden and shown again, and global or central
					// indicators no longer wanted are hidden. Example: Global is showing and
					// Global plus Central are wanted, so Central is hidden and reshown while
					// Global stays untouched.
					if (this.DockingIndicatorManager.ShouldRecreateDockingIndicators(dockingIndicatorsToDisplay))
					{
						bool shouldDisplayGlobalIndicators = (dockingIndicatorsToDisplay & DockingIndicators.Global) != 0;
						bool isAlreadyDisplayingGlobalIndicators = this.DockingIndicatorManager.IsDisplayingIndicators(DockingIndicators.Global);

						// If the global indicators are to be displayed and are already displayed,
						// remove them from dockingIndicatorsToDisplay.
						//
						if (shouldDisplayGlobalIndicators && isAlreadyDisplayingGlobalIndicators)
							dockingIndicatorsToDisplay &= ~(DockingIndicators.Global); 

						DockingIndicators indicatorsToHide = dockingIndicatorsToDisplay;

						// If previously we're displaying the global indicators, but now they are to be hidden,
						// then add them to the indicatorsToHide,
						//
						if (isAlreadyDisplayingGlobalIndicators && ! shouldDisplayGlobalIndicators)
							indicatorsToHide |= DockingIndicators.Global;

						bool shouldDisplayCentralIndicators = (dockingIndicatorsToDisplay & DockingIndicators.Central) != 0;
						bool isAlreadyDisplayingCentralIndicators = this.DockingIndicatorManager.IsDisplayingIndicators(DockingIndicators.Central);

						if (shouldDisplayCentralIndicators == false && isAlreadyDisplayingCentralIndicators)
							indicatorsToHide |= DockingIndicators.Central;

						this.DockingIndicatorManager.HideDockingIndicators(indicatorsToHide);

						this.DockingIndicatorManager.ShowDockingIndicators(dockingIndicatorsToDisplay);
					}

                    // The indicator under the cursor, if any, decides the target; without one the
                    // drop floats.
                    DockingIndicatorManager.DockingIndicatorInfo activeIndicatorInfo = this.DockingIndicatorManager.ActiveIndicatorInfo;

                    if (null != activeIndicatorInfo)
                    {
                        // Check if center indicators.
                        //
                        if (activeIndicatorInfo.IsCenterIndicator)
                        {
                            DockablePaneBase paneUnderCursor = activeIndicatorInfo.PaneUnderCursor;

                            if (null == paneUnderCursor)
                            {
                                // If mouse is over a central indicator and not over any pane, then
                                // it must be an Mdi child indicator. In that case check whether the dragpane
                                // can be an mdi child or not.
                                //
                                if (activeIndicatorInfo.DockTarget == DockTarget.TabbedOrMdiChildren)
                                    this.dropInfo.IsValidLocation = this.DragManager.CanDragPaneDisplayAsMdiChild;

                                // A valid center drop away from any pane first becomes a new dock
                                // area after all existing ones. For the tabbed/MDI target its type
                                // is then switched to DisplayAsMdiChildren.
                                if (this.dropInfo.IsValidLocation)
                                    InitializeNewDockAreaDropInfo(activeIndicatorInfo.DockedLocation, this.DockManager.DockAreas.Count);

                                if (this.dropInfo.IsValidLocation == true &&
                                    activeIndicatorInfo.DockTarget == DockTarget.TabbedOrMdiChildren)
                                    this.dropInfo.DockType = DockChangeType.DisplayAsMdiChildren;
                            }
                            else
                            {
                                // For side targets, a pane inside a tab group is replaced by that
                                // group, so a left, right, top or bottom split applies to the
                                // whole tab group rather than to one tab.
                                if (paneUnderCursor.HasParent && activeIndicatorInfo.DockTarget != DockTarget.TabbedOrMdiChildren && 
                                    paneUnderCursor.PaneStyle == ChildPaneStyle.TabGroup)                                    
                                    paneUnderCursor = paneUnderCursor.Parent;

                                // Left and Right use VerticalSplit, Top and Bottom use
                                // HorizontalSplit. Left and Top put the drag pane before the pane
                                // under the cursor, Right and Bottom after it. The center target
                                // makes a tab group only when the pane may be tabbed, and
                                // otherwise marks the drop invalid. Floating leaves dropInfo as it
                                // was after the reset.
                                switch (activeIndicatorInfo.DockTarget)
                                {
                                    case DockTarget.Floating:
                                        break;

                                    case DockTarget.Left:
                                        this.InitializeNewGroupPane(paneUnderCursor.Parent, ChildPaneStyle.VerticalSplit, paneUnderCursor, true);
                                        break;

                                    case DockTarget.Right:
                                        this.InitializeNewGroupPane(paneUnderCursor.Parent, ChildPaneStyle.VerticalSplit, paneUnderCursor, false);
                                        break;

                                    case DockTarget.Bottom:
                                        this.InitializeNewGroupPane(paneUnderCursor.Parent, ChildPaneStyle.HorizontalSplit, paneUnderCursor, false);
                                        break;

                                    case DockTarget.Top:
                                        this.InitializeNewGroupPane(paneUnderCursor.Parent, ChildPaneStyle.HorizontalSplit, paneUnderCursor, true);
                                        break;

                                    case DockTarget.TabbedOrMdiChildren:
                                        if (this.DragManager.CanDragPaneBeDockedAsTab)
                                        {
                                            this.InitializeNewGroupPane(paneUnderCursor.Parent, ChildPaneStyle.TabGroup, paneUnderCursor, true);
                                        }
                                        else
                                            this.dropInfo.IsValidLocation = false;

                                        break;
                                }
                            }
                        }
                        else
                        {
                            // A global, non-center indicator docks the pane into a new dock area
                            // at index 0 on the indicator's side.
                            this.InitializeNewDockAreaDropInfo(activeIndicatorInfo.DockedLocation, 0);
                        }
                    }
                    else
                    {
                        if (this.IsFloating &&
                            this.dragPane is DockAreaPane)
                            this.dropInfo.DockType = DockChangeType.FloatingWindowReposition;
                        else
                            this.InitializeNewDockAreaDropInfo(DockedLocation.Floating, this.CurrentDockAreaIndex);
                    }
				}
				#endregion Docking Indicators Shown
			}
			else
			{
				#region No Docking Indicators Shown

				UIElement element = this.ElementFromPoint(mousePositionLocal, false);

                // In the unusual case where we are over a control not in our design environment or 
                // we are over nothing, determine the location from the point.
				//
				if (null == element || dockManager.IsInheritedDesignComponent(element.Control))
				{
                    // LocationFromPoint supplies both the side and the insertion index for the new
                    // area.
                    int dockAreaIndex;
                    DockedLocation dockState = LocationFromPoint(mousePositionLocal, out dockAreaIndex);
                    InitializeNewDockAreaDropInfo(dockState, dockAreaIndex);					
				}
				else
				{					
					UIElement knownDropElement = GetKnownDropElement(element, this.dragPane);

					// We didn't find the element. Hit test again to see what element is under the cursor.
					//
					if (null == knownDropElement)
					{
						UIElement tmpElement = this.ElementFromPoint(mousePositionLocal, false);
						element = tmpElement;
						knownDropElement = GetKnownDropElement(tmpElement, this.dragPane);
					}

					if (null != knownDropElement)
					{
						// A pane body is resolved by how close the cursor is to its edges; every
						// other element is resolved by its type.
						if (knownDropElement is PaneUIElement)
							HitTestPaneUIElement (knownDropElement, mousePositionLocal);
						else
						{
							// When the element rejects the drop, each known ancestor is tried in
							// turn as a pane body. For example, a refused tab item falls back to
							// splitting the pane that contains it. If no ancestor handles it, the
							// drop is invalid.
							if (this.InitializDropInfoFromElement(knownDropElement) == false)
							{
								UIElement parentElement = this.GetKnownDropElement(knownDropElement.Parent, this.dragPane);
								bool handled = false;

								while (null != parentElement)
								{
									handled = this.HitTestPaneUIElement(parentElement, mousePositionLocal);
									if (handled)
										break;

									parentElement = this.GetKnownDropElement(parentElement.Parent, this.dragPane);
								}

								if (!handled)
									this.dropInfo.IsValidLocation = false;
							}
						}
					}
					else
					{
                        // Nothing known is under the cursor, so the pane floats into a new dock
                        // area after all existing ones.
                        this.InitializeNewDockAreaDropInfo(DockedLocation.Floating, this.DockManager.DockAreas.Count);
					}
				}
				#endregion No Docking Indicators Shown
			}

            // GetRect runs before the settings checks. Besides returning the preview, it marks a
            // NewSiblingPane drop invalid when the target group has no element.
            dropRect = GetRect(dropInfo, mousePositionLocal);

            if (this.dropInfo.IsValidLocation)
            {
                // Reordering inside a parent and moving a floating window are never checked
                // against the Allow settings; MDI drops are checked again through the drag
                // manager.
                switch (this.dropInfo.DockType)
                {
                    case DockChangeType.SiblingPaneReposition:
                    case DockChangeType.FloatingWindowReposition:
                        break;
                    case DockChangeType.DisplayAsMdiChildren:
                        this.dropInfo.IsValidLocation = this.DragManager.CanDragPaneDisplayAsMdiChild;
                        break;
                    default:
                        {
                            // The drop is only checked against the pane's settings when the pane
                            // changes its docked location or a fill pane is moved into a new dock area.
                            DockedLocation sourceDockState = this.dragPane.DockAreaPane.DockedLocation;
                            // True when a pane from a fill dock area would go into a new dock area
                            // that has no parent, or whose parent is not in a fill area. Such a
                            // drop is checked even when the side stays the same.
                            bool isFillDockingAttempted = this.dropInfo.DockType == DockChangeType.NewDockArea &&
                                this.dragPane.DockAreaPane.IsFillPane &&
                                (null == this.dropInfo.NewParent || 
                                !this.dropInfo.NewParent.DockAreaPane.IsFillPane);

                            // Example: moving a left-docked pane into another left-docked group
                            // skips this check, while dropping it on the right requires
                            // AllowDockRight. Any resolved value other than True rejects the drop.
                            if (sourceDockState != this.dropInfo.DockLocation || isFillDockingAttempted)
                            {
                                switch (this.dropInfo.DockLocation)
                                {
                                    case DockedLocation.Floating:
                                        this.dropInfo.IsValidLocation = (dragPane.SettingsResolved.AllowFloating == DefaultableBoolean.True);
                                        break;
                                    case DockedLocation.DockedLeft:
                                        this.dropInfo.IsValidLocation = (dragPane.SettingsResolved.AllowDockLeft == DefaultableBoolean.True);
                                        break;
                                    case DockedLocation.DockedRight:
                                        this.dropInfo.IsValidLocation = (dragPane.SettingsResolved.AllowDockRight == DefaultableBoolean.True);
                                        break;
                                    case DockedLocation.DockedBottom:
                                        this.dropInfo.IsValidLocation = (dragPane.SettingsResolved.AllowDockBottom == DefaultableBoolean.True);
                                        break;
                                    case DockedLocation.DockedTop:
                                        this.dropInfo.IsValidLocation = (dragPane.SettingsResolved.AllowDockTop == DefaultableBoolean.True);
                                        break;
                                }
                            }
                            break;
                        }
                }
            }

            if (this.dropInfo.IsValidLocation)
            {
                // Handlers see the planned location, type, parent and index. Canceling only marks
                // the drop invalid; dropRect keeps the preview already computed.
                BeforeDockChangeEventArgs args = new BeforeDockChangeEventArgs(this.dropInfo.DockLocation,
                    this.dropInfo.DockType,
                    this.dropInfo.NewParent,
                    this.dropInfo.PaneIndex,
                    this.dragPane);

                this.dockManager.FireEvent(DockManagerEventIds.BeforeDockChange, args);

                if (args.Cancel)
                    this.dropInfo.IsValidLocation = false;
            }

			return true;
			
		}

		#endregion HitTest

		#region HitTestPaneUIElement

		/// <summary>
		/// Treats element as a pane body and chooses a side from how close pt is to its edges. A
		/// pane inside a sliding or tab group is replaced by its enclosing group, repeatedly for
		/// nested groups, so the split targets the group. Returns false when element is not a
		/// PaneUIElement, or when no pane or element is left after climbing. A point near no edge
		/// gives a new floating area.
		/// </summary>
		private	bool HitTestPaneUIElement(UIElement element, Point pt)
		{
			if (element is PaneUIElement)
			{
				DockablePaneBase paneUnderCursor = element.GetContext( typeof(DockablePaneBase), true ) as DockablePaneBase;

				// Update the paneUnderCursor to be the parent if it's in an auto-hide group
				// or tab group
				//
                while (paneUnderCursor != null && (paneUnderCursor.PaneStyle == ChildPaneStyle.SlidingGroup || 
                    paneUnderCursor.PaneStyle == ChildPaneStyle.TabGroup ) )
				{
					paneUnderCursor = paneUnderCursor.Parent;
                    if (paneUnderCursor != null)
                        element = paneUnderCursor.Element;
				}
                
                if (paneUnderCursor == null || element == null)
					return false;

				// translate the element area to window coordinate system
				// so we can accurately get the location to the desired dock position
				Rectangle rectElementBoundary = element.Control.RectangleToScreen(element.Rect);

				// to limited their area, subtract a little from the rectangle
				DockedLocation dockedLocation = DockedLocationFromPoint(rectElementBoundary, pt, -28, 0);

                dockedLocation = this.AdjustLocationForRightToLeft(dockedLocation);

				switch (dockedLocation)
				{
					case DockedLocation.Floating:
						InitializeNewDockAreaDropInfo(dockedLocation, this.DockManager.DockAreas.Count);
						break;
					case DockedLocation.DockedLeft:
						InitializeNewGroupPane(paneUnderCursor.Parent, ChildPaneStyle.VerticalSplit, paneUnderCursor, true);
						break;
					case DockedLocation.DockedRight:
						InitializeNewGroupPane(paneUnderCursor.Parent, ChildPaneStyle.VerticalSplit, paneUnderCursor, false);
						break;
					case DockedLocation.DockedBottom:
						InitializeNewGroupPane(paneUnderCursor.Parent, ChildPaneStyle.HorizontalSplit, paneUnderCursor, false);
						break;
                    case DockedLocation.DockedTop:
                        InitializeNewGroupPane(paneUnderCursor.Parent, ChildPaneStyle.HorizontalSplit, paneUnderCursor, true);
                        break;
				}

				return true;
			}
			return false;
		}

		#endregion HitTestPaneUIElement

		#region ProcessDrop

		/// <summary>
		/// Applies the drop recorded by the last HitTest, and does nothing when that drop is
		/// invalid. Layout is suspended around the change, and AfterDockChange is raised before
		/// layout resumes.
		/// </summary>
		internal void ProcessDrop()
		{
			#region Validity check
			if (!this.IsValidDropLocation)
				return;
			#endregion //Validity check

			#region Don't paint messages
    
			this.dockManager.SuspendLayout();
			#endregion //Don't paint messages

			#region Run the operation given the DropInfo
			DockablePaneBase newDragPane = null;

            DockChangeType changeType = dropInfo.DockType;
			switch (changeType)
			{
				#region NewSiblingPane
				case DockChangeType.NewSiblingPane:
					
					// When a whole dock area is dragged, its first child's display size is saved
					// and assigned to the drag pane after the move.
					Size oldDragPaneSize = Size.Empty;

					if (this.dragPane is DockAreaPane)
						oldDragPaneSize = ((DockAreaPane)this.dragPane).Panes[0].DisplaySize;

					// Before the move, a pane going into a split parent is sized so it takes
					// roughly the extent shown by dropRect; tab and sliding parents are left
					// alone.
					this.SetDragPaneSize(this.dropInfo.NewParent);

					#region Calculate dragPaneIsTabbed

					// Tab and sliding groups take the pane as a tab or button rather than as a
					// split member.
					bool dragPaneIsTabbed = this.dropInfo.PaneStyle == ChildPaneStyle.TabGroup || this.dropInfo.PaneStyle == ChildPaneStyle.SlidingGroup;
					
					#endregion //Calculate dragPaneIsTabbed

					newDragPane = this.DockManager.RepositionPane(this.DragPane, this.dropInfo.NewParent, this.dropInfo.PaneIndex, dragPaneIsTabbed, true, false);

					if (!oldDragPaneSize.IsEmpty)
						this.DragPane.Size = oldDragPaneSize;
					break;

				#endregion //NewSiblingPane
	
				#region NewDockArea
				case DockChangeType.NewDockArea:
					
					switch (this.dropInfo.DockLocation)
					{
						case DockedLocation.Floating:
							// Floating uses the preview rectangle for the window. newDragPane
							// stays null here, so AfterDockChange reports the original drag pane.
							this.DockManager.FloatPane(dragPane, false, dropRect);

							break;
						case DockedLocation.DockedLeft:
							// A new docked area opens at the size previewed during the drag.
							newDragPane = this.DockManager.DockPane(this.dragPane, DockedSide.Left, this.dropInfo.PaneIndex, this.dropRect.Size);
							break;
						case DockedLocation.DockedRight:
							newDragPane = this.DockManager.DockPane(this.dragPane, DockedSide.Right, this.dropInfo.PaneIndex, this.dropRect.Size);
							break;
						case DockedLocation.DockedBottom:
							newDragPane = this.DockManager.DockPane(this.dragPane, DockedSide.Bottom, this.dropInfo.PaneIndex, this.dropRect.Size);
							break;
                        case DockedLocation.DockedTop:
                            newDragPane = this.DockManager.DockPane(this.dragPane, DockedSide.Top, this.dropInfo.PaneIndex, this.dropRect.Size);
                            break;
					}

					break;

				#endregion //NewDockArea

				#region NewGroup
				case DockChangeType.NewGroup:
					
					// NewGroup builds a container, moves the drag pane into it, then moves the
					// sibling in, so the two end up side by side in the requested style.
					DockableGroupPane newPane = null;
					bool dockPaneIsFilled = false;
					Size dragSize = Size.Empty;

					if (this.dragPane is DockAreaPane)
						dragSize = ((DockAreaPane)this.dragPane).Panes[0].DisplaySize;


					if (this.dropInfo.NewParent != null)
					{
						// Dock To Subgroup of an existing DockableGroup:
						// Create a new dockable group based on the operation,
						// and insert it into the parent
						// Then re-run the operation
						//
						newPane = new DockableGroupPane();
						newPane.ChildPaneStyle = this.dropInfo.PaneStyle;

						// When the sibling and the drag pane share a parent of exactly two panes,
						// both are leaving that parent for the new group, so the group takes the
						// parent's full display size; otherwise it takes the sibling's size.
						if (this.dropInfo.NewSibling.Parent == this.dragPane.Parent &&
							this.dropInfo.NewParent.Panes.Count == 2)
						{
							newPane.Size = this.dropInfo.NewParent.DisplaySize;
						}
						else
						{
							newPane.Size = this.dropInfo.NewSibling.Size;
						}


						int index = this.dropInfo.NewParent.Panes.IndexOf(this.dropInfo.NewSibling);

                        // Sizing happens before the new group is inserted, against the sibling's
                        // current parent.
                        this.SetDragPaneSize(this.dropInfo.NewSibling.Parent);

						// The new group takes the sibling's slot; the sibling is moved into it
						// further down.
						this.dropInfo.NewParent.Panes.Insert(newPane, index);
					}
					else
					{
						// Dock between an existing pane and the Shell:
						// Create a new DockAreaPane of the correct 
						// docking orientation, insert it into the DM,
						// then run the operation

						DockAreaPane dockAreaNew = new DockAreaPane(this.dropInfo.DockLocation);
						dockAreaNew.ChildPaneStyle = this.dropInfo.PaneStyle;
						dockAreaNew.Size = this.dropInfo.NewSibling.Size;

						// make the dragpane the same size of where its going to be docked
						dragPane.Size = dropRect.Size;

						int dockAreaIndex;

						// Next to an existing dock area, the new area is inserted at that area's
						// index, ahead of it, and inherits its unfilled size and floating
						// location. A fill sibling makes the new area use that unfilled size and
						// sets dockPaneIsFilled. Otherwise the new area goes after all areas,
						// floating at the preview location.
						if(this.dropInfo.NewSibling is DockAreaPane)
						{
							dockAreaIndex = this.DockManager.DockAreas.IndexOf(this.dropInfo.NewSibling);
							DockAreaPane siblingPane = (DockAreaPane)this.dropInfo.NewSibling;
							// set the docked size based on sibling's docked size
							dockAreaNew.UnfilledSize = siblingPane.UnfilledSize;

							if(siblingPane.IsFillPane)
							{
								dockAreaNew.Size = dockAreaNew.UnfilledSize;
								// set flag to restore the fill on the sibling
								dockPaneIsFilled = true;
							}

							dockAreaNew.FloatingLocation = siblingPane.FloatingLocation;
						}
						else
						{
							dockAreaIndex = this.DockManager.DockAreas.Count;
							dockAreaNew.FloatingLocation = this.dropRect.Location;
						}

						// insert it into the collection
						this.DockManager.DockAreas.Insert(dockAreaNew, dockAreaIndex);
						newPane = dockAreaNew;

					}

					#region Calculate dragPaneIsTabbed

					dragPaneIsTabbed = this.dropInfo.PaneStyle == ChildPaneStyle.TabGroup || this.dropInfo.PaneStyle == ChildPaneStyle.SlidingGroup;
					
					#endregion //Calculate dragPaneIsTabbed

					// The drag pane always goes in first, at index 0.
					newDragPane = this.DockManager.RepositionPane(this.DragPane, newPane, 0, dragPaneIsTabbed, true, false);

					if (!dragSize.IsEmpty)
						this.DragPane.Size = dragSize;

					// The sibling is moved as a tab only when the drag pane is tabbed and
					// the sibling is a group holding a single pane.
					bool siblingPaneIsTabbed = false;

					if (dragPaneIsTabbed)
					{
						DockableGroupPane dropInfoSibGp = this.dropInfo.NewSibling as DockableGroupPane;
						if (dropInfoSibGp != null && dropInfoSibGp.Panes.Count == 1)
							siblingPaneIsTabbed = true;
					}

					// PaneIndex 1 (after the sibling) puts the sibling at index 0, ahead of the
					// drag pane. PaneIndex 0 (before the sibling) appends the sibling after the
					// drag pane.
					int siblingIndex = this.dropInfo.PaneIndex != 0 ? 0 : newPane.Panes.Count;

					// The group returned for the sibling is used below for fill sizing and for
					// moving the sibling's key.
					DockableGroupPane newDockAreaSibling = this.DockManager.RepositionPane(this.dropInfo.NewSibling, newPane, siblingIndex, siblingPaneIsTabbed, false, true);

					// Beside a fill area with a split, the sibling's group gives up the preview
					// extent. Example: new area 600 wide, preview 200 wide, VerticalSplit, so the
					// sibling gets 400 by the old height.
					if (!dragPaneIsTabbed && dockPaneIsFilled)
					{
						Size oldDockAreaSize = newPane.Size;
						Size newDockAreaSize;

						if (this.dropInfo.PaneStyle == ChildPaneStyle.VerticalSplit)
							newDockAreaSize = new Size(oldDockAreaSize.Width - this.dropRect.Width, oldDockAreaSize.Height);
						else
							newDockAreaSize = new Size(oldDockAreaSize.Width, oldDockAreaSize.Height - this.dropRect.Height);

						newDockAreaSibling.Size = newDockAreaSize;
					}

					// When the sibling was a group and the move returned a different group, the
					// sibling's Key moves to that group. It is cleared on the old group first, so
					// the two never hold it at the same time.
					if ( this.dropInfo.NewSibling is DockableGroupPane &&
						newDockAreaSibling != this.dropInfo.NewSibling)
					{
						DockablePaneBase siblingPane = this.dropInfo.NewSibling;
							
						string savedKey = siblingPane.Key;
						siblingPane.Key = null;
						newDockAreaSibling.Key = savedKey;
					}

					// Pane control elements of the container that now holds the new group are
					// verified once the panes are in place.
					this.DockManager.VerifyPaneControlElements( newPane.DockAreaPane.Container, true );

					break;

				#endregion //NewGroup

				#region FloatingWindowReposition
				case DockChangeType.FloatingWindowReposition:
					// Moving a floating window only changes its location to the preview's top-left
					// corner.
					dragPane.DockAreaPane.FloatingLocation = this.dropRect.Location;

					break;

				#endregion //FloatingWindowReposition

				#region SiblingPaneReposition
				case DockChangeType.SiblingPaneReposition:

					this.DockManager.RepositionPane(this.DragPane, this.dropInfo.NewParent, this.dropInfo.PaneIndex, false, true);
					break;

				#endregion //SiblingPaneReposition

				#region DisplayAsMdiChildren
				case DockChangeType.DisplayAsMdiChildren:
					// The drag pane must allow MDI display, and each control pane inside it is
					// checked again on its own in MakeControlPanesMdiChildren.
					if (this.DragPane.SettingsResolved.CanDisplayAsMdiChild == DefaultableBoolean.True)
						this.MakeControlPanesMdiChildren(this.dragPane);
					break;

				#endregion //DisplayAsMdiChildren
			}
			#endregion //Run the operation

			#region Raise event

			// For a dragged dock area, the pane returned by the operation is reported when there
			// is one; in every other case the original drag pane is reported.
			DockablePaneBase rPane = this.dragPane as DockAreaPane != null && newDragPane != null ? newDragPane : this.dragPane;
			PaneEventArgs args = new PaneEventArgs( rPane );
						
			this.DockManager.FireEvent( DockManagerEventIds.AfterDockChange, args );
			#endregion //Raise event

			#region Resume Layout
            this.dockManager.ResumeLayout();
			#endregion //Resume Layout
		}

		#endregion //ProcessDrop

		#region GetRect

        /// <summary>
        /// Computes the screen rectangle previewing the recorded drop, chosen by change type, with
        /// pt as the mouse in screen coordinates. Along the way it sets tabLocation for tab drops
        /// and can mark a NewSiblingPane drop invalid. Cases it does not size return
        /// Rectangle.Empty.
        /// </summary>
        private Rectangle GetRect(DropInfo dropInfo, Point pt)
		{
            DockChangeType type = dropInfo.DockType;

            switch (type)
			{
				#region NewSiblingPane

                case DockChangeType.NewSiblingPane:
                    DockableGroupPane parent = this.dropInfo.NewParent;
					UIElement parentElement = parent.Element;

					if( parentElement == null )
					{
						this.dropInfo.IsValidLocation = false;
					}
					else
					{
						// Joining a tab group previews the whole group; tabLocation is copied from
						// the group only when the group holds a single pane.
						if (this.dropInfo.PaneStyle == ChildPaneStyle.TabGroup)
						{
							if (parent.Panes.Count == 1)
								this.tabLocation = parent.GroupSettingsResolved.TabLocation;

							return parentElement.Control.RectangleToScreen(parentElement.Rect);
						}
						// if its not a tab style. Do a hittesting of the paneControlAreaUIElement.

						parentElement = parentElement.GetDescendant(typeof(PaneControlAreaUIElement));

						Rectangle parentRect = parentElement.Control.RectangleToScreen(parentElement.Rect);

						// Get the index of the pane to insert this at
                        int insertIndex = Math.Max(0, Math.Min(parent.Panes.Count, this.dropInfo.PaneIndex));
						Rectangle rect = parentRect;

						switch(this.dropInfo.PaneStyle)
						{
							case ChildPaneStyle.VerticalSplit:
							case ChildPaneStyle.HorizontalSplit:

								// Total size of the visible panes
								Size size = Size.Empty;

								// Setting a bool for direction for easier logic
								bool orientationIsVertical = this.dropInfo.PaneStyle == ChildPaneStyle.VerticalSplit;

								// Initializing the size of the containing area
								Size boundsSize = parentRect.Size;

								// Width of the splitter bars between the panes
								int width = this.DockManager.SplitterBarWidthResolved;

								// Calculate the total size of panes so we can use it for proportions
								foreach( DockablePaneBase pane in parent.Panes )
								{
									// size sums the visible panes' extents in Size units, while
									// boundsSize loses one splitter width for each visible pane.
									if (pane.IsVisible)
									{
										if (orientationIsVertical)
										{
											size.Width += pane.Size.Width;
											boundsSize.Width -= width;
										}
										else
										{
											size.Height += pane.Size.Height;
											boundsSize.Height -= width;
										}
									}
								}

								// Set up the rect at the "front edge"
								for (int i=0; i<insertIndex; i++)
								{
									// Each visible pane before the insert point moves the rect by
									// its proportional share of the space left after the drag
									// pane's extent, plus one splitter. Example: parent 600 wide,
									// two visible panes each 300 by Size, splitter 4, so
									// boundsSize is 592. The drag width 200 is under half (296).
									// With insertIndex 1 the share is 300/600*(592-200) = 196, so
									// the offset is 200.
									DockablePaneBase siblingPane = parent.Panes[i];
									if (siblingPane.IsVisible)
									{
										if (orientationIsVertical)
										{
											int halfWidth = boundsSize.Width / 2;
											int minWidth = Math.Min(this.dragPane.DisplaySize.Width, halfWidth);	// if our width is smaller than half, use our width
											// Decimal division keeps the fraction until the final
											// cast, and Math.Max keeps the divisor at least 1 when
											// the total is zero.
											int calcWidth =  (int) ((decimal) siblingPane.Size.Width / Math.Max(size.Width, 1) * (boundsSize.Width - minWidth)); // otherwise calculate proportionately (keep from div by 0)
											rect.Offset(calcWidth + width, 0);
										}
										else
										{
											int halfHeight = boundsSize.Height / 2;
											int minHeight = Math.Min(this.dragPane.DisplaySize.Height, halfHeight);	// if our height is smaller than half, use our height
											int calcHeight =  (int) ((decimal) siblingPane.Size.Height / Math.Max(size.Height, 1) * (boundsSize.Height - minHeight)); // otherwise calculate proportionately
											rect.Offset(0, calcHeight + width);
										}
									}
								}

								// set the height and from that, the "front edge" of the rect
								rect.Size = boundsSize;

								// Calculate the size
								if (orientationIsVertical)
								{
                                    // set the width to the min of the fixed width or half the size of the bounds
                                    rect.Width = Math.Min(this.DragPane.DisplaySize.Width, boundsSize.Width / 2);
                                }
								else
								{
                                    // set the height to the min of the fixed height or half the size of the bounds
                                    rect.Height = Math.Min(this.DragPane.DisplaySize.Height, boundsSize.Height/ 2);
                                }

								// Intersect the new rect with the original rect. This is in case the orientation 
								// container is bigger than our actual delineating rect
								rect.Intersect(parentRect);

								// In a right-to-left host, the preview is mirrored within the
								// parent area.
								if (this.DockManager.IsHostRightToLeft)
									UIElementDrawParams.MirrorRect(parentRect, ref rect, false);

								return rect;

							case ChildPaneStyle.TabGroup:
								break;

							case ChildPaneStyle.SlidingGroup:
                                // In a sliding group the preview's space is the parent minus every
                                // visible pane's button, placed after the buttons of the panes
                                // before the insert point.
                                bool isVertical = (parent.GroupSettingsResolved.SlidingGroupOrientation == DefaultableOrientation.Vertical);
                                
                                Size size2 = parentRect.Size;
                                for (int i = 0; i < parent.Panes.Count; i++)
                                {
                                    DockablePaneBase siblingPane2 = parent.Panes[i];
                                    if (siblingPane2.IsVisible)
                                    {
                                        if (isVertical)
                                            size2.Width -= siblingPane2.Metrics.SlidingGroupSize.Width;
                                        else
                                            size2.Height -= siblingPane2.Metrics.SlidingGroupSize.Height;
                                    }
                                }
                                rect.Size = size2;

                                for (int i = 0; i < insertIndex; i++)
                                {
                                    DockablePaneBase siblingPane2 = parent.Panes[i];
                                    if (siblingPane2.IsVisible)
                                    {
                                        if (isVertical)
                                            rect.Offset(siblingPane2.Metrics.SlidingGroupSize.Width, 0);
                                        else
                                            rect.Offset(0, siblingPane2.Metrics.SlidingGroupSize.Height);
                                    }
                                }
                                rect.Intersect(parentRect);
                                return rect;
						}
					}
					// Reached when the drop was just marked invalid or the style matched no case,
					// so the method returns Rectangle.Empty.
					break;

				#endregion //NewSiblingPane


				#region NewDockArea

				case DockChangeType.NewDockArea:
				{
					if (this.dropInfo.DockState == DockedState.Floating)
						return this.GetFloatRect(pt, true);

					Rectangle allArea = this.DockManager.InnerDockedControlsBounds;
					// The dock manager's containing rectangle is in client coordinates and is
					// converted to screen coordinates here.
					Rectangle rectMainContainer = DockManager.ContainingRect(100 - (this.dropInfo.PaneIndex - 1));

					rectMainContainer = this.DockManager.RectangleToScreen(rectMainContainer);

					Size size;

                    // A pane without a parent, or one in a split, previews at its own display
                    // size; a member of a tab or sliding group previews at its group's size.
                    if ( this.dragPane.Parent == null )
					{
						size = this.dragPane.DisplaySize;
					}
					else
					{
						switch (this.dragPane.PaneStyle)
						{
							case ChildPaneStyle.VerticalSplit: 
							case ChildPaneStyle.HorizontalSplit:
								size = this.dragPane.DisplaySize;
								break;
							default:
                                size = this.dragPane.Parent.DisplaySize;
                                break;
						}
					}

					Rectangle returnRect = new Rectangle(Point.Empty, size);

					switch (this.dropInfo.DockLocation)
					{
						case DockedLocation.DockedBottom:
						case DockedLocation.DockedTop:
							{
                                // Top and bottom previews span the container width and are capped
                                // at half the inner docked height. For example, an inner height of
                                // 500 caps a pane 300 high at 250.
                                returnRect.Height = Math.Min(allArea.Height / 2, returnRect.Height);
                                returnRect.Width = rectMainContainer.Width;
							HAlign horizAlignment = HAlign.Left;
							VAlign vertAlignment = dropInfo.DockLocation == DockedLocation.DockedBottom ? VAlign.Bottom : VAlign.Top;

							DrawUtility.AdjustHAlign(horizAlignment, ref returnRect, rectMainContainer);
							DrawUtility.AdjustVAlign(vertAlignment, ref returnRect, rectMainContainer);
							break;
							}
						case DockedLocation.DockedLeft:
						case DockedLocation.DockedRight:
						default:
							{
							// Left, right and any other location span the container height with
							// the width capped at half. DockedRight aligns to the right, and
							// right-to-left layout swaps the side.
							returnRect.Width = Math.Min(allArea.Width/2, returnRect.Width);
							returnRect.Height = rectMainContainer.Height;
							HAlign horizAlignment = HAlign.Left;
                            if (this.dropInfo.DockLocation == DockedLocation.DockedRight)
                                horizAlignment = HAlign.Right;
							else
                                horizAlignment = HAlign.Left;

							if (this.dragPane.Manager.IsHostRightToLeftLayoutResolved)
								horizAlignment = Utilities.ReverseHAlign(horizAlignment);
							
							VAlign vertAlignment = VAlign.Top;

							DrawUtility.AdjustHAlign(horizAlignment, ref returnRect, rectMainContainer);
							DrawUtility.AdjustVAlign(vertAlignment, ref returnRect, rectMainContainer);
							break;
							}
					}

                    return returnRect;
				}

				#endregion //NewDockArea

				#region NewGroup

				case DockChangeType.NewGroup:
				{
					DockablePaneBase foundPane = this.dropInfo.NewSibling;

					UIElement element = foundPane.Element;

					if (element == null)
						return Rectangle.Empty;
					else
					{
						// The sibling's bounds, converted to screen coordinates, are the space the
						// preview is cut from.
						Rectangle returnRect = element.Rect;
						returnRect =  element.Control.RectangleToScreen(returnRect);

						Size size;

						switch (this.dropInfo.PaneStyle)
						{
							case ChildPaneStyle.VerticalSplit: 
							{
								Rectangle splitRect = returnRect;
								size = this.dragPane.DisplaySize;
                                // The preview is the side of the sibling where the pane will go,
                                // no wider than the drag pane or half the sibling. PaneIndex 0
                                // means before, so left, or right in right-to-left layout.
                                splitRect.Width = Math.Min(size.Width, returnRect.Width / 2);
                                HAlign horizAlignment = dropInfo.PaneIndex == 0 ? HAlign.Left : HAlign.Right;
								if (DockManager.IsHostRightToLeftLayoutResolved)
									horizAlignment = Utilities.ReverseHAlign(horizAlignment);
								DrawUtility.AdjustHAlign(horizAlignment, ref splitRect, returnRect);
								returnRect = splitRect;
								break;
							}

							case ChildPaneStyle.HorizontalSplit:
							{
								Rectangle splitRect = returnRect;
								size = this.dragPane.DisplaySize;
								// Same rule vertically: top for before, bottom for after, with no
								// mirroring.
								splitRect.Height = Math.Min(size.Height, returnRect.Height/2);
								VAlign vertAlignment = dropInfo.PaneIndex == 0? VAlign.Top : VAlign.Bottom;
								DrawUtility.AdjustVAlign(vertAlignment, ref splitRect, returnRect);
								returnRect = splitRect;
								break;
							}

							// Tab drops preview the whole sibling. tabLocation comes from the
							// sibling when it is a group, then from a parent holding only one
							// pane, and is Bottom otherwise.
							case ChildPaneStyle.TabGroup:
							
                                // If they dock in a tabGroupPane this assign the tabLocation
								if ((foundPane is DockableGroupPane))
									this.tabLocation = ((DockableGroupPane)foundPane).GroupSettingsResolved.TabLocation;
                                else if (dropInfo.NewParent != null &&
                                         dropInfo.NewParent.Panes.Count == 1)
								    this.tabLocation = dropInfo.NewParent.GroupSettingsResolved.TabLocation;
								else
								    this.tabLocation = Location.Bottom;
								break;

							case ChildPaneStyle.SlidingGroup:
								break;
						}

						return returnRect;	
					}
				}

				#endregion //NewGroup

				#region FloatingWindowReposition

				case DockChangeType.FloatingWindowReposition:
					// A floating window move previews at the window's own size, ignoring a group's
					// FloatingSize.
					return this.GetFloatRect(pt, false);

				#endregion //FloatingWindowReposition

				#region SiblingPaneReposition

                // Reordering within a group previews the whole group for tabs. For splits and
                // sliding groups it starts from the drag pane's current size at the parent's
                // content origin.
                case DockChangeType.SiblingPaneReposition:
                    DockableGroupPane _parent = this.dropInfo.NewParent;
                    UIElement _parentElement = _parent.Element;
                    
                    if( this.dropInfo.PaneStyle == ChildPaneStyle.TabGroup )
					{
                        return _parentElement.Control.RectangleToScreen(_parentElement.Rect);
					}
					// if its not a tab style. Do a hittesting of the paneControlAreaUIElement.
					
					_parentElement = _parentElement.GetDescendant( typeof(PaneControlAreaUIElement) );
					Rectangle _parentRect = _parentElement.Control.RectangleToScreen(_parentElement.Rect);


					// Get the size of the dragpane as its found by the Screen (Control)
                    UIElement paneElement = this.dragPane.Element;

					Rectangle sizeRect = paneElement.Control.RectangleToScreen(paneElement.Rect);

					// Set the size rect exact location to our parent rect
					sizeRect.Location = _parentRect.Location;

					int splitterBarWidth = this.DockManager.SplitterBarWidthResolved;

                    switch(this.dropInfo.PaneStyle)
					{
						case ChildPaneStyle.VerticalSplit:
						{
							// Add up the widths of the visible panes before the insert position
							// and the splitter bars between them
							int lenDrag = 0;

							// The preview steps over siblings other than the drag pane until
							// PaneIndex of them are passed. Example: PaneIndex 2, panes [A, drag,
							// B, C], A width 100, B width 150, splitter 4. A adds 104, the drag
							// pane is skipped, B adds 154, for a total of 258, then the loop
							// stops.
							for (int i= 0; i < _parent.Panes.Count; i++)
							{
								if (lenDrag >= this.dropInfo.PaneIndex)
									break;

                                DockablePaneBase _siblingPane = _parent.Panes[i];
								if (_siblingPane != this.dragPane)
								{
									lenDrag++;
									sizeRect.Offset(_siblingPane.DisplaySize.Width + splitterBarWidth,0);
								}
							}
                            sizeRect.Intersect(_parentRect);
                            return sizeRect;
						}

						case ChildPaneStyle.HorizontalSplit:
						{
							int lenDrag = 0;

							for (int i=0; i<_parent.Panes.Count;i++)
							{
								if(lenDrag >= this.dropInfo.PaneIndex)
									break;

                                DockablePaneBase siblingPane = _parent.Panes[i];
								if (siblingPane != this.dragPane)
								{
									lenDrag++;
									sizeRect.Offset(0, siblingPane.DisplaySize.Height + splitterBarWidth);
								}
							}
                            sizeRect.Intersect(_parentRect);
                            return sizeRect;
						}

						case ChildPaneStyle.TabGroup:
                            break;

						case ChildPaneStyle.SlidingGroup:
						{
							int lenDrag = 0;
							// The sliding button orientation of the drag pane decides whether
							// siblings are stepped over by width or by height.
							bool isVerticalGroup = this.dragPane.HasVerticalSlidingGroupButton;

							for (int i=0; i<_parent.Panes.Count;i++)
							{
								if(lenDrag >= this.dropInfo.PaneIndex)
									break;

								DockablePaneBase siblingPane = _parent.Panes[i];
								if (siblingPane != this.dragPane)
								{
									lenDrag++;
									if (isVerticalGroup)
										sizeRect.Offset(siblingPane.DisplaySize.Width, 0);
									else
										sizeRect.Offset(0, siblingPane.DisplaySize.Height);
								}
							}
							// Unlike the split cases, the sliding preview is not clipped to the
							// parent.
							return sizeRect;

						}
					}
					break;


				#endregion //SiblingPaneReposition

			}

			return Rectangle.Empty;
		}

		#endregion //GetRect

		#region GetKnownDropElement

		/// <summary>
		/// Walks from element up through its ancestors and returns the first one this class can
		/// handle, or null. Tab items and tab buttons are returned at once, even when they belong
		/// to the drag pane, so tabs can be reordered. Other known types are skipped when their
		/// pane is paneToIgnore or, when that is a group, is contained in it. This keeps a pane
		/// from being dropped onto itself or its own children.
		/// </summary>
		private UIElement GetKnownDropElement(UIElement element, DockablePaneBase paneToIgnore)
		{
			// Cycle down the parents of element until we find a known class
			// Don't allow the pane to try to dock onto itself - make sure
			// if the pane is found it's not the paneToIgnore

			UIElement elementToReturn = element;
			DockableGroupPane groupPaneToIgnore = paneToIgnore as DockableGroupPane;

			while (null != elementToReturn)
			{
				// Tab items are returned as they are.
				//
				if ( elementToReturn is Infragistics.Win.UltraWinTabs.TabItemUIElement ||
					elementToReturn is Infragistics.Win.UltraWinTabs.TabItemButtonUIElement )
				{
					return elementToReturn;
				}

				if (null != elementToReturn as Infragistics.Win.UltraWinTabs.TabRowUIElement ||
					null != elementToReturn as Infragistics.Win.UltraWinTabs.TabGroupUIElement ||
					null != elementToReturn as WindowDockingAreaSplitterUIElement ||
					null != elementToReturn as PaneCaptionUIElement ||
					null != elementToReturn as PaneSlidingGroupUIElement ||
					null != elementToReturn as PaneSplitterUIElement ||
					null != elementToReturn as PaneUIElement )
				{
					DockablePaneBase pane = elementToReturn.GetContext(typeof(DockablePaneBase),true) as DockablePaneBase;

					// check that we don't attempt to dock the pane over itself or over any pane in a group being docked from
					if (pane != null && paneToIgnore != pane)
					{
						if (null == groupPaneToIgnore || (! groupPaneToIgnore.Contains(pane, true)) )
							return elementToReturn;
					}
				}

				elementToReturn = elementToReturn.Parent;
			}

			// fell out of the loop at the top, so return null
			return null;
		}

		#endregion GetKnownDropElement

		#region DockedLocationFromPoint

        /// <summary>
        /// Decides which edge of rect pt is near. Each delta is how far pt lies outside that edge
        /// (negative when inside), and an edge qualifies when its delta is within [minDelta,
        /// maxDelta]. Between opposite edges the smaller delta is kept. When a horizontal and a
        /// vertical edge both remain, the smaller absolute delta wins, with ties going to top or
        /// bottom. A lone top or bottom match needs pt.X within the horizontal span, and a lone
        /// left or right match needs pt.Y within the vertical span. If nothing remains, the result
        /// is Floating.
        /// </summary>
        private static DockedLocation DockedLocationFromPoint(Rectangle rect, Point pt, int minDelta, int maxDelta)
		{
            // Distance of the point beyond each edge of the rect
			int deltaLeft = rect.Left - pt.X;
			int deltaTop = rect.Top - pt.Y;
			int deltaBottom = pt.Y - rect.Bottom;
			int deltaRight = pt.X - rect.Right;

			bool dockLeft = (deltaLeft <= maxDelta && deltaLeft >= minDelta);
			bool dockRight = (deltaRight <= maxDelta && deltaRight >= minDelta);
			bool dockTop = (deltaTop <= maxDelta && deltaTop >= minDelta);
			bool dockBottom = (deltaBottom <= maxDelta && deltaBottom >= minDelta);
			
			// Check for both deltas valid area
			if (dockLeft && dockRight)
			{
				if (deltaLeft < deltaRight)
					dockRight = false;
				else
					dockLeft = false;
			}

			if (dockTop && dockBottom)
			{
				if (deltaTop < deltaBottom)
					dockBottom = false;
				else
					dockTop = false;
			}


			// When both a horizontal and a vertical edge qualify, keep the closer one
            if (dockTop || dockBottom)
                if (dockLeft || dockRight)
                {
                    int dy = dockTop ? deltaTop : deltaBottom;
                    int dx = dockLeft ? deltaLeft : deltaRight;

                    bool widthLineIsClosest = (Math.Abs(dx) < Math.Abs(dy));

                    if (widthLineIsClosest)
                    {
                        dockTop = false;
                        dockBottom = false;
                    }
                    else
                    {
                        dockLeft = false;
                        dockRight = false;
                    }
                }
                else
                {
                    if ((pt.X < rect.Left) || (pt.X > rect.Right))
                    {
                        dockTop = false;
                        dockBottom = false;
                    }
                }
            else if (dockLeft || dockRight)
            {
                if ((pt.Y < rect.Top) || (pt.Y > rect.Bottom))
                {
                    dockLeft = false;
                    dockRight = false;
                }
            }

			// After the pruning above, at most one flag is still set.
			if (dockLeft)
				return DockedLocation.DockedLeft;
			if (dockRight)
				return DockedLocation.DockedRight;
			if (dockTop)
				return DockedLocation.DockedTop;
			if (dockBottom)
				return DockedLocation.DockedBottom;

			return DockedLocation.Floating;
		}

		#endregion //DockedLocationFromPoint

		#region LocationFromPoint
        /// <summary>
        /// Used when no element is under the cursor. Inside the unpinned tab area, the inner dock
        /// area bounds are tested with [-11, 0], meaning within 11 pixels inside an edge, and the
        /// new area goes after all existing ones. Outside it, the unpinned area is tested with [0,
        /// 24], meaning up to 24 pixels outside an edge, and the new area gets index 0. Both
        /// results pass through the right-to-left adjustment.
        /// </summary>
        private DockedLocation LocationFromPoint(Point pt, out int dockAreaIndex)
		{
			Rectangle unpinnedArea = this.dockManager.InnerUnpinnedTabAreaBounds;
			unpinnedArea = this.dockManager.RectangleToScreen(unpinnedArea);

			// Check if we hit within the unpinned tab area. If so, then the
			// dock is valid at that point, and needs to be inserted after
			// any existing dockareas, and we have to use the relationship
			// between the point and the unpinnedarea
			if (unpinnedArea.Contains(pt))
			{
                dockAreaIndex = this.DockManager.DockAreas.Count;
				Rectangle visRect = this.DockManager.InnerDockAreaBounds;
				visRect = this.DockManager.RectangleToScreen(visRect);
				
                DockedLocation dockLocationResult = DockedLocationFromPoint(visRect, pt, -11, 0);
                
                dockLocationResult = this.AdjustLocationForRightToLeft(dockLocationResult);

                return dockLocationResult;
			}
			else
			{
				// if the hit isnt within the unpinned tab area
                // then find out against what area of the dockmgr 
				// the drag is trying to dock.
                DockedLocation retDockLocation = DockedLocationFromPoint(unpinnedArea, pt, 0, 24);

                retDockLocation = this.AdjustLocationForRightToLeft(retDockLocation);
				
				// The index of the new dockarea that will be created is 0
                dockAreaIndex = 0;

				return retDockLocation;
			}
		}
		#endregion LocationFromPoint

		#region ElementFromPoint

		/// <summary>
		/// Finds the pane element under pt through PaneLocator, handing it the drag pane and, when
		/// a dock area is dragged, that area's container as the ignoredArea. Auto-hide controls and
		/// unpinned tab areas are excluded. Every call in this class passes false, so control panes
		/// are included.
		/// </summary>
		private UIElement ElementFromPoint(Point pt, bool ignoreControlPane)
		{
			// if we are checking whether we could float this pane, then we need to
			// make sure we don't "hit" our own floating window
			WindowDockingArea ignoredArea = null;

			if (this.dragPane is DockAreaPane)
			{
				ignoredArea = ((DockAreaPane)this.dragPane).Container;
			}

			bool canFloat = this.dragPane.SettingsResolved.AllowFloating == DefaultableBoolean.True;

			PaneLocator locator = new PaneLocator( this.DockManager );
			locator.IncludeControlPanes = !ignoreControlPane;
			locator.IncludeAutoHideControl = false;
			locator.IncludeUnpinnedTabAreas = false;
			locator.FindPaneElement(pt, ignoredArea, this.dragPane);

			return locator.Element;
		}

		#endregion ElementFromPoint

		#region GetFloatRect

		/// <summary>
		/// Private Util for when a pane is floating
		/// </summary>
		/// <returns></returns>
		private Rectangle GetFloatRect(Point pt, bool useGroupFloatingSize)
		{
			// A pane with a floating parent uses that parent's size, and a sliding-group member
			// uses its group's size. A group pane uses its FloatingSize when useGroupFloatingSize
			// is set and the size is non-empty. Everything else uses its own display size.
			DockablePaneBase pane = this.dragPane;

			Size floatSize;
			if (pane.ParentFloating != null)
				floatSize = pane.ParentFloating.DisplaySize;
			else if (pane.Parent != null && pane.PaneStyle == ChildPaneStyle.SlidingGroup)
				floatSize = pane.Parent.DisplaySize;
			else
			{
				if (useGroupFloatingSize && pane is DockableGroupPane)
				{
					Size groupFloatingSize = pane.FloatingSize;
					floatSize = (!groupFloatingSize.IsEmpty) ? pane.FloatingSize : pane.DisplaySize;
				}
				else
					floatSize = pane.DisplaySize;
			}

			// The preview is placed at pt and then pulled back by the constructor's fractions; for
			// example, offsetY 0.1 with height 400 moves it 40 pixels up.
			Rectangle float_rect =  new Rectangle(pt, floatSize);

            // offset = size * x/y offsets
            float_rect.Offset(-(int)(offsetX * (decimal)floatSize.Width), -(int)(offsetY * (decimal)floatSize.Height));

			return float_rect;
		}

		#endregion GetFloatRect

        #region DockingIndicatorManager

        /// <summary>
        /// Reached through the dock manager's drag manager on every access, never cached.
        /// </summary>
        private DockingIndicatorManager DockingIndicatorManager
        {
            get { return this.DragManager.DockingIndicatorManager; }
        }
        #endregion //DockingIndicatorManager

        #region DragManager

        private DragManager DragManager
        {
            get { return dockManager.DragManager; }
        }
        #endregion //DragManager

        #region MakeControlPanesMdiChildren

        /// <summary>
        /// Recursively makes control panes inside dockablePane into MDI children, walking each
        /// group's panes from last to first. Panes whose resolved CanDisplayAsMdiChild is not True
        /// are left as they are.
        /// </summary>
        private void MakeControlPanesMdiChildren(DockablePaneBase dockablePane)
        {
            if (dockablePane is DockableGroupPane)
            {
                DockableGroupPane groupPane = (DockableGroupPane)dockablePane;

                // Make all the child panes MdiChildren.
                //
                for (int i = groupPane.Panes.Count - 1; i > -1; i--)
                    this.MakeControlPanesMdiChildren(groupPane.Panes[i]);
            }
            else if (dockablePane is DockableControlPane)
            {
                DockableControlPane controlPane = (DockableControlPane)dockablePane;

                if (controlPane.SettingsResolved.CanDisplayAsMdiChild == DefaultableBoolean.True)
                    controlPane.IsMdiChild = true;
            }
        }
        #endregion //MakeControlPanesMdiChildren

        #region ResetDragPane

        /// <summary>
        /// Replaces only the drag pane. The dock manager from the constructor stays, and dropInfo
        /// keeps the last result until the next HitTest.
        /// </summary>
        internal void ResetDragPane(DockablePaneBase newDragPane)
        {
            this.dragPane = newDragPane;
        }
        #endregion //ResetDragPane

        #region SetDragPaneSize

        /// <summary>
        /// For split styles only, sets the Size of the drag pane, or of the single child of a
        /// dragged one-pane dock area, so its share matches dropRect once inserted. The parent's
        /// display extent minus one splitter per visible pane is the space available. The largest
        /// visible pane is the reference for turning display pixels into Size units.
        /// </summary>
        private void SetDragPaneSize(DockableGroupPane newParent)
        {
            if (!(this.dropInfo.PaneStyle == ChildPaneStyle.VerticalSplit ||
                this.dropInfo.PaneStyle == ChildPaneStyle.HorizontalSplit))
            {
                return;
            }

            bool orientationIsVertical = this.dropInfo.PaneStyle == ChildPaneStyle.VerticalSplit;

            Size boundsSize = newParent.DisplaySize;

            int width = this.DockManager.SplitterBarWidthResolved;

            int maxExtent = 0;
            // Panes[0] remains the reference when no visible pane has a Size extent above zero.
            DockablePaneBase paneMaxExtent = newParent.Panes[0];


            foreach (DockablePaneBase pane in newParent.Panes)
            {
                if (pane.IsVisible)
                {
                    if (orientationIsVertical)
                    {
                        boundsSize.Width -= width;
                        if (maxExtent < pane.Size.Width)
                        {
                            maxExtent = pane.Size.Width;
                            paneMaxExtent = pane;
                        }
                    }
                    else
                    {
                        boundsSize.Height -= width;
                        if (maxExtent < pane.Size.Height)
                        {
                            maxExtent = pane.Size.Height;
                            paneMaxExtent = pane;
                        }
                    }
                }
            }
            DockablePaneBase paneToSetSize = this.dragPane;

            DockAreaPane dragareapane = this.dragPane as DockAreaPane;
            if (dragareapane != null && dragareapane.Panes.Count == 1)
                paneToSetSize = dragareapane.Panes[0];

            int extent;

            if (orientationIsVertical)
            {
                extent =
                    GetDragPaneExtent(boundsSize.Width,
                    this.dropRect.Width,
                    paneMaxExtent.DisplaySize.Width,
                    paneMaxExtent.Size.Width);

                paneToSetSize.Size = new Size(extent, paneToSetSize.Size.Height);
            }
            else
            {
                extent =
                    GetDragPaneExtent(boundsSize.Height,
                    this.dropRect.Height,
                    paneMaxExtent.DisplaySize.Height,
                    paneMaxExtent.Size.Height);

                paneToSetSize.Size = new Size(paneToSetSize.Size.Width, extent);
            }
        }

        /// <summary>
        /// Converts a display extent for the drag pane into Size units, in proportion to a sibling.
        /// The drag extent is first capped at half the parent. labdaExtent is the sibling's display
        /// share of the space left over, and the drag extent is scaled by the sibling's Size
        /// against it. Example: parent 600, preview 200, sibling display 400 and Size 100 give
        /// ratio 0.667, labdaExtent 266, and a result of 200*100/266 = 75. A labdaExtent that is
        /// not positive returns the display extent unchanged.
        /// </summary>
        private static int GetDragPaneExtent(int parentDisplayExtent,
            int dragPaneDisplayExtent,
            int siblingPaneDisplayExtent,
            int siblingPaneExtent)
        {
            int halfParentDisplayExtent = parentDisplayExtent / 2;
            dragPaneDisplayExtent = Math.Min(dragPaneDisplayExtent, halfParentDisplayExtent);

            double ratio = (double)siblingPaneDisplayExtent / (double)parentDisplayExtent;
            int labdaExtent = (int)(ratio * (parentDisplayExtent - dragPaneDisplayExtent));

            int proportionalDragPaneExtent = labdaExtent > 0 ? dragPaneDisplayExtent * siblingPaneExtent / labdaExtent : dragPaneDisplayExtent;
            return proportionalDragPaneExtent;
        }
        #endregion //SetDragPaneSize

        #region Right To Left

        #region AdjustLocationForRightToLeft

        /// <summary>
        /// Lets the dock manager mirror a side for right-to-left layout; without a manager the
        /// location is returned unchanged.
        /// </summary>
        private DockedLocation AdjustLocationForRightToLeft(DockedLocation location)
        {
            UltraDockManager mgr = this.dockManager;
            if (mgr != null)
                return mgr.AdjustLocationForRightToLeftLayout(location);

            return location;
        }
        #endregion //AdjustLocationForRightToLeft	
    
        #region AdjustLocationForRightToLeftLayout
        /// <summary>
        /// Same delegation as AdjustLocationForRightToLeft, with the null check written first, so
        /// the two give the same result.
        /// </summary>
        private DockedLocation AdjustLocationForRightToLeftLayout(DockedLocation location)
        {
            UltraDockManager mgr = this.dockManager;

            if (null == mgr)
                return location;

            return mgr.AdjustLocationForRightToLeftLayout(location);
        }
        #endregion //AdjustLocationForRightToLeftLayout
    
        #endregion //Right To Left
    }

}
