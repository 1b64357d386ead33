using System.Collections;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// A class used to sort the panes of an unpinned tab group in the order stored in an UnpinnedTabGroupInfo.
    /// </summary>
    internal class UnpinnedTabItemSortComparer : IComparer
    {
        private UnpinnedTabGroupInfo groupInfo;

        internal UnpinnedTabItemSortComparer( UnpinnedTabGroupInfo groupInfo )
        {
            this.groupInfo = groupInfo;
        }

        /// <summary>
        /// Compare ranks panes by their index in the saved order. For example, saved [P, Q, R] and
        /// live [R, P] compare as 2 vs 0, which gives [P, R].
        /// </summary>
        int System.Collections.IComparer.Compare(object x, object y)
        {
            DockablePaneBase first = x as DockablePaneBase;        
            DockablePaneBase second = y as DockablePaneBase;

            // Both arguments must be DockablePaneBase. Anything else becomes null and throws
            // inside GetPaneIndex.
            int posX = this.groupInfo.GetPaneIndex(first);
            int posY = this.groupInfo.GetPaneIndex(second);

            if (posX < posY)
                return -1;

            if (posX > posY)
                return 1;

            // Equal positions, which covers panes that are not found, give no defined relative
            // order after the sort.
            return 0;
        }
    }
}
