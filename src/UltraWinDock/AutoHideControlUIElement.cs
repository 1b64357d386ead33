using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Main element of the <see cref="AutoHideControl"/> that shows the flyout pane.
	/// </summary>
	public class AutoHideControlUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AutoHideControlUIElement"/> class.
		/// </summary>
		public AutoHideControlUIElement(AutoHideControl control, UltraDockManager manager) : base(control, manager)
		{
		}

		/// <summary>
		/// The flyout control is filled by the pane's window; the element draws its back colour only.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}
	}
}
