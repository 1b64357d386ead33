/*
 * Ctrl+Tab navigator window with two list boxes, one for the pane items and one for the document
 * items handed in as ValueLists, plus a description box and a preview panel below. The constructor
 * fills the lists and then preselects the item next to the active MDI child or pane. Selecting in
 * either list clears the other, so selectedItem and isSelectedItemInPaneList describe one item,
 * and SelectedIndexChanged tells listeners. Keys move the selection or switch lists. Enter, a
 * double click, or releasing Ctrl when the form was not user-requested raise
 * SelectedItemActivated, at most once per form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The Ctrl+Tab navigator: lists the panes and the MDI child forms, shows the selected item's
	/// description and activates it when the navigator closes.
	/// </summary>
	internal class NavigatorForm : Form
	{
		#region Private Members

		private UltraDockManager dockManager;
		private NavigatorSettings navigatorSettings;
		private ValueList childPaneList;
		private ValueList docPaneList;
		/// <summary>
		/// False when the form is opened by holding Ctrl. In that case releasing Ctrl activates the
		/// selection, and the initial selection always steps one item away from the active one.
		/// </summary>
		private bool userRequested;
		/// <summary>
		/// Shift held at opening makes the initial step go backwards.
		/// </summary>
		private bool isShiftKeyDown;
		private UIElementButtonStyle headerStyle;

		private ListBox paneListBox;
		private ListBox docListBox;
		private NavigatorLabel paneLabel;
		private NavigatorLabel docLabel;
		private NavigatorDescriptionBox descriptionBox;
		private NavigatorPreviewPanel previewPanel;

		private ValueListItem selectedItem;
		private bool isSelectedItemInPaneList;
		/// <summary>
		/// Set on the first activation so SelectedItemActivated fires only once for this form.
		/// </summary>
		private bool activated;

		#endregion Private Members

		#region Events

		/// <summary>
		/// Occurs when the selected item changes.
		/// </summary>
		public event EventHandler SelectedIndexChanged;

		/// <summary>
		/// Occurs when the selected item is chosen.
		/// </summary>
		public event EventHandler SelectedItemActivated;

		#endregion Events

		#region Constructor

		internal NavigatorForm(UltraDockManager dockManager, bool userRequested, ValueList childPaneList, ValueList docPaneList,
			NavigatorSettings navigatorSettings, DockableControlPane activePane, Form activeMdiChild,
			UIElementButtonStyle headerStyle, bool isShiftKeyDown)
		{
			this.dockManager = dockManager;
			this.userRequested = userRequested;
			this.childPaneList = childPaneList;
			this.docPaneList = docPaneList;
			this.navigatorSettings = navigatorSettings;
			this.headerStyle = headerStyle;
			this.isShiftKeyDown = isShiftKeyDown;

			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			// KeyPreview lets the form's key handlers see keys before the focused list box does.
			this.KeyPreview = true;
			this.ControlBox = false;
			this.ClientSize = new Size(420, 300);

			this.paneLabel = new NavigatorLabel(dockManager, SR.GetString("NavigatorActiveToolWindowsHeader"));
			this.docLabel = new NavigatorLabel(dockManager, SR.GetString("NavigatorActiveFilesHeader"));
			this.paneListBox = this.CreateListBox(childPaneList);
			this.docListBox = this.CreateListBox(docPaneList);
			this.descriptionBox = new NavigatorDescriptionBox(this);
			this.previewPanel = new NavigatorPreviewPanel(this);

			// Fixed pixel layout in the 420 by 300 client area: pane list on the left, document
			// list on the right, description and preview below.
			this.paneLabel.SetBounds(4, 4, 200, 20);
			this.docLabel.SetBounds(212, 4, 200, 20);
			this.paneListBox.SetBounds(4, 26, 200, 180);
			this.docListBox.SetBounds(212, 26, 200, 180);
			this.descriptionBox.SetBounds(4, 212, 300, 84);
			this.previewPanel.SetBounds(308, 212, 104, 84);

			this.Controls.AddRange(new Control[] { this.paneLabel, this.docLabel, this.paneListBox, this.docListBox, this.descriptionBox, this.previewPanel });

			// Runs last because setting a list's selection calls the handler, which uses both list
			// boxes.
			this.SelectInitialItem(activePane, activeMdiChild);
		}

		private ListBox CreateListBox(ValueList list)
		{
			ListBox listBox = new ListBox();
			// Keeps the exact height given by SetBounds instead of rounding it to whole rows.
			listBox.IntegralHeight = false;

			// A null list gives an empty list box.
			if (list != null)
			{
				foreach (ValueListItem item in list.ValueListItems)
					listBox.Items.Add(new ListEntry(item));
			}

			listBox.SelectedIndexChanged += new EventHandler(this.OnListBoxSelectedIndexChanged);
			listBox.DoubleClick += new EventHandler(this.OnListBoxDoubleClick);

			return listBox;
		}

		private void SelectInitialItem(DockableControlPane activePane, Form activeMdiChild)
		{
			ListBox listBox = null;
			int index = -1;

			if (activeMdiChild != null)
			{
				listBox = this.docListBox;
				index = this.IndexOf(this.docListBox, activeMdiChild);
			}
			else if (activePane != null)
			{
				listBox = this.paneListBox;
				index = this.IndexOf(this.paneListBox, activePane);
			}

			// With no active item, or an empty list for it, the document list is used if it has
			// items, else the pane list, starting from no position.
			if (listBox == null || listBox.Items.Count == 0)
			{
				listBox = this.docListBox.Items.Count > 0 ? this.docListBox : this.paneListBox;
				index = -1;
			}

			if (listBox.Items.Count == 0)
				return;

			// If the item was not found and the form was not user-requested, -1 + 1 selects the
			// first item; with Shift, -2 wraps to index 1 of 3. If it was not found and the form
			// was user-requested, the index stays -1.
			if (!this.userRequested || index >= 0)
				index += this.isShiftKeyDown ? -1 : 1;

			// Wraps into range even for negatives: with 3 items, -1 becomes (-1 % 3 + 3) % 3 = 2,
			// and 3 becomes 0.
			index = (index % listBox.Items.Count + listBox.Items.Count) % listBox.Items.Count;

			listBox.SelectedIndex = index;
		}

		private int IndexOf(ListBox listBox, object dataValue)
		{
			for (int i = 0; i < listBox.Items.Count; i++)
			{
				// Compared by reference, so each item's DataValue must be the pane or form object
				// itself.
				if (((ListEntry)listBox.Items[i]).Item.DataValue == dataValue)
					return i;
			}

			return -1;
		}

		#endregion Constructor

		#region Properties

		internal UltraDockManager DockManager
		{
			get { return this.dockManager; }
		}

		internal NavigatorSettings NavigatorSettings
		{
			get { return this.navigatorSettings; }
		}

		internal ValueListItem SelectedItem
		{
			get { return this.selectedItem; }
		}

		internal bool IsSelectedItemInPaneList
		{
			get { return this.isSelectedItemInPaneList; }
		}

		internal NavigatorItemDescriptionInfo SelectedItemDescriptionInfo
		{
			// Null when nothing is selected or when the item's Tag holds no description info.
			get { return this.selectedItem != null ? this.selectedItem.Tag as NavigatorItemDescriptionInfo : null; }
		}

		internal Image ImageForHeaderText
		{
			get
			{
				if (this.selectedItem == null || !this.selectedItem.HasAppearance)
					return null;

				return this.selectedItem.Appearance.Image as Image;
			}
		}

		internal Color BorderColor
		{
			get { return SystemColors.ControlDark; }
		}

		#endregion Properties

		#region Methods

		internal void ResolveItemDescriptionAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, NavigatorDescriptionType descriptionType)
		{
			ResolutionOrderInfo order;
			// The style role and the resolution order come back together. The order decides
			// whether the role applies before or after the settings'
			// ItemDescriptionAreaAppearance.
			UIRole role = StyleUtils.GetRole(this.dockManager, DescriptionTypeToStyleRole(descriptionType), out order);

			if (role != null && order.UseStyleBefore)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (order.UseControlInfo && this.navigatorSettings != null && this.navigatorSettings.HasItemDescriptionAreaAppearance)
				this.navigatorSettings.ItemDescriptionAreaAppearance.MergeData(ref appearance, ref requestedProps);

			if (role != null && order.UseStyleAfter)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// Headers default to bold when no earlier step settled FontBold.
			if ((requestedProps & AppearancePropFlags.FontBold) != 0 && descriptionType == NavigatorDescriptionType.Header)
			{
				appearance.FontData.Bold = DefaultableBoolean.True;
				requestedProps &= ~AppearancePropFlags.FontBold;
			}
		}

		/// <summary>
		/// Body and any other value map to the body role.
		/// </summary>
		internal static StyleUtils.Role DescriptionTypeToStyleRole(NavigatorDescriptionType descriptionType)
		{
			switch (descriptionType)
			{
				case NavigatorDescriptionType.Header:
					return StyleUtils.Role.NavigatorItemDescHeader;
				case NavigatorDescriptionType.Body2:
					return StyleUtils.Role.NavigatorItemDescBody2;
				default:
					return StyleUtils.Role.NavigatorItemDescBody;
			}
		}

		private void OnListBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			ListBox listBox = (ListBox)sender;

			// Clearing the other list below re-enters this handler with -1, and that call ends
			// here.
			if (listBox.SelectedIndex < 0)
				return;

			ListBox other = listBox == this.paneListBox ? this.docListBox : this.paneListBox;

			if (other.SelectedIndex >= 0)
				other.SelectedIndex = -1;

			this.selectedItem = ((ListEntry)listBox.SelectedItem).Item;
			// Which list was chosen decides where MoveSelection and SwitchList work next.
			this.isSelectedItemInPaneList = listBox == this.paneListBox;

			if (this.SelectedIndexChanged != null)
				this.SelectedIndexChanged(this, EventArgs.Empty);
		}

		private void OnListBoxDoubleClick(object sender, EventArgs e)
		{
			this.ActivateSelectedItem();
		}

		private void ActivateSelectedItem()
		{
			// Enter, double click and Ctrl release all come here. Nothing happens without a
			// selection or after the first activation.
			if (this.activated || this.selectedItem == null)
				return;

			this.activated = true;

			if (this.SelectedItemActivated != null)
				this.SelectedItemActivated(this, EventArgs.Empty);
		}

		/// <summary>
		/// Moves the selection with Tab and the arrow keys, and closes on Escape.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			switch (e.KeyCode)
			{
				case Keys.Tab:
				case Keys.Down:
				case Keys.Up:
					// Up and Shift+Tab step back one item, while Down and Tab step forward.
					this.MoveSelection(e.KeyCode == Keys.Up || (e.KeyCode == Keys.Tab && e.Shift) ? -1 : 1);
					e.Handled = true;
					break;
				case Keys.Left:
				case Keys.Right:
					// Both arrows jump to the first item of the other list, if that list has any.
					this.SwitchList();
					e.Handled = true;
					break;
				case Keys.Enter:
					this.ActivateSelectedItem();
					e.Handled = true;
					break;
				case Keys.Escape:
					this.Close();
					e.Handled = true;
					break;
			}
		}

		/// <summary>
		/// Activates the selected item when Ctrl is released.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);

			// Only for a navigator opened by holding Ctrl: releasing it picks the current item.
			if (!this.userRequested && e.KeyCode == Keys.ControlKey)
				this.ActivateSelectedItem();
		}

		private void MoveSelection(int delta)
		{
			// Before any selection isSelectedItemInPaneList is false, so the document list is
			// used, and -1 + 1 selects its first item.
			ListBox listBox = this.isSelectedItemInPaneList ? this.paneListBox : this.docListBox;

			if (listBox.Items.Count == 0)
				return;

			int index = listBox.SelectedIndex + delta;
			// With 4 items, 3 + 1 wraps to 0 and 0 - 1 wraps to 3.
			index = (index % listBox.Items.Count + listBox.Items.Count) % listBox.Items.Count;

			listBox.SelectedIndex = index;
		}

		private void SwitchList()
		{
			ListBox listBox = this.isSelectedItemInPaneList ? this.docListBox : this.paneListBox;

			if (listBox.Items.Count > 0)
				listBox.SelectedIndex = 0;
		}

		#endregion Methods

		#region ListEntry

		/// <summary>
		/// Wraps a ValueListItem so the list box shows its DisplayText through ToString and the
		/// handlers can get the item back.
		/// </summary>
		private class ListEntry
		{
			internal readonly ValueListItem Item;

			internal ListEntry(ValueListItem item)
			{
				this.Item = item;
			}

			public override string ToString()
			{
				return this.Item.DisplayText;
			}
		}

		#endregion //ListEntry
	}
}
