// Stand-in for the native methods that draw the dock manager's tab shaped drag frames; built with the dock manager, whose Location type they take.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static partial class NativeWindowMethods
	{
		private const int DEFAULT_TabExtent = 20;
		private const int DEFAULT_TabLength = 60;

		/// <summary>Splits a tab shaped frame into its body and the tab on the side of the tab location.</summary>
		private static void GetTabParts(Rectangle rect, UltraWinDock.Location tabLocation, bool rightToLeft, out Rectangle body, out Rectangle tab)
		{
			body = rect;
			tab = Rectangle.Empty;

			bool vertical = tabLocation == UltraWinDock.Location.Left || tabLocation == UltraWinDock.Location.Right;
			int extent = Math.Min(DEFAULT_TabExtent, (vertical ? rect.Width : rect.Height) / 3);
			int length = Math.Min(DEFAULT_TabLength, vertical ? rect.Height : rect.Width);
			int start = rightToLeft && !vertical ? rect.Right - length : rect.Left;

			switch (tabLocation)
			{
				case UltraWinDock.Location.Top:
					tab = new Rectangle(start, rect.Top, length, extent);
					body = new Rectangle(rect.Left, rect.Top + extent, rect.Width, rect.Height - extent);
					break;
				case UltraWinDock.Location.Bottom:
					tab = new Rectangle(start, rect.Bottom - extent, length, extent);
					body = new Rectangle(rect.Left, rect.Top, rect.Width, rect.Height - extent);
					break;
				case UltraWinDock.Location.Left:
					tab = new Rectangle(rect.Left, rect.Top, extent, length);
					body = new Rectangle(rect.Left + extent, rect.Top, rect.Width - extent, rect.Height);
					break;
				case UltraWinDock.Location.Right:
					tab = new Rectangle(rect.Right - extent, rect.Top, extent, length);
					body = new Rectangle(rect.Left, rect.Top, rect.Width - extent, rect.Height);
					break;
			}
		}

		/// <summary>Returns the rectangles of a tab shaped frame: the sides of the body and of the tab on one side.</summary>
		public static Rectangle[] GetTabRects(Rectangle rect, int thickness, UltraWinDock.Location tabLocation)
		{
			Rectangle body, tab;
			GetTabParts(rect, tabLocation, false, out body, out tab);

			Rectangle[] bodyRects = GetRects(body, thickness);

			if (tab.IsEmpty)
				return bodyRects;

			Rectangle[] tabRects = GetRects(tab, thickness);
			Rectangle[] rects = new Rectangle[bodyRects.Length + tabRects.Length];
			bodyRects.CopyTo(rects, 0);
			tabRects.CopyTo(rects, bodyRects.Length);

			return rects;
		}

		/// <summary>Returns the region of a tab shaped frame: the body and the tab on one side.</summary>
		public static Region GetTabRegion(Rectangle rect, UltraWinDock.Location tabLocation, bool rightToLeft)
		{
			Rectangle body, tab;
			GetTabParts(rect, tabLocation, rightToLeft, out body, out tab);

			Region region = new Region(body);

			if (!tab.IsEmpty)
				region.Union(tab);

			return region;
		}

		/// <summary>Draws a reversible tab shaped frame on the screen: the body and the tab on one side.</summary>
		public static void DrawTabRectFrame(Rectangle rect, UltraWinDock.Location tabLocation)
		{
			Rectangle body, tab;
			GetTabParts(rect, tabLocation, false, out body, out tab);

			ControlPaint.DrawReversibleFrame(body, SystemColors.Highlight, FrameStyle.Thick);

			if (!tab.IsEmpty)
				ControlPaint.DrawReversibleFrame(tab, SystemColors.Highlight, FrameStyle.Thick);
		}
	}
}
