/*
 * Adds nothing to CancelEventArgs; handlers raised before the navigator shows use only Cancel.
 */
using System.ComponentModel;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Provides data for the the BeforeNavigatorDisplayed event.
	/// </summary>
	public class BeforeNavigatorDisplayedEventArgs : CancelEventArgs
	{

		public BeforeNavigatorDisplayedEventArgs()
		{}
	}

}
