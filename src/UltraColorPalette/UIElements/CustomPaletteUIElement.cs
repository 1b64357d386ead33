using System;
using System.Drawing;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
	/// <summary>
	/// The row of custom colour wells of an <see cref="UltraColorPalette"/>, ended by the button that adds a colour.
	/// </summary>
	public class CustomPaletteUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Creates the custom palette under the main element.
		/// </summary>
		public CustomPaletteUIElement(UltraColorPaletteUIElement parent)
			: base(parent)
		{
		}

		#endregion //Constructor

		#region Methods

		#region PositionChildElements

		/// <summary>
		/// Places a well for each custom colour that fits, then the add button.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraColorPalette colorPalette = ((UltraColorPaletteUIElement)this.Parent).ColorPalette;
			CustomColorsCollection customColors = colorPalette.PaletteInfo.CustomColors;
			Rectangle rect = this.Rect;
			int size = UltraColorPaletteUIElement.DEFAULT_WellSize;
			int step = size + UltraColorPaletteUIElement.DEFAULT_WellSpacing;
			int left = rect.X + UltraColorPaletteUIElement.DEFAULT_WellSpacing;
			int top = rect.Y + UltraColorPaletteUIElement.DEFAULT_WellSpacing;

			this.ChildElements.Clear();

			int i = 0;
			for (; i < customColors.Count && left + (i + 2) * step <= rect.Right; i++)
			{
				ColorWellUIElement well = new ColorWellUIElement(this, customColors[i], i, new Point(i, 0));
				well.Rect = new Rectangle(left + i * step, top, size, size);
				this.ChildElements.Add(well);
			}

			AddCustomColorButtonUIElement addButton = new AddCustomColorButtonUIElement(this);
			addButton.Rect = new Rectangle(left + i * step, top, size, size);
			this.ChildElements.Add(addButton);
		}

		#endregion //PositionChildElements

		#region FindClosestColorWellUIElement

		/// <summary>
		/// Returns the custom well whose centre is nearest the point, or null when there is none.
		/// </summary>
		public ColorWellUIElement FindClosestColorWellUIElement(Point point)
		{
			ColorWellUIElement closest = null;
			int closestDistance = int.MaxValue;

			foreach (UIElement element in this.ChildElements)
			{
				ColorWellUIElement well = element as ColorWellUIElement;
				if (well == null)
					continue;

				int distance = Math.Abs(point.X - (well.Rect.Left + well.Rect.Width / 2));
				if (distance < closestDistance)
				{
					closest = well;
					closestDistance = distance;
				}
			}

			return closest;
		}

		#endregion //FindClosestColorWellUIElement

		#endregion //Methods
	}
}
