// Stand-in for the native methods that draw the dock manager's tab shaped drag frames; built with the dock manager, whose Location type they take.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static partial class NativeWindowMethods
	{
		/// <summary>Returns the rectangles of a tab shaped frame: a body with a tab on one side.</summary>
		public static Rectangle[] GetTabRects(Rectangle rect, int thickness, UltraWinDock.Location tabLocation)
		{
			return new Rectangle[]
			{
				new Rectangle(rect.Left, rect.Top, rect.Width, thickness),
				new Rectangle(rect.Left, rect.Bottom - thickness, rect.Width, thickness),
				new Rectangle(rect.Left, rect.Top, thickness, rect.Height),
				new Rectangle(rect.Right - thickness, rect.Top, thickness, rect.Height)
			};
		}

		/// <summary>Returns the region of a tab shaped frame.</summary>
		public static Region GetTabRegion(Rectangle rect, UltraWinDock.Location tabLocation, bool rightToLeft)
		{
			return new Region(rect);
		}

		/// <summary>Draws a reversible tab shaped frame on the screen.</summary>
		public static void DrawTabRectFrame(Rectangle rect, UltraWinDock.Location tabLocation)
		{
			ControlPaint.DrawReversibleFrame(rect, SystemColors.Highlight, FrameStyle.Thick);
		}
	}
}
