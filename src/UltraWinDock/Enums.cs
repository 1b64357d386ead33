using System;

namespace Infragistics.Win.UltraWinDock
{
	#region PropertyIds

	/// <summary>
	/// Identifies the properties of the dock manager and its objects in change notifications.
	/// </summary>
	public enum PropertyIds
	{
		/// <summary>ActiveCaptionAppearance</summary>
		ActiveCaptionAppearance,
		/// <summary>ActivePaneAppearance</summary>
		ActivePaneAppearance,
		/// <summary>ActiveTabAppearance</summary>
		ActiveTabAppearance,
		/// <summary>AllowClose</summary>
		AllowClose,
		/// <summary>AllowDockAsTab</summary>
		AllowDockAsTab,
		/// <summary>AllowDockBottom</summary>
		AllowDockBottom,
		/// <summary>AllowDockLeft</summary>
		AllowDockLeft,
		/// <summary>AllowDockRight</summary>
		AllowDockRight,
		/// <summary>AllowDockTop</summary>
		AllowDockTop,
		/// <summary>AllowDragging</summary>
		AllowDragging,
		/// <summary>AllowDrop</summary>
		AllowDrop,
		/// <summary>AllowFloating</summary>
		AllowFloating,
		/// <summary>AllowMaximize</summary>
		AllowMaximize,
		/// <summary>AllowMinimize</summary>
		AllowMinimize,
		/// <summary>AllowResize</summary>
		AllowResize,
		/// <summary>AnimationEnabled</summary>
		AnimationEnabled,
		/// <summary>AnimationSpeed</summary>
		AnimationSpeed,
		/// <summary>Appearance</summary>
		Appearance,
		/// <summary>Appearances</summary>
		Appearances,
		/// <summary>AutoHideButtons</summary>
		AutoHideButtons,
		/// <summary>BorderStyleCaption</summary>
		BorderStyleCaption,
		/// <summary>BorderStylePane</summary>
		BorderStylePane,
		/// <summary>BorderStyleSplitterBars</summary>
		BorderStyleSplitterBars,
		/// <summary>BorderStyleUnpinnedTabArea</summary>
		BorderStyleUnpinnedTabArea,
		/// <summary>ButtonStyle</summary>
		ButtonStyle,
		/// <summary>CanDisplayAsMdiChild</summary>
		CanDisplayAsMdiChild,
		/// <summary>CaptionAppearance</summary>
		CaptionAppearance,
		/// <summary>CaptionButtonAlignment</summary>
		CaptionButtonAlignment,
		/// <summary>CaptionButtonStyle</summary>
		CaptionButtonStyle,
		/// <summary>CaptionLocation</summary>
		CaptionLocation,
		/// <summary>CaptionStyle</summary>
		CaptionStyle,
		/// <summary>ChildPaneStyle</summary>
		ChildPaneStyle,
		/// <summary>CloseButtonBehavior</summary>
		CloseButtonBehavior,
		/// <summary>CloseButtonLocation</summary>
		CloseButtonLocation,
		/// <summary>Closed</summary>
		Closed,
		/// <summary>CompressUnpinnedTabs</summary>
		CompressUnpinnedTabs,
		/// <summary>Control</summary>
		Control,
		/// <summary>ControlPaneAdded</summary>
		ControlPaneAdded,
		/// <summary>ControlPaneClear</summary>
		ControlPaneClear,
		/// <summary>ControlPaneInsert</summary>
		ControlPaneInsert,
		/// <summary>ControlPaneRemoved</summary>
		ControlPaneRemoved,
		/// <summary>ControlPanes</summary>
		ControlPanes,
		/// <summary>DefaultGroupSettings</summary>
		DefaultGroupSettings,
		/// <summary>DefaultPaneSettings</summary>
		DefaultPaneSettings,
		/// <summary>DockableControlPane</summary>
		DockableControlPane,
		/// <summary>DockablePaneBase</summary>
		DockablePaneBase,
		/// <summary>DockAreas</summary>
		DockAreas,
		/// <summary>DoubleClickAction</summary>
		DoubleClickAction,
		/// <summary>DragIndicatorStyle</summary>
		DragIndicatorStyle,
		/// <summary>DragWindowColor</summary>
		DragWindowColor,
		/// <summary>DragWindowOpacity</summary>
		DragWindowOpacity,
		/// <summary>DragWindowStyle</summary>
		DragWindowStyle,
		/// <summary>Enabled</summary>
		Enabled,
		/// <summary>FloatingLocation</summary>
		FloatingLocation,
		/// <summary>FlyoutSize</summary>
		FlyoutSize,
		/// <summary>FooterAreaAppearance</summary>
		FooterAreaAppearance,
		/// <summary>GrabHandleStyle</summary>
		GrabHandleStyle,
		/// <summary>GroupSettings</summary>
		GroupSettings,
		/// <summary>GroupTabs</summary>
		GroupTabs,
		/// <summary>HeaderAreaAppearance</summary>
		HeaderAreaAppearance,
		/// <summary>HideFloatingPanesWhenDeactivated</summary>
		HideFloatingPanesWhenDeactivated,
		/// <summary>HorizontalCaptionGrabHandleWidth</summary>
		HorizontalCaptionGrabHandleWidth,
		/// <summary>HotTracking</summary>
		HotTracking,
		/// <summary>HotTrackingTabAppearance</summary>
		HotTrackingTabAppearance,
		/// <summary>ImageList</summary>
		ImageList,
		/// <summary>ImageSize</summary>
		ImageSize,
		/// <summary>ImageSizeCaption</summary>
		ImageSizeCaption,
		/// <summary>ImageSizeTab</summary>
		ImageSizeTab,
		/// <summary>ImageTransparentColor</summary>
		ImageTransparentColor,
		/// <summary>IsMdiChild</summary>
		IsMdiChild,
		/// <summary>ItemDescriptionAreaAppearance</summary>
		ItemDescriptionAreaAppearance,
		/// <summary>ItemDescriptionLocation</summary>
		ItemDescriptionLocation,
		/// <summary>Key</summary>
		Key,
		/// <summary>LayoutStyle</summary>
		LayoutStyle,
		/// <summary>ListHeaderAppearance</summary>
		ListHeaderAppearance,
		/// <summary>MdiChildIcon</summary>
		MdiChildIcon,
		/// <summary>NavigatorSettings</summary>
		NavigatorSettings,
		/// <summary>NavigatorStyle</summary>
		NavigatorStyle,
		/// <summary>PaddingBottom</summary>
		PaddingBottom,
		/// <summary>PaddingLeft</summary>
		PaddingLeft,
		/// <summary>PaddingRight</summary>
		PaddingRight,
		/// <summary>PaddingTop</summary>
		PaddingTop,
		/// <summary>PaneAdded</summary>
		PaneAdded,
		/// <summary>PaneAddRange</summary>
		PaneAddRange,
		/// <summary>PaneClear</summary>
		PaneClear,
		/// <summary>PaneInsert</summary>
		PaneInsert,
		/// <summary>PaneRemove</summary>
		PaneRemove,
		/// <summary>PinButtonBehavior</summary>
		PinButtonBehavior,
		/// <summary>PinButtonLocation</summary>
		PinButtonLocation,
		/// <summary>Pinned</summary>
		Pinned,
		/// <summary>ScaleImages</summary>
		ScaleImages,
		/// <summary>SelectedTabAppearance</summary>
		SelectedTabAppearance,
		/// <summary>Settings</summary>
		Settings,
		/// <summary>ShowCaption</summary>
		ShowCaption,
		/// <summary>ShowCloseButton</summary>
		ShowCloseButton,
		/// <summary>ShowDisabledButtons</summary>
		ShowDisabledButtons,
		/// <summary>ShowFloatingWindows</summary>
		ShowFloatingWindows,
		/// <summary>ShowMaximizeButton</summary>
		ShowMaximizeButton,
		/// <summary>ShowMenuButton</summary>
		ShowMenuButton,
		/// <summary>ShowMinimizeButton</summary>
		ShowMinimizeButton,
		/// <summary>ShowPinAndButtons</summary>
		ShowPinAndButtons,
		/// <summary>ShowPinButton</summary>
		ShowPinButton,
		/// <summary>ShowTabImage</summary>
		ShowTabImage,
		/// <summary>ShowToolTips</summary>
		ShowToolTips,
		/// <summary>ShowUnpinnedTabAreas</summary>
		ShowUnpinnedTabAreas,
		/// <summary>Size</summary>
		Size,
		/// <summary>SlidingGroupAppearance</summary>
		SlidingGroupAppearance,
		/// <summary>SlidingGroupOrientation</summary>
		SlidingGroupOrientation,
		/// <summary>SplitterBarAppearance</summary>
		SplitterBarAppearance,
		/// <summary>SplitterBarWidth</summary>
		SplitterBarWidth,
		/// <summary>StyleSetName</summary>
		StyleSetName,
		/// <summary>TabAppearance</summary>
		TabAppearance,
		/// <summary>TabAreaAppearance</summary>
		TabAreaAppearance,
		/// <summary>TabLocation</summary>
		TabLocation,
		/// <summary>TabSizing</summary>
		TabSizing,
		/// <summary>TabStyle</summary>
		TabStyle,
		/// <summary>TabWidth</summary>
		TabWidth,
		/// <summary>Text</summary>
		Text,
		/// <summary>TextTab</summary>
		TextTab,
		/// <summary>UnpinnedTabAppearance</summary>
		UnpinnedTabAppearance,
		/// <summary>UnpinnedTabAreaAppearance</summary>
		UnpinnedTabAreaAppearance,
		/// <summary>UnpinnedTabHoverAction</summary>
		UnpinnedTabHoverAction,
		/// <summary>UnpinnedTabStyle</summary>
		UnpinnedTabStyle,
		/// <summary>UseDefaultContextMenus</summary>
		UseDefaultContextMenus,
		/// <summary>VerticalCaptionGrabHandleHeight</summary>
		VerticalCaptionGrabHandleHeight,
		/// <summary>WindowStyle</summary>
		WindowStyle
	}

