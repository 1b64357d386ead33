/*
 * Keeps a tab list for a TabManagerBase, calling its Dirty(true, true, false) after each add,
 * insert, remove or clear.
 */
using System;
using System.Collections;

namespace Infragistics.Win.UltraWinDock
{
	public class TabsCollection : ArrayList
	{
		/// <summary>
		/// Every mutating override calls back through this manager.
		/// </summary>
		internal TabsCollection( TabManagerBase tabManager )
		{
			this.tabManager = tabManager;
		}

		internal TabManagerBase TabManager
		{
			get 
			{
				return this.tabManager;
			}
		}

		/// <summary>
		/// Reorders in place via the caller's comparer without calling Dirty.
		/// </summary>
		internal void SortTabs( IComparer comparer )
		{
			this.Sort( comparer );
		}

		public override int Add(object value)
		{
			// The finally block calls Dirty even if base.Add throws; the other overrides call it
			// only after their base call returns normally.
			try
			{
				return base.Add(value);
			}
			finally
			{
				this.TabManager.Dirty( true, true, false );
			}
		}

		public override void AddRange(ICollection c)
		{
			base.AddRange(c);
			this.TabManager.Dirty( true, true, false );
		}

		public override void Clear()
		{
			base.Clear();
			this.TabManager.Dirty( true, true, false );
		}

		public override void Remove(object obj)
		{
			base.Remove(obj);
			this.TabManager.Dirty( true, true, false );
		}

		public override void RemoveAt(int index)
		{
			base.RemoveAt (index);
			this.TabManager.Dirty( true, true, false );
		}

		/// <summary>
		/// An empty range (count 0) still calls Dirty.
		/// </summary>
		public override void RemoveRange(int index, int count)	
		{
			base.RemoveRange (index, count);
			this.TabManager.Dirty( true, true, false );
		}

		public override void Insert(int index, object value)
		{
			base.Insert (index, value);
			this.TabManager.Dirty( true, true, false );
		}

		public override void InsertRange(int index, ICollection c)
		{
			base.InsertRange (index, c);
			this.TabManager.Dirty( true, true, false );
		}

		// members...
		private TabManagerBase tabManager;
	} 
}
