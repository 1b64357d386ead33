using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Delegate for handling events that pass a <see cref="ControlPaneEventArgs"/>.
	/// </summary>
	public delegate void ControlPaneEventHandler(object sender, ControlPaneEventArgs e);

	/// <summary>
	/// Delegate for handling events that pass a <see cref="PaneEventArgs"/>.
	/// </summary>
	public delegate void PaneEventHandler(object sender, PaneEventArgs e);

	/// <summary>
	/// Delegate for handling events that pass a <see cref="PanesEventArgs"/>.
	/// </summary>
	public delegate void PanesEventHandler(object sender, PanesEventArgs e);

	/// <summary>
	/// Delegate for handling events that pass a <see cref="CancelablePaneEventArgs"/>.
	/// </summary>
	public delegate void CancelablePaneEventHandler(object sender, CancelablePaneEventArgs e);

	/// <summary>
	/// Delegate for handling events that pass a <see cref="CancelablePanesEventArgs"/>.
	/// </summary>
	public delegate void CancelablePanesEventHandler(object sender, CancelablePanesEventArgs e);

	/// <summary>
	/// Delegate for handling events that pass a <see cref="PaneButtonEventArgs"/>.
	/// </summary>
	public delegate void PaneButtonEventHandler(object sender, PaneButtonEventArgs e);

	/// <summary>
	/// Delegate for handling events that pass a <see cref="CancelablePaneButtonEventArgs"/>.
	/// </summary>
	public delegate void CancelablePaneButtonEventHandler(object sender, CancelablePaneButtonEventArgs e);

	/// <summary>
	/// Delegate for handling events that pass a <see cref="CancelableControlPaneEventArgs"/>.
	/// </summary>
	public delegate void CancelableControlPaneEventHandler(object sender, CancelableControlPaneEventArgs e);

	/// <summary>
	/// Delegate for handling events that pass a <see cref="InitializePaneEventArgs"/>.
	/// </summary>
	public delegate void InitializePaneEventHandler(object sender, InitializePaneEventArgs e);

	/// <summary>
	/// Delegate for handling events that pass a <see cref="BeforeDockChangeEventArgs"/>.
	/// </summary>
	public delegate void BeforeDockChangeEventHandler(object sender, BeforeDockChangeEventArgs e);

	/// <summary>
	/// Delegate for handling events that pass a <see cref="PaneDisplayedEventArgs"/>.
	/// </summary>
	public delegate void PaneDisplayedEventHandler(object sender, PaneDisplayedEventArgs e);

	/// <summary>
	/// Delegate for handling events that pass a <see cref="PaneHiddenEventArgs"/>.
	/// </summary>
	public delegate void PaneHiddenEventHandler(object sender, PaneHiddenEventArgs e);

	/// <summary>
	/// Delegate for handling events that pass a <see cref="BeforeNavigatorDisplayedEventArgs"/>.
	/// </summary>
	public delegate void BeforeNavigatorDisplayedHandler(object sender, BeforeNavigatorDisplayedEventArgs e);

	/// <summary>
	/// Delegate for handling events that pass a <see cref="InitializeNavigatorItemEventArgs"/>.
	/// </summary>
	public delegate void InitializeNavigatorItemHandler(object sender, InitializeNavigatorItemEventArgs e);

	/// <summary>
	/// Delegate for handling events that pass a <see cref="InitializeNavigatorItemDescriptionEventArgs"/>.
	/// </summary>
	public delegate void InitializeNavigatorItemDescriptionHandler(object sender, InitializeNavigatorItemDescriptionEventArgs e);

	/// <summary>
	/// Delegate for handling events that pass a <see cref="AfterNavigatorClosedEventArgs"/>.
	/// </summary>
	public delegate void AfterNavigatorClosedHandler(object sender, AfterNavigatorClosedEventArgs e);

	/// <summary>
	/// Creates the image of a docking indicator portion.
	/// </summary>
	internal delegate Bitmap CreateImageCallback(DockingIndicatorPortion portion, bool isActive);
}
