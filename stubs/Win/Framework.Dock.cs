// Stand-ins for the Win framework members and helpers that only the dock manager calls: utilities, drawing, themes, native methods, managers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region Utilities

	internal static partial class Utilities
	{
		/// <summary>Creates the largest font of the appearances, starting from the base font.</summary>
		internal static Font CreateLargestFont(AppearanceData[] appearances, Font baseFont, object drawStringFlags)
		{
			Font largest = null;

			if (appearances != null)
			{
				foreach (AppearanceData appearance in appearances)
				{
					Font font = appearance.CreateFont(baseFont);

					if (font == null)
						continue;

					if (largest == null || font.Height > largest.Height)
					{
						if (largest != null)
							largest.Dispose();

						largest = font;
					}
					else
						font.Dispose();
				}
			}

			return largest != null ? largest : (Font)baseFont.Clone();
		}
	}

	#endregion //Utilities

	#region DrawUtility

	/// <summary>Shape corners.</summary>
	[Flags]
	public enum Corners
	{
		/// <summary>TopLeft</summary>
		TopLeft = 1,
		/// <summary>TopRight</summary>
		TopRight = 2,
		/// <summary>BottomLeft</summary>
		BottomLeft = 4,
		/// <summary>BottomRight</summary>
		BottomRight = 8,
		/// <summary>Top</summary>
		Top = TopLeft | TopRight,
		/// <summary>Bottom</summary>
		Bottom = BottomLeft | BottomRight
	}

	public partial class DrawUtility
	{
		/// <summary>Returns the flags used to measure and draw text with GDI.</summary>
		public TextFormatFlags GetGdiDrawStringFlags(object owner)
		{
			return TextFormatFlags.Default;
		}

		/// <summary>Creates the region of a border, with the given corners rounded for rounded styles.</summary>
		public static Region CreateBorderRegion(Rectangle rect, UIElementBorderStyle borderStyle, Corners corners)
		{
			if (borderStyle != UIElementBorderStyle.Rounded4 || rect.Width < 4 || rect.Height < 4)
				return new Region(rect);

			using (GraphicsPath path = new GraphicsPath())
			{
				int r = 4;
				path.AddLine(rect.Left + ((corners & Corners.TopLeft) != 0 ? r : 0), rect.Top, rect.Right - ((corners & Corners.TopRight) != 0 ? r : 0), rect.Top);
				path.AddLine(rect.Right, rect.Top + ((corners & Corners.TopRight) != 0 ? r : 0), rect.Right, rect.Bottom - ((corners & Corners.BottomRight) != 0 ? r : 0));
				path.AddLine(rect.Right - ((corners & Corners.BottomRight) != 0 ? r : 0), rect.Bottom, rect.Left + ((corners & Corners.BottomLeft) != 0 ? r : 0), rect.Bottom);
				path.AddLine(rect.Left, rect.Bottom - ((corners & Corners.BottomLeft) != 0 ? r : 0), rect.Left, rect.Top + ((corners & Corners.TopLeft) != 0 ? r : 0));
				path.CloseFigure();

				return new Region(path);
			}
		}
	}

	#endregion //DrawUtility

	#region Themes

	/// <summary>Colours of the current system theme.</summary>
	public enum SystemColor
	{
		/// <summary>InactiveCaption</summary>
		InactiveCaption,
		/// <summary>ControlDark</summary>
		ControlDark
	}

	/// <summary>Parts and states of a themed window.</summary>
	public class ThemedWindow
	{
		/// <summary>Enabled state of a window.</summary>
		public enum WindowEnabledState { Active, Inactive, Disabled }

		/// <summary>Caption buttons.</summary>
		public enum SystemButtonType { Close, Minimize, Maximize, Restore }

		/// <summary>Frame parts.</summary>
		public enum FramePart { Left, Right, Bottom }

		/// <summary>Window states.</summary>
		public enum WindowState { Normal }

		/// <summary>Draws a frame part; false when themes are not drawn.</summary>
		public bool DrawWindowFrame(bool toolWindow, FramePart part, bool isActive, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			return false;
		}

		/// <summary>Draws a caption; false when themes are not drawn.</summary>
		public bool DrawWindowCaption(bool toolWindow, WindowState windowState, WindowEnabledState enabledState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			return false;
		}

		/// <summary>Draws a caption button; false when themes are not drawn.</summary>
		public bool DrawButton(SystemButtonType buttonType, UIElementButtonState state, bool toolWindow, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			return false;
		}

		/// <summary>Returns the theme colour, here the system colour.</summary>
		public Color GetThemeSystemColor(SystemColor color)
		{
			return color == SystemColor.InactiveCaption ? SystemColors.InactiveCaption : SystemColors.ControlDark;
		}
	}

	/// <summary>Explorer theme parts.</summary>
	public class ThemedExplorer
	{
		/// <summary>Draws a pin button; false when themes are not drawn.</summary>
		public bool DrawPinButton(bool pinned, UIElementButtonState state, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, bool toolWindow)
		{
			return false;
		}
	}

	public static partial class XPThemes
	{
		private static readonly ThemedWindow window = new ThemedWindow();
		private static readonly ThemedExplorer explorer = new ThemedExplorer();

		/// <summary>Window theme parts.</summary>
		public static ThemedWindow Window { get { return window; } }

		/// <summary>Explorer theme parts.</summary>
		public static ThemedExplorer Explorer { get { return explorer; } }
	}

	/// <summary>Colours of the Office 2003 look.</summary>
	public static class Office2003Colors
	{
		/// <summary>Text of a floating toolbar caption.</summary>
		public static Color FloatingToolbarCaptionText { get { return SystemColors.ActiveCaptionText; } }

		/// <summary>Dark square of a grab handle.</summary>
		public static Color GrabHandleDarkSquare { get { return SystemColors.ControlDark; } }
	}

	#endregion //Themes

	#region Win32

	/// <summary>Windows message numbers.</summary>
	public static class Win32
	{
		/// <summary>Message numbers.</summary>
		public enum WM
		{
			/// <summary>WM_GETMINMAXINFO</summary>
			GETMINMAXINFO = 0x24,
			/// <summary>WM_MOUSEACTIVATE</summary>
			MOUSEACTIVATE = 0x21
		}
	}

	#endregion //Win32

	#region Managers

	/// <summary>Helpers for images.</summary>
	public static class ImageManager
	{
		/// <summary>Creates the region of the bitmap's pixels that are not the transparent colour or fully transparent.</summary>
		public static Region CreateBitmapRegion(Bitmap bitmap, Color transparentColor)
		{
			Region region = new Region(Rectangle.Empty);

			for (int y = 0; y < bitmap.Height; y++)
			{
				int start = -1;

				for (int x = 0; x <= bitmap.Width; x++)
				{
					bool opaque = x < bitmap.Width && bitmap.GetPixel(x, y).A != 0 &&
						(transparentColor.IsEmpty || bitmap.GetPixel(x, y).ToArgb() != transparentColor.ToArgb());

					if (opaque && start < 0)
						start = x;
					else if (!opaque && start >= 0)
					{
						region.Union(new Rectangle(start, y, x - start, 1));
						start = -1;
					}
				}
			}

			return region;
		}
	}

	/// <summary>Offsets of the images of pressed buttons.</summary>
	public static class DrawCache
	{
		/// <summary>Returns how far the image of a button moves in the given state: one pixel when pressed.</summary>
		public static Size GetButtonImageOffset(UIElementButtonState state, UIElementButtonStyle style, UIElementButtonType type, bool isToolbar)
		{
			if (state == UIElementButtonState.Pressed || state == UIElementButtonState.StateButtonDown)
				return new Size(1, 1);

			return Size.Empty;
		}
	}

	/// <summary>Tracks the drop down shown by the application.</summary>
	public static class DropDownManager
	{
		/// <summary>Returns the control of the drop down being shown: none is shown through this manager, so null.</summary>
		public static Control GetCurrentDropDownControl(object owner)
		{
			return null;
		}
	}

	/// <summary>Holds the resource customizer of the application.</summary>
	public static class ResourceRepository
	{
		private static readonly Infragistics.Shared.ResourceCustomizer customizer = new Infragistics.Shared.ResourceCustomizer();

		/// <summary>The customizer.</summary>
		public static Infragistics.Shared.ResourceCustomizer Customizer { get { return customizer; } }
	}

	#endregion //Managers

}

