/*
 * The content area of a menu and its settings. Each setting starts at Default, which lets
 * ContentAreaSettingsResolved take the value from the toolbars manager's MenuSettings.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.ComponentModel;
	using Infragistics.Shared;

	#region ContentArea

	/// <summary>
	/// The area of a menu that displays its tools.
	/// </summary>
	public class ContentArea
	{
		#region Member Variables

		private UltraToolbarsManager toolbarsManager;
		private ContentAreaSettings settings;
		private ContentAreaSettingsResolved settingsResolved;

		#endregion //Member Variables

		#region Constructor

		internal ContentArea(UltraToolbarsManager toolbarsManager)
		{
			this.toolbarsManager = toolbarsManager;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The toolbars manager of the area.
		/// </summary>
		[Browsable(false)]
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
		}

		/// <summary>
		/// The settings of the area.
		/// </summary>
		public ContentAreaSettings Settings
		{
			get
			{
				if (this.settings == null)
					this.settings = new ContentAreaSettings();

				return this.settings;
			}
		}

		/// <summary>
		/// Returns true if the settings have been created.
		/// </summary>
		[Browsable(false)]
		public bool HasSettings
		{
			get { return this.settings != null; }
		}

		/// <summary>
		/// The settings as they apply to the area.
		/// </summary>
		[Browsable(false)]
		public ContentAreaSettingsResolved SettingsResolved
		{
			get
			{
				if (this.settingsResolved == null)
					this.settingsResolved = new ContentAreaSettingsResolved(this);

				return this.settingsResolved;
			}
		}

		#endregion //Properties
	}

	#endregion //ContentArea

	#region ContentAreaSettings

	/// <summary>
	/// The settings of a <see cref="ContentArea"/>.
	/// </summary>
	public class ContentAreaSettings : SubObjectBase
	{
		#region Member Variables

		private const LabelMenuDisplayStyle DEFAULT_LabelDisplayStyle = LabelMenuDisplayStyle.Default;
		private const DefaultableBoolean DEFAULT_ShowToolTips = DefaultableBoolean.Default;
		private const ToolDisplayStyle DEFAULT_ToolDisplayStyle = ToolDisplayStyle.Default;
		private const DefaultableBoolean DEFAULT_UseLargeImages = DefaultableBoolean.Default;

		private LabelMenuDisplayStyle labelDisplayStyle = DEFAULT_LabelDisplayStyle;
		private DefaultableBoolean showToolTips = DEFAULT_ShowToolTips;
		private ToolDisplayStyle toolDisplayStyle = DEFAULT_ToolDisplayStyle;
		private DefaultableBoolean useLargeImages = DEFAULT_UseLargeImages;

		#endregion //Member Variables

		#region LabelDisplayStyle

		/// <summary>
		/// How the captions of label tools are displayed.
		/// </summary>
		public LabelMenuDisplayStyle LabelDisplayStyle
		{
			get { return this.labelDisplayStyle; }
			set
			{
				if (value != this.labelDisplayStyle)
				{
					this.labelDisplayStyle = value;
					this.NotifyPropChange(PropertyIds.LabelDisplayStyle);
				}
			}
		}

		#endregion //LabelDisplayStyle

		#region ShowToolTips

		/// <summary>
		/// Whether the tools show tooltips.
		/// </summary>
		public DefaultableBoolean ShowToolTips
		{
			get { return this.showToolTips; }
			set
			{
				if (value != this.showToolTips)
				{
					this.showToolTips = value;
					this.NotifyPropChange(PropertyIds.ShowToolTips);
				}
			}
		}

		#endregion //ShowToolTips

		#region ToolDisplayStyle

		/// <summary>
		/// How the tools are displayed.
		/// </summary>
		public ToolDisplayStyle ToolDisplayStyle
		{
			get { return this.toolDisplayStyle; }
			set
			{
				if (value != this.toolDisplayStyle)
				{
					this.toolDisplayStyle = value;
					this.NotifyPropChange(PropertyIds.ToolDisplayStyle);
				}
			}
		}

		#endregion //ToolDisplayStyle

		#region UseLargeImages

		/// <summary>
		/// Whether the tools use large images.
		/// </summary>
		public DefaultableBoolean UseLargeImages
		{
			get { return this.useLargeImages; }
			set
			{
				if (value != this.useLargeImages)
				{
					this.useLargeImages = value;
					this.NotifyPropChange(PropertyIds.UseLargeImages);
				}
			}
		}

		#endregion //UseLargeImages
	}

	#endregion //ContentAreaSettings
}
