using System;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// An undrawn strip along the rounded border of the form that resizes the form.
	/// </summary>
	public class UltraStatusBarBorderAreaResizeUIElement : UIElement
	{
		/// <summary>
		/// Creates the strip with the hit test code it stands for.
		/// </summary>
		public UltraStatusBarBorderAreaResizeUIElement(UIElement parent, UltraStatusBar statusBar, int hitTestCode)
			: base(parent)
		{
		}

		/// <summary>
		/// The strip is not drawn.
		/// </summary>
		public override bool IsElementDrawn
		{
			get { return false; }
		}
	}
}
