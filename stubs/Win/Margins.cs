// Stand-in for the Win framework's Margins: the space left on each side of an area.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// The space left on each side of an area.
	/// </summary>
	public class Margins
	{
		private int left;
		private int top;
		private int right;
		private int bottom;

		/// <summary>Creates margins with no space.</summary>
		public Margins()
		{
		}

		/// <summary>Creates margins with the space on each side.</summary>
		public Margins(int left, int top, int right, int bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		/// <summary>Space on the left.</summary>
		public int Left
		{
			get { return this.left; }
		}

		/// <summary>Space on the top.</summary>
		public int Top
		{
			get { return this.top; }
		}

		/// <summary>The space on the left and right together.</summary>
		public int Width
		{
			get { return this.left + this.right; }
		}

		/// <summary>The space on the top and bottom together.</summary>
		public int Height
		{
			get { return this.top + this.bottom; }
		}

		/// <summary>Returns the rectangle with the margins taken off its sides.</summary>
		public Rectangle Deflate(Rectangle rect)
		{
			return new Rectangle(rect.X + this.left, rect.Y + this.top,
				Math.Max(0, rect.Width - this.Width), Math.Max(0, rect.Height - this.Height));
		}
	}
}
