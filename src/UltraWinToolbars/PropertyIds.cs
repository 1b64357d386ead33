namespace Infragistics.Win.UltraWinToolbars
{
	#region PropertyIds

	/// <summary>
	/// Identifies the properties of the toolbars objects in property change notifications.
	/// </summary>
	public enum PropertyIds
	{
		/// <summary>ActiveContentTool of a navigation menu.</summary>
		ActiveContentTool,

		/// <summary>DisplayArrangeIconsCommand of an mdi window list tool.</summary>
		DisplayArrangeIconsCommand,

		/// <summary>DisplayCascadeCommand of an mdi window list tool.</summary>
		DisplayCascadeCommand,

		/// <summary>DisplayCloseWindowsCommand of an mdi window list tool.</summary>
		DisplayCloseWindowsCommand,

		/// <summary>DisplayMinimizeCommand of an mdi window list tool.</summary>
		DisplayMinimizeCommand,

		/// <summary>DisplayTileHorizontalCommand of an mdi window list tool.</summary>
		DisplayTileHorizontalCommand,

		/// <summary>DisplayTileVerticalCommand of an mdi window list tool.</summary>
		DisplayTileVerticalCommand,

		/// <summary>Enabled of a tool's shared props.</summary>
		Enabled,

		/// <summary>LabelDisplayStyle of a settings object.</summary>
		LabelDisplayStyle,

		/// <summary>ReserveImageSpace of a navigation menu.</summary>
		ReserveImageSpace,

		/// <summary>SelectedItemIndex of a list tool.</summary>
		SelectedItemIndex,

		/// <summary>ShowToolTips of a settings object.</summary>
		ShowToolTips,

		/// <summary>ToolDisplayStyle of a settings object.</summary>
		ToolDisplayStyle,

		/// <summary>UseLargeImages of a settings object.</summary>
		UseLargeImages,

		/// <summary>Visible of a tool's shared props.</summary>
		Visible,
	}

	#endregion //PropertyIds
}
