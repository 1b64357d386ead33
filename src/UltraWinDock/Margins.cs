using System;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
	#region Margins

	/// <summary>
	/// Represents internal spaces (insets) inside an element.
	/// </summary>
	public struct Margins
	{
		#region Fields

		private int left, top, right, bottom;

		#endregion //Fields
	
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="Margins"/> class.
		/// </summary>
		/// <param name="left">Left inset.</param>
		/// <param name="top">Top inset.</param>
		/// <param name="right">Right inset</param>
		/// <param name="bottom">Bottom inset.</param>
		public Margins(int left, int top, int right, int bottom)
		{
			// All fields must be assigned in a struct constructor before the property setters can
			// be used; the setters then reject negative inputs.
			this.left = this.top = this.right = this.bottom = 0;
			this.Left = left;
			this.Top = top;
			this.Right = right;
			this.Bottom = bottom;
		}

		#endregion //Constructor

		#region Left

		/// <summary>
		/// Gets or sets the left margin. Must not be negative.
		/// </summary>
		public int Left 
		{ 
			get 
			{ 
				return this.left; 
			}
			set
			{
				if ( value < 0 )
					throw new System.ArgumentException( Shared.SR.GetString("LE_V2_Exception_19"));

				this.left = value;
			}
		}
		#endregion //Left

		#region Right

		/// <summary>
		/// Gets or sets the right margin. Must not be negative.
		/// </summary>
		public int Right 
		{ 
			get 
			{ 
				return this.right; 
			}
			set
			{
				if ( value < 0 )
					throw new System.ArgumentException( Shared.SR.GetString("LE_V2_Exception_19"));

				this.right = value;
			}
		}
		#endregion //Right

		#region Top

		/// <summary>
		/// Gets or sets the top margin. Must not be negative.
		/// </summary>
		public int Top 
		{ 
			get 
			{ 
				return this.top; 
			}
			set
			{
				if ( value < 0 )
					throw new System.ArgumentException( Shared.SR.GetString("LE_V2_Exception_19"));

				this.top = value;
			}
		}
		#endregion //Top

		#region Bottom

		/// <summary>
		/// Gets or sets the bottom margin. Must not be negative.
		/// </summary>
		public int Bottom 
		{ 
			get 
			{ 
				return this.bottom; 
			}
			set
			{
				if ( value < 0 )
					throw new System.ArgumentException( Shared.SR.GetString("LE_V2_Exception_19"));

				this.bottom = value;
			}
		}
		#endregion //Bottom				

		#region Inflate

		/// <summary>
		/// Increases the size of the rectangle specified by border widths and sides of the 3d border.
		/// </summary>
		/// <param name="borders">Border widths.</param>
		/// <param name="sides">Sides of the 3d border.</param>
		public void Inflate(UIElementBorderWidths borders, System.Windows.Forms.Border3DSide sides)
		{
			// Border3DSide is a flag set, so each side is tested separately and several sides can
			// change in one call.
			if ((sides & System.Windows.Forms.Border3DSide.Left) == System.Windows.Forms.Border3DSide.Left)
				this.left += borders.Left;

			if ((sides & System.Windows.Forms.Border3DSide.Top) == System.Windows.Forms.Border3DSide.Top)
				this.top += borders.Top;

			if ((sides & System.Windows.Forms.Border3DSide.Right) == System.Windows.Forms.Border3DSide.Right)
				this.right += borders.Right;

			if ((sides & System.Windows.Forms.Border3DSide.Bottom) == System.Windows.Forms.Border3DSide.Bottom)
				this.bottom += borders.Bottom;

			// Adding a negative border width could push a side below zero, so the values are
			// clamped here too, not only in Deflate.
			this.EnforceMinimumValues();

		}
		#endregion Inflate

		#region Deflate

		/// <summary>
		/// Decrease the size of the rectangle specified by border widths and sides of the 3d border, providing that the values do not become negative.
		/// </summary>
		/// <param name="borders">Border widths.</param>
		/// <param name="sides">Sides of the 3d border.</param>
		public void Deflate(UIElementBorderWidths borders, System.Windows.Forms.Border3DSide sides)
		{
			// The fields are changed directly, bypassing the setters, so a side may go negative
			// for a moment before the clamp below.
			if ((sides & System.Windows.Forms.Border3DSide.Left) == System.Windows.Forms.Border3DSide.Left)
				this.left -= borders.Left;
			
			if ((sides & System.Windows.Forms.Border3DSide.Top) == System.Windows.Forms.Border3DSide.Top)
				this.top -= borders.Top;

			if ((sides & System.Windows.Forms.Border3DSide.Right) == System.Windows.Forms.Border3DSide.Right)
				this.right -= borders.Right;

			if ((sides & System.Windows.Forms.Border3DSide.Bottom) == System.Windows.Forms.Border3DSide.Bottom)
				this.bottom -= borders.Bottom;

			// Clamps to zero instead of throwing: left 2 deflated by a width of 5 ends at 0, not
			// -3.
			this.EnforceMinimumValues();
		}
		#endregion Deflate

		#region EnforceMinimumValues
		/// <summary>
		/// Keeps the rule the setters enforce, that no side is negative, after direct field
		/// arithmetic.
		/// </summary>
		private void EnforceMinimumValues()
		{
			if (this.left < 0)
				this.left = 0;
			
			if (this.top < 0)
				this.top = 0;

			if (this.right < 0)
				this.right = 0;

			if (this.bottom < 0)
				this.bottom = 0;
		}
		#endregion EnforceMinimumValues
	}

	#endregion Margins
}
