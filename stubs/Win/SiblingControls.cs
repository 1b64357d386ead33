// Stand-ins for sibling controls that the spell-check dialog only uses (label, group box, text editor, list view,
// formatted link label): thin subclasses of the matching Windows Forms controls with the members the dialog calls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Copies the colours, font and background image of an appearance onto a plain control.
	/// </summary>
	internal static class SiblingControlAppearance
	{
		internal static void Apply(Control control, Appearance appearance)
		{
			if (appearance == null)
				return;

			AppearanceData data = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor
				| AppearancePropFlags.ImageBackground | AppearancePropFlags.FontData;
			appearance.MergeData(ref data, ref flags);

			// A text box or list view takes no see-through back colour; it keeps its own.
			if (data.HasPropertyBeenSet(AppearancePropFlags.BackColor)
				&& (data.BackColor.A == 255 || !(control is TextBoxBase || control is ListView)))
				control.BackColor = data.BackColor;
			if (data.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
				control.ForeColor = data.ForeColor;
			if (data.ImageBackground != null)
			{
				control.BackgroundImage = data.ImageBackground;
				control.BackgroundImageLayout = data.ImageBackgroundStyle == ImageBackgroundStyle.Stretched
					? ImageLayout.Stretch : ImageLayout.Tile;
			}

			Font font = data.CreateFont(control.Font);
			if (font != null)
				control.Font = font;
		}

		internal static BorderStyle ToBorderStyle(UIElementBorderStyle borderStyle)
		{
			return borderStyle == UIElementBorderStyle.None ? BorderStyle.None : BorderStyle.FixedSingle;
		}
	}
}

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Border styles of a group box.
	/// </summary>
	public enum GroupBoxBorderStyle
	{
		/// <summary>The default border.</summary>
		Default = 0,
		/// <summary>No border.</summary>
		None,
	}

	/// <summary>
	/// A label.
	/// </summary>
	public class UltraLabel : Label
	{
		private Appearance appearance;

		/// <summary>The appearance of the label.</summary>
		public Appearance Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				SiblingControlAppearance.Apply(this, value);
			}
		}

		/// <summary>The name of the style set used by the label.</summary>
		public string StyleSetName { get; set; }

		/// <summary>The space between the border and the text, the same on opposite sides.</summary>
		public new Size Padding
		{
			get { return new Size(base.Padding.Left, base.Padding.Top); }
			set { base.Padding = new System.Windows.Forms.Padding(value.Width, value.Height, value.Width, value.Height); }
		}
	}

	/// <summary>
	/// A group box.
	/// </summary>
	public class UltraGroupBox : GroupBox, ISupportInitialize
	{
		private Appearance appearance;
		private GroupBoxBorderStyle borderStyle = GroupBoxBorderStyle.Default;

		/// <summary>The appearance of the group box.</summary>
		public Appearance Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				SiblingControlAppearance.Apply(this, value);
			}
		}

		/// <summary>The border of the group box.</summary>
		public GroupBoxBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				this.borderStyle = value;
				this.Invalidate();
			}
		}

		/// <summary>The border of the header.</summary>
		public UIElementBorderStyle HeaderBorderStyle { get; set; }

		/// <summary>The name of the style set used by the group box.</summary>
		public string StyleSetName { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			if (this.borderStyle == GroupBoxBorderStyle.None)
				return;

			base.OnPaint(e);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A text editor.
	/// </summary>
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		private Appearance appearance;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;

		/// <summary>The appearance of the editor.</summary>
		public Appearance Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				SiblingControlAppearance.Apply(this, value);
			}
		}

		/// <summary>The border of the editor.</summary>
		public new UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				this.borderStyle = value;
				base.BorderStyle = SiblingControlAppearance.ToBorderStyle(value);
			}
		}

		/// <summary>Whether the editor is drawn with the system theme.</summary>
		public DefaultableBoolean UseOsThemes { get; set; }

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// A label that shows formatted text given as markup; the markup tags are left out of the shown text.
	/// </summary>
	public class UltraFormattedLinkLabel : Label
	{
		private static readonly Regex Tags = new Regex("<[^>]*>");

		private Appearance appearance;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private object value;

		/// <summary>The appearance of the label.</summary>
		public Appearance Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				SiblingControlAppearance.Apply(this, value);
			}
		}

		/// <summary>The border of the label.</summary>
		public new UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				this.borderStyle = value;
				base.BorderStyle = SiblingControlAppearance.ToBorderStyle(value);
			}
		}

		/// <summary>The formatted text.</summary>
		public object Value
		{
			get { return this.value; }
			set
			{
				this.value = value;
				this.Text = value == null ? string.Empty : Tags.Replace(value.ToString(), string.Empty);
			}
		}

		/// <summary>Resolves the requested properties from the label's appearance.</summary>
		public void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			if (this.appearance != null)
				this.appearance.MergeData(ref appData, ref requestedProps);
		}
	}
}

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// How many items can be selected.
	/// </summary>
	public enum SelectionType
	{
		/// <summary>The default.</summary>
		Default = 0,
		/// <summary>One item at a time.</summary>
		Single,
	}

	/// <summary>
	/// The ways a list view shows its items.
	/// </summary>
	public enum UltraListViewStyle
	{
		/// <summary>A list of small items.</summary>
		List = 0,
		/// <summary>Rows with columns.</summary>
		Details,
	}

	/// <summary>
	/// Handles the double click of an item.
	/// </summary>
	public delegate void ItemDoubleClickEventHandler(object sender, ItemDoubleClickEventArgs e);

	/// <summary>
	/// Handles a change of the selected items.
	/// </summary>
	public delegate void ItemSelectionChangedEventHandler(object sender, ItemSelectionChangedEventArgs e);

	/// <summary>
	/// Event data of a double-clicked item.
	/// </summary>
	public class ItemDoubleClickEventArgs : EventArgs
	{
		/// <summary>Creates the data for the item.</summary>
		public ItemDoubleClickEventArgs(UltraListViewItem item)
		{
		}
	}

	/// <summary>
	/// Event data of a change of the selected items.
	/// </summary>
	public class ItemSelectionChangedEventArgs : EventArgs
	{
		private UltraListViewSelectedItemsCollection selectedItems;

		/// <summary>Creates the data for the selected items.</summary>
		public ItemSelectionChangedEventArgs(UltraListViewSelectedItemsCollection selectedItems)
		{
			this.selectedItems = selectedItems;
		}

		/// <summary>The items selected now.</summary>
		public UltraListViewSelectedItemsCollection SelectedItems
		{
			get { return this.selectedItems; }
		}
	}

	/// <summary>
	/// An item of a list view.
	/// </summary>
	public class UltraListViewItem : ListViewItem
	{
		/// <summary>Scrolls the list so that the item shows.</summary>
		public void BringIntoView()
		{
			if (this.ListView != null && this.ListView.IsHandleCreated)
				this.EnsureVisible();
		}
	}

	/// <summary>
	/// The items of a list view.
	/// </summary>
	public class UltraListViewItemsCollection : IEnumerable
	{
		private UltraListView owner;

		internal UltraListViewItemsCollection(UltraListView owner)
		{
			this.owner = owner;
		}

		/// <summary>The number of items.</summary>
		public int Count
		{
			get { return this.owner.BaseItems.Count; }
		}

		/// <summary>The item at the index.</summary>
		public UltraListViewItem this[int index]
		{
			get { return (UltraListViewItem)this.owner.BaseItems[index]; }
		}

		/// <summary>Adds an item with the key and text.</summary>
		public UltraListViewItem Add(string key, string text)
		{
			UltraListViewItem item = new UltraListViewItem();
			item.Name = key;
			item.Text = text;
			this.owner.BaseItems.Add(item);
			return item;
		}

		/// <summary>Removes every item.</summary>
		public void Clear()
		{
			this.owner.SelectedItems.Clear();
			this.owner.BaseItems.Clear();
		}

		/// <summary>Enumerates the items.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.owner.BaseItems.GetEnumerator();
		}
	}

	/// <summary>
	/// The selected items of a list view.
	/// </summary>
	public class UltraListViewSelectedItemsCollection : IEnumerable
	{
		private UltraListView owner;
		private ArrayList items = new ArrayList();

		internal UltraListViewSelectedItemsCollection(UltraListView owner)
		{
			this.owner = owner;
		}

		/// <summary>The number of selected items.</summary>
		public int Count
		{
			get { return this.items.Count; }
		}

		/// <summary>The selected item at the index.</summary>
		public UltraListViewItem this[int index]
		{
			get { return (UltraListViewItem)this.items[index]; }
		}

		/// <summary>Selects the item.</summary>
		public void Add(UltraListViewItem item)
		{
			if (this.items.Contains(item))
				return;

			if (this.owner.ItemSettings.SelectionType == SelectionType.Single)
				this.ClearItems();

			this.items.Add(item);
			this.owner.SetBaseSelected(item, true);
			this.owner.OnItemSelectionChanged();
		}

		/// <summary>Deselects every item.</summary>
		public void Clear()
		{
			if (this.items.Count == 0)
				return;

			this.ClearItems();
			this.owner.OnItemSelectionChanged();
		}

		/// <summary>Enumerates the selected items.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		private void ClearItems()
		{
			foreach (UltraListViewItem item in this.items)
				this.owner.SetBaseSelected(item, false);

			this.items.Clear();
		}

		internal void Reset(IEnumerable selected)
		{
			this.items.Clear();
			foreach (object item in selected)
				this.items.Add(item);
		}
	}

	/// <summary>
	/// Settings of the items of a list view.
	/// </summary>
	public class UltraListViewItemSettings
	{
		private UltraListView owner;
		private SelectionType selectionType = SelectionType.Default;

		internal UltraListViewItemSettings(UltraListView owner)
		{
			this.owner = owner;
		}

		/// <summary>Whether the selection is hidden while the list has no focus.</summary>
		public bool HideSelection
		{
			get { return this.owner.HideSelection; }
			set { this.owner.HideSelection = value; }
		}

		/// <summary>How many items can be selected.</summary>
		public SelectionType SelectionType
		{
			get { return this.selectionType; }
			set
			{
				this.selectionType = value;
				this.owner.MultiSelect = value != SelectionType.Single;
			}
		}
	}

	/// <summary>
	/// Settings of the list view style.
	/// </summary>
	public class UltraListViewListSettings
	{
		/// <summary>The size of the item images.</summary>
		public Size ImageSize { get; set; }

		/// <summary>Whether the items wrap into more than one column.</summary>
		public bool MultiColumn { get; set; }
	}

	/// <summary>
	/// The look of the scroll bars of a list view.
	/// </summary>
	public class UltraListViewScrollBarLook
	{
		/// <summary>The appearance of the scroll bars.</summary>
		public Appearance Appearance { get; set; }
	}

	/// <summary>
	/// A list view.
	/// </summary>
	public class UltraListView : ListView, ISupportInitialize
	{
		private Appearance appearance;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private UltraListViewStyle view = UltraListViewStyle.List;
		private UltraListViewItemsCollection items;
		private UltraListViewSelectedItemsCollection selectedItems;
		private UltraListViewItemSettings itemSettings;
		private UltraListViewListSettings viewSettingsList = new UltraListViewListSettings();
		private UltraListViewScrollBarLook scrollBarLook = new UltraListViewScrollBarLook();
		private UltraListViewItem activeItem;
		private int updateCount;
		private bool settingSelection;

		/// <summary>Creates an empty list view.</summary>
		public UltraListView()
		{
			this.items = new UltraListViewItemsCollection(this);
			this.selectedItems = new UltraListViewSelectedItemsCollection(this);
			this.itemSettings = new UltraListViewItemSettings(this);
			base.View = System.Windows.Forms.View.List;
		}

		/// <summary>Raised when an item is double-clicked.</summary>
		public event ItemDoubleClickEventHandler ItemDoubleClick;

		/// <summary>Raised when the selected items change.</summary>
		public new event ItemSelectionChangedEventHandler ItemSelectionChanged;

		/// <summary>The appearance of the list.</summary>
		public Appearance Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				SiblingControlAppearance.Apply(this, value);
			}
		}

		/// <summary>The border of the list.</summary>
		public new UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				this.borderStyle = value;
				base.BorderStyle = SiblingControlAppearance.ToBorderStyle(value);
			}
		}

		/// <summary>The colour of the item images that is drawn transparent.</summary>
		public Color ImageTransparentColor { get; set; }

		/// <summary>Settings of the items.</summary>
		public UltraListViewItemSettings ItemSettings
		{
			get { return this.itemSettings; }
		}

		/// <summary>The look of the scroll bars.</summary>
		public UltraListViewScrollBarLook ScrollBarLook
		{
			get { return this.scrollBarLook; }
		}

		/// <summary>How the items are shown.</summary>
		public new UltraListViewStyle View
		{
			get { return this.view; }
			set
			{
				this.view = value;
				base.View = value == UltraListViewStyle.Details ? System.Windows.Forms.View.Details : System.Windows.Forms.View.List;
			}
		}

		/// <summary>Settings of the List style.</summary>
		public UltraListViewListSettings ViewSettingsList
		{
			get { return this.viewSettingsList; }
		}

		/// <summary>The items of the list.</summary>
		public new UltraListViewItemsCollection Items
		{
			get { return this.items; }
		}

		/// <summary>The selected items.</summary>
		public new UltraListViewSelectedItemsCollection SelectedItems
		{
			get { return this.selectedItems; }
		}

		/// <summary>The item that has the input focus.</summary>
		public UltraListViewItem ActiveItem
		{
			get { return this.activeItem; }
			set
			{
				this.activeItem = value;
				if (value != null)
					value.Focused = true;
			}
		}

		/// <summary>Whether painting is held back by BeginUpdate.</summary>
		public bool IsUpdating
		{
			get { return this.updateCount > 0; }
		}

		/// <summary>Holds back painting until EndUpdate.</summary>
		public new void BeginUpdate()
		{
			this.updateCount++;
			base.BeginUpdate();
		}

		/// <summary>Resumes painting held back by BeginUpdate.</summary>
		public new void EndUpdate()
		{
			if (this.updateCount > 0)
				this.updateCount--;
			base.EndUpdate();
		}

		internal ListView.ListViewItemCollection BaseItems
		{
			get { return base.Items; }
		}

		internal void SetBaseSelected(UltraListViewItem item, bool selected)
		{
			this.settingSelection = true;
			try
			{
				item.Selected = selected;
			}
			finally
			{
				this.settingSelection = false;
			}
		}

		internal void OnItemSelectionChanged()
		{
			ItemSelectionChangedEventHandler handler = this.ItemSelectionChanged;
			if (handler != null)
				handler(this, new ItemSelectionChangedEventArgs(this.selectedItems));
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);

			if (this.settingSelection)
				return;

			this.selectedItems.Reset(base.SelectedItems);
			this.OnItemSelectionChanged();
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);

			UltraListViewItem item = this.GetItemAt(e.X, e.Y) as UltraListViewItem;
			ItemDoubleClickEventHandler handler = this.ItemDoubleClick;
			if (item != null && handler != null)
				handler(this, new ItemDoubleClickEventArgs(item));
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
