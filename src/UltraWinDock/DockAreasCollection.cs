using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinDock
{
	#region DockAreasCollection

	/// <summary>
	/// Represents the collection of <see cref="DockAreaPane"/> objects of an <see cref="UltraDockManager"/>.
	/// </summary>
	[Serializable()]
	public class DockAreasCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback, IEnumerable
	{
		#region Private Members

		private UltraDockManager manager;
		private int initialCapacity = 5;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DockAreasCollection"/> class.
		/// </summary>
		public DockAreasCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockAreasCollection"/> class from serialized data.
		/// </summary>
		protected DockAreasCollection(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while (infoEnum.MoveNext())
			{
				SerializationEntry entry = infoEnum.Current;

				if (entry.Value is DockAreaPane)
				{
					DockAreaPane pane = (DockAreaPane)Utils.DeserializeProperty(entry, typeof(DockAreaPane), null);

					if (pane != null)
						this.InternalAdd(pane);
				}
				else
				{
					switch (entry.Name)
					{
						case "Count":
							this.initialCapacity = Math.Max(this.initialCapacity, (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity));
							break;
						case TagSerializationName:
							this.DeserializeTag(entry);
							break;
					}
				}
			}
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Returns false; the collection can be changed.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the initial capacity for the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		/// <summary>
		/// Gets the dock area at the specified index.
		/// </summary>
		public DockAreaPane this[int index]
		{
			get { return this.GetItem(index) as DockAreaPane; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Adds a dock area to the collection.
		/// </summary>
		/// <returns>The index of the dock area.</returns>
		public int Add(DockAreaPane pane)
		{
			int index = this.InternalInsertPane(pane, this.Count);

			this.NotifyPropChange(PropertyIds.DockAreas);

			return index;
		}

		/// <summary>
		/// Inserts a dock area at the specified index.
		/// </summary>
		public void Insert(DockAreaPane pane, int index)
		{
			this.InternalInsertPane(pane, index);

			this.NotifyPropChange(PropertyIds.DockAreas);
		}

		/// <summary>
		/// Removes a dock area from the collection.
		/// </summary>
		public void Remove(DockAreaPane pane)
		{
			if (!this.Contains(pane))
				throw new ArgumentException(SR.GetString("LE_V2_Exception_22"));

			pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if (this.manager != null)
				this.manager.PaneRemoved(pane);

			this.InternalRemove(pane);

			this.NotifyPropChange(PropertyIds.DockAreas);
		}

		/// <summary>
		/// Removes all dock areas from the collection.
		/// </summary>
		public void Clear()
		{
			foreach (DockAreaPane pane in (DockAreaPane[])this.All)
			{
				pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if (this.manager != null)
					this.manager.PaneRemoved(pane);
			}

			this.InternalClear();

			this.NotifyPropChange(PropertyIds.DockAreas);
		}

		/// <summary>
		/// Returns an enumerator over the dock areas.
		/// </summary>
		public DockAreaPaneEnumerator GetEnumerator()
		{
			return new DockAreaPaneEnumerator(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		internal void InitControl(UltraDockManager manager)
		{
			if (manager == this.manager)
				return;

			this.manager = manager;

			foreach (DockAreaPane pane in (DockAreaPane[])this.All)
				pane.InitControl(manager);
		}

		private int InternalInsertPane(DockAreaPane pane, int index)
		{
			if (pane == null)
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_23"));

			if (this.Contains(pane))
				return this.IndexOf(pane);

			if (pane.Manager != null && this.manager != null && pane.Manager != this.manager)
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_5"));

			if (index > this.Count)
				index = this.Count;
			else if (index < 0)
				index = 0;

			this.InternalInsert(index, pane);

			pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if (this.manager != null)
			{
				pane.InitControl(this.manager);
				this.manager.PaneAdded(pane);
			}

			return index;
		}

		/// <summary>
		/// Returns a created strongly typed array.
		/// </summary>
		protected override object[] CreateArray()
		{
			return new DockAreaPane[this.Count];
		}

		/// <summary>
		/// Called when a property of a contained dock area has changed.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source is DockablePaneBase)
				this.NotifyPropChange(PropertyIds.DockAreas, propChange);

			base.OnSubObjectPropChanged(propChange);
		}

		#endregion Methods

		#region ISerializable Members

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "Count", this.Count);

			for (int i = 0; i < this.Count; i++)
				Utils.SerializeProperty(info, i.ToString(), this[i]);

			this.SerializeTag(info);
		}

		#endregion ISerializable Members

		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			foreach (DockAreaPane pane in (DockAreaPane[])this.All)
				pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion IDeserializationCallback Members
	}

	#endregion //DockAreasCollection

	#region DockAreaPaneEnumerator

	/// <summary>
	/// Enumerator for the <see cref="DockAreasCollection"/>.
	/// </summary>
	public class DockAreaPaneEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DockAreaPaneEnumerator"/> class.
		/// </summary>
		public DockAreaPaneEnumerator(DockAreasCollection collection) : base(collection)
		{
		}

		/// <summary>
		/// Gets the current <see cref="DockAreaPane"/>.
		/// </summary>
		public DockAreaPane Current
		{
			get { return (DockAreaPane)((IEnumerator)this).Current; }
		}
	}

	#endregion //DockAreaPaneEnumerator
}
