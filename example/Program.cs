/*
 * Creates the main form: a TabControl with seven pages, each handed to its own Add method to be
 * filled, in the same order as the titles. The EXAMPLE_PAGE environment variable, when set,
 * chooses the page shown first; the docking page also reads it.
 */
using System;
using System.Windows.Forms;

namespace Example
{
	/// <summary>
	/// The example: one form with a page for each area of the library.
	/// </summary>
	internal partial class MainForm : Form
	{
		private TabControl pages;

		internal MainForm()
		{
			this.pages = new TabControl();
			this.Text = "WinControls example";
			this.ClientSize = new System.Drawing.Size(900, 600);
			this.pages.Dock = DockStyle.Fill;

			// The array's length and the titles array both hold seven entries, and page[i] goes to
			// the Add call for the matching title.
			TabPage[] page = new TabPage[7];
			string[] titles = { "Status bar", "Menus", "Grid", "Controls", "Toolbars", "Spelling", "Docking" };
			for (int i = 0; i < titles.Length; i++)
			{
				page[i] = new TabPage(titles[i]);
				this.pages.TabPages.Add(page[i]);
			}

			this.AddStatusBar(page[0]);
			this.AddMenus(page[1]);
			this.AddGrid(page[2]);
			this.AddMisc(page[3]);
			this.AddToolbars(page[4]);
			this.AddSpelling(page[5]);
			this.AddDocking(page[6]);
			this.Controls.Add(this.pages);

			string selected = Environment.GetEnvironmentVariable("EXAMPLE_PAGE");
			// int.Parse throws on a value that is not a number, and an index outside 0 to 6 is
			// refused by SelectedIndex; "6" opens Docking.
			if (selected != null)
				this.pages.SelectedIndex = int.Parse(selected);
		}

		// Each area fills its page in a file of its own.
		partial void AddStatusBar(TabPage page);
		partial void AddMenus(TabPage page);
		partial void AddGrid(TabPage page);
		partial void AddMisc(TabPage page);
		partial void AddToolbars(TabPage page);
		partial void AddSpelling(TabPage page);
		partial void AddDocking(TabPage page);

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
