using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
	/// <summary>
	/// The main element of an <see cref="UltraColorPalette"/>: the standard colour wells, the custom palette and a
	/// line with the components of the picked colour.
	/// </summary>
	public class UltraColorPaletteUIElement : ControlUIElementBase
	{
		#region Constants

		internal const int DEFAULT_WellSize = 16;
		internal const int DEFAULT_WellSpacing = 4;
		internal const int DEFAULT_Columns = 8;

		internal static readonly Color[] StandardColors = new Color[]
		{
			Color.Black, Color.Gray, Color.Maroon, Color.Olive, Color.Green, Color.Teal, Color.Navy, Color.Purple,
			Color.White, Color.Silver, Color.Red, Color.Yellow, Color.Lime, Color.Aqua, Color.Blue, Color.Fuchsia
		};

		#endregion //Constants

		#region Private Members

		private UltraColorPalette colorPalette;
		private Rectangle componentsRect;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates the main element of the palette.
		/// </summary>
		public UltraColorPaletteUIElement(UltraColorPalette colorPalette)
			: base(colorPalette, colorPalette)
		{
			this.colorPalette = colorPalette;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The palette the element belongs to.
		/// </summary>
		public UltraColorPalette ColorPalette
		{
			get { return this.colorPalette; }
		}

		/// <summary>
		/// The palette is drawn with a solid border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		#endregion //Properties

		#region Methods

		#region TerminateCapture

		/// <summary>
		/// Ends the mouse capture of the element that has it.
		/// </summary>
		public void TerminateCapture()
		{
			this.CaptureMouseForElement(null);
		}

		#endregion //TerminateCapture

		#region PositionChildElements

		/// <summary>
		/// Places the standard wells in rows, the custom palette below them and the components line at the bottom.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;
			int step = DEFAULT_WellSize + DEFAULT_WellSpacing;

			this.ChildElements.Clear();

			for (int i = 0; i < StandardColors.Length; i++)
			{
				Point coords = new Point(i % DEFAULT_Columns, i / DEFAULT_Columns);
				ColorWellUIElement well = new ColorWellUIElement(this, StandardColors[i], i, coords);
				well.Rect = new Rectangle(rect.X + DEFAULT_WellSpacing + coords.X * step, rect.Y + DEFAULT_WellSpacing + coords.Y * step, DEFAULT_WellSize, DEFAULT_WellSize);
				this.ChildElements.Add(well);
			}

			int rows = (StandardColors.Length + DEFAULT_Columns - 1) / DEFAULT_Columns;
			int top = rect.Y + DEFAULT_WellSpacing + rows * step;

			CustomPaletteUIElement customPalette = new CustomPaletteUIElement(this);
			customPalette.Rect = new Rectangle(rect.X, top, rect.Width, DEFAULT_WellSize + 2 * DEFAULT_WellSpacing);
			this.ChildElements.Add(customPalette);

			this.componentsRect = new Rectangle(rect.X + DEFAULT_WellSpacing, customPalette.Rect.Bottom, rect.Width - 2 * DEFAULT_WellSpacing, Math.Max(0, rect.Bottom - customPalette.Rect.Bottom));
		}

		#endregion //PositionChildElements

		#region DrawForeground

		/// <summary>
		/// Writes the components of the picked colour.
		/// </summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Color color = this.colorPalette.Color;
			if (color.IsEmpty || this.componentsRect.Height <= 0)
				return;

			string text = GetComponentsText(color, this.colorPalette.ColorComponentsResolved);
			TextRenderer.DrawText(drawParams.Graphics, text, this.colorPalette.Font, this.componentsRect, this.colorPalette.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
		}

		#endregion //DrawForeground

		#region GetComponentsText

		/// <summary>
		/// Returns the colour's values in the components.
		/// </summary>
		internal static string GetComponentsText(Color color, ColorComponents colorComponents)
		{
			switch (colorComponents)
			{
				case ColorComponents.HSL:
					return string.Format("H: {0:0}  S: {1:0}%  L: {2:0}%", color.GetHue(), color.GetSaturation() * 100, color.GetBrightness() * 100);

				case ColorComponents.CMYK:
					float r = color.R / 255f, g = color.G / 255f, b = color.B / 255f;
					float k = 1 - Math.Max(r, Math.Max(g, b));
					float c = k < 1 ? (1 - r - k) / (1 - k) : 0;
					float m = k < 1 ? (1 - g - k) / (1 - k) : 0;
					float y = k < 1 ? (1 - b - k) / (1 - k) : 0;
					return string.Format("C: {0:0}%  M: {1:0}%  Y: {2:0}%  K: {3:0}%", c * 100, m * 100, y * 100, k * 100);

				default:
					return string.Format("R: {0}  G: {1}  B: {2}", color.R, color.G, color.B);
			}
		}

		#endregion //GetComponentsText

		#endregion //Methods
	}
}
