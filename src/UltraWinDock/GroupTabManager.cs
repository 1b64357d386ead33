namespace Infragistics.Win.UltraWinDock
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.AppStyling.Definitions;
    using ColTabs = Infragistics.Win.UltraWinTabs;

    /// <summary>
    /// Object manages validation and delegation of tabbing operations. This class defines the tabbing style for DockableGroupPanes and DockableWindows that are not hidden or unpinned with the ultraWinTabs component.
    /// </summary>
    public class GroupTabManager : TabManagerBase, ColTabs.ITabProvider
    {
        /// <summary>
        /// Mouse button from the most recent mouse down, kept so a double-click only toggles
        /// docking when it came from the left button.
        /// </summary>
        private MouseButtons lastMouseDownButton;

                #region Constructor

        /// <summary>
        /// Constructor for the GroupTabManager class. Takes the DockableGroupPane that owns this instance as its only parameter.
        /// </summary>
        /// <param name="group">The DockableGroupPane that owns the current instance.</param>
        internal GroupTabManager(DockableGroupPane group)
            : base(group)
        {
        }

                #endregion Constructor

                #region ITabProvider Members

        #region AutoSelect


        /// <summary>
        /// Hovering selects a tab only in the compressed layout, where the tabs shrink and cannot
        /// all show their text.
        /// </summary>
        bool ColTabs.ITabProvider.AutoSelect
        {
            get
            {
                return ((ColTabs.ITabProvider)this).TabLayoutStyle == ColTabs.TabLayoutStyle.SingleRowCompressed;
            }
        }

        #endregion //AutoSelect

        #region ResolveDefaultAppearance

        void ColTabs.ITabProvider.ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The default look of the tab area comes from the group's resolved settings, so it
            // follows the group and not the whole manager.
            this.Group.GroupSettingsResolved.ResolveTabAreaAppearance(ref appearance, ref requestedProps);
        }

        #endregion //ResolveDefaultAppearance

        #region Style

        ColTabs.TabStyle ColTabs.ITabProvider.Style
        {
            get
            {
                return this.Group.GroupSettingsResolved.TabStyle;
            }
        }

        #endregion //Style

        #region TabLayoutStyle

        /// <summary>
        /// Maps the group's TabSizing to a single-row layout. AutoSize, and any value not listed,
        /// fall back to SingleRowAutoSize.
        /// </summary>
        ColTabs.TabLayoutStyle ColTabs.ITabProvider.TabLayoutStyle
        {
            get
            {
                switch (this.Group.GroupSettingsResolved.TabSizing)
                {
                    case Infragistics.Win.UltraWinTabs.TabSizing.TabsPerRow:
                        return ColTabs.TabLayoutStyle.SingleRowTabsPerRow;

                    case Infragistics.Win.UltraWinTabs.TabSizing.SizeToFit:
                        return ColTabs.TabLayoutStyle.SingleRowSizeToFit;

                    case Infragistics.Win.UltraWinTabs.TabSizing.Fixed:
                        return ColTabs.TabLayoutStyle.SingleRowFixed;

                    case Infragistics.Win.UltraWinTabs.TabSizing.Compressed:
                        return ColTabs.TabLayoutStyle.SingleRowCompressed;

                    case Infragistics.Win.UltraWinTabs.TabSizing.Justified:
                        return ColTabs.TabLayoutStyle.SingleRowJustified;

                    case Infragistics.Win.UltraWinTabs.TabSizing.AutoSize:
                    default:
                        return ColTabs.TabLayoutStyle.SingleRowAutoSize;
                }
            }
        }

		#endregion //TabLayoutStyle

		#region TabOrientation

		/// <summary>
		/// Maps the group's tab location to an orientation. Bottom and any unlisted value give
		/// BottomLeft.
		/// </summary>
		ColTabs.TabOrientation ColTabs.ITabProvider.TabOrientation
        {
            get
            {
                switch (this.Group.GroupSettingsResolved.TabLocation)
                {
                    case Location.Top:
                        return ColTabs.TabOrientation.TopLeft;

                    case Location.Left:
                        return ColTabs.TabOrientation.LeftBottom;

                    case Location.Right:
                        return ColTabs.TabOrientation.RightTop;

                    case Location.Bottom:
                    default:
                        return ColTabs.TabOrientation.BottomLeft;
                }
            }
        }

        #endregion //TabOrientation

        #region VisibleTabsCount

        /// <summary>
        /// Counts the tabs whose panes are both shown in the dock area and visible. An entry that
        /// is not a pane, or that is no longer in Tabs, is traced and skipped. Any exception is
        /// traced and the count is reported as 0.
        /// </summary>
        int ColTabs.ITabProvider.VisibleTabsCount
        {
            get
            {
                int visibleCount = 0;

                try
                {
                    // Iterates a snapshot array, not the live collection, because panes can leave
                    // Tabs during the loop; walking the live collection would throw once it
                    // changes.
                    foreach (object item in this.Tabs.ToArray(typeof(object)))
                    {
                        DockablePaneBase pane = item as DockablePaneBase;

                        // Catch any invalid entries in the Tabs collection
                        Debug.Assert(pane != null, "Invalid 'DockablePaneBase' entry in the Tabs collection of '" + this.Group + "'");

                        if (pane == null)
                            System.Diagnostics.Trace.WriteLine(string.Format("Invalid 'DockablePaneBase' entry in the Tabs collection of '{0}'", this.Group));

                        // It's possible that the item could have been removed from the Tabs collection while
                        // we were iterating it. If that occurs just ignore it 
                        else if (!this.Tabs.Contains(pane))
                        {
                            System.Diagnostics.Trace.WriteLine(
                                string.Format("TabItem '{0}' was removed from the Tabs collection during the calculation of the VisibleTabsCount of '{1}'.\r\n{2}",
                                pane, this.Group, Environment.StackTrace));
                        }
                        else if (pane.IsVisibleInDockArea && pane.Visible)
                            visibleCount++;
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("Error: {0}\r\n{1}", ex.Message, Environment.StackTrace));
                    return 0;
                }

                return visibleCount;
            }
        }

        #endregion //VisibleTabsCount

                #endregion ITabProvider Members

                #region Base class overrides

        #region DefaultTabItemRole

        /// <summary>
        /// Picks the style role from the resolved orientation. TopLeft, TopRight and anything
        /// unlisted use the horizontal-top role.
        /// </summary>
        internal override StyleUtils.Role DefaultTabItemRole
        {
            get
            {
                switch (this.TabOrientationResolved)
                {
                    case ColTabs.TabOrientation.BottomLeft:
                    case ColTabs.TabOrientation.BottomRight:
                        return StyleUtils.Role.GroupPaneTabItemHorzBottom;
                    case ColTabs.TabOrientation.LeftBottom:
                    case ColTabs.TabOrientation.LeftTop:
                        return StyleUtils.Role.GroupPaneTabItemVertLeft;
                    case ColTabs.TabOrientation.RightBottom:
                    case ColTabs.TabOrientation.RightTop:
                        return StyleUtils.Role.GroupPaneTabItemVertRight;
                    default:
                        return StyleUtils.Role.GroupPaneTabItemHorzTop;
                }
            }
        }

        #endregion //DefaultTabItemRole

        #region ShouldDrawGlow

        /// <summary>
        /// Returns a Boolean indicating if a custom highlight is to be drawn.
        /// </summary>
        /// <param name="tab">The tab item to evaluate.</param>
        /// <param name="shouldDraw">A boolean to be set indicating if a custom highlight is to be drawn.</param>
        /// <param name="glowColor">A value indicating what color the highlight is to be.</param>
        /// <param name="glowOrientation">Glow orientation</param>
        /// <param name="circleExtentPercentage">Extent percentage</param>
        /// <param name="firstFalloff">First falloff percentage</param>
        /// <param name="secondFalloff">Second falloff percentage</param>
        /// <param name="drawAmbientGlow">Determines whether an ambient glow is drawn.</param>
        protected internal override void ShouldDrawGlow(ColTabs.ITabItem tab, out bool shouldDraw, out System.Drawing.Color glowColor, out GlowOrientation glowOrientation, out int circleExtentPercentage, out int firstFalloff, out int secondFalloff, out bool drawAmbientGlow)
        {
            // A custom glow is drawn only for an Office2007 tab that is hot-tracked and not
            // selected. Every other case uses the base result.
            if (this.Manager.WindowStyleResolved == WindowStyle.Office2007 &&
                this.SelectedTabItem != tab &&
                tab.HotTrack == true &&
                this.HotTrackTabItem == tab)
            {
                shouldDraw = true;
                glowColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedGlowColor;

                // The Black scheme uses a tighter glow with an ambient fill (40% extent, falloffs
                // 5 and 100). The other schemes use 80% extent, falloffs 50 and 90, and no ambient
                // glow.
                if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
                {
                    circleExtentPercentage = 40;
                    firstFalloff = 5;
                    secondFalloff = 100;
                    drawAmbientGlow = true;
                }
                else
                {
                    circleExtentPercentage = 80;
                    firstFalloff = 50;
                    secondFalloff = 90;
                    drawAmbientGlow = false;
                }

                // With Blue and Silver the glow sits on the tab's outer edge, the same side as the
                // tab orientation. Other schemes put it on the opposite edge.
                switch (this.TabOrientationResolved)
                {
                    case ColTabs.TabOrientation.BottomLeft:
                    case ColTabs.TabOrientation.BottomRight:
                        if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue ||
                            Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
                        {
                            glowOrientation = GlowOrientation.Bottom;
                        }
                        else
                        {
                            glowOrientation = GlowOrientation.Top;
                        }
                        break;

                    case ColTabs.TabOrientation.LeftBottom:
                    case ColTabs.TabOrientation.LeftTop:
                        if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue ||
                            Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
                        {
                            glowOrientation = GlowOrientation.Left;
                        }
                        else
                        {
                            glowOrientation = GlowOrientation.Right;
                        }
                        break;

                    case ColTabs.TabOrientation.RightBottom:
                    case ColTabs.TabOrientation.RightTop:
                        if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue ||
                            Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
                        {
                            glowOrientation = GlowOrientation.Right;
                        }
                        else
                        {
                            glowOrientation = GlowOrientation.Left;
                        }
                        break;

                    default:
                        if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue ||
                            Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
                        {
                            glowOrientation = GlowOrientation.Top;
                        }
                        else
                        {
                            glowOrientation = GlowOrientation.Bottom;
                        }
                        break;
                }

            }
            else
            {
                base.ShouldDrawGlow(tab, out shouldDraw, out glowColor, out glowOrientation,
                    out circleExtentPercentage, out firstFalloff, out secondFalloff, out drawAmbientGlow);
            }
        }

        #endregion //ShouldDrawGlow

        #region InterTabSpacing

        /// <summary>
        /// VS2008 flat tabs sit flush against each other, so they get no spacing. This is the only
        /// override here that guards against a null Manager.
        /// </summary>
        internal override DefaultableInteger InterTabSpacing
        {
            get
            {
                if (this.Manager != null && 
                    this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008 &&
                    ((ColTabs.ITabProvider)this).Style == Infragistics.Win.UltraWinTabs.TabStyle.Flat)
                {
                    return 0;
                }

                return base.InterTabSpacing;
            }
        }

        #endregion //InterTabSpacing

        #region SelectedTabOverlapAfter

        /// <summary>
        /// Returns the number of pixels the current tab will overlap the next.
        /// </summary>
        protected internal override int SelectedTabOverlapAfter
        {
            get
            {
                // Manager is dereferenced without a null check, so this getter needs an attached
                // manager.
                if (this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008 &&
                    ((ColTabs.ITabProvider)this).Style == Infragistics.Win.UltraWinTabs.TabStyle.Flat)
                {
                    return 1;
                }
                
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
                if (this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008 &&
                    ((ColTabs.ITabProvider)this).Style == Infragistics.Win.UltraWinTabs.TabStyle.Flat)
                {
                    return 1;
                }
                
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
                // Under VS2008 a selected tab is 2 pixels taller than the others, whatever the tab
                // style.
                if (this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008)
                {
                    return 2;
                }
                
                return base.SelectTabHeightIncrease;
            }
        }

        #endregion //SelectTabHeightIncrease

        #region CheckCloseButtonVisibilityFlags

        /// <summary>
        /// Grouped tabs read the TabGroup flags. The selected tab reads its own flag, so close
        /// buttons can be limited to the selected tab.
        /// </summary>
        internal override bool CheckCloseButtonVisibilityFlags(CloseButtonLocation cbl, bool selected)
        {
            if (selected)
                return cbl.HasFlag(UltraWinDock.CloseButtonLocation.TabGroupSelectedTab);
            else
                return cbl.HasFlag(UltraWinDock.CloseButtonLocation.TabGroup);
        }

        #endregion //CheckCloseButtonVisibilityFlags

        #region MouseHoverTab

        /// <summary>
        /// Called when the mouse hovers over a tab
        /// </summary>
        /// <param name="element">The tab item ui element being hovered over.</param>
        /// <param name="tab">The tab item being hovered over.</param>
        /// <param name="isAllTextRendered">Whether all the text is rendered.</param>
        protected internal override void MouseHoverTab(UIElement element, ColTabs.ITabItem tab, bool isAllTextRendered)
        {
            // With no manager there is nothing to show a tooltip on, so the hover is dropped.
            UltraDockManager manager = this.Manager;
            if (manager == null)
            {
                Debug.Assert(false, "Manager is null.");
                return;
            }

            // Hovering the close button keeps the base behaviour, not the pane's tooltip.
            if (element is ColTabs.TabCloseButtonUIElement)
            {
                base.MouseHoverTab(element, tab, isAllTextRendered);
                return;
            }

            DockablePaneBase pane = tab as DockablePaneBase;
            Debug.Assert(pane != null, "Tab is not a pane.");

            // An explicit ToolTipTab takes priority. Tab text is used only when the rendered text
            // is cut off, otherwise the text stays empty.
            string text = pane.ToolTipTab;
            if (text == null || text.Length == 0)
            {
                if (!isAllTextRendered)
                {
                    // The TextTabResolved is the last option.
                    text = pane.TextTabResolved;

                    // Mnemonics are stripped only from text longer than 2 characters.
                    if (text != null &&
                        text.Length > 2)
                    {
                        text = Utilities.StripMnemonics(text);
                    }
                }
            }

            // Runs even when text is null or empty.
            manager.ShowToolTip(element, text, false);
        }

        #endregion //MouseHoverTab

        #region AutoSelectTab

        /// <summary>
        /// Called when a tab will be auto selected. Performs logic specific to DockManager
        /// </summary>
        /// <param name="tab">The tab that will be automatically selected.</param>
        protected internal override void AutoSelectTab(ColTabs.ITabItem tab)
        {
            // An auto-selected tab is treated like a click, so the pane is also selected and
            // activated.
            base.AutoSelectTab(tab);
            this.TabClick(tab);
        }

        #endregion //AutoSelectTab

        #region TabClick

        /// <summary>
        /// Called when a tab is clicked.
        /// </summary>
        /// <param name="tab">The tab over which the mouse was clicked.</param>
        protected internal override void TabClick(ColTabs.ITabItem tab)
        {
            // The pane is activated whenever it ends up selected, including when it already was. A
            // click on the current tab therefore still moves focus into it.
            base.TabClick(tab);

            DockablePaneBase pane = tab as DockablePaneBase;
            if (pane == null)
                return;

            this.Group.SelectedTabPane = pane;

            // Activate the pane even if that pane was already selected.
            if (this.Group.SelectedTabPane == pane)
                pane.Activate();
        }

        #endregion //TabClick		

        #region DoubleClickTab

        /// <summary>
        /// Called when a tab is double clicked.
        /// </summary>
        /// <remarks>
        /// <p class="body">Implement this method to provide custom behavior when a tab is double clicked..</p>
        /// </remarks>
        /// <param name="element">The element that was double clicked (not necessarily the same as the tab item)</param>
        /// <param name="tab">The tab over which the mouse was double clicked.</param>
        protected internal override void DoubleClickTab(UIElement element, ColTabs.ITabItem tab)
        {
            base.DoubleClickTab(element, tab);

            DockablePaneBase pane = tab as DockablePaneBase;
            if (pane == null)
                return;

            // Only a double-click whose last mouse down was the left button toggles the dock
            // state.
            if (this.lastMouseDownButton != MouseButtons.Left)
                return;

            if (PaneDoubleClickAction.ToggleDockedState == pane.SettingsResolved.DoubleClickAction)
                pane.ToggleDockState();
        }

        #endregion //DoubleClickTab
        
        #region AfterMouseDownTab

        /// <summary>
        /// Called after the mouse goes down on a tab.
        /// </summary>
        /// <param name="element">The element that was hit.</param>
        /// <param name="tab">The tab on which the mouse went down.</param>
        /// <param name="e">Mouse event args.</param>
        /// <returns>True if the mouse down was handled.</returns>
        protected internal override bool AfterMouseDownTab(UIElement element, ColTabs.ITabItem tab, MouseEventArgs e)
        {
            // Recorded before any early return, so that DoubleClickTab sees the button of every
            // mouse down.
            this.lastMouseDownButton = e.Button;

            if (this.Manager != null)
            {
                // The pane is assumed non-null for tab item elements, because IsActive is read
                // without a check.
                DockablePaneBase pane = tab as DockablePaneBase;

                // A mouse down on the tab item of a pane that is not active
                // is not processed; just exit
                if ((element is Infragistics.Win.UltraWinTabs.TabItemUIElement && !pane.IsActive))
                    return false;

                // process the mouse down relative to the drag manager
                if (this.Manager.DragManager.ProcessMouseDown(element, e))
                    return true;
            }

            return false;
        }

        #endregion //AfterMouseDownTab

        #region ComponentRole

        /// <summary>
        /// Gets the role of the manager.
        /// </summary>
        protected override ComponentRole ComponentRole
        {
            get
            {
                // A null role is returned while the manager is not attached.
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
            switch (role)
            {
                case Infragistics.Win.UltraWinTabs.TabManager.TabRole.ClientArea:
                    // The client area role depends only on horizontal versus vertical, not on the
                    // side.
                    return StyleUtils.GetRole(this.Manager, this.IsVerticalTab ? StyleUtils.Role.GroupPaneTabAreaContentVert : StyleUtils.Role.GroupPaneTabAreaContentHorz);

                case Infragistics.Win.UltraWinTabs.TabManager.TabRole.ItemArea:
                    {
                        StyleUtils.Role itemRole;

                        switch (this.TabOrientationResolved)
                        {
                            case ColTabs.TabOrientation.BottomLeft:
                            case ColTabs.TabOrientation.BottomRight:
                                itemRole = StyleUtils.Role.GroupPaneTabAreaHorzBottom;
                                break;
                            case ColTabs.TabOrientation.LeftBottom:
                            case ColTabs.TabOrientation.LeftTop:
                                itemRole = StyleUtils.Role.GroupPaneTabAreaVertLeft;
                                break;
                            case ColTabs.TabOrientation.RightBottom:
                            case ColTabs.TabOrientation.RightTop:
                                itemRole = StyleUtils.Role.GroupPaneTabAreaVertRight;
                                break;
                            case ColTabs.TabOrientation.TopLeft:
                            case ColTabs.TabOrientation.TopRight:
                            default:
                                itemRole = StyleUtils.Role.GroupPaneTabAreaHorzTop;
                                break;
                        }
                        return StyleUtils.GetRole(this.Manager, itemRole);
                    }

                case Infragistics.Win.UltraWinTabs.TabManager.TabRole.CloseButton:
                    return StyleUtils.GetRole(this.Manager, StyleUtils.Role.TabItemCloseButton);

                case Infragistics.Win.UltraWinTabs.TabManager.TabRole.SelectedTabItemCloseButton:
                    return StyleUtils.GetRole(this.Manager, StyleUtils.Role.SelectedTabItemCloseButton);
            }

            // Other tab roles fall back to the base mapping.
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
            return StyleUtils.GetRole(this.Manager, this.DefaultTabItemRole);
        }

        #endregion  // GetTabItemRole
		
        #endregion //Base class overrides	
    }
}
