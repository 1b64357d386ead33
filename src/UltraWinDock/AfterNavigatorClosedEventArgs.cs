/*
 * A data-free event-args type for the event raised after the navigator closes, so the Instance
 * getter hands out one shared, lazily created object instead of allocating a new one each time.
 */
using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Provides data for the the AfterNavigatorClosed event.
	/// </summary>
	public class AfterNavigatorClosedEventArgs : EventArgs
	{
		private static AfterNavigatorClosedEventArgs instance;

		// Prevent outsiders from constructing an AfterNavigatorClosedEventArgs
		private AfterNavigatorClosedEventArgs()
		{}

		internal static AfterNavigatorClosedEventArgs Instance
		{
			get
			{
				if (AfterNavigatorClosedEventArgs.instance == null)
				{
					instance = new AfterNavigatorClosedEventArgs();
				}

				return instance;
			}

		}

	}

}
