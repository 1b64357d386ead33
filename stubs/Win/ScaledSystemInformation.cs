// Stand-in for the Win framework's ScaledSystemInformation: system metrics for a control.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// System metrics for a control.
	/// </summary>
	public static class ScaledSystemInformation
	{
		/// <summary>The height of a horizontal scroll bar.</summary>
		public static int GetHorizontalScrollBarHeight(Control control)
		{
			return SystemInformation.HorizontalScrollBarHeight;
		}

		/// <summary>The width of a vertical scroll bar.</summary>
		public static int GetVerticalScrollBarWidth(Control control)
		{
			return SystemInformation.VerticalScrollBarWidth;
		}

		/// <summary>How far the mouse moves before a drag starts.</summary>
		public static Size GetDragSize(Control control)
		{
			return SystemInformation.DragSize;
		}
	}
}
