using System;

namespace Infragistics.Win.UltraWinDock.Design
{
	/// <summary>
	/// Implemented by the designers of the dock manager's controls.
	/// </summary>
	public interface IDockableControlDesignerBase
	{
		/// <summary>
		/// Returns true if the control comes from an inherited form.
		/// </summary>
		bool IsInheritedControl { get; }

		/// <summary>
		/// Starts a drag of the control in the designer.
		/// </summary>
		void StartDrag();
	}
}
