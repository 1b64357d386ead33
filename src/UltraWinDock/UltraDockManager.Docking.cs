/*
 * Handles docking for the dock manager and keeps the pane layout tidy afterwards. Docking a pane
 * builds an automatically generated dock area, moves the pane or a group's children into it, and
 * then calls RemoveUnreferencedDockAreas. That cleanup repeats RemoveUnreferencedGroupPanes until
 * a pass removes nothing, then drops any dock area that no pane still refers to. The rest of the
 * code resolves caption button colours by caption style, picks and applies the fill dock area, and
 * switches panes in and out of MDI child mode. It also keeps a nesting count for host layout
 * suspension and refreshes the designer overlay and the host's owned forms.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Configuration;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.EmbeddableEditors;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinDock
{
    #region UltraDockManager

    /// <summary>
    /// A control that provides dynamic layout capabilities of dockable windows. Dockable windows have the ability to dock and auto-hide on the dock area of a parent form. 
    /// </summary>
	public partial class UltraDockManager : UltraComponentControlManagerBase,
		Infragistics.Shared.IUltraLicensedComponent,
		System.ComponentModel.ISupportInitialize, 
		System.Runtime.Serialization.ISerializable, 
		System.Runtime.Serialization.IDeserializationCallback, 
		IImageListProvider, 
		IPersistComponentSettings
	{
		#region Internal Methods

		/// <summary>
		/// Wraps the pane in a new generated dock area on the given side and inserts that area at
		/// index in DockAreas. For a group, the area copies the group's settings and takes each of
		/// its children. For a single pane, the area copies settings from the pane's parent, if
		/// there is one, and the pane is moved in at index. StoreCurrentIndexes runs before any
		/// move so the old position is recorded. IsInView events stay suspended for the whole
		/// change and are resumed in finally, even when an exception is thrown.
		/// </summary>
		internal DockAreaPane DockPane(DockablePaneBase pane, DockedSide side, int index, Size size)
		{
			DockAreaPane dockedPane = null;

			DockableGroupPane groupPane = pane as DockableGroupPane;

			DockedLocation location = DockAreaPane.DockedSideToDockedLocation(side);

			pane.StoreCurrentIndexes();

			this.SuspendIsInViewEvents();

			try
			{
				if (groupPane != null)
				{
					dockedPane = new DockAreaPane(location, this);
					dockedPane.InitializeFrom(pane, PropertyCategories.All);
					dockedPane.AutomaticallyGenerated = true;

					dockedPane.Size = size;
					// Children are taken from last to first and each is inserted at position 0, so
					// the original order is kept. For children A, B, C, C goes in first, then B
					// ahead of it, then A, which gives A, B, C. Walking backwards also keeps the
					// remaining indexes valid as MovePanes takes children out of the group.
					for (int i = groupPane.Panes.Count - 1; i >= 0; i--)
					{
						DockablePaneBase pane2 = groupPane.Panes[i];
						MovePanes(pane2, (DockableGroupPane)dockedPane, 0, false);
					}
				}
				else
				{
					dockedPane = new DockAreaPane(location, this);
					dockedPane.AutomaticallyGenerated = true;

					if (pane.Parent != null)
						dockedPane.InitializeFrom(pane.Parent, PropertyCategories.All);

					dockedPane.Size = size;
					MovePanes(pane, (DockableGroupPane)dockedPane, index, false);
				}

				// Cleanup runs only after the new area is in DockAreas, so the group or area the
				// pane left, which may now be empty, can be collapsed or dropped.
				this.DockAreas.Insert(dockedPane, index);

				this.RemoveUnreferencedDockAreas();

				UIElement paneElement = ((IUltraControlElement)dockedPane.Container).MainUIElement;

				return dockedPane;
			}
			finally
			{
				this.ResumeIsInViewEvents(true);
			}
		}

		/// <summary>
		/// Returns null without changing anything when the pane is closed or unpinned. With
		/// toggleState, TogglePanes first tries to send the pane back to its other position. A new
		/// dock area, appended at the end of DockAreas, is built only when no toggle happens, or
		/// when a toggled group still holds control panes with no docked parent. If the toggle
		/// alone placed everything, the result is null.
		/// </summary>
		internal DockAreaPane DockPane(DockablePaneBase pane, bool toggleState, DockedSide side, Size size)
		{
			if (pane.Closed || pane.IsUnpinned)
				return null;

			pane.StoreCurrentIndexes();

			DockableGroupPane groupPane = pane as DockableGroupPane;

			// A group with no control pane anywhere beneath it cannot be docked. It throws before
			// any pane is moved.
			if (groupPane != null && groupPane.HasChildControlPane(true) == false)
			{
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_47"));
			}

			if (toggleState)
			{
				// Toggling is turned into plain docking when there is nowhere to go back to: the
				// group has no control pane with a docked parent, or the control pane's
				// ParentDocked is null.
				if (groupPane != null && groupPane.HasControlPaneWithDockedParent == false)
					toggleState = false;
				else if (pane is DockableControlPane && pane.ParentDocked == null)
					toggleState = false;
			}

			DockAreaPane dockedPane = null;

			this.SuspendIsInViewEvents();

			try
			{
				if (toggleState)
					this.TogglePanes(pane, false);

				if (toggleState == false || (groupPane != null && groupPane.HasControlPaneWithoutDockedParent))
				{
					DockedLocation location = DockAreaPane.DockedSideToDockedLocation(side);

					if (groupPane != null)
					{
						dockedPane = new DockAreaPane(location, this);
						dockedPane.InitializeFrom(pane, PropertyCategories.All);
						dockedPane.AutomaticallyGenerated = true;

						for (int i = groupPane.Panes.Count - 1; i >= 0; i--)
						{
							DockablePaneBase pane2 = groupPane.Panes[i];
							MovePanes(pane2, (DockableGroupPane)dockedPane, 0, false);
						}
					}
					else
					{

						dockedPane = new DockAreaPane(location, this);
						dockedPane.AutomaticallyGenerated = true;

						if (pane.Parent != null)
							dockedPane.InitializeFrom(pane.Parent, PropertyCategories.All);

						MovePanes(pane, (DockableGroupPane)dockedPane, 0, false);
					}

					dockedPane.Size = size;
					this.DockAreas.Add(dockedPane);

					// Passing true creates UI elements for the new area's container even if it has
					// none yet.
					this.VerifyPaneControlElements((Control)dockedPane.Container, true);
				}

				this.RemoveUnreferencedDockAreas();

				return dockedPane;
			}
			finally
			{
				this.ResumeIsInViewEvents(true);
			}
		}

		/// <summary>
		/// Makes one pass over a snapshot of all panes and collapses or removes group panes that no
		/// longer carry their weight. Each removed group first has its children and its control
		/// pane references passed to the parent. Returns true when any group was removed, so the
		/// caller repeats until a pass changes nothing. It returns false at once while unhooking,
		/// while layout is suspended, while loading from a stream, or during disposal in the
		/// designer.
		/// </summary>
		private bool RemoveUnreferencedGroupPanes()
		{
			// Don't want to remove unreferenced group panes
			// while the control is being unhooked (i.e. disposed).
			if (this.IsUnhooking)
				return false;

			// Don't do anything if layout is suspended.
			if (this.IsLayoutSuspended)
				return false;

			// Don't do anything while loading from a stream, or while being disposed in the designer.
			if((this.IsDesignMode && this.IsDisposing) || this.isLoadingFromStream)
				return false;

			// This gets incremented by the ProcessIsDirty method (and at other places), but since ControlPanes is indirectly updated
			// by this function, we'll increment it ourselves so that there's no caching of an invalid ControlPanes list. 
            this.IncrementPanesCollectionVersion();

			this.UpdatePanesCollection();

			// ResumeLayout at the end runs only when this SuspendLayout call returned false.
			bool layoutSuspended = this.SuspendLayout();

			bool groupPaneRemoved = false;

			// Works on a copied array because groups are removed from their parents during the
			// loop.
			DictionaryEntry[] array = new DictionaryEntry[this.panesCollection.Count];
			this.panesCollection.CopyTo(array, 0);
			foreach(DictionaryEntry entry in array)
			{
				DockableGroupPane groupPane = entry.Value as DockableGroupPane;

				if (groupPane == null || groupPane.Disposed)
					continue;

				bool isDockAreaPane = groupPane is DockAreaPane;

				DockableGroupPane parentPane = groupPane.Parent;

				// A group that is not a dock area and has no parent has nothing to merge into, so
				// it is left alone.
				if (parentPane == null && isDockAreaPane == false)
					continue;

				// Counts control panes whose docked or floating parent is this group. These
				// references must be redirected before the group can go.
				int controlPanesParentedCount = 0;

				foreach(DockableControlPane cp in this.ControlPanes)
				{
					if (cp.ParentDocked == groupPane || cp.ParentFloating == groupPane)
						controlPanesParentedCount++;
				}

				// A group referenced by two or more control panes is kept when it is a dock area,
				// or when its child style differs from its parent's. Merging such a group would
				// change how those panes are laid out.
				if (controlPanesParentedCount >= 2 && (isDockAreaPane || groupPane.ChildPaneStyle != groupPane.Parent.ChildPaneStyle))
					continue;

				if (isDockAreaPane == false)
				{
					// if the group is empty, remove it
					//
					if (groupPane.Panes.Count == 1 && controlPanesParentedCount == 1 && groupPane.Panes[0] is DockableControlPane)
					{
						// When a group does not have a key, it is not serialized and therefore might not load back to the layout.
						// When this group was created, it was never added to this manager's root, therefore, if it does not have a key,
						// we will never get it back. We only want to remove these kinds of groups when they are empty.
						if ( String.IsNullOrEmpty( groupPane.Key ) )
						{
							int groupIndex = groupPane.Parent.Panes.IndexOf(groupPane);
							this.MovePanes(groupPane.Panes[0], parentPane, groupIndex, false, true);
							groupPane.Parent.Panes.Remove(groupPane);

							this.FixUnpinnedAreasForRemovedGroup(groupPane);
							groupPaneRemoved = true;
						}
					}
					// copy the active pane from this group to its parent, and then remove the group
					//
					else if (groupPane.Panes.Count == 0 && controlPanesParentedCount == 1)
					{
						DockedState groupDockedState = groupPane.DockedState;

						foreach(DockableControlPane cp in this.ControlPanes)
						{
							// Exclude non doc-area parented panes, because we only really want
							// to deal with those parented in dock areas.
							//
							if (null == cp.DockAreaPane || groupDockedState == cp.DockedState)
								continue;

							if (groupDockedState == DockedState.Docked)
							{
								if (cp.ParentDocked == groupPane)
									cp.SetParentDocked(parentPane);
							}
							else
							{
								if (cp.ParentFloating == groupPane)
									cp.SetParentFloating(parentPane);
							}
						}

						groupPane.Parent.Panes.Remove(groupPane);

						this.FixUnpinnedAreasForRemovedGroup(groupPane);
						groupPaneRemoved = true;
					}
					// remove an empty group with no controls parented to it
					//
					else if (groupPane.Panes.Count == 0 && controlPanesParentedCount == 0)
					{
						groupPane.Parent.Panes.Remove(groupPane);

						this.FixUnpinnedAreasForRemovedGroup(groupPane);
						groupPaneRemoved = true;
					}
						// combine two consequential panes if they are in the same mode
					else if (groupPane.ChildPaneStyle == groupPane.Parent.ChildPaneStyle
						// If the group has settings, it was probably modified by the user and shouldn't be removed.
						&& groupPane.Settings.ShouldSerialize() == false
						&& groupPane.ChildPaneStyle != ChildPaneStyle.TabGroup
						&& groupPane.ChildPaneStyle != ChildPaneStyle.SlidingGroup
						)
					{
						int index = parentPane.Panes.IndexOf(groupPane);

						// Suspend the layout of the parent so that we don't have to recalculate evertime we move a child pane.
						parentPane.SuspendPaneLayout();

						for (int i = groupPane.Panes.Count - 1; i >= 0; i--)
						{
							DockablePaneBase pane = groupPane.Panes[i]; 
							pane.IsPromotingToParentGroup = true;
							this.MovePanes(pane, parentPane, index, false, true);
							pane.IsPromotingToParentGroup = false;
						}

						// Resume the layout of the parent.
						//
						parentPane.ResumePaneLayout();

						// After the flatten, control panes whose state differs from the group's
						// may still point at the removed group. Those references are moved to the
						// parent. The group's state is read after its children have gone.
						bool wasDockedBeforeMove = groupPane.DockedState == DockedState.Docked;

						foreach(DockableControlPane cp in this.ControlPanes)
						{
							// Exclude non doc-area parented panes, because we only really want
							// to deal with those parented in dock areas.
							//
							if (null == cp.DockAreaPane )
								continue;

							bool isDockedAfterMove = cp.DockedState == DockedState.Docked;
							if ( !wasDockedBeforeMove &&		 isDockedAfterMove && cp.ParentFloating == groupPane)
								cp.SetParentFloating(parentPane);
							else if ( wasDockedBeforeMove &&	!isDockedAfterMove && cp.ParentDocked == groupPane )
								cp.SetParentDocked(parentPane);
						}

						parentPane.Panes.Remove(groupPane);

						// Each removal is passed on to the unpinned tab areas so they stop
						// tracking the removed group.
						this.FixUnpinnedAreasForRemovedGroup(groupPane);
						groupPaneRemoved = true;
					}

				}
				else if (isDockAreaPane 
					&& controlPanesParentedCount == 0
					&& groupPane.Panes.Count == 1 
					&& groupPane.Panes[0] is DockableGroupPane ) 
				{
					DockableGroupPane child = (DockableGroupPane)groupPane.Panes[0];

					// The size is saved before InitializeFrom and applied again, so the dock area
					// keeps its current size.
					Size oldSize = groupPane.Size;
					groupPane.InitializeFrom(child, PropertyCategories.All);
					groupPane.SuspendPaneLayout();
					groupPane.Size = oldSize;
					for (int i = child.Panes.Count - 1; i >= 0; i--)
					{
						DockablePaneBase pane = child.Panes[i];
						pane.IsPromotingToParentGroup = true;
						MovePanes(pane, groupPane, 0, false, true);
						pane.IsPromotingToParentGroup = false;
					}

					if (child.ParentFloating != null)
						groupPane.SetParentFloating(child.ParentFloating);

					groupPane.ResumePaneLayout();

					// Same redirection as in the flatten case: references in the opposite state
					// that point at the removed child now point at the dock area.
					bool wasDockedBeforeMove = groupPane.DockedState == DockedState.Docked;

					foreach(DockableControlPane cp in this.ControlPanes)
					{
						// Exclude non doc-area parented panes, because we only really want
						// to deal with those parented in dock areas.
						//
						if (null == cp.DockAreaPane )
							continue;


						bool isDockedAfterMove = cp.DockedState == DockedState.Docked;
						if ( !wasDockedBeforeMove &&		isDockedAfterMove && cp.ParentFloating == child)
						{	
							cp.SetParentFloating(groupPane);
						}
						else if ( wasDockedBeforeMove && !isDockedAfterMove && cp.ParentDocked == child )
						{
							cp.SetParentDocked(groupPane);
						}
					}

					groupPane.Panes.Remove(child);

					this.FixUnpinnedAreasForRemovedGroup(child);
					groupPaneRemoved = true;
				}
			}

			if ( false == layoutSuspended )
				this.ResumeLayout();

			return groupPaneRemoved;
		}

		/// <summary>
		/// True only while RemoveUnreferencedDockAreas is running.
		/// </summary>
		internal bool IsRemovingUnreferencedDockAreas
		{
			get { return this.isRemovingUnreferencedDockAreas; }
		}

		/// <summary>
		/// Acts as a guard. A call made while a cleanup is already running returns at once, and the
		/// flag is cleared in finally even if the helper throws.
		/// </summary>
		internal void RemoveUnreferencedDockAreas()
		{
			if ( true == this.isRemovingUnreferencedDockAreas )
				return;

			try
			{
				this.isRemovingUnreferencedDockAreas = true;
				this.RemoveUnreferencedDockAreasHelper();
			}
			finally
			{
				this.isRemovingUnreferencedDockAreas = false;
			}
		}

		/// <summary>
		/// First collapses group panes, skipped while disposing. Then it walks DockAreas from last
		/// to first and removes each area that no pane refers to. Walking backwards keeps the
		/// indexes valid as areas are removed.
		/// </summary>
		private void RemoveUnreferencedDockAreasHelper()
		{
			// Don't do anything if the component is being unhooked.
			if ( this.IsUnhooking )
				return;

			// Don't do anything if layout is suspended.
			if ( this.IsLayoutSuspended )
				return;

			// Don't do anyhting if we are in the designer and being disposed.
			if ( this.IsDesignMode && this.IsDisposing )
				return;

			// Attempt to remove any unreferenced group panes only if the component
			// is not being disposed.
			if ( ! this.IsDisposing )
			{
				// Repeats because removing one group can make its parent eligible on the next
				// pass.
				while ( this.RemoveUnreferencedGroupPanes() )
				{
				}
			}

			// This gets incremented by the ProcessIsDirty method (and at other places), but since ControlPanes is indirectly updated
			// by this function, we'll increment it ourselves so that there's no caching of an invalid ControlPanes list. 
            this.IncrementPanesCollectionVersion();

            DoesPaneMeetCriteria dockAreaReferencedFilter = new DoesPaneMeetCriteria(DoesDockAreaHaveControlPaneReferenced);

			for ( int i = this.DockAreas.Count - 1; i >= 0; i-- )
			{
				DockAreaPane dockArea = this.DockAreas[i];

				DockablePaneBase referencedPane = null;

				// A dock area with no Manager gets no search, so referencedPane stays null and the
				// area is removed.
				if (dockArea.Manager != null)
				{
					referencedPane = this.FindPaneWithCriteria(dockArea, dockAreaReferencedFilter);
				}    

				// if no pane in the dock area is referenced by any parent, remove the dockArea
				//
				if (referencedPane == null)
				{
					this.DockAreas.Remove(dockArea);
				}
			}
		}

		/// <summary>
		/// Predicate for FindPaneWithCriteria. A pane counts as a reference when its docked or
		/// floating parent is the dock area, either by object or by InternalId. It also counts when
		/// that parent belongs to the dock area.
		/// </summary>
		private bool DoesDockAreaHaveControlPaneReferenced(DockablePaneBase pane, object dockArea)
		{
			// Dock area panes themselves do not count as references.
			if (pane is DockAreaPane)
				return false;

			DockAreaPane dockAreaPane = (DockAreaPane)dockArea;

			if (pane.ParentDocked == dockAreaPane ||
				pane.ParentDockedId == dockAreaPane.InternalId ||
				pane.ParentFloating == dockAreaPane ||
				pane.ParentFloatingId == dockAreaPane.InternalId ||
				// When a pane has a parent, its parent is actually what is referenced OR its child pane dock area.
				((pane.ParentDocked != null && pane.ParentDocked.DockAreaPane == dockAreaPane) ||
				(pane.ParentFloating != null && pane.ParentFloating.DockAreaPane == dockAreaPane)))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Offers the removed group to each unpinned tab area in turn. It stops at the first area
		/// that reports it handled the group, so at most one area processes it. Null entries are
		/// skipped.
		/// </summary>
		private void FixUnpinnedAreasForRemovedGroup(DockableGroupPane oldGroup)
		{
			UnpinnedTabArea[] areas = this.UnpinnedTabAreas;
			foreach (UnpinnedTabArea area in areas)
			{
				if (area != null)
				{
					if (area.ProcessRemovedGroupPane(oldGroup))
					{
						return;
					}
				}
			}
		}

		#endregion Internal Methods

		#region Internal

		/// <summary>
		/// Run after a drag so every floating window still shows its title bar.
		/// </summary>
		internal void AfterDragChange()
		{
			// go through the floating windows and ensure the title bar is visible
			//			
			foreach(FloatingWindowContainer container in this.FloatingWindows)
				container.EnsureCaptionIsVisible();
		}


        /// <summary>
        /// Fills only the requested properties not already set on appearance, and clears each flag
        /// it fills so later stages do not fill it again. BackColor is the system Control colour
        /// for the VC6 and Windows styles, a VisualStudio2008 table colour chosen by button state
        /// and active pane, or Transparent for other styles. ForeColor and BorderColor3DBase are
        /// filled only for VC6 and Windows, and BorderColor only for VisualStudio2008. Any flag
        /// left set stays for other resolvers.
        /// </summary>
        internal void ResolveCaptionButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, DockablePaneBase pane, UIElementButtonState state )
        {
            CaptionStyle style = this.CaptionStyleResolved;
            bool is2005 = (style == CaptionStyle.VC6);
            bool isXp = style == CaptionStyle.Windows;
            bool isVs2008 = style == CaptionStyle.VisualStudio2008;
            bool activePane = pane.IsActive;

            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false && (requestedProps & AppearancePropFlags.BackColor) != 0)
            {
                if (is2005 || isXp)
                {
                    appearance.BackColor = System.Drawing.SystemColors.Control;
                }
                else if (isVs2008)
                {
                    switch (state)
                    {
                        // Normal and Hot share one colour, which depends on whether the pane is
                        // active. Active, the pressed state, has one colour. Any other state is
                        // Transparent.
                        case UIElementButtonState.Normal:
                        case UIElementButtonState.Hot:
                            if (activePane)
                                appearance.BackColor = VisualStudio2008ColorTable.Colors.DockManagerActiveCaptionButtonActive;
                            else
                                appearance.BackColor = VisualStudio2008ColorTable.Colors.DockManagerCaptionButtonActive;
                            break;
                        case UIElementButtonState.Active:
                            appearance.BackColor = VisualStudio2008ColorTable.Colors.DockManagerActiveCaptionButtonPressed;
                            break;
                        default:
                            appearance.BackColor = System.Drawing.Color.Transparent;
                            break;
                    }
                }
                else
                    appearance.BackColor = System.Drawing.Color.Transparent;

                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) == false && (requestedProps & AppearancePropFlags.ForeColor) != 0)
            {
                if (is2005 || isXp)
                {
                    appearance.ForeColor = System.Drawing.SystemColors.ControlText;
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }
            }

            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) == false && (requestedProps & AppearancePropFlags.BorderColor3DBase) != 0)
            {
                if (is2005 || isXp)
                {
                    // Copies BackColor, so this must follow the BackColor step. Unless it was
                    // already set, BackColor has just become the system Control colour.
                    appearance.BorderColor3DBase = appearance.BackColor;
                    requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
                }
            }
            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) == false && (requestedProps & AppearancePropFlags.BorderColor) != 0)
            {
                if (isVs2008)
                {
                    switch (state)
                    {
                        case UIElementButtonState.Normal:
                        case UIElementButtonState.Hot:
                            if (activePane)
                                appearance.BorderColor = VisualStudio2008ColorTable.Colors.DockManagerActiveCaptionButtonActiveBorder;
                            else
                                appearance.BorderColor = VisualStudio2008ColorTable.Colors.DockManagerCaptionButtonActiveBorder;
                            break;
                        case UIElementButtonState.Active:
                            appearance.BorderColor = VisualStudio2008ColorTable.Colors.DockManagerActiveCaptionButtonPressedBorder;
                            break;
                        default:
                            appearance.BorderColor = System.Drawing.Color.Transparent;
                            break;
                    }
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
            }
        }

        /// <summary>
        /// False for null. Under the VC6 style, only a caption that acts as a floating window's
        /// title draws image and text. Every other style draws them.
        /// </summary>
        internal bool DrawCaptionImageAndText(DockablePaneBase pane)
        {
            if (pane == null)
                return false;

            CaptionStyle style = this.CaptionStyleResolved;
            if (style == CaptionStyle.VC6)
            {
                return this.IsFloatingDockAreaCaption(pane);
            }

            return true;
        }

        /// <summary>
        /// True for a dock area that is itself floating. It is also true for the pane whose caption
        /// serves as a floating window's title: the owning area floats, does not show its own
        /// caption, and the pane is its first visible pane or its first visible pane with a
        /// caption.
        /// </summary>
        internal bool IsFloatingDockAreaCaption(DockablePaneBase pane)
        {
            if (pane is DockAreaPane && pane.DockAreaPane.DockedState == DockedState.Floating)
                    return true;

            DockAreaPane owningPane = pane.DockAreaPane;

            if (owningPane == null)
                return false;

            if (owningPane.DockedState == DockedState.Docked)
                return false;

            // If the dock area shows its own caption, that caption is the window title, so no
            // child pane counts.
            if (owningPane.SettingsResolved.ShowCaption == DefaultableBoolean.True)
                return false;

            if (owningPane.FirstVisiblePane == pane
                || this.IsFirstVisiblePaneWithCaption(owningPane, pane))
            {
                return true;
            }

            return false;
        }
		
		/// <summary>
		/// Depth-first search in which the first visible pane showing a caption decides the answer,
		/// true only if it is pane. In a tab group only the selected tab is looked at. Example:
		/// children [hidden X, visible Y with no caption holding Z with a caption, W]. Y is
		/// searched and Z is found. If the search inside a child finds nothing, the walk goes on to
		/// the next sibling.
		/// </summary>
		private bool IsFirstVisiblePaneWithCaption(DockableGroupPane group, DockablePaneBase pane)
        {
			bool isTabbedGroup = group.ChildPaneStyle == ChildPaneStyle.TabGroup;

			DockablePaneBaseEnumerator en = group.Panes.GetEnumerator();
			while (en.MoveNext())
			{
				DockablePaneBase desktopChild = en.Current;

				// We only need to check the children of the pane if it is visible.
				if (desktopChild.IsVisible == false)
					continue;

				// If the pane is a tabbed group, its not visible children need to be skipped
				if (isTabbedGroup && desktopChild != group.SelectedTabPane)
					continue;

				if (desktopChild.SettingsResolved.ShowCaption == DefaultableBoolean.True)
					return desktopChild == pane;

				// Panes can now have other panes as children, so we need to call this recursively if the child is a group.
				if (desktopChild is DockableGroupPane && this.IsFirstVisiblePaneWithCaption((DockableGroupPane)desktopChild, pane))
					return true;
            }

            return false;
        }
        #endregion Internal

        /// <summary>
        /// Returns a one-entry map that turns the transparent key colour into Transparent, or null
        /// when there is no key colour. ImageTransparentColor is used unless an ImageList exists
        /// with a non-Transparent colour and appearanceImage is non-null but not an Image object.
        /// In that case the ImageList's colour is used.
        /// </summary>
        internal System.Drawing.Imaging.ColorMap[] GetImageColorMapTable( object appearanceImage )
        {
            System.Drawing.Color colorMapColor = this.ImageTransparentColor;

            if (this.ImageList != null && this.ImageList.TransparentColor != System.Drawing.Color.Transparent  && appearanceImage != null && false == appearanceImage is System.Drawing.Image )
                colorMapColor = this.ImageList.TransparentColor;

            if ( colorMapColor == System.Drawing.Color.Transparent || colorMapColor == System.Drawing.Color.Empty )
                return null;

            System.Drawing.Imaging.ColorMap colorMap = new System.Drawing.Imaging.ColorMap();
            colorMap.NewColor = System.Drawing.Color.Transparent;
            colorMap.OldColor = colorMapColor;
            return new System.Drawing.Imaging.ColorMap[]{colorMap};


        }



        /// <summary>
        /// For an unpinned control pane, or any control pane while pinning or unpinning is in
        /// progress, whose dock area is docked, the tab info comes from the unpinned side. The
        /// group's TemporaryUnpinnedTabInfo is tried first. Otherwise the first unpinned area whose
        /// tab info for the group contains the pane is used. All other cases fall back to the
        /// parent's TabInfo, or null when there is no parent.
        /// </summary>
        internal TabManagerBase GetOwningTabInfo( DockablePaneBase pane )
		{
			if ( pane is DockableControlPane )
			{
				if ( pane.IsUnpinned || this.isPinning || this.isUnpinning )
				{
					DockAreaPane areaPane = ( pane as DockableControlPane ).DockAreaPane;

					if ( areaPane != null && areaPane.DockedState == DockedState.Docked )
					{
						DockableGroupPane group = pane.Parent;

						if ( group.TemporaryUnpinnedTabInfo != null )
							return group.TemporaryUnpinnedTabInfo;

						// See if any unpinned area is a parent of the pane's owning group.
						UnpinnedTabArea[] areas = this.UnpinnedTabAreas;

						foreach ( UnpinnedTabArea area in areas )
						{
							if ( area != null && area.TabGroups != null )
							{
								TabManagerBase info = area.TabGroups.TabInfoFromPane( group );

								if ( info != null && info.Tabs.Contains( pane ) )
									return info;
							}
						}
					}
				}
			}

			if ( pane.Parent != null )
				return pane.Parent.TabInfo;

			return null;
		}

		/// <summary>
		/// The return value always equals newState. Setting true docks a floating pane and sets it
		/// up as an MDI child, inside BeginUpdate and EndUpdate only if no update was already under
		/// way. Setting false puts the container back under the parent's containing control and
		/// removes and disposes the hosting MDI form. The previous isTogglingMdiChildState is
		/// restored in finally, so nested calls do not clear an outer toggle.
		/// </summary>
		internal bool ToggleMdiChildState( DockableControlPane pane, bool newState )
		{
			bool originalState = this.isTogglingMdiChildState;

			this.isTogglingMdiChildState = true;

			try
			{
				this.SuspendIsInViewEvents();

				if ( newState )
				{
					bool wasUpdating = this.IsUpdating;
					
					if ( false == wasUpdating )
						this.BeginUpdate();

					if ( pane.DockedState == DockedState.Floating )
						pane.Dock(true);

					this.SetupMdiChildPane( pane );

					if ( false == wasUpdating )
						this.EndUpdate();

					return true;
				}
				else
				{
					// restore the pane back to where it was
					Form paneForm = Utilities.GetParent(pane.Container) as MdiChildFormBase;

					this.ReparentControl( pane.Container, pane.Parent.ContainingControl );

					if ( pane.Container != null )
					{
						pane.Container.Dock = DockStyle.None;
						pane.Container.Visible = pane.IsVisible;
					}

					if ( paneForm != null )
					{
						this.MdiChildForms.Remove( paneForm );

						paneForm.Dispose();
					}

					return false;
				}
			}
			finally
			{
				this.isTogglingMdiChildState = originalState;

                // The IsInView state is checked again before the suspended events resume, so the
                // resumed events reflect the pane's new place.
                pane.VerifyIsInViewState();

				this.ResumeIsInViewEvents( false );
			}
		}

		/// <summary>
		/// Walks the tree recursively. MDI child control panes are set up again, other control
		/// panes have their UI element dirtied, and a group passes the call to each child.
		/// </summary>
		internal void UpdateControlPaneVisibility( DockablePaneBase pane )
		{
			if ( pane is DockableControlPane )
			{
				DockableControlPane dcp = (DockableControlPane)pane;

				if ( true == dcp.IsMdiChild )
                    SetupMdiChildPane(dcp);
				else
					dcp.DirtyUIElement();
			}
			else if ( pane is DockableGroupPane )
			{
				foreach ( DockablePaneBase childPane in ((DockableGroupPane)pane).Panes )
					this.UpdateControlPaneVisibility( childPane );
			}
		}

		/// <summary>
		/// A splitter is needed only for a docked dock area that is not the fill pane.
		/// </summary>
		internal bool IsSplitterBarRequired(DockAreaPane dockArea)
		{
			if (this.IsFillPane(dockArea))
				return false;

			return dockArea.DockedLocation != DockedLocation.Floating;
		}

		internal bool IsFillPane(DockAreaPane dockArea)
		{
			return (DockAreaPane)this.FillPane == dockArea;
		}

		/// <summary>
		/// Sets Dock on each created, non-floating dock area: Fill for the fill pane, and the style
		/// matching the docked location for the others. It does nothing while disposing, or under
		/// Cascade layout unless reset is true. Example: a left area 200 wide becomes fill, so
		/// UnfilledSize becomes 200 wide, except during InitializeComponent. When another area
		/// later becomes fill, this one returns to Left at 200 wide and UnfilledSize is reset. Pane
		/// controls are invalidated once at the end if any Dock value changed.
		/// </summary>
		internal void VerifyFillPane(bool reset)
		{
			// We don't want to do this during disposal.
			// This can blow something up on the way down.
			//
			if (this.IsDisposing)
				return;

			if (reset == false && this.LayoutStyle == DockAreaLayoutStyle.Cascade)
				return;

			DockAreaPane fillPane = this.FillPane;
			bool dommitInvalidate = false;

			for (int i = this.DockAreas.Count - 1; i >= 0; i--)
			{
				DockStyle style = DockStyle.Fill;

				DockAreaPane dockArea = this.DockAreas[i];

				if (dockArea.DockedState != DockedState.Floating)
				{
					// Make sure the control is not null, i.e. it has actually been created
					//
					if (dockArea.Container == null)
						continue;
					
					if ((dockArea == fillPane))
						style = DockStyle.Fill;
					else
						style = DockAreaPane.DockedLocationToDockStyle(dockArea.DockedLocation);

                    if (!dockArea.Container.IsDisposed && !dockArea.Container.Disposing)
					{
						if (dockArea.Container.Dock != style)
						{
							dommitInvalidate = true;

							if (style == DockStyle.Fill && this.InitializingComponent == false)
								dockArea.UnfilledSize = dockArea.Container.Size;
							
							dockArea.Container.Dock = style;

							if ( style != DockStyle.Fill )
							{
								dockArea.Container.Size = dockArea.UnfilledSize;
								dockArea.ResetUnfilledSize();
							}
						}
					}
				}
			}

			if ( dommitInvalidate )
				this.InvalidatePaneControls( true, false, false );
		}

		/// <summary>
		/// Null under Cascade, or when the host already has a filling control. Otherwise it is the
		/// last visible, non-floating area in DockAreas, because the scan runs from the end.
		/// </summary>
		internal DockAreaPane FillPane
		{
			get
			{
				if (this.LayoutStyle == DockAreaLayoutStyle.Cascade)
					return null;

				if (this.DoesHostControlHaveFilledControl)
					return null;

				for (int i = this.DockAreas.Count - 1; i >= 0; i--)
				{
					DockAreaPane dockArea = this.DockAreas[i];

					if (dockArea.DockedState != DockedState.Floating
						&& dockArea.IsVisible )
					{
						return dockArea;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// True for an MDI container form, or when any host child that is not a DockControlBase has
		/// Dock set to Fill.
		/// </summary>
		private bool DoesHostControlHaveFilledControl
		{
			get
			{
				if (this.HostControl == null)
					return false;

				if (this.HostControl is Form
					&& ((Form)this.HostControl).IsMdiContainer)
					return true;

				foreach (Control child in this.HostControl.Controls)
				{
					if (child is DockControlBase)
						continue;

					if (child.Dock == DockStyle.Fill)
						return true;
				}

				return false;
			}
		}

		internal void VerifyPaneControlElements(Control control)
		{
			this.VerifyPaneControlElements(control, false);
		}

		/// <summary>
		/// Acts only on a DockControlBase that is not disposed, is visible, and already has a
		/// control UI element, unless creation is forced. It sizes the main element to the client
		/// area, verifies its children, and then recurses into child controls. The recursion is
		/// never forced. Child controls that are not DockControlBase are ignored, along with
		/// anything under them.
		/// </summary>
		internal void VerifyPaneControlElements(Control control, bool forceControlElementCreation)
		{
			DockControlBase parent = control as DockControlBase;

			if (parent != null)
			{
				// Disposed controls have no children
				if (control.IsDisposed)
					return;

                if (!forceControlElementCreation && !parent.HasControlUIElement)
                    return;

                if (!control.Visible)
                    return;

				UIElement uiElement = ((IUltraControlElement)parent).MainUIElement;

				uiElement.Rect = control.ClientRectangle;

				uiElement.VerifyChildElements(true);

				foreach (Control c in control.Controls)
					this.VerifyPaneControlElements(c);
			}
		}

		/// <summary>
		/// Resynchronizes the auto-hide flyout only for the current flyout pane. It skips this
		/// during initializing, stream loading, layout suspension or disposal, or when there is no
		/// autoHideControl.
		/// </summary>
		internal void OnFlyoutSizeChanged( DockableControlPane pane )
		{
			if ( null == pane || pane != this.FlyoutPane )
				return;

			if ( this.IsInitializing || this.IsLoadingFromStream )
				return;

			if ( this.IsLayoutSuspended || this.IsDisposing )
				return;

			if ( null == this.autoHideControl )
				return;

			this.autoHideControl.ResynchronizeFlyoutSize();
		}

		/// <summary>
		/// Each call must be paired with a ResumeHostControlLayout. hostControlLayoutCount tracks
		/// the nesting and drives IsHostLayoutSuspended. With no host, nothing is counted.
		/// </summary>
		internal void SuspendHostControlLayout()
		{
			Control host = this.HostControl;

			if ( null != host )
			{
				this.hostControlLayoutCount++;
				host.SuspendLayout();
			}
		}

		
		internal void ResumeHostControlLayout()
		{
			this.ResumeHostControlLayout(DefaultableBoolean.Default);
		}

		
		internal void ResumeHostControlLayout( bool performLayout )
		{
			this.ResumeHostControlLayout( performLayout ? DefaultableBoolean.True : DefaultableBoolean.False );
		}

		/// <summary>
		/// Default calls the parameterless ResumeLayout. True and False pass an explicit
		/// performLayout to ResumeLayout.
		/// </summary>
		private void ResumeHostControlLayout(DefaultableBoolean performLayout)
		{
			Control host = this.HostControl;

			if ( null != host )
			{
				this.hostControlLayoutCount--;

				if ( performLayout == DefaultableBoolean.Default )
					host.ResumeLayout();
				else
					host.ResumeLayout( DefaultableBoolean.True == performLayout );
			}
		}


		internal bool IsHostLayoutSuspended
		{
			get { return this.hostControlLayoutCount > 0; }
		}

		/// <summary>
		/// Works only in design mode. It looks up the designer's ISelectionUIService by type name
		/// at run time and calls SyncSelection on it through reflection. A missing type, service or
		/// method, or any exception from the call, is silently ignored.
		/// </summary>
		internal void InvalidateOverlayControl()
		{
			if (!this.IsDesignMode)
				return;

			System.Type selectionUIServiceType = System.Type.GetType("System.Windows.Forms.Design.ISelectionUIService, System.Design");

			if (selectionUIServiceType == null)
				return;

			object selectionUIService = this.GetService(selectionUIServiceType);

			if (selectionUIService == null)
				return;

			// Use reflection so that a failure to sync the selection is ignored gracefully.
			try
			{
				System.Reflection.MethodInfo m = selectionUIServiceType.GetMethod("SyncSelection");

				if (m != null)
					m.Invoke(selectionUIService, new object[] {});
			}
			catch
			{
			}
		}

        
		/// <summary>
		/// Queues InvalidateOverlayControl with BeginInvoke on the host. It returns early while an
		/// invalidation recorded in delayedOverlayInvalidation has not completed. It queues only in
		/// design mode, with a created handle, and when neither the host nor the manager is being
		/// disposed.
		/// </summary>
		internal void DelayInvalidateOverlayControl()
		{
			// Ignore multiple invalidations while one is in progress.
			if (this.delayedOverlayInvalidation != null && this.delayedOverlayInvalidation.IsCompleted == false)
				return;

			// we can't use invoke in design mode, beginInvoke seems to work
			if (this.HostControl != null && this.HostControl.IsHandleCreated &&
				this.DesignMode && !this.HostControl.Disposing &&
				!this.HostControl.IsDisposed && !this.IsDisposing)
			{
                this.HostControl.BeginInvoke(new MethodInvoker(this.InvalidateOverlayControl));
			}
		}

		/// <summary>
		/// Refresh invalidates and repaints at once, for the host and for each live owned form of
		/// the hooked host form.
		/// </summary>
		internal void RefreshHostAndOwnedForms()
		{
			if (this.HostControl != null && this.HostControl.IsHandleCreated && !this.HostControl.IsDisposed)
			{
				this.HostControl.Refresh();
			}

			if (this.hookedHostControlForm != null && this.hookedHostControlForm.IsHandleCreated && !this.hookedHostControlForm.IsDisposed)
			{
				Form[] ownedForms = this.hookedHostControlForm.OwnedForms;

				foreach (Form form in ownedForms)
				{
					if (form != null && form.IsHandleCreated && !form.IsDisposed)
					{
						form.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Unlike Refresh, Update only paints regions already marked invalid, for the host and for
		/// each live owned form.
		/// </summary>
		internal void UpdateHostAndOwnedForms()
		{
			if (this.HostControl != null && this.HostControl.IsHandleCreated && !this.HostControl.IsDisposed)
			{
				this.HostControl.Update();
			}

			if (this.hookedHostControlForm != null && this.hookedHostControlForm.IsHandleCreated && !this.hookedHostControlForm.IsDisposed)
			{
				Form[] ownedForms = this.hookedHostControlForm.OwnedForms;

				foreach (Form form in ownedForms)
				{
					if (form != null && form.IsHandleCreated && !form.IsDisposed)
					{
						form.Update();
					}
				}
			}
		}
	
	}

	#endregion UltraDockManager
}
