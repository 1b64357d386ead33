/*
 * Orders tab managers by where their groups appear in an UnpinnedTabAreaInfo snapshot, so the tab
 * groups collection can sort its list to match that snapshot.
 */
using System.Collections;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// A class used to sort unpinned tab groups in the order stored in an UnpinnedTabAreaInfo.
    /// </summary>
    internal class UnpinnedTabGroupSortComparer : IComparer
    {
        private UnpinnedTabAreaInfo tabAreaInfo;

        internal UnpinnedTabGroupSortComparer( UnpinnedTabAreaInfo tabAreaInfo )
        {
            this.tabAreaInfo = tabAreaInfo;
        }

        int System.Collections.IComparer.Compare(object x, object y)
        {
            UnpinnedTabManager first = x as UnpinnedTabManager;        
            UnpinnedTabManager second = y as UnpinnedTabManager;

            // GetGroupIndex returns 0 for a group missing from the snapshot, so an unknown group
            // (0) compared with the second stored group (1) gives -1 and sorts ahead of it.
            int posX = this.tabAreaInfo.GetGroupIndex(first.Group);
            int posY = this.tabAreaInfo.GetGroupIndex(second.Group);

            if (posX < posY)
                return -1;

            if (posX > posY)
                return 1;

            return 0;
        }
    }
}
