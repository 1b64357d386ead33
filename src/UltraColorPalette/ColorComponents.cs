namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	/// The colour components in which an <see cref="UltraColorPalette"/> shows colour values.
	/// </summary>
	public enum ColorComponents
	{
		/// <summary>
		/// Red, green and blue.
		/// </summary>
		RGB = 0,

		/// <summary>
		/// Hue, saturation and lightness.
		/// </summary>
		HSL = 1,

		/// <summary>
		/// Cyan, magenta, yellow and black.
		/// </summary>
		CMYK = 2,
	}
}