	#endregion //PropertyIds

	#region DockManagerEventIds

	/// <summary>
	/// Identifies the events of the UltraDockManager; the values run from 0 and index the event manager's slots.
	/// </summary>
	public enum DockManagerEventIds
	{
		/// <summary>AfterAutoHideChanged</summary>
		AfterAutoHideChanged,
		/// <summary>AfterCaptionActivated</summary>
		AfterCaptionActivated,
		/// <summary>AfterDockChange</summary>
		AfterDockChange,
		/// <summary>AfterHideFlyout</summary>
		AfterHideFlyout,
		/// <summary>AfterNavigatorClosed</summary>
		AfterNavigatorClosed,
		/// <summary>AfterPaneButtonClick</summary>
		AfterPaneButtonClick,
		/// <summary>AfterPaneDisplayed</summary>
		AfterPaneDisplayed,
		/// <summary>AfterPaneDocked</summary>
		AfterPaneDocked,
		/// <summary>AfterPaneFloating</summary>
		AfterPaneFloating,
		/// <summary>AfterPaneHidden</summary>
		AfterPaneHidden,
		/// <summary>AfterPaneMaximized</summary>
		AfterPaneMaximized,
		/// <summary>AfterPinStateChanged</summary>
		AfterPinStateChanged,
		/// <summary>AfterSplitterDrag</summary>
		AfterSplitterDrag,
		/// <summary>BeforeAutoHideChanged</summary>
		BeforeAutoHideChanged,
		/// <summary>BeforeCaptionActivated</summary>
		BeforeCaptionActivated,
		/// <summary>BeforeDockChange</summary>
		BeforeDockChange,
		/// <summary>BeforeDockChangeStart</summary>
		BeforeDockChangeStart,
		/// <summary>BeforeNavigatorDisplayed</summary>
		BeforeNavigatorDisplayed,
		/// <summary>BeforePaneButtonClick</summary>
		BeforePaneButtonClick,
		/// <summary>BeforePaneDocking</summary>
		BeforePaneDocking,
		/// <summary>BeforePaneFloating</summary>
		BeforePaneFloating,
		/// <summary>BeforePaneMaximized</summary>
		BeforePaneMaximized,
		/// <summary>BeforePaneSerialized</summary>
		BeforePaneSerialized,
		/// <summary>BeforePinStateChanged</summary>
		BeforePinStateChanged,
		/// <summary>BeforeShowFlyout</summary>
		BeforeShowFlyout,
		/// <summary>BeforeSplitterDrag</summary>
		BeforeSplitterDrag,
		/// <summary>DoubleClickSplitterBar</summary>
		DoubleClickSplitterBar,
		/// <summary>InitializeNavigatorItem</summary>
		InitializeNavigatorItem,
		/// <summary>InitializeNavigatorItemDescription</summary>
		InitializeNavigatorItemDescription,
		/// <summary>InitializePane</summary>
		InitializePane,
		/// <summary>MouseEnterElement</summary>
		MouseEnterElement,
		/// <summary>MouseLeaveElement</summary>
		MouseLeaveElement,
		/// <summary>PaneActivate</summary>
		PaneActivate,
		/// <summary>PaneDeactivate</summary>
		PaneDeactivate,
		/// <summary>PaneDisplayed</summary>
		PaneDisplayed,
		/// <summary>PaneHidden</summary>
		PaneHidden
	}

