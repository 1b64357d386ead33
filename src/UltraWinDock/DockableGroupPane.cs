/*
 * Holds a set of child panes and arranges them according to ChildPaneStyle, which can be a split
 * layout or a tab or sliding group that shows one selected child. The collection calls ItemAdded,
 * ItemRemoving and ItemRemoved to keep each child's parent, docked parent and floating parent
 * links and its stored index current. The selected tab is kept both as a reference and as an
 * InternalId, so a selection read back from serialized data can be matched to a child later. The
 * tab manager, settings and resolved settings are created on first use. Many queries walk nested
 * groups recursively. The splitter methods work out how far a bar between two neighbours may move
 * and then apply the move to both neighbours' sizes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Represents a pane that contains other panes.
	/// </summary>
	[Serializable()]
	public class DockableGroupPane : DockablePaneBase, ISerializable
	{
		#region Private Members

		/// <summary>
		/// This one value serves as the field initializer, the designer DefaultValue, the value
		/// GetObjectData skips and the value Reset restores.
		/// </summary>
		private const ChildPaneStyle DEFAULT_ChildPaneStyle = ChildPaneStyle.HorizontalSplit;

		/// <summary>
		/// Created lazily by the Panes getter. Most members test this field for null so that a
		/// read-only query does not create an empty collection.
		/// </summary>
		private DockablePanesCollection panes;
		private ChildPaneStyle childPaneStyle = DEFAULT_ChildPaneStyle;
		private GroupSettings groupSettings;

		/// <summary>
		/// Not serialized. Only selectedTabPaneId is written, and the SelectedTabPane getter
		/// rebuilds this reference from it.
		/// </summary>
		[NonSerialized()]
		private DockablePaneBase selectedTabPane;

		/// <summary>
		/// Guid.Empty means nothing is selected. The id outlives a reference that has not been
		/// resolved yet, for example right after deserialization.
		/// </summary>
		private Guid selectedTabPaneId = Guid.Empty;

		/// <summary>
		/// Created on first read of GroupSettingsResolved and never persisted.
		/// </summary>
		[NonSerialized()]
		private GroupSettingsResolved groupSettingsResolved;

		/// <summary>
		/// Stays null until TabInfo is first read. DirtyTabInfo and the SelectedTabPane setter skip
		/// it while it is null.
		/// </summary>
		[NonSerialized()]
		private GroupTabManager tabInfo;

		[NonSerialized()]
		private UnpinnedTabManager temporaryUnpinnedTabInfo;

		/// <summary>
		/// A nesting counter. Each SuspendPaneLayout must be matched by a ResumePaneLayout before
		/// the element is dirtied again.
		/// </summary>
		[NonSerialized()]
		private int paneLayoutSuspendCount;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DockableGroupPane"/> class.
		/// </summary>
		public DockableGroupPane()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockableGroupPane"/> class with the specified key.
		/// </summary>
		public DockableGroupPane(string key) : base(key)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockableGroupPane"/> class with the specified key and text.
		/// </summary>
		public DockableGroupPane(string key, string text) : base(key, text)
		{
		}

		/// <summary>
		/// INTERNAL ONLY
		/// </summary>
		public DockableGroupPane(Guid internalId, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) :
			base(internalId, floatingParentId, floatingIndex, dockedParentId, dockedIndex)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockableGroupPane"/> class from serialized data.
		/// </summary>
		protected DockableGroupPane(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Entries are enumerated by name, so absent names keep their field defaults and
			// unknown names are ignored.
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while (infoEnum.MoveNext())
			{
				SerializationEntry entry = infoEnum.Current;

				switch (entry.Name)
				{
					case "ChildPaneStyle":
						this.childPaneStyle = (ChildPaneStyle)Utils.DeserializeProperty(entry, typeof(ChildPaneStyle), this.childPaneStyle);
						break;
					case "Panes":
						this.panes = (DockablePanesCollection)Utils.DeserializeProperty(entry, typeof(DockablePanesCollection), null);
						break;
					case "GroupSettings":
						this.groupSettings = (GroupSettings)Utils.DeserializeProperty(entry, typeof(GroupSettings), null);
						break;
					case "SelectedTabPaneId":
						// Only the id is restored here. The SelectedTabPane getter finds the
						// matching child by InternalId on first read.
						this.selectedTabPaneId = (Guid)Utils.DeserializeProperty(entry, typeof(Guid), this.selectedTabPaneId);
						break;
				}
			}
		}

		#endregion Constructors

		#region Public Properties

		#region Panes

		/// <summary>
		/// Returns the collection of child panes.
		/// </summary>
		[LocalizedDescription("LD_DockableGroupPane_P_Panes")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DockablePanesCollection Panes
		{
			get
			{
				// On first use the collection is created and its SubObjectPropChanged is
				// subscribed, so changes inside it reach SubObjectPropChangeHandler.
				if (this.panes == null)
				{
					this.panes = new DockablePanesCollection(this);
					this.panes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.panes;
			}
		}

		#endregion //Panes

		#region ChildPaneStyle

		/// <summary>
		/// Returns or sets how the child panes are arranged.
		/// </summary>
		[LocalizedDescription("LD_DockableGroupPane_P_ChildPaneStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DEFAULT_ChildPaneStyle)]
		public ChildPaneStyle ChildPaneStyle
		{
			get { return this.childPaneStyle; }
			set
			{
				// Returns before validation, so assigning the current value never throws and never
				// raises a notification.
				if (value == this.childPaneStyle)
					return;

				if (!Enum.IsDefined(typeof(ChildPaneStyle), value))
					throw new InvalidEnumArgumentException("ChildPaneStyle", (int)value, typeof(ChildPaneStyle));

				this.childPaneStyle = value;

				// The field is set first so that EnsureActiveTabIsSelected sees the new style; it
				// does nothing unless the style is TabGroup or SlidingGroup.
				this.EnsureActiveTabIsSelected();
				this.DirtyTabInfo(Utilities.TabManagerChangeType.AllMetrics | Utilities.TabManagerChangeType.Collection, false);
				this.PropertyChanged(PropertyIds.ChildPaneStyle);
			}
		}

		#endregion //ChildPaneStyle

		#region SelectedTabPane

		/// <summary>
		/// Returns or sets the child pane shown when the group is a tab or sliding group.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DockablePaneBase SelectedTabPane
		{
			get
			{
				// Resolves the reference lazily from the stored id. If no child has that id, the
				// result stays null and the lookup runs again on the next read because the id is
				// kept.
				if (this.selectedTabPane == null && this.selectedTabPaneId != Guid.Empty && this.panes != null)
				{
					foreach (DockablePaneBase pane in this.panes)
					{
						if (pane.InternalId == this.selectedTabPaneId)
						{
							this.selectedTabPane = pane;
							break;
						}
					}
				}

				return this.selectedTabPane;
			}
			set
			{
				// Assigning the pane already selected, including null when nothing is selected,
				// does nothing.
				if (value == this.selectedTabPane)
					return;

				// Only a direct child may be selected. Null is allowed and clears the selection.
				if (value != null && (this.panes == null || !this.panes.Contains(value)))
					throw new ArgumentException(SR.GetString("LE_V2_Exception_22"));

				// The old pane's IsSelectedTab flag is cleared before the switch, so at most one
				// child carries the flag.
				if (this.selectedTabPane != null)
					this.selectedTabPane.IsSelectedTab = false;

				this.selectedTabPane = value;
				this.selectedTabPaneId = value == null ? Guid.Empty : value.InternalId;

				if (value != null)
					value.IsSelectedTab = true;

				// The tab manager is told about the change only if it already exists and the new
				// value is not null. Clearing the selection leaves the manager untouched.
				if (this.tabInfo != null && value != null)
					this.tabInfo.SelectedTabItem = value;

				this.DirtyUIElement();

				// In a tab or sliding group only the selected child is in view (see
				// CalculateIsInView), so each direct child rechecks its state. This reads Panes
				// and so creates the collection if it is null.
				foreach (DockablePaneBase pane in this.Panes)
					pane.VerifyIsInViewState();
			}
		}

		#endregion //SelectedTabPane

		#region GroupSettings

		/// <summary>
		/// Returns the settings of the group.
		/// </summary>
		[LocalizedDescription("LD_DockableGroupPane_P_GroupSettings")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GroupSettings GroupSettings
		{
			get
			{
				if (this.groupSettings == null)
				{
					// Initialized with the current Manager, which is null if the group is not
					// attached yet. InitControl initializes it again once a manager is assigned.
					this.groupSettings = new GroupSettings();
					this.groupSettings.InitControl(this.Manager);
					this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groupSettings;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="GroupSettings"/> hold non-default values.
		/// </summary>
		protected bool ShouldSerializeGroupSettings()
		{
			// A null field means the settings were never read, so there is nothing to write.
			return this.groupSettings != null && this.groupSettings.ShouldSerialize();
		}

		/// <summary>
		/// Returns the group settings resolved against the manager's defaults.
		/// </summary>
		[Browsable(false)]
		public GroupSettingsResolved GroupSettingsResolved
		{
			get
			{
				// Created once and passed this group, so it always resolves against this group.
				if (this.groupSettingsResolved == null)
					this.groupSettingsResolved = new GroupSettingsResolved(this);

				return this.groupSettingsResolved;
			}
		}

		#endregion //GroupSettings

		#region IsVisible

		/// <summary>
		/// Returns true if the group is not closed and holds a visible pane.
		/// </summary>
		[Browsable(false)]
		public override bool IsVisible
		{
			get
			{
				// A group that is not closed but has no visible child counts as invisible. A null
				// collection is not created.
				if (!base.IsVisible || this.panes == null)
					return false;

				foreach (DockablePaneBase pane in this.panes)
				{
					if (pane.IsVisible)
						return true;
				}

				return false;
			}
		}

		#endregion //IsVisible

		#region IsUnpinned

		/// <summary>
		/// Returns true if the group holds control panes and all of them are unpinned.
		/// </summary>
		protected internal override bool IsUnpinned
		{
			get
			{
				// Control panes are collected through every nested group, so unpinned status
				// depends on all the leaves.
				System.Collections.Generic.List<DockableControlPane> panes = this.GetControlPanes();

				// A group with no control panes, including one that holds only empty subgroups,
				// reports pinned.
				if (panes.Count == 0)
					return false;

				foreach (DockableControlPane pane in panes)
				{
					if (!pane.IsUnpinned)
						return false;
				}

				return true;
			}
		}

		#endregion //IsUnpinned

		#region IsActive

		/// <summary>
		/// Returns true if the group contains the active pane of the manager.
		/// </summary>
		[Browsable(false)]
		public override bool IsActive
		{
			get
			{
				UltraDockManager manager = this.Manager;

				if (manager == null || manager.ActivePane == null)
					return false;

				// The search is recursive, so the group counts as active when the active pane sits
				// at any depth below it.
				return this.Contains(manager.ActivePane, true);
			}
		}

		#endregion //IsActive

		#endregion Public Properties

		#region Public Methods

		#region Contains

		/// <summary>
		/// Returns true if the pane is a child of the group; with recursive true, any descendant.
		/// </summary>
		public bool Contains(DockablePaneBase pane, bool recursive)
		{
			// Returns false without creating the collection when it is null.
			if (pane == null || this.panes == null)
				return false;

			// Direct children are checked first. With recursive true, each child group is then
			// searched depth first, so for A containing B containing P, A.Contains(P, true) is
			// true while A.Contains(P, false) is false.
			if (this.panes.Contains(pane))
				return true;

			if (!recursive)
				return false;

			foreach (DockablePaneBase child in this.panes)
			{
				DockableGroupPane group = child as DockableGroupPane;

				if (group != null && group.Contains(pane, true))
					return true;
			}

			return false;
		}

		#endregion //Contains

		#region HasChildPanes

		/// <summary>
		/// Returns true if the group contains any panes.
		/// </summary>
		public bool HasChildPanes()
		{
			return this.panes != null && this.panes.Count > 0;
		}

		#endregion //HasChildPanes

		#region Activate

		/// <summary>
		/// Activates the selected or first visible control pane of the group.
		/// </summary>
		public override bool Activate()
		{
			// Falls back to the first visible child when there is no selection or the selected
			// pane is hidden.
			DockablePaneBase pane = this.SelectedTabPane;

			if (pane == null || !pane.IsVisible)
				pane = this.FirstVisiblePane;

			// Returns false when no child is visible. Otherwise the result is that of the chosen
			// child's Activate.
			return pane != null && pane.Activate();
		}

		#endregion //Activate

		#region Pin / Unpin

		/// <summary>
		/// Pins the control panes of the group.
		/// </summary>
		public override void Pin()
		{
			UltraDockManager manager = this.Manager;

			// BeginGroupPin and EndGroupPin bracket the per-pane changes. The finally block makes
			// sure End runs even if a Pinned setter throws.
			if (manager != null)
				manager.BeginGroupPin(this);

			try
			{
				foreach (DockableControlPane pane in this.GetControlPanes())
					pane.Pinned = true;
			}
			finally
			{
				if (manager != null)
					manager.EndGroupPin(this);
			}
		}

		/// <summary>
		/// Unpins the control panes of the group.
		/// </summary>
		public override void Unpin()
		{
			// The base method throws when the group is floating. Because it runs before
			// BeginGroupUnpin, no Begin is left without its matching End.
			base.Unpin();

			UltraDockManager manager = this.Manager;

			if (manager != null)
				manager.BeginGroupUnpin(this);

			try
			{
				foreach (DockableControlPane pane in this.GetControlPanes())
				{
					// Closed panes and MDI child panes keep their current pinned state.
					if (!pane.Closed && !pane.IsMdiChild)
						pane.Pinned = false;
				}
			}
			finally
			{
				if (manager != null)
					manager.EndGroupUnpin(this);
			}
		}

		#endregion //Pin / Unpin

		#region Reset

		/// <summary>
		/// Resets the properties of the group to their defaults.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			// Goes through the property setter, so when the style changes the selection is
			// checked, the tab info is dirtied and a notification is raised. It is a no-op when
			// the style is already the default.
			this.ChildPaneStyle = DEFAULT_ChildPaneStyle;

			if (this.groupSettings != null)
				this.groupSettings.Reset();
		}

		#endregion //Reset

		#region GetObjectData

		/// <summary>
		/// Writes the non-default properties of the group and its panes.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base call writes the InternalId and the shared pane properties before the
			// group-specific entries.
			base.GetObjectData(info, context);

			if (this.childPaneStyle != DEFAULT_ChildPaneStyle)
				Utils.SerializeProperty(info, "ChildPaneStyle", this.childPaneStyle);

			// An empty collection is not written. On load the field then stays null and is created
			// lazily.
			if (this.panes != null && this.panes.Count > 0)
				Utils.SerializeProperty(info, "Panes", this.panes);

			if (this.ShouldSerializeGroupSettings())
				Utils.SerializeProperty(info, "GroupSettings", this.groupSettings);

			// Uses the getter so that a selection known only by id is resolved first. If the id
			// matches no child, nothing is written.
			if (this.SelectedTabPane != null)
				Utils.SerializeProperty(info, "SelectedTabPaneId", this.selectedTabPane.InternalId);
		}

		/// <summary>
		/// The explicit interface implementation forwards to the virtual method, so any override in
		/// a derived type is used.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		#endregion //GetObjectData

		#endregion Public Methods

		#region Internal Properties

		/// <summary>
		/// Created on first access with this group as its owner.
		/// </summary>
		internal GroupTabManager TabInfo
		{
			get
			{
				if (this.tabInfo == null)
					this.tabInfo = new GroupTabManager(this);

				return this.tabInfo;
			}
		}

		/// <summary>
		/// Not created by this class. It holds whatever manager is assigned, or null.
		/// </summary>
		internal UnpinnedTabManager TemporaryUnpinnedTabInfo
		{
			get { return this.temporaryUnpinnedTabInfo; }
			set { this.temporaryUnpinnedTabInfo = value; }
		}

		/// <summary>
		/// Walks up until the next parent is null or a DockAreaPane. For a chain dock area &gt; A
		/// &gt; B &gt; this, the result is A; a group placed directly in a dock area returns
		/// itself.
		/// </summary>
		internal DockableGroupPane TopLevelParent
		{
			get
			{
				DockableGroupPane group = this;

				while (group.Parent != null && !(group.Parent is DockAreaPane))
					group = group.Parent;

				return group;
			}
		}

		/// <summary>
		/// Returns the first visible child in collection order, or null if the collection is null
		/// or has no visible child.
		/// </summary>
		internal DockablePaneBase FirstVisiblePane
		{
			get
			{
				if (this.panes == null)
					return null;

				foreach (DockablePaneBase pane in this.panes)
				{
					if (pane.IsVisible)
						return pane;
				}

				return null;
			}
		}

		/// <summary>
		/// These four flags all call HasControlPaneWith. The first argument selects the docked or
		/// the floating parent, and the second selects whether that parent must be present or
		/// absent.
		/// </summary>
		internal bool HasControlPaneWithDockedParent
		{
			get { return this.HasControlPaneWith(true, true); }
		}

		internal bool HasControlPaneWithFloatingParent
		{
			get { return this.HasControlPaneWith(false, true); }
		}

		internal bool HasControlPaneWithoutDockedParent
		{
			get { return this.HasControlPaneWith(true, false); }
		}

		internal bool HasControlPaneWithoutFloatingParent
		{
			get { return this.HasControlPaneWith(false, false); }
		}

		/// <summary>
		/// A vertical sliding group orientation chooses the vertical header role, and any other
		/// orientation chooses the horizontal one. The result is null when there is no manager.
		/// </summary>
		internal UIRole UIRoleChildSlidingGroupHeader
		{
			get
			{
				StyleUtils.Role role = this.GroupSettingsResolved.SlidingGroupOrientation == DefaultableOrientation.Vertical
					? StyleUtils.Role.SlidingGroupHeaderVert
					: StyleUtils.Role.SlidingGroupHeaderHorz;

				return this.Manager != null ? StyleUtils.GetRole(this.Manager, role) : null;
			}
		}

		/// <summary>
		/// Returns the UIRole of the group.
		/// </summary>
		protected internal override UIRole UIRole
		{
			get { return this.Manager != null ? StyleUtils.GetRole(this.Manager, StyleUtils.Role.GroupPane) : null; }
		}

		/// <summary>
		/// Returns the UIRole of the group's content area.
		/// </summary>
		protected internal override UIRole UIRoleContentArea
		{
			get { return this.Manager != null ? StyleUtils.GetRole(this.Manager, StyleUtils.Role.GroupPaneContent) : null; }
		}

		#endregion Internal Properties

		#region Internal Methods

		#region InitControl

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override void InitControl(UltraDockManager manager)
		{
			// The base call stores the manager first. The settings and every child are then given
			// the same manager, and the children also receive this group.
			base.InitControl(manager);

			if (this.groupSettings != null)
				this.groupSettings.InitControl(manager);

			if (this.panes != null)
				this.panes.InitControl(manager, this);
		}

		#endregion //InitControl

		#region CanParent

		/// <summary>
		/// A group can hold any pane except a dock area and its own ancestors.
		/// </summary>
		protected internal override bool CanParent(DockablePaneBase pane)
		{
			// Rejects null, any dock area, the group itself, and any group that already contains
			// this one. Accepting such a group would make the tree contain itself.
			if (pane == null || pane is DockAreaPane || pane == this)
				return false;

			DockableGroupPane group = pane as DockableGroupPane;

			if (group != null && group.Contains(this, true))
				return false;

			return true;
		}

		#endregion //CanParent

		#region CreateNewPane

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override DockablePaneBase CreateNewPane()
		{
			return new DockableGroupPane();
		}

		#endregion //CreateNewPane

		#region InitializeFrom

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override void InitializeFrom(DockablePaneBase source, PropertyCategories categories)
		{
			base.InitializeFrom(source, categories);

			DockableGroupPane group = source as DockableGroupPane;

			// The base method copies the shared properties. Group-specific values are copied only
			// when the source is a group and the General category is requested. Child panes are
			// never copied.
			if (group == null || (categories & PropertyCategories.General) == 0)
				return;

			// Assigned to the field directly, so no notification or tab refresh follows.
			this.childPaneStyle = group.childPaneStyle;

			if (group.groupSettings != null)
				this.GroupSettings.InitializeFrom(group.groupSettings);
		}

		#endregion //InitializeFrom

		#region UIElement

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override void DirtyUIElement()
		{
			// The call recurses down the whole tree, because nested groups override this method
			// the same way.
			base.DirtyUIElement();

			if (this.panes == null)
				return;

			foreach (DockablePaneBase pane in this.panes)
				pane.DirtyUIElement();
		}

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override void InvalidateUIElement()
		{
			base.InvalidateUIElement();

			if (this.panes == null)
				return;

			foreach (DockablePaneBase pane in this.panes)
				pane.InvalidateUIElement();
		}

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override void HideControls()
		{
			// There is no base call because the base method is empty. Hiding is delegated to every
			// child.
			if (this.panes == null)
				return;

			foreach (DockablePaneBase pane in this.panes)
				pane.HideControls();
		}

		#endregion //UIElement

		#region Collection notifications

		internal void ItemAdded(DockablePaneBase pane)
		{
			// The parent is set before the docked or floating parent. SetParentDocked and
			// SetParentFloating record IndexOf, which is only meaningful once the pane is already
			// in the collection.
			pane.SetParent(this);

			if (this.DockedState == DockedState.Floating)
				pane.SetParentFloating(this);
			else
				pane.SetParentDocked(this);

			this.DirtyTabInfo(Utilities.TabManagerChangeType.Collection, false);
		}

		internal void ItemRemoving(DockablePaneBase pane)
		{
			// Records the pane's current positions before removal, so a later re-dock or re-float
			// can restore them.
			pane.StoreCurrentIndexes();
		}

		internal void ItemRemoved(DockablePaneBase pane)
		{
			// The parent is cleared only if it still points here, so a pane already moved to
			// another group keeps its new parent.
			if (pane.Parent == this)
				pane.SetParent(null);

			// Removing the selected pane clears the selection without choosing a new one.
			// EnsureActiveTabIsSelected does that choice.
			if (this.selectedTabPane == pane)
			{
				pane.IsSelectedTab = false;
				this.selectedTabPane = null;
				this.selectedTabPaneId = Guid.Empty;
			}

			this.DirtyTabInfo(Utilities.TabManagerChangeType.Collection, false);
		}

		internal void EnsureActiveTabIsSelected()
		{
			// Only tab and sliding groups show a single selected child.
			if (this.childPaneStyle != ChildPaneStyle.TabGroup && this.childPaneStyle != ChildPaneStyle.SlidingGroup)
				return;

			DockablePaneBase selected = this.SelectedTabPane;

			// A selection that is still a visible child is kept as it is.
			if (selected != null && this.Panes.Contains(selected) && selected.IsVisible)
				return;

			DockablePaneBase active = null;

			if (this.Manager != null && this.Manager.ActivePane != null)
			{
				// Prefers the child that is the manager's active pane or that contains it at any
				// depth.
				foreach (DockablePaneBase pane in this.Panes)
				{
					if (pane == this.Manager.ActivePane ||
						(pane is DockableGroupPane && ((DockableGroupPane)pane).Contains(this.Manager.ActivePane, true)))
					{
						active = pane;
						break;
					}
				}
			}

			if (active == null)
				active = this.FirstVisiblePane;

			// When every child is hidden, the first child is used only if there is no current
			// selection or it is not a child. An invisible child that is already selected stays
			// selected.
			if (active == null && this.Panes.Count > 0 && (selected == null || !this.Panes.Contains(selected)))
				active = this.Panes[0];

			if (active != null)
				this.SelectedTabPane = active;
		}

		#endregion //Collection notifications

		#region Child queries

		internal bool HasChildControlPane(bool recursive)
		{
			if (this.panes == null)
				return false;

			foreach (DockablePaneBase pane in this.panes)
			{
				// Finding a direct control pane returns true at once, even when recursive is
				// false.
				if (pane is DockableControlPane)
					return true;

				DockableGroupPane group = pane as DockableGroupPane;

				if (recursive && group != null && group.HasChildControlPane(true))
					return true;
			}

			return false;
		}

		private System.Collections.Generic.List<DockableControlPane> GetControlPanes()
		{
			System.Collections.Generic.List<DockableControlPane> list = new System.Collections.Generic.List<DockableControlPane>();

			this.AddControlPanes(list);

			return list;
		}

		/// <summary>
		/// Walks depth first in collection order, so the list follows the order in which the tree
		/// is laid out.
		/// </summary>
		private void AddControlPanes(System.Collections.Generic.List<DockableControlPane> list)
		{
			if (this.panes == null)
				return;

			foreach (DockablePaneBase pane in this.panes)
			{
				if (pane is DockableControlPane)
					list.Add((DockableControlPane)pane);
				else if (pane is DockableGroupPane)
					((DockableGroupPane)pane).AddControlPanes(list);
			}
		}

		private bool HasControlPaneWith(bool docked, bool withParent)
		{
			foreach (DockableControlPane pane in this.GetControlPanes())
			{
				// The matching condition is (parent != null) == withParent. With withParent false,
				// a pane whose chosen parent is null counts as a match.
				DockableGroupPane parent = docked ? pane.ParentDocked : pane.ParentFloating;

				if ((parent != null) == withParent)
					return true;
			}

			return false;
		}

		internal DockablePaneBase GetNextVisiblePane(DockablePaneBase pane)
		{
			// For a pane that is not a child, IndexOf gives -1, so the search starts at 0 and
			// returns the first visible child.
			int index = this.Panes.IndexOf(pane);

			for (int i = index + 1; i < this.Panes.Count; i++)
			{
				if (this.Panes[i].IsVisible)
					return this.Panes[i];
			}

			return null;
		}

		internal DockablePaneBase GetPreviousVisiblePane(DockablePaneBase pane)
		{
			// For a pane that is not a child, index is -1, the loop does not run, and the result
			// is null.
			int index = this.Panes.IndexOf(pane);

			for (int i = index - 1; i >= 0; i--)
			{
				if (this.Panes[i].IsVisible)
					return this.Panes[i];
			}

			return null;
		}

		internal int GetVisibleControlPaneCount()
		{
			int count = 0;

			foreach (DockableControlPane pane in this.GetControlPanes())
			{
				if (pane.IsVisible)
					count++;
			}

			return count;
		}

		internal int GetVisibleIndexOf(DockableControlPane pane)
		{
			// Asks the collection for the pane's position counted among visible panes.
			return this.Panes.GetVisiblePosition(pane);
		}

		#endregion //Child queries

		#region Splitters

		internal void GetSplitterRange(DockablePaneBase paneBefore, DockablePaneBase paneAfter, out int maxDeltaBefore, out int maxDeltaAfter)
		{
			// VerticalSplit measures widths. Every other style measures heights.
			bool vertical = this.childPaneStyle == ChildPaneStyle.VerticalSplit;

			int beforeSize = vertical ? paneBefore.DisplaySize.Width : paneBefore.DisplaySize.Height;
			int afterSize = vertical ? paneAfter.DisplaySize.Width : paneAfter.DisplaySize.Height;
			int beforeMin = vertical ? paneBefore.MinimumSizeResolved.Width : paneBefore.MinimumSizeResolved.Height;
			int afterMin = vertical ? paneAfter.MinimumSizeResolved.Width : paneAfter.MinimumSizeResolved.Height;
			int beforeMax = vertical ? paneBefore.MaximumSizeResolved.Width : paneBefore.MaximumSizeResolved.Height;
			int afterMax = vertical ? paneAfter.MaximumSizeResolved.Width : paneAfter.MaximumSizeResolved.Height;

			// Moving toward the before pane is limited by its room to shrink and by the after
			// pane's room to grow. For example, before=200 with min=50 and after=100 with max=300
			// gives Min(150, 200) = 150. Results are clamped to at least 0, and an unlimited
			// maximum is int.MaxValue, so the subtraction cannot overflow.
			maxDeltaBefore = Math.Max(0, Math.Min(beforeSize - beforeMin, afterMax - afterSize));
			maxDeltaAfter = Math.Max(0, Math.Min(afterSize - afterMin, beforeMax - beforeSize));
		}

		internal void SplitterBarMoved(DockablePaneBase paneBefore, DockablePaneBase paneAfter, Point delta)
		{
			// The delta is applied without clamping. GetSplitterRange gives the allowed bounds.
			Size before = paneBefore.DisplaySize;
			Size after = paneAfter.DisplaySize;

			if (this.childPaneStyle == ChildPaneStyle.VerticalSplit)
			{
				before.Width += delta.X;
				after.Width -= delta.X;
			}
			else
			{
				before.Height += delta.Y;
				after.Height -= delta.Y;
			}

			// DisplaySize and Size are both set, so the new sizes are shown and also persisted.
			paneBefore.DisplaySize = before;
			paneAfter.DisplaySize = after;
			paneBefore.Size = before;
			paneAfter.Size = after;
		}

		internal void SuspendPaneLayout()
		{
			this.paneLayoutSuspendCount++;
		}

		internal void ResumePaneLayout()
		{
			// Guarded so the counter never goes below zero. Any resume that leaves it at zero
			// dirties the element, including one with no matching suspend.
			if (this.paneLayoutSuspendCount > 0)
				this.paneLayoutSuspendCount--;

			if (this.paneLayoutSuspendCount == 0)
				this.DirtyUIElement();
		}

		internal void SyncPaneSize()
		{
			// Copies each persisted Size into DisplaySize, discarding display-only sizes set by
			// splitter moves.
			this.DisplaySize = this.Size;

			if (this.panes == null)
				return;

			foreach (DockablePaneBase pane in this.panes)
				pane.DisplaySize = pane.Size;
		}

		internal void DirtyTabInfo(Utilities.TabManagerChangeType changeType, bool recursive)
		{
			// Does nothing to this group when no tab manager has been created yet.
			if (this.tabInfo != null)
				this.tabInfo.DirtyTabInfo(changeType);

			// With recursive true, child groups are dirtied at every depth. Non-group children are
			// skipped.
			if (!recursive || this.panes == null)
				return;

			foreach (DockablePaneBase pane in this.panes)
			{
				DockableGroupPane group = pane as DockableGroupPane;

				if (group != null)
					group.DirtyTabInfo(changeType, true);
			}
		}

		#endregion //Splitters

		#region ResolveClientAreaAppearance

		internal void ResolveClientAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Left or Right tab locations choose the vertical client-area role. Any other location
			// chooses the horizontal one.
			StyleUtils.Role roleId = this.GroupSettingsResolved.TabLocation == Location.Left ||
				this.GroupSettingsResolved.TabLocation == Location.Right
				? StyleUtils.Role.GroupPaneTabClientAreaVert
				: StyleUtils.Role.GroupPaneTabClientAreaHorz;

			if (this.Manager != null)
			{
				UIRole role = StyleUtils.GetRole(this.Manager, roleId);

				if (role != null)
					role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			}

			// The pane settings are applied after the role resolution, and they are applied even
			// when there is no manager.
			this.SettingsResolved.ResolvePaneAppearance(ref appearance, ref requestedProps, false);
		}

		#endregion //ResolveClientAreaAppearance

		#region ProcessMnemonic

		internal override bool ProcessMnemonic(char charCode)
		{
			// A hidden group passes no mnemonic to its children. The first child in collection
			// order that handles the character ends the search.
			if (this.panes == null || !this.IsVisible)
				return false;

			foreach (DockablePaneBase pane in this.panes)
			{
				if (pane.ProcessMnemonic(charCode))
					return true;
			}

			return false;
		}

		#endregion //ProcessMnemonic

		#endregion Internal Methods
	}
}
