/*
 * A non-top-level form acting as an MDI container sits in the page beside a side panel. An
 * MdiWindowListTool, from a toolbars manager docked within that container, drives a list box and
 * four layout buttons. Every action is followed by refresh, which rebuilds the list from the tool,
 * and the child documents are only created in the form's Shown handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace Example
{
	internal partial class MainForm
	{
		// An MDI area with three documents; a window list tool lists them and lays them out.
		partial void AddToolbars(TabPage page)
		{
			Form mdi = new Form();
			// A Form can only be added to another control's Controls once TopLevel is false.
			mdi.TopLevel = false;
			mdi.IsMdiContainer = true;
			mdi.FormBorderStyle = FormBorderStyle.None;
			mdi.Location = new Point(230, 10);
			mdi.Size = new Size(600, 420);

			UltraToolbarsManager manager = new UltraToolbarsManager();
			MdiWindowListTool windows = new MdiWindowListTool("windows");
			manager.Tools.Add(windows);

			ListBox list = new ListBox();
			list.Dock = DockStyle.Fill;

			// Re-reads the tool's window list, then rebuilds the list box from ListToolItems and
			// marks the entry whose Index equals SelectedItemIndex, for example "Budget
			// (active)".
			Action refresh = () =>
			{
				windows.RefreshWindowList();
				list.Items.Clear();
				foreach (ListToolItem item in windows.ListToolItems)
					list.Items.Add(item.Text + (item.Index == windows.SelectedItemIndex ? "   (active)" : ""));
			};
			// The list rows are built in ListToolItems order, so the clicked row's index picks the
			// same window in the tool.
			list.Click += (sender, e) => { windows.SelectedItemIndex = list.SelectedIndex; refresh(); };

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 64;
			buttons.Controls.Add(MakeButton("Cascade", () => { windows.CascadeWindows(); refresh(); }));
			buttons.Controls.Add(MakeButton("Tile", () => { windows.TileWindowsVertically(); refresh(); }));
			buttons.Controls.Add(MakeButton("Minimize", () => { windows.MinimizeAllWindows(); refresh(); }));
			buttons.Controls.Add(MakeButton("Close all", () => { windows.CloseAllWindows(); refresh(); }));

			Panel side = new Panel();
			side.Dock = DockStyle.Left;
			side.Width = 220;
			side.Controls.Add(list);
			side.Controls.Add(buttons);

			page.Controls.Add(mdi);
			page.Controls.Add(side);
			// Set after the container is on the page, so the manager docks within an MDI container
			// that is already placed.
			manager.DockWithinContainer = mdi;

			// The documents are opened once the page is on screen, so that they count as visible.
			this.Shown += (sender, e) =>
			{
				// A form that is not top level stays hidden until it is shown.
				mdi.Show();

				foreach (string title in new[] { "Report", "Notes & Ideas", "Budget" })
				{
					Form child = new Form();
					child.Text = title;
					child.MdiParent = mdi;
					child.Size = new Size(260, 160);
					child.Show();
				}

				// The new children are cascaded and the list is built for the first time.
				windows.CascadeWindows();
				refresh();
			};
		}

		/// <summary>
		/// Wraps a parameterless Action as a 100 pixel wide button's Click handler, discarding
		/// sender and event arguments.
		/// </summary>
		private static Button MakeButton(string text, Action click)
		{
			Button button = new Button();
			button.Text = text;
			button.Width = 100;
			button.Click += (sender, e) => click();
			return button;
		}
	}
}