	#endregion //DockManagerEventIds

	#region DockManagerEventGroups

	/// <summary>
	/// Groups of UltraDockManager events that can be enabled or disabled together.
	/// </summary>
	public enum DockManagerEventGroups
	{
		/// <summary>AllEvents</summary>
		AllEvents,
		/// <summary>BeforeEvents</summary>
		BeforeEvents,
		/// <summary>AfterEvents</summary>
		AfterEvents
	}

	#endregion //DockManagerEventGroups

	#region DockedLocation

	/// <summary>
	/// Location of a dock area.
	/// </summary>
	public enum DockedLocation
	{
		/// <summary>DockedLeft</summary>
		DockedLeft,
		/// <summary>DockedRight</summary>
		DockedRight,
		/// <summary>DockedTop</summary>
		DockedTop,
		/// <summary>DockedBottom</summary>
		DockedBottom,
		/// <summary>Floating</summary>
		Floating
	}

	#endregion //DockedLocation

	#region DockedState

	/// <summary>
	/// Docked state of a pane.
	/// </summary>
	public enum DockedState
	{
		/// <summary>Docked</summary>
		Docked,
		/// <summary>Floating</summary>
		Floating,
		/// <summary>Closed</summary>
		Closed
	}

	#endregion //DockedState

	#region DockedSide

