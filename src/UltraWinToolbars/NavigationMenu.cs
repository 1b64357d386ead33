/*
 * Drives the navigation list of an ApplicationMenu2010 and forwards most of its state to that
 * menu. Its menu items and first item index come from the menu's MenuAgent. The active content
 * page is not stored here: it is read from and written to the menu's BackStageManager, after a
 * setter check that the tool sits somewhere in Tools and is enabled and visible. On top of its
 * base class it persists one setting, ReserveImageSpace, through serialization, ShouldSerialize
 * and Reset. It keeps one lazily created UI element and resolves appearance from the style role,
 * local settings and per-display-style defaults. A nested accessible object presents Tools to
 * screen readers, and a static helper paints the fading strip along an edge.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using Infragistics.Win.AppStyling;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Most members reach the owning menu through ApplicationMenu2010, an 'as' cast of FileMenu, so
    /// this class expects to be owned by an ApplicationMenu2010.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public class NavigationMenu : ApplicationMenuAreaBase
    {
        #region Private Members

        #region UIElement

        /// <summary>
        /// Created on the first GetUIElement call and reused afterwards; until then UIElement and
        /// UIElementInternal return null.
        /// </summary>
        private NavigationMenuAreaUIElement uiElement;
        #endregion //UIElement

        #region ReserveImageSpace

        /// <summary>
        /// Backing field for ReserveImageSpace; false is the default, and only a true value is
        /// serialized.
        /// </summary>
        private bool reserveImageSpace;

        #endregion //ReserveImageSpace

        #endregion //Private Members

        #region Constants

        /// <summary>
        /// Reported to the base class through DefaultMinWidth.
        /// </summary>
        internal const int MINITEMWIDTH = 108;
        private const bool DefaultReserveImageSpace = false;
        /// <summary>
        /// Width in pixels of the strip DrawCurvedEdge paints along the right side of its
        /// rectangle.
        /// </summary>
        internal const int GradientCurvedEdgeWidth = 6;
        #endregion //Constants

        #region Constructors

        internal NavigationMenu(ApplicationMenu2010 fileMenu)
            : base(fileMenu)
        {
        }

        #region Deserialization Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationMenu"/> class
        /// with the specified serialization information.
        /// </summary>
        protected NavigationMenu(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Enumerate through all the SerializationEntries and deserialize into 
            // the relevant private member using Infragistics.Shared.Serialization.Utils (mostly DeserializeProperty).
            foreach (SerializationEntry entry in info)
            {
                // Only the ReserveImageSpace entry is handled here. Every other entry is left to
                // the base constructor, and a missing entry leaves the field at false.
                string serializedMemberName = entry.Name;
                switch (serializedMemberName)
                {
                    case "ReserveImageSpace":
                        {
                            reserveImageSpace = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.reserveImageSpace);
                            break;
                        }
                }// end switch (serializedMemberName)
            }// end foreach (SerializationEntry entry in info)
        }
        #endregion //Deserialization Constructor

        #endregion Constructors

        #region Base Class Overrides

        /// <summary>
        /// The defaults below are what this area reports to its base class when nothing else is
        /// set: a minimum width of 108 and no tooltips or large images.
        /// </summary>
        internal override int DefaultMinWidth
        {
            get { return NavigationMenu.MINITEMWIDTH; }
        }
        internal override bool DefaultShowTooltips
        {
            get { return false; }
        }
        internal override bool DefaultUseLargeImages
        {
            get { return false; }
        }

        /// <summary>
        /// Delegated to the owning menu's MenuAgent, using the agent's DefaultContext.
        /// </summary>
        internal override int FirstItemIndex
        {
            get { return this.ApplicationMenu2010.MenuAgent.GetFirstItemIndex(this.ApplicationMenu2010.MenuAgent.DefaultContext); }
        }

        #region GetObjectData
        /// <summary>
        /// Implements <see cref="ISerializable.GetObjectData"/> and returns the data needed to serialize the target object.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writing the entry only when it is true keeps default menus from adding it; the base
            // class then writes its own entries into the same info.
            if (this.ShouldSerializeReserveImageSpace())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ReserveImageSpace", this.reserveImageSpace);

            base.GetObjectData(info, context);
        }
        #endregion //GetObjectData

        #region GetUIElement

        protected internal override UIElement GetUIElement(UIElement parent)
        {
            // The element is cached, so make sure its parent is the one passed in.
            // Otherwise hit testing could end up using a parent that was already disposed.
            //
            if (this.uiElement == null)
                this.uiElement = new NavigationMenuAreaUIElement(parent, this);

            // Reuse path: the cached element is only reparented, never rebuilt, so state held on
            // it survives parent changes.
            if (this.uiElement.Parent != parent)
                this.uiElement.SetParentInternal(parent);

            return this.uiElement;
        }

        #endregion //GetUIElement

        /// <summary>
        /// The items belong to the owning menu's MenuAgent, not to this object.
        /// </summary>
        internal override MenuItemsCollection MenuItems { get { return this.ApplicationMenu2010.MenuAgent.MenuItems; } }

        /// <summary>
        /// Only an open menu refreshes its drop-down when a tool is added; a closed menu skips the
        /// refresh. The base handler runs in both cases.
        /// </summary>
        protected override void OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
            if (this.FileMenu != null && this.FileMenu.IsOpen)
                this.FileMenu.RefreshDropDownIfToolsWereChanged();

            base.OnToolAddedToCollection(tool, toolsCollection);
        }

        protected override void OnToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
            if (this.FileMenu != null && this.FileMenu.IsOpen)
                this.FileMenu.RefreshDropDownIfToolsWereChanged();

            base.OnToolRemovedFromCollection(tool, toolsCollection);
        }

        #region Reset
        /// <summary>
        /// Resets each propery on this instance to their default value.
        /// </summary>
        public override void Reset()
        {
            // Goes through the ReserveImageSpace setter, so a property change is raised only if
            // the value was true.
            ResetReserveImageSpace();
            base.Reset();
        }
        #endregion //Reset

        #region ResolveAppearance

        /// <summary>
        /// StyleUtils decides whether the style role is merged before or after this menu's own
        /// Settings appearance. ResolveAppearanceDefaults always runs last and fills whatever
        /// properties are still requested.
        /// </summary>
        internal override void ResolveAppearance(UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

            // merge the style first
            if (order.UseStyleBefore && null != role)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // now merge the local instance
            if (order.UseControlInfo && this.Settings.HasAppearance)
                this.Settings.Appearance.MergeData(ref appearance, ref requestedProps);

            // now merge the style
            if (order.UseStyleAfter && null != role)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // last step is to use any of the control's defaults for the remaining
            // unresolved properties
            this.ResolveAppearanceDefaults(ref appearance, ref requestedProps);
        }
        #endregion //ResolveAppearance

        #region ShouldSerialize
        /// <summary>
        /// Returns true if any property of this instance needs to be serialized.
        /// </summary>
        public override bool ShouldSerialize()
        {
            // True if ReserveImageSpace is true; otherwise the decision is left to the base class.
            if (this.ShouldSerializeReserveImageSpace())
                return true;
            return base.ShouldSerialize();
        }
        #endregion //ShouldSerialize

        #region UIElement
        /// <summary>
        /// Returns the cached element, which is null until GetUIElement has run.
        /// </summary>
        protected override UIElement UIElement
        {
            get { return this.uiElement; }
        }
        #endregion //UIElement

        #region UIRole

        /// <summary>
        /// Returns the <see cref="UIRole"/> associated with this element or null if the role cannot be resolved.
        /// </summary>
        /// <value>The <see cref="UIRole"/> associated with this element or null if the role cannot be resolved.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                // No manager means no style role can be looked up, so null is returned.
                if (null == manager)
                    return null;

                return StyleUtils.GetRole(manager, StyleUtils.Role.ApplicationMenu2010NavigationMenu);
            }
        }
        #endregion //UIRole

        #endregion // Base Class Overrides

        #region Properties

        #region Public Properties

        #region ActiveContentTool

        /// <summary>
        /// The PopupToolBase (which MUST be on this navigation menu) whose 
        /// content is currently displayed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PopupToolBase ActiveContentTool
        {
            get
            {
                // The getter reads the first entry of the BackStageManager's MenuInfoList. It
                // returns null when that list is missing or empty, and the setter compares against
                // this value.
                BackStageManager backStageBackStage = this.ApplicationMenu2010.BackStageManager;
                if (backStageBackStage.HasMenuInfoList && backStageBackStage.MenuInfoList.Count > 0)
                    return backStageBackStage.MenuInfoList[0].Tool;

                return null;
            }
            set
            {
                // A null value skips validation, so clearing the active content is always allowed.
                if (null != value)
                {
                    // The search is recursive through PopupMenuTool submenus, so a tool nested
                    // inside a submenu passes; a tool that is not found throws ArgumentException.
                    if (false == this.VerifyToolOnNavigationMenu(value, true))
                        throw new ArgumentException(Shared.SR.GetString("NavigationMenu_ToolDoesNotExist_Exception"));

                    // A tool that is found but disabled or hidden is rejected too, by the resolved
                    // values.
                    if (false == value.EnabledResolved ||
                        false == value.VisibleResolved)
                        throw new ArgumentException(Shared.SR.GetString("NavigationMenu_ToolNotVisibleEnabled_Exception"));
                }

                // Nothing happens when the value is unchanged. Otherwise the BackStageManager is
                // updated first and the ActiveContentTool change is raised after it.
                if (value != this.ActiveContentTool)
                {
                    this.OnActiveContentToolChanged(value);
                    this.NotifyPropChange(PropertyIds.ActiveContentTool);
                }
            }
        }
        #endregion //ActiveContentTool

        #region ApplicationMenu2010

        /// <summary>
        /// Returns the ApplicationMenu2010 that this Navigation menu belongs to or null if outside the 
        /// context of an ApplicationMenu2010.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ApplicationMenu2010 ApplicationMenu2010
        {
            get
            {
                // Null when FileMenu is missing or is not an ApplicationMenu2010.
                ApplicationMenu2010 applicationMenu2010 = this.FileMenu as ApplicationMenu2010;

                return applicationMenu2010;
            }
        }
        #endregion //ApplicationMenu2010

        #region ReserveImageSpace

        /// <summary>
        /// Determines whether the left check is reserved even if just one item if checked.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>ReserveImageSpace</b> property determines whether the check that appears on the 
        /// left is reserved even if just one menu item is checked.  If the value is True the menu will reserve the
        /// space on the left even when its value is false.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_NavigationMenu_P_ReserveImageSpace")]
        public bool ReserveImageSpace
        {
            get { return this.reserveImageSpace; }
            set
            {
                // The change is raised only when the value actually differs.
                if (value != this.reserveImageSpace)
                {
                    this.reserveImageSpace = value;
                    this.NotifyPropChange(PropertyIds.ReserveImageSpace);
                }
            }
        }

        /// <summary>
        /// Returns true if the ReserveImageSpace property is determine that we should serialize.
        /// </summary>
        protected bool ShouldSerializeReserveImageSpace()
        {
            // Because the default is false, "non-default" is simply "true".
            return this.reserveImageSpace;
        }

        /// <summary>
        /// Resets the ReserveImageSpace to its default value
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetReserveImageSpace()
        {
            this.ReserveImageSpace = NavigationMenu.DefaultReserveImageSpace;
        }
        #endregion //ReserveImageSpace

        #endregion //Public Properties

        #region Internal Properties

        #region UIElementInternal

        /// <summary>
        /// Exposes the same cached element as UIElement to internal callers; it is null before
        /// GetUIElement.
        /// </summary>
        internal UIElement UIElementInternal
        {
            get { return this.uiElement; }
        }
        #endregion //UIElementInternal

        #endregion //Internal Properties

        #endregion //Properties

        #region Methods


        #region Private Methods

        #region ContainsTool
        /// <summary>
        /// Matches on tool.ToolBeingDisplayed by IndexOf in the given collection. With recursive
        /// set, it searches depth-first through each PopupMenuTool's own Tools and stops at the
        /// first hit. Items that are not PopupMenuTool are not descended into, and a null
        /// collection or tool gives false. Example: a tool two submenus deep is found only when
        /// recursive is true.
        /// </summary>
        private bool ContainsTool(ToolsCollection tools, PopupToolBase tool, bool recursive)
        {
            if (null == tools || null == tool)
                return false;

            if (tools.IndexOf(tool.ToolBeingDisplayed) >= 0)
                return true;

            if (recursive)
            {
                for (int i = 0, count = tools.Count; i < count; i++)
                {
                    PopupMenuTool popupTool = tools[i] as PopupMenuTool;

                    if (null == popupTool)
                        continue;

                    if (this.ContainsTool(popupTool.Tools, tool, recursive))
                        return true;
                }
            }

            return false;
        }
        #endregion //ContainsTool

        #region ResolveAppearanceDefaults
        /// <summary>
        /// Fills only the properties still requested and clears each flag after setting it, so the
        /// caller sees what remains unresolved. Office2010 sets a vertical two-colour gradient and
        /// a border colour. Office2013 sets a single flat back colour with no gradient and leaves
        /// BackColor2 and BorderColor requested. Any other display style sets nothing.
        /// </summary>
        private void ResolveAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            ApplicationMenu2010DisplayStyle displayStyle = this.ApplicationMenu2010.DisplayStyleResolved;

            switch (displayStyle)
            {
                case ApplicationMenu2010DisplayStyle.Office2010:
                    {
                        if (0 != (requestedProps & AppearancePropFlags.BackColor))
                        {
                            appearance.BackColor = Office2010ColorTable.Colors.ApplicationMenu2010NavigationAreaBackGroundGradientLight;
                            // XOR acts as a clear here because this branch runs only when the bit
                            // is known to be set.
                            requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
                        }

                        if (0 != (requestedProps & AppearancePropFlags.BackColor2))
                        {
                            appearance.BackColor2 = Office2010ColorTable.Colors.ApplicationMenu2010NavigationAreaBackGroundGradientDark;
                            requestedProps = requestedProps ^ AppearancePropFlags.BackColor2;
                        }

                        if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle))
                        {
                            appearance.BackGradientStyle = GradientStyle.Vertical;
                            requestedProps = requestedProps ^ AppearancePropFlags.BackGradientStyle;
                        }

                        if (0 != (requestedProps & AppearancePropFlags.BorderColor))
                        {
                            appearance.BorderColor = Office2010ColorTable.Colors.ApplicationMenu2010NavigationMenuBorderColor;
                            requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
                        }
                        break;
                    }
                case ApplicationMenu2010DisplayStyle.Office2013:
                    {
                        if (0 != (requestedProps & AppearancePropFlags.BackColor))
                        {
                            appearance.BackColor = Office2013ColorTable.Colors.ApplicationMenu2010NavigationAreaBackGroundGradientLight;
                            requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
                        }

                        if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle))
                        {
                            appearance.BackGradientStyle = GradientStyle.None;
                            requestedProps = requestedProps ^ AppearancePropFlags.BackGradientStyle;
                        }
                        break;
                    }
            }
        }
        #endregion //ResolveAppearanceDefaults

        #region VerifyToolOnNavigationMenu
        /// <summary>
        /// Always searches this menu's top-level Tools; checkSubMenus decides whether submenus are
        /// searched as well.
        /// </summary>
        private bool VerifyToolOnNavigationMenu(PopupToolBase tool, bool checkSubMenus)
        {
            return this.ContainsTool(this.Tools, tool, checkSubMenus);
        }
        #endregion //VerifyToolOnNavigationMenu

        #region DrawCurvedEdge
        /// <summary>
        /// Paints a strip the last 6 pixels wide, at full height, fading horizontally from
        /// transparent to borderColor at the right edge. Example: rect X=0, Width=200 gives a strip
        /// at X=194, Width=6.
        /// </summary>
        internal static void DrawCurvedEdge(ref UIElementDrawParams drawParams, Rectangle rect, Color borderColor)
        {
            int gradientFactor = NavigationMenu.GradientCurvedEdgeWidth;

            // Calculate the rect of the curved gradient section that fills up the area 
            // between the pane and the top of the navigation menu background.
            Rectangle backCurvedGradientRect = new Rectangle(rect.Right - gradientFactor, rect.Y, gradientFactor, rect.Height);

            using (LinearGradientBrush brush = new LinearGradientBrush(backCurvedGradientRect, Color.Transparent, borderColor, LinearGradientMode.Horizontal))
            {
                // The brush spans the whole strip, but the fill starts one pixel in (X=195,
                // Width=5 in the example), so the strip's leftmost column is not painted.
                Rectangle gradientRect =
                   new Rectangle(backCurvedGradientRect.X + 1, backCurvedGradientRect.Y, backCurvedGradientRect.Width - 1, backCurvedGradientRect.Height);

                // Colour builds up late: 10% of the border colour at 40% across, 40% at 80%, and
                // the full colour only at the right edge.
                Blend blend = new Blend(4);
                blend.Factors = new float[4] { 0f, .10f, .40f, 1f };
                blend.Positions = new float[4] { 0f, .40f, .80f, 1f };

                brush.Blend = blend;

                drawParams.Graphics.FillRectangle(brush, gradientRect);


            }
        }
        #endregion //DrawCurvedEdge
        #endregion //Private Methods

        #region Internal Methods

        #region OnActiveContentToolChanged
        /// <summary>
        /// Sets the BackStageManager directly, with no validation and no property change from this
        /// object.
        /// </summary>
        internal void OnActiveContentToolChanged(PopupToolBase activeTool)
        {
            this.ApplicationMenu2010.BackStageManager.ActiveContentTool = activeTool;
        }
        #endregion //OnActiveContentToolChanged

        #region SetActiveContentToolInternal
        /// <summary>
        /// The tool must not be null, because its owner flag is read first. Tools on the navigation
        /// menu go through the validating public setter, which also raises the change; any other
        /// tool is handed to the BackStageManager unchecked.
        /// </summary>
        internal void SetActiveContentToolInternal(PopupToolBase tool)
        {
            if (tool.OwnerIsApplicationMenu2010NavigationMenu)
            {
                // Set the ActiveContentTool property now directly and raise the change event
                this.ActiveContentTool = tool;
            }
            else
            {
                // Not on the navigation menu. Pass this directly to the back stage manager.
                this.OnActiveContentToolChanged(tool);
            }
        }



        #endregion //SetActiveContentToolInternal

        #endregion //Internal Methods

        #endregion //Methods

        #region NavigationMenuAccessibleObject

        /// <summary>
        /// Accessibility wrapper that presents the navigation menu as a grouping whose children are
        /// its Tools.
        /// </summary>
        public class NavigationMenuAccessibleObject : AccessibleObjectWrapper
        {
            private NavigationMenu navigationMenu;

            public NavigationMenuAccessibleObject(NavigationMenu navigationMenu)
            {
                this.navigationMenu = navigationMenu;
            }

            public override Rectangle Bounds
            {
                get
                {
                    // Order of choice: the element's rect in screen coordinates if the element is
                    // a MenuItemAreaUIElement. Otherwise, if there is a BackStageViewControl, it
                    // is Rectangle.Empty converted to that control's screen coordinates, a
                    // zero-size rectangle at its client origin. With neither, Rectangle.Empty is
                    // returned.
                    Rectangle rectangle = Rectangle.Empty;

                    MenuItemAreaUIElement menuItemAreaUIElement = this.MenuItemAreaUIElement;

                    if (menuItemAreaUIElement != null)
                    {
                        rectangle = menuItemAreaUIElement.Rect;
                        rectangle = menuItemAreaUIElement.Control.RectangleToScreen(rectangle);
                    }
                    // we're a popup and don't have anywhere to draw back stage buttons
                    else if (this.BackStageViewControl != null)
                        rectangle = this.BackStageViewControl.RectangleToScreen(rectangle);

                    return rectangle;
                }
            }

            public override AccessibleObject GetChild(int index)
            {
                // An index at or beyond Tools.Count returns null instead of throwing.
                if (index < this.NavigationMenu.Tools.Count)
                    return this.NavigationMenu.Tools[index].AccessibilityObject;
                else
                    return null;
            }

            public override int GetChildCount()
            {
                int childCount = 0;
                childCount = this.NavigationMenu.Tools.Count;
                return childCount;
            }

            protected override Control GetMarshallingControl()
            {
                // With no toolbars manager there is no control to marshal calls on, so null is
                // returned.
                UltraToolbarsManager manager = this.navigationMenu.ToolbarsManager;

                if (manager == null)
                    return null;

                // We don't want to use the form here as the form could be on a different
                // thread.
                // 
                return manager.DockWithinContainer;
            }

            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                // Only FirstChild and LastChild are supported; every other direction returns null.
                // FirstChild on an empty menu also yields null, through GetChild(0).
                switch (navdir)
                {
                    case AccessibleNavigation.FirstChild:
                        return this.GetChild(0);

                    case AccessibleNavigation.LastChild:

                        // Example: 3 tools gives GetChild(2); 0 tools gives -1, which returns null
                        // before GetChild is called.
                        int childCount = this.GetChildCount() - 1;

                        if (childCount < 0)
                            return null;

                        return this.GetChild(childCount);

                    default:
                        return null;
                }
            }

            public override AccessibleObject Parent
            {
                get
                {
                    // we're a popup and don't have anywhere to draw back stage buttons other than the menu browser
                    if (this.BackStageViewControl != null)
                        return this.BackStageViewControl.AccessibilityObject;

                    return null;
                }
            }

            public override AccessibleRole Role
            {
                get { return AccessibleRole.Grouping; }
            }

            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates states = AccessibleStates.None;

                    // Reported Invisible whenever the UI element is missing or is not a
                    // MenuItemAreaUIElement, which is the same test Bounds uses.
                    if (this.MenuItemAreaUIElement == null)
                        states |= AccessibleStates.Invisible;

                    return states;
                }
            }

            public NavigationMenu NavigationMenu
            {
                get { return this.navigationMenu; }
            }

            private MenuItemAreaUIElement MenuItemAreaUIElement
            {
                get
                {
                    // Null when the cached element has not been created or is of another type.
                    return this.navigationMenu.UIElement as MenuItemAreaUIElement;
                }
            }

            private BackStageViewControl BackStageViewControl
            {
                get
                {
                    // Both the owning menu and its MenuAgent are null-checked before the popup
                    // control is cast; any other popup type yields null.
                    if (this.NavigationMenu.ApplicationMenu2010 != null && 
                        this.NavigationMenu.ApplicationMenu2010.MenuAgent != null)
                        return this.NavigationMenu.ApplicationMenu2010.MenuAgent.PopupControl as BackStageViewControl;

                    return null;
                }
            }
        }
        #endregion //NavigationMenuAccessibleObject
    }
}
