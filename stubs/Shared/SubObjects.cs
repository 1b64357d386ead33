// Stand-in for the shared framework's sub-object base classes: change notification, collections, event manager.
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace Infragistics.Shared
{
	/// <summary>
	/// Handles the change of a property of a sub-object.
	/// </summary>
	public delegate void SubObjectPropChangeEventHandler(PropChangeInfo propChange);

	/// <summary>
	/// Handles the change of a property.
	/// </summary>
	public delegate void PropChangeEventHandler(PropChangeInfo propChange);

	#region PropChangeInfo

	/// <summary>
	/// Describes a property change: the object that changed, the property id and the change that triggered it.
	/// </summary>
	public class PropChangeInfo
	{
		private object source;
		private object propId;
		private PropChangeInfo trigger;

		/// <summary>
		/// Creates the change record.
		/// </summary>
		public PropChangeInfo(object source, object propId, PropChangeInfo trigger)
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		/// <summary>
		/// The object whose property changed.
		/// </summary>
		public object Source
		{
			get { return this.source; }
		}

		/// <summary>
		/// The id of the property that changed.
		/// </summary>
		public object PropId
		{
			get { return this.propId; }
		}

		/// <summary>
		/// The change that caused this one, or null.
		/// </summary>
		public PropChangeInfo Trigger
		{
			get { return this.trigger; }
		}

		/// <summary>
		/// Returns the first change in the chain (this one included) with the property id, or null.
		/// </summary>
		public PropChangeInfo FindPropId(object propId)
		{
			for (PropChangeInfo info = this; info != null; info = info.trigger)
			{
				if (object.Equals(info.propId, propId))
					return info;
			}
			return null;
		}

		/// <summary>
		/// Returns the first change in the chain raised by the source, or the last change when the source is null.
		/// </summary>
		public PropChangeInfo FindTrigger(object source)
		{
			PropChangeInfo info = this;
			while (info != null)
			{
				if (source == null)
				{
					if (info.trigger == null)
						return info;
				}
				else if (info.source == source)
					return info;

				info = info.trigger;
			}
			return null;
		}

		/// <summary>
		/// Returns the first source in the chain that is of the type, or null.
		/// </summary>
		public object FindSource(Type type)
		{
			for (PropChangeInfo info = this; info != null; info = info.trigger)
			{
				if (info.source != null && type.IsInstanceOfType(info.source))
					return info.source;
			}
			return null;
		}
	}

	#endregion //PropChangeInfo

	#region PropertyChangedEventArgs

	/// <summary>
	/// Event data of a property change.
	/// </summary>
	public class PropertyChangedEventArgs : EventArgs
	{
		private PropChangeInfo changeInfo;

		/// <summary>
		/// Creates the event data.
		/// </summary>
		public PropertyChangedEventArgs(PropChangeInfo changeInfo)
		{
			this.changeInfo = changeInfo;
		}

		/// <summary>
		/// The change.
		/// </summary>
		public PropChangeInfo ChangeInfo
		{
			get { return this.changeInfo; }
		}
	}

	#endregion //PropertyChangedEventArgs

	#region SubObjectBase

	/// <summary>
	/// Base of objects that notify their owner of property changes.
	/// </summary>
	[Serializable]
	public abstract class SubObjectBase : IDisposable
	{
		[NonSerialized]
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		[NonSerialized]
		private SubObjectPropChangeEventHandler subObjectPropChanged;
		private object tag;
		private bool disposed;

		/// <summary>
		/// Raised after a property of this object or of one of its sub-objects changed.
		/// </summary>
		public event SubObjectPropChangeEventHandler SubObjectPropChanged
		{
			add { this.subObjectPropChanged += value; }
			remove { this.subObjectPropChanged -= value; }
		}

		/// <summary>
		/// Extra data of the application.
		/// </summary>
		public object Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		/// <summary>
		/// True once Dispose was called.
		/// </summary>
		public bool Disposed
		{
			get { return this.disposed; }
		}

		/// <summary>
		/// A handler that hands the changes of a sub-object to OnSubObjectPropChanged.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Raises SubObjectPropChanged for the property.
		/// </summary>
		protected virtual void NotifyPropChange(object propId)
		{
			this.NotifyPropChange(propId, null);
		}

		/// <summary>
		/// Raises SubObjectPropChanged for the property with the change that triggered it.
		/// </summary>
		protected virtual void NotifyPropChange(object propId, PropChangeInfo trigger)
		{
			SubObjectPropChangeEventHandler handler = this.subObjectPropChanged;
			if (handler != null)
				handler(new PropChangeInfo(this, propId, trigger));
		}

		/// <summary>
		/// Raises SubObjectPropChanged with the change as it is.
		/// </summary>
		internal void RaiseSubObjectPropChanged(PropChangeInfo propChange)
		{
			SubObjectPropChangeEventHandler handler = this.subObjectPropChanged;
			if (handler != null)
				handler(propChange);
		}

		/// <summary>
		/// Called when a sub-object hooked through SubObjectPropChangeHandler changed.
		/// </summary>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
		}

		/// <summary>
		/// Called once when the object is disposed.
		/// </summary>
		protected virtual void OnDispose()
		{
		}

		/// <summary>
		/// Disposes the object.
		/// </summary>
		public void Dispose()
		{
			if (this.disposed)
				return;

			this.disposed = true;
			this.OnDispose();
			this.subObjectPropChanged = null;
		}

		/// <summary>
		/// The name under which the tag is serialized.
		/// </summary>
		protected const string TagSerializationName = "Tag";

		/// <summary>
		/// Adds the tag to the serialization info when it is serializable.
		/// </summary>
		protected void SerializeTag(SerializationInfo info)
		{
			if (this.tag != null && this.tag.GetType().IsSerializable)
				info.AddValue(TagSerializationName, this.tag);
		}

		/// <summary>
		/// Reads the tag back from a serialization entry.
		/// </summary>
		protected void DeserializeTag(SerializationEntry entry)
		{
			this.tag = entry.Value;
		}

		/// <summary>
		/// True when the tag should be serialized.
		/// </summary>
		protected bool ShouldSerializeTag()
		{
			return this.tag != null;
		}
	}

	#endregion //SubObjectBase

	#region SubObjectsCollectionBase

	/// <summary>
	/// Base of the collections of sub-objects.
	/// </summary>
	[Serializable]
	public abstract class SubObjectsCollectionBase : SubObjectBase, ICollection, IEnumerable
	{
		private ArrayList list;

		/// <summary>
		/// The number of items.
		/// </summary>
		public int Count
		{
			get { return this.list == null ? 0 : this.list.Count; }
		}

		/// <summary>
		/// True when the collection cannot be changed by the application.
		/// </summary>
		public abstract bool IsReadOnly { get; }

		/// <summary>
		/// The capacity of the list when it is made.
		/// </summary>
		protected virtual int InitialCapacity
		{
			get { return 10; }
		}

		/// <summary>
		/// The list that holds the items.
		/// </summary>
		protected ArrayList List
		{
			get
			{
				if (this.list == null)
					this.list = new ArrayList(Math.Max(0, this.InitialCapacity));

				return this.list;
			}
		}

		/// <summary>
		/// Makes an array large enough for the items.
		/// </summary>
		protected virtual object[] CreateArray()
		{
			return new object[this.Count];
		}

		/// <summary>
		/// The items as an array.
		/// </summary>
		public object[] All
		{
			get
			{
				object[] array = this.CreateArray();
				this.List.CopyTo(array, 0);
				return array;
			}
		}

		/// <summary>
		/// Returns the item at the index.
		/// </summary>
		public virtual object GetItem(int index)
		{
			return this.List[index];
		}

		/// <summary>
		/// Adds the item at the end.
		/// </summary>
		protected virtual int InternalAdd(object item)
		{
			return this.List.Add(item);
		}

		/// <summary>
		/// Inserts the item at the index.
		/// </summary>
		protected virtual void InternalInsert(int index, object item)
		{
			this.List.Insert(index, item);
		}

		/// <summary>
		/// Removes the item.
		/// </summary>
		protected virtual void InternalRemove(object item)
		{
			this.List.Remove(item);
		}

		/// <summary>
		/// Removes the item at the index.
		/// </summary>
		protected virtual void InternalRemove(int index)
		{
			this.List.RemoveAt(index);
		}

		/// <summary>
		/// Removes every item.
		/// </summary>
		protected virtual void InternalClear()
		{
			if (this.list != null)
				this.list.Clear();
		}

		/// <summary>
		/// Returns the index of the item, or -1.
		/// </summary>
		public int IndexOf(object item)
		{
			return this.list == null ? -1 : this.list.IndexOf(item);
		}

		/// <summary>
		/// True when the collection holds the item.
		/// </summary>
		public bool Contains(object item)
		{
			return this.IndexOf(item) >= 0;
		}

		/// <summary>
		/// Copies the items into the array.
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			this.List.CopyTo(array, index);
		}

		/// <summary>
		/// Returns an enumerator of the items.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.List.GetEnumerator();
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			get { return this.List.SyncRoot; }
		}
	}

	#endregion //SubObjectsCollectionBase

	#region KeyedSubObjectsCollectionBase

	/// <summary>
	/// Base of the collections whose items can also be found by their key.
	/// </summary>
	[Serializable]
	public abstract class KeyedSubObjectsCollectionBase : SubObjectsCollectionBase
	{
		/// <summary>
		/// Returns the item with the key, or null.
		/// </summary>
		public virtual object GetItem(string key)
		{
			if (key == null)
				return null;

			foreach (object item in this.List)
			{
				IKeyedSubObject keyed = item as IKeyedSubObject;
				if (keyed != null && string.Equals(keyed.Key, key, StringComparison.OrdinalIgnoreCase))
					return item;
			}
			return null;
		}

		/// <summary>
		/// Called after the collection was deserialized.
		/// </summary>
		protected virtual void OnDeserialization()
		{
		}
	}

	/// <summary>
	/// An item that has a key.
	/// </summary>
	public interface IKeyedSubObject
	{
		/// <summary>
		/// The key of the item.
		/// </summary>
		string Key { get; set; }
	}

	#endregion //KeyedSubObjectsCollectionBase

	#region EventManagerBase

	/// <summary>
	/// Enables, disables and counts the events of a component while they are raised.
	/// </summary>
	public abstract partial class EventManagerBase
	{
		private bool[] disabled;
		private int[] inProgress;
		private bool allEventsEnabled = true;

		/// <summary>
		/// Creates the manager for the number of events.
		/// </summary>
		protected EventManagerBase(int eventCount)
		{
			this.disabled = new bool[eventCount];
			this.inProgress = new int[eventCount];
		}

		/// <summary>
		/// False while every event is disabled.
		/// </summary>
		public bool AllEventsEnabled
		{
			get { return this.allEventsEnabled; }
			set { this.allEventsEnabled = value; }
		}

		/// <summary>
		/// True when the event may be raised.
		/// </summary>
		protected bool IsEnabled(int eventId)
		{
			return this.allEventsEnabled && !this.disabled[eventId];
		}

		/// <summary>
		/// Enables or disables the event.
		/// </summary>
		protected void SetEnabled(int eventId, bool enabled)
		{
			this.disabled[eventId] = !enabled;
		}

		/// <summary>
		/// True while the event is being raised.
		/// </summary>
		protected bool InProgress(int eventId)
		{
			return this.inProgress[eventId] > 0;
		}

		/// <summary>
		/// Marks the start of raising the event.
		/// </summary>
		protected internal void IncrementInProgress(int eventId)
		{
			this.inProgress[eventId]++;
		}

		/// <summary>
		/// Marks the end of raising the event.
		/// </summary>
		protected internal void DecrementInProgress(int eventId)
		{
			if (this.inProgress[eventId] > 0)
				this.inProgress[eventId]--;
		}
	}

	#endregion //EventManagerBase
}
