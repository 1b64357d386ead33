using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// The grip at the right of the status bar that resizes the form.
	/// </summary>
	public class SizeGripUIElement : UIElement
	{
		/// <summary>
		/// Creates the grip.
		/// </summary>
		public SizeGripUIElement(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>
		/// The size grip role.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraStatusBar statusBar = this.Control as UltraStatusBar;
				return statusBar != null ? StyleUtils.GetRole(statusBar, StyleUtils.Role.SizeGrip) : null;
			}
		}

		/// <summary>
		/// The sizing cursor.
		/// </summary>
		public override Cursor Cursor
		{
			get { return Cursors.SizeNWSE; }
			set { }
		}

		/// <summary>
		/// Draws the grip.
		/// </summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			ControlPaint.DrawSizeGrip(drawParams.Graphics, SystemColors.Control, this.Rect);
		}
	}
}
