// Stand-ins, pending their owners' versions, for the editor framework and editor controls that the spell checker only names.
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An editor that can be embedded in a host element.
	/// </summary>
	public abstract class EmbeddableEditorBase
	{
		/// <summary>
		/// Occurs after the editor left edit mode.
		/// </summary>
		public event EventHandler AfterExitEditMode;

		/// <summary>
		/// The element being edited, or null.
		/// </summary>
		public virtual EmbeddableUIElementBase ElementBeingEdited
		{
			get { return null; }
		}

		/// <summary>
		/// True while the editor is in edit mode.
		/// </summary>
		public virtual bool IsInEditMode
		{
			get { return false; }
		}

		/// <summary>
		/// True if the editor's text can be spell checked.
		/// </summary>
		public virtual bool SupportsSpellChecking
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the object whose text is spell checked while editing.
		/// </summary>
		public virtual object GetSpellCheckTarget()
		{
			return null;
		}

		/// <summary>
		/// Raises AfterExitEditMode.
		/// </summary>
		protected virtual void OnAfterExitEditMode(EventArgs e)
		{
			if (this.AfterExitEditMode != null)
				this.AfterExitEditMode(this, e);
		}
	}

	/// <summary>
	/// The element that hosts an embeddable editor.
	/// </summary>
	public abstract class EmbeddableUIElementBase : UIElement
	{
		/// <summary>
		/// Creates the element under the parent.
		/// </summary>
		protected EmbeddableUIElementBase(UIElement parent) : base(parent)
		{
		}

		/// <summary>
		/// The editor of the element.
		/// </summary>
		public abstract EmbeddableEditorBase Editor { get; }

		/// <summary>
		/// True if the editor stays in edit mode.
		/// </summary>
		public virtual bool IsEditorAlwaysInEditMode
		{
			get { return false; }
		}
	}

	/// <summary>
	/// A control embedded in an element.
	/// </summary>
	public interface IEmbeddedControl
	{
		/// <summary>
		/// The element that owns the control.
		/// </summary>
		UIElement OwningElement { get; }
	}

	/// <summary>
	/// An object that edits through a text box.
	/// </summary>
	public interface IProvideTextBox
	{
		/// <summary>
		/// The text box.
		/// </summary>
		TextBoxBase TextBox { get; }
	}

	/// <summary>
	/// Helpers for the application styling of controls.
	/// </summary>
	public static partial class StyleUtilities
	{
		/// <summary>
		/// Hands the styling settings to the component roles of the parent's child controls, except
		/// the excluded ones; with recursive set, to all descendants.
		/// </summary>
		public static void SynchronizeComponentRoleSettingsOnChildren(Control parent, bool useAppStyling, string styleSetName,
			bool recursive, string styleLibraryName, Control[] exclude)
		{
			foreach (Control control in parent.Controls)
			{
				if (exclude != null && Array.IndexOf(exclude, control) >= 0)
					continue;

				Infragistics.Win.AppStyling.ISupportAppStyling stylable = control as Infragistics.Win.AppStyling.ISupportAppStyling;
				if (stylable != null && stylable.ComponentRole != null)
				{
					stylable.ComponentRole.Enabled = useAppStyling;
					stylable.ComponentRole.StyleSetName = styleSetName;
					stylable.ComponentRole.StyleLibraryName = styleLibraryName;
				}

				if (recursive)
					SynchronizeComponentRoleSettingsOnChildren(control, useAppStyling, styleSetName, true, styleLibraryName, exclude);
			}
		}
	}

	/// <summary>
	/// The text box an editor shows while editing.
	/// </summary>
	public class EmbeddableTextBox : TextBox, IEmbeddedControl
	{
		private UIElement owningElement;

		UIElement IEmbeddedControl.OwningElement
		{
			get { return this.owningElement; }
		}
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A control that edits its value through an embeddable editor.
	/// </summary>
	public abstract class TextEditorControlBase : Control
	{
		/// <summary>
		/// The control's editor.
		/// </summary>
		public abstract EmbeddableEditorBase Editor { get; }

		/// <summary>
		/// True while the editor is in edit mode.
		/// </summary>
		public bool IsInEditMode
		{
			get { return this.Editor != null && this.Editor.IsInEditMode; }
		}
	}
}

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// An editor control for formatted text.
	/// </summary>
	public class UltraFormattedTextEditor : Control
	{
		private FormattedTextEditInfo editInfo = new FormattedTextEditInfo();

		/// <summary>
		/// The editing state.
		/// </summary>
		public FormattedTextEditInfo EditInfo
		{
			get { return this.editInfo; }
		}

		/// <summary>
		/// True while the editor is in edit mode.
		/// </summary>
		public bool IsInEditMode
		{
			get { return this.editInfo.Editor != null && this.editInfo.Editor.IsInEditMode; }
		}
	}

	/// <summary>
	/// The editing state of an <see cref="UltraFormattedTextEditor"/>.
	/// </summary>
	public class FormattedTextEditInfo
	{
		/// <summary>
		/// The editor, or null.
		/// </summary>
		public EmbeddableEditorBase Editor
		{
			get { return null; }
		}
	}
}

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// How a group box draws its border.
	/// </summary>
	public enum GroupBoxBorderStyle
	{
		Default,
		None
	}

	/// <summary>
	/// A label with an appearance.
	/// </summary>
	public class UltraLabel : Label
	{
		/// <summary>The label's appearance.</summary>
		public Appearance Appearance { get; set; }

		/// <summary>The style set of the label.</summary>
		public string StyleSetName { get; set; }

		/// <summary>The space around the text.</summary>
		public new System.Drawing.Size Padding
		{
			get { return new System.Drawing.Size(base.Padding.Left, base.Padding.Top); }
			set { base.Padding = new Padding(value.Width, value.Height, value.Width, value.Height); }
		}
	}

	/// <summary>
	/// A button with an appearance.
	/// </summary>
	public class UltraButton : Button
	{
		/// <summary>The button's appearance.</summary>
		public Appearance Appearance { get; set; }
	}

	/// <summary>
	/// A group box with an appearance.
	/// </summary>
	public class UltraGroupBox : Panel, System.ComponentModel.ISupportInitialize
	{
		/// <summary>The group box's appearance.</summary>
		public Appearance Appearance { get; set; }

		/// <summary>The border of the group box.</summary>
		public new GroupBoxBorderStyle BorderStyle { get; set; }

		/// <summary>The border of the header.</summary>
		public UIElementBorderStyle HeaderBorderStyle { get; set; }

		/// <summary>The style set of the group box.</summary>
		public string StyleSetName { get; set; }

		void System.ComponentModel.ISupportInitialize.BeginInit() { this.SuspendLayout(); }

		void System.ComponentModel.ISupportInitialize.EndInit() { this.ResumeLayout(); }
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A text editor with an appearance.
	/// </summary>
	public class UltraTextEditor : TextBox, System.ComponentModel.ISupportInitialize
	{
		/// <summary>The editor's appearance.</summary>
		public Appearance Appearance { get; set; }

		/// <summary>The border of the editor.</summary>
		public new UIElementBorderStyle BorderStyle { get; set; }

		/// <summary>Whether the editor draws with the system's themes.</summary>
		public DefaultableBoolean UseOsThemes { get; set; }

		void System.ComponentModel.ISupportInitialize.BeginInit() { }

		void System.ComponentModel.ISupportInitialize.EndInit() { }
	}
}

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// A label that shows formatted text; the value's markup tags are left out.
	/// </summary>
	public class UltraFormattedLinkLabel : Label
	{
		private object value;

		/// <summary>The label's appearance.</summary>
		public Appearance Appearance { get; set; }

		/// <summary>The border of the label.</summary>
		public new UIElementBorderStyle BorderStyle { get; set; }

		/// <summary>The formatted text.</summary>
		public object Value
		{
			get { return this.value; }
			set
			{
				this.value = value;
				this.Text = value == null ? string.Empty : System.Text.RegularExpressions.Regex.Replace(value.ToString(), "<[^>]*>", string.Empty);
			}
		}

		/// <summary>
		/// Resolves the label's font into the appearance data.
		/// </summary>
		public void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			if (this.Appearance != null)
				this.Appearance.MergeData(ref appData, ref flags);
		}
	}
}

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>How many items can be selected.</summary>
	public enum SelectionType
	{
		Single
	}

	/// <summary>How the items are laid out.</summary>
	public enum UltraListViewStyle
	{
		List
	}

	/// <summary>Handles ItemDoubleClick.</summary>
	public delegate void ItemDoubleClickEventHandler(object sender, ItemDoubleClickEventArgs e);

	/// <summary>Handles ItemSelectionChanged.</summary>
	public delegate void ItemSelectionChangedEventHandler(object sender, ItemSelectionChangedEventArgs e);

	/// <summary>The item that was double-clicked.</summary>
	public class ItemDoubleClickEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public ItemDoubleClickEventArgs(UltraListViewItem item) { this.Item = item; }

		/// <summary>The item.</summary>
		public UltraListViewItem Item { get; private set; }
	}

	/// <summary>The items selected after a change of selection.</summary>
	public class ItemSelectionChangedEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public ItemSelectionChangedEventArgs(UltraListViewSelectedItemsCollection selectedItems) { this.SelectedItems = selectedItems; }

		/// <summary>The selected items.</summary>
		public UltraListViewSelectedItemsCollection SelectedItems { get; private set; }
	}

	/// <summary>An item of a list view.</summary>
	public class UltraListViewItem
	{
		private UltraListView owner;

		internal UltraListViewItem(UltraListView owner, string key, string text)
		{
			this.owner = owner;
			this.Key = key;
			this.Text = text;
		}

		/// <summary>The key of the item.</summary>
		public string Key { get; private set; }

		/// <summary>The text of the item.</summary>
		public string Text { get; set; }

		/// <summary>Scrolls the item into view.</summary>
		public void BringIntoView()
		{
			int index = this.owner.BaseItems.IndexOf(this);
			if (index >= 0 && index < this.owner.TopIndex)
				this.owner.TopIndex = index;
		}

		/// <summary>The text.</summary>
		public override string ToString() { return this.Text; }
	}

	/// <summary>The items of a list view.</summary>
	public class UltraListViewItemsCollection : System.Collections.IEnumerable
	{
		private UltraListView owner;

		internal UltraListViewItemsCollection(UltraListView owner) { this.owner = owner; }

		/// <summary>Adds an item.</summary>
		public UltraListViewItem Add(string key, string text)
		{
			UltraListViewItem item = new UltraListViewItem(this.owner, key, text);
			this.owner.BaseItems.Add(item);
			return item;
		}

		/// <summary>Removes every item.</summary>
		public void Clear() { this.owner.BaseItems.Clear(); }

		/// <summary>The number of items.</summary>
		public int Count { get { return this.owner.BaseItems.Count; } }

		/// <summary>The item at the index.</summary>
		public UltraListViewItem this[int index] { get { return (UltraListViewItem)this.owner.BaseItems[index]; } }

		/// <summary>Enumerates the items.</summary>
		public System.Collections.IEnumerator GetEnumerator() { return this.owner.BaseItems.GetEnumerator(); }
	}

	/// <summary>The selected items of a list view.</summary>
	public class UltraListViewSelectedItemsCollection
	{
		private UltraListView owner;

		internal UltraListViewSelectedItemsCollection(UltraListView owner) { this.owner = owner; }

		/// <summary>Selects an item.</summary>
		public void Add(UltraListViewItem item) { this.owner.SelectedItem = item; }

		/// <summary>Selects nothing.</summary>
		public void Clear() { this.owner.ClearSelected(); }

		/// <summary>The number of selected items.</summary>
		public int Count { get { return this.owner.BaseSelectedItems.Count; } }

		/// <summary>The selected item at the index.</summary>
		public UltraListViewItem this[int index] { get { return (UltraListViewItem)this.owner.BaseSelectedItems[index]; } }
	}

	/// <summary>The settings of the items.</summary>
	public class UltraListViewItemSettings
	{
		/// <summary>Whether the selection is hidden when the list has no focus.</summary>
		public bool HideSelection { get; set; }

		/// <summary>How many items can be selected.</summary>
		public SelectionType SelectionType { get; set; }
	}

	/// <summary>The settings of the List view.</summary>
	public class UltraListViewListSettings
	{
		/// <summary>The size of the items' images.</summary>
		public System.Drawing.Size ImageSize { get; set; }

		/// <summary>Whether items flow into several columns.</summary>
		public bool MultiColumn { get; set; }
	}

	/// <summary>The look of the scroll bars.</summary>
	public class UltraListViewScrollBarLook
	{
		/// <summary>The scroll bars' appearance.</summary>
		public Appearance Appearance { get; set; }
	}

	/// <summary>
	/// A list of items, shown as a list box.
	/// </summary>
	public class UltraListView : ListBox, System.ComponentModel.ISupportInitialize
	{
		private UltraListViewItemsCollection items;
		private UltraListViewSelectedItemsCollection selectedItems;
		private int updateCount;

		/// <summary>Creates the list view.</summary>
		public UltraListView()
		{
			this.items = new UltraListViewItemsCollection(this);
			this.selectedItems = new UltraListViewSelectedItemsCollection(this);
			this.ItemSettings = new UltraListViewItemSettings();
			this.ViewSettingsList = new UltraListViewListSettings();
			this.ScrollBarLook = new UltraListViewScrollBarLook();
		}

		/// <summary>Occurs when an item is double-clicked.</summary>
		public event ItemDoubleClickEventHandler ItemDoubleClick;

		/// <summary>Occurs when the selection changed.</summary>
		public event ItemSelectionChangedEventHandler ItemSelectionChanged;

		internal ObjectCollection BaseItems { get { return base.Items; } }

		internal SelectedObjectCollection BaseSelectedItems { get { return base.SelectedItems; } }

		/// <summary>The items.</summary>
		public new UltraListViewItemsCollection Items { get { return this.items; } }

		/// <summary>The selected items.</summary>
		public new UltraListViewSelectedItemsCollection SelectedItems { get { return this.selectedItems; } }

		/// <summary>The active item.</summary>
		public UltraListViewItem ActiveItem { get; set; }

		/// <summary>The list's appearance.</summary>
		public Appearance Appearance { get; set; }

		/// <summary>The border of the list.</summary>
		public new UIElementBorderStyle BorderStyle { get; set; }

		/// <summary>The colour shown as transparent in images.</summary>
		public System.Drawing.Color ImageTransparentColor { get; set; }

		/// <summary>The settings of the items.</summary>
		public UltraListViewItemSettings ItemSettings { get; private set; }

		/// <summary>The settings of the List view.</summary>
		public UltraListViewListSettings ViewSettingsList { get; private set; }

		/// <summary>The look of the scroll bars.</summary>
		public UltraListViewScrollBarLook ScrollBarLook { get; private set; }

		/// <summary>How the items are laid out.</summary>
		public UltraListViewStyle View { get; set; }

		/// <summary>True between BeginUpdate and EndUpdate.</summary>
		public bool IsUpdating { get { return this.updateCount > 0; } }

		/// <summary>Stops drawing until EndUpdate.</summary>
		public new void BeginUpdate()
		{
			this.updateCount++;
			base.BeginUpdate();
		}

		/// <summary>Draws again after BeginUpdate.</summary>
		public new void EndUpdate()
		{
			if (this.updateCount > 0)
				this.updateCount--;
			base.EndUpdate();
		}

		/// <summary>Raises ItemSelectionChanged.</summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (this.ItemSelectionChanged != null)
				this.ItemSelectionChanged(this, new ItemSelectionChangedEventArgs(this.selectedItems));
		}

		/// <summary>Raises ItemDoubleClick for the selected item.</summary>
		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			UltraListViewItem item = this.SelectedItem as UltraListViewItem;
			if (item != null && this.ItemDoubleClick != null)
				this.ItemDoubleClick(this, new ItemDoubleClickEventArgs(item));
		}

		void System.ComponentModel.ISupportInitialize.BeginInit() { }

		void System.ComponentModel.ISupportInitialize.EndInit() { }
	}
}
