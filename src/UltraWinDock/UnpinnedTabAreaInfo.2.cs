using System;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Specifies the unpinned tab groups and items within a given area
    /// </summary>
    [Serializable]
    internal class UnpinnedTabAreaInfo
    {
        /// <summary>
        /// The array holds one entry per group, in the tab area's order at the time this object was
        /// built. That position is the sort key used on restore.
        /// </summary>
        private UnpinnedTabGroupInfo[] tabGroups;

        private DockedSide       tabAreaSide;

        /// <summary>
        /// Creates a new UnpinnedTabAreaInfo instance based on an unpinned tab area
        /// </summary>
        /// <param name="tabArea"></param>
        internal UnpinnedTabAreaInfo( UnpinnedTabArea tabArea )
        {
            // Only the side is kept, so an area can be matched on restore by where it was docked.
            this.tabAreaSide = UltraDockManager.DockStyleToDockedSide( tabArea.Dock );

            this.tabGroups = new UnpinnedTabGroupInfo[ tabArea.TabGroups.Count ];
            for ( int i = 0; i < this.tabGroups.Length; i++ )
            {
                this.tabGroups[i] = new UnpinnedTabGroupInfo(tabArea.TabGroups[i]);
            }
        }

        /// <summary>
        /// Returns the side where the tab area is located
        /// </summary>
        internal DockedSide TabAreaSide
        {
            get
            {
                return this.tabAreaSide;
            }
        }

        /// <summary>
        /// A group that is not found returns 0, the same as the first saved group. Unknown groups
        /// therefore sort with the first group instead of after all groups.
        /// </summary>
        internal int GetGroupIndex( DockableGroupPane group )
        {
            for (int i = 0; i < this.tabGroups.Length; i++)
            {
                if (group.InternalId == this.tabGroups[i].GroupId)
                    return i;
            }

            return 0;
        }

        /// <summary>
        /// Returns the group tab info for the specified group pane.
        /// </summary>
        /// <param name="group">The group whose info to return</param>
        /// <returns>The UnpinnedTabGroupInfo with the state info for the group or null if not found.</returns>
        internal UnpinnedTabGroupInfo GetGroup(DockableGroupPane group)
        {
            // The lookup matches on InternalId, not on reference, so it still works on pane
            // instances created again after a load. A null group throws NullReferenceException.
            for ( int i = 0; i < this.tabGroups.Length; i++ )
            {
                if ( group.InternalId == this.tabGroups[i].GroupId )
                {
                    return this.tabGroups[i];
                }
            }

            return null;
        }
    }
}
