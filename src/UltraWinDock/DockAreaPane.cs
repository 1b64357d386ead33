/*
 * Holds the root pane of a docked or floating area: its docked side, the screen location it floats
 * at, an explicit unfilled size and the docking-area control that hosts it. The constructors check
 * the location, and the serialization constructor reads the same named entries that GetObjectData
 * writes, so a saved area round-trips. The recursive static helpers walk the group tree
 * depth-first, and ShowChildPanes, Close and FirstVisibleControlPane build on them. The container
 * is not serialized, so after deserialization DeserializationCallback rebuilds parent links and
 * Container must be assigned again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Represents the root pane of a docked or floating area.
	/// </summary>
	[Serializable()]
	public class DockAreaPane : DockableGroupPane, ISerializable
	{
		#region Private Members

		/// <summary>
		/// A floating location that was never set.
		/// </summary>
		internal static readonly Point FloatingLocationDefault = new Point(int.MinValue, int.MinValue);

		/// <summary>
		/// Starts at DockedLeft; the public constructors overwrite it, while the serialization
		/// constructor keeps it when the stream has no DockedLocation entry.
		/// </summary>
		private DockedLocation dockedLocation = DockedLocation.DockedLeft;
		/// <summary>
		/// Starts at the int.MinValue sentinel, which ShouldSerializeFloatingLocation compares
		/// against to tell whether a location was ever set.
		/// </summary>
		private Point floatingLocation = FloatingLocationDefault;
		/// <summary>
		/// Size.Empty means no explicit unfilled size; the UnfilledSize getter then falls back to
		/// the pane's current Size.
		/// </summary>
		private Size unfilledSize = Size.Empty;

		/// <summary>
		/// Not written by the formatter, so after deserialization it is null until the Container
		/// setter runs.
		/// </summary>
		[NonSerialized()]
		private WindowDockingArea container;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DockAreaPane"/> class.
		/// </summary>
		/// <param name="location">The location of the dock area.</param>
		public DockAreaPane(DockedLocation location)
		{
			// Rejects undefined values such as (DockedLocation)99 before anything is stored.
			if (!Enum.IsDefined(typeof(DockedLocation), location))
				throw new InvalidEnumArgumentException("location", (int)location, typeof(DockedLocation));

			this.dockedLocation = location;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockAreaPane"/> class for the specified manager.
		/// </summary>
		/// <param name="location">The location of the dock area.</param>
		/// <param name="manager">The owning manager.</param>
		public DockAreaPane(DockedLocation location, UltraDockManager manager) : this(location)
		{
			// The chained constructor validates the location first, so InitControl only runs for a
			// valid area.
			this.InitControl(manager);
		}

		/// <summary>
		/// INTERNAL ONLY
		/// </summary>
		public DockAreaPane(Guid internalId, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) :
			base(internalId, floatingParentId, floatingIndex, dockedParentId, dockedIndex)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockAreaPane"/> class from serialized data.
		/// </summary>
		protected DockAreaPane(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Entries are matched by name; unknown names are ignored and missing ones leave the
			// field initializers in place, e.g. a stream without FloatingLocation keeps the
			// sentinel.
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while (infoEnum.MoveNext())
			{
				SerializationEntry entry = infoEnum.Current;

				switch (entry.Name)
				{
					case "DockedLocation":
						this.dockedLocation = (DockedLocation)Utils.DeserializeProperty(entry, typeof(DockedLocation), this.dockedLocation);
						break;
					case "FloatingLocation":
						this.floatingLocation = (Point)Utils.DeserializeProperty(entry, typeof(Point), this.floatingLocation);
						break;
					case "UnfilledSize":
						this.unfilledSize = (Size)Utils.DeserializeProperty(entry, typeof(Size), this.unfilledSize);
						break;
				}
			}
		}

		#endregion Constructors

		#region Public Properties

		#region DockedLocation

		/// <summary>
		/// Returns the location of the dock area.
		/// </summary>
		[LocalizedDescription("LD_DockAreaPane_P_DockedLocation")]
		[LocalizedCategory("LC_Layout")]
		public DockedLocation DockedLocation
		{
			get { return this.dockedLocation; }
		}

		#endregion //DockedLocation

		#region FloatingLocation

		/// <summary>
		/// Returns or sets the screen location of a floating dock area.
		/// </summary>
		[LocalizedDescription("LD_DockAreaPane_P_FloatingLocation")]
		[LocalizedCategory("LC_Layout")]
		public Point FloatingLocation
		{
			get { return this.floatingLocation; }
			set
			{
				// Skips PropertyChanged when the value is unchanged, so listeners see only real
				// changes.
				if (value == this.floatingLocation)
					return;

				this.floatingLocation = value;
				this.PropertyChanged(PropertyIds.FloatingLocation);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="FloatingLocation"/> has been set.
		/// </summary>
		protected bool ShouldSerializeFloatingLocation()
		{
			// Any point other than the sentinel counts as set, including (0, 0).
			return this.floatingLocation != FloatingLocationDefault;
		}

		#endregion //FloatingLocation

		#endregion Public Properties

		#region Internal Properties

		/// <summary>
		/// The same field backs ContainingControl, so whatever is assigned here is also what the
		/// base class sees as its control.
		/// </summary>
		internal WindowDockingArea Container
		{
			get { return this.container; }
			set { this.container = value; }
		}

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override DockControlBase ContainingControl
		{
			get { return this.container; }
		}

		internal Size UnfilledSize
		{
			// Example: with unfilledSize empty and Size 300x200 this returns 300x200; after
			// setting 200x150 it returns 200x150 whatever Size becomes.
			get { return this.unfilledSize.IsEmpty ? this.Size : this.unfilledSize; }
			set { this.unfilledSize = value; }
		}

		internal void ResetUnfilledSize()
		{
			this.unfilledSize = Size.Empty;
		}

		internal bool IsFillPane
		{
			// False when the pane has no manager yet.
			get { return this.Manager != null && this.Manager.IsFillPane(this); }
		}

		internal bool HasVisibleChildControlPane
		{
			get { return this.GetVisibleControlPaneCount() > 0; }
		}

		internal DockableControlPane FirstVisibleControlPane
		{
			get { return FindFirstVisibleControlPane(this); }
		}

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override UIRole UIRole
		{
			// Null until a manager is attached, since the role is looked up on the manager.
			get { return this.Manager != null ? StyleUtils.GetRole(this.Manager, StyleUtils.Role.DockAreaPane) : null; }
		}

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override UIRole UIRoleContentArea
		{
			get { return this.Manager != null ? StyleUtils.GetRole(this.Manager, StyleUtils.Role.DockAreaPaneContent) : null; }
		}

		#endregion Internal Properties

		#region Methods

		#region Static conversions

		/// <summary>
		/// Only the four docked sides map to a DockStyle; any other value falls through to
		/// DockStyle.None.
		/// </summary>
		internal static DockStyle DockedLocationToDockStyle(DockedLocation location)
		{
			switch (location)
			{
				case DockedLocation.DockedLeft:
					return DockStyle.Left;
				case DockedLocation.DockedRight:
					return DockStyle.Right;
				case DockedLocation.DockedTop:
					return DockStyle.Top;
				case DockedLocation.DockedBottom:
					return DockStyle.Bottom;
				default:
					return DockStyle.None;
			}
		}

		/// <summary>
		/// Left and any side not listed map to DockedLeft through the default branch.
		/// </summary>
		internal static DockedLocation DockedSideToDockedLocation(DockedSide side)
		{
			switch (side)
			{
				case DockedSide.Right:
					return DockedLocation.DockedRight;
				case DockedSide.Top:
					return DockedLocation.DockedTop;
				case DockedSide.Bottom:
					return DockedLocation.DockedBottom;
				default:
					return DockedLocation.DockedLeft;
			}
		}

		#endregion //Static conversions

		#region CanParent / CreateNewPane / InitializeFrom

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override DockablePaneBase CreateNewPane()
		{
			// The new pane carries only the docked location; InitializeFrom copies the rest.
			return new DockAreaPane(this.dockedLocation);
		}

		/// <summary>
		/// Internal only
		/// </summary>
		protected internal override void InitializeFrom(DockablePaneBase source, PropertyCategories categories)
		{
			base.InitializeFrom(source, categories);

			DockAreaPane dockArea = source as DockAreaPane;

			// Base properties are copied either way; the area's own fields are copied only from
			// another DockAreaPane and only when the General category is requested.
			if (dockArea == null || (categories & PropertyCategories.General) == 0)
				return;

			this.floatingLocation = dockArea.floatingLocation;
			this.unfilledSize = dockArea.unfilledSize;
		}

		#endregion //CanParent / CreateNewPane / InitializeFrom

		#region Show / Close

		internal void ShowChildPanes(bool pinUnpinnedPanes)
		{
			// The area is reopened along with every control pane in its subtree; with
			// pinUnpinnedPanes each unpinned one is also pinned.
			this.Closed = false;

			foreach (DockableControlPane pane in GetControlPaneList(this))
			{
				pane.Closed = false;

				if (pinUnpinnedPanes && !pane.Pinned)
					pane.Pinned = true;
			}
		}

		/// <summary>
		/// With closeChildPanes false only the area closes and its control panes keep their Closed
		/// state.
		/// </summary>
		internal void Close(bool closeChildPanes)
		{
			if (closeChildPanes)
			{
				foreach (DockableControlPane pane in GetControlPaneList(this))
					pane.Closed = true;
			}

			this.Closed = true;
		}

		/// <summary>
		/// Internal only
		/// </summary>
		public override void Pin()
		{
			base.Pin();
		}

		/// <summary>
		/// Internal only
		/// </summary>
		public override void Unpin()
		{
			base.Unpin();
		}

		#endregion //Show / Close

		#region Layout

		internal void ResumeLayout()
		{
			// Pane layout resumes first; the container then lays out, or nothing more happens when
			// no container is attached yet.
			this.ResumePaneLayout();

			if (this.container != null)
				this.container.PerformLayout();
		}

		internal void VerifyTabInfoCollection()
		{
			this.DirtyTabInfo(Utilities.TabManagerChangeType.Collection, true);
		}

		internal void DeserializationCallback(object sender)
		{
			// The Panes collection's own callback runs only when it has items, then parent links
			// are restored through the whole tree.
			if (this.Panes.Count > 0)
				((IDeserializationCallback)this.Panes).OnDeserialization(sender);

			RestoreChildParents(this);
		}

		private static void RestoreChildParents(DockableGroupPane group)
		{
			foreach (DockablePaneBase pane in group.Panes)
			{
				// Each child gets its group as parent, plus a floating or docked parent chosen by
				// the group's DockedState; nested groups are handled the same way, depth-first.
				pane.SetParent(group);

				if (group.DockedState == DockedState.Floating)
					pane.SetParentFloating(group);
				else
					pane.SetParentDocked(group);

				DockableGroupPane childGroup = pane as DockableGroupPane;

				if (childGroup != null)
				{
					if (childGroup.Panes.Count > 0)
						((IDeserializationCallback)childGroup.Panes).OnDeserialization(null);

					RestoreChildParents(childGroup);
				}
			}
		}

		private static DockableControlPane FindFirstVisibleControlPane(DockableGroupPane group)
		{
			foreach (DockablePaneBase pane in group.Panes)
			{
				// Invisible panes are skipped along with their whole subtree, so the result is the
				// first visible control pane in depth-first order, or null if none.
				if (!pane.IsVisible)
					continue;

				if (pane is DockableControlPane)
					return (DockableControlPane)pane;

				DockableGroupPane childGroup = pane as DockableGroupPane;

				if (childGroup != null)
				{
					DockableControlPane found = FindFirstVisibleControlPane(childGroup);

					if (found != null)
						return found;
				}
			}

			return null;
		}

		private static System.Collections.Generic.List<DockableControlPane> GetControlPaneList(DockableGroupPane group)
		{
			System.Collections.Generic.List<DockableControlPane> list = new System.Collections.Generic.List<DockableControlPane>();
			AddControlPaneList(group, list);
			return list;
		}

		/// <summary>
		/// Groups themselves are not added, only their control-pane descendants, in tree order.
		/// </summary>
		private static void AddControlPaneList(DockableGroupPane group, System.Collections.Generic.List<DockableControlPane> list)
		{
			foreach (DockablePaneBase pane in group.Panes)
			{
				if (pane is DockableControlPane)
					list.Add((DockableControlPane)pane);
				else if (pane is DockableGroupPane)
					AddControlPaneList((DockableGroupPane)pane, list);
			}
		}

		#endregion //Layout

		#region GetObjectData

		/// <summary>
		/// Writes the non-default properties of the dock area.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// DockedLocation is always written; FloatingLocation and UnfilledSize only when not at
			// their defaults, matching the names the serialization constructor reads.
			base.GetObjectData(info, context);

			Utils.SerializeProperty(info, "DockedLocation", this.dockedLocation);

			if (this.ShouldSerializeFloatingLocation())
				Utils.SerializeProperty(info, "FloatingLocation", this.floatingLocation);

			if (!this.unfilledSize.IsEmpty)
				Utils.SerializeProperty(info, "UnfilledSize", this.unfilledSize);
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Forwards to the virtual override so that any subclass override also runs for
			// formatter calls.
			this.GetObjectData(info, context);
		}

		#endregion //GetObjectData

		#endregion Methods
	}
}
