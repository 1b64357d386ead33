// Stand-in for the styling framework's role of a control (UltraControlRole): a component role whose component is the control.
using System;
using System.ComponentModel;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// The styling role of a control.
	/// </summary>
	public class UltraControlRole : ComponentRole
	{
		/// <summary>
		/// Creates the role of the control with the name.
		/// </summary>
		public UltraControlRole(UltraControlBase control, string name)
			: base(control, name)
		{
		}

		/// <summary>
		/// Style changes are passed on through the control's thread.
		/// </summary>
		protected override ISynchronizeInvoke SynchronizingObject
		{
			get { return this.Component as ISynchronizeInvoke; }
		}
	}
}
