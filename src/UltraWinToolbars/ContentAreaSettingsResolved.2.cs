/*
 * Works out each display setting of a content area by checking the area's own Settings first, then
 * the toolbars manager's MenuSettings, and finally a fixed fallback. Every property reads both
 * levels again on each get, so a change at either level shows in the next read.
 * ShowToolTipsResolved reads the area's Settings only when HasSettings is true.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    public class ContentAreaSettingsResolved
    {
        private ContentArea contentArea;

        internal ContentAreaSettingsResolved(ContentArea contentArea)
        {
            this.contentArea = contentArea;
        }

        /// <summary>
        /// Example: if the area's LabelDisplayStyle is Default and the manager's menu setting is
        /// Default too, the result is Header.
        /// </summary>
        public LabelMenuDisplayStyle LabelDisplayStyleResolved
        {
            get
            {
                if (contentArea.Settings.LabelDisplayStyle != LabelMenuDisplayStyle.Default)
                {
                    return contentArea.Settings.LabelDisplayStyle;
                }
                if (contentArea.ToolbarsManager.MenuSettings.LabelDisplayStyle != LabelMenuDisplayStyle.Default)
                {
                    return contentArea.ToolbarsManager.MenuSettings.LabelDisplayStyle;
                }

                return LabelMenuDisplayStyle.Header;
            }
        }

        public bool ShowToolTipsResolved
        {
            get
            {
                // HasSettings is tested first and && stops early, so when it is false the area's
                // Settings is never read and the manager's menu settings decide.
                if (contentArea.HasSettings && contentArea.Settings.ShowToolTips != DefaultableBoolean.Default)
                {
                    return contentArea.Settings.ShowToolTips == DefaultableBoolean.True;
                }
                if (contentArea.ToolbarsManager.MenuSettings.ShowToolTips != DefaultableBoolean.Default)
                {
                    return contentArea.ToolbarsManager.MenuSettings.ShowToolTips == DefaultableBoolean.True;
                }

                // Tool tips stay off when neither level sets a value.
                return false;
            }
        }

        public ToolDisplayStyle ToolDisplayStyleResolved
        {
            get
            {
                if (contentArea.Settings.ToolDisplayStyle != ToolDisplayStyle.Default)
                {
                    return contentArea.Settings.ToolDisplayStyle;
                }
                if (contentArea.ToolbarsManager.MenuSettings.ToolDisplayStyle != ToolDisplayStyle.Default)
                {
                    return contentArea.ToolbarsManager.MenuSettings.ToolDisplayStyle;
                }

                return ToolDisplayStyle.DefaultForToolType;
            }
        }

        public bool UseLargeImagesResolved
        {
            get
            {
                if (contentArea.Settings.UseLargeImages != DefaultableBoolean.Default)
                {
                    // Only True maps to true, so an explicit False on the area overrides a True in
                    // the manager.
                    return contentArea.Settings.UseLargeImages == DefaultableBoolean.True;
                }
                if (contentArea.ToolbarsManager.MenuSettings.UseLargeImages != DefaultableBoolean.Default)
                {
                    return contentArea.ToolbarsManager.MenuSettings.UseLargeImages == DefaultableBoolean.True;
                }

                // Unlike tool tips, this falls back to true: Default at both levels gives large
                // images.
                return true;
            }
        }
    }
}
