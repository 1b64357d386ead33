using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Abstract base class for the panes of an <see cref="UltraDockManager"/>.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(PaneBaseConverter))]
	public abstract class DockablePaneBase : SubObjectBase, IKeyedSubObject, ITabItem, ISerializable
	{
		#region Private Members

		private const string DEFAULT_Text = "";

		private string key;
		private static readonly Size DEFAULT_Size = new Size(100, 100);

		[NonSerialized()]
		private UltraDockManager manager;

		[NonSerialized()]
		private DockableGroupPane parent;

		[NonSerialized()]
		private DockableGroupPane parentDocked;

		[NonSerialized()]
		private DockableGroupPane parentFloating;

		private Guid internalId;
		private Guid parentDockedId = Guid.Empty;
		private Guid parentFloatingId = Guid.Empty;
		private int parentDockedIndex = -1;
		private int parentFloatingIndex = -1;

		private string text = DEFAULT_Text;
		private string textTab;
		private string toolTipCaption;
		private string toolTipTab;
		private bool closed;
		private bool minimized;
		private bool maximized;
		private Size size = DEFAULT_Size;
		private Size displaySize = Size.Empty;
		private Size floatingSize = Size.Empty;
		private Size minimumSize = Size.Empty;
		private Size maximumSize = Size.Empty;
		private PaneSettings settings;

		[NonSerialized()]
		private PaneSettingsResolved settingsResolved;

		[NonSerialized()]
		private PaneMetrics metrics;

		[NonSerialized()]
		private StylePropertyCache propertyCache;

		[NonSerialized()]
		private bool isBeingRepositioned;

		[NonSerialized()]
		private bool isPromotingToParentGroup;

		[NonSerialized()]
		private bool isSelectedTab;

		[NonSerialized()]
		private bool isInitialized;

		[NonSerialized()]
		private bool automaticallyGenerated;

		[NonSerialized()]
		private bool lastIsInView;

		[NonSerialized()]
		private object tabItemTag;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DockablePaneBase"/> class.
		/// </summary>
		protected DockablePaneBase() : this(string.Empty)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockablePaneBase"/> class with the specified key.
		/// </summary>
		protected DockablePaneBase(string key) : this(key, string.Empty)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockablePaneBase"/> class with the specified key and text.
		/// </summary>
		protected DockablePaneBase(string key, string text)
		{
			this.key = key;
			this.internalId = Guid.NewGuid();
			this.text = text == null ? DEFAULT_Text : text;
		}

		/// <summary>
		/// INTERNAL ONLY
		/// </summary>
		protected DockablePaneBase(Guid internalId, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) : this()
		{
			this.internalId = internalId;
			this.parentFloatingId = floatingParentId;
			this.parentFloatingIndex = floatingIndex;
			this.parentDockedId = dockedParentId;
			this.parentDockedIndex = dockedIndex;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockablePaneBase"/> class from serialized data.
		/// </summary>
		protected DockablePaneBase(SerializationInfo info, StreamingContext context) : this()
		{
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while (infoEnum.MoveNext())
			{
				SerializationEntry entry = infoEnum.Current;

				switch (entry.Name)
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), this.Key);
						break;
					case "Text":
						this.text = (string)Utils.DeserializeProperty(entry, typeof(string), this.text);
						break;
					case "TextTab":
						this.textTab = (string)Utils.DeserializeProperty(entry, typeof(string), this.textTab);
						break;
					case "ToolTipCaption":
						this.toolTipCaption = (string)Utils.DeserializeProperty(entry, typeof(string), this.toolTipCaption);
						break;
					case "ToolTipTab":
						this.toolTipTab = (string)Utils.DeserializeProperty(entry, typeof(string), this.toolTipTab);
						break;
					case "InternalId":
						this.internalId = (Guid)Utils.DeserializeProperty(entry, typeof(Guid), this.internalId);
						break;
					case "ParentDockedId":
						this.parentDockedId = (Guid)Utils.DeserializeProperty(entry, typeof(Guid), this.parentDockedId);
						break;
					case "ParentFloatingId":
						this.parentFloatingId = (Guid)Utils.DeserializeProperty(entry, typeof(Guid), this.parentFloatingId);
						break;
					case "ParentDockedIndex":
						this.parentDockedIndex = (int)Utils.DeserializeProperty(entry, typeof(int), this.parentDockedIndex);
						break;
					case "ParentFloatingIndex":
						this.parentFloatingIndex = (int)Utils.DeserializeProperty(entry, typeof(int), this.parentFloatingIndex);
						break;
					case "Size":
						this.size = (Size)Utils.DeserializeProperty(entry, typeof(Size), this.size);
						break;
					case "FloatingSize":
						this.floatingSize = (Size)Utils.DeserializeProperty(entry, typeof(Size), this.floatingSize);
						break;
					case "MinimumSize":
						this.minimumSize = (Size)Utils.DeserializeProperty(entry, typeof(Size), this.minimumSize);
						break;
					case "MaximumSize":
						this.maximumSize = (Size)Utils.DeserializeProperty(entry, typeof(Size), this.maximumSize);
						break;
					case "Closed":
						this.closed = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.closed);
						break;
					case "Settings":
						this.settings = (PaneSettings)Utils.DeserializeProperty(entry, typeof(PaneSettings), null);
						break;
					case "Tag":
						this.Tag = Utils.DeserializeProperty(entry, typeof(object), null);
						break;
				}
			}
		}

		#endregion Constructors

		#region Public Properties

		#region Manager

		/// <summary>
		/// Returns the <see cref="UltraDockManager"/> that owns the pane.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraDockManager Manager
		{
			get { return this.manager; }
		}

		#endregion //Manager

		#region Key

		/// <summary>
		/// Returns or sets the key of the pane.
		/// </summary>
		[LocalizedDescription("LD_DockablePaneBase_P_Key")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(null)]
		public string Key
		{
			get { return this.key; }
			set
			{
				if (value == this.key)
					return;

				this.key = value;
				this.NotifyPropChange(PropertyIds.Key);
			}
		}

		#endregion //Key

		#region Text

		/// <summary>
		/// Returns or sets the text of the pane.
		/// </summary>
		[LocalizedDescription("LD_DockablePaneBase_P_Text")]
		[LocalizedCategory("LC_Appearance")]
		[Localizable(true)]
		public string Text
		{
			get { return this.text; }
			set
			{
				if (value == null)
					value = DEFAULT_Text;

				if (value == this.text)
					return;

				this.text = value;
				this.PropertyChanged(PropertyIds.Text);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Text"/> property is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeText()
		{
			return this.text != DEFAULT_Text;
		}

		/// <summary>
		/// Resets the <see cref="Text"/> property to its default value.
		/// </summary>
		public void ResetText()
		{
			this.Text = DEFAULT_Text;
		}

		#endregion //Text

		#region TextTab

		/// <summary>
		/// Returns or sets the text displayed in the tab of the pane.
		/// </summary>
		[LocalizedDescription("LD_DockablePaneBase_P_TextTab")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		[Localizable(true)]
		public string TextTab
		{
			get { return this.textTab; }
			set
			{
				if (value == this.textTab)
					return;

				this.textTab = value;
				this.PropertyChanged(PropertyIds.TextTab);
			}
		}

		/// <summary>
		/// Returns the <see cref="TextTab"/> or, when it is not set, the <see cref="Text"/>.
		/// </summary>
		[Browsable(false)]
		public string TextTabResolved
		{
			get { return string.IsNullOrEmpty(this.textTab) ? this.text : this.textTab; }
		}

		#endregion //TextTab

		#region ToolTipCaption / ToolTipTab

		/// <summary>
		/// Returns or sets the tooltip shown over the caption of the pane.
		/// </summary>
		[LocalizedDescription("LD_DockablePaneBase_P_ToolTipCaption")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(null)]
		[Localizable(true)]
		public string ToolTipCaption
		{
			get { return this.toolTipCaption; }
			set { this.toolTipCaption = value; }
		}

		/// <summary>
		/// Returns or sets the tooltip shown over the tab of the pane.
		/// </summary>
		[LocalizedDescription("LD_DockablePaneBase_P_ToolTipTab")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(null)]
		[Localizable(true)]
		public string ToolTipTab
		{
			get { return this.toolTipTab; }
			set { this.toolTipTab = value; }
		}

		#endregion //ToolTipCaption / ToolTipTab

		#region Closed

		/// <summary>
		/// Returns or sets whether the pane is closed.
		/// </summary>
		[LocalizedDescription("LD_DockablePaneBase_P_Closed")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		public bool Closed
		{
			get { return this.closed; }
			set
			{
				if (value == this.closed)
					return;

				this.closed = value;

				this.PropertyChanged(PropertyIds.Closed);

				if (value && this.manager != null)
					this.manager.OnPaneClosed(this);
			}
		}

		#endregion //Closed

		#region Size

		/// <summary>
		/// Returns or sets the size of the pane.
		/// </summary>
		[LocalizedDescription("LD_DockablePaneBase_P_Size")]
		[LocalizedCategory("LC_Layout")]
		public Size Size
		{
			get { return this.size; }
			set
			{
				if (value == this.size)
					return;

				this.size = value;
				this.PropertyChanged(PropertyIds.Size);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Size"/> property is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeSize()
		{
			return this.size != DEFAULT_Size;
		}

		/// <summary>
		/// Resets the <see cref="Size"/> property to its default value.
		/// </summary>
		public void ResetSize()
		{
			this.Size = DEFAULT_Size;
		}

		#endregion //Size

		#region MinimumSize / MaximumSize

		/// <summary>
		/// Returns or sets the minimum size of the pane. An empty size means none.
		/// </summary>
		[LocalizedDescription("LD_DockablePaneBase_P_MinimumSize")]
		[LocalizedCategory("LC_Layout")]
		public Size MinimumSize
		{
			get { return this.minimumSize; }
			set { this.minimumSize = value; }
		}

		/// <summary>
		/// Returns true if the <see cref="MinimumSize"/> has been set.
		/// </summary>
		protected internal bool ShouldSerializeMinimumSize()
		{
			return this.minimumSize != Size.Empty;
		}

		/// <summary>
		/// Returns or sets the maximum size of the pane. An empty size means none.
		/// </summary>
		[LocalizedDescription("LD_DockablePaneBase_P_MaximumSize")]
		[LocalizedCategory("LC_Layout")]
		public Size MaximumSize
		{
			get { return this.maximumSize; }
			set { this.maximumSize = value; }
		}

		/// <summary>
		/// Returns true if the <see cref="MaximumSize"/> has been set.
		/// </summary>
		protected internal bool ShouldSerializeMaximumSize()
		{
			return this.maximumSize != Size.Empty;
		}

		#endregion //MinimumSize / MaximumSize

		#region Settings

		/// <summary>
		/// Returns the settings of the pane.
		/// </summary>
		[LocalizedDescription("LD_DockablePaneBase_P_Settings")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaneSettings Settings
		{
			get
			{
				if (this.settings == null)
				{
					this.settings = new PaneSettings();
					this.settings.InitControl(this.manager);
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Settings"/> hold non-default values.
		/// </summary>
		protected bool ShouldSerializeSettings()
		{
			return this.settings != null && this.settings.ShouldSerialize();
		}

		/// <summary>
		/// Returns the settings of the pane resolved against the manager's defaults.
		/// </summary>
		[Browsable(false)]
		public PaneSettingsResolved SettingsResolved
		{
			get
			{
				if (this.settingsResolved == null)
					this.settingsResolved = new PaneSettingsResolved(this);

				return this.settingsResolved;
			}
		}

		internal bool HasSettings
		{
			get { return this.settings != null; }
		}

		#endregion //Settings

		#region Parent

		/// <summary>
		/// Returns the group pane that contains the pane.
		/// </summary>
		[Browsable(false)]
		public DockableGroupPane Parent
		{
			get { return this.parent; }
		}

		/// <summary>
		/// Returns the group pane that holds the pane when it is docked.
		/// </summary>
		[Browsable(false)]
		public DockableGroupPane ParentDocked
		{
			get { return this.parentDocked; }
		}

		/// <summary>
		/// Returns the group pane that holds the pane when it is floating.
		/// </summary>
		[Browsable(false)]
		public DockableGroupPane ParentFloating
		{
			get { return this.parentFloating; }
		}

		internal bool HasParent
		{
			get { return this.parent != null; }
		}

		#endregion //Parent

		#region DockAreaPane

		/// <summary>
		/// Returns the <see cref="UltraWinDock.DockAreaPane"/> at the root of the pane's tree.
		/// </summary>
		[Browsable(false)]
		public DockAreaPane DockAreaPane
		{
			get
			{
				DockablePaneBase pane = this;

				while (pane != null)
				{
					DockAreaPane dockArea = pane as DockAreaPane;

					if (dockArea != null)
						return dockArea;

					pane = pane.Parent;
				}

				return null;
			}
		}

		#endregion //DockAreaPane

		#region DockedState

		/// <summary>
		/// Returns whether the pane is docked or floating.
		/// </summary>
		[Browsable(false)]
		public DockedState DockedState
		{
			get
			{
				DockAreaPane dockArea = this.DockAreaPane;

				if (dockArea != null && dockArea.DockedLocation == DockedLocation.Floating)
					return DockedState.Floating;

				return DockedState.Docked;
			}
		}

		#endregion //DockedState

		#region PaneStyle

		/// <summary>
		/// Returns the <see cref="ChildPaneStyle"/> of the group that contains the pane.
		/// </summary>
		[Browsable(false)]
		public ChildPaneStyle PaneStyle
		{
			get
			{
				if (this.parent != null)
					return this.parent.ChildPaneStyle;

				return ChildPaneStyle.HorizontalSplit;
			}
		}

		#endregion //PaneStyle

		#region Index

		/// <summary>
		/// Returns the index of the pane in its parent's panes collection.
		/// </summary>
		[Browsable(false)]
		public int Index
		{
			get
			{
				if (this.parent == null)
					return -1;

				return this.parent.Panes.IndexOf(this);
			}
		}

		#endregion //Index

		#region IsActive

		/// <summary>
		/// Returns true if the pane is, or contains, the active pane of the manager.
		/// </summary>
		[Browsable(false)]
		public virtual bool IsActive
		{
			get { return false; }
		}

		#endregion //IsActive

		#region IsVisible

		/// <summary>
		/// Returns true if the pane is visible.
		/// </summary>
		[Browsable(false)]
		public virtual bool IsVisible
		{
			get
			{
				if (this.closed || this.manager == null)
					return false;

				return !this.IsAncestorClosed;
			}
		}

		/// <summary>
		/// Returns true if the pane is not closed.
		/// </summary>
		[Browsable(false)]
		public bool Visible
		{
			get { return !this.closed; }
		}

		#endregion //IsVisible

		#region IsInView

		internal bool IsInViewInternal
		{
			get { return this.CalculateIsInView(); }
		}

		internal virtual bool CalculateIsInView()
		{
			if (this.manager == null || !this.IsVisible)
				return false;

			DockableGroupPane group = this.parent;
			DockablePaneBase child = this;

			while (group != null)
			{
				if (group.ChildPaneStyle == ChildPaneStyle.TabGroup ||
					group.ChildPaneStyle == ChildPaneStyle.SlidingGroup)
				{
					if (group.SelectedTabPane != child)
						return false;
				}

				child = group;
				group = group.Parent;
			}

			return true;
		}

		internal virtual void OnIsInViewChanged()
		{
		}

		internal void VerifyIsInViewState()
		{
			bool isInView = this.CalculateIsInView();

			if (isInView == this.lastIsInView)
				return;

			this.lastIsInView = isInView;
			this.OnIsInViewChanged();
		}

		internal void VerifyIsInViewState(bool recursive)
		{
			this.VerifyIsInViewState();

			DockableGroupPane group = this as DockableGroupPane;

			if (!recursive || group == null || !group.HasChildPanes())
				return;

			foreach (DockablePaneBase pane in group.Panes)
				pane.VerifyIsInViewState(true);
		}

		internal bool IsVisibleInMdiChild
		{
			get
			{
				return this.manager != null && !this.closed && !this.IsAncestorClosed;
			}
		}

		internal bool IsVisibleInDockArea
		{
			get
			{
				DockAreaPane dockArea = this.DockAreaPane;

				return dockArea != null && !dockArea.Closed && !this.IsAncestorClosed;
			}
		}

		#endregion //IsInView

		#region IsAncestorClosed

		internal bool IsAncestorClosed
		{
			get
			{
				for (DockableGroupPane group = this.parent; group != null; group = group.Parent)
				{
					if (group.Closed)
						return true;
				}

				return false;
			}
		}

		#endregion //IsAncestorClosed

		#region DisplaySize

		internal Size DisplaySize
		{
			get { return this.displaySize.IsEmpty ? this.size : this.displaySize; }
			set { this.displaySize = value; }
		}

		internal Size FloatingSize
		{
			get { return this.floatingSize.IsEmpty ? this.size : this.floatingSize; }
			set { this.floatingSize = value; }
		}

		#endregion //DisplaySize

		#region Minimized / Maximized

		internal bool Minimized
		{
			get { return this.minimized; }
			set { this.minimized = value; }
		}

		internal bool MinimizedResolved
		{
			get { return this.minimized && this.parent != null; }
		}

		internal bool MaximizedResolved
		{
			get { return this.maximized && this.parent != null; }
		}

		#endregion //Minimized / Maximized

		#region Size resolution

		/// <summary>
		/// Returns the minimum size that applies to the pane.
		/// </summary>
		protected internal virtual Size ActualMinimumSize
		{
			get { return this.MinimumSize; }
		}

		/// <summary>
		/// Returns the maximum size that applies to the pane.
		/// </summary>
		protected internal virtual Size ActualMaximumSize
		{
			get { return this.MaximumSize; }
		}

		internal Size MinimumSizeResolved
		{
			get { return this.ActualMinimumSize; }
		}

		internal Size MaximumSizeResolved
		{
			get
			{
				Size max = this.ActualMaximumSize;

				if (max.Width <= 0)
					max.Width = int.MaxValue;

				if (max.Height <= 0)
					max.Height = int.MaxValue;

				return max;
			}
		}

		#endregion //Size resolution

		#region Internal Ids

		internal Guid InternalId
		{
			get { return this.internalId; }
		}

		internal string InternalIdString
		{
			get { return this.internalId.ToString(); }
		}

		internal Guid ParentDockedId
		{
			get { return this.parentDocked != null ? this.parentDocked.InternalId : this.parentDockedId; }
		}

		internal Guid ParentFloatingId
		{
			get { return this.parentFloating != null ? this.parentFloating.InternalId : this.parentFloatingId; }
		}

		internal int ParentDockedIndex
		{
			get { return this.parentDockedIndex; }
		}

		internal int ParentFloatingIndex
		{
			get { return this.parentFloatingIndex; }
		}

		#endregion //Internal Ids

		#region State flags

		internal bool IsBeingRepositioned
		{
			get { return this.isBeingRepositioned; }
			set { this.isBeingRepositioned = value; }
		}

		internal bool IsPromotingToParentGroup
		{
			get { return this.isPromotingToParentGroup; }
			set { this.isPromotingToParentGroup = value; }
		}

		internal bool IsSelectedTab
		{
			get { return this.isSelectedTab; }
			set { this.isSelectedTab = value; }
		}

		internal bool IsInitialized
		{
			get { return this.isInitialized; }
		}

		internal void Initialized()
		{
			this.isInitialized = true;
		}

		internal bool AutomaticallyGenerated
		{
			get { return this.automaticallyGenerated; }
			set { this.automaticallyGenerated = value; }
		}

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal virtual bool IsUnpinned
		{
			get { return false; }
		}

		#endregion //State flags

		#region Layout helpers

		internal PaneMetrics Metrics
		{
			get
			{
				if (this.metrics == null)
					this.metrics = new PaneMetrics(this);

				return this.metrics;
			}
		}

		internal Location CaptionLocation
		{
			get
			{
				if (this.parent != null)
					return this.parent.GroupSettingsResolved.CaptionLocation;

				if (this is DockableGroupPane)
					return ((DockableGroupPane)this).GroupSettingsResolved.CaptionLocation;

				return Location.Top;
			}
		}

		internal bool HasVerticalCaption
		{
			get
			{
				Location location = this.CaptionLocation;

				return location == Location.Left || location == Location.Right;
			}
		}

		internal bool HasVerticalSlidingGroupButton
		{
			get
			{
				return this.parent != null &&
					this.parent.GroupSettingsResolved.SlidingGroupOrientation == DefaultableOrientation.Vertical;
			}
		}

		internal GroupSettingsResolved ParentGroupSettingsResolved
		{
			get
			{
				if (this.parent != null)
					return this.parent.GroupSettingsResolved;

				return new GroupSettingsResolved(null);
			}
		}

		internal Margins ContentsMargins
		{
			get
			{
				PaneSettingsResolved resolved = this.SettingsResolved;

				return new Margins(resolved.PaddingLeft, resolved.PaddingTop, resolved.PaddingRight, resolved.PaddingBottom);
			}
		}

		internal PaneUIElement Element
		{
			get
			{
				if (this.manager == null)
					return null;

				return this.manager.GetPaneUIElement(this, false);
			}
		}

		internal StylePropertyCache PropertyCache
		{
			get
			{
				if (this.propertyCache == null)
					this.propertyCache = new StylePropertyCache(StyleUtils.PaneCachePropertyCount);

				return this.propertyCache;
			}
		}

		/// <summary>
		/// Returns the control that displays the pane.
		/// </summary>
		protected internal virtual DockControlBase ContainingControl
		{
			get { return this.parent != null ? this.parent.ContainingControl : null; }
		}

		#endregion //Layout helpers

		#region UIRoles

		/// <summary>
		/// Returns the UIRole of the pane.
		/// </summary>
		protected internal virtual UIRole UIRole
		{
			get { return this.manager != null ? StyleUtils.GetRole(this.manager, StyleUtils.Role.GroupPane) : null; }
		}

		/// <summary>
		/// Returns the UIRole of the pane's content area.
		/// </summary>
		protected internal virtual UIRole UIRoleContentArea
		{
			get { return this.manager != null ? StyleUtils.GetRole(this.manager, StyleUtils.Role.GroupPaneContent) : null; }
		}

		internal UIRole UIRoleCaption
		{
			get { return this.manager != null ? StyleUtils.GetRole(this.manager, StyleUtils.Role.PaneCaption) : null; }
		}

		internal UIRole UIRoleSlidingGroupHeader
		{
			get
			{
				if (this.parent != null)
					return this.parent.UIRoleChildSlidingGroupHeader;

				return this.manager != null ? StyleUtils.GetRole(this.manager, StyleUtils.Role.SlidingGroupHeaderHorz) : null;
			}
		}

		#endregion //UIRoles

		#region Tab

		internal ITabItem Tab
		{
			get { return this; }
		}

		internal void ResetTabItemTag()
		{
			this.tabItemTag = null;
		}

		bool ITabItem.HotTrack
		{
			get { return this.manager == null || this.manager.HotTracking; }
		}

		#endregion //Tab

		#endregion Public Properties

		#region Public Methods

		#region Activate

		/// <summary>
		/// Activates the pane.
		/// </summary>
		public virtual bool Activate()
		{
			return false;
		}

		#endregion //Activate

		#region Show

		/// <summary>
		/// Shows the pane and the groups that contain it.
		/// </summary>
		public void Show()
		{
			for (DockableGroupPane group = this.parent; group != null; group = group.Parent)
				group.Closed = false;

			this.Closed = false;

			if (this.manager != null)
				this.manager.UpdateControlPaneVisibility(this);
		}

		#endregion //Show

		#region Pin / Unpin

		/// <summary>
		/// Pins the pane.
		/// </summary>
		public virtual void Pin()
		{
		}

		/// <summary>
		/// Unpins the pane.
		/// </summary>
		public virtual void Unpin()
		{
			if (this.DockedState == DockedState.Floating)
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_48"));
		}

		#endregion //Pin / Unpin

		#region Dock / Float / ToggleDockState

		/// <summary>
		/// Docks the pane; with toggle true, back to where it was docked before it floated.
		/// </summary>
		public void Dock(bool toggleState)
		{
			if (this.manager == null || this.DockedState == DockedState.Docked && this.DockAreaPane != null)
				return;

			DockedSide side = DockedSide.Left;
			DockAreaPane dockArea = this.parentDocked != null ? this.parentDocked.DockAreaPane : null;

			if (dockArea != null)
				side = UltraDockManager.DockStyleToDockedSide(DockAreaPane.DockedLocationToDockStyle(dockArea.DockedLocation));

			this.manager.DockPane(this, toggleState, side, this.Size);
		}

		/// <summary>
		/// Floats the pane; with toggle true, back to where it floated before it was docked.
		/// </summary>
		public void Float(bool toggleState)
		{
			if (this.manager == null || this.DockedState == DockedState.Floating)
				return;

			this.manager.FloatPane(this, toggleState, Rectangle.Empty);
		}

		/// <summary>
		/// Moves a docked pane to its floating position or a floating pane to its docked position.
		/// </summary>
		public void ToggleDockState()
		{
			if (this.DockedState == DockedState.Floating)
				this.Dock(true);
			else
				this.Float(true);
		}

		#endregion //Dock / Float / ToggleDockState

		#region Reset

		/// <summary>
		/// Resets the properties of the pane to their defaults.
		/// </summary>
		public virtual void Reset()
		{
			this.ResetText();
			this.TextTab = null;
			this.toolTipCaption = null;
			this.toolTipTab = null;
			this.ResetSize();
			this.minimumSize = Size.Empty;
			this.maximumSize = Size.Empty;

			if (this.settings != null)
				this.settings.Reset();

			this.Closed = false;
		}

		#endregion //Reset

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any property of the pane is set to a non-default value.
		/// </summary>
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeText() ||
				this.textTab != null ||
				this.ShouldSerializeSize() ||
				this.closed ||
				this.ShouldSerializeSettings() ||
				!string.IsNullOrEmpty(this.Key) ||
				this.Tag != null;
		}

		#endregion //ShouldSerialize

		#region ToString

		/// <summary>
		/// Returns the key of the pane or its type name.
		/// </summary>
		public override string ToString()
		{
			if (!string.IsNullOrEmpty(this.Key))
				return string.Format("{0} - {1}", this.GetType().Name, this.Key);

			return this.GetType().Name;
		}

		#endregion //ToString

		#region GetObjectData

		/// <summary>
		/// Writes the non-default properties of the pane to the serialization info.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "InternalId", this.internalId);

			if (!string.IsNullOrEmpty(this.Key))
				Utils.SerializeProperty(info, "Key", this.Key);

			if (this.ShouldSerializeText())
				Utils.SerializeProperty(info, "Text", this.text);

			if (this.textTab != null)
				Utils.SerializeProperty(info, "TextTab", this.textTab);

			if (this.toolTipCaption != null)
				Utils.SerializeProperty(info, "ToolTipCaption", this.toolTipCaption);

			if (this.toolTipTab != null)
				Utils.SerializeProperty(info, "ToolTipTab", this.toolTipTab);

			if (this.ParentDockedId != Guid.Empty)
			{
				Utils.SerializeProperty(info, "ParentDockedId", this.ParentDockedId);
				Utils.SerializeProperty(info, "ParentDockedIndex", this.parentDockedIndex);
			}

			if (this.ParentFloatingId != Guid.Empty)
			{
				Utils.SerializeProperty(info, "ParentFloatingId", this.ParentFloatingId);
				Utils.SerializeProperty(info, "ParentFloatingIndex", this.parentFloatingIndex);
			}

			if (this.ShouldSerializeSize())
				Utils.SerializeProperty(info, "Size", this.size);

			if (!this.floatingSize.IsEmpty)
				Utils.SerializeProperty(info, "FloatingSize", this.floatingSize);

			if (this.ShouldSerializeMinimumSize())
				Utils.SerializeProperty(info, "MinimumSize", this.minimumSize);

			if (this.ShouldSerializeMaximumSize())
				Utils.SerializeProperty(info, "MaximumSize", this.maximumSize);

			if (this.closed)
				Utils.SerializeProperty(info, "Closed", this.closed);

			if (this.ShouldSerializeSettings())
				Utils.SerializeProperty(info, "Settings", this.settings);

			if (this.Tag != null && this.Tag.GetType().IsSerializable)
				Utils.SerializeProperty(info, "Tag", this.Tag);
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		#endregion //GetObjectData

		#endregion Public Methods

		#region Internal Methods

		#region InitControl

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal virtual void InitControl(UltraDockManager manager)
		{
			this.manager = manager;

			if (this.settings != null)
				this.settings.InitControl(manager);

			if (this.propertyCache != null)
				this.propertyCache = null;
		}

		#endregion //InitControl

		#region SetParent

		internal void SetParent(DockableGroupPane group)
		{
			this.parent = group;
		}

		internal void SetParentDocked(DockableGroupPane group)
		{
			this.parentDocked = group;

			if (group == null)
			{
				this.parentDockedId = Guid.Empty;
				this.parentDockedIndex = -1;
			}
			else
			{
				this.parentDockedId = group.InternalId;
				this.parentDockedIndex = group.Panes.IndexOf(this);
			}
		}

		internal void SetParentFloating(DockableGroupPane group)
		{
			this.parentFloating = group;

			if (group == null)
			{
				this.parentFloatingId = Guid.Empty;
				this.parentFloatingIndex = -1;
			}
			else
			{
				this.parentFloatingId = group.InternalId;
				this.parentFloatingIndex = group.Panes.IndexOf(this);
			}
		}

		internal void StoreCurrentIndexes()
		{
			if (this.parentDocked != null && this.parentDocked.Panes.Contains(this))
				this.parentDockedIndex = this.parentDocked.Panes.IndexOf(this);

			if (this.parentFloating != null && this.parentFloating.Panes.Contains(this))
				this.parentFloatingIndex = this.parentFloating.Panes.IndexOf(this);
		}

		#endregion //SetParent

		#region CanParent

		/// <summary>
		/// Determines if the specified pane can be parented by this pane.
		/// </summary>
		protected internal virtual bool CanParent(DockablePaneBase pane)
		{
			return false;
		}

		#endregion //CanParent

		#region CreateNewPane

		/// <summary>
		/// Creates a new pane of the same type.
		/// </summary>
		protected internal abstract DockablePaneBase CreateNewPane();

		#endregion //CreateNewPane

		#region InitializeFrom

		/// <summary>
		/// Copies the properties of the specified pane.
		/// </summary>
		protected internal virtual void InitializeFrom(DockablePaneBase source, PropertyCategories categories)
		{
			if (source == null || (categories & PropertyCategories.General) == 0)
				return;

			this.Key = source.Key;
			this.text = source.text;
			this.textTab = source.textTab;
			this.toolTipCaption = source.toolTipCaption;
			this.toolTipTab = source.toolTipTab;
			this.size = source.size;
			this.floatingSize = source.floatingSize;
			this.minimumSize = source.minimumSize;
			this.maximumSize = source.maximumSize;
			this.closed = source.closed;
			this.Tag = source.Tag;

			if (source.settings != null)
				this.Settings.InitializeFrom(source.settings);
		}

		#endregion //InitializeFrom

		#region UIElement

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal virtual void DirtyUIElement()
		{
		}

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal virtual void InvalidateUIElement()
		{
		}

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal virtual void HideControls()
		{
		}

		#endregion //UIElement

		#region Buttons

		internal bool ShowButton(PaneButton button)
		{
			UltraDockManager manager = this.manager;

			switch (button)
			{
				case PaneButton.Close:
					return this.SettingsResolved.AllowClose != DefaultableBoolean.False &&
						(manager == null || manager.ShowCloseButton);
				case PaneButton.Pin:
					return this.DockedState == DockedState.Docked && (manager == null || manager.ShowPinButton);
				case PaneButton.Maximize:
					return this.SettingsResolved.AllowMaximize != DefaultableBoolean.False &&
						manager != null && manager.ShowMaximizeButton;
				case PaneButton.Minimize:
					return this.SettingsResolved.AllowMinimize != DefaultableBoolean.False &&
						manager != null && manager.ShowMinimizeButton;
				case PaneButton.Menu:
					return manager != null && manager.ShowMenuButton == DefaultableBoolean.True;
				default:
					return false;
			}
		}

		internal bool IsButtonEnabled(PaneButton button)
		{
			switch (button)
			{
				case PaneButton.Close:
				case PaneButton.TabClose:
					return this.SettingsResolved.AllowClose != DefaultableBoolean.False;
				case PaneButton.Maximize:
					return this.SettingsResolved.AllowMaximize != DefaultableBoolean.False;
				case PaneButton.Minimize:
					return this.SettingsResolved.AllowMinimize != DefaultableBoolean.False;
				default:
					return true;
			}
		}

		internal void ProcessButtonClick(PaneButton button, PaneCaptionButtonUIElement element)
		{
			if (!this.IsButtonEnabled(button))
				return;

			UltraDockManager manager = this.manager;

			if (manager != null)
			{
				CancelablePaneButtonEventArgs before = new CancelablePaneButtonEventArgs(this, button);
				manager.FireEvent(DockManagerEventIds.BeforePaneButtonClick, before);

				if (before.Cancel)
					return;
			}

			DockableGroupPane group = this as DockableGroupPane;
			bool isTabGroup = group != null && group.ChildPaneStyle == ChildPaneStyle.TabGroup && group.SelectedTabPane != null;
			DockablePaneBase target = this;

			switch (button)
			{
				case PaneButton.Close:
				case PaneButton.TabClose:
					if (isTabGroup && button == PaneButton.Close && group.GroupSettingsResolved.CloseButtonBehavior == CloseButtonBehavior.CloseActiveTab)
						target = group.SelectedTabPane;

					target.Closed = true;
					break;
				case PaneButton.Pin:
					if (isTabGroup && group.GroupSettingsResolved.PinButtonBehavior == PinButtonBehavior.PinTab)
						target = group.SelectedTabPane;

					if (target.IsUnpinned)
						target.Pin();
					else
						target.Unpin();
					break;
				case PaneButton.Maximize:
					this.maximized = !this.maximized;
					this.minimized = false;
					this.DirtyUIElement();
					break;
				case PaneButton.Minimize:
					this.minimized = !this.minimized;
					this.maximized = false;
					this.DirtyUIElement();
					break;
				case PaneButton.Menu:
					if (manager != null && element != null && element.Control != null)
						manager.ContextMenu.Show(element.Control, new Point(element.Rect.Left, element.Rect.Bottom));
					break;
			}

			if (manager != null)
				manager.FireEvent(DockManagerEventIds.AfterPaneButtonClick, new PaneButtonEventArgs(this, button));
		}

		#endregion //Buttons

		#region Mnemonics

		internal bool IsMnemonic(char charCode)
		{
			return Control.IsMnemonic(charCode, this.text);
		}

		internal virtual bool ProcessMnemonic(char charCode)
		{
			if (!this.IsVisible || !this.IsMnemonic(charCode))
				return false;

			return this.Activate();
		}

		#endregion //Mnemonics

		#region PropertyChanged

		/// <summary>
		/// Called when a property of the pane has changed.
		/// </summary>
		protected virtual void PropertyChanged(PropertyIds propId)
		{
			this.NotifyPropChange(propId);
		}

		#endregion //PropertyChanged

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of the pane's settings has changed.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (this.settings != null && propChange.Source == this.settings)
				this.NotifyPropChange(PropertyIds.Settings, propChange);
		}

		#endregion //OnSubObjectPropChanged

		#endregion Internal Methods
	}

	#region PaneMetrics

	/// <summary>
	/// Sizes of the parts of a pane used while laying it out.
	/// </summary>
	internal class PaneMetrics
	{
		private const int DEFAULT_CaptionHeight = 18;
		private const int DEFAULT_SlidingGroupHeight = 22;

		private DockablePaneBase pane;

		internal PaneMetrics(DockablePaneBase pane)
		{
			this.pane = pane;
		}

		internal Size CaptionSize
		{
			get
			{
				if (this.pane.HasVerticalCaption)
					return new Size(DEFAULT_CaptionHeight, 0);

				return new Size(0, DEFAULT_CaptionHeight);
			}
		}

		internal Size SlidingGroupSize
		{
			get
			{
				if (this.pane.HasVerticalSlidingGroupButton)
					return new Size(DEFAULT_SlidingGroupHeight, 0);

				return new Size(0, DEFAULT_SlidingGroupHeight);
			}
		}
	}

	#endregion //PaneMetrics
}
