// Stand-in for the editor framework's bases of drop-down editor controls (their main element and their editor owner).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Base of the main element of a drop-down editor control: shows the control's text.
	/// </summary>
	public abstract class EditorWithTextDropDownControlUIElementBase : ControlUIElementBase
	{
		/// <summary>
		/// Creates the main element of the control.
		/// </summary>
		protected EditorWithTextDropDownControlUIElementBase(UltraControlBase control)
			: base(control, control)
		{
		}

		/// <summary>
		/// The control has a solid border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		/// <summary>
		/// Draws the control's text inside the borders, aligned right.
		/// </summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Control control = this.Control;
			Rectangle rect = this.RectInsideBorders;
			rect.Inflate(-2, 0);
			TextRenderer.DrawText(drawParams.Graphics, control.Text, control.Font, rect, control.ForeColor,
				TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
		}

		/// <summary>
		/// The control is drawn in the window colours.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}
	}

	/// <summary>
	/// Base of the owner through which a drop-down editor control gives its editor the settings it needs.
	/// </summary>
	public abstract class EditorWithTextDropDownControlOwnerBase
	{
		/// <summary>
		/// Creates the owner for the control.
		/// </summary>
		protected EditorWithTextDropDownControlOwnerBase(UltraControlBase control)
		{
		}

		/// <summary>
		/// Supplies the format and the format provider of the value; none by default.
		/// </summary>
		public virtual void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
		{
			format = null;
			provider = null;
		}
	}
}