namespace Infragistics.Win
{
	public abstract partial class UIElement
	{
		/// <summary>Returns the first old element of the type whose primary context is the given context.</summary>
		public static UIElement ExtractExistingElement(UIElementsCollection oldElements, Type type, bool removeFromList, object context)
		{
			if (oldElements == null)
				return null;

			for (int i = 0; i < oldElements.Count; i++)
			{
				UIElement element = oldElements[i];

				if (element != null && element.GetType() == type && element.PrimaryContext == context)
				{
					if (removeFromList)
						oldElements.RemoveAt(i);

					return element;
				}
			}

			return null;
		}

	}

	public partial class ControlParentManager
	{
		/// <summary>Stops watching the parent chain.</summary>
		public void Clear()
		{
			this.Dispose();
		}
	}

	/// <summary>Identifies the font properties in change notifications.</summary>
	public enum FontDataPropIds
	{
	}
}

namespace Infragistics.Win
{
	/// <summary>A tooltip shown over a control at the mouse position.</summary>
	public class ToolTip : IDisposable
	{
		private Control control;
		private System.Windows.Forms.ToolTip tip;
		private string toolTipText;

		/// <summary>Creates a tooltip for the control.</summary>
		public ToolTip(Control control, Infragistics.Win.AppStyling.ComponentRole componentRole)
		{
			this.control = control;
		}

		/// <summary>Text shown.</summary>
		public string ToolTipText
		{
			get { return this.toolTipText; }
			set { this.toolTipText = value; }
		}

		/// <summary>Shows the text below the mouse.</summary>
		public void Show()
		{
			if (this.control == null || this.control.IsDisposed || string.IsNullOrEmpty(this.toolTipText))
				return;

			if (this.tip == null)
				this.tip = new System.Windows.Forms.ToolTip();

			Point pt = this.control.PointToClient(Control.MousePosition);
			pt.Offset(0, Cursor.Current != null ? Cursor.Current.Size.Height : 16);

			this.tip.Show(this.toolTipText, this.control, pt);
		}

		/// <summary>Hides the text.</summary>
		public void Hide()
		{
			if (this.tip != null && this.control != null && !this.control.IsDisposed)
				this.tip.Hide(this.control);
		}

		/// <summary>Releases the tooltip.</summary>
		public void Dispose()
		{
			if (this.tip != null)
			{
				this.tip.Dispose();
				this.tip = null;
			}

			this.control = null;
		}
	}
}

namespace Infragistics.Shared
{
	public partial class UltraPropertyPageBase
	{
		/// <summary>Marks the page as holding no pending changes; the page keeps none of its own.</summary>
		protected void Clean()
		{
		}
	}
}
