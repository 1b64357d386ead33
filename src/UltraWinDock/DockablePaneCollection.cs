using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinDock
{
	#region DockablePanesCollection

	/// <summary>
	/// Represents a collection of DockablePaneBase objects.
	/// </summary>
    [TypeConverter(typeof(PanesCollectionConverter))]
    [Editor(typeof(Infragistics.Win.UltraWinDock.DockablePanesCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Serializable()]
	public class DockablePanesCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback, IEnumerable
	{
		#region Private

		private UltraDockManager	manager;
		private DockableGroupPane	ownerPane;
		private int					initialCapacity = 5;

		#endregion Private

		#region Constructor

		/// <summary>
		/// A collection always belongs to one group pane; the manager stays null until InitControl
		/// attaches one.
		/// </summary>
		internal DockablePanesCollection(DockableGroupPane pane)
		{
			if (pane == null)
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_21"));

			this.ownerPane = pane;
		}

		#endregion Constructor

		#region Constructor (Serialization)
		/// <summary>
		/// Initializes a new instance of the <see cref="DockablePanesCollection"/> class.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected DockablePanesCollection(SerializationInfo info, StreamingContext context)
		{
			// Entries are read in stored order, so panes are re-added in the order GetObjectData
			// wrote them (keys "0", "1", ...).
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while (infoEnum.MoveNext())
            {
				SerializationEntry entry = infoEnum.Current;
				if ( entry.Value is DockablePaneBase )
				{
					DockablePaneBase pane = (DockablePaneBase) Utils.DeserializeProperty(entry, typeof(DockablePaneBase), null );
					if ( pane != null )
						this.InternalAdd(pane);
				}
				else
				{
					switch ( entry.Name )
					{
						case "Count":
							// The stored count only raises the initial capacity and never lowers
							// it below 5; a stored count of 12 gives a capacity of 12, a count of
							// 3 keeps 5.
							this.initialCapacity = Math.Max(this.initialCapacity, (int)Utils.DeserializeProperty(entry, typeof (int), this.initialCapacity));
							break;
						case TagSerializationName:
							this.DeserializeTag(entry);
							break;
					}
				}
			}
		}

		#endregion Constructor (Serialization)

		#region IsReadOnly

		/// <summary>
		/// Gets a value indicating whether the collection is read-only. (Overrides KeyedSubObjectsCollectionBase.IsReadOnly.)
		/// </summary>
		/// <remarks>
		/// <b>IsReadOnly</b> returns false.
		/// </remarks>
		/// <seealso cref="KeyedSubObjectsCollectionBase.IsReadOnly"/>
		public override bool IsReadOnly
		{
			get { return false; }
		}
		#endregion IsReadOnly

		#region this[index] / this[key]

		/// <summary>
		/// Gets the DockablePaneBase at the specified index.
		/// </summary>
		public DockablePaneBase this[int index]
		{
			get
			{
				return this.GetItem(index) as DockablePaneBase;
			}
		}
		/// <summary>
		/// Gets the DockablePaneBase associated with the specified key.
		/// </summary>
		public DockablePaneBase this[string key]
		{
			get
			{
				return this.GetItem(key) as DockablePaneBase;
			}
		}
		#endregion //this[index] / this[key]

		#region Group

		/// <summary>
		/// Returns the parent DockableGroupPane for this collection.
		/// </summary>
		public DockableGroupPane Group
		{
			get { return this.ownerPane; }
		}
		#endregion Group	
	
		#region InitialCapacity
		/// <summary>
		/// Gets the initial capacity for the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}
		#endregion //InitialCapacity

		#region Add

		/// <summary>
		/// Adds a pane to the collection.
		/// </summary>
		/// <param name="pane">DockablePaneBase object to be inserted.</param>
		/// <returns>Zero based index of the inserted pane.</returns>
		public int Add(DockablePaneBase pane)
		{
			// Appending uses Count as the index; if the pane is already in the collection, its
			// current index comes back and nothing moves.
			int index = this.InternalInsertPane(pane, this.Count);

			this.ownerPane.EnsureActiveTabIsSelected();

			this.NotifyPropChange(PropertyIds.PaneAdded);

			return index;
		}
		#endregion Add

		#region AddRange

		/// <summary>
		/// Adds an array of panes to the collection.
		/// </summary>
		/// <param name="panes">DockablePaneBase array to be added to the collection.</param>
		public void AddRange(DockablePaneBase[] panes)
		{
			// All panes are inserted before the active tab check and a single notification, so
			// listeners see one PaneAddRange change rather than one per pane.
			foreach (DockablePaneBase pane in panes)
				this.InternalInsertPane(pane, this.Count);

			this.ownerPane.EnsureActiveTabIsSelected();

			this.NotifyPropChange(PropertyIds.PaneAddRange);		
		}

		#endregion //AddRange
	
		#region Clear

		/// <summary>
		/// Removes all panes from the collection.
		/// </summary>
		public void Clear()
		{
			DockablePaneBase[] items = null;

			// Handlers are detached and the owner told for every pane; the manager is told only
			// when one is attached.
			if (this.Count > 0)
			{
				items = (DockablePaneBase[])this.All;
				foreach (DockablePaneBase item in items)
				{
					item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.ownerPane.ItemRemoving(item);
					if (this.manager != null)
						this.manager.PaneRemoved(item);
				}
			}

			// ItemRemoved runs after the list is emptied, mirroring Remove where ItemRemoving
			// comes before and ItemRemoved after the actual removal.
			this.InternalClear();

			if (items != null)
			{
				foreach (DockablePaneBase item in items)
					this.ownerPane.ItemRemoved(item);
			}

			this.ownerPane.EnsureActiveTabIsSelected();

			this.NotifyPropChange(PropertyIds.PaneClear);
		}
		#endregion Clear
	
		#region Insert

		/// <summary>
		/// Inserts a pane into the collection.
		/// </summary>
		/// <param name="pane">DockablePaneBase object to be inserted.</param>
		/// <param name="index">Zero based index at which to insert the pane.</param>
		public void Insert(DockablePaneBase pane, int index)
		{
			// Unlike Add, Insert does not call EnsureActiveTabIsSelected.
			this.InternalInsertPane(pane, index);
			this.NotifyPropChange(PropertyIds.PaneInsert);
		}
		#endregion Insert

		#region Remove

		/// <summary>
		/// Removes a pane from the collection.
		/// </summary>
		/// <param name="key">Key of the pane to be removed.</param>
		public void Remove(string key)
		{
			// A key that matches no pane gives null, and the Contains check in Remove decides what
			// follows.
			this.Remove(this[key]);
		}
		
		/// <summary>
		/// Removes a pane from the collection.
		/// </summary>
		/// <param name="pane">DockablePaneBase to be removed.</param>
		public void Remove(DockablePaneBase pane)
		{
			// Removing a pane not in this collection throws rather than doing nothing.
			if (this.Contains(pane) == false)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_22"));
				
			pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			
			// The manager hears of the removal before the owner's ItemRemoving, while the pane is
			// still in the list.
			if (this.manager != null)
				this.manager.PaneRemoved(pane);
			
			this.ownerPane.ItemRemoving(pane);
			this.InternalRemove(pane);
			this.ownerPane.ItemRemoved(pane);

			this.ownerPane.EnsureActiveTabIsSelected();
			
			this.NotifyPropChange(PropertyIds.PaneRemove);
		}
		
		/// <summary>
		/// Removes a pane from the collection.
		/// </summary>
		/// <param name="index">Zero based index of the pane to be removed.</param>
		public void RemoveAt(int index)
		{
			this.Remove(this[index]);
		}
		#endregion Remove

		#region GetVisibleCount

		/// <summary>
		/// Returns the number of visible panes contained by the collection.
		/// </summary>
		public int GetVisibleCount()
		{
			int count = 0;

			foreach (DockablePaneBase pane in this)
				if (pane.IsVisible)
					count++;
			
			return count;
		}
		#endregion GetVisibleCount

		#region GetUnpinnedCount

		/// <summary>
		/// Returns the number of unpinned panes contained by the collection.
		/// </summary>
		public int GetUnpinnedCount()
		{
			int count = 0;

			foreach (DockablePaneBase pane in this)
				if (pane.IsUnpinned)
					count++;

			return count;
		}
		#endregion GetUnpinnedCount

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator that can iterate through the collection. 
		/// </summary>
		/// <returns>A DockablePaneBaseEnumerator that can iterate through the collection.</returns>
		/// <seealso cref="DockablePaneBaseEnumerator"/>
		public DockablePaneBaseEnumerator GetEnumerator()
		{
			return new DockablePaneBaseEnumerator(this);
		}
		#endregion GetEnumerator

		#region GetVisiblePosition

		/// <summary>
		/// Returns the position of the specified pane in the collection that does account for non-visible panes
		/// </summary>
		public int GetVisiblePosition(DockablePaneBase pane)
		{
			// Hidden panes are skipped and not counted; with panes A (visible), B (hidden), C
			// (visible), C is at position 1. A hidden or absent pane gives -1.
			int position = 0;

            DockablePaneBaseEnumerator paneEnumerator = this.GetEnumerator();
			try
			{
				while (paneEnumerator.MoveNext())
				{
					DockablePaneBase item = paneEnumerator.Current;
					if (item.IsVisible)
					{
						if (item == pane)
							return position;
						
						position++;
					}
				}
			}
			finally 
			{
				IDisposable disposable = paneEnumerator as IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}
			return -1;
		}
		#endregion GetVisiblePosition

		#region InitControl

		internal void InitControl(UltraDockManager manager, DockableGroupPane ownerPane)
		{
			// Calling again with the same manager does nothing, so panes are not re-parented or
			// re-initialized twice.
			if (manager == this.manager)
				return;

			// initialize the manager and owner pane
			//
			this.manager	= manager;
			this.ownerPane	= ownerPane;

			DockablePaneBaseEnumerator paneEnumerator = this.GetEnumerator();
			try
			{
                while (paneEnumerator.MoveNext())
				{
					DockablePaneBase item = paneEnumerator.Current;

					if (this.manager != null)
					{
						// Each pane's parent is recorded as floating or docked to match the
						// owner's current state; with a null manager only the panes' InitControl
						// runs.
						if (this.ownerPane.DockedState == DockedState.Floating)
							item.SetParentFloating(this.ownerPane);
						else
							item.SetParentDocked(this.ownerPane);
					}

					item.InitControl(this.manager);
				}
			}
			finally 
			{
				IDisposable disposable = paneEnumerator as IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}
		}

		#endregion //InitControl	
	
		#region Overrides

		#region CreateArray

		/// <summary>
		/// Returns a created strongly typed array.
		/// </summary>
		/// <returns>The array.</returns>
		protected override object[] CreateArray()
		{
			return new DockablePaneBase[this.Count];
		}
		#endregion //CreateArray

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a contained pane has changed.
		/// </summary>
		/// <param name="propChange">Information about the property change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Changes from contained panes are passed up with this collection as the source,
			// wrapping the original change.
			if (propChange.Source is DockablePaneBase)
				this.NotifyPropChange(PropertyIds.DockablePaneBase, propChange);

			base.OnSubObjectPropChanged(propChange);
		}
		#endregion //OnSubObjectPropChanged

		#endregion //Overrides

		#region Private Methods

		#region InternalInsertPane

		private int InternalInsertPane(DockablePaneBase pane, int index)
		{
			// Checks run in this order: null, dock area panes, already contained (returns the
			// existing index), a different manager, an existing parent, then the owner's
			// CanParent.
			if (pane == null)
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_23"));

			if (pane is DockAreaPane)
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_24"));

			if (this.Contains(pane))
				return this.IndexOf(pane);

			if (pane.Manager != null && this.manager != null && pane.Manager != this.manager)
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_5"));

			if (pane.Parent != null)
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_25"));
			
			if (false == this.ownerPane.CanParent(pane))
				throw new NotSupportedException( string.Format(SR.GetString("LE_V2_Exception_26"), pane, this.ownerPane) );

			// Out of range indexes are clamped rather than rejected: with 3 panes, index 7 becomes
			// 3 and -2 becomes 0.
			if (index > this.Count)
				index = this.Count;
			else if (index < 0)
				index = 0;

            InternalInsert(index, pane);
	
			this.ownerPane.ItemAdded(pane);
			pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// Without a manager the pane is only stored; InitControl later initializes it and sets
			// its parent.
			if (this.manager != null)
			{
				pane.InitControl(this.manager);
				this.manager.PaneAdded(pane);
			}

			return index;
		}
		#endregion InternalInsertPane

		#endregion
	
		#region ISerializable Members

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "Count", this.Count );

			// Each pane is written under its index as the name; the deserializing constructor
			// tells panes from other entries by value type, not by name.
			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty(info, i.ToString(), this[i] );
				
			this.SerializeTag( info );
		}

		#endregion

		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// The deserializing constructor adds panes without hooking their change events, so
			// they are hooked here once the whole graph is rebuilt.
			DockablePaneBaseEnumerator enumerator = this.GetEnumerator();
			try
			{
				while (enumerator.MoveNext() )
				{
					DockablePaneBase pane = enumerator.Current;
					pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
			finally 
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}
		}

		#endregion // IDeserializationCallback Members

		#region IEnumerable Members

		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			// While the manager is serializing, untyped enumeration yields a
			// SerializablePaneEnumerator instead of the plain pane enumerator.
			if (this.manager != null && this.manager.IsSerializing)
			{
				return new SerializablePaneEnumerator(this, manager);
			}

			return this.GetEnumerator();
		}
		#endregion // IEnumerable Members
	}
	#endregion	// DockablePanesCollection

	#region DockablePaneBaseEnumerator

	/// <summary>
	/// Enumerator for the DockablePanesCollection collection. Shouldn't implement IEnumerable to avoid collections in collections (2 For Each statements).
	/// </summary>
	/// <remarks>
	/// <b>Note:</b> It is recommended to use this strongly typed enumerator in place of the default enumerator, because the default <b>Current</b> property
	/// returns an object.
	/// </remarks>
	public class DockablePaneBaseEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DockablePaneBaseEnumerator"/> class.
		/// </summary>
		/// <param name="collection">A collection this enumerator will iterate through.</param>
		public DockablePaneBaseEnumerator( DockablePanesCollection collection ) : base( collection )
		{ }
		#endregion //Constructors

		#region Current

		/// <summary>
		/// Gets the current <see cref="DockablePaneBase"/>.
		/// </summary>
		public DockablePaneBase Current
		{
			get { return (DockablePaneBase)((System.Collections.IEnumerator)this).Current; }
		}
		#endregion //Current

	}
	#endregion //DockablePaneBaseEnumerator

	#region PanesCollectionConverter

	public class PanesCollectionConverter : TypeConverter
	{
		#region PanesCollectionConverter

		public PanesCollectionConverter() 
		{ }

		#endregion	// PanesCollectionConverter

		#region GetPropertiesSupported

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		#endregion	// GetPropertiesSupported

		#region GetProperties

		/// <summary>
		/// Exposes each pane as a read-only property named by its type and index, such as
		/// "DockableControlPane[0]"; an empty or non-collection value gives null.
		/// </summary>
		public override System.ComponentModel.PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection props = null;

			SubObjectsCollectionBase collection = value as SubObjectsCollectionBase;

			if ( collection != null && collection.Count > 0)
			{
				PropertyDescriptor[] newProps = new PropertyDescriptor[collection.Count];

				for (int i = 0; i < collection.Count; i++)
				{
					DockablePaneBase pane = collection.GetItem(i) as DockablePaneBase;

					if ( pane != null )
					{
						string name = pane.GetType().Name + string.Format("[{0}]", i);
						newProps[i] = new DockablePanePropertyDescriptor(pane, name);
					}
				}

				props = new PropertyDescriptorCollection(newProps);
			}

			return props;
		}

		#endregion	// GetProperties
	}

	#endregion	// PanesCollectionConverter

	#region DockablePanePropertyDescriptor

	/// <summary>
	/// Describes one pane as a property; the value is always the pane given at construction,
	/// whatever component is passed.
	/// </summary>
	public class DockablePanePropertyDescriptor : PropertyDescriptor
	{
		private DockablePaneBase pane;
		private string name;
		private Type objType;

		#region DockablePanePropertyDescriptor

		public DockablePanePropertyDescriptor(DockablePaneBase pane, string name) : base(name, null)
		{
			this.pane		= pane;
			this.name		= name;
			this.objType	= pane.GetType();
		}

		#endregion	// DockablePanePropertyDescriptor

		#region Category

		public override string Category
		{
			get
			{
				return this.objType.Name;
			}
		}
		#endregion	// Category

		#region ComponentType

		public override Type ComponentType
		{
			get
			{
				return this.objType;
			}
		}

		#endregion	// ComponentType

		#region IsReadOnly

		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		#endregion	// IsReadOnly

		#region PropertyType

		public override Type PropertyType
		{
			get
			{
				return this.objType;
			}
		}

		#endregion	// PropertyType

		#region CanResetValue

		public override bool CanResetValue(object component)
		{
			return true;
		}

		#endregion	// CanResetValue

		#region GetValue

		public override object GetValue(object component)
		{
			return this.pane;
		}

		#endregion	// GetValue

		#region ResetValue

		public override void ResetValue(object component)
		{
			// Resetting goes to the pane itself, not to the property.
			this.pane.Reset();
		}

		#endregion	// ResetValue

		#region SetValue

		public override void SetValue(object component, object value)
		{
		}

		#endregion	// SetValue

		#region ShouldSerializeValue

		public override bool ShouldSerializeValue(object component)
		{
			return this.pane.ShouldSerialize();
		}

		#endregion	// ShouldSerializeValue
	}

	#endregion	// DockablePanePropertyDescriptor

	#region DockablePanesCollectionEditor
	[System.ComponentModel.DesignTimeVisible(true)]
	public class DockablePanesCollectionEditor : UITypeEditor
	{
		/// <summary>
		/// Called to determine if the UI editor will display a textbox, a drop-down, or nothing.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.None;
		}
	}
	#endregion DockablePanesCollectionEditor
}
