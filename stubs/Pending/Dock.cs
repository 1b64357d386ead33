// Pending stand-in for the editor framework's value list (owned by the grid area), with the members the dock manager's navigator calls; to be replaced by the grid area's copy.
using System;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>A list of items with a data value and a display text.</summary>
	public class ValueList : SubObjectBase
	{
		private ValueListItemsCollection valueListItems;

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
	}

	/// <summary>An item of a <see cref="ValueList"/>.</summary>
	public class ValueListItem : SubObjectBase
	{
		private object dataValue;
		private string displayText;
		private Appearance appearance;

		/// <summary>Creates an item.</summary>
		public ValueListItem(object dataValue, string displayText)
		{
			this.dataValue = dataValue;
			this.displayText = displayText;
		}

		/// <summary>The data value.</summary>
		public object DataValue
		{
			get { return this.dataValue; }
			set { this.dataValue = value; }
		}

		/// <summary>The text shown; the data value's text when not set.</summary>
		public string DisplayText
		{
			get { return this.displayText != null ? this.displayText : (this.dataValue != null ? this.dataValue.ToString() : string.Empty); }
			set { this.displayText = value; }
		}

		/// <summary>The appearance, created on first use.</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();

				return this.appearance;
			}
		}

		/// <summary>True once the appearance has been created.</summary>
		public bool HasAppearance
		{
			get { return this.appearance != null; }
		}
	}

	/// <summary>The items of a <see cref="ValueList"/>.</summary>
	public class ValueListItemsCollection : SubObjectsCollectionBase
	{
		private ValueList valueList;

		internal ValueListItemsCollection(ValueList valueList)
		{
			this.valueList = valueList;
		}

		/// <summary>The list.</summary>
		public ValueList ValueList
		{
			get { return this.valueList; }
		}

		/// <summary>False: items can be added.</summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>The item at the index.</summary>
		public ValueListItem this[int index]
		{
			get { return (ValueListItem)this.GetItem(index); }
		}

		/// <summary>Adds an item.</summary>
		public ValueListItem Add(object dataValue, string displayText)
		{
			ValueListItem item = new ValueListItem(dataValue, displayText);
			this.InternalAdd(item);
			return item;
		}
	}
}
