/*
 * Keeps the tab managers of an unpinned tab area in an ordered list with no duplicates, on top of
 * the shared sub-object collection base. Add goes through Insert, so adding or inserting a manager
 * that is already present does nothing, and removing one that is absent does nothing either.
 * SortGroupsAndItems takes a saved UnpinnedTabAreaInfo snapshot and puts it back in force. It
 * reorders the managers with UnpinnedTabGroupSortComparer, reorders each manager's tabs with
 * UnpinnedTabItemSortComparer, and then reselects the tab whose id was saved as selected.
 */
using System;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// A collection of <see cref="UnpinnedTabManager"/> objects.
    /// </summary>
	internal class TabGroupsCollection : Infragistics.Shared.SubObjectsCollectionBase
	{
        /// <summary>
        /// Defaults to 3 unless the int constructor replaces it, and is handed to the base class
        /// through the InitialCapacity override.
        /// </summary>
        private int initialCapacity = 3;

		#region Constructor
		
		internal TabGroupsCollection()
		{
		}

        internal TabGroupsCollection( int initialCapacity )
            : this()
        {
            this.initialCapacity = initialCapacity;
        }
		#endregion //Constructor

		#region Base class overrides

		#region IsReadOnly

		/// <summary>
		/// Returns false since this collection is not read-only
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		#endregion //IsReadOnly

		#region InitialCapacity


		/// <summary>
		/// The initial capacity of the collection
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}
		#endregion //InitialCapacity

		#endregion //Base Class Overrides
		
		#region Indexer

		/// <summary>
		/// Gets the Nth <see cref="UnpinnedTabManager"/> object.
		/// </summary>
		internal UnpinnedTabManager this[int index]
		{
			get
			{
				// The as cast yields null rather than throwing when the stored item is not an
				// UnpinnedTabManager.
				return this.GetItem(index) as UnpinnedTabManager;
			}
		}
		#endregion
		
		#region Operations

		#region Add
		/// <summary>
		/// Adds an <see cref="UnpinnedTabManager"/> to the end of this collection.
		/// </summary>
		/// <param name="info"><see cref="UnpinnedTabManager"/> to add to the collection.</param>
		internal void Add(UnpinnedTabManager info)
		{
			// Appending at Count goes through Insert, so the duplicate check there also applies to
			// Add.
			this.Insert(this.Count, info);
		}
		#endregion //Add	
    
		#region Remove
		/// <summary>
		/// Removes an item from the collection.
		/// </summary>
		/// <param name="info"><see cref="UnpinnedTabManager"/> to remove.</param>
		internal void Remove(UnpinnedTabManager info)
		{
			if (this.Contains(info) == false)
				return;

			this.InternalRemove(info);
		}

		/// <summary>
		/// Removes an item from the collection.
		/// </summary>
		/// <param name="index">Index of the item to remove from the collection.</param>
		internal void RemoveAt(int index)
		{
			// Looks the item up by index and then removes it by reference through Remove.
			this.Remove(this[index]);
		}
		#endregion //Remove

		#region Clear

		/// <summary>
		/// Clears the collection.
		/// </summary>
		internal void Clear()
		{
			this.InternalClear();
		}
		#endregion //Clear

		#region Insert

		/// <summary>
		/// Inserts an <see cref="UnpinnedTabManager"/> into the list at the specified index.
		/// </summary>
		/// <param name="index">Index where the <see cref="UnpinnedTabManager"/> should be inserted.</param>
		/// <param name="info"><see cref="UnpinnedTabManager"/> to insert in the collection.</param>
		internal void Insert(int index, UnpinnedTabManager info)
		{
			// A manager already in the list is left where it is; inserting it again does not move
			// it to the new index.
			if (this.Contains(info))
				return;

			this.InternalInsert(index, info);
		}
		#endregion //Insert

		#region TabInfoFromPane



		/// <summary>
		/// Linear search by reference on each manager's Group. A null group throws
		/// ArgumentNullException, and a group with no manager returns null.
		/// </summary>
		internal UnpinnedTabManager TabInfoFromPane(DockableGroupPane group)
		{
			if (null == group)
				throw new ArgumentNullException(Shared.SR.GetString("LE_V2_Exception_55"));

			foreach (UnpinnedTabManager manager in this)
			{
				if (manager.Group == group)
					return manager;
			}

			return null;
		}

		#endregion //TabInfoFromPane
        
		#region SortGroupsAndItems
		
		/// <summary>
		/// Sorts the elements of the collection of tab managers and their items based on the contents of the specified tab area info.
		/// </summary>
		/// <param name="tabAreaInfo">The UnpinnedTabAreaInfo instance that provides sorting info.</param>
		internal void SortGroupsAndItems(UnpinnedTabAreaInfo tabAreaInfo)
		{
			if (tabAreaInfo == null)
				return;

			if (this.Count == 0)
				return;

			// Groups are ordered by their position in the snapshot. A group missing from the
			// snapshot gets index 0 and so ties with the first saved group, and ArrayList.Sort
			// does not promise to keep the order of ties.
			this.List.Sort(new UnpinnedTabGroupSortComparer(tabAreaInfo));

			foreach (UnpinnedTabManager tabInfo in this)
			{
				// A group with no entry in the snapshot gets null here, and its tab order and
				// selection are left unchanged.
				UnpinnedTabGroupInfo  tabGroupInfo = tabAreaInfo.GetGroup(tabInfo.Group);
				
				if (tabGroupInfo != null)
				{
					tabInfo.Tabs.Sort(new UnpinnedTabItemSortComparer(tabGroupInfo));
                	
					foreach (DockablePaneBase pane in tabInfo.Tabs)
					{
						// Selection is restored only when the saved id matches a tab that is still
						// in the group; otherwise the current selection stays.
						if (pane.InternalId == tabGroupInfo.SelectedPaneId)
						{
							tabInfo.SelectedTabItem = pane;
							break;
						}
					}
				}
			}
		}
		#endregion //SortGroupsAndItems

		#endregion //Operations
    }
}
