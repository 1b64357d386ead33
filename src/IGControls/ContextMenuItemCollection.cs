namespace Infragistics.Win.IGControls
{
    using System;
    using System.Windows.Forms;
    using Infragistics.Shared;

	/// <summary>
	/// Represents a collection of <see cref="ContextMenuItem"/> objects.
	/// </summary>
    public class ContextMenuItemCollection : SubObjectsCollectionBase
    {
	#region Private Members

		/// <summary>
		/// The menu item that owns this collection; every add and remove here is mirrored into
		/// owner.ViewItems so the two lists keep the same order.
		/// </summary>
		private readonly ContextMenuItemBase owner;

	#endregion // Private Members

	#region Constructor

		internal ContextMenuItemCollection( ContextMenuItemBase owner )
		{
			this.owner = owner;
		}

        #endregion Constructor

	#region Base class overrides

		#region IsReadOnly

		/// <summary>
		/// Indicates if the collection can be modified
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}
		#endregion //IsReadOnly

		#region InitialCapacity
		/// <summary>
		/// Initial size of the collection
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return 4;
			}
		}
		#endregion // InitialCapacity

	#endregion //Base class overrides

	#region Public methods

		#region Add() -> ContextMenuItem

		/// <summary>
		/// Adds a new MenuItem to the collection.
		/// </summary>
		/// <returns>Returns the newly added ContextMenuItem instance.</returns>
		public ContextMenuItem Add( )
		{
            // Created already bound to the owner, so InitializeOwner is not needed.
            ContextMenuItem item = new ContextMenuItem( this.owner );
			this.InternalAdd( item );

			// The item's view goes into the native list after the item enters this collection,
			// keeping both indexes aligned.
			this.owner.ViewItems.Add( item.View );
			return item;
		}
		#endregion //Add() -> ContextMenuItem

		#region Add( caption ) -> ContextMenuItem
		/// <summary>
		/// Adds a new MenuItem to the collection.
		/// </summary>
		/// <param name="caption">The caption for the new item.</param>
		/// <returns>Returns the newly added ContextMenuItem instance.</returns>
		public ContextMenuItem Add( string caption )
		{
			ContextMenuItem newItem = this.Add( );

			newItem.Text = caption;
			return newItem;
		}
		#endregion //Add( caption ) -> ContextMenuItem

		#region AddRange( ContextMenuItem[] items )
		/// <summary>
		/// Adds an array of items to the collection.
		/// </summary>
		/// <param name="items">An array of ContextMenuItem instances.</param>
		public void AddRange( ContextMenuItem[] items )
		{
			// Each item goes through Add(ContextMenuItem), so a null entry or an item owned
			// elsewhere throws partway, leaving the earlier items added.
			foreach ( ContextMenuItem item in items )
			{
				this.Add( item );
			}
		}
		#endregion // AddRange( ContextMenuItem[] items )

		#region Add( string caption, EventHandler onClick ) -> ContextMenuItem
		/// <summary>
		/// Adds a new item for the specified caption and <see cref="ContextMenuItem.Click"/> event hander.
		/// </summary>
		/// <param name="caption">Caption for the new item.</param>
		/// <param name="onClick"><see cref="ContextMenuItem.Click"/> event handler for the item.</param>
		/// <returns>Returns the newly added ContextMenuItem instance.</returns>
		public ContextMenuItem Add( string caption, EventHandler onClick )
		{
			ContextMenuItem newItem   = this.Add( caption );
			newItem.Click			 += onClick;
			return newItem;
		} 
		#endregion //Add( caption ) -> ContextMenuItem

		#region Add( ContextMenuItem value ) -> int

		/// <summary>
		/// Adds a new item to the collection.
		/// </summary>
		/// <param name="value">New ContextMenuItem instance to add to the collection.</param>
		/// <returns>Returns the index of the new instance within the underlying menu items.</returns>
		public int Add( ContextMenuItem value )
		{
			// Null is rejected before any state changes.
			if ( value == null )
				throw new ArgumentException( );

			// Throws when the item already belongs to a different owner; adding it again under the
			// same owner is allowed.
			value.InitializeOwner( this.owner );			
			// An item already in this collection is moved to the end, as the native list does.
			int existing = this.List.IndexOf( value );
			if ( existing >= 0 )
				this.InternalRemove( existing );
			InternalAdd( value );
            // Returns the index in the native menu list, which matches this collection's index
            // while the two stay in step.
            int retValue = this.owner.ViewItems.Add( value.View );
			return retValue;
		} 
		#endregion //Add( ContextMenuItem value ) -> int

		#region AddSeparator() -> ContextMenuItem
		/// <summary>
		/// Adds a new separator to the collection.
		/// </summary>
		/// <returns>Returns the newly added ContextMenuItem (separator) instance.</returns>
		public ContextMenuItem AddSeparator( )
		{
			ContextMenuItem newItem	= ContextMenuManager.CreateSeparator();
			newItem.InitializeOwner( this.owner );
			this.InternalAdd( newItem );
			this.owner.ViewItems.Add( newItem.View );
			return newItem;
		}
		#endregion //AddSeparator

		#region Clear()
		/// <summary>
		/// Clears the collection removing all ContextMenuItems.
		/// </summary>
		/// <seealso cref="ContextMenuItemCollection.RemoveAt"/>
		public void Clear( )
		{
			// Every item is detached first so it can be added to another collection afterwards.
			foreach ( ContextMenuItem item in this.owner.MenuItems )
			{
				item.ResetOwner();
			}
            
            // Both lists are cleared so they stay aligned.
            this.InternalClear();

            this.owner.ViewItems.Clear();
        }
		#endregion //Clear

		#region this[int index] Indexer

		/// <summary>
		/// Returns the ContextMenuItem instance at the specified index.
		/// </summary>
		/// <value>ContextMenuItem instance at the specified index.</value>
		public ContextMenuItem this[ int index ]
		{
			get  { return ( ContextMenuItem ) this.List[index]; }
		}
		#endregion //this[int index] Indexer

		#region Insert( ) -> ContextMenuItem
		/// <summary>
		/// Inserts a new ContextMenuItem into the collection at the specified index.
		/// </summary>
		/// <param name="index">Index to insert the ContextMenuItem.</param>
		/// <param name="caption">Caption for the new item.</param>
		/// <returns>Returns the newly inserted ContextMenuItem instance.</returns>
		public ContextMenuItem Insert( int index, string caption )
		{
			// The item is bound to the owner by this constructor, so there is no ownership check.
			ContextMenuItem newItem = new ContextMenuItem( this.owner );
			newItem.Text			 = caption;
			this.InternalInsert( index, newItem );
            // Inserted at the same index in the native list to keep the two aligned.
            this.owner.ViewItems.Add( index, newItem.View );
			return newItem;
		}
		#endregion //Insert( int index, string caption ) -> ContextMenuItem

		#region InsertSeparator( ) -> ContextMenuItem
		/// <summary>
		/// Inserts a separator into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index for the new separator.</param>
		/// <returns>Returns the newly inserted ContextMenuItem (separator) instance.</returns>
		public ContextMenuItem InsertSeparator( int index )
		{
			// The separator constructor sets the text to "-", which is what IsSeparator tests for.
			ContextMenuItem newItem = new ContextMenuItem( this.owner , true );
			this.InternalInsert( index, newItem );
            this.owner.ViewItems.Add( index, newItem.View );
			return newItem;
		}
		#endregion //InsertSeparator( int index ) -> ContextMenuItem

		#region RemoveAt( int i )

		/// <summary>
		/// Removes the ContextMenuItem instance at the specified index from the collection.
		/// </summary>
		/// <param name="i">The index of the ContextMenuItem to remove from the collection.</param>
		/// <seealso cref="ContextMenuItemCollection.Clear"/>
		public void RemoveAt( int i )
		{
            // An index out of range throws here, before anything is changed.
            ContextMenuItem item = this[i];

            item.ResetOwner();
            // The native item is removed before the collection entry; both use the same index.
            this.owner.ViewItems.RemoveAt( i );
            this.InternalRemove( i );
		} 
		#endregion //RemoveAt
		
	#endregion //Public methods
    }
}
