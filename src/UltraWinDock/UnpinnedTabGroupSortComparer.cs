/*
 * Orders tab managers by where their groups sit in a saved UnpinnedTabAreaInfo, so that an
 * ArrayList sort can restore the saved group order. Both arguments must be UnpinnedTabManager
 * instances, because the as casts are used without a null check.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;
using System.Collections;

namespace Infragistics.Win.UltraWinDock
{
	#region UnpinnedTabGroupSortComparer Class

	/// <summary>
	/// Compares two UnpinnedTabManager objects based
	/// on their order in the array of Tab Groups expressed
	/// by the provided UnpinnedTabAreaInfo object.
	/// </summary>
	internal class UnpinnedTabGroupSortComparer : IComparer
	{
		private UnpinnedTabAreaInfo tabAreaInfo;

		/// <summary>
		/// A constructor that accepts a UnpinnedTabAreaInfo object
		/// that can pull from its array of UnpinnedTabGroupInfo objects
		/// to compare the objects on.
		/// </summary>
		internal UnpinnedTabGroupSortComparer(UnpinnedTabAreaInfo tabAreaInfo)
		{
			this.tabAreaInfo = tabAreaInfo;
		}

		int IComparer.Compare(object x, object y)
		{
			UnpinnedTabManager objMgr = x as UnpinnedTabManager;
			UnpinnedTabManager oMgr = y as UnpinnedTabManager;

			int xIndex = this.tabAreaInfo.GetGroupIndex(objMgr.Group);
			int yIndex = this.tabAreaInfo.GetGroupIndex(oMgr.Group);

			// Example: if the saved indexes are x = 2 and y = 0, the result is 1 and x sorts after
			// y. Unknown groups get index 0 and compare equal to the first saved group.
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
