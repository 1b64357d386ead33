using System;

namespace Infragistics.Win.UltraWinStatusBar
{
	#region PanelStyle

	/// <summary>
	/// What a status panel shows.
	/// </summary>
	public enum PanelStyle
	{
		/// <summary>The panel's text and image.</summary>
		Text = 0,
		/// <summary>The text of the status bar's automatic status.</summary>
		AutoStatusText,
		/// <summary>A push button.</summary>
		Button,
		/// <summary>A button that toggles its Checked state.</summary>
		StateButton,
		/// <summary>The caret position of a rich text box.</summary>
		CharacterPosition,
		/// <summary>The position of the mouse.</summary>
		CursorPosition,
		/// <summary>A control hosted in the panel.</summary>
		ControlContainer,
		/// <summary>The date.</summary>
		Date,
		/// <summary>The time.</summary>
		Time,
		/// <summary>The state of a key.</summary>
		KeyState,
		/// <summary>Scrolling text.</summary>
		Marquee,
		/// <summary>The list of MDI child windows.</summary>
		MdiList,
		/// <summary>A progress bar.</summary>
		Progress,
	}

	#endregion //PanelStyle

	#region PanelSizingMode

	/// <summary>
	/// How the width of a status panel is decided.
	/// </summary>
	public enum PanelSizingMode
	{
		/// <summary>The panel keeps its Width.</summary>
		Fixed = 0,
		/// <summary>The panel keeps its Width, and the user may drag it.</summary>
		Adjustable,
		/// <summary>The panel is as wide as its contents.</summary>
		Automatic,
		/// <summary>The panel shares the space left by the others, at least MinWidth.</summary>
		Spring,
	}

	#endregion //PanelSizingMode

	#region ViewStyle

	/// <summary>
	/// The overall look of the status bar.
	/// </summary>
	public enum ViewStyle
	{
		/// <summary>Resolved from the application style.</summary>
		Default = 0,
		/// <summary>Standard.</summary>
		Standard,
		/// <summary>Office 2003 look.</summary>
		Office2003,
		/// <summary>Visual Studio 2005 look.</summary>
		VisualStudio2005,
		/// <summary>Office 2007 look.</summary>
		Office2007,
	}

	#endregion //ViewStyle

	#region ResizeStyle

	/// <summary>
	/// How dragging the splitter of an Adjustable panel resizes the panel.
	/// </summary>
	public enum ResizeStyle
	{
		/// <summary>Panels cannot be resized by the user.</summary>
		None = 0,
		/// <summary>A bar follows the mouse, and the panel is resized when the button is released.</summary>
		Deferred,
		/// <summary>The panel is resized while the mouse moves.</summary>
		Immediate,
	}

	#endregion //ResizeStyle

	#region StateKey

	/// <summary>
	/// The key whose state a KeyState panel shows.
	/// </summary>
	public enum StateKey
	{
		/// <summary>Caps Lock.</summary>
		CapsLock = System.Windows.Forms.Keys.CapsLock,
		/// <summary>Num Lock.</summary>
		NumLock = System.Windows.Forms.Keys.NumLock,
		/// <summary>Scroll Lock.</summary>
		ScrollLock = System.Windows.Forms.Keys.Scroll,
		/// <summary>Insert.</summary>
		Insert = System.Windows.Forms.Keys.Insert,
	}

	#endregion //StateKey

	#region StatusBarEventIds

	/// <summary>
	/// The events of the status bar.
	/// </summary>
	public enum StatusBarEventIds
	{
		/// <summary>ButtonClick.</summary>
		ButtonClick = 0,
		/// <summary>BeforeDragResize.</summary>
		BeforeDragResize,
		/// <summary>AfterDragResize.</summary>
		AfterDragResize,
		/// <summary>BeforeAutoSizePanel.</summary>
		BeforeAutoSizePanel,
		/// <summary>AfterAutoSizePanel.</summary>
		AfterAutoSizePanel,
	}

	#endregion //StatusBarEventIds

	#region PropertyIds

	/// <summary>
	/// Ids of the status bar's and panels' properties, used in change notifications.
	/// </summary>
	public enum PropertyIds
	{
		/// <summary>Checked.</summary>
		Checked = 0,
		/// <summary>Control.</summary>
		Control,
		/// <summary>Key.</summary>
		Key,
		/// <summary>MinWidth.</summary>
		MinWidth,
		/// <summary>Panels.</summary>
		Panels,
		/// <summary>ProgressBarInfo.</summary>
		ProgressBarInfo,
		/// <summary>SizingMode.</summary>
		SizingMode,
		/// <summary>StateKey.</summary>
		StateKey,
		/// <summary>Style.</summary>
		Style,
		/// <summary>Text.</summary>
		Text,
		/// <summary>Visible.</summary>
		Visible,
		/// <summary>Width.</summary>
		Width,
	}

	#endregion //PropertyIds
}
