/*
 * Holds the navigator's settings: whether it is enabled, its style, where item descriptions go,
 * and five appearances, each kept in an AppearanceHolder created on first use. Each setter that
 * changes a value calls NotifyPropChange with its property id, and changes made inside a holder
 * come back through OnSubObjectPropChanged under that appearance's id. InitControl hands in the
 * dock manager. The appearance getters use it to attach their holders to the manager's Appearances
 * collection, and the resolved style reads it. Binary serialization writes only values that differ
 * from the defaults, keyed by name, and the serialization constructor reads them back by the same
 * names in any order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Settings of the navigator shown with Ctrl+Tab.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NavigatorSettings : SubObjectBase, ISerializable
	{
		#region Private Members

		/// <summary>
		/// Defaults for the three plain values; the ShouldSerialize methods compare against them
		/// and the Reset methods restore them.
		/// </summary>
		private const bool DEFAULT_Enabled = true;
		private const NavigatorStyle DEFAULT_NavigatorStyle = NavigatorStyle.Default;
		private const NavigatorItemDescriptionLocation DEFAULT_ItemDescriptionLocation = NavigatorItemDescriptionLocation.Default;

		private bool enabled = DEFAULT_Enabled;
		private NavigatorStyle navigatorStyle = DEFAULT_NavigatorStyle;
		private NavigatorItemDescriptionLocation itemDescriptionLocation = DEFAULT_ItemDescriptionLocation;
		/// <summary>
		/// Each holder stays null until its appearance is read or set, so an unused appearance adds
		/// no object and is not serialized.
		/// </summary>
		private AppearanceHolder appearanceHolder;
		/// <summary>
		/// Merged by NavigatorForm into the item description area's resolved appearance.
		/// </summary>
		private AppearanceHolder itemDescriptionAreaAppearanceHolder;
		private AppearanceHolder listHeaderAppearanceHolder;
		private AppearanceHolder footerAreaAppearanceHolder;
		private AppearanceHolder headerAreaAppearanceHolder;

		[NonSerialized()]
		private UltraDockManager manager;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="NavigatorSettings"/> class.
		/// </summary>
		public NavigatorSettings()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NavigatorSettings"/> class from serialized data.
		/// </summary>
		protected NavigatorSettings(SerializationInfo info, StreamingContext context)
		{
			// Entries are matched by name, so their order does not matter. Unknown names are
			// skipped, and missing ones leave the fields at their initializer defaults.
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while (infoEnum.MoveNext())
			{
				SerializationEntry entry = infoEnum.Current;

				switch (entry.Name)
				{
					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.enabled);
						break;
					case "NavigatorStyle":
						this.navigatorStyle = (NavigatorStyle)Utils.DeserializeProperty(entry, typeof(NavigatorStyle), this.navigatorStyle);
						break;
					case "ItemDescriptionLocation":
						this.itemDescriptionLocation = (NavigatorItemDescriptionLocation)Utils.DeserializeProperty(entry, typeof(NavigatorItemDescriptionLocation), this.itemDescriptionLocation);
						break;
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "ItemDescriptionAreaAppearance":
						this.itemDescriptionAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "ListHeaderAppearance":
						this.listHeaderAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "FooterAreaAppearance":
						this.footerAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "HeaderAreaAppearance":
						this.headerAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "Tag":
						// A Tag entry exists only if GetObjectData found the Tag's type
						// serializable when writing.
						this.Tag = Utils.DeserializeProperty(entry, typeof(object), null);
						break;
				}
			}
		}

		#endregion Constructors

		#region Enabled

		/// <summary>
		/// Returns or sets whether the navigator can be shown.
		/// </summary>
		[LocalizedDescription("LD_NavigatorSettings_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				// An unchanged value returns early, so listeners hear only about real changes.
				if (value == this.enabled)
					return;

				this.enabled = value;
				this.NotifyPropChange(PropertyIds.Enabled);
			}
		}

		/// <summary>
		/// Returns true if <see cref="Enabled"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeEnabled()
		{
			// Designer serialization finds ShouldSerialize and Reset methods by their names; here
			// only false, the non-default value, gets written.
			return this.enabled != DEFAULT_Enabled;
		}

		/// <summary>
		/// Resets <see cref="Enabled"/> to its default value.
		/// </summary>
		public void ResetEnabled()
		{
			// Goes through the setter, so a notification follows only if the value actually
			// changed.
			this.Enabled = DEFAULT_Enabled;
		}

		#endregion //Enabled

		#region NavigatorStyle

		/// <summary>
		/// Returns or sets the style of the navigator.
		/// </summary>
		[LocalizedDescription("LD_NavigatorSettings_P_NavigatorStyle")]
		[LocalizedCategory("LC_Behavior")]
		public NavigatorStyle NavigatorStyle
		{
			get { return this.navigatorStyle; }
			set
			{
				if (value == this.navigatorStyle)
					return;

				this.navigatorStyle = value;
				// Listeners get the NavigatorStyle id, and NavigatorStyleResolved later turns
				// Default into a concrete style.
				this.NotifyPropChange(PropertyIds.NavigatorStyle);
			}
		}

		/// <summary>
		/// Returns true if <see cref="NavigatorStyle"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeNavigatorStyle()
		{
			// The stored value is compared, not the resolved one, so Default is never written even
			// when the manager makes it resolve to a specific style.
			return this.navigatorStyle != DEFAULT_NavigatorStyle;
		}

		/// <summary>
		/// Resets <see cref="NavigatorStyle"/> to its default value.
		/// </summary>
		public void ResetNavigatorStyle()
		{
			this.NavigatorStyle = DEFAULT_NavigatorStyle;
		}

		#endregion //NavigatorStyle

		#region ItemDescriptionLocation

		/// <summary>
		/// Returns or sets where the item description is shown.
		/// </summary>
		[LocalizedDescription("LD_NavigatorSettings_P_ItemDescriptionLocation")]
		[LocalizedCategory("LC_Behavior")]
		public NavigatorItemDescriptionLocation ItemDescriptionLocation
		{
			get { return this.itemDescriptionLocation; }
			set
			{
				if (value == this.itemDescriptionLocation)
					return;

				this.itemDescriptionLocation = value;
				this.NotifyPropChange(PropertyIds.ItemDescriptionLocation);
			}
		}

		/// <summary>
		/// Returns true if <see cref="ItemDescriptionLocation"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeItemDescriptionLocation()
		{
			// A location of Default is not written even though it resolves to Bottom.
			return this.itemDescriptionLocation != DEFAULT_ItemDescriptionLocation;
		}

		/// <summary>
		/// Resets <see cref="ItemDescriptionLocation"/> to its default value.
		/// </summary>
		public void ResetItemDescriptionLocation()
		{
			this.ItemDescriptionLocation = DEFAULT_ItemDescriptionLocation;
		}

		#endregion //ItemDescriptionLocation

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance used for the Appearance.
		/// </summary>
		[LocalizedDescription("LD_NavigatorSettings_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				// The first read creates the holder and subscribes to it, so later edits inside
				// the appearance reach OnSubObjectPropChanged.
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Each read reattaches the holder to the manager's Appearances collection once a
				// manager is known; before InitControl nothing is attached.
				if (this.manager != null)
					this.appearanceHolder.Collection = this.manager.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// HasAppearance is checked first, so a holder with no appearance yet takes any new
				// value, null included, and notifies.
				if (this.appearanceHolder != null && this.appearanceHolder.HasAppearance && value == this.appearanceHolder.Appearance)
					return;

				// A set before any read also creates and subscribes the holder, just as the getter
				// does.
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearanceHolder.Appearance = value;
				this.NotifyPropChange(PropertyIds.Appearance);
			}
		}

		/// <summary>
		/// Returns true if an appearance has been created for the Appearance.
		/// </summary>
		[Browsable(false)]
		public bool HasAppearance
		{
			// Checks without creating a holder, which reading Appearance would do.
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the Appearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			// HasAppearance guards against a null holder; the holder then decides whether its
			// appearance has anything to write.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance.
		/// </summary>
		public void ResetAppearance()
		{
			// With no holder there is nothing to reset, and none is created.
			if (this.appearanceHolder != null)
				this.appearanceHolder.Reset();
		}

		#endregion //Appearance

		#region ItemDescriptionAreaAppearance

		/// <summary>
		/// Returns or sets the appearance used for the ItemDescriptionAreaAppearance.
		/// </summary>
		[LocalizedDescription("LD_NavigatorSettings_P_ItemDescriptionAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ItemDescriptionAreaAppearance
		{
			get
			{
				// Same lazy creation and subscription as Appearance, so the first read of this
				// property creates the holder.
				if (this.itemDescriptionAreaAppearanceHolder == null)
				{
					this.itemDescriptionAreaAppearanceHolder = new AppearanceHolder();
					this.itemDescriptionAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Reattached on every read, so the holder follows whichever manager InitControl
				// passed last.
				if (this.manager != null)
					this.itemDescriptionAreaAppearanceHolder.Collection = this.manager.Appearances;

				return this.itemDescriptionAreaAppearanceHolder.Appearance;
			}
			set
			{
				// Setting the appearance already held is a no-op with no notification.
				if (this.itemDescriptionAreaAppearanceHolder != null && this.itemDescriptionAreaAppearanceHolder.HasAppearance && value == this.itemDescriptionAreaAppearanceHolder.Appearance)
					return;

				if (this.itemDescriptionAreaAppearanceHolder == null)
				{
					this.itemDescriptionAreaAppearanceHolder = new AppearanceHolder();
					this.itemDescriptionAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.itemDescriptionAreaAppearanceHolder.Appearance = value;
				this.NotifyPropChange(PropertyIds.ItemDescriptionAreaAppearance);
			}
		}

		/// <summary>
		/// Returns true if an appearance has been created for the ItemDescriptionAreaAppearance.
		/// </summary>
		[Browsable(false)]
		public bool HasItemDescriptionAreaAppearance
		{
			// NavigatorForm tests this before merging the appearance, so resolving colors never
			// creates a holder.
			get { return this.itemDescriptionAreaAppearanceHolder != null && this.itemDescriptionAreaAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the ItemDescriptionAreaAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeItemDescriptionAreaAppearance()
		{
			// Both conditions must hold: an appearance exists, and the holder reports something
			// worth writing.
			return this.HasItemDescriptionAreaAppearance && this.itemDescriptionAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ItemDescriptionAreaAppearance.
		/// </summary>
		public void ResetItemDescriptionAreaAppearance()
		{
			// Resetting leaves the holder in place, still subscribed, so its appearance can be set
			// again without another subscription.
			if (this.itemDescriptionAreaAppearanceHolder != null)
				this.itemDescriptionAreaAppearanceHolder.Reset();
		}

		#endregion //ItemDescriptionAreaAppearance

		#region ListHeaderAppearance

		/// <summary>
		/// Returns or sets the appearance used for the ListHeaderAppearance.
		/// </summary>
		[LocalizedDescription("LD_NavigatorSettings_P_ListHeaderAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ListHeaderAppearance
		{
			get
			{
				// Created and subscribed on first read, like the other holders.
				if (this.listHeaderAppearanceHolder == null)
				{
					this.listHeaderAppearanceHolder = new AppearanceHolder();
					this.listHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.manager != null)
					this.listHeaderAppearanceHolder.Collection = this.manager.Appearances;

				return this.listHeaderAppearanceHolder.Appearance;
			}
			set
			{
				// Same early return as the other appearance setters: an equal appearance already
				// held raises nothing.
				if (this.listHeaderAppearanceHolder != null && this.listHeaderAppearanceHolder.HasAppearance && value == this.listHeaderAppearanceHolder.Appearance)
					return;

				if (this.listHeaderAppearanceHolder == null)
				{
					this.listHeaderAppearanceHolder = new AppearanceHolder();
					this.listHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.listHeaderAppearanceHolder.Appearance = value;
				// Reported under the ListHeaderAppearance id; edits made later inside the
				// appearance arrive under the same id through OnSubObjectPropChanged.
				this.NotifyPropChange(PropertyIds.ListHeaderAppearance);
			}
		}

		/// <summary>
		/// Returns true if an appearance has been created for the ListHeaderAppearance.
		/// </summary>
		[Browsable(false)]
		public bool HasListHeaderAppearance
		{
			// False both when the holder is missing and when it exists without an appearance.
			get { return this.listHeaderAppearanceHolder != null && this.listHeaderAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the ListHeaderAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeListHeaderAppearance()
		{
			return this.HasListHeaderAppearance && this.listHeaderAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ListHeaderAppearance.
		/// </summary>
		public void ResetListHeaderAppearance()
		{
			if (this.listHeaderAppearanceHolder != null)
				this.listHeaderAppearanceHolder.Reset();
		}

		#endregion //ListHeaderAppearance

		#region FooterAreaAppearance

		/// <summary>
		/// Returns or sets the appearance used for the FooterAreaAppearance.
		/// </summary>
		[LocalizedDescription("LD_NavigatorSettings_P_FooterAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase FooterAreaAppearance
		{
			get
			{
				// Same lazy pattern; the holder subscribes once, when it is created here or in the
				// setter.
				if (this.footerAreaAppearanceHolder == null)
				{
					this.footerAreaAppearanceHolder = new AppearanceHolder();
					this.footerAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Until InitControl runs, the holder is returned without the manager's Appearances
				// collection.
				if (this.manager != null)
					this.footerAreaAppearanceHolder.Collection = this.manager.Appearances;

				return this.footerAreaAppearanceHolder.Appearance;
			}
			set
			{
				if (this.footerAreaAppearanceHolder != null && this.footerAreaAppearanceHolder.HasAppearance && value == this.footerAreaAppearanceHolder.Appearance)
					return;

				if (this.footerAreaAppearanceHolder == null)
				{
					this.footerAreaAppearanceHolder = new AppearanceHolder();
					this.footerAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Assigning through the holder keeps the existing subscription; only the property
				// id below differs from the other appearances.
				this.footerAreaAppearanceHolder.Appearance = value;
				this.NotifyPropChange(PropertyIds.FooterAreaAppearance);
			}
		}

		/// <summary>
		/// Returns true if an appearance has been created for the FooterAreaAppearance.
		/// </summary>
		[Browsable(false)]
		public bool HasFooterAreaAppearance
		{
			get { return this.footerAreaAppearanceHolder != null && this.footerAreaAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the FooterAreaAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeFooterAreaAppearance()
		{
			// Decides both designer serialization and whether GetObjectData writes the
			// FooterAreaAppearance entry.
			return this.HasFooterAreaAppearance && this.footerAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the FooterAreaAppearance.
		/// </summary>
		public void ResetFooterAreaAppearance()
		{
			if (this.footerAreaAppearanceHolder != null)
				this.footerAreaAppearanceHolder.Reset();
		}

		#endregion //FooterAreaAppearance

		#region HeaderAreaAppearance

		/// <summary>
		/// Returns or sets the appearance used for the HeaderAreaAppearance.
		/// </summary>
		[LocalizedDescription("LD_NavigatorSettings_P_HeaderAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase HeaderAreaAppearance
		{
			get
			{
				// Last of the five appearance holders, created and subscribed on first read like
				// the others.
				if (this.headerAreaAppearanceHolder == null)
				{
					this.headerAreaAppearanceHolder = new AppearanceHolder();
					this.headerAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The manager's Appearances collection is attached only once a manager is known.
				if (this.manager != null)
					this.headerAreaAppearanceHolder.Collection = this.manager.Appearances;

				return this.headerAreaAppearanceHolder.Appearance;
			}
			set
			{
				if (this.headerAreaAppearanceHolder != null && this.headerAreaAppearanceHolder.HasAppearance && value == this.headerAreaAppearanceHolder.Appearance)
					return;

				if (this.headerAreaAppearanceHolder == null)
				{
					this.headerAreaAppearanceHolder = new AppearanceHolder();
					this.headerAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.headerAreaAppearanceHolder.Appearance = value;
				// Notified under HeaderAreaAppearance, the id OnSubObjectPropChanged also uses for
				// this holder's inner changes.
				this.NotifyPropChange(PropertyIds.HeaderAreaAppearance);
			}
		}

		/// <summary>
		/// Returns true if an appearance has been created for the HeaderAreaAppearance.
		/// </summary>
		[Browsable(false)]
		public bool HasHeaderAreaAppearance
		{
			// Checks for an appearance without creating a holder.
			get { return this.headerAreaAppearanceHolder != null && this.headerAreaAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the HeaderAreaAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeHeaderAreaAppearance()
		{
			return this.HasHeaderAreaAppearance && this.headerAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the HeaderAreaAppearance.
		/// </summary>
		public void ResetHeaderAreaAppearance()
		{
			// Like the other appearance resets, this does nothing when the holder was never
			// created.
			if (this.headerAreaAppearanceHolder != null)
				this.headerAreaAppearanceHolder.Reset();
		}

		#endregion //HeaderAreaAppearance

		#region Resolved

		internal NavigatorStyle NavigatorStyleResolved
		{
			get
			{
				// An explicit style always wins.
				if (this.navigatorStyle != NavigatorStyle.Default)
					return this.navigatorStyle;

				// Default follows the manager. When its WindowStyleResolved is the
				// VisualStudio2008 value, the NavigatorStyle of that name is returned; any other
				// window style, or no manager yet, gives VisualStudio2005.
				if (this.manager != null && this.manager.WindowStyleResolved == WindowStyle.VisualStudio2008)
					return NavigatorStyle.VisualStudio2008;

				return NavigatorStyle.VisualStudio2005;
			}
		}

		internal bool IsVisualStudio2008StyleDialog
		{
			// Tests the resolved style rather than the stored one, so Default can also count as
			// true.
			get { return this.NavigatorStyleResolved == NavigatorStyle.VisualStudio2008; }
		}

		internal NavigatorItemDescriptionLocation ItemDescriptionLocationResolved
		{
			get
			{
				if (this.itemDescriptionLocation != NavigatorItemDescriptionLocation.Default)
					return this.itemDescriptionLocation;

				// Default resolves to Bottom with no other input.
				return NavigatorItemDescriptionLocation.Bottom;
			}
		}

		#endregion //Resolved

		#region ShouldSerialize / Reset

		/// <summary>
		/// Returns true if any property is set to a non-default value.
		/// </summary>
		public bool ShouldSerialize()
		{
			// Stops at the first non-default value, and a non-null Tag alone is enough.
			return this.ShouldSerializeEnabled() ||
				this.ShouldSerializeNavigatorStyle() ||
				this.ShouldSerializeItemDescriptionLocation() ||
				this.ShouldSerializeAppearance() ||
				this.ShouldSerializeItemDescriptionAreaAppearance() ||
				this.ShouldSerializeListHeaderAppearance() ||
				this.ShouldSerializeFooterAreaAppearance() ||
				this.ShouldSerializeHeaderAreaAppearance() ||
				this.Tag != null;
		}

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public void Reset()
		{
			// Each reset goes through its setter or holder, and one NavigatorSettings notification
			// then covers the whole reset.
			this.ResetEnabled();
			this.ResetNavigatorStyle();
			this.ResetItemDescriptionLocation();
			this.ResetAppearance();
			this.ResetItemDescriptionAreaAppearance();
			this.ResetListHeaderAppearance();
			this.ResetFooterAreaAppearance();
			this.ResetHeaderAreaAppearance();
			this.NotifyPropChange(PropertyIds.NavigatorSettings);
		}

		#endregion //ShouldSerialize / Reset

		#region InitializeFrom / InitControl

		internal void InitializeFrom(NavigatorSettings source)
		{
			// A null source leaves everything unchanged.
			if (source == null)
				return;

			// The three plain values go straight to the fields, so no notification is raised for
			// them.
			this.enabled = source.enabled;
			this.navigatorStyle = source.navigatorStyle;
			this.itemDescriptionLocation = source.itemDescriptionLocation;
			// Appearances are cloned so the two settings objects do not share appearance objects,
			// and any appearance the source lacks keeps this object's own. Setting through the
			// properties creates and subscribes the holders and notifies.
			if (source.HasAppearance)
				this.Appearance = (AppearanceBase)source.Appearance.Clone();
			if (source.HasItemDescriptionAreaAppearance)
				this.ItemDescriptionAreaAppearance = (AppearanceBase)source.ItemDescriptionAreaAppearance.Clone();
			if (source.HasListHeaderAppearance)
				this.ListHeaderAppearance = (AppearanceBase)source.ListHeaderAppearance.Clone();
			if (source.HasFooterAreaAppearance)
				this.FooterAreaAppearance = (AppearanceBase)source.FooterAreaAppearance.Clone();
			if (source.HasHeaderAreaAppearance)
				this.HeaderAreaAppearance = (AppearanceBase)source.HeaderAreaAppearance.Clone();
			// Tag is copied by reference.
			this.Tag = source.Tag;
		}

		internal void InitControl(UltraDockManager manager)
		{
			// Only stored here; the appearance getters and NavigatorStyleResolved read it later.
			this.manager = manager;
		}

		#endregion //InitializeFrom / InitControl

		#region OnSubObjectPropChanged

		/// <summary>
		/// Passes on the changes of the appearances.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// The null check keeps a change whose Source is null from matching a holder that was
			// never created.
			if (this.appearanceHolder != null && propChange.Source == this.appearanceHolder)
			{
				// The holder's change is passed on wrapped under the appearance's id, so listeners
				// learn which appearance changed.
				this.NotifyPropChange(PropertyIds.Appearance, propChange);
				return;
			}

			if (this.itemDescriptionAreaAppearanceHolder != null && propChange.Source == this.itemDescriptionAreaAppearanceHolder)
			{
				this.NotifyPropChange(PropertyIds.ItemDescriptionAreaAppearance, propChange);
				return;
			}

			if (this.listHeaderAppearanceHolder != null && propChange.Source == this.listHeaderAppearanceHolder)
			{
				this.NotifyPropChange(PropertyIds.ListHeaderAppearance, propChange);
				return;
			}

			if (this.footerAreaAppearanceHolder != null && propChange.Source == this.footerAreaAppearanceHolder)
			{
				this.NotifyPropChange(PropertyIds.FooterAreaAppearance, propChange);
				return;
			}

			if (this.headerAreaAppearanceHolder != null && propChange.Source == this.headerAreaAppearanceHolder)
			{
				this.NotifyPropChange(PropertyIds.HeaderAreaAppearance, propChange);
				return;
			}

			// Changes from any other source go to the base class.
			base.OnSubObjectPropChanged(propChange);
		}

		#endregion //OnSubObjectPropChanged

		#region ISerializable Members

		/// <summary>
		/// Writes the non-default properties.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Uses the names the serialization constructor reads and the same ShouldSerialize
			// tests as designer serialization, so default values are not written.
			if (this.ShouldSerializeEnabled())
				Utils.SerializeProperty(info, "Enabled", this.enabled);

			if (this.ShouldSerializeNavigatorStyle())
				Utils.SerializeProperty(info, "NavigatorStyle", this.navigatorStyle);

			if (this.ShouldSerializeItemDescriptionLocation())
				Utils.SerializeProperty(info, "ItemDescriptionLocation", this.itemDescriptionLocation);

			if (this.ShouldSerializeAppearance())
				Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);

			if (this.ShouldSerializeItemDescriptionAreaAppearance())
				Utils.SerializeProperty(info, "ItemDescriptionAreaAppearance", this.itemDescriptionAreaAppearanceHolder);

			if (this.ShouldSerializeListHeaderAppearance())
				Utils.SerializeProperty(info, "ListHeaderAppearance", this.listHeaderAppearanceHolder);

			if (this.ShouldSerializeFooterAreaAppearance())
				Utils.SerializeProperty(info, "FooterAreaAppearance", this.footerAreaAppearanceHolder);

			if (this.ShouldSerializeHeaderAreaAppearance())
				Utils.SerializeProperty(info, "HeaderAreaAppearance", this.headerAreaAppearanceHolder);

			// Tag is written only when its runtime type is marked serializable; otherwise it is
			// left out.
			if (this.Tag != null && this.Tag.GetType().IsSerializable)
				Utils.SerializeProperty(info, "Tag", this.Tag);
		}

		#endregion ISerializable Members
	}
}
