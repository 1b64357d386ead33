/*
 * The base of an area of an application menu: a group of tools with its own settings, a UI
 * element and an appearance role. The area reaches its toolbars manager through the menu that
 * owns it and hears of tools added to its Tools.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;
	using Infragistics.Win.AppStyling;

	#region ApplicationMenuAreaBase

	/// <summary>
	/// Abstract base class of the areas of an application menu.
	/// </summary>
	[Serializable]
	public abstract class ApplicationMenuAreaBase : SubObjectBase, ISerializable
	{
		#region Member Variables

		[NonSerialized]
		private FileMenuBase fileMenu;

		[NonSerialized]
		private ToolsCollection tools;

		private ApplicationMenuAreaSettings settings;

		#endregion //Member Variables

		#region Constructors

		internal ApplicationMenuAreaBase(FileMenuBase fileMenu)
		{
			this.fileMenu = fileMenu;
		}

		/// <summary>
		/// Constructor used when deserializing.
		/// </summary>
		protected ApplicationMenuAreaBase(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "Settings")
					this.settings = (ApplicationMenuAreaSettings)Utils.DeserializeProperty(entry, typeof(ApplicationMenuAreaSettings), null);
			}
		}

		#endregion //Constructors

		#region Properties

		/// <summary>
		/// The menu that owns the area.
		/// </summary>
		internal FileMenuBase FileMenu
		{
			get { return this.fileMenu; }
		}

		/// <summary>
		/// The toolbars manager of the menu, or null.
		/// </summary>
		[Browsable(false)]
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.fileMenu == null ? null : this.fileMenu.ToolbarsManager; }
		}

		/// <summary>
		/// The settings of the area.
		/// </summary>
		public ApplicationMenuAreaSettings Settings
		{
			get
			{
				if (this.settings == null)
					this.settings = new ApplicationMenuAreaSettings();

				return this.settings;
			}
		}

		/// <summary>
		/// The tools of the area.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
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
		/// The minimum width of the area's items.
		/// </summary>
		internal abstract int DefaultMinWidth { get; }

		/// <summary>
		/// Whether the area's items show tooltips by default.
		/// </summary>
		internal abstract bool DefaultShowTooltips { get; }

		/// <summary>
		/// Whether the area's items use large images by default.
		/// </summary>
		internal abstract bool DefaultUseLargeImages { get; }

		/// <summary>
		/// The index of the area's first menu item.
		/// </summary>
		internal abstract int FirstItemIndex { get; }

		/// <summary>
		/// The menu items of the area.
		/// </summary>
		internal abstract MenuItemsCollection MenuItems { get; }

		/// <summary>
		/// The UI element of the area, or null.
		/// </summary>
		protected abstract UIElement UIElement { get; }

		/// <summary>
		/// The role of the area.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public abstract UIRole UIRole { get; }

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Returns the UI element of the area under the parent.
		/// </summary>
		protected internal abstract UIElement GetUIElement(UIElement parent);

		/// <summary>
		/// Resolves the appearance of the area.
		/// </summary>
		internal abstract void ResolveAppearance(UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);

		/// <summary>
		/// Called after a tool was added to the area's tools.
		/// </summary>
		protected virtual void OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
		}

		/// <summary>
		/// Called after a tool was removed from the area's tools.
		/// </summary>
		protected virtual void OnToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
		}

		internal void OnToolAddedToCollectionInternal(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			this.OnToolAddedToCollection(tool, toolsCollection);
		}

		/// <summary>
		/// Resets the area's settings.
		/// </summary>
		public virtual void Reset()
		{
			if (this.settings != null)
				this.settings.Reset();
		}

		/// <summary>
		/// Returns true if any setting of the area differs from its default.
		/// </summary>
		public virtual bool ShouldSerialize()
		{
			return this.settings != null && this.settings.ShouldSerialize();
		}

		/// <summary>
		/// Used to serialize the area.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.settings != null && this.settings.ShouldSerialize())
				Utils.SerializeProperty(info, "Settings", this.settings);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		#endregion //Methods
	}

	#endregion //ApplicationMenuAreaBase

	#region ApplicationMenuAreaSettings

	/// <summary>
	/// The settings of an application menu area.
	/// </summary>
	[Serializable]
	public class ApplicationMenuAreaSettings : SubObjectBase
	{
		private Appearance appearance;

		/// <summary>
		/// The appearance of the area.
		/// </summary>
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();

				return this.appearance;
			}
		}

		/// <summary>
		/// Returns true if an appearance has been created.
		/// </summary>
		public bool HasAppearance
		{
			get { return this.appearance != null; }
		}

		/// <summary>
		/// Returns true if the appearance should be serialized.
		/// </summary>
		public bool ShouldSerialize()
		{
			return this.appearance != null;
		}

		/// <summary>
		/// Drops the appearance.
		/// </summary>
		public void Reset()
		{
			this.appearance = null;
		}
	}

	#endregion //ApplicationMenuAreaSettings
}
