using System;
using System.Windows.Forms;

namespace Example
{
	/// <summary>
	/// The example: one form with a page for each area of the library.
	/// </summary>
	internal partial class MainForm : Form
	{
		private readonly TabControl pages = new TabControl();

		internal MainForm()
		{
			this.Text = "WinControls example";
			this.ClientSize = new System.Drawing.Size(900, 600);
			this.pages.Dock = DockStyle.Fill;
			this.Controls.Add(this.pages);

			this.AddStatusBar(this.AddPage("Status bar"));
			this.AddMenus(this.AddPage("Context menus and palette"));
			this.AddGrid(this.AddPage("Grid columns"));
			this.AddMisc(this.AddPage("Controls"));
			this.AddToolbars(this.AddPage("Toolbars"));
			this.AddSpelling(this.AddPage("Spelling"));
			this.AddDocking(this.AddPage("Docking"));

			string page = Environment.GetEnvironmentVariable("EXAMPLE_PAGE");
			if (page != null)
				this.pages.SelectedIndex = int.Parse(page);
		}

		private TabPage AddPage(string title)
		{
			TabPage page = new TabPage(title);
			this.pages.TabPages.Add(page);
			return page;
		}

		// Each area fills its page in a file of its own.
		partial void AddStatusBar(TabPage page);
		partial void AddMenus(TabPage page);
		partial void AddGrid(TabPage page);
		partial void AddMisc(TabPage page);
		partial void AddToolbars(TabPage page);
		partial void AddSpelling(TabPage page);
		partial void AddDocking(TabPage page);

		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
