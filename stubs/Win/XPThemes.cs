// Stand-in for the Win framework's theme drawing (Infragistics.Win.XPThemes): no themes are drawn here, so every
// caller takes its own plain drawing path.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Draws parts with the operating system's theme.
	/// </summary>
	public static partial class XPThemes
	{
		private static ThemedStatusBar statusBar = new ThemedStatusBar();

		/// <summary>False: theme drawing is not available.</summary>
		public static bool ThemesSupported
		{
			get { return false; }
		}

		/// <summary>False: no theme is active.</summary>
		public static bool IsThemeActive
		{
			get { return false; }
		}

		/// <summary>False: application controls are not themed.</summary>
		public static bool AppControlsThemeThemed
		{
			get { return false; }
		}

		/// <summary>False: the non-client area is not themed.</summary>
		public static bool NonClientAreaThemed
		{
			get { return false; }
		}

		/// <summary>The size of a sizable window's frame border.</summary>
		public static Size FrameBorderSize
		{
			get { return SystemInformation.FrameBorderSize; }
		}

		/// <summary>The status bar theme.</summary>
		public static ThemedStatusBar StatusBar
		{
			get { return statusBar; }
		}
	}

	/// <summary>
	/// The status bar theme.
	/// </summary>
	public class ThemedStatusBar
	{
		/// <summary>
		/// The parts of a status bar.
		/// </summary>
		public enum StatusBarItem
		{
			/// <summary>The background.</summary>
			Background = 0,
			/// <summary>The gripper pane.</summary>
			GripperPane,
		}

		/// <summary>Draws the part with the theme; returns false since no theme is drawn.</summary>
		public bool DrawStatusBarItem(StatusBarItem item, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect)
		{
			return false;
		}
	}
}
