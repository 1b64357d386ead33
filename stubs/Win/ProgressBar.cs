// Stand-in for the Win framework's progress bar (Infragistics.Win.UltraWinProgressBar): the settings interface,
// its property ids and style, and the appearance resolution.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// The look of a progress bar.
	/// </summary>
	public enum ProgressBarStyle
	{
		/// <summary>Resolved from the owner.</summary>
		Default = 0,
		/// <summary>A continuous fill.</summary>
		Continuous,
		/// <summary>A fill of segments.</summary>
		Segmented,
		/// <summary>A fill of blocks.</summary>
		Blocks,
	}

	/// <summary>
	/// Property ids of a progress bar's settings.
	/// </summary>
	public enum ProgressBarPropertyIds
	{
		/// <summary>Minimum.</summary>
		Minimum = 0,
		/// <summary>Maximum.</summary>
		Maximum,
		/// <summary>Value.</summary>
		Value,
		/// <summary>Appearance.</summary>
		Appearance,
		/// <summary>FillAppearance.</summary>
		FillAppearance,
		/// <summary>Style.</summary>
		Style,
		/// <summary>Label text.</summary>
		Text,
		/// <summary>PercentFormat.</summary>
		PercentFormat,
		/// <summary>Label visibility.</summary>
		TextVisible,
		/// <summary>SegmentWidth.</summary>
		SegmentWidth,
	}

	/// <summary>
	/// The settings a progress bar is drawn from.
	/// </summary>
	public interface IProgressBarInfo
	{
		/// <summary>Orientation.</summary>
		Orientation Orientation { get; }
		/// <summary>Border style.</summary>
		UIElementBorderStyle BorderStyle { get; }
		/// <summary>Resolves the appearance of the bar.</summary>
		void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		/// <summary>Resolves the appearance of the filled part.</summary>
		void ResolveFillAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		/// <summary>The format provider of the label.</summary>
		IFormatProvider FormatInfo { get; }
		/// <summary>The width of a segment, or -1.</summary>
		int SegmentWidth { get; }
		/// <summary>The appearance of the bar.</summary>
		AppearanceBase Appearance { get; }
		/// <summary>The appearance of the filled part.</summary>
		AppearanceBase FillAppearance { get; }
		/// <summary>The label.</summary>
		string Label { get; }
		/// <summary>Maximum.</summary>
		int Maximum { get; }
		/// <summary>Minimum.</summary>
		int Minimum { get; }
		/// <summary>The format of the percentage.</summary>
		string PercentFormat { get; }
		/// <summary>True when the label is shown.</summary>
		bool ShowLabel { get; }
		/// <summary>Style.</summary>
		ProgressBarStyle Style { get; }
		/// <summary>Value.</summary>
		int Value { get; }
		/// <summary>The role of the bar.</summary>
		UIRole UIRole { get; }
		/// <summary>The role of the filled part.</summary>
		UIRole UIRoleFillArea { get; }
		/// <summary>The resolution order.</summary>
		ResolutionOrder ResolutionOrder { get; }
	}

	/// <summary>
	/// The progress bar control.
	/// </summary>
	public partial class UltraProgressBar : Control
	{
		/// <summary>Resolves the bar's appearance of the settings.</summary>
		public static void ResolveAppearance(IProgressBarInfo info, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (info == null)
				return;

			if (info.Appearance != null)
				info.Appearance.MergeData(ref appearance, ref requestedProps);

			if (info.UIRole != null)
				info.UIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		/// <summary>Resolves the filled part's appearance of the settings.</summary>
		public static void ResolveFillAppearance(IProgressBarInfo info, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (info == null)
				return;

			if (info.FillAppearance != null)
				info.FillAppearance.MergeData(ref appearance, ref requestedProps);

			if (info.UIRoleFillArea != null)
				info.UIRoleFillArea.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = SystemColors.Highlight;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
			{
				appearance.ForeColor = SystemColors.HighlightText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}
	}
}
