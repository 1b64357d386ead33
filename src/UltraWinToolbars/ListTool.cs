/*
 * A tool that shows a list of items on a menu and keeps the index of the selected one. Invoking
 * an item selects it. The items are written when the tool is saved unless the tool type says
 * otherwise.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;

	#region ListTool

	/// <summary>
	/// A tool that displays a list of <see cref="ListToolItem"/> objects.
	/// </summary>
	[Serializable]
	public class ListTool : ToolBase, ISerializable
	{
		#region Member Variables

		private ListToolItemsCollection listToolItems;
		private int selectedItemIndex = -1;

		#endregion //Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="ListTool"/> with a specified key.
		/// </summary>
		public ListTool(string key) : base(key)
		{
		}

		/// <summary>
		/// Constructor used when deserializing.
		/// </summary>
		protected ListTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "ListToolItems":
						ListToolItem[] items = (ListToolItem[])Utils.DeserializeProperty(entry, typeof(ListToolItem[]), null);

						if (items != null)
						{
							foreach (ListToolItem item in items)
								this.ListToolItems.AddHelper(item);
						}
						break;
				}
			}
		}

		#endregion //Constructors

		#region Properties

		#region ListToolItems

		/// <summary>
		/// The items of the list.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ListToolItemsCollection ListToolItems
		{
			get
			{
				if (this.listToolItems == null)
					this.listToolItems = new ListToolItemsCollection(this);

				return this.listToolItems;
			}
		}

		/// <summary>
		/// Called during serialization to determine if the ListToolItems should be serialized
		/// </summary>
		protected virtual bool ShouldSerializeListToolItems()
		{
			return this.listToolItems != null && this.listToolItems.Count > 0;
		}

		#endregion //ListToolItems

		#region SelectedItemIndex

		/// <summary>
		/// The index of the selected item, or -1.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int SelectedItemIndex
		{
			get { return this.selectedItemIndex; }
			set
			{
				this.SetSelectedItemIndex(value, true);

				if (value >= 0)
					this.DoDefaultActionForItem(value);
			}
		}

		#endregion //SelectedItemIndex

		#region DefaultMoreItemsText

		/// <summary>
		/// Returns the default text of the entry that leads to the items not shown on the menu.
		/// </summary>
		protected internal virtual string DefaultMoreItemsText
		{
			get { return SR.GetString("MoreItemsPrompt"); }
		}

		#endregion //DefaultMoreItemsText

		#region IsListItemsCollectionReadOnly

		/// <summary>
		/// Returns true if the items are maintained by the tool and cannot be edited.
		/// </summary>
		protected internal virtual bool IsListItemsCollectionReadOnly
		{
			get { return false; }
		}

		#endregion //IsListItemsCollectionReadOnly

		#endregion //Properties

		#region Methods

		#region SetSelectedItemIndex

		/// <summary>
		/// Selects the item at the index (-1 for none), raising the change notification if notify is true.
		/// </summary>
		internal void SetSelectedItemIndex(int index, bool notify)
		{
			if (index < -1 || index >= this.ListToolItems.Count)
				throw new ArgumentOutOfRangeException("index");

			if (index == this.selectedItemIndex)
				return;

			this.selectedItemIndex = index;

			if (notify)
				this.CallNotifyPropChange(PropertyIds.SelectedItemIndex);
		}

		#endregion //SetSelectedItemIndex

		#region DoDefaultActionForItem

		/// <summary>
		/// Performs the action of an item that was clicked: the item becomes the selected one.
		/// </summary>
		internal virtual void DoDefaultActionForItem(int itemIndex)
		{
			if (itemIndex >= 0 && itemIndex < this.ListToolItems.Count)
				this.SetSelectedItemIndex(itemIndex, true);
		}

		#endregion //DoDefaultActionForItem

		#region Clone

		/// <summary>
		/// Creates a copy of the tool.
		/// </summary>
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			ListTool clone = new ListTool(this.Key);
			clone.InitializeFrom(this, cloneNewInstance);
			return clone;
		}

		#endregion //Clone

		#region InitializeFrom

		/// <summary>
		/// Initializes the tool from another; a list tool source gives its items.
		/// </summary>
		protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom(sourceTool, cloneNewInstance);

			ListTool tool = sourceTool as ListTool;

			if (tool != null && tool.listToolItems != null)
			{
				foreach (ListToolItem item in tool.listToolItems)
				{
					ListToolItem copy = new ListToolItem();
					copy.Text = item.Text;
					copy.Value = item.Value;
					this.ListToolItems.AddHelper(copy);
				}
			}
		}

		#endregion //InitializeFrom

		#region GetObjectData

		/// <summary>
		/// Used to serialize the tool.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (this.ShouldSerializeListToolItems())
			{
				ListToolItem[] items = new ListToolItem[this.listToolItems.Count];

				for (int i = 0; i < items.Length; i++)
					items[i] = this.listToolItems[i];

				Utils.SerializeProperty(info, "ListToolItems", items);
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		#endregion //GetObjectData

		#endregion //Methods
	}

	#endregion //ListTool

	#region ListToolItem

	/// <summary>
	/// An item of a <see cref="ListTool"/>.
	/// </summary>
	[Serializable]
	public class ListToolItem
	{
		#region Member Variables

		private string text = string.Empty;
		private object value;

		[NonSerialized]
		internal ListToolItemsCollection collection;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ListToolItem"/>.
		/// </summary>
		public ListToolItem()
		{
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The text displayed for the item.
		/// </summary>
		public string Text
		{
			get { return this.text; }
			set { this.text = value; }
		}

		/// <summary>
		/// The value the item stands for.
		/// </summary>
		public object Value
		{
			get { return this.value; }
			set { this.value = value; }
		}

		/// <summary>
		/// The position of the item in its list, or -1.
		/// </summary>
		public int Index
		{
			get { return this.collection == null ? -1 : this.collection.IndexOf(this); }
		}

		#endregion //Properties
	}

	#endregion //ListToolItem

	#region ListToolItemsCollection

	/// <summary>
	/// The items of a <see cref="ListTool"/>.
	/// </summary>
	public class ListToolItemsCollection : IEnumerable
	{
		#region Member Variables

		private ListTool owner;
		private ArrayList items = new ArrayList();

		#endregion //Member Variables

		#region Constructor

		internal ListToolItemsCollection(ListTool owner)
		{
			this.owner = owner;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The number of items.
		/// </summary>
		public int Count
		{
			get { return this.items.Count; }
		}

		/// <summary>
		/// The item at the index.
		/// </summary>
		public ListToolItem this[int index]
		{
			get { return (ListToolItem)this.items[index]; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Adds an item and returns its index; refused when the tool keeps its items itself.
		/// </summary>
		public int Add(ListToolItem item)
		{
			if (this.owner.IsListItemsCollectionReadOnly)
				throw new NotSupportedException();

			return this.AddHelper(item);
		}

		/// <summary>
		/// Adds an item for the tool itself and returns its index.
		/// </summary>
		internal int AddHelper(ListToolItem item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			item.collection = this;
			return this.items.Add(item);
		}

		/// <summary>
		/// Returns the index of the item, or -1.
		/// </summary>
		public int IndexOf(ListToolItem item)
		{
			return this.items.IndexOf(item);
		}

		/// <summary>
		/// Removes all the items; the tool's selection is cleared, with a notification if notify is true.
		/// </summary>
		internal void ClearHelper(bool notify)
		{
			foreach (ListToolItem item in this.items)
				item.collection = null;

			this.items.Clear();
			this.owner.SetSelectedItemIndex(-1, notify);
		}

		/// <summary>
		/// Returns an enumerator over the items.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		#endregion //Methods
	}

	#endregion //ListToolItemsCollection
}
