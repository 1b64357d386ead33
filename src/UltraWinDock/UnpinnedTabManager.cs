/*
 * Supplies the tab strip behaviour for a group's unpinned panes: layout, style and compression
 * come from the dock manager's unpinned-tab settings, while orientation and text rotation come
 * from the edge the owning dock area is docked to. Appearance roles for the tab area, tab items
 * and close buttons are picked from the resolved orientation, so changing TabOrientation changes
 * the styling too. Hovering a tab runs AutoSelectTab, which follows the manager's
 * UnpinnedTabHoverAction (select, fly out, show a tooltip or nothing), and clicking always flies
 * the pane out. Mouse enter and leave are passed on to the manager's AutoHideControl, and several
 * members fall back to base values or fixed defaults when Manager is null.
 */
namespace Infragistics.Win.UltraWinDock
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.AppStyling.Definitions;
    using ColTabs = Infragistics.Win.UltraWinTabs;

    /// <summary>
    /// Object manages validation and delegation of unpinned tabbing operations.
    /// </summary>
    public class UnpinnedTabManager : TabManagerBase, ColTabs.ITabProvider
    {
        #region Constructor

        /// <summary>
        /// Constructor for the UnpinnedTabManager class. Takes the DockableGroupPane that owns this instance as its only parameter.
        /// </summary>
        /// <param name="group">The DockableGroupPane that owns the current instance.</param>
        internal UnpinnedTabManager(DockableGroupPane group)
            : base(group)
        {
        }

        #endregion //Constructor	

        #region ITabProvider Members

        #region AutoSelect

        /// <summary>
        /// When this is true, hovering a tab leads to AutoSelectTab; with no manager it stays true,
        /// otherwise only the None hover action turns it off.
        /// </summary>
        bool ColTabs.ITabProvider.AutoSelect
        {
            get
            {
                if (this.Manager == null)
                    return true;

                return this.Manager.UnpinnedTabHoverAction != UnpinnedTabHoverAction.None;
            }
        }

        #endregion //AutoSelect

        #region ResolveDefaultAppearance

        void ColTabs.ITabProvider.ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The resolution order of the component role decides whether the app-style item-area
            // role, chosen by orientation in GetRole, takes part at all; with neither before nor
            // after, only the transparent fallback below can apply.
            ResolutionOrderInfo order = ComponentRole.GetResolutionOrderInfo(this.ComponentRole);
            UIRole role = this.GetRole(ColTabs.TabManager.TabRole.ItemArea);
            if (order.UseStyleBefore || order.UseStyleAfter)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // If no earlier step set BackColor but the caller asked for it, it becomes Transparent
            // and the flag is cleared, which tells the caller BackColor is resolved so later steps
            // don't fill it in.
            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false &&
                (requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
            {
                appearance.BackColor = Color.Transparent;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }
        }

        #endregion //ResolveDefaultAppearance

        #region Style

        ColTabs.TabStyle ColTabs.ITabProvider.Style
        {
            get
            {
                // With no manager the tabs draw Flat; SpaceBeforeTabs and SpaceAfterTabs read this
                // same value.
                ColTabs.TabStyle style = ColTabs.TabStyle.Flat;

                if (this.Manager != null)
                    style = this.Manager.UnpinnedTabStyleResolved;

                return style;
            }
        }

        #endregion //Style

        #region TabLayoutStyle

        ColTabs.TabLayoutStyle ColTabs.ITabProvider.TabLayoutStyle
        {
            get
            {
                // Only an explicit false on CompressUnpinnedTabs gives auto-sized tabs; with no
                // manager the tabs stay compressed.
                if (this.Manager != null && this.Manager.CompressUnpinnedTabs == false)
                    return ColTabs.TabLayoutStyle.SingleRowAutoSize;

                return ColTabs.TabLayoutStyle.SingleRowCompressed;
            }
        }

        #endregion //TabLayoutStyle

        #region TabOrientation

        ColTabs.TabOrientation ColTabs.ITabProvider.TabOrientation
        {
            get
            {
                // Without a dock area the orientation is Default, which DefaultTabItemRole and
                // GetRole map to the horizontal top roles.
                DockAreaPane dockArea = this.Group.DockAreaPane;

                if (dockArea == null)
                    return ColTabs.TabOrientation.Default;

                // Side dock areas get the opposite side orientation: a left dock area yields
                // RightTop and a right one LeftBottom, while top and bottom keep their own edge.
                switch ( dockArea.DockedLocation )
                {
                    case DockedLocation.DockedBottom:
                        return ColTabs.TabOrientation.BottomLeft;
                    case DockedLocation.DockedLeft:
                        return ColTabs.TabOrientation.RightTop;
                    case DockedLocation.DockedRight:
                        return ColTabs.TabOrientation.LeftBottom;
                    case DockedLocation.DockedTop:
                    default:
                        return ColTabs.TabOrientation.TopLeft;
                }
            }
        }

        #endregion //TabOrientation

        #region VisibleTabsCount

        int ColTabs.ITabProvider.VisibleTabsCount
        {
            get
            {
                int visibleCount = 0;

                // The foreach casts every entry to DockablePaneBase; a pane counts only if it is
                // not closed and is visible.
                foreach (DockablePaneBase pane in this.Tabs)
                {
                    Debug.Assert(pane != null, "Invalid 'DockablePaneBase' entry in the Tabs collection of '" + this.Group + "'");

                    if (false == pane.Closed &&
                        pane.Visible)
                        visibleCount++;
                }

                return visibleCount;
            }
        }

        #endregion

        #region DefaultSelectedTabItem

        protected override Infragistics.Win.UltraWinTabs.ITabItem DefaultSelectedTabItem
        {
            get
            {
                // With no explicit selection, the first visible tab is treated as the selected
                // one.
                return this.FirstVisibleTabItem;
            }
        }

        #endregion

        #region TextOrientation

        ColTabs.TextOrientation ColTabs.ITabProvider.TextOrientation
        {
            get
            {
                DockAreaPane dockArea = this.Group.DockAreaPane;

                // Only a right-docked area turns the text a further 180 degrees, going with the
                // LeftBottom orientation it gets above; every other case, including no dock area,
                // keeps Default.
                if (dockArea == null || dockArea.DockedLocation != DockedLocation.DockedRight)
                    return ColTabs.TextOrientation.Default;

                return ColTabs.TextOrientation.DefaultPlus180;
            }
        }

        #endregion // TextOrientation

        #endregion //ITabProvider Members

        #region Base class overrides

        #region DefaultTabItemRole

        internal override StyleUtils.Role DefaultTabItemRole
        {
            get
            {
                // Example: a left dock area gives RightTop in TabOrientation, which falls in the
                // right-hand cases here and yields UnpinnedTabItemVertRight.
                switch (this.TabOrientationResolved)
                {
                    case ColTabs.TabOrientation.BottomLeft:
                    case ColTabs.TabOrientation.BottomRight:
                        return StyleUtils.Role.UnpinnedTabItemHorzBottom;
                    case ColTabs.TabOrientation.LeftBottom:
                    case ColTabs.TabOrientation.LeftTop:
                        return StyleUtils.Role.UnpinnedTabItemVertLeft;
                    case ColTabs.TabOrientation.RightBottom:
                    case ColTabs.TabOrientation.RightTop:
                        return StyleUtils.Role.UnpinnedTabItemVertRight;
                    case ColTabs.TabOrientation.TopLeft:
                    case ColTabs.TabOrientation.TopRight:
                    default:
                        return StyleUtils.Role.UnpinnedTabItemHorzTop;
                }
            }
        }

        #endregion //DefaultTabItemRole

        #region AdjustSelectedTabItemZOrder

        /// <summary>
        /// Returns a boolean indicating if the z-order of the selected tab item should be adjusted so it appears
        /// on Top of adjacent tab items.
        /// </summary>
        protected internal override bool AdjustSelectedTabItemZOrder
        {
            get
            {
                // Under the VisualStudio2008 window style the selected tab is not raised above its
                // neighbours, matching the zero overlap and zero height increase below.
                if (this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008)
                    return false;

                return base.AdjustSelectedTabItemZOrder;
            }
        }

        #endregion //AdjustSelectedTabItemZOrder

        #region SelectedTabOverlapAfter

        /// <summary>
        /// Returns the number of pixels the current tab will overlap the next.
        /// </summary>
        protected internal override int SelectedTabOverlapAfter
        {
            get
            {
                if (this.Manager == null)
                    return base.SelectedTabOverlapAfter;

                // No overlap under VisualStudio2008, so selected and unselected tabs sit edge to
                // edge.
                if (this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008)
                    return 0;

                return base.SelectedTabOverlapAfter;
            }
        }

        #endregion //SelectedTabOverlapAfter

        #region SelectedTabOverlapBefore

        /// <summary>
        /// Returns the number of pixels the current tab will overlap the one before it.
        /// </summary>
        protected internal override int SelectedTabOverlapBefore
        {
            get
            {
                if (this.Manager == null)
                    return base.SelectedTabOverlapBefore;

                if (this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008)
                    return 0;

                return base.SelectedTabOverlapBefore;
            }
        }

        #endregion //SelectedTabOverlapBefore

        #region SelectTabHeightIncrease

        /// <summary>
        /// Returns the amount a selected tab will be larger than a non-selected tab
        /// </summary>
        protected internal override int SelectTabHeightIncrease
        {
            get
            {
                if (this.Manager == null)
                    return base.SelectTabHeightIncrease;

                // Under VisualStudio2008 a selected tab is as tall as the others; with no manager
                // the base value is used.
                if (this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008)
                    return 0;

                return base.SelectTabHeightIncrease;
            }
        }

        #endregion //SelectTabHeightIncrease

        #region GetTabItemUIElement

        /// <summary>
        /// Gets the tab item ui element to be used for an item.
        /// </summary>
        /// <param name="tab">The tab for which a UIElement is to be returned.</param>
        /// <param name="parentElement">The tab area UIElement.</param>
        /// <param name="previousElement">The previous tab item UIElement.</param>
        /// <param name="state">The current state of the tab item.</param>
        /// <returns></returns>
        protected internal override UIElement GetTabItemUIElement(ColTabs.ITabItem tab, UIElement parentElement,
            UIElement previousElement, ColTabs.TabState state)
        {
            // The StateButtons style always uses the base element, whatever the window style.
            if (ColTabs.TabStyle.StateButtons == this.StyleResolved)
            {
                return base.GetTabItemUIElement(tab, parentElement, previousElement, state);
            }

            if (this.Manager.WindowStyleResolved != WindowStyle.VisualStudio2008)
                return base.GetTabItemUIElement(tab, parentElement, previousElement, state);

            // An earlier VS2008 element is reused by rebinding its TabItem; a new one is made when
            // the previous element is null, of another type or disposed.
            VS2008TabItemUIElement element = previousElement as VS2008TabItemUIElement;
            if (element == null || element.Disposed)
                element = new VS2008TabItemUIElement(parentElement, tab, this);
            else
                element.TabItem = tab;

            return element;
        }

        #endregion // GetTabItemUIElement

        #region CheckCloseButtonVisibilityFlags

        internal override bool CheckCloseButtonVisibilityFlags(CloseButtonLocation cbl, bool selected)
        {
            // Selected and unselected tabs test different flags, so a CloseButtonLocation can show
            // the button on one, both or neither.
            if (selected)
                return cbl.HasFlag(UltraWinDock.CloseButtonLocation.AutoHideSelectedTab);
            else
                return cbl.HasFlag(UltraWinDock.CloseButtonLocation.AutoHide);
        }

        #endregion // CheckCloseButtonVisibilityFlags

        #region AutoSelectTab

        /// <summary>
        /// Called when a tab will be auto selected. Performs logic specific to DockManager
        /// </summary>
        /// <param name="tab">The tab that will be automatically selected.</param>
        protected internal override void AutoSelectTab(ColTabs.ITabItem tab)
        {
            // While the manager's drop-down is open, hovering does nothing, not even selection.
            if (this.Manager != null && this.Manager.IsDropDownOpen)
				return;
            
            // The base selection runs only for the Select action or when there is no manager;
            // Flyout and DisplayToolTip skip it.
            if (this.Manager == null || this.Manager.UnpinnedTabHoverAction == UnpinnedTabHoverAction.Select)
                base.AutoSelectTab(tab);

            DockableControlPane controlPane = tab as DockableControlPane;
            // Panes that are not DockableControlPane, or are no longer unpinned, stop here, after
            // any selection above.
            if (controlPane == null || controlPane.IsUnpinned == false)
                return;

            // Select has no case of its own, since its only work was the base call above.
            switch (this.Manager.UnpinnedTabHoverAction)
            {
                case UnpinnedTabHoverAction.Flyout:
                    // The second argument here is false, while TabClick passes true.
                    controlPane.Flyout(true, false);
                    break;
                case UnpinnedTabHoverAction.DisplayToolTip:
                    string text = controlPane.ToolTipTab;
                    // Only a null ToolTipTab falls back to TextTabResolved; an empty string is
                    // passed on unchanged.
                    if (text == null)
                        text = controlPane.TextTabResolved;

                    this.Manager.ShowUnpinnedToolTip(controlPane, text);
                    break;
                case UnpinnedTabHoverAction.None:
                    break;
            }
        }

        #endregion //AutoSelectTab

        #region TabClick

        /// <summary>
        /// Called when a tab is clicked.
        /// </summary>
        /// <param name="tab">The tab over which the mouse was clicked.</param>
        protected internal override void TabClick(ColTabs.ITabItem tab)
        {
            // Every click on a control pane's tab flies it out, whatever the hover action is.
            base.TabClick(tab);

            DockableControlPane pane = tab as DockableControlPane;
            if (pane == null)
                return;

            // flyout if necessary
            pane.Flyout(true, true);
        }

        #endregion //TabClick	

        #region MouseEnterTab

        protected internal override void MouseEnterTab(ColTabs.ITabItem tab)
        {
            base.MouseEnterTab(tab);

            if (this.Manager != null &&
                this.Manager.AutoHideControl != null)
            {
                // The cast yields null for tabs that are not DockableControlPane, and that null is
                // passed on as is.
                this.Manager.AutoHideControl.MouseEnterAutoHideTab((tab as DockableControlPane));
            }
        }

        #endregion //MouseEnterTab

        #region MouseLeaveTab

        protected internal override void MouseLeaveTab(ColTabs.ITabItem tab)
        {
            base.MouseLeaveTab(tab);

            if (this.Manager != null &&
                this.Manager.AutoHideControl != null)
            {
                this.Manager.AutoHideControl.MouseLeaveAutoHideTab((tab as DockableControlPane));
            }
        }

        #endregion //MouseLeaveTab

		#region TabLineHeight

        protected internal override int TabLineHeight
        {
            // Unpinned tab strips reserve no height for a tab line.
            get { return 0; }
        }
 
		#endregion  // TabLineHeight

		#region SpaceBeforeTabs

		/// <summary>
		/// Gets the amount of space that appears before the first tab.
		/// </summary>
		protected internal override int SpaceBeforeTabs
		{
			get
			{
				// Read through ITabProvider, so the manager's unpinned style is used, or Flat when
				// there is no manager.
				ColTabs.TabStyle style = ((ColTabs.ITabProvider)this).Style;

				// Only property pages have a space before the tabs because of the line that is drawn.
				switch (style)
				{
					case ColTabs.TabStyle.PropertyPageSelected:
					case ColTabs.TabStyle.PropertyPage:
						return base.SpaceBeforeTabs;

					default:
						return 0;
				}
			}
		}

		#endregion  // SpaceBeforeTabs

		#region SpaceAfterTabs

		/// <summary>
		/// Gets the amount of space that appears after the last tab.
		/// </summary>
		protected internal override int SpaceAfterTabs
		{
			get
			{
				// Same resolution as SpaceBeforeTabs; a Flat strip, for example, has no trailing
				// space.
				ColTabs.TabStyle style = ((ColTabs.ITabProvider)this).Style;

				// Only property pages have a space after the tabs because of the line that is drawn.
				switch (style)
				{
					case ColTabs.TabStyle.PropertyPageSelected:
					case ColTabs.TabStyle.PropertyPage:
						return base.SpaceAfterTabs;

					default:
						return 0;
				}
			}
		}

		#endregion  // SpaceAfterTabs

		#region ComponentRole
		
		/// <summary>
		/// Gets the role of the manager.
		/// </summary>
		protected override ComponentRole ComponentRole
		{
			get
			{
				// With no manager the role is null, and ResolveDefaultAppearance hands that null
				// to GetResolutionOrderInfo.
				if (this.Manager == null)
					return null;

				return this.Manager.ComponentRole;
			}
		}

		#endregion  // ComponentRole

		#region GetRole

        /// <summary>
        /// Returns the role based on the specified role.
        /// </summary>
        /// <param name="role">The role to return.</param>
        protected internal override UIRole GetRole(ColTabs.TabManager.TabRole role)
        {
            // The item area uses unpinned roles picked by orientation and the close buttons use
            // auto-hide roles; every other role goes to the base class.
            switch (role)
            {
                case ColTabs.TabManager.TabRole.ItemArea:
                    {
                        switch (this.TabOrientationResolved)
                        {
                            case ColTabs.TabOrientation.BottomLeft:
                            case ColTabs.TabOrientation.BottomRight:
                                return StyleUtils.GetRole(this.Manager, StyleUtils.Role.UnpinnedTabItemAreaHorzBottom);
                            case ColTabs.TabOrientation.LeftBottom:
                            case ColTabs.TabOrientation.LeftTop:
                                return StyleUtils.GetRole(this.Manager, StyleUtils.Role.UnpinnedTabItemAreaVertLeft);
                            case ColTabs.TabOrientation.RightBottom:
                            case ColTabs.TabOrientation.RightTop:
                                return StyleUtils.GetRole(this.Manager, StyleUtils.Role.UnpinnedTabItemAreaVertRight);
                            case ColTabs.TabOrientation.TopLeft:
                            case ColTabs.TabOrientation.TopRight:
                            default:
                                return StyleUtils.GetRole(this.Manager, StyleUtils.Role.UnpinnedTabItemAreaHorzTop);
                        }
                    }

                case ColTabs.TabManager.TabRole.CloseButton:
                    return StyleUtils.GetRole(this.Manager, StyleUtils.Role.AutoHideTabItemCloseButton);

                case ColTabs.TabManager.TabRole.SelectedTabItemCloseButton:
                    return StyleUtils.GetRole(this.Manager, StyleUtils.Role.AutoHideSelectedTabItemCloseButton);
            }

			return base.GetRole(role);
        }

		#endregion  // GetRole

		#region GetTabItemRole

        /// <summary>
        /// Returns the role for the specified tab.
        /// </summary>
        /// <param name="item">The tab item.</param>
        protected internal override UIRole GetTabItemRole(ColTabs.ITabItem item)
        {
			// The item is ignored: every tab gets the same role, which depends only on the
			// resolved orientation.
			return StyleUtils.GetRole(this.Manager, this.DefaultTabItemRole);
        }

		#endregion  // GetTabItemRole

        #endregion //Base class overrides	
    }
}