	/// <summary>
	/// Side of the host control; the values index the unpinned tab areas.
	/// </summary>
	public enum DockedSide
	{
		/// <summary>Left</summary>
		Left,
		/// <summary>Right</summary>
		Right,
		/// <summary>Top</summary>
		Top,
		/// <summary>Bottom</summary>
		Bottom
	}

	#endregion //DockedSide

	#region ChildPaneStyle

	/// <summary>
	/// How a group pane arranges its child panes.
	/// </summary>
	public enum ChildPaneStyle
	{
		/// <summary>HorizontalSplit</summary>
		HorizontalSplit,
		/// <summary>VerticalSplit</summary>
		VerticalSplit,
		/// <summary>TabGroup</summary>
		TabGroup,
		/// <summary>SlidingGroup</summary>
		SlidingGroup
	}

	#endregion //ChildPaneStyle

	#region DockingIndicatorPosition

	/// <summary>
	/// Position of a docking indicator.
	/// </summary>
	public enum DockingIndicatorPosition
	{
		/// <summary>Center</summary>
		Center,
		/// <summary>Left</summary>
		Left,
		/// <summary>Right</summary>
		Right,
		/// <summary>Top</summary>
		Top,
		/// <summary>Bottom</summary>
		Bottom
	}

	#endregion //DockingIndicatorPosition

	#region DockingIndicatorPortion

	/// <summary>
	/// Portion of a docking indicator image.
	/// </summary>
	public enum DockingIndicatorPortion
	{
		/// <summary>Center</summary>
		Center,
		/// <summary>Top</summary>
		Top,
		/// <summary>Bottom</summary>
		Bottom,
		/// <summary>Left</summary>
		Left,
		/// <summary>Right</summary>
		Right
	}

	#endregion //DockingIndicatorPortion

	#region CenterIndicatorHPortion

	/// <summary>
	/// Horizontal portion of the center docking indicator.
	/// </summary>
	public enum CenterIndicatorHPortion
	{
		/// <summary>Left</summary>
		Left,
		/// <summary>Center</summary>
		Center,
		/// <summary>Right</summary>
		Right
	}

