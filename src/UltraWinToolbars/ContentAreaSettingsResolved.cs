/*
 * Resolves a content area's menu display settings through a three-step fallback. Each property
 * first reads the content area's own Settings and uses that value unless it is Default. It then
 * tries the toolbars manager's MenuSettings, and finally returns a fixed value. Nothing is cached,
 * so a change to either settings object shows up on the next read.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    #region ContentAreaSettingsResolved Class

    /// <summary>
    /// Object used to expose resolved <see cref="ContentArea.Settings"/> object.
    /// </summary>
    public class ContentAreaSettingsResolved
    {
        /// <summary>
        /// Set once in the constructor and never replaced; every resolved property reads both its
        /// Settings and its ToolbarsManager.MenuSettings through it.
        /// </summary>
        private ContentArea contentArea;

        /// <summary>
        /// Creates a new instance of <see cref="ContentAreaSettingsResolved"/>.
        /// </summary>
        /// <param name="contentArea">The <see cref="ContentArea"/> for which this instance will represent the resolved <see cref="ContentArea.Settings"/>.</param>
        internal ContentAreaSettingsResolved(ContentArea contentArea)
        {
            this.contentArea = contentArea;
        }

        /// <summary>
        /// The style to display the caption of menu tool and menu tool button tools. Valid values include: Text, Description, Header and TextDescription Description only appears when one of ShowMenuCaption or ShowToolCaption is set to false.
        /// </summary>
        public LabelMenuDisplayStyle LabelDisplayStyleResolved
        {
            get
            {
                // Example: area value Default and manager value Text resolves to Text; if both are
                // Default the result is Header.
                if (LabelMenuDisplayStyle.Default != contentArea.Settings.LabelDisplayStyle)
                    return contentArea.Settings.LabelDisplayStyle;
                else if (LabelMenuDisplayStyle.Default != contentArea.ToolbarsManager.MenuSettings.LabelDisplayStyle)
                    return contentArea.ToolbarsManager.MenuSettings.LabelDisplayStyle;
                else
                    return LabelMenuDisplayStyle.Header;
            }
        }

        /// <summary>
        /// Determines if we should display tool tips in the menu items in this item list
        /// </summary>
        public bool ShowToolTipsResolved
        {
            get
            {
                // Only this property checks HasSettings before reading the area's Settings. An
                // area without settings goes straight to the manager value, and the final fallback
                // is false.
                if (contentArea.HasSettings && DefaultableBoolean.Default != contentArea.Settings.ShowToolTips)
                    return contentArea.Settings.ShowToolTips == DefaultableBoolean.True;
                else if (DefaultableBoolean.Default != contentArea.ToolbarsManager.MenuSettings.ShowToolTips)
                    return contentArea.ToolbarsManager.MenuSettings.ShowToolTips == DefaultableBoolean.True;
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns how the tools should be displayed within the content area.
        /// </summary>
        /// <seealso cref="ContentAreaSettings.ToolDisplayStyle"/>
        public ToolDisplayStyle ToolDisplayStyleResolved
        {
            get
            {
                // When both levels are Default, DefaultForToolType is returned rather than
                // Default, so callers never see Default from this property.
                if (contentArea.Settings.ToolDisplayStyle != ToolDisplayStyle.Default)
                    return contentArea.Settings.ToolDisplayStyle;
                if (contentArea.ToolbarsManager.MenuSettings.ToolDisplayStyle != ToolDisplayStyle.Default)
                    return contentArea.ToolbarsManager.MenuSettings.ToolDisplayStyle;
                else
                    return ToolDisplayStyle.DefaultForToolType;
            }
        }

        /// <summary>
        /// Determines whether to use large images when displaying tools in the menu item list.
        /// </summary>
        public bool UseLargeImagesResolved
        {
            get
            {
                // The final fallback here is true, unlike ShowToolTipsResolved, which falls back
                // to false.
                if (contentArea.Settings.UseLargeImages != DefaultableBoolean.Default)
                    return contentArea.Settings.UseLargeImages == DefaultableBoolean.True;
                else if (contentArea.ToolbarsManager.MenuSettings.UseLargeImages != DefaultableBoolean.Default)
                    return contentArea.ToolbarsManager.MenuSettings.UseLargeImages == DefaultableBoolean.True;
                else
                    return true;
            }
        }
    }

    #endregion
}
