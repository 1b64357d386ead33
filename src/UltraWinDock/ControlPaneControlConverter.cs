using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Type converter of <see cref="DockableControlPane.Control"/>: offers the controls of the container that no other pane holds.
	/// </summary>
	public class ControlPaneControlConverter : ReferenceConverter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ControlPaneControlConverter"/> class.
		/// </summary>
		public ControlPaneControlConverter() : base(typeof(Control))
		{
		}

		/// <summary>
		/// Returns true for a control that no other pane of the manager holds.
		/// </summary>
		protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
		{
			Control control = value as Control;

			if (control == null || control is DockControlBase || control is Form)
				return false;

			DockableControlPane pane = context != null ? context.Instance as DockableControlPane : null;

			if (pane == null || pane.Manager == null)
				return true;

			DockableControlPane owner = pane.Manager.PaneFromControl(control);

			return owner == null || owner == pane;
		}
	}
}