	#endregion //CenterIndicatorHPortion

	#region CenterIndicatorVPortion

	/// <summary>
	/// Vertical portion of the center docking indicator.
	/// </summary>
	public enum CenterIndicatorVPortion
	{
		/// <summary>Top</summary>
		Top,
		/// <summary>Middle</summary>
		Middle,
		/// <summary>Bottom</summary>
		Bottom
	}

	#endregion //CenterIndicatorVPortion

	#region DockTarget

	/// <summary>
	/// Target of a drop on a docking indicator.
	/// </summary>
	public enum DockTarget
	{
		/// <summary>None</summary>
		None,
		/// <summary>Left</summary>
		Left,
		/// <summary>Right</summary>
		Right,
		/// <summary>Top</summary>
		Top,
		/// <summary>Bottom</summary>
		Bottom,
		/// <summary>Floating</summary>
		Floating,
		/// <summary>TabbedOrMdiChildren</summary>
		TabbedOrMdiChildren,
		/// <summary>DockLeft</summary>
		DockLeft,
		/// <summary>DockRight</summary>
		DockRight,
		/// <summary>DockTop</summary>
		DockTop,
		/// <summary>DockBottom</summary>
		DockBottom,
		/// <summary>DockInSplitPane</summary>
		DockInSplitPane
	}

	#endregion //DockTarget

	#region DockChangeType

	/// <summary>
	/// Kind of change a drop makes to the layout.
	/// </summary>
	public enum DockChangeType
	{
		/// <summary>None</summary>
		None,
		/// <summary>NewDockArea</summary>
		NewDockArea,
		/// <summary>NewGroup</summary>
		NewGroup,
		/// <summary>NewSiblingPane</summary>
		NewSiblingPane,
		/// <summary>SiblingPaneReposition</summary>
		SiblingPaneReposition,
		/// <summary>FloatingWindowReposition</summary>
		FloatingWindowReposition,
		/// <summary>DisplayAsMdiChildren</summary>
		DisplayAsMdiChildren
	}

	#endregion //DockChangeType

	#region DragState

	/// <summary>
	/// State of a drag operation.
	/// </summary>
	public enum DragState
	{
		/// <summary>None</summary>
		None,
		/// <summary>Pending</summary>
		Pending,
		/// <summary>Dragging</summary>
		Dragging
	}

	#endregion //DragState

	#region DragWindowStyle

	/// <summary>
	/// Style of the window shown while dragging panes.
	/// </summary>
	public enum DragWindowStyle
	{
		/// <summary>Default</summary>
		Default,
		/// <summary>Outline</summary>
		Outline,
		/// <summary>OutlineWithIndicators</summary>
		OutlineWithIndicators,
		/// <summary>LayeredWindow</summary>
		LayeredWindow,
		/// <summary>LayeredWindowWithIndicators</summary>
		LayeredWindowWithIndicators
	}

	#endregion //DragWindowStyle

	#region DragIndicatorStyle

	/// <summary>
	/// Style of the docking indicators.
	/// </summary>
	public enum DragIndicatorStyle
	{
		/// <summary>Default</summary>
		Default,
		/// <summary>VisualStudio2005</summary>
		VisualStudio2005,
		/// <summary>VisualStudio2008XP</summary>
		VisualStudio2008XP,
		/// <summary>VisualStudio2008Vista</summary>
		VisualStudio2008Vista
	}

	#endregion //DragIndicatorStyle

	#region DragDropAction

	/// <summary>
	/// Drag and drop action passed to the manager.
	/// </summary>
	public enum DragDropAction
	{
		/// <summary>DragEnter</summary>
		DragEnter,
		/// <summary>DragOver</summary>
		DragOver,
		/// <summary>DragLeave</summary>
		DragLeave,
		/// <summary>DragDrop</summary>
		DragDrop
	}

	#endregion //DragDropAction

	#region PaneButton

	/// <summary>
	/// Buttons of a pane caption.
	/// </summary>
	public enum PaneButton
	{
		/// <summary>Close</summary>
		Close,
		/// <summary>Pin</summary>
		Pin,
		/// <summary>Minimize</summary>
		Minimize,
		/// <summary>Maximize</summary>
		Maximize,
		/// <summary>Menu</summary>
		Menu,
		/// <summary>TabClose</summary>
		TabClose
	}

