// Stand-ins for the ribbon and the menu UI elements that host the toolbars pieces.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The ribbon of a toolbars manager.
	/// </summary>
	public class Ribbon
	{
		private UltraToolbarsManager toolbarsManager;

		internal Ribbon(UltraToolbarsManager toolbarsManager)
		{
			this.toolbarsManager = toolbarsManager;
		}

		/// <summary>
		/// The manager of the ribbon.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
		}

		/// <summary>
		/// Sizes of the parts of the ribbon.
		/// </summary>
		internal static class RibbonMetrics
		{
			/// <summary>
			/// The width and border style of the separator between groups in the 2010 look.
			/// </summary>
			internal static void GetGroupSeparatorWidthOffice2010(out int width, out UIElementBorderStyle borderStyle)
			{
				width = 2;
				borderStyle = UIElementBorderStyle.Solid;
			}
		}
	}

	/// <summary>
	/// The separator between two groups of a ribbon tab.
	/// </summary>
	internal class RibbonGroupSeparatorUIElement : UIElement
	{
		internal RibbonGroupSeparatorUIElement(UIElement parent) : base(parent)
		{
		}
	}

	/// <summary>
	/// The element that shows the items of a menu.
	/// </summary>
	internal class MenuItemAreaUIElement : UIElement
	{
		internal MenuItemAreaUIElement(UIElement parent) : base(parent)
		{
		}
	}

	/// <summary>
	/// The element that shows the items of a navigation menu.
	/// </summary>
	internal class NavigationMenuAreaUIElement : MenuItemAreaUIElement
	{
		private NavigationMenu navigationMenu;

		internal NavigationMenuAreaUIElement(UIElement parent, NavigationMenu navigationMenu) : base(parent)
		{
			this.navigationMenu = navigationMenu;
		}

		/// <summary>
		/// Moves the element under another parent.
		/// </summary>
		internal void SetParentInternal(UIElement parent)
		{
			this.SetParent(parent);
		}

		/// <summary>
		/// The role of the navigation menu.
		/// </summary>
		public override AppStyling.UIRole UIRole
		{
			get { return this.navigationMenu.UIRole; }
		}
	}

	/// <summary>
	/// The colours of the 2010 look.
	/// </summary>
	internal class Office2010ColorTable
	{
		private static Office2010ColorTable colors = new Office2010ColorTable();

		internal static Office2010ColorTable Colors
		{
			get { return colors; }
		}

		internal Color ApplicationMenu2010NavigationAreaBackGroundGradientLight
		{
			get { return SystemColors.ControlLightLight; }
		}

		internal Color ApplicationMenu2010NavigationAreaBackGroundGradientDark
		{
			get { return SystemColors.Control; }
		}

		internal Color ApplicationMenu2010NavigationMenuBorderColor
		{
			get { return SystemColors.ControlDark; }
		}

		internal Color RibbonGroupSeparatorLight
		{
			get { return SystemColors.ControlLightLight; }
		}

		internal Color RibbonGroupSeparatorDark
		{
			get { return SystemColors.Control; }
		}

		internal Color RibbonGroupSeparatorBorderColor
		{
			get { return SystemColors.ControlDark; }
		}
	}

	/// <summary>
	/// The colours of the 2013 look.
	/// </summary>
	internal class Office2013ColorTable
	{
		private static Office2013ColorTable colors = new Office2013ColorTable();

		internal static Office2013ColorTable Colors
		{
			get { return colors; }
		}

		internal Color ApplicationMenu2010NavigationAreaBackGroundGradientLight
		{
			get { return SystemColors.Window; }
		}
	}
}
