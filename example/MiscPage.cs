/*
 * Splits the page into a coloured side panel, a splitter and a content panel holding a navigation
 * bar, a button, a tile and a calculator drop-down. The button sends the navigation bar back to
 * its root location.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;

namespace Example
{
	internal partial class MainForm
	{
		partial void AddMisc(TabPage page)
		{
			Panel side = new Panel { Dock = DockStyle.Left, Width = 160, BackColor = SystemColors.Info };
			UltraSplitter splitter = new UltraSplitter { Dock = DockStyle.Left, Width = 8 };

			UltraNavigationBar navigationBar = new UltraNavigationBar { Location = new Point(20, 20), Size = new Size(300, 26) };
			UltraNavigationBarLocation documents = navigationBar.RootLocation.Locations.Add("docs", "Documents");
			// A 16 by 16 bitmap with a filled circle becomes the image of the Documents location;
			// the Graphics is disposed before the image is handed on.
			Bitmap image = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(image))
				g.FillEllipse(Brushes.SteelBlue, 1, 1, 14, 14);
			documents.Image = image;
			// Selecting Documents first gives the "Back to root" button a place to navigate away
			// from.
			navigationBar.SelectedLocation = documents;

			UltraButton button = new UltraButton { Text = "Back to root", Location = new Point(20, 60), Size = new Size(120, 28) };
			button.Click += delegate { navigationBar.PerformAction(UltraNavigationBarAction.NavigateToRootLocation); };

			UltraTile tile = new UltraTile { Text = "Tile", Location = new Point(20, 110), Size = new Size(200, 120) };
			UltraCalculatorDropDown calculator = new UltraCalculatorDropDown { Location = new Point(20, 250), Size = new Size(120, 22), Value = 1234.5 };

			Panel content = new Panel { Dock = DockStyle.Fill };
			content.Controls.AddRange(new Control[] { navigationBar, button, tile, calculator });
			// Docked controls are laid out from the last one added, so side takes the far left,
			// the splitter lies against it, and content fills the rest.
			page.Controls.Add(content);
			page.Controls.Add(splitter);
			page.Controls.Add(side);
		}
	}
}