	#endregion //PaneButton

	#region PaneButtonImage

	/// <summary>
	/// Images of the pane caption buttons; the values index the image cache.
	/// </summary>
	public enum PaneButtonImage
	{
		/// <summary>Close</summary>
		Close,
		/// <summary>VCClose</summary>
		VCClose,
		/// <summary>Pin</summary>
		Pin,
		/// <summary>Unpin</summary>
		Unpin,
		/// <summary>Maximize</summary>
		Maximize,
		/// <summary>Minimize</summary>
		Minimize,
		/// <summary>Restore</summary>
		Restore,
		/// <summary>Menu</summary>
		Menu,
		/// <summary>VCExpandUp</summary>
		VCExpandUp,
		/// <summary>VCExpandDown</summary>
		VCExpandDown,
		/// <summary>VCExpandLeft</summary>
		VCExpandLeft,
		/// <summary>VCExpandRight</summary>
		VCExpandRight
	}

	#endregion //PaneButtonImage

	#region FlyoutState

	/// <summary>
	/// State of the flyout window.
	/// </summary>
	public enum FlyoutState
	{
		/// <summary>Hidden</summary>
		Hidden,
		/// <summary>Opening</summary>
		Opening,
		/// <summary>OpeningMouseHover</summary>
		OpeningMouseHover,
		/// <summary>Displayed</summary>
		Displayed,
		/// <summary>DisplayedPotentialHide</summary>
		DisplayedPotentialHide,
		/// <summary>Closing</summary>
		Closing,
		/// <summary>ForceClosing</summary>
		ForceClosing
	}

	#endregion //FlyoutState

	#region AnimationSpeed

	/// <summary>
	/// Speed of the flyout animation.
	/// </summary>
	public enum AnimationSpeed
	{
		/// <summary>StandardSpeedMinus5</summary>
		StandardSpeedMinus5,
		/// <summary>StandardSpeedMinus4</summary>
		StandardSpeedMinus4,
		/// <summary>StandardSpeedMinus3</summary>
		StandardSpeedMinus3,
		/// <summary>StandardSpeedMinus2</summary>
		StandardSpeedMinus2,
		/// <summary>StandardSpeedMinus1</summary>
		StandardSpeedMinus1,
		/// <summary>StandardSpeed</summary>
		StandardSpeed,
		/// <summary>StandardSpeedPlus1</summary>
		StandardSpeedPlus1,
		/// <summary>StandardSpeedPlus2</summary>
		StandardSpeedPlus2,
		/// <summary>StandardSpeedPlus3</summary>
		StandardSpeedPlus3,
		/// <summary>StandardSpeedPlus4</summary>
		StandardSpeedPlus4,
		/// <summary>StandardSpeedPlus5</summary>
		StandardSpeedPlus5
	}

	#endregion //AnimationSpeed

	#region WindowStyle

	/// <summary>
	/// Style of the dock windows.
	/// </summary>
	public enum WindowStyle
	{
		/// <summary>Default</summary>
		Default,
		/// <summary>Windows</summary>
		Windows,
		/// <summary>VisualStudioNet</summary>
		VisualStudioNet,
		/// <summary>VSNet</summary>
		VSNet,
		/// <summary>VC6</summary>
		VC6,
		/// <summary>JBuilder</summary>
		JBuilder,
		/// <summary>AnyNet</summary>
		AnyNet,
		/// <summary>Office2003</summary>
		Office2003,
		/// <summary>VisualStudio2005</summary>
		VisualStudio2005,
		/// <summary>Office2007</summary>
		Office2007,
		/// <summary>VisualStudio2008</summary>
		VisualStudio2008
	}

	#endregion //WindowStyle

	#region CaptionStyle

