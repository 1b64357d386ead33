using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinDock.Menus;

namespace Example
{
	internal partial class MainForm
	{
		partial void AddDocking(TabPage page)
		{
			// The dock manager asks the licence provider for a licence; the refusal is shown as it comes.
			Label licence = new Label();
			licence.Dock = DockStyle.Top;
			licence.Height = 60;
			try
			{
				new UltraDockManager();
				licence.Text = "UltraDockManager created.";
			}
			catch (LicenseException ex)
			{
				licence.Text = "new UltraDockManager(): " + ex.Message;
			}

			// A box that opens an owner-drawn context menu on a right click.
			UltraContextMenuManager menuManager = new UltraContextMenuManager();
			menuManager.ShowShortcuts = true;
			((Infragistics.Win.Appearance)menuManager.ItemAppearance).BackColor = Color.LightYellow;
			((Infragistics.Win.Appearance)menuManager.SelectedAppearance).BackColor = Color.LightSteelBlue;
			Label status = new Label();
			status.Dock = DockStyle.Bottom;
			status.Text = "Right click the box for the context menu.";

			EventHandler onClick = delegate(object sender, EventArgs e) { status.Text = "Clicked: " + ((MenuItem)sender).Text; };
			menuManager.ContextMenu.MenuItems.Add(new UltraMenuItem("&Open", onClick, Shortcut.CtrlO));
			menuManager.ContextMenu.MenuItems.Add(new UltraMenuItem("&Save", onClick, Shortcut.CtrlS));
			menuManager.ContextMenu.MenuItems.Add(new UltraMenuItem("-"));
			UltraMenuItem pinned = new UltraMenuItem("&Pinned", onClick);
			pinned.Checked = true;
			menuManager.ContextMenu.MenuItems.Add(pinned);

			Panel box = new Panel();
			box.BorderStyle = BorderStyle.FixedSingle;
			box.BackColor = SystemColors.Window;
			box.SetBounds(20, 80, 300, 200);
			box.ContextMenu = menuManager.ContextMenu;

			page.Controls.Add(box);
			page.Controls.Add(status);
			page.Controls.Add(licence);

			// When the example opens on this page, the menu is shown once so that it can be seen.
			if (Environment.GetEnvironmentVariable("EXAMPLE_PAGE") == "6")
			{
				Timer timer = new Timer();
				timer.Interval = 1500;
				timer.Tick += delegate
				{
					timer.Stop();
					TabControl tabs = page.Parent as TabControl;
					if (tabs != null)
						tabs.SelectedTab = page;
					menuManager.ContextMenu.Show(box, new Point(40, 40));
				};
				timer.Start();
			}
		}
	}
}
