// Stand-in for the Win framework's value lists: ValueList, its items and their collection, the owner interface, the drop-down and its scroll manager, and their enums and event data.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win
{
	#region Enums

	/// <summary>
	/// What the items of a value list show.
	/// </summary>
	public enum ValueListDisplayStyle
	{
		/// <summary>Text and picture.</summary>
		Default = 0,
		/// <summary>The display text only.</summary>
		DisplayText,
		/// <summary>The picture only.</summary>
		Picture,
	}

	/// <summary>
	/// The check boxes of a value list's items.
	/// </summary>
	public enum ValueListCheckStyle
	{
		/// <summary>No check boxes.</summary>
		None = 0,
	}

	/// <summary>
	/// How the items of a value list changed.
	/// </summary>
	public enum ValueListChangeType
	{
		/// <summary>An item was added.</summary>
		ItemAdded = 0,
		/// <summary>An item was removed.</summary>
		ItemRemoved,
	}

	/// <summary>
	/// Property ids of value lists and their items.
	/// </summary>
	public enum ValueListPropIds
	{
		/// <summary>An item's data value.</summary>
		DataValue = 0,
		/// <summary>An item's display text.</summary>
		DisplayText,
		/// <summary>The display style.</summary>
		DisplayStyle,
		/// <summary>An appearance.</summary>
		Appearance,
		/// <summary>The items.</summary>
		ValueListItems,
		/// <summary>The item height.</summary>
		ItemHeight,
	}

	#endregion //Enums

	#region IValueListOwner

	/// <summary>
	/// What a value list shows its items in.
	/// </summary>
	public interface IValueListOwner
	{
		/// <summary>The control the items are measured and drawn with.</summary>
		Control Control { get; }

		/// <summary>The display style of the owner.</summary>
		EmbeddableElementDisplayStyle DisplayStyle { get; }

		/// <summary>The image list that item images index into.</summary>
		ImageList ImageList { get; }
	}

	#endregion //IValueListOwner

	#region ValueList

	/// <summary>
	/// A list of data values with display texts and appearances.
	/// </summary>
	public class ValueList : SubObjectBase, IValueList
	{
		private ValueListItemsCollection valueListItems;
		private IValueListOwner owner;
		private ValueListDropDown dropDown;
		private ValueListDisplayStyle displayStyle = ValueListDisplayStyle.Default;
		private int itemHeight;
		private ScaleImage scaleItemImage = ScaleImage.OnlyWhenNeeded;
		private ValueListDropDown.CheckBoxInfo checkBoxInfo;
		private Appearance appearance;
		private ValueListItemMetrics itemMetrics;

		/// <summary>Creates an empty list.</summary>
		public ValueList()
		{
		}

		/// <summary>The items.</summary>
		public ValueListItemsCollection ValueListItems
		{
			get
			{
				if (this.valueListItems == null)
					this.valueListItems = new ValueListItemsCollection(this);
				return this.valueListItems;
			}
		}

		/// <summary>What the list shows its items in, or null.</summary>
		public IValueListOwner Owner
		{
			get { return this.owner; }
			set { this.owner = value; }
		}

		/// <summary>The drop-down that shows the items; created on first use.</summary>
		public ValueListDropDown DropDown
		{
			get
			{
				if (this.dropDown == null)
					this.dropDown = new ValueListDropDown(this);
				return this.dropDown;
			}
		}

		/// <summary>True once the drop-down exists.</summary>
		public bool HasDropDownControlBeenCreated
		{
			get { return this.dropDown != null; }
		}

		/// <summary>What the items show.</summary>
		public ValueListDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set
			{
				if (this.displayStyle == value)
					return;

				this.displayStyle = value;
				this.NotifyPropChange(ValueListPropIds.DisplayStyle);
			}
		}

		/// <summary>True when the items show their pictures.</summary>
		public bool DisplayPicture
		{
			get { return this.displayStyle != ValueListDisplayStyle.DisplayText; }
		}

		/// <summary>The height of every item, or 0 for measured heights.</summary>
		public int ItemHeight
		{
			get { return this.itemHeight; }
			set
			{
				if (this.itemHeight == value)
					return;

				this.itemHeight = value;
				this.NotifyPropChange(ValueListPropIds.ItemHeight);
			}
		}

		/// <summary>When item images are scaled to the item height.</summary>
		public ScaleImage ScaleItemImage
		{
			get { return this.scaleItemImage; }
			set { this.scaleItemImage = value; }
		}

		/// <summary>The check boxes of the items.</summary>
		public ValueListDropDown.CheckBoxInfo CheckBoxInfo
		{
			get
			{
				if (this.checkBoxInfo == null)
					this.checkBoxInfo = new ValueListDropDown.CheckBoxInfo();
				return this.checkBoxInfo;
			}
		}

		/// <summary>The appearance of all items.</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearance == null)
				{
					this.appearance = new Appearance();
					this.appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnAppearancePropChanged);
				}
				return this.appearance;
			}
		}

		/// <summary>True once the appearance exists.</summary>
		public bool HasAppearance
		{
			get { return this.appearance != null; }
		}

		/// <summary>The measured sizes of the items.</summary>
		internal ValueListItemMetrics ItemMetrics
		{
			get
			{
				if (this.itemMetrics == null)
					this.itemMetrics = new ValueListItemMetrics(this);
				return this.itemMetrics;
			}
		}

		/// <summary>Raised to let the application measure an item.</summary>
		public event MeasureValueListItemEventHandler MeasureValueListItem;

		/// <summary>Raises MeasureValueListItem.</summary>
		public void FireMeasureValueListItem(MeasureValueListItemEventArgs e)
		{
			MeasureValueListItemEventHandler handler = this.MeasureValueListItem;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>True when MeasureValueListItem has a handler.</summary>
		public bool IsMeasureValueListItemEventHooked()
		{
			return this.MeasureValueListItem != null;
		}

		/// <summary>The text of the item whose data value matches, or null.</summary>
		public string GetText(object dataValue, ref int index)
		{
			ValueListItemsCollection items = this.ValueListItems;
			for (int i = 0; i < items.Count; i++)
			{
				if (ValueListItem.DataValuesEqual(items[i].DataValue, dataValue))
				{
					index = i;
					return items[i].DisplayString;
				}
			}

			index = -1;
			return null;
		}

		/// <summary>Resolves the appearance of an item (or of the list when the item is null): the item's, then the list's.</summary>
		public static AppearanceData GetResolvedAppearance(ValueListItem item, ValueList valueList, AppearancePropFlags requestedProps)
		{
			AppearanceData appearance = new AppearanceData();

			if (item != null && item.HasAppearance)
				item.Appearance.MergeData(ref appearance, ref requestedProps);

			if (valueList != null && valueList.HasAppearance)
				valueList.Appearance.MergeData(ref appearance, ref requestedProps);

			return appearance;
		}

		internal void OnItemsChanged(ValueListChangedEventArgs e)
		{
			if (this.itemMetrics != null)
				this.itemMetrics.OnValueListItemsCollectionContentsChanged(this.valueListItems, e);

			this.NotifyPropChange(ValueListPropIds.ValueListItems);
		}

		internal void OnItemPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(ValueListPropIds.ValueListItems, propChange);
		}

		private void OnAppearancePropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(ValueListPropIds.Appearance, propChange);
		}

		/// <summary>Passes the change to the item metrics, then to the listeners.</summary>
		protected override void NotifyPropChange(object propId, PropChangeInfo trigger)
		{
			if (this.itemMetrics != null)
				this.itemMetrics.OnValueListPropertyChanged(new PropChangeInfo(this, propId, trigger));

			base.NotifyPropChange(propId, trigger);
		}

		/// <summary>Releases the metrics and the drop-down.</summary>
		protected override void OnDispose()
		{
			if (this.itemMetrics != null)
				this.itemMetrics.Dispose();

			if (this.dropDown != null)
				this.dropDown.Dispose();

			base.OnDispose();
		}

		ValueListItemsCollection IValueList.ValueListItems
		{
			get { return this.ValueListItems; }
		}
	}

	#endregion //ValueList

	#region ValueListItem

	/// <summary>
	/// A data value of a value list with its display text and appearance.
	/// </summary>
	public class ValueListItem : SubObjectBase
	{
		private object dataValue;
		private string displayText;
		private Appearance appearance;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.None;
		private ValueListItemsCollection collection;

		/// <summary>Creates the item.</summary>
		public ValueListItem(object dataValue, string displayText)
		{
			this.dataValue = dataValue;
			this.displayText = displayText;
		}

		/// <summary>The data value.</summary>
		public object DataValue
		{
			get { return this.dataValue; }
			set
			{
				if (object.Equals(this.dataValue, value))
					return;

				this.dataValue = value;
				this.NotifyPropChange(ValueListPropIds.DataValue);
			}
		}

		/// <summary>The display text, or null to show the data value.</summary>
		public string DisplayText
		{
			get { return this.displayText; }
			set
			{
				if (this.displayText == value)
					return;

				this.displayText = value;
				this.NotifyPropChange(ValueListPropIds.DisplayText);
			}
		}

		/// <summary>The text shown: the display text, else the data value as text.</summary>
		public string DisplayString
		{
			get
			{
				if (this.displayText != null)
					return this.displayText;

				return this.dataValue != null ? this.dataValue.ToString() : string.Empty;
			}
		}

		/// <summary>The appearance of the item.</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearance == null)
				{
					this.appearance = new Appearance();
					this.appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnAppearancePropChanged);
				}
				return this.appearance;
			}
		}

		/// <summary>True once the appearance exists.</summary>
		public bool HasAppearance
		{
			get { return this.appearance != null; }
		}

		/// <summary>The border style of the item.</summary>
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; }
		}

		/// <summary>The collection the item is in, or null.</summary>
		public ValueListItemsCollection ValueListItemsCollection
		{
			get { return this.collection; }
		}

		internal void SetCollection(ValueListItemsCollection collection)
		{
			this.collection = collection;
		}

		/// <summary>The border style of an item shown in the owner.</summary>
		public static UIElementBorderStyle GetBorderStyle(IValueListOwner owner)
		{
			return UIElementBorderStyle.None;
		}

		/// <summary>The sides of an item's border.</summary>
		public static Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
		}

		/// <summary>True when two data values are the same, numbers of different types compared by value.</summary>
		internal static bool DataValuesEqual(object x, object y)
		{
			if (x is DBNull)
				x = null;
			if (y is DBNull)
				y = null;

			if (object.Equals(x, y))
				return true;

			if (x == null || y == null)
				return false;

			if (x is IConvertible && y is IConvertible && !(x is string) && !(y is string))
			{
				try
				{
					return Convert.ToDecimal(x) == Convert.ToDecimal(y);
				}
				catch (Exception)
				{
					return false;
				}
			}

			return false;
		}

		private void OnAppearancePropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(ValueListPropIds.Appearance, propChange);
		}

		/// <summary>Tells the listeners of the change, then the list.</summary>
		protected override void NotifyPropChange(object propId, PropChangeInfo trigger)
		{
			base.NotifyPropChange(propId, trigger);

			if (this.collection != null)
				this.collection.ValueList.OnItemPropChanged(new PropChangeInfo(this, propId, trigger));
		}

		/// <summary>The display string.</summary>
		public override string ToString()
		{
			return this.DisplayString;
		}
	}

	#endregion //ValueListItem

	#region ValueListItemsCollection

	/// <summary>
	/// The items of a value list.
	/// </summary>
	public class ValueListItemsCollection : SubObjectsCollectionBase
	{
		private ValueList valueList;

		internal ValueListItemsCollection(ValueList valueList)
		{
			this.valueList = valueList;
		}

		/// <summary>The list the items belong to.</summary>
		public ValueList ValueList
		{
			get { return this.valueList; }
		}

		/// <summary>False: items can be added and removed.</summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>The item at the index.</summary>
		public ValueListItem this[int index]
		{
			get { return (ValueListItem)this.GetItem(index); }
		}

		/// <summary>Adds an item with the data value and display text.</summary>
		public ValueListItem Add(object dataValue, string displayText)
		{
			ValueListItem item = new ValueListItem(dataValue, displayText);
			this.Add(item);
			return item;
		}

		/// <summary>Adds the item.</summary>
		public int Add(ValueListItem item)
		{
			int index = this.InternalAdd(item);
			item.SetCollection(this);
			this.valueList.OnItemsChanged(new ValueListChangedEventArgs(ValueListChangeType.ItemAdded, item));
			return index;
		}

		/// <summary>The index of the item, searched from start and then from the beginning, or -1.</summary>
		public int IndexOf(ValueListItem item, int start)
		{
			int count = this.Count;
			for (int i = Math.Max(0, start); i < count; i++)
			{
				if (this[i] == item)
					return i;
			}
			return this.IndexOf(item);
		}
	}

	#endregion //ValueListItemsCollection

	#region Event data

	/// <summary>
	/// Describes a change of a value list's items.
	/// </summary>
	public class ValueListChangedEventArgs : EventArgs
	{
		private ValueListChangeType changeType;
		private ValueListItem valueListItem;

		/// <summary>Creates the event data.</summary>
		public ValueListChangedEventArgs(ValueListChangeType changeType, ValueListItem valueListItem)
		{
			this.changeType = changeType;
			this.valueListItem = valueListItem;
		}

		/// <summary>How the items changed.</summary>
		public ValueListChangeType ChangeType
		{
			get { return this.changeType; }
		}

		/// <summary>The item added or removed, or null.</summary>
		public ValueListItem ValueListItem
		{
			get { return this.valueListItem; }
		}
	}

	/// <summary>
	/// Handles MeasureValueListItem.
	/// </summary>
	public delegate void MeasureValueListItemEventHandler(object sender, MeasureValueListItemEventArgs e);

	/// <summary>
	/// Lets the application give the size of a value list item.
	/// </summary>
	public class MeasureValueListItemEventArgs : EventArgs
	{
		private MeasureItemEventArgs measureItemEventArgs;
		private bool doDefaultMeasuring = true;

		/// <summary>Creates the event data with the measured size in measureItemEventArgs.</summary>
		public MeasureValueListItemEventArgs(MeasureItemEventArgs measureItemEventArgs, ValueListItem valueListItem, AppearanceData appearance)
		{
			this.measureItemEventArgs = measureItemEventArgs;
		}

		/// <summary>The size; a handler changes ItemWidth and ItemHeight and clears DoDefaultMeasuring.</summary>
		public MeasureItemEventArgs MeasureItemEventArgs
		{
			get { return this.measureItemEventArgs; }
		}

		/// <summary>True to keep the measured size.</summary>
		public bool DoDefaultMeasuring
		{
			get { return this.doDefaultMeasuring; }
			set { this.doDefaultMeasuring = value; }
		}
	}

	#endregion //Event data

	#region ValueListDropDown

	/// <summary>
	/// The window that drops down a value list's items.
	/// </summary>
	public class ValueListDropDown : Control
	{
		private ValueList valueList;
		private ValueListDropDownUIElement element;
		private ValueListDropDownScrollManager scrollManager;
		private bool isDroppedDown;

		/// <summary>Creates the drop-down of the list.</summary>
		public ValueListDropDown(ValueList valueList)
		{
			this.valueList = valueList;
			this.Visible = false;
		}

		/// <summary>The list shown.</summary>
		public ValueList ValueList
		{
			get { return this.valueList; }
		}

		/// <summary>The main element of the drop-down.</summary>
		public ValueListDropDownUIElement UIElement
		{
			get
			{
				if (this.element == null)
					this.element = new ValueListDropDownUIElement(this);
				return this.element;
			}
		}

		/// <summary>True when most recently used items are shown above the others.</summary>
		public bool HasMRUItems
		{
			get { return false; }
		}

		/// <summary>The component role of the drop-down, or null.</summary>
		public ComponentRole ComponentRole
		{
			get { return null; }
		}

		/// <summary>Scrolls the items.</summary>
		public ValueListDropDownScrollManager ScrollManager
		{
			get
			{
				if (this.scrollManager == null)
					this.scrollManager = new ValueListDropDownScrollManager(this);
				return this.scrollManager;
			}
		}

		/// <summary>True while the drop-down is shown.</summary>
		public bool IsDroppedDown
		{
			get { return this.isDroppedDown; }
		}

		/// <summary>Hides the drop-down.</summary>
		public void DoCloseUp()
		{
			this.isDroppedDown = false;
			this.Visible = false;
		}

		/// <summary>
		/// The check boxes of the items of a value list.
		/// </summary>
		public class CheckBoxInfo
		{
			private ValueListCheckStyle style = ValueListCheckStyle.None;
			private ContentAlignment alignment = ContentAlignment.MiddleLeft;
			private Margins padding = new Margins();
			private Size size = new Size(13, 13);

			/// <summary>Whether items have check boxes.</summary>
			public ValueListCheckStyle Style
			{
				get { return this.style; }
				set { this.style = value; }
			}

			/// <summary>Where the check box sits in the item.</summary>
			public ContentAlignment Alignment
			{
				get { return this.alignment; }
				set { this.alignment = value; }
			}

			/// <summary>The space around the check box.</summary>
			public Margins Padding
			{
				get { return this.padding; }
				set { this.padding = value != null ? value : new Margins(); }
			}

			/// <summary>The size of the check box.</summary>
			public Size Size
			{
				get { return this.size; }
				set { this.size = value; }
			}
		}
	}

	/// <summary>
	/// The main element of a value list drop-down.
	/// </summary>
	public class ValueListDropDownUIElement : UIElement
	{
		private ValueListDropDown dropDown;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Solid;

		/// <summary>Creates the element of the drop-down.</summary>
		public ValueListDropDownUIElement(ValueListDropDown dropDown)
			: base(null, dropDown)
		{
			this.dropDown = dropDown;
		}

		/// <summary>The drop-down.</summary>
		public override Control Control
		{
			get { return this.dropDown; }
		}

		/// <summary>The border style.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; }
		}
	}

	/// <summary>
	/// Tells whether a value list drop-down needs to scroll.
	/// </summary>
	public class ValueListDropDownScrollManager
	{
		private ValueListDropDown dropDown;
		private bool isDirty = true;
		private ScrollBarInfo vScrollBarInfo;

		/// <summary>Creates the manager of the drop-down.</summary>
		public ValueListDropDownScrollManager(ValueListDropDown dropDown)
		{
			this.dropDown = dropDown;
		}

		/// <summary>True when the item sizes must be taken again.</summary>
		public bool IsDirty
		{
			get { return this.isDirty; }
			set { this.isDirty = value; }
		}

		/// <summary>True once the vertical scroll bar exists.</summary>
		public bool HasVScrollBarInfo
		{
			get { return this.vScrollBarInfo != null; }
		}

		/// <summary>The vertical scroll bar.</summary>
		public ScrollBarInfo VScrollBarInfo
		{
			get
			{
				if (this.vScrollBarInfo == null)
					this.vScrollBarInfo = new ScrollBarInfo();
				return this.vScrollBarInfo;
			}
		}

		/// <summary>True when the items are taller than the height.</summary>
		public bool NeedsVerticalScrollbar(int height)
		{
			ValueList valueList = this.dropDown.ValueList;
			ValueListItemsCollection items = valueList.ValueListItems;
			int total = 0;
			for (int i = 0; i < items.Count; i++)
			{
				total += valueList.ItemMetrics.GetItemSize(items[i]).Height;
				if (total > height)
					return true;
			}

			this.isDirty = false;
			return false;
		}
	}

	#endregion //ValueListDropDown
}

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// The look of a scroll bar.
	/// </summary>
	public class ScrollBarLook
	{
		/// <summary>The width of a vertical scroll bar of the control.</summary>
		public static int GetVerticalScrollBarWidthResolved(Control control, ScrollBarLook look, ComponentRole componentRole)
		{
			return ScaledSystemInformation.GetVerticalScrollBarWidth(control);
		}
	}

	/// <summary>
	/// A scroll bar's settings.
	/// </summary>
	public class ScrollBarInfo
	{
		private ScrollBarLook scrollBarLook;

		/// <summary>The look, or null when none was made.</summary>
		public ScrollBarLook GetScrollBarLookIfAllocated()
		{
			return this.scrollBarLook;
		}
	}
}