	/// <summary>
	/// Style of the pane captions.
	/// </summary>
	public enum CaptionStyle
	{
		/// <summary>Default</summary>
		Default,
		/// <summary>Windows</summary>
		Windows,
		/// <summary>VSNet</summary>
		VSNet,
		/// <summary>VC6</summary>
		VC6,
		/// <summary>VisualStudio61</summary>
		VisualStudio61,
		/// <summary>JBuilder65</summary>
		JBuilder65,
		/// <summary>Office2000</summary>
		Office2000,
		/// <summary>Office2003</summary>
		Office2003,
		/// <summary>VisualStudio2005</summary>
		VisualStudio2005,
		/// <summary>Office2007</summary>
		Office2007,
		/// <summary>VisualStudio2008</summary>
		VisualStudio2008,
		/// <summary>Metro</summary>
		Metro
	}

	#endregion //CaptionStyle

	#region CaptionButtonAlignment

	/// <summary>
	/// Alignment of the caption buttons.
	/// </summary>
	public enum CaptionButtonAlignment
	{
		/// <summary>Standard</summary>
		Standard,
		/// <summary>Near</summary>
		Near,
		/// <summary>Far</summary>
		Far
	}

	#endregion //CaptionButtonAlignment

	#region CaptionGrabHandleStyle

	/// <summary>
	/// Style of the caption grab handle.
	/// </summary>
	public enum CaptionGrabHandleStyle
	{
		/// <summary>Default</summary>
		Default,
		/// <summary>None</summary>
		None,
		/// <summary>NoGlyph</summary>
		NoGlyph
	}

	#endregion //CaptionGrabHandleStyle

	#region CloseButtonLocation

	/// <summary>
	/// Where close buttons are shown; the tab values are flags.
	/// </summary>
	[Flags]
	public enum CloseButtonLocation
	{
		/// <summary>Default</summary>
		Default = 0,
		/// <summary>Caption</summary>
		Caption = 0x01,
		/// <summary>TabGroup</summary>
		TabGroup = 0x02,
		/// <summary>TabGroupSelectedTab</summary>
		TabGroupSelectedTab = 0x04,
		/// <summary>AutoHide</summary>
		AutoHide = 0x08,
		/// <summary>AutoHideSelectedTab</summary>
		AutoHideSelectedTab = 0x10,
		/// <summary>Tab</summary>
		Tab = TabGroup | TabGroupSelectedTab,
		/// <summary>Tabs</summary>
		Tabs = Tab | AutoHide | AutoHideSelectedTab
	}

	#endregion //CloseButtonLocation

	#region CloseButtonBehavior

	/// <summary>
	/// What the close button closes.
	/// </summary>
	public enum CloseButtonBehavior
	{
		/// <summary>Default</summary>
		Default,
		/// <summary>CloseActiveTab</summary>
		CloseActiveTab
	}

	#endregion //CloseButtonBehavior

	#region PinButtonBehavior

	/// <summary>
	/// What the pin button pins.
	/// </summary>
	public enum PinButtonBehavior
	{
		/// <summary>Default</summary>
		Default,
		/// <summary>PinTab</summary>
		PinTab,
		/// <summary>PinTabGroup</summary>
		PinTabGroup
	}

	#endregion //PinButtonBehavior

	#region Location

	/// <summary>
	/// Location of a caption, tabs or a button.
	/// </summary>
	public enum Location
	{
		/// <summary>Default</summary>
		Default,
		/// <summary>Top</summary>
		Top,
		/// <summary>Bottom</summary>
		Bottom,
		/// <summary>Left</summary>
		Left,
		/// <summary>Right</summary>
		Right
	}

	#endregion //Location

	#region DefaultableOrientation

	/// <summary>
	/// Orientation with a default.
	/// </summary>
	public enum DefaultableOrientation
	{
		/// <summary>Default</summary>
		Default,
		/// <summary>Horizontal</summary>
		Horizontal,
		/// <summary>Vertical</summary>
		Vertical
	}

	#endregion //DefaultableOrientation

	#region UnpinnedTabHoverAction

	/// <summary>
	/// What hovering over an unpinned tab does.
	/// </summary>
	public enum UnpinnedTabHoverAction
	{
		/// <summary>Default</summary>
		Default,
		/// <summary>None</summary>
		None,
		/// <summary>Flyout</summary>
		Flyout,
		/// <summary>Select</summary>
		Select,
		/// <summary>DisplayToolTip</summary>
		DisplayToolTip
	}

	#endregion //UnpinnedTabHoverAction

	#region PaneDoubleClickAction

