// Stand-in for the sibling panel control of the Misc namespace: a panel whose contents sit in a client area.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A panel whose child controls are placed in its <see cref="ClientArea"/>.
	/// </summary>
	public class UltraPanel : Panel
	{
		private UltraPanelClientArea clientArea;

		/// <summary>
		/// Initializes a new panel with its client area.
		/// </summary>
		public UltraPanel()
		{
			this.clientArea = new UltraPanelClientArea();
			this.clientArea.Name = "ClientArea";
			this.clientArea.Dock = DockStyle.Fill;
			this.Controls.Add(this.clientArea);
		}

		/// <summary>
		/// The control that holds the panel's contents.
		/// </summary>
		public UltraPanelClientArea ClientArea
		{
			get { return this.clientArea; }
		}

		/// <summary>
		/// The panel's site; a sited panel sites its client area under its name in a container nested in the panel.
		/// </summary>
		public override ISite Site
		{
			get { return base.Site; }
			set
			{
				base.Site = value;

				if (value != null)
					new NestedContainer(this).Add(this.clientArea, this.clientArea.Name);
			}
		}
	}

	/// <summary>
	/// The client area of an <see cref="UltraPanel"/>.
	/// </summary>
	public class UltraPanelClientArea : Panel
	{
	}
}
