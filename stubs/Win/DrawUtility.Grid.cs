// Stand-in for the Win framework's drawing helpers (Infragistics.Win.DrawUtility): the members the value-list pieces call.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial class DrawUtility
	{
		/// <summary>The widths of the borders of the style on all sides.</summary>
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle borderStyle)
		{
			return CalculateBorderWidths(borderStyle, Border3DSide.All);
		}

		/// <summary>The string format texts of the owner are measured and drawn with.</summary>
		public static StringFormat GetGdiDrawStringFlags(IValueListOwner owner)
		{
			StringFormat format = (StringFormat)StringFormat.GenericDefault.Clone();
			format.FormatFlags |= StringFormatFlags.NoWrap;
			return format;
		}
	}
}
