// Stand-ins for the application menu 2010, its menu agent and backstage: the members the navigation menu calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The base of the menus that drop down from the application button.
	/// </summary>
	public abstract class FileMenuBase
	{
		private UltraToolbarsManager toolbarsManager;
		private bool isOpen;

		internal FileMenuBase(UltraToolbarsManager toolbarsManager)
		{
			this.toolbarsManager = toolbarsManager;
		}

		/// <summary>
		/// The manager of the menu.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
		}

		/// <summary>
		/// Whether the menu is dropped down.
		/// </summary>
		public bool IsOpen
		{
			get { return this.isOpen; }
			internal set { this.isOpen = value; }
		}

		/// <summary>
		/// Rebuilds the open drop down after its tools changed.
		/// </summary>
		internal virtual void RefreshDropDownIfToolsWereChanged()
		{
		}
	}

	/// <summary>
	/// The application menu in the 2010 style: a navigation menu beside a backstage of content.
	/// </summary>
	public class ApplicationMenu2010 : FileMenuBase
	{
		private NavigationMenu navigationMenu;
		private ApplicationMenu2010MenuAgent menuAgent;
		private BackStageManager backStageManager;
		private ApplicationMenu2010DisplayStyle displayStyle = ApplicationMenu2010DisplayStyle.Office2010;

		internal ApplicationMenu2010(UltraToolbarsManager toolbarsManager) : base(toolbarsManager)
		{
			this.menuAgent = new ApplicationMenu2010MenuAgent();
			this.backStageManager = new BackStageManager();
		}

		/// <summary>
		/// The navigation area of the menu.
		/// </summary>
		public NavigationMenu NavigationMenu
		{
			get
			{
				if (this.navigationMenu == null)
					this.navigationMenu = new NavigationMenu(this);

				return this.navigationMenu;
			}
		}

		/// <summary>
		/// The look of the menu.
		/// </summary>
		public ApplicationMenu2010DisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set { this.displayStyle = value; }
		}

		internal ApplicationMenu2010DisplayStyle DisplayStyleResolved
		{
			get { return this.displayStyle; }
		}

		internal ApplicationMenu2010MenuAgent MenuAgent
		{
			get { return this.menuAgent; }
		}

		internal BackStageManager BackStageManager
		{
			get { return this.backStageManager; }
		}
	}

	/// <summary>
	/// The base of the objects that run a drop down menu.
	/// </summary>
	internal abstract class MenuAgentBase
	{
		private MenuItemsCollection menuItems = new MenuItemsCollection();
		private Control popupControl;

		/// <summary>
		/// The context the agent's menu is shown in when no other is given.
		/// </summary>
		internal object DefaultContext
		{
			get { return this; }
		}

		/// <summary>
		/// The items of the menu.
		/// </summary>
		internal MenuItemsCollection MenuItems
		{
			get { return this.menuItems; }
		}

		/// <summary>
		/// The control the menu drops down in, or null while it is closed.
		/// </summary>
		internal Control PopupControl
		{
			get { return this.popupControl; }
			set { this.popupControl = value; }
		}

		/// <summary>
		/// The index of the first item of the menu in the context: no items come before the menu's own.
		/// </summary>
		internal int GetFirstItemIndex(object context)
		{
			return 0;
		}
	}

	/// <summary>
	/// Runs the drop down of an application menu 2010.
	/// </summary>
	internal class ApplicationMenu2010MenuAgent : MenuAgentBase
	{
	}

	/// <summary>
	/// The items shown by a menu agent.
	/// </summary>
	internal class MenuItemsCollection : CollectionBase
	{
	}

	/// <summary>
	/// Keeps the chain of open menus whose content the backstage shows; the first is the active content tool.
	/// </summary>
	internal class BackStageManager
	{
		private List<MenuInfo> menuInfoList;

		internal bool HasMenuInfoList
		{
			get { return this.menuInfoList != null; }
		}

		internal List<MenuInfo> MenuInfoList
		{
			get { return this.menuInfoList; }
		}

		internal PopupToolBase ActiveContentTool
		{
			set
			{
				this.menuInfoList = null;

				if (value != null)
				{
					this.menuInfoList = new List<MenuInfo>();
					this.menuInfoList.Add(new MenuInfo(value));
				}
			}
		}
	}

	/// <summary>
	/// An open menu of a backstage.
	/// </summary>
	internal class MenuInfo
	{
		private PopupToolBase tool;

		internal MenuInfo(PopupToolBase tool)
		{
			this.tool = tool;
		}

		internal PopupToolBase Tool
		{
			get { return this.tool; }
		}
	}

	/// <summary>
	/// The control that shows the backstage.
	/// </summary>
	internal class BackStageViewControl : Control
	{
	}
}
