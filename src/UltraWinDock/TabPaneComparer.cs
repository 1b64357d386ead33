/*
 * Orders tab items for sorting: null or non-ITabItem values sort first, then panes without a
 * Manager, and the remaining panes by ascending Index.
 */
namespace Infragistics.Win.UltraWinDock
{
	using System;
	using System.Collections;
	using Infragistics.Win.UltraWinTabs;
	
	
	/// <summary>
	/// IComparer for sorting the DockablePaneBase object array.
	/// </summary>
	class TabPaneComparer : IComparer
	{
		#region TabPaneComparer

		internal TabPaneComparer()
		{
		}

		#endregion // TabPaneComparer

		#region IComparer

		int IComparer.Compare( object x, object y )
		{
			ITabItem a = x as ITabItem;
			ITabItem b = y as ITabItem;

			// Two null items compare equal, and a lone null sorts before any item.
			if ( null == a && a == b )
				return 0;
			else if ( null == a )
				return -1;
			else if ( null == b )
				return 1;

			DockablePaneBase aPB = a as DockablePaneBase;
			DockablePaneBase bPB = b as DockablePaneBase;

			if ( null == aPB && aPB == bPB )
				return 0;

			if ( null == aPB.Manager && aPB.Manager == bPB.Manager )
				return 0;
			else if ( null == aPB || null == aPB.Manager )
				return -1;
			else if ( null == bPB || null == bPB.Manager )
				return 1;

			// For example, Index 2 against Index 5 gives a negative result, so the first pane
			// comes earlier.
			return aPB.Index.CompareTo( bPB.Index );
		}

		#endregion // IComparer
	}
}
