// Stand-in for the toolbars manager component: the members the toolbars pieces call, holding their values plainly.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The component that owns the tools, menus and toolbars of a form.
	/// </summary>
	public class UltraToolbarsManager : Component, ISupportAppStyling
	{
		private static Hashtable dockWithinContainers = new Hashtable();

		private Control dockWithinContainer;
		private bool isTabbedMdi;
		private MenuSettings menuSettings;
		private ToolsCollection tools;
		private int roundedFormBorderWidth = 4;
		private ComponentRole componentRole;

		/// <summary>
		/// The root tools of the manager.
		/// </summary>
		public ToolsCollection Tools
		{
			get
			{
				if (this.tools == null)
					this.tools = new ToolsCollection(this);

				return this.tools;
			}
		}

		/// <summary>
		/// The control whose docking areas the manager uses.
		/// </summary>
		public Control DockWithinContainer
		{
			get { return this.dockWithinContainer; }
			set
			{
				if (value == this.dockWithinContainer)
					return;

				if (value != null)
					CanControlBeDockWithinContainer(value, true);

				if (this.dockWithinContainer != null)
					dockWithinContainers.Remove(this.dockWithinContainer);

				this.dockWithinContainer = value;

				if (value != null)
					dockWithinContainers[value] = this;
			}
		}

		/// <summary>
		/// Whether the manager's form shows its mdi children as tabs.
		/// </summary>
		public bool IsTabbedMdi
		{
			get { return this.isTabbedMdi; }
			set { this.isTabbedMdi = value; }
		}

		/// <summary>
		/// The settings that apply to all the menus of the manager.
		/// </summary>
		public MenuSettings MenuSettings
		{
			get
			{
				if (this.menuSettings == null)
					this.menuSettings = new MenuSettings();

				return this.menuSettings;
			}
		}

		/// <summary>
		/// The width of the border of a rounded form.
		/// </summary>
		public int RoundedFormBorderWidth
		{
			get { return this.roundedFormBorderWidth; }
		}

		/// <summary>
		/// The role through which app styling reaches the manager's tools and menus.
		/// </summary>
		public ComponentRole ComponentRole
		{
			get
			{
				if (this.componentRole == null)
					this.componentRole = new ComponentRole(this, "UltraToolbarsManager");

				return this.componentRole;
			}
		}

		/// <summary>
		/// The designer host of the manager's site, or null at run time.
		/// </summary>
		internal IDesignerHost DesignerHost
		{
			get
			{
				ISite site = this.Site;

				return site == null ? null : site.GetService(typeof(IDesignerHost)) as IDesignerHost;
			}
		}

		/// <summary>
		/// Returns the form of the DockWithinContainer, or null.
		/// </summary>
		public Form FindForm()
		{
			Form form = this.dockWithinContainer as Form;

			if (form == null && this.dockWithinContainer != null)
				form = this.dockWithinContainer.FindForm();

			return form;
		}

		/// <summary>
		/// Returns true if the control can hold a manager's docking areas: a container control that no other manager uses.
		/// </summary>
		public static bool CanControlBeDockWithinContainer(Control control, bool throwException)
		{
			bool canBe = control is ContainerControl || control is Panel;

			if (canBe && dockWithinContainers.ContainsKey(control))
				canBe = false;

			if (!canBe && throwException)
				throw new ArgumentException(SR.GetString("LE_UltraToolbarsManager_InvalidDockWithinContainer"), "control");

			return canBe;
		}

		/// <summary>
		/// Releases the manager's DockWithinContainer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.dockWithinContainer != null)
			{
				dockWithinContainers.Remove(this.dockWithinContainer);
				this.dockWithinContainer = null;
			}

			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// The settings that apply to all the menus of a manager.
	/// </summary>
	public class MenuSettings
	{
		private LabelMenuDisplayStyle labelDisplayStyle = LabelMenuDisplayStyle.Default;
		private DefaultableBoolean showToolTips = DefaultableBoolean.Default;
		private ToolDisplayStyle toolDisplayStyle = ToolDisplayStyle.Default;
		private DefaultableBoolean useLargeImages = DefaultableBoolean.Default;

		/// <summary>
		/// How the captions of label tools are displayed.
		/// </summary>
		public LabelMenuDisplayStyle LabelDisplayStyle
		{
			get { return this.labelDisplayStyle; }
			set { this.labelDisplayStyle = value; }
		}

		/// <summary>
		/// Whether the tools show tooltips.
		/// </summary>
		public DefaultableBoolean ShowToolTips
		{
			get { return this.showToolTips; }
			set { this.showToolTips = value; }
		}

		/// <summary>
		/// How the tools are displayed.
		/// </summary>
		public ToolDisplayStyle ToolDisplayStyle
		{
			get { return this.toolDisplayStyle; }
			set { this.toolDisplayStyle = value; }
		}

		/// <summary>
		/// Whether the tools use large images.
		/// </summary>
		public DefaultableBoolean UseLargeImages
		{
			get { return this.useLargeImages; }
			set { this.useLargeImages = value; }
		}
	}
}
