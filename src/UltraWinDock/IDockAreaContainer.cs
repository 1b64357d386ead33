using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Implemented by the controls that display a <see cref="UltraWinDock.DockAreaPane"/>.
	/// </summary>
	internal interface IDockAreaContainer
	{
		/// <summary>
		/// Returns the control that hosts the dock area.
		/// </summary>
		Control Host { get; }

		/// <summary>
		/// Returns the dock area displayed.
		/// </summary>
		DockAreaPane DockAreaPane { get; }

		/// <summary>
		/// Returns the owning manager.
		/// </summary>
		UltraDockManager Manager { get; }

		/// <summary>
		/// Updates the size of the dock area from the size of the container.
		/// </summary>
		void UpdateSize(Size newSize);
	}
}
