/*
 * An ArrayList of tabs tied to a TabManagerBase that marks the manager dirty after every change to
 * the list. Add, AddRange, Clear, Remove, RemoveAt, RemoveRange, Insert and InsertRange each call
 * the base list method and then Dirty with metrics and child elements set but sorted tabs not. Add
 * alone wraps this in try/finally, so the manager is dirtied even when adding fails. SortTabs
 * reorders without dirtying.
 */
namespace Infragistics.Win.UltraWinDock
{
    using System;

	#region TabsCollection class

	/// <summary>
	/// This class is the collection of tabs for a dock.
	/// </summary>
	public class TabsCollection : System.Collections.ArrayList
	{
		/// <summary>
		/// Every change calls Dirty on it; a null manager makes each such call throw
		/// NullReferenceException after the list has already changed.
		/// </summary>
		private TabManagerBase tabManager;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tabManager">Toplevel manager.</param>
        internal TabsCollection(TabManagerBase tabManager)
		{
            this.tabManager = tabManager;
		}

		#region TabGroup

		internal TabManagerBase TabManager { get { return this.tabManager; } }
		#endregion TabGroup

		#region internal method

        internal void SortTabs(System.Collections.IComparer comparer)
		{
            // Sorts in place with the given comparer and, unlike the mutating overrides, does not
            // dirty the manager.
            this.Sort(comparer);
		}
		#endregion internal method

		#region Collection Methods

		#region Add

		/// <summary>
		/// Adds the specified item to the collection.
		/// </summary>
		/// <param name="value"></param>
		/// <returns>The 0-based index of the item in the collection.</returns>
		public override int Add( object value )
		{
			// Only read after base.Add returns, so 0 is never returned for a failed add.
			int index = 0;
			// The finally block dirties the manager even if base.Add throws, and the exception
			// still propagates.
			try
			{
				// Add value to the collection.
                index = base.Add( value );
			}
			finally
			{
				// Call TabManager's Dirty.
                this.TabManager.Dirty( true /* dirtyMetrics */, true /* dirtyChildElemens */, false /* dirtySortedTabs */ );
			}

			// The index comes from ArrayList.Add, which is the item's position at the end of the
			// list.
			return index;
		}
		#endregion Add

		#region AddRange

		/// <summary>
		/// Adds the specified values to the collection.
		/// </summary>
		/// <param name="c">ICollection</param>
		public override void AddRange(System.Collections.ICollection c)
		{
			// Call the ArrayList's AddRange
            //
			base.AddRange( c );
			
			// Call TabManager's Dirty.
            //
            this.TabManager.Dirty( true /* dirtyMetrics */, true /* dirtyChildElemens */, false /* dirtySortedTabs */ );
		}
		#endregion AddRange

		#region Clear

		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
		public override void Clear()
		{
			//Call the ArrayList's Clear method.
            //
			base.Clear();

			// Call TabManager's Dirty.
            //
            this.TabManager.Dirty( true /* dirtyMetrics */, true /* dirtyChildElemens */, false /* dirtySortedTabs */ );
		}
		#endregion Clear

		#region Remove

		/// <summary>
		/// Removes the specified item from the collection.
		/// </summary>
		/// <param name="obj">Object</param>
		public override void Remove(object obj)
		{
			// Call the ArrayList's Remove method.
            //
			base.Remove( obj );

			// Call TabManager's Dirty.
            //
            this.TabManager.Dirty( true /* dirtyMetrics */, true /* dirtyChildElemens */, false /* dirtySortedTabs */ );
		}
		#endregion Remove

		#region RemoveAt

		/// <summary>
		/// Removes the item from the collection at a specified index.
		/// </summary>
		/// <param name="index">Index</param>
		public override void RemoveAt(int index)
		{
            // Call the ArrayList's RemoveAt method.
            //
            base.RemoveAt( index );

            // Call TabManager's Dirty.
            //
            this.TabManager.Dirty( true /* dirtyMetrics */, true /* dirtyChildElemens */, false /* dirtySortedTabs */ );
		}
		#endregion RemoveAt

		#region RemoveRange

		/// <summary>
		/// Removes the specified range of elements from the collection.
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="count">Count</param>
		public override void RemoveRange(int index, int count)
		{
			// Call the ArrayList's RemoveRange method.
            //
			base.RemoveRange( index, count );
			
			// Call TabManager's Dirty.
            //
            this.TabManager.Dirty( true /* dirtyMetrics */, true /* dirtyChildElemens */, false /* dirtySortedTabs */ );
		}
		#endregion RemoveRange

		#region Insert

		/// <summary>
		/// Inserts the value into the collection at the specified index.
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="value">Value</param>
		public override void Insert(int index, object value)
		{
			// Call the ArrayList's Insert method.
            //
			base.Insert( index, value );

			// Call TabManager's Dirty.
            //
            this.TabManager.Dirty( true /* dirtyMetrics */, true /* dirtyChildElemens */, false /* dirtySortedTabs */ );
		}
		#endregion Insert

		#region InsertRange

		/// <summary>
		/// Inserts the specified values into the collection starting at the specified index.
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="c">Collection of items to add.</param>
		public override void InsertRange(int index, System.Collections.ICollection c)
		{
			// Call the ArrayList's InsertRange method.
            //
			base.InsertRange( index, c );
			
			// Call TabManager's Dirty.
            //
            this.TabManager.Dirty( true /* dirtyMetrics */, true /* dirtyChildElemens */, false /* dirtySortedTabs */ );
		}
		#endregion InsertRange

		#endregion // Collection Methods
	}
	#endregion TabsCollection class
}