	/// <summary>
	/// What double clicking a pane caption does.
	/// </summary>
	public enum PaneDoubleClickAction
	{
		/// <summary>Default</summary>
		Default,
		/// <summary>ToggleDockedState</summary>
		ToggleDockedState
	}

	#endregion //PaneDoubleClickAction

	#region HotTrackPaneArea

	/// <summary>
	/// Area of a pane that is hot tracked.
	/// </summary>
	public enum HotTrackPaneArea
	{
		/// <summary>None</summary>
		None,
		/// <summary>Caption</summary>
		Caption,
		/// <summary>Tab</summary>
		Tab,
		/// <summary>SlidingGroup</summary>
		SlidingGroup
	}

	#endregion //HotTrackPaneArea

	#region DockAreaLayoutStyle

	/// <summary>
	/// How docked areas are laid out.
	/// </summary>
	public enum DockAreaLayoutStyle
	{
		/// <summary>Standard</summary>
		Standard,
		/// <summary>Cascade</summary>
		Cascade
	}

	#endregion //DockAreaLayoutStyle

	#region PropertyCategories

	/// <summary>
	/// Categories of properties copied by InitializeFrom.
	/// </summary>
	[Flags]
	public enum PropertyCategories
	{
		/// <summary>None</summary>
		None = 0,
		/// <summary>General</summary>
		General = 0x01,
		/// <summary>All</summary>
		All = General
	}

	#endregion //PropertyCategories

	#region NavigatorDescriptionType

	/// <summary>
	/// Part of the navigator's item description.
	/// </summary>
	public enum NavigatorDescriptionType
	{
		/// <summary>Header</summary>
		Header,
		/// <summary>Body</summary>
		Body,
		/// <summary>Body2</summary>
		Body2
	}

	#endregion //NavigatorDescriptionType

	#region NavigatorStyle

	/// <summary>
	/// Style of the navigator.
	/// </summary>
	public enum NavigatorStyle
	{
		/// <summary>Default</summary>
		Default,
		/// <summary>VisualStudio2005</summary>
		VisualStudio2005,
		/// <summary>VisualStudio2008</summary>
		VisualStudio2008,
		/// <summary>VisualStudio2010</summary>
		VisualStudio2010,
		/// <summary>NewView</summary>
		NewView,
		/// <summary>NewViewWidescreen</summary>
		NewViewWidescreen
	}

	#endregion //NavigatorStyle

	#region NavigatorItemDescriptionLocation

	/// <summary>
	/// Where the navigator shows the item description.
	/// </summary>
	public enum NavigatorItemDescriptionLocation
	{
		/// <summary>Default</summary>
		Default,
		/// <summary>None</summary>
		None,
		/// <summary>Bottom</summary>
		Bottom
	}

	#endregion //NavigatorItemDescriptionLocation

	#region ValidationSource

	/// <summary>
	/// Which controls ValidateChildren validates.
	/// </summary>
	public enum ValidationSource
	{
		/// <summary>HostControl</summary>
		HostControl,
		/// <summary>AllDockAreas</summary>
		AllDockAreas
	}

	#endregion //ValidationSource

	#region BorderEdge

	/// <summary>
	/// Edge of a window border.
	/// </summary>
	public enum BorderEdge
	{
		/// <summary>None</summary>
		None,
		/// <summary>Left</summary>
		Left,
		/// <summary>Right</summary>
		Right,
		/// <summary>Top</summary>
		Top,
		/// <summary>Bottom</summary>
		Bottom,
		/// <summary>TopLeft</summary>
		TopLeft,
		/// <summary>TopRight</summary>
		TopRight,
		/// <summary>BottomLeft</summary>
		BottomLeft,
		/// <summary>BottomRight</summary>
		BottomRight
	}

	#endregion //BorderEdge

	#region DockingIndicators

	/// <summary>
	/// Which docking indicators are shown while dragging.
	/// </summary>
	[Flags]
	public enum DockingIndicators
	{
		/// <summary>None</summary>
		None = 0,
		/// <summary>Nothing</summary>
		Nothing = None,
		/// <summary>Global</summary>
		Global = 0x01,
		/// <summary>Central</summary>
		Central = 0x02,
		/// <summary>GlobalAndCentral</summary>
		GlobalAndCentral = Global | Central
	}

	#endregion //DockingIndicators

}
