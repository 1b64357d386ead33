using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.FormattedLinkLabel
{
	#region BorderSides

	/// <summary>
	/// Specifies what sides of a <see cref="UltraFormattedLinkLabel"/> element a border should be drawn on.
	/// </summary>
	/// <remarks>
	/// <para class="body">These constants may be combined together to specify multiple borders even using the <see cref="Default"/> value lets you get the <see cref="UltraFormattedLinkLabel"/> element’s default borders.</para>
	/// </remarks>
	[Flags]
	public enum BorderSides : int
	{
		/// <summary>
		/// Borders will be drawn around all four sides of the element.
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.BorderSides.All")]
		All = Left | Right | Top | Bottom,

		/// <summary>
		/// No border
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.BorderSides.None")]
		None = 0,

		/// <summary>
		/// Default
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.BorderSides.Default")]
		Default = 1,

		/// <summary>
		/// A border along the Left edge of the element's specified rectangle.
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.BorderSides.Left")]
		Left = 2,

		/// <summary>
		/// A border along the Right edge of the element's specified rectangle.
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.BorderSides.Right")]
		Right = 4,

		/// <summary>
		/// A border along the Top edge of the element's specified rectangle.
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.BorderSides.Top")]
		Top = 8,


		/// <summary>
		/// A border along the Bottom edge of the element's specified rectangle.
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.BorderSides.Bottom")]
		Bottom = 16
	}

	#endregion // BorderSides

	#region ClearFloatingElements
	/// <summary>
	/// Specifies how <see cref="UltraFormattedLinkLabel"/> elements should clear floating "Left" and 
	/// "Right" elements relative to the floating element, similar to the HTML clear attribute. 
	/// </summary>
	public enum ClearFloatingElements
	{
		/// <summary>
		/// Element will use its default settings to clear floating elements.
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.ClearFloatingElements.Default")]
		Default = 0,

		/// <summary>
		/// Element will be not be cleared from the floating 'Left' or 'Right' elements.
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.ClearFloatingElements.None")]
		None = 1,

		/// <summary>
		/// Element will be cleared such that it appears 'Below' the floating 'Left' element.
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.ClearFloatingElements.Left")]
		Left,

		/// <summary>
		/// Element will be cleared such that it appears 'Below' the floating 'Right' element.
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.ClearFloatingElements.Right")]
		Right,

		/// <summary>
		/// Element will be cleared such that it appears 'Below' the floating 'Left' or 'Right' elements.
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.ClearFloatingElements.All")]
		All
	}
	#endregion // ClearFloatingElements

	#region VerticalAlignement

	/// <summary>
	/// Specifies the vertical alignment of two sibling <see cref="UltraFormattedLinkLabel"/> elements when and
	/// how the vertical position the elements within their parent element is determined.
	/// </summary>
	public enum VerticalAlignment
	{
		/// <summary>
		/// Element will use its default to determine its vertical positioning relative to its siblings.
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.VerticalAlignment.Default")]
		Default = 0,


		/// <summary>
		/// Element will be vertically aligned according to their baseline.
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.VerticalAlignment.BaseLine")]
		BaseLine = 1,


		/// <summary>
		/// Element will be vertically aligned to the top edge of its parent element and direct siblings.
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.VerticalAlignment.Top")]
		Top = 2,


		/// <summary>
		/// Element will be vertically aligned to the bottom edge of its parent element and direct siblings.
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.VerticalAlignment.Bottom")]
		Bottom = 3,


		/// <summary>
		/// Element will be vertically aligned to the middle of its parent element and direct siblings.
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.VerticalAlignment.Middle")]
		Middle = 4,


		/// <summary>
		/// Element will be subscripted as if it was subscript formatted text.
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.VerticalAlignment.Sub")]
		Sub = 5,


		/// <summary>
		/// Element will be superscripted as if it was superscript formatted text.
		/// </summary>
		[LocalizedDescription("DisplayName_Infragistics.Win.FormattedLinkLabel.VerticalAlignment.Super")]
		Super = 6
	}
	#endregion // VerticalAlignement
}
