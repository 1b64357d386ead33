/*
 * Holds the fixed role-name strings for the status bar control and its parts: buttons, size grip,
 * splitter, progress bar, badge and each panel type. UltraStatusBarRole passes the StatusBar name
 * to its base class when it is built.
 */
namespace Infragistics.Win.UltraWinStatusBar
{
    internal class StatusBarUIRoleNames
    {
        // UltraStatusbar control
        internal const string StatusBar = "UltraStatusBar";
        
        // button element
        internal const string Button = "StatusBarButton";
        
        // button panel elements
        internal const string PanelButtonElement = "StatusBarPanelButton";
        /// <summary>
        /// These name the button elements inside a panel. Their values differ from the panel-type
        /// names PanelButton and PanelStateButton further down, whose member names look alike.
        /// </summary>
        internal const string PanelStateButtonElement = "StatusBarPanelStateButton";
        internal const string PanelMdiButton = "StatusBarMdiButton";

        // size grip
        internal const string SizeGrip = "StatusBarSizeGrip";
        // splitter
        internal const string PanelSplitter = "StatusBarPanelSplitterBar";

        // panel role
        internal const string Panel = "StatusBarPanel";

        // panel types
        internal const string PanelAutoStatusText = "StatusBarAutoStatusTextPanel";
        /// <summary>
        /// Each panel-type value from here to PanelTime puts Panel at the end, while the element
        /// names above put Button at the end.
        /// </summary>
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
        /// <summary>
        /// These two values do not end in Panel, unlike the panel-type names above.
        /// </summary>
        internal const string ProgressBar = "StatusBarProgressBar";
        internal const string PanelNotificationBadge = "StatusBarPanelNotificationBadge";

        /// <summary>
        /// The private constructor stops instances being made outside the class, so the names are
        /// read as constants through the type.
        /// </summary>
        private StatusBarUIRoleNames() { }
    }
}
