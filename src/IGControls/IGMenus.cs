using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using Microsoft.Win32;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;


namespace Infragistics.Win.IGControls
{
	/// <summary>
	/// Event arguments used when the appearance of a menu is resolved.
	/// </summary>
	public class IGMenuResolveAppearanceEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="IGMenuResolveAppearanceEventArgs"/> class.
		/// </summary>
		public IGMenuResolveAppearanceEventArgs()
		{
			AppearanceData appearanceData = new AppearanceData();
			this.Appearance = appearanceData;
			// Defaults to every render property, so a handler that sets no flags still has the
			// whole appearance re-resolved.
			this.RequestedProps = AppearancePropFlags.AllRender;
		}

		/// <summary>
		/// Gets or sets the 'resolved' <see cref="AppearanceData"/>.
		/// </summary>
		public AppearanceData Appearance 
		{ 
			get; set; 
		}

		/// <summary>
		/// Gets or sets the flags indicating which properties should be re-resolved when <see cref="AppearanceData"/> 
		/// is being resolved.
		/// </summary>
		/// <value>A bit-wise combination of members of <see cref="AppearancePropFlags"/> 
		/// enumeration indicating which properties are being requested.</value>
		public AppearancePropFlags RequestedProps 
		{ 
			get; set;
		}
	}

	/// <summary>
	/// Event arguments used when the appearance of a menu item is resolved.
	/// </summary>

	public class IGMenuItemResolveAppearanceEventArgs : IGMenuResolveAppearanceEventArgs
	{
		private DrawItemEventArgs principal;
		private MenuItem item;

		public IGMenuItemResolveAppearanceEventArgs(DrawItemEventArgs drawItemArgs, MenuItem item)
		{
			// The draw arguments are kept rather than copied, so Bounds, Index and State always
			// read the values of that same draw call.
			this.principal = drawItemArgs;
			this.item = item;
		}
		/// <summary>
		/// Only this derived class carries a border style; it is never set here and stays at the
		/// enum's default until a handler assigns it.
		/// </summary>
		public UIElementBorderStyle BorderStyle{get;set;}

		public Rectangle Bounds
		{
			get { return this.principal.Bounds; }
		}

		public int Index
		{
			get { return this.principal.Index; }
		}

		public MenuItem Item
		{
			get { return this.item; }
		}

		public DrawItemState State
		{
			get { return this.principal.State; }
		}
	}

	/// <summary>
	/// Remembers the context menu entry this toolbar item was built from, so handlers can map a
	/// clicked item back to its source.
	/// </summary>
	internal class IGToolStripMenuItem : ToolStripMenuItem, IProvideContextMenuItem
	{
		private ContextMenuItem contextMenuItem;
		public IGToolStripMenuItem(ContextMenuItem contextMenuItem)
		{
			this.contextMenuItem = contextMenuItem;

		}

		public ContextMenuItem ContextMenuItem { get { return this.contextMenuItem; } }
	}

	/// <summary>
	/// Keeps a separator tied to its context menu entry as well, so entries and toolbar items
	/// correspond one to one.
	/// </summary>
	internal class IGToolStripSeparator : ToolStripSeparator, IProvideContextMenuItem
	{
		private ContextMenuItem contextMenuItem;
		public IGToolStripSeparator(ContextMenuItem contextMenuItem)
		{
			this.contextMenuItem = contextMenuItem;

		}

		public ContextMenuItem ContextMenuItem
		{
			get
			{
				return this.contextMenuItem;
			}
		}
	}
}
