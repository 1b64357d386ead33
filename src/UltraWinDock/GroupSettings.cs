using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Settings of a group pane; values left at Default come from the manager's DefaultGroupSettings.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GroupSettings : SubObjectBase, ISerializable
	{
		#region Private Members

		private const Location DEFAULT_CaptionLocation = Location.Default;
		private const CloseButtonBehavior DEFAULT_CloseButtonBehavior = CloseButtonBehavior.Default;
		private const CloseButtonLocation DEFAULT_CloseButtonLocation = CloseButtonLocation.Default;
		private const PinButtonBehavior DEFAULT_PinButtonBehavior = PinButtonBehavior.Default;
		private const UIElementButtonStyle DEFAULT_SlidingGroupButtonStyle = UIElementButtonStyle.Default;
		private const DefaultableOrientation DEFAULT_SlidingGroupOrientation = DefaultableOrientation.Default;
		private const Location DEFAULT_TabLocation = Location.Default;
		private const TabSizing DEFAULT_TabSizing = TabSizing.Default;
		private const TabStyle DEFAULT_TabStyle = TabStyle.Default;

		private Location captionLocation = DEFAULT_CaptionLocation;
		private CloseButtonBehavior closeButtonBehavior = DEFAULT_CloseButtonBehavior;
		private CloseButtonLocation closeButtonLocation = DEFAULT_CloseButtonLocation;
		private PinButtonBehavior pinButtonBehavior = DEFAULT_PinButtonBehavior;
		private UIElementButtonStyle slidingGroupButtonStyle = DEFAULT_SlidingGroupButtonStyle;
		private DefaultableOrientation slidingGroupOrientation = DEFAULT_SlidingGroupOrientation;
		private Location tabLocation = DEFAULT_TabLocation;
		private TabSizing tabSizing = DEFAULT_TabSizing;
		private TabStyle tabStyle = DEFAULT_TabStyle;
		private AppearanceHolder tabAreaAppearanceHolder;

		[NonSerialized()]
		private UltraDockManager manager;

		[NonSerialized()]
		private bool forceSerialization;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GroupSettings"/> class.
		/// </summary>
		public GroupSettings()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GroupSettings"/> class from serialized data.
		/// </summary>
		protected GroupSettings(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while (infoEnum.MoveNext())
			{
				SerializationEntry entry = infoEnum.Current;

				switch (entry.Name)
				{
					case "CaptionLocation":
						this.captionLocation = (Location)Utils.DeserializeProperty(entry, typeof(Location), this.captionLocation);
						break;
					case "CloseButtonBehavior":
						this.closeButtonBehavior = (CloseButtonBehavior)Utils.DeserializeProperty(entry, typeof(CloseButtonBehavior), this.closeButtonBehavior);
						break;
					case "CloseButtonLocation":
						this.closeButtonLocation = (CloseButtonLocation)Utils.DeserializeProperty(entry, typeof(CloseButtonLocation), this.closeButtonLocation);
						break;
					case "PinButtonBehavior":
						this.pinButtonBehavior = (PinButtonBehavior)Utils.DeserializeProperty(entry, typeof(PinButtonBehavior), this.pinButtonBehavior);
						break;
					case "SlidingGroupButtonStyle":
						this.slidingGroupButtonStyle = (UIElementButtonStyle)Utils.DeserializeProperty(entry, typeof(UIElementButtonStyle), this.slidingGroupButtonStyle);
						break;
					case "SlidingGroupOrientation":
						this.slidingGroupOrientation = (DefaultableOrientation)Utils.DeserializeProperty(entry, typeof(DefaultableOrientation), this.slidingGroupOrientation);
						break;
					case "TabLocation":
						this.tabLocation = (Location)Utils.DeserializeProperty(entry, typeof(Location), this.tabLocation);
						break;
					case "TabSizing":
						this.tabSizing = (TabSizing)Utils.DeserializeProperty(entry, typeof(TabSizing), this.tabSizing);
						break;
					case "TabStyle":
						this.tabStyle = (TabStyle)Utils.DeserializeProperty(entry, typeof(TabStyle), this.tabStyle);
						break;
					case "TabAreaAppearance":
						this.tabAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "Tag":
						this.Tag = Utils.DeserializeProperty(entry, typeof(object), null);
						break;
				}
			}
		}

		#endregion Constructors

		#region CaptionLocation

		/// <summary>
		/// Returns or sets where the caption of the group is shown.
		/// </summary>
		[LocalizedDescription("LD_GroupSettings_P_CaptionLocation")]
		[LocalizedCategory("LC_Behavior")]
		public Location CaptionLocation
		{
			get { return this.captionLocation; }
			set
			{
				if (value == this.captionLocation)
					return;

				this.captionLocation = value;
				this.NotifyPropChange(PropertyIds.CaptionLocation);
			}
		}

		/// <summary>
		/// Returns true if <see cref="CaptionLocation"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeCaptionLocation()
		{
			return this.captionLocation != DEFAULT_CaptionLocation;
		}

		/// <summary>
		/// Resets <see cref="CaptionLocation"/> to its default value.
		/// </summary>
		public void ResetCaptionLocation()
		{
			this.CaptionLocation = DEFAULT_CaptionLocation;
		}

		#endregion //CaptionLocation

		#region CloseButtonBehavior

		/// <summary>
		/// Returns or sets what the close button closes.
		/// </summary>
		[LocalizedDescription("LD_GroupSettings_P_CloseButtonBehavior")]
		[LocalizedCategory("LC_Behavior")]
		public CloseButtonBehavior CloseButtonBehavior
		{
			get { return this.closeButtonBehavior; }
			set
			{
				if (value == this.closeButtonBehavior)
					return;

				this.closeButtonBehavior = value;
				this.NotifyPropChange(PropertyIds.CloseButtonBehavior);
			}
		}

		/// <summary>
		/// Returns true if <see cref="CloseButtonBehavior"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeCloseButtonBehavior()
		{
			return this.closeButtonBehavior != DEFAULT_CloseButtonBehavior;
		}

		/// <summary>
		/// Resets <see cref="CloseButtonBehavior"/> to its default value.
		/// </summary>
		public void ResetCloseButtonBehavior()
		{
			this.CloseButtonBehavior = DEFAULT_CloseButtonBehavior;
		}

		#endregion //CloseButtonBehavior

		#region CloseButtonLocation

		/// <summary>
		/// Returns or sets where the close buttons are shown.
		/// </summary>
		[LocalizedDescription("LD_GroupSettings_P_CloseButtonLocation")]
		[LocalizedCategory("LC_Behavior")]
		public CloseButtonLocation CloseButtonLocation
		{
			get { return this.closeButtonLocation; }
			set
			{
				if (value == this.closeButtonLocation)
					return;

				this.closeButtonLocation = value;
				this.NotifyPropChange(PropertyIds.CloseButtonLocation);
			}
		}

		/// <summary>
		/// Returns true if <see cref="CloseButtonLocation"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeCloseButtonLocation()
		{
			return this.closeButtonLocation != DEFAULT_CloseButtonLocation;
		}

		/// <summary>
		/// Resets <see cref="CloseButtonLocation"/> to its default value.
		/// </summary>
		public void ResetCloseButtonLocation()
		{
			this.CloseButtonLocation = DEFAULT_CloseButtonLocation;
		}

		#endregion //CloseButtonLocation

		#region PinButtonBehavior

		/// <summary>
		/// Returns or sets what the pin button pins.
		/// </summary>
		[LocalizedDescription("LD_GroupSettings_P_PinButtonBehavior")]
		[LocalizedCategory("LC_Behavior")]
		public PinButtonBehavior PinButtonBehavior
		{
			get { return this.pinButtonBehavior; }
			set
			{
				if (value == this.pinButtonBehavior)
					return;

				this.pinButtonBehavior = value;
				this.NotifyPropChange(PropertyIds.PinButtonBehavior);
			}
		}

		/// <summary>
		/// Returns true if <see cref="PinButtonBehavior"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializePinButtonBehavior()
		{
			return this.pinButtonBehavior != DEFAULT_PinButtonBehavior;
		}

		/// <summary>
		/// Resets <see cref="PinButtonBehavior"/> to its default value.
		/// </summary>
		public void ResetPinButtonBehavior()
		{
			this.PinButtonBehavior = DEFAULT_PinButtonBehavior;
		}

		#endregion //PinButtonBehavior

		#region SlidingGroupButtonStyle

		/// <summary>
		/// Returns or sets the button style of the sliding group headers.
		/// </summary>
		[LocalizedDescription("LD_GroupSettings_P_SlidingGroupButtonStyle")]
		[LocalizedCategory("LC_Behavior")]
		public UIElementButtonStyle SlidingGroupButtonStyle
		{
			get { return this.slidingGroupButtonStyle; }
			set
			{
				if (value == this.slidingGroupButtonStyle)
					return;

				this.slidingGroupButtonStyle = value;
				this.NotifyPropChange(PropertyIds.ButtonStyle);
			}
		}

		/// <summary>
		/// Returns true if <see cref="SlidingGroupButtonStyle"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeSlidingGroupButtonStyle()
		{
			return this.slidingGroupButtonStyle != DEFAULT_SlidingGroupButtonStyle;
		}

		/// <summary>
		/// Resets <see cref="SlidingGroupButtonStyle"/> to its default value.
		/// </summary>
		public void ResetSlidingGroupButtonStyle()
		{
			this.SlidingGroupButtonStyle = DEFAULT_SlidingGroupButtonStyle;
		}

		#endregion //SlidingGroupButtonStyle

		#region SlidingGroupOrientation

		/// <summary>
		/// Returns or sets how a sliding group arranges its headers.
		/// </summary>
		[LocalizedDescription("LD_GroupSettings_P_SlidingGroupOrientation")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableOrientation SlidingGroupOrientation
		{
			get { return this.slidingGroupOrientation; }
			set
			{
				if (value == this.slidingGroupOrientation)
					return;

				this.slidingGroupOrientation = value;
				this.NotifyPropChange(PropertyIds.SlidingGroupOrientation);
			}
		}

		/// <summary>
		/// Returns true if <see cref="SlidingGroupOrientation"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeSlidingGroupOrientation()
		{
			return this.slidingGroupOrientation != DEFAULT_SlidingGroupOrientation;
		}

		/// <summary>
		/// Resets <see cref="SlidingGroupOrientation"/> to its default value.
		/// </summary>
		public void ResetSlidingGroupOrientation()
		{
			this.SlidingGroupOrientation = DEFAULT_SlidingGroupOrientation;
		}

		#endregion //SlidingGroupOrientation

		#region TabLocation

		/// <summary>
		/// Returns or sets where the tabs are shown.
		/// </summary>
		[LocalizedDescription("LD_GroupSettings_P_TabLocation")]
		[LocalizedCategory("LC_Behavior")]
		public Location TabLocation
		{
			get { return this.tabLocation; }
			set
			{
				if (value == this.tabLocation)
					return;

				this.tabLocation = value;
				this.NotifyPropChange(PropertyIds.TabLocation);
			}
		}

		/// <summary>
		/// Returns true if <see cref="TabLocation"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeTabLocation()
		{
			return this.tabLocation != DEFAULT_TabLocation;
		}

		/// <summary>
		/// Resets <see cref="TabLocation"/> to its default value.
		/// </summary>
		public void ResetTabLocation()
		{
			this.TabLocation = DEFAULT_TabLocation;
		}

		#endregion //TabLocation

		#region TabSizing

		/// <summary>
		/// Returns or sets how the tabs are sized.
		/// </summary>
		[LocalizedDescription("LD_GroupSettings_P_TabSizing")]
		[LocalizedCategory("LC_Behavior")]
		public TabSizing TabSizing
		{
			get { return this.tabSizing; }
			set
			{
				if (value == this.tabSizing)
					return;

				this.tabSizing = value;
				this.NotifyPropChange(PropertyIds.TabSizing);
			}
		}

		/// <summary>
		/// Returns true if <see cref="TabSizing"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeTabSizing()
		{
			return this.tabSizing != DEFAULT_TabSizing;
		}

		/// <summary>
		/// Resets <see cref="TabSizing"/> to its default value.
		/// </summary>
		public void ResetTabSizing()
		{
			this.TabSizing = DEFAULT_TabSizing;
		}

		#endregion //TabSizing

		#region TabStyle

		/// <summary>
		/// Returns or sets the style of the tabs.
		/// </summary>
		[LocalizedDescription("LD_GroupSettings_P_TabStyle")]
		[LocalizedCategory("LC_Behavior")]
		public TabStyle TabStyle
		{
			get { return this.tabStyle; }
			set
			{
				if (value == this.tabStyle)
					return;

				this.tabStyle = value;
				this.NotifyPropChange(PropertyIds.TabStyle);
			}
		}

		/// <summary>
		/// Returns true if <see cref="TabStyle"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeTabStyle()
		{
			return this.tabStyle != DEFAULT_TabStyle;
		}

		/// <summary>
		/// Resets <see cref="TabStyle"/> to its default value.
		/// </summary>
		public void ResetTabStyle()
		{
			this.TabStyle = DEFAULT_TabStyle;
		}

		#endregion //TabStyle

		#region TabAreaAppearance

		/// <summary>
		/// Returns or sets the appearance used for the TabAreaAppearance.
		/// </summary>
		[LocalizedDescription("LD_GroupSettings_P_TabAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase TabAreaAppearance
		{
			get
			{
				if (this.tabAreaAppearanceHolder == null)
				{
					this.tabAreaAppearanceHolder = new AppearanceHolder();
					this.tabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.manager != null)
					this.tabAreaAppearanceHolder.Collection = this.manager.Appearances;

				return this.tabAreaAppearanceHolder.Appearance;
			}
			set
			{
				if (this.tabAreaAppearanceHolder != null && this.tabAreaAppearanceHolder.HasAppearance && value == this.tabAreaAppearanceHolder.Appearance)
					return;

				if (this.tabAreaAppearanceHolder == null)
				{
					this.tabAreaAppearanceHolder = new AppearanceHolder();
					this.tabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.tabAreaAppearanceHolder.Appearance = value;
				this.NotifyPropChange(PropertyIds.TabAreaAppearance);
			}
		}

		/// <summary>
		/// Returns true if an appearance has been created for the TabAreaAppearance.
		/// </summary>
		[Browsable(false)]
		public bool HasTabAreaAppearance
		{
			get { return this.tabAreaAppearanceHolder != null && this.tabAreaAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the TabAreaAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeTabAreaAppearance()
		{
			return this.HasTabAreaAppearance && this.tabAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the TabAreaAppearance.
		/// </summary>
		public void ResetTabAreaAppearance()
		{
			if (this.tabAreaAppearanceHolder != null)
				this.tabAreaAppearanceHolder.Reset();
		}

		#endregion //TabAreaAppearance


		#region ShouldSerialize / Reset

		/// <summary>
		/// Returns true if any property is set to a non-default value.
		/// </summary>
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeCaptionLocation() ||
				this.ShouldSerializeCloseButtonBehavior() ||
				this.ShouldSerializeCloseButtonLocation() ||
				this.ShouldSerializePinButtonBehavior() ||
				this.ShouldSerializeSlidingGroupButtonStyle() ||
				this.ShouldSerializeSlidingGroupOrientation() ||
				this.ShouldSerializeTabLocation() ||
				this.ShouldSerializeTabSizing() ||
				this.ShouldSerializeTabStyle() ||
				this.ShouldSerializeTabAreaAppearance() ||
				this.Tag != null;
		}

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public void Reset()
		{
			this.ResetCaptionLocation();
			this.ResetCloseButtonBehavior();
			this.ResetCloseButtonLocation();
			this.ResetPinButtonBehavior();
			this.ResetSlidingGroupButtonStyle();
			this.ResetSlidingGroupOrientation();
			this.ResetTabLocation();
			this.ResetTabSizing();
			this.ResetTabStyle();
			this.ResetTabAreaAppearance();
			this.NotifyPropChange(PropertyIds.GroupSettings);
		}

		#endregion //ShouldSerialize / Reset

		#region ForceSerialization

		/// <summary>
		/// Returns or sets whether the object is serialized even when it holds only default values.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ForceSerialization
		{
			get { return this.forceSerialization; }
			set { this.forceSerialization = value; }
		}

		#endregion //ForceSerialization

		#region InitializeFrom / InitControl

		internal void InitializeFrom(GroupSettings source)
		{
			if (source == null)
				return;

			this.captionLocation = source.captionLocation;
			this.closeButtonBehavior = source.closeButtonBehavior;
			this.closeButtonLocation = source.closeButtonLocation;
			this.pinButtonBehavior = source.pinButtonBehavior;
			this.slidingGroupButtonStyle = source.slidingGroupButtonStyle;
			this.slidingGroupOrientation = source.slidingGroupOrientation;
			this.tabLocation = source.tabLocation;
			this.tabSizing = source.tabSizing;
			this.tabStyle = source.tabStyle;
			if (source.HasTabAreaAppearance)
				this.TabAreaAppearance = (AppearanceBase)source.TabAreaAppearance.Clone();
			this.Tag = source.Tag;
		}

		internal void InitControl(UltraDockManager manager)
		{
			this.manager = manager;
		}

		#endregion //InitializeFrom / InitControl

		#region OnSubObjectPropChanged

		/// <summary>
		/// Passes on the changes of the appearances.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (this.tabAreaAppearanceHolder != null && propChange.Source == this.tabAreaAppearanceHolder)
			{
				this.NotifyPropChange(PropertyIds.TabAreaAppearance, propChange);
				return;
			}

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
			if (this.ShouldSerializeCaptionLocation())
				Utils.SerializeProperty(info, "CaptionLocation", this.captionLocation);

			if (this.ShouldSerializeCloseButtonBehavior())
				Utils.SerializeProperty(info, "CloseButtonBehavior", this.closeButtonBehavior);

			if (this.ShouldSerializeCloseButtonLocation())
				Utils.SerializeProperty(info, "CloseButtonLocation", this.closeButtonLocation);

			if (this.ShouldSerializePinButtonBehavior())
				Utils.SerializeProperty(info, "PinButtonBehavior", this.pinButtonBehavior);

			if (this.ShouldSerializeSlidingGroupButtonStyle())
				Utils.SerializeProperty(info, "SlidingGroupButtonStyle", this.slidingGroupButtonStyle);

			if (this.ShouldSerializeSlidingGroupOrientation())
				Utils.SerializeProperty(info, "SlidingGroupOrientation", this.slidingGroupOrientation);

			if (this.ShouldSerializeTabLocation())
				Utils.SerializeProperty(info, "TabLocation", this.tabLocation);

			if (this.ShouldSerializeTabSizing())
				Utils.SerializeProperty(info, "TabSizing", this.tabSizing);

			if (this.ShouldSerializeTabStyle())
				Utils.SerializeProperty(info, "TabStyle", this.tabStyle);

			if (this.ShouldSerializeTabAreaAppearance())
				Utils.SerializeProperty(info, "TabAreaAppearance", this.tabAreaAppearanceHolder);

			if (this.Tag != null && this.Tag.GetType().IsSerializable)
				Utils.SerializeProperty(info, "Tag", this.Tag);
		}

		#endregion ISerializable Members
	}
}
