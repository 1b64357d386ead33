/*
 * Holds the names that the status bar's styling roles are registered under. Each string has the
 * same text as the matching role name in StyleUtils.GetRoleInfo, so a change in one place must be
 * made in the other, or a lookup by name no longer finds the role.
 */
namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Summary description for StatusBarUIRoleNames.
	/// </summary>
	internal class StatusBarUIRoleNames
	{
		/// <summary>
		/// The class has only constants, and the private constructor blocks any instance.
		/// </summary>
		private StatusBarUIRoleNames()
		{
		}

        /// <summary>
        /// Same text as StyleUtils.UltraStatusBarRoleName, which names both the component role and
        /// the top-level StatusBar role.
        /// </summary>
        internal const string StatusBar = "UltraStatusBar";
        internal const string Button = "StatusBarButton";
        internal const string PanelButtonElement = "StatusBarPanelButton";
        internal const string PanelStateButtonElement = "StatusBarPanelStateButton";
        internal const string PanelMdiButton = "StatusBarMdiButton";
        internal const string SizeGrip = "StatusBarSizeGrip";
        internal const string PanelSplitter = "StatusBarPanelSplitterBar";
        internal const string Panel = "StatusBarPanel";
        internal const string PanelAutoStatusText = "StatusBarAutoStatusTextPanel";
        internal const string PanelButton = "StatusBarButtonPanel";
        internal const string PanelCharacterPosition = "StatusBarCharacterPositionPanel";
        internal const string PanelCursorPosition = "StatusBarCursorPositionPanel";
        internal const string PanelControlContainer = "StatusBarControlContainerPanel";
        internal const string PanelDate = "StatusBarDatePanel";
        internal const string PanelKeyState = "StatusBarKeyStatePanel";
        internal const string PanelMarquee = "StatusBarMarqueePanel";
        internal const string PanelMdiList = "StatusBarMdiListPanel";
        internal const string PanelProgress = "StatusBarProgressPanel";
        internal const string PanelStateButton = "StatusBarStateButtonPanel";
        internal const string PanelText = "StatusBarTextPanel";
        internal const string PanelTime = "StatusBarTimePanel";
        internal const string ProgressBar = "StatusBarProgressBar";
        /// <summary>
        /// Matches the last record of the role table, whose base role is NotificationBadge.
        /// </summary>
        internal const string PanelNotificationBadge = "StatusBarPanelNotificationBadge";
    }
}
