/*
 * Builds a ContextMenuManager menu with shortcuts, a disabled item, a separator and a View
 * submenu, attaches it to a button and also opens it from the button's Click. A colour palette
 * with three custom colours sits below, and one status label reports both menu clicks and colour
 * changes.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.IGControls;
using Infragistics.Win.UltraColorPalette;

namespace Example
{
	internal partial class MainForm
	{
		partial void AddMenus(TabPage page)
		{
			Label status = new Label();
			status.Location = new Point(20, 260);
			status.AutoSize = true;
			status.Text = "Right-click the button or the palette";

			ContextMenuManager menu = new ContextMenuManager();
			menu.ShowShortcuts = true;
			// One handler serves every clickable item and reads the item's text from sender, so
			// choosing Cut shows "Cut clicked".
			System.EventHandler onClick = delegate(object sender, System.EventArgs e) { status.Text = ((ContextMenuItem)sender).Text + " clicked"; };
			menu.MenuItems.Add("Cut", onClick).Shortcut = Shortcut.CtrlX;
			menu.MenuItems.Add("Copy", onClick).Shortcut = Shortcut.CtrlC;
			menu.MenuItems.Add("Paste", onClick).Enabled = false;
			menu.MenuItems.AddSeparator();
			// View gets no handler; it only parents Large and Small, and Large starts checked.
			ContextMenuItem view = menu.MenuItems.Add("View");
			view.MenuItems.Add("Large", onClick).Checked = true;
			view.MenuItems.Add("Small", onClick);

			Button button = new Button();
			button.Text = "Menu";
			button.Location = new Point(20, 20);
			menu.ApplyToControl(button);
			// The point is in button coordinates, so (0, Height) opens the menu at the button's
			// lower left corner.
			button.Click += delegate { menu.Show(button, new Point(0, button.Height)); };

			UltraColorPalette palette = new UltraColorPalette();
			palette.Location = new Point(20, 70);
			palette.PaletteInfo.CustomColors.Add(Color.Orange);
			palette.PaletteInfo.CustomColors.Add(Color.SteelBlue);
			palette.PaletteInfo.CustomColors.Add(Color.OliveDrab);
			// The ColorChanged handler is attached on the next line, so this first assignment
			// leaves the status text as it is.
			palette.Color = Color.SteelBlue;
			palette.ColorChanged += delegate { status.Text = "Colour " + palette.Color.Name; };

			page.Controls.Add(button);
			page.Controls.Add(palette);
			page.Controls.Add(status);
		}
	}
}
