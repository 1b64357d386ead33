using System;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Holds a group of UnpinnedTabManager objects
    /// </summary>
    internal class TabGroupsCollection : SubObjectsCollectionBase
    {
        /// <summary>
        /// Holds the intitial capacity
        /// </summary>
        private int initialCapacity = 3;

        /// <summary>
        /// Constructor for the TabGroupsCollection.
        /// </summary>
        internal TabGroupsCollection()
        {

        }
        /// <summary>
        /// Constructor for the TabGroupsCollection that specifies the initial capacity.
        /// </summary>
        /// <param name="initialCapacity"></param>
        internal TabGroupsCollection(int initialCapacity) : this()
        {
            // Only the field is set here. Whether the base class reads InitialCapacity before this
            // constructor body runs is decided by SubObjectsCollectionBase, so the value may not
            // reach the backing list.
            this.initialCapacity = initialCapacity;
        }
        /// <summary>
        /// Returns whether the collection is ReadOnly
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Returns the initial capacity of the collection.
        /// </summary>
        protected override int InitialCapacity
        {
            get { return this.initialCapacity; }
        }

        /// <summary>
        /// Returns the item at the specified index as a UnpinnedTabManager.
        /// </summary>
        /// <param name="index">The index of the object to return.</param>
        /// <returns>The object at the specified index if successful; null otherwise.</returns>
        internal UnpinnedTabManager this[int index]
        {
            get { return this.GetItem(index) as UnpinnedTabManager; }
        }

        /// <summary>
        /// Adds a UnpinnedTabManager to the end of the collection.
        /// </summary>
        /// <param name="info">The object to add to the collection.</param>
        internal void Add(UnpinnedTabManager info)
        {
            // Appending goes through Insert, so Add also skips an object that is already in the
            // collection.
            this.Insert(this.Count, info);
        }

        /// <summary>
        /// Removes a UnpinnedTabManager from the collection.
        /// </summary>
        /// <param name="info">The object to remove.</param>
        internal void Remove(UnpinnedTabManager info)
        {
            // Removing an object that is not present is a silent no-op, not an error.
            if (false == this.Contains(info))
                return;

            this.InternalRemove(info);
        }

        /// <summary>
        /// Removes a UnpinnedTabManager from the collection at the specified index.
        /// </summary>
        /// <param name="index">The index of the object to remove.</param>
        internal void RemoveAt(int index)
        {
            // RemoveAt removes by identity. When the indexer yields null, Contains decides whether
            // anything is removed.
            this.Remove(this[index]);
        }
        /// <summary>
        /// Clears the collection of all UnpinnedTabManager objects.
        /// </summary>
        internal void Clear()
        {
            this.InternalClear();
        }
        /// <summary>
        /// Inserts a UnpinnedTabManager to the collection at the specified index.
        /// </summary>
        /// <param name="index">The index where the object will be inserted.</param>
        /// <param name="info">The object to insert.</param>
        internal void Insert(int index, UnpinnedTabManager info)
        {
            // Each manager appears at most once. A duplicate insert is ignored without an error,
            // and the index is not checked for it.
            if (this.Contains(info))
                return;

            this.InternalInsert(index, info);
        }

        /// <summary>
        /// Returns the UnpinnedTabManager for a given DockableGroupPane.
        /// </summary>
        /// <param name="group">The DockableGroupPane for which a UnpinnedTabManager should be returned</param>
        /// <returns>The UnpinnedTabManager for the specified DockableGroupPane</returns>
        internal UnpinnedTabManager TabInfoFromPane(DockableGroupPane group)
        {
            if (null == group)
                throw new ArgumentNullException(Shared.SR.GetString("LE_V2_Exception_55"));

            // This is a linear scan, and the first manager whose Group matches wins. No match
            // returns null rather than throwing.
            foreach (UnpinnedTabManager tabInfo in this)
            {
                if (tabInfo.Group == group)
                    return tabInfo;
            }

            return null;
        }

        /// <summary>
        /// Sorts the UnpinnedTabGroups and UnpinnedTabItems to match the order defined in the UnpinnedTabAreaInfo.
        /// </summary>
        /// <param name="tabAreaInfo">UnpinnedTabAreaInfo object that specifies the order that the groups and items should be sorted.</param>
        internal void SortGroupsAndItems(UnpinnedTabAreaInfo tabAreaInfo)
        {
            if (null == tabAreaInfo)
                return;

            // An empty collection has nothing to reorder, so the comparers are never built.
            if (0 == this.Count)
                return;

            // Sort the groups in the tab area
            //
            List.Sort(new UnpinnedTabGroupSortComparer(tabAreaInfo));

            // Sort the items within the group and set the selected item
            foreach (UnpinnedTabManager tabManager in this)
            {
                // A group that was not recorded in the saved layout gets null here. Its tabs keep
                // their current order and selection.
                UnpinnedTabGroupInfo tabGroupInfo = tabAreaInfo.GetGroup(tabManager.Group);

                if (null != tabGroupInfo)
                {
                    // Tabs missing from the saved order also rank at index 0, so they sort among
                    // the first saved tab.
                    tabManager.Tabs.Sort(new UnpinnedTabItemSortComparer(tabGroupInfo));

                    // If there is a selected item, set it here
                    //
                    foreach (DockablePaneBase pane in tabManager.Tabs)
                    {
                        // The selection is restored only if the saved selected pane is still among
                        // the tabs. Otherwise SelectedTabItem is left unchanged.
                        if (pane.InternalId == tabGroupInfo.SelectedPaneId)
                        {
                            tabManager.SelectedTabItem = pane;

                            // Break out of for loop
                            break;
                        }
                    }
                }
            }
        }
    }
}
