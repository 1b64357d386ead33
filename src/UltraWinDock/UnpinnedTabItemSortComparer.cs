/*
 * Orders the panes of one tab group by their position in a saved UnpinnedTabGroupInfo, so that a
 * sort of the group's Tabs restores the saved tab order. Both arguments must be DockablePaneBase
 * instances, because the as casts are used without a null check.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;
using System.Collections;

namespace Infragistics.Win.UltraWinDock
{
	#region UnpinnedTabItemSortComparer Class

	/// <summary>
	/// Compares two DockablePaneBase objects based
	/// on their order in the array of pane ids expressed
	/// by the provided UnpinnedTabGroupInfo object.
	/// </summary>
	internal class UnpinnedTabItemSortComparer : IComparer
	{
		private UnpinnedTabGroupInfo groupInfo;

		/// <summary>
		/// A constructor that accepts a UnpinnedTabGroupInfo object
		/// whose pane order is used to compare the panes.
		/// </summary>
		internal UnpinnedTabItemSortComparer(UnpinnedTabGroupInfo groupInfo)
		{
			this.groupInfo = groupInfo;
		}

		int IComparer.Compare(object x, object y)
		{
			DockablePaneBase objMgr = x as DockablePaneBase;
			DockablePaneBase oMgr = y as DockablePaneBase;

			int xIndex = this.groupInfo.GetPaneIndex(objMgr);
			int yIndex = this.groupInfo.GetPaneIndex(oMgr);

			// Example: saved positions 1 and 3 return -1, so x stays ahead of y. Panes missing
			// from the snapshot report 0 and tie with the first saved pane.
			if (xIndex < yIndex)
				return -1;
			else if (xIndex > yIndex)
				return 1;
			else
				return 0;
		}		
	}
	#endregion
}
