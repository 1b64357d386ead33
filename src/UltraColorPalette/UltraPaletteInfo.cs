using System;
using System.Drawing;

namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	/// The state of an <see cref="UltraColorPalette"/>: its custom colours and the components in which colours are shown.
	/// </summary>
	public class UltraPaletteInfo
	{
		#region Constants

		internal const ColorComponents DEFAULT_ColorComponents = ColorComponents.RGB;

		#endregion //Constants

		#region Private Members

		private UltraColorPalette colorPalette;
		private CustomColorsCollection customColors;
		private ColorComponents colorComponents = DEFAULT_ColorComponents;

		#endregion //Private Members

		#region Constructor

		internal UltraPaletteInfo(UltraColorPalette colorPalette)
		{
			this.colorPalette = colorPalette;
			this.customColors = new CustomColorsCollection();
			this.customColors.CollectionChanged += new EventHandler(this.OnCustomColorsChanged);
		}

		#endregion //Constructor

		#region Properties

		#region ColorComponents

		/// <summary>
		/// Returns/sets the colour components in which colour values are shown.
		/// </summary>
		public ColorComponents ColorComponents
		{
			get { return this.colorComponents; }
			set
			{
				if (this.colorComponents == value)
					return;

				this.colorComponents = value;
				this.colorPalette.OnPaletteInfoChanged();
			}
		}

		#endregion //ColorComponents

		#region CustomColors

		/// <summary>
		/// The custom colours of the palette, in the order they are shown.
		/// </summary>
		public CustomColorsCollection CustomColors
		{
			get { return this.customColors; }
		}

		#endregion //CustomColors

		#endregion //Properties

		#region Methods

		#region InsertCustomColor

		/// <summary>
		/// Inserts a custom colour at the index.
		/// </summary>
		public void InsertCustomColor(int index, Color color)
		{
			this.customColors.Insert(index, color);
		}

		#endregion //InsertCustomColor

		#region RemoveCustomColorAt

		/// <summary>
		/// Removes the custom colour at the index.
		/// </summary>
		public void RemoveCustomColorAt(int index)
		{
			this.customColors.RemoveAt(index);
		}

		#endregion //RemoveCustomColorAt

		#region OnCustomColorsChanged

		private void OnCustomColorsChanged(object sender, EventArgs e)
		{
			this.colorPalette.OnPaletteInfoChanged();
		}

		#endregion //OnCustomColorsChanged

		#endregion //Methods
	}
}
