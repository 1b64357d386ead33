using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraColorPalette.UIElements
{
	/// <summary>
	/// The button at the end of the custom palette; a click asks for a colour and adds it to the custom colours.
	/// </summary>
	public class AddCustomColorButtonUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Creates the button in the custom palette.
		/// </summary>
		public AddCustomColorButtonUIElement(CustomPaletteUIElement parent)
			: base(parent)
		{
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The button is drawn raised.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.RaisedSoft; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Draws a plus sign.
		/// </summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle rect = this.RectInsideBorders;
			int x = rect.X + rect.Width / 2;
			int y = rect.Y + rect.Height / 2;
			int arm = Math.Max(1, rect.Width / 2 - 2);

			drawParams.Graphics.DrawLine(SystemPens.ControlText, x - arm, y, x + arm, y);
			drawParams.Graphics.DrawLine(SystemPens.ControlText, x, y - arm, x, y + arm);
		}

		/// <summary>
		/// Asks for a colour and adds it to the custom colours.
		/// </summary>
		protected internal override void OnClick()
		{
			UltraColorPalette colorPalette = ((UltraColorPaletteUIElement)this.ControlElement).ColorPalette;

			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = colorPalette.Color;
				if (dialog.ShowDialog(colorPalette) == DialogResult.OK)
					colorPalette.PaletteInfo.CustomColors.Add(dialog.Color);
			}
		}

		#endregion //Methods
	}
}
