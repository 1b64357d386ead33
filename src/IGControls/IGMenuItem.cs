namespace Infragistics.Win
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// A menu item of an <see cref="IGContextMenu"/> that can show an image; the menu measures and draws it.
	/// </summary>
	public class IGMenuItem : MenuItem
	{
		#region Private Members

		private object image;
		private bool makeImageTransparent = true;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates a new <see cref="IGMenuItem"/>.
		/// </summary>
		public IGMenuItem()
		{
			this.MeasureItem += new MeasureItemEventHandler(this.OnMeasureItemView);
		}

		#endregion //Constructor

		#region Properties

		#region Image

		/// <summary>
		/// The image shown beside the text: an <see cref="System.Drawing.Image"/>, or an index or key into the menu's image list.
		/// </summary>
		public object Image
		{
			get { return this.image; }
			set { this.image = value; }
		}

		#endregion //Image

		#region MakeImageTransparent

		/// <summary>
		/// Returns/sets whether the colour of the image's bottom left pixel is drawn transparent.
		/// </summary>
		public bool MakeImageTransparent
		{
			get { return this.makeImageTransparent; }
			set { this.makeImageTransparent = value; }
		}

		#endregion //MakeImageTransparent

		#endregion //Properties

		#region Base Class Overrides

		#region OnDrawItem

		/// <summary>
		/// Lets the owning <see cref="IGContextMenu"/> draw the item.
		/// </summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			IGContextMenu menu = this.GetContextMenu() as IGContextMenu;

			if (menu != null)
				menu.DrawItem(this, e);

			base.OnDrawItem(e);
		}

		#endregion //OnDrawItem

		#endregion //Base Class Overrides

		#region OnMeasureItemView

		/// <summary>
		/// Lets the owning <see cref="IGContextMenu"/> measure the item; hooked as a handler, since a menu measures an
		/// owner-drawn item by its MeasureItem event.
		/// </summary>
		private void OnMeasureItemView(object sender, MeasureItemEventArgs e)
		{
			IGContextMenu menu = this.GetContextMenu() as IGContextMenu;

			if (menu != null)
				menu.MeasureItem(this, e);
		}

		#endregion //OnMeasureItemView
	}
}
