using System;
using Infragistics.Shared.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Win.Misc;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinDock
{
	#region DockableControlPanesCollection

	/// <summary>
	/// A collection of <see cref="DockableControlPane"/> objects.
	/// </summary>
	[TypeConverter( typeof( PanesCollectionConverter ) )]
	[Editor( typeof( DockablePanesCollectionEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
	[Serializable]
	public class DockableControlPanesCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback, System.Collections.IEnumerable
	{                
		#region Private Members

		[NonSerialized()]
		private UltraDockManager manager;

		private int initialCapacity = 5;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DockableControlPanesCollection"/> class.
		/// </summary>
		internal DockableControlPanesCollection() : base()
		{
		}

		#endregion Constructor

		#region DESERIALIZATION CONSTRUCTOR

		/// <summary>
		/// Constructor used when deserializing the object.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		protected DockableControlPanesCollection( SerializationInfo info, StreamingContext context )
		{
			// Get the enumerator for the serialization info.
			SerializationInfoEnumerator siEnum = info.GetEnumerator();
			while ( siEnum.MoveNext() )
			{
				SerializationEntry entry = siEnum.Current;

				// Entries are told apart by value type, not by name. Any pane value is treated as
				// a pane whatever its entry name, and other entries are matched by name.
				if ( entry.Value is DockableControlPane )
				{			
					// Deserialize the pane.
					DockableControlPane pane = (DockableControlPane)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DockableControlPane ), null );

					// Add the pane to the collection.
					if ( null != pane )
					{
						// InternalAdd is used here with no change handler attached. Handlers are
						// attached later in OnDeserialization, once the panes are fully restored.
						InternalAdd( pane );
					}
				}
				else
				{					
					// Get the name of the entry.
					string entryName = entry.Name;
					// If it's the kept count, get the initial capacity from it.
					if ( "Count" == entryName )
					{
						// The saved count can only raise the capacity, never lower it below the
						// starting 5. For example, a saved count of 3 keeps 5, and 12 gives 12.
						this.initialCapacity = Math.Max( 
							this.initialCapacity, 
							(int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
					}
					else if ( entryName == TagSerializationName )
					{
						// Support for tags.
						DeserializeTag( entry );
					}
				}
			}
		}

		#endregion // DESERIALIZATION CONSTRUCTOR

		#region Base Overrides

		#region IsReadOnly
		
		/// <summary>
		/// Returns true of the collection is read only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		#endregion IsReadOnly

		#region InitialCapacity

		/// <summary>
		/// Returns the initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		#endregion InitialCapacity
        
		#endregion Base Overrides

		#region Public Methods
        
		#region Indexers

		/// <summary>
		/// Returns the <see cref="DockableControlPane"/> at the specified index.
		/// </summary>
		public DockableControlPane this[int index]
		{
			get
			{
				return this.GetItem( index ) as DockableControlPane;
			}
		}

		/// <summary>
		/// Returns the <see cref="DockableControlPane"/> with the specified key.
		/// </summary>
		public DockableControlPane this[string key]
		{
			get
			{
				return this.GetItem( key ) as DockableControlPane;
			}
		}

		/// <summary>
		/// Returns a <see cref="DockableControlPane"/> found using control.
		/// </summary>
		public DockableControlPane this[System.Windows.Forms.Control control]
		{
			get
			{
				// The first pane whose control matches is returned. A null control matches a pane
				// that has no control.
				foreach ( DockableControlPane pane in this )
				{
					if ( pane.Control == control )
						return pane;
                    
				}

				return null;
			}
		}


		#endregion Indexers

		#region Manager

		internal UltraDockManager Manager
		{
			get
			{
				return this.manager;
			}
		}

		#endregion Manager

		#region SerializablePaneCount

		internal int SerializablePaneCount
		{
			get
			{
				// This must agree with SerializableDockableControlPaneEnumerator: outside design
				// mode it is the full Count, otherwise it is the number of panes that enumerator
				// would yield.
				if ( null == this.Manager || !this.Manager.IsDesignMode )
					return this.Count;

				int serializableCount = 0;

				for ( int i = 0, count = this.Count; i < count; i++ )
				{
					if ( this.ShouldSerializePane( this[i] ) )
						serializableCount++;
				}

				return serializableCount;
			}
		}

		#endregion SerializablePaneCount

		#region Contains

		/// <summary>
		/// Return true if the collection contains a pane with the specifed control.
		/// </summary>
		/// <param name="control">The control to search for.</param>
		/// <returns>Boolean indicating if the collection contains the specified control.</returns>
		public bool Contains( System.Windows.Forms.Control control )
		{
			foreach ( DockableControlPane pane in this )
			{
				if ( pane.Control == control )
				{
					return true;
				}
			}

			return false;
		}

		#endregion Contains        

		#region AddRange

		/// <summary>
		/// Adds multiple panes to the collection.
		/// </summary>
		/// <param name="panes">An array of panes.</param>
		public void AddRange( DockableControlPane[] panes )
		{
			foreach ( DockableControlPane pane in panes )
			{
				// Each pane goes in at the current end. Duplicates are skipped by
				// InternalInsertPane, and a null entry throws partway through, leaving the earlier
				// panes added.
				this.InternalInsertPane( pane, this.Count );
			}            
			// A single notification is raised for the whole batch instead of one per pane.
			NotifyPropChange( PropertyIds.ControlPaneAdded ); 
		}

		#endregion AddRange

		#region Add

		/// <summary>
		/// Adds the specified pane to the end of the collection.
		/// </summary>
		/// <param name="pane">The pane to add.</param>
		/// <returns>The index of the inserted pane.</returns>
		public int Add( DockableControlPane pane )
		{
			int index = this.InternalInsertPane( pane, this.Count );
			NotifyPropChange( PropertyIds.ControlPaneAdded ); 
			return index;
		}

		/// <summary>
		/// Adds a control pane to the collection.
		/// </summary>
		/// <returns>The new control pane.</returns>
		public DockableControlPane Add()
		{
			return Add( null, null );
		}

		/// <summary>
		/// Adds a control pane to the collection.
		/// </summary>
		/// <param name="key">The key for the new pane.</param>
		/// <returns>The new control pane.</returns>
		public DockableControlPane Add( string key )
		{
			return Add( key, null );
		}

		/// <summary>
		/// Adds a control pane to the collection.
		/// </summary>
		/// <param name="control">The control for the new pane.</param>
		/// <returns>The new control pane.</returns>
		public DockableControlPane Add( System.Windows.Forms.Control control )
		{
			return Add( null, control );
		}

		/// <summary>
		/// Adds a control pane to the collection.
		/// </summary>
		/// <param name="key">The key for the new pane.</param>
		/// <param name="control">The control for the new pane.</param>
		/// <returns>The new control pane.</returns>
		public DockableControlPane Add( string key, System.Windows.Forms.Control control )
		{
			return Add( key, string.Empty, control );
		}

		/// <summary>
		/// Adds a control pane to the collection.
		/// </summary>
		/// <param name="key">The key for the new pane.</param>
		/// <param name="text">The caption of the pane.</param>
		/// <param name="control">The control for the new pane.</param>
		/// <returns>The new control pane.</returns>
		public DockableControlPane Add( string key, string text, System.Windows.Forms.Control control )
		{
			DockableControlPane pane = new DockableControlPane( key, text, control );
			this.Add( pane );
			return pane;
		}
		#endregion Add



		#region Clear

		/// <summary>
		/// Clears out the collection.
		/// </summary>
		public void Clear()
		{
			// BeforeClear is raised while the panes are still in the list, and AfterClear only
			// after the list is empty and the change has been reported.
			this.OnBeforeClear( EventArgs.Empty );

			// Remove all panes from their docked areas.
			if ( this.manager != null )
			{
				// Handlers are detached and the manager is told about each pane before the list is
				// emptied, while the panes can still be enumerated. With no manager, this step is
				// skipped.
				foreach ( DockableControlPane pane in this )
				{
					pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.manager.ControlPaneRemoved( pane );
				}
			}

			// Clear out the collection.
			this.InternalClear();

			// Notify listeners that the collection has been cleared.
			NotifyPropChange( PropertyIds.ControlPaneClear );
			this.OnAfterClear( EventArgs.Empty );
		}

		internal event EventHandler BeforeClear;

		internal event EventHandler AfterClear;

		internal void OnBeforeClear( EventArgs e )
		{
			if ( null != this.BeforeClear )
				this.BeforeClear( this, e );
		}

		internal void OnAfterClear( EventArgs e )
		{
			if ( null != this.AfterClear )
				this.AfterClear( this, e );
		}

		#endregion Clear

		#region Insert

		/// <summary>
		/// Inserts the specified pane into the collection.
		/// </summary>
		/// <param name="pane">The pane to insert.</param>
		/// <param name="index">The position to insert the pane.</param>
		public void Insert( DockableControlPane pane, int index )
		{
			this.InternalInsertPane( pane, index );
			NotifyPropChange( PropertyIds.ControlPaneInsert ); 
		}
		#endregion Insert

		#region Remove
		/// <summary>
		/// Removes the specified pane from the collection.
		/// </summary>
		/// <param name="pane">The pane to remove.</param>
		public void Remove( DockableControlPane pane )
		{
			// The manager is told before the pane leaves the list, so it can still find the pane
			// in the collection.
			pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( this.manager != null )
				this.manager.ControlPaneRemoved( pane );

			this.InternalRemove( pane );
			NotifyPropChange( PropertyIds.ControlPaneRemoved ); 
		}

		/// <summary>
		/// Removes the first pane found with the specified control.
		/// </summary>
		/// <param name="control">The control to search for.</param>
		public void Remove( System.Windows.Forms.Control control )
		{
			DockableControlPane foundPane = null;

			// Only the first pane with this control is removed, and nothing happens if none
			// matches.
			foreach ( DockableControlPane pane in this )
			{
				if ( pane.Control == control )
				{
					foundPane = pane;
					break;
				}
			}

			if ( null == foundPane )
				return;

			this.Remove( foundPane );
		}

		/// <summary>
		/// Removes a pane from the collection using the specified key.
		/// </summary>
		/// <param name="key">The key of the pane to remove.</param>
		public void Remove( string key )
		{
			this.Remove( this[key] );
		}

		/// <summary>
		/// Removes the pane at the specified index.
		/// </summary>
		/// <param name="index">The index of the item to remove.</param>
		public void RemoveAt( int index )
		{
			this.Remove( this[index] );
		}
		#endregion Remove



		#region InternalInsertPane
		private int InternalInsertPane( DockableControlPane pane, int index )
		{
			if ( null == pane )
				throw new ArgumentNullException( SR.GetString( "LE_V2_Exception_4" ) );

			// A pane already in the list is not moved or hooked up a second time. The requested
			// index is ignored and its current index is returned.
			if ( this.Contains( pane ) )
				return this.IndexOf( pane );

			// A pane already bound to a different manager is rejected. A pane with no manager, or
			// a collection with no manager yet, is accepted.
			if ( pane.Manager != null && this.manager != null && pane.Manager != this.manager )
				throw new System.NotSupportedException( SR.GetString( "LE_V2_Exception_5" ) );

			//keep the index within bounds
			if ( index > this.Count )
				index = this.Count;
			else if ( index < 0 )
				index = 0;

			this.InternalInsert( index, pane );

			// The handler is attached only after the pane is in the list, so each pane in the list
			// has one subscription that Remove and Clear take off.
			pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// Without a manager the pane's control is set up later, when InitControl is called on
			// the whole collection.
			if ( this.manager != null )
				pane.InitControl( this.manager );

			return index;
		}
		#endregion InternalInsertPane





		#region Typed Enumerator

		/// <summary>
		/// Returns the enumerator for the collection.
		/// </summary>
		/// <returns>An enumerator for the collection.</returns>
		public new DockableControlPaneEnumerator GetEnumerator()
		{
			return new DockableControlPaneEnumerator( this );
		}

		#endregion Typed Enumerator

		#region IEnumerable
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// In design mode, non-generic enumeration, as used by the designer, yields only the
			// panes ShouldSerializePane accepts. A C# foreach over this type binds to the typed
			// GetEnumerator instead and still sees every pane.
			if ( null != this.manager && this.manager.IsDesignMode )
				return new SerializableDockableControlPaneEnumerator( this );

			return this.GetEnumerator();
		}

		#endregion IEnumerable

		#region InitControl

		internal void InitControl( UltraDockManager manager )
		{
			// Setting the same manager again is a no-op, so the panes are not initialized twice.
			if ( manager == this.manager )
				return;

			this.manager = manager;

			foreach ( DockableControlPane pane in this )
			{
				pane.InitControl( manager );
			}
		}

		#endregion InitControl

		#region SortSerializedControlPanes

		internal void SortSerializedControlPanes( )
		{
			// Sorts the underlying list in place by serialized index, restoring the order the
			// panes were saved in.
			this.List.Sort( new SerializedControlPaneComparer( ) );
		}

		#endregion SortSerializedControlPanes

		#region ShouldSerializePane

		/// <summary>
		/// Outside design mode every pane is kept. While the manager is serializing, inherited
		/// panes are dropped. Otherwise only panes without a parent are kept.
		/// </summary>
		internal bool ShouldSerializePane( DockableControlPane pane )
		{
			if ( null == this.Manager || !this.Manager.IsDesignMode )
				return true;

			if ( null != this.Manager && this.Manager.IsSerializing && this.Manager.IsInheritedPane( pane ) )
				return false;

			return !pane.HasParent;
		}

		#endregion ShouldSerializePane        

		#endregion Public Methods

		#region Non Public Methods



		#region CreateArray

		/// <summary>
		/// Creates the Array that will be used by the base class to store the contents of the collection.
		/// </summary>
		/// <returns>An Array used to store the contents of the collection.</returns>
		protected override object[] CreateArray()
		{
			// The typed array lets the base class hand out DockableControlPane[] copies.
			return new DockableControlPane[this.Count];
		}

		#endregion CreateArray


		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object has changed.
		/// </summary>
		/// <param name="propChange">A <see cref="PropChangeInfo"/> object. </param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Forward property changes that are from panes.
			if ( propChange.Source is DockableControlPane )
				NotifyPropChange( PropertyIds.DockableControlPane, propChange );

			base.OnSubObjectPropChanged( propChange );
		}

		#endregion OnSubObjectPropChanged

		#region GetObjectData

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Save the count of the collection so we can pre-allocate the collection on deserialize.
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
			{
				DockableControlPane childPane = this[i];

				// Panes that have a parent are left out, so the index names can have gaps and the
				// saved Count can be larger than the number of panes written. For example, 4 panes
				// with pane 1 parented are written as "0", "2" and "3" with Count 4.
				if ( !childPane.HasParent )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, i.ToString( ), childPane );
			}

			// Support for tags.
			this.SerializeTag( info );
		}

		#endregion GetObjectData

        #region SerializedControlPaneComparer

        /// <summary>
        /// Orders panes by the index stored when they were serialized. Null entries sort before any
        /// pane.
        /// </summary>
        private class SerializedControlPaneComparer : IComparer
        {
		#region IComparer.Compare
		
			int IComparer.Compare( object x, object y )
			{
                DockableControlPane pane1 = x as DockableControlPane;
                DockableControlPane pane2 = y as DockableControlPane;

                if ( null == pane1 && null == pane2 )
                    return 0;
                if ( null == pane1 )
                    return -1;
                if ( null == pane2 )
                    return 1;

                int index1 = pane1.SerializedControlPaneIndex;
                return index1.CompareTo( pane2.SerializedControlPaneIndex );
            }

		#endregion IComparer.Compare
        }

        #endregion SerializedControlPaneComparer

        #region IDeserializationCallback.OnDeserialization

        void IDeserializationCallback.OnDeserialization( object sender )
        {
            // Hook up the ISubObjectProps with change events.
            this.OnDeserialization();
            // Panes added by the deserialization constructor had no change handler attached, so it
            // is attached here.
            foreach ( DockableControlPane pane in this )
                pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        }

        #endregion IDeserializationCallback.OnDeserialization


		#endregion Non Public Methods
	}

	/// <summary>
	/// Provides the functionality for the collection enumerator.
	/// </summary>
	public class DockableControlPaneEnumerator : DisposableObjectEnumeratorBase
	{		
		/// <summary>
		/// Initializes a new instance of <see cref="DockableControlPaneEnumerator"/>.
		/// </summary>
		/// <param name="collection">The collection to enumerate.</param>
		public DockableControlPaneEnumerator( DockableControlPanesCollection collection )
			: base( collection )
		{
		}

        /// <summary>
        /// Gets the current pane.
        /// </summary>
        public DockableControlPane Current
        {
            get
            {
                return (DockableControlPane)((System.Collections.IEnumerator)this).Current;
            }
        }
	}

    /// <summary>
    /// Enumerator for serializable DockableControlPanes in the design env.
    /// </summary>
    public class SerializableDockableControlPaneEnumerator : System.Collections.IEnumerator
    {
        private DockableControlPanesCollection collection = null;
        private int index = -1;

		/// <exception cref="ArgumentNullException"><paramref name="collection"/> is null</exception>
        public SerializableDockableControlPaneEnumerator( DockableControlPanesCollection collection )
        {
            // A null collection is rejected here, so MoveNext and Current never check for one.
            if ( null == collection )
                throw new ArgumentNullException( );

            this.collection = collection;
        }

        #region IEnumerator.MoveNext

        /// <summary>
        /// Skips ahead to the next pane that should be serialized. When none remain, false is
        /// returned and the stored index is left unchanged.
        /// </summary>
        bool System.Collections.IEnumerator.MoveNext( )
		{
			int i = this.index;
			while ( true )
			{
				i++;
				if ( i >= this.collection.Count )
					break;

				DockableControlPane pane = this.collection[i];

				if (this.collection.ShouldSerializePane(pane))
					break;
			}

            if ( i < this.collection.Count )
            {
                this.index = i;
                return true;
            }

            return false;
        }

        #endregion IEnumerator.MoveNext

        #region IEnumerator.Current

        object IEnumerator.Current
        {
            get
            {
				return this.collection[this.index];
            }
        }

        #endregion IEnumerator.Current

        #region IEnumerator.Reset

        void IEnumerator.Reset( )
        {
            // Sets the position back to before the first pane, as for a new enumerator.
            this.index = -1;
        }

        #endregion IEnumerator.Reset

        #region Typed Current

        private DockableControlPane Current
        {
            get
            {
                return ((System.Collections.IEnumerator)this).Current as DockableControlPane;
            }
        }

        #endregion Typed Current
    }
	#endregion DockableControlPanesCollection
}
