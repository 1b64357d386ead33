// Stand-in for the Win framework's UIElement (Infragistics.Win.UIElement): the member the colour palette calls.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	public abstract partial class UIElement
	{
		/// <summary>
		/// Draws the element and its children into a new bitmap of the element's size.
		/// </summary>
		public Bitmap DrawToBitmap(bool doubleBuffer, AlphaBlendMode alphaBlendMode)
		{
			Rectangle rect = this.Rect;
			Bitmap bitmap = new Bitmap(Math.Max(1, rect.Width), Math.Max(1, rect.Height));

			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.TranslateTransform(-rect.X, -rect.Y);
				this.Draw(graphics, rect, doubleBuffer, alphaBlendMode);
			}

			return bitmap;
		}
	}
}
