namespace Infragistics.Win.UltraWinToolbars
{
	#region MdiWindowListCommandDisplayStyle

	/// <summary>
	/// Where a command of an <see cref="MdiWindowListTool"/> is displayed.
	/// </summary>
	public enum MdiWindowListCommandDisplayStyle
	{
		/// <summary>The command is displayed on the menu and in the windows dialog.</summary>
		DisplayOnMenuAndDialog = 0,

		/// <summary>The command is displayed on the menu only.</summary>
		DisplayOnMenu = 1,

		/// <summary>The command is displayed in the windows dialog only.</summary>
		DisplayOnDialog = 2,
	}

	#endregion //MdiWindowListCommandDisplayStyle

	#region LabelMenuDisplayStyle

	/// <summary>
	/// How the caption of a label tool is displayed on a menu.
	/// </summary>
	public enum LabelMenuDisplayStyle
	{
		/// <summary>The value is taken from the next level of settings.</summary>
		Default = 0,

		/// <summary>The caption is displayed as plain text.</summary>
		Text = 1,

		/// <summary>The description is displayed.</summary>
		Description = 2,

		/// <summary>The caption is displayed as a header.</summary>
		Header = 3,
	}

	#endregion //LabelMenuDisplayStyle

	#region ToolDisplayStyle

	/// <summary>
	/// How the tools of an area are displayed.
	/// </summary>
	public enum ToolDisplayStyle
	{
		/// <summary>The value is taken from the next level of settings.</summary>
		Default = 0,

		/// <summary>Each tool is displayed the way its type displays it by default.</summary>
		DefaultForToolType = 1,

		/// <summary>The image and the text are displayed.</summary>
		ImageAndText = 2,

		/// <summary>Only the text is displayed.</summary>
		TextOnly = 3,
	}

	#endregion //ToolDisplayStyle

	#region ApplicationMenu2010DisplayStyle

	/// <summary>
	/// The look of an application menu 2010.
	/// </summary>
	public enum ApplicationMenu2010DisplayStyle
	{
		/// <summary>The Office 2010 look.</summary>
		Office2010 = 0,

		/// <summary>The Office 2013 look.</summary>
		Office2013 = 1,
	}

	#endregion //ApplicationMenu2010DisplayStyle

	#region CaptionButtonAppearanceResolutionPhase

	/// <summary>
	/// The phase reached while the appearance of a caption button is resolved.
	/// </summary>
	internal enum CaptionButtonAppearanceResolutionPhase
	{
		/// <summary>Resolution has not started.</summary>
		Initial = 0,
	}

	#endregion //CaptionButtonAppearanceResolutionPhase

	#region SystemButtonId

	/// <summary>
	/// Identifies a caption button of a form or mdi child.
	/// </summary>
	public enum SystemButtonId
	{
	}

	#endregion //SystemButtonId

	#region DropDownPosition

	/// <summary>
	/// Where a drop down opens relative to the point it is shown at.
	/// </summary>
	internal enum DropDownPosition
	{
	}

	#endregion //DropDownPosition

	#region SplitMonitorAction

	/// <summary>
	/// What a drop down does when it would span two monitors.
	/// </summary>
	internal enum SplitMonitorAction
	{
	}

	#endregion //SplitMonitorAction
}
