// Stand-in for the Win framework's drawing helpers (Infragistics.Win.DrawUtility): plain System.Drawing work.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Drawing helpers of the Win framework.
	/// </summary>
	public partial class DrawUtility
	{
		/// <summary>The widths of the borders of the style on the sides.</summary>
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle borderStyle, Border3DSide sides)
		{
			int width = BorderWidth(borderStyle);
			UIElementBorderWidths widths = new UIElementBorderWidths();

			if ((sides & Border3DSide.Left) != 0)
				widths.Left = width;
			if ((sides & Border3DSide.Top) != 0)
				widths.Top = width;
			if ((sides & Border3DSide.Right) != 0)
				widths.Right = width;
			if ((sides & Border3DSide.Bottom) != 0)
				widths.Bottom = width;

			return widths;
		}

		/// <summary>The widths of the borders of the style on the sides.</summary>
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle borderStyle, Border3DSide sides, UIElement element)
		{
			return CalculateBorderWidths(borderStyle, sides);
		}

		private static int BorderWidth(UIElementBorderStyle borderStyle)
		{
			switch (borderStyle)
			{
				case UIElementBorderStyle.None:
				case UIElementBorderStyle.Default:
					return 0;
				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.Raised:
				case UIElementBorderStyle.Etched:
				case UIElementBorderStyle.Outset:
				case UIElementBorderStyle.Rounded4Thick:
					return 2;
				default:
					return 1;
			}
		}

		/// <summary>Draws borders of the style on the sides of the rectangle.</summary>
		public static void DrawBorders(Graphics graphics, Rectangle rect, UIElementBorderStyle borderStyle, Border3DSide sides, Color borderColor, Color baseColor)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
				return;

			switch (borderStyle)
			{
				case UIElementBorderStyle.None:
				case UIElementBorderStyle.Default:
					return;
				case UIElementBorderStyle.Inset:
					ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.Sunken, sides);
					return;
				case UIElementBorderStyle.InsetSoft:
					ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.SunkenOuter, sides);
					return;
				case UIElementBorderStyle.Raised:
					ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.Raised, sides);
					return;
				case UIElementBorderStyle.RaisedSoft:
					ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.RaisedInner, sides);
					return;
				case UIElementBorderStyle.Etched:
					ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.Etched, sides);
					return;
				case UIElementBorderStyle.Outset:
					ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.Bump, sides);
					return;
			}

			using (Pen pen = new Pen(borderColor, borderStyle == UIElementBorderStyle.Rounded4Thick ? 2f : 1f))
			{
				if (borderStyle == UIElementBorderStyle.Dotted)
					pen.DashStyle = DashStyle.Dot;
				else if (borderStyle == UIElementBorderStyle.Dashed)
					pen.DashStyle = DashStyle.Dash;

				int right = rect.Right - 1;
				int bottom = rect.Bottom - 1;

				if ((sides & Border3DSide.Left) != 0)
					graphics.DrawLine(pen, rect.Left, rect.Top, rect.Left, bottom);
				if ((sides & Border3DSide.Top) != 0)
					graphics.DrawLine(pen, rect.Left, rect.Top, right, rect.Top);
				if ((sides & Border3DSide.Right) != 0)
					graphics.DrawLine(pen, right, rect.Top, right, bottom);
				if ((sides & Border3DSide.Bottom) != 0)
					graphics.DrawLine(pen, rect.Left, bottom, right, bottom);
			}
		}

		/// <summary>Fills the rectangle with the background colour, or the gradient, of the appearance.</summary>
		public static void DrawBackColor(Graphics graphics, ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled, Blend blend)
		{
			if (graphics == null || rect.Width <= 0 || rect.Height <= 0)
				return;

			Color color = appearance.GetBackColor(enabled);
			if (color.IsEmpty || color.A == 0)
				return;

			Color color2 = appearance.BackColor2;
			GradientStyle style = appearance.BackGradientStyle;

			if (!color2.IsEmpty && (style == GradientStyle.Vertical || style == GradientStyle.Horizontal
				|| style == GradientStyle.ForwardDiagonal || style == GradientStyle.BackwardDiagonal
				|| style >= GradientStyle.GlassTop20))
			{
				// In this stub every gradient style from GlassTop20 onward falls through to this
				// plain vertical linear gradient, whereas the Win framework draws those styles
				// with its glass highlight.
				LinearGradientMode mode = LinearGradientMode.Vertical;
				if (style == GradientStyle.Horizontal)
					mode = LinearGradientMode.Horizontal;
				else if (style == GradientStyle.ForwardDiagonal)
					mode = LinearGradientMode.ForwardDiagonal;
				else if (style == GradientStyle.BackwardDiagonal)
					mode = LinearGradientMode.BackwardDiagonal;

				using (LinearGradientBrush brush = new LinearGradientBrush(rect, color, color2, mode))
				{
					if (blend != null)
						brush.Blend = blend;

					graphics.FillRectangle(brush, rect);
				}
				return;
			}

			using (SolidBrush brush = new SolidBrush(color))
				graphics.FillRectangle(brush, rect);
		}

		/// <summary>Fills the rectangle with the background of the appearance.</summary>
		public static void DrawBackColor(Control control, Graphics graphics, ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled)
		{
			DrawBackColor(graphics, ref appearance, rect, invalidRect, enabled, null);
		}

		/// <summary>Places the rectangle horizontally inside the bounds.</summary>
		public static void AdjustHAlign(HAlign hAlign, ref Rectangle rect, Rectangle bounds)
		{
			switch (hAlign)
			{
				case HAlign.Center:
					rect.X = bounds.X + (bounds.Width - rect.Width) / 2;
					break;
				case HAlign.Right:
					rect.X = bounds.Right - rect.Width;
					break;
				default:
					rect.X = bounds.X;
					break;
			}
		}

		/// <summary>Places the rectangle vertically inside the bounds.</summary>
		public static void AdjustVAlign(VAlign vAlign, ref Rectangle rect, Rectangle bounds)
		{
			switch (vAlign)
			{
				case VAlign.Top:
					rect.Y = bounds.Y;
					break;
				case VAlign.Bottom:
					rect.Y = bounds.Bottom - rect.Height;
					break;
				default:
					rect.Y = bounds.Y + (bounds.Height - rect.Height) / 2;
					break;
			}
		}

		/// <summary>A darker colour.</summary>
		public static Color Dark(Color color)
		{
			return ControlPaint.Dark(color);
		}

		/// <summary>A much darker colour.</summary>
		public static Color DarkDark(Color color)
		{
			return ControlPaint.DarkDark(color);
		}

		/// <summary>A lighter colour.</summary>
		public static Color Light(Color color)
		{
			return ControlPaint.Light(color);
		}

		/// <summary>A much lighter colour.</summary>
		public static Color LightLight(Color color)
		{
			return ControlPaint.LightLight(color);
		}

		/// <summary>The icon as a bitmap.</summary>
		public static Bitmap IconToBitmap(Icon icon)
		{
			return icon != null ? icon.ToBitmap() : null;
		}

		/// <summary>The size of the text in the font.</summary>
		public static SizeF MeasureString(Graphics graphics, string text, Font font, StringFormat format)
		{
			if (graphics == null || string.IsNullOrEmpty(text))
				return SizeF.Empty;

			return format != null ? graphics.MeasureString(text, font, PointF.Empty, format) : graphics.MeasureString(text, font);
		}

		/// <summary>A graphics to measure with.</summary>
		public static Graphics GetCachedGraphics(Control control)
		{
			// In this stub each call creates a new Graphics, from the control's handle or from a
			// 1x1 bitmap, instead of handing out a shared cached one, and BeginGraphicsCaching and
			// EndGraphicsCaching do nothing around it.
			if (control != null && control.IsHandleCreated)
				return control.CreateGraphics();

			return Graphics.FromImage(new Bitmap(1, 1));
		}

		/// <summary>Releases a graphics got from GetCachedGraphics.</summary>
		public static void ReleaseCachedGraphics(Graphics graphics)
		{
			if (graphics != null)
				graphics.Dispose();
		}

		/// <summary>Starts a batch of measuring.</summary>
		public static void BeginGraphicsCaching()
		{
		}

		/// <summary>Ends a batch of measuring.</summary>
		public static void EndGraphicsCaching()
		{
		}

		/// <summary>The button style, made flat when asked.</summary>
		public static UIElementButtonStyle AdjustedButtonStyle(UIElementButtonStyle buttonStyle, bool flatMode)
		{
			if (!flatMode)
				return buttonStyle;

			switch (buttonStyle)
			{
				case UIElementButtonStyle.Button3D:
				case UIElementButtonStyle.Button3DOldStyle:
				case UIElementButtonStyle.Standard:
					return UIElementButtonStyle.Flat;
				default:
					return buttonStyle;
			}
		}

		/// <summary>Draws a shadow of the depth to the right of and below the rectangle.</summary>
		public static void DrawBorderShadow(Graphics graphics, Rectangle invalidRect, Rectangle rect, Color color, int alpha, int offset, int depth)
		{
			if (graphics == null || depth <= 0)
				return;

			using (SolidBrush brush = new SolidBrush(Color.FromArgb(Math.Max(0, Math.Min(255, alpha)), color)))
			{
				graphics.FillRectangle(brush, rect.Right, rect.Top + depth + offset, depth, rect.Height);
				graphics.FillRectangle(brush, rect.Left + depth + offset, rect.Bottom, rect.Width - depth - offset, depth);
			}
		}

		/// <summary>The border style, made flat when asked.</summary>
		public static UIElementBorderStyle AdjustBorderStyle(UIElementBorderStyle borderStyle, bool flatMode)
		{
			if (!flatMode)
				return borderStyle;

			switch (borderStyle)
			{
				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.Raised:
				case UIElementBorderStyle.Etched:
				case UIElementBorderStyle.Outset:
				case UIElementBorderStyle.InsetSoft:
				case UIElementBorderStyle.RaisedSoft:
					return UIElementBorderStyle.Solid;
				default:
					return borderStyle;
			}
		}
	}
}
