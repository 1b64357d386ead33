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
	/// Settings of a pane; values left at Default come from the manager's DefaultPaneSettings.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PaneSettings : SubObjectBase, ISerializable
	{
		#region Private Members

		private const DefaultableBoolean DEFAULT_AllowClose = DefaultableBoolean.Default;
		private const DefaultableBoolean DEFAULT_AllowDockAsTab = DefaultableBoolean.Default;
		private const DefaultableBoolean DEFAULT_AllowDockBottom = DefaultableBoolean.Default;
		private const DefaultableBoolean DEFAULT_AllowDockLeft = DefaultableBoolean.Default;
		private const DefaultableBoolean DEFAULT_AllowDockRight = DefaultableBoolean.Default;
		private const DefaultableBoolean DEFAULT_AllowDockTop = DefaultableBoolean.Default;
		private const DefaultableBoolean DEFAULT_AllowDragging = DefaultableBoolean.Default;
		private const DefaultableBoolean DEFAULT_AllowFloating = DefaultableBoolean.Default;
		private const DefaultableBoolean DEFAULT_AllowMaximize = DefaultableBoolean.Default;
		private const DefaultableBoolean DEFAULT_AllowMinimize = DefaultableBoolean.Default;
		private const DefaultableBoolean DEFAULT_AllowResize = DefaultableBoolean.Default;
		private const DefaultableBoolean DEFAULT_ShowCaption = DefaultableBoolean.Default;
		private const DefaultableBoolean DEFAULT_CanDisplayAsMdiChild = DefaultableBoolean.Default;
		private const DefaultableBoolean DEFAULT_ShowTabImage = DefaultableBoolean.Default;
		private const PaneDoubleClickAction DEFAULT_DoubleClickAction = PaneDoubleClickAction.Default;
		private const CaptionGrabHandleStyle DEFAULT_GrabHandleStyle = CaptionGrabHandleStyle.Default;
		private const UIElementBorderStyle DEFAULT_BorderStyleCaption = UIElementBorderStyle.Default;
		private const UIElementBorderStyle DEFAULT_BorderStylePane = UIElementBorderStyle.Default;
		private const int DEFAULT_PaddingLeft = -1;
		private const int DEFAULT_PaddingTop = -1;
		private const int DEFAULT_PaddingRight = -1;
		private const int DEFAULT_PaddingBottom = -1;
		private const int DEFAULT_TabWidth = -1;

		private DefaultableBoolean allowClose = DEFAULT_AllowClose;
		private DefaultableBoolean allowDockAsTab = DEFAULT_AllowDockAsTab;
		private DefaultableBoolean allowDockBottom = DEFAULT_AllowDockBottom;
		private DefaultableBoolean allowDockLeft = DEFAULT_AllowDockLeft;
		private DefaultableBoolean allowDockRight = DEFAULT_AllowDockRight;
		private DefaultableBoolean allowDockTop = DEFAULT_AllowDockTop;
		private DefaultableBoolean allowDragging = DEFAULT_AllowDragging;
		private DefaultableBoolean allowFloating = DEFAULT_AllowFloating;
		private DefaultableBoolean allowMaximize = DEFAULT_AllowMaximize;
		private DefaultableBoolean allowMinimize = DEFAULT_AllowMinimize;
		private DefaultableBoolean allowResize = DEFAULT_AllowResize;
		private DefaultableBoolean showCaption = DEFAULT_ShowCaption;
		private DefaultableBoolean canDisplayAsMdiChild = DEFAULT_CanDisplayAsMdiChild;
		private DefaultableBoolean showTabImage = DEFAULT_ShowTabImage;
		private PaneDoubleClickAction doubleClickAction = DEFAULT_DoubleClickAction;
		private CaptionGrabHandleStyle grabHandleStyle = DEFAULT_GrabHandleStyle;
		private UIElementBorderStyle borderStyleCaption = DEFAULT_BorderStyleCaption;
		private UIElementBorderStyle borderStylePane = DEFAULT_BorderStylePane;
		private int paddingLeft = DEFAULT_PaddingLeft;
		private int paddingTop = DEFAULT_PaddingTop;
		private int paddingRight = DEFAULT_PaddingRight;
		private int paddingBottom = DEFAULT_PaddingBottom;
		private int tabWidth = DEFAULT_TabWidth;
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder captionAppearanceHolder;
		private AppearanceHolder activeCaptionAppearanceHolder;
		private AppearanceHolder activePaneAppearanceHolder;
		private AppearanceHolder tabAppearanceHolder;
		private AppearanceHolder activeTabAppearanceHolder;
		private AppearanceHolder hotTrackingTabAppearanceHolder;
		private AppearanceHolder selectedTabAppearanceHolder;
		private AppearanceHolder slidingGroupAppearanceHolder;

		[NonSerialized()]
		private UltraDockManager manager;

		[NonSerialized()]
		private bool forceSerialization;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PaneSettings"/> class.
		/// </summary>
		public PaneSettings()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PaneSettings"/> class from serialized data.
		/// </summary>
		protected PaneSettings(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while (infoEnum.MoveNext())
			{
				SerializationEntry entry = infoEnum.Current;

				switch (entry.Name)
				{
					case "AllowClose":
						this.allowClose = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowClose);
						break;
					case "AllowDockAsTab":
						this.allowDockAsTab = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowDockAsTab);
						break;
					case "AllowDockBottom":
						this.allowDockBottom = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowDockBottom);
						break;
					case "AllowDockLeft":
						this.allowDockLeft = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowDockLeft);
						break;
					case "AllowDockRight":
						this.allowDockRight = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowDockRight);
						break;
					case "AllowDockTop":
						this.allowDockTop = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowDockTop);
						break;
					case "AllowDragging":
						this.allowDragging = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowDragging);
						break;
					case "AllowFloating":
						this.allowFloating = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowFloating);
						break;
					case "AllowMaximize":
						this.allowMaximize = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowMaximize);
						break;
					case "AllowMinimize":
						this.allowMinimize = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowMinimize);
						break;
					case "AllowResize":
						this.allowResize = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowResize);
						break;
					case "ShowCaption":
						this.showCaption = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.showCaption);
						break;
					case "CanDisplayAsMdiChild":
						this.canDisplayAsMdiChild = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.canDisplayAsMdiChild);
						break;
					case "ShowTabImage":
						this.showTabImage = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.showTabImage);
						break;
					case "DoubleClickAction":
						this.doubleClickAction = (PaneDoubleClickAction)Utils.DeserializeProperty(entry, typeof(PaneDoubleClickAction), this.doubleClickAction);
						break;
					case "GrabHandleStyle":
						this.grabHandleStyle = (CaptionGrabHandleStyle)Utils.DeserializeProperty(entry, typeof(CaptionGrabHandleStyle), this.grabHandleStyle);
						break;
					case "BorderStyleCaption":
						this.borderStyleCaption = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.borderStyleCaption);
						break;
					case "BorderStylePane":
						this.borderStylePane = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.borderStylePane);
						break;
					case "PaddingLeft":
						this.paddingLeft = (int)Utils.DeserializeProperty(entry, typeof(int), this.paddingLeft);
						break;
					case "PaddingTop":
						this.paddingTop = (int)Utils.DeserializeProperty(entry, typeof(int), this.paddingTop);
						break;
					case "PaddingRight":
						this.paddingRight = (int)Utils.DeserializeProperty(entry, typeof(int), this.paddingRight);
						break;
					case "PaddingBottom":
						this.paddingBottom = (int)Utils.DeserializeProperty(entry, typeof(int), this.paddingBottom);
						break;
					case "TabWidth":
						this.tabWidth = (int)Utils.DeserializeProperty(entry, typeof(int), this.tabWidth);
						break;
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "CaptionAppearance":
						this.captionAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "ActiveCaptionAppearance":
						this.activeCaptionAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "ActivePaneAppearance":
						this.activePaneAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "TabAppearance":
						this.tabAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "ActiveTabAppearance":
						this.activeTabAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "HotTrackingTabAppearance":
						this.hotTrackingTabAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "SelectedTabAppearance":
						this.selectedTabAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "SlidingGroupAppearance":
						this.slidingGroupAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "Tag":
						this.Tag = Utils.DeserializeProperty(entry, typeof(object), null);
						break;
				}
			}
		}

		#endregion Constructors

		#region AllowClose

		/// <summary>
		/// Returns or sets whether the pane can be closed.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_AllowClose")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowClose
		{
			get { return this.allowClose; }
			set
			{
				if (value == this.allowClose)
					return;

				this.allowClose = value;
				this.NotifyPropChange(PropertyIds.AllowClose);
			}
		}

		/// <summary>
		/// Returns true if <see cref="AllowClose"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeAllowClose()
		{
			return this.allowClose != DEFAULT_AllowClose;
		}

		/// <summary>
		/// Resets <see cref="AllowClose"/> to its default value.
		/// </summary>
		public void ResetAllowClose()
		{
			this.AllowClose = DEFAULT_AllowClose;
		}

		#endregion //AllowClose

		#region AllowDockAsTab

		/// <summary>
		/// Returns or sets whether the pane can be docked as a tab.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_AllowDockAsTab")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowDockAsTab
		{
			get { return this.allowDockAsTab; }
			set
			{
				if (value == this.allowDockAsTab)
					return;

				this.allowDockAsTab = value;
				this.NotifyPropChange(PropertyIds.AllowDockAsTab);
			}
		}

		/// <summary>
		/// Returns true if <see cref="AllowDockAsTab"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeAllowDockAsTab()
		{
			return this.allowDockAsTab != DEFAULT_AllowDockAsTab;
		}

		/// <summary>
		/// Resets <see cref="AllowDockAsTab"/> to its default value.
		/// </summary>
		public void ResetAllowDockAsTab()
		{
			this.AllowDockAsTab = DEFAULT_AllowDockAsTab;
		}

		#endregion //AllowDockAsTab

		#region AllowDockBottom

		/// <summary>
		/// Returns or sets whether the pane can be docked at the bottom.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_AllowDockBottom")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowDockBottom
		{
			get { return this.allowDockBottom; }
			set
			{
				if (value == this.allowDockBottom)
					return;

				this.allowDockBottom = value;
				this.NotifyPropChange(PropertyIds.AllowDockBottom);
			}
		}

		/// <summary>
		/// Returns true if <see cref="AllowDockBottom"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeAllowDockBottom()
		{
			return this.allowDockBottom != DEFAULT_AllowDockBottom;
		}

		/// <summary>
		/// Resets <see cref="AllowDockBottom"/> to its default value.
		/// </summary>
		public void ResetAllowDockBottom()
		{
			this.AllowDockBottom = DEFAULT_AllowDockBottom;
		}

		#endregion //AllowDockBottom

		#region AllowDockLeft

		/// <summary>
		/// Returns or sets whether the pane can be docked at the left.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_AllowDockLeft")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowDockLeft
		{
			get { return this.allowDockLeft; }
			set
			{
				if (value == this.allowDockLeft)
					return;

				this.allowDockLeft = value;
				this.NotifyPropChange(PropertyIds.AllowDockLeft);
			}
		}

		/// <summary>
		/// Returns true if <see cref="AllowDockLeft"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeAllowDockLeft()
		{
			return this.allowDockLeft != DEFAULT_AllowDockLeft;
		}

		/// <summary>
		/// Resets <see cref="AllowDockLeft"/> to its default value.
		/// </summary>
		public void ResetAllowDockLeft()
		{
			this.AllowDockLeft = DEFAULT_AllowDockLeft;
		}

		#endregion //AllowDockLeft

		#region AllowDockRight

		/// <summary>
		/// Returns or sets whether the pane can be docked at the right.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_AllowDockRight")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowDockRight
		{
			get { return this.allowDockRight; }
			set
			{
				if (value == this.allowDockRight)
					return;

				this.allowDockRight = value;
				this.NotifyPropChange(PropertyIds.AllowDockRight);
			}
		}

		/// <summary>
		/// Returns true if <see cref="AllowDockRight"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeAllowDockRight()
		{
			return this.allowDockRight != DEFAULT_AllowDockRight;
		}

		/// <summary>
		/// Resets <see cref="AllowDockRight"/> to its default value.
		/// </summary>
		public void ResetAllowDockRight()
		{
			this.AllowDockRight = DEFAULT_AllowDockRight;
		}

		#endregion //AllowDockRight

		#region AllowDockTop

		/// <summary>
		/// Returns or sets whether the pane can be docked at the top.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_AllowDockTop")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowDockTop
		{
			get { return this.allowDockTop; }
			set
			{
				if (value == this.allowDockTop)
					return;

				this.allowDockTop = value;
				this.NotifyPropChange(PropertyIds.AllowDockTop);
			}
		}

		/// <summary>
		/// Returns true if <see cref="AllowDockTop"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeAllowDockTop()
		{
			return this.allowDockTop != DEFAULT_AllowDockTop;
		}

		/// <summary>
		/// Resets <see cref="AllowDockTop"/> to its default value.
		/// </summary>
		public void ResetAllowDockTop()
		{
			this.AllowDockTop = DEFAULT_AllowDockTop;
		}

		#endregion //AllowDockTop

		#region AllowDragging

		/// <summary>
		/// Returns or sets whether the pane can be dragged.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_AllowDragging")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowDragging
		{
			get { return this.allowDragging; }
			set
			{
				if (value == this.allowDragging)
					return;

				this.allowDragging = value;
				this.NotifyPropChange(PropertyIds.AllowDragging);
			}
		}

		/// <summary>
		/// Returns true if <see cref="AllowDragging"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeAllowDragging()
		{
			return this.allowDragging != DEFAULT_AllowDragging;
		}

		/// <summary>
		/// Resets <see cref="AllowDragging"/> to its default value.
		/// </summary>
		public void ResetAllowDragging()
		{
			this.AllowDragging = DEFAULT_AllowDragging;
		}

		#endregion //AllowDragging

		#region AllowFloating

		/// <summary>
		/// Returns or sets whether the pane can float.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_AllowFloating")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowFloating
		{
			get { return this.allowFloating; }
			set
			{
				if (value == this.allowFloating)
					return;

				this.allowFloating = value;
				this.NotifyPropChange(PropertyIds.AllowFloating);
			}
		}

		/// <summary>
		/// Returns true if <see cref="AllowFloating"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeAllowFloating()
		{
			return this.allowFloating != DEFAULT_AllowFloating;
		}

		/// <summary>
		/// Resets <see cref="AllowFloating"/> to its default value.
		/// </summary>
		public void ResetAllowFloating()
		{
			this.AllowFloating = DEFAULT_AllowFloating;
		}

		#endregion //AllowFloating

		#region AllowMaximize

		/// <summary>
		/// Returns or sets whether the pane can be maximized.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_AllowMaximize")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowMaximize
		{
			get { return this.allowMaximize; }
			set
			{
				if (value == this.allowMaximize)
					return;

				this.allowMaximize = value;
				this.NotifyPropChange(PropertyIds.AllowMaximize);
			}
		}

		/// <summary>
		/// Returns true if <see cref="AllowMaximize"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeAllowMaximize()
		{
			return this.allowMaximize != DEFAULT_AllowMaximize;
		}

		/// <summary>
		/// Resets <see cref="AllowMaximize"/> to its default value.
		/// </summary>
		public void ResetAllowMaximize()
		{
			this.AllowMaximize = DEFAULT_AllowMaximize;
		}

		#endregion //AllowMaximize

		#region AllowMinimize

		/// <summary>
		/// Returns or sets whether the pane can be minimized.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_AllowMinimize")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowMinimize
		{
			get { return this.allowMinimize; }
			set
			{
				if (value == this.allowMinimize)
					return;

				this.allowMinimize = value;
				this.NotifyPropChange(PropertyIds.AllowMinimize);
			}
		}

		/// <summary>
		/// Returns true if <see cref="AllowMinimize"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeAllowMinimize()
		{
			return this.allowMinimize != DEFAULT_AllowMinimize;
		}

		/// <summary>
		/// Resets <see cref="AllowMinimize"/> to its default value.
		/// </summary>
		public void ResetAllowMinimize()
		{
			this.AllowMinimize = DEFAULT_AllowMinimize;
		}

		#endregion //AllowMinimize

		#region AllowResize

		/// <summary>
		/// Returns or sets whether the pane can be resized.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_AllowResize")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowResize
		{
			get { return this.allowResize; }
			set
			{
				if (value == this.allowResize)
					return;

				this.allowResize = value;
				this.NotifyPropChange(PropertyIds.AllowResize);
			}
		}

		/// <summary>
		/// Returns true if <see cref="AllowResize"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeAllowResize()
		{
			return this.allowResize != DEFAULT_AllowResize;
		}

		/// <summary>
		/// Resets <see cref="AllowResize"/> to its default value.
		/// </summary>
		public void ResetAllowResize()
		{
			this.AllowResize = DEFAULT_AllowResize;
		}

		#endregion //AllowResize

		#region ShowCaption

		/// <summary>
		/// Returns or sets whether the caption is shown.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_ShowCaption")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean ShowCaption
		{
			get { return this.showCaption; }
			set
			{
				if (value == this.showCaption)
					return;

				this.showCaption = value;
				this.NotifyPropChange(PropertyIds.ShowCaption);
			}
		}

		/// <summary>
		/// Returns true if <see cref="ShowCaption"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeShowCaption()
		{
			return this.showCaption != DEFAULT_ShowCaption;
		}

		/// <summary>
		/// Resets <see cref="ShowCaption"/> to its default value.
		/// </summary>
		public void ResetShowCaption()
		{
			this.ShowCaption = DEFAULT_ShowCaption;
		}

		#endregion //ShowCaption

		#region CanDisplayAsMdiChild

		/// <summary>
		/// Returns or sets whether the pane can be shown as an MDI child.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_CanDisplayAsMdiChild")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean CanDisplayAsMdiChild
		{
			get { return this.canDisplayAsMdiChild; }
			set
			{
				if (value == this.canDisplayAsMdiChild)
					return;

				this.canDisplayAsMdiChild = value;
				this.NotifyPropChange(PropertyIds.CanDisplayAsMdiChild);
			}
		}

		/// <summary>
		/// Returns true if <see cref="CanDisplayAsMdiChild"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeCanDisplayAsMdiChild()
		{
			return this.canDisplayAsMdiChild != DEFAULT_CanDisplayAsMdiChild;
		}

		/// <summary>
		/// Resets <see cref="CanDisplayAsMdiChild"/> to its default value.
		/// </summary>
		public void ResetCanDisplayAsMdiChild()
		{
			this.CanDisplayAsMdiChild = DEFAULT_CanDisplayAsMdiChild;
		}

		#endregion //CanDisplayAsMdiChild

		#region ShowTabImage

		/// <summary>
		/// Returns or sets whether the tab shows an image.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_ShowTabImage")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean ShowTabImage
		{
			get { return this.showTabImage; }
			set
			{
				if (value == this.showTabImage)
					return;

				this.showTabImage = value;
				this.NotifyPropChange(PropertyIds.ShowTabImage);
			}
		}

		/// <summary>
		/// Returns true if <see cref="ShowTabImage"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeShowTabImage()
		{
			return this.showTabImage != DEFAULT_ShowTabImage;
		}

		/// <summary>
		/// Resets <see cref="ShowTabImage"/> to its default value.
		/// </summary>
		public void ResetShowTabImage()
		{
			this.ShowTabImage = DEFAULT_ShowTabImage;
		}

		#endregion //ShowTabImage

		#region DoubleClickAction

		/// <summary>
		/// Returns or sets what double clicking the caption does.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_DoubleClickAction")]
		[LocalizedCategory("LC_Behavior")]
		public PaneDoubleClickAction DoubleClickAction
		{
			get { return this.doubleClickAction; }
			set
			{
				if (value == this.doubleClickAction)
					return;

				this.doubleClickAction = value;
				this.NotifyPropChange(PropertyIds.DoubleClickAction);
			}
		}

		/// <summary>
		/// Returns true if <see cref="DoubleClickAction"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeDoubleClickAction()
		{
			return this.doubleClickAction != DEFAULT_DoubleClickAction;
		}

		/// <summary>
		/// Resets <see cref="DoubleClickAction"/> to its default value.
		/// </summary>
		public void ResetDoubleClickAction()
		{
			this.DoubleClickAction = DEFAULT_DoubleClickAction;
		}

		#endregion //DoubleClickAction

		#region GrabHandleStyle

		/// <summary>
		/// Returns or sets the style of the caption grab handle.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_GrabHandleStyle")]
		[LocalizedCategory("LC_Behavior")]
		public CaptionGrabHandleStyle GrabHandleStyle
		{
			get { return this.grabHandleStyle; }
			set
			{
				if (value == this.grabHandleStyle)
					return;

				this.grabHandleStyle = value;
				this.NotifyPropChange(PropertyIds.GrabHandleStyle);
			}
		}

		/// <summary>
		/// Returns true if <see cref="GrabHandleStyle"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeGrabHandleStyle()
		{
			return this.grabHandleStyle != DEFAULT_GrabHandleStyle;
		}

		/// <summary>
		/// Resets <see cref="GrabHandleStyle"/> to its default value.
		/// </summary>
		public void ResetGrabHandleStyle()
		{
			this.GrabHandleStyle = DEFAULT_GrabHandleStyle;
		}

		#endregion //GrabHandleStyle

		#region BorderStyleCaption

		/// <summary>
		/// Returns or sets the border style of the caption.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_BorderStyleCaption")]
		[LocalizedCategory("LC_Behavior")]
		public UIElementBorderStyle BorderStyleCaption
		{
			get { return this.borderStyleCaption; }
			set
			{
				if (value == this.borderStyleCaption)
					return;

				this.borderStyleCaption = value;
				this.NotifyPropChange(PropertyIds.BorderStyleCaption);
			}
		}

		/// <summary>
		/// Returns true if <see cref="BorderStyleCaption"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeBorderStyleCaption()
		{
			return this.borderStyleCaption != DEFAULT_BorderStyleCaption;
		}

		/// <summary>
		/// Resets <see cref="BorderStyleCaption"/> to its default value.
		/// </summary>
		public void ResetBorderStyleCaption()
		{
			this.BorderStyleCaption = DEFAULT_BorderStyleCaption;
		}

		#endregion //BorderStyleCaption

		#region BorderStylePane

		/// <summary>
		/// Returns or sets the border style of the pane.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_BorderStylePane")]
		[LocalizedCategory("LC_Behavior")]
		public UIElementBorderStyle BorderStylePane
		{
			get { return this.borderStylePane; }
			set
			{
				if (value == this.borderStylePane)
					return;

				this.borderStylePane = value;
				this.NotifyPropChange(PropertyIds.BorderStylePane);
			}
		}

		/// <summary>
		/// Returns true if <see cref="BorderStylePane"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeBorderStylePane()
		{
			return this.borderStylePane != DEFAULT_BorderStylePane;
		}

		/// <summary>
		/// Resets <see cref="BorderStylePane"/> to its default value.
		/// </summary>
		public void ResetBorderStylePane()
		{
			this.BorderStylePane = DEFAULT_BorderStylePane;
		}

		#endregion //BorderStylePane

		#region PaddingLeft

		/// <summary>
		/// Returns or sets the left padding of the pane; -1 uses the default.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_PaddingLeft")]
		[LocalizedCategory("LC_Behavior")]
		public int PaddingLeft
		{
			get { return this.paddingLeft; }
			set
			{
				if (value == this.paddingLeft)
					return;

				this.paddingLeft = value;
				this.NotifyPropChange(PropertyIds.PaddingLeft);
			}
		}

		/// <summary>
		/// Returns true if <see cref="PaddingLeft"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializePaddingLeft()
		{
			return this.paddingLeft != DEFAULT_PaddingLeft;
		}

		/// <summary>
		/// Resets <see cref="PaddingLeft"/> to its default value.
		/// </summary>
		public void ResetPaddingLeft()
		{
			this.PaddingLeft = DEFAULT_PaddingLeft;
		}

		#endregion //PaddingLeft

		#region PaddingTop

		/// <summary>
		/// Returns or sets the top padding of the pane; -1 uses the default.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_PaddingTop")]
		[LocalizedCategory("LC_Behavior")]
		public int PaddingTop
		{
			get { return this.paddingTop; }
			set
			{
				if (value == this.paddingTop)
					return;

				this.paddingTop = value;
				this.NotifyPropChange(PropertyIds.PaddingTop);
			}
		}

		/// <summary>
		/// Returns true if <see cref="PaddingTop"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializePaddingTop()
		{
			return this.paddingTop != DEFAULT_PaddingTop;
		}

		/// <summary>
		/// Resets <see cref="PaddingTop"/> to its default value.
		/// </summary>
		public void ResetPaddingTop()
		{
			this.PaddingTop = DEFAULT_PaddingTop;
		}

		#endregion //PaddingTop

		#region PaddingRight

		/// <summary>
		/// Returns or sets the right padding of the pane; -1 uses the default.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_PaddingRight")]
		[LocalizedCategory("LC_Behavior")]
		public int PaddingRight
		{
			get { return this.paddingRight; }
			set
			{
				if (value == this.paddingRight)
					return;

				this.paddingRight = value;
				this.NotifyPropChange(PropertyIds.PaddingRight);
			}
		}

		/// <summary>
		/// Returns true if <see cref="PaddingRight"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializePaddingRight()
		{
			return this.paddingRight != DEFAULT_PaddingRight;
		}

		/// <summary>
		/// Resets <see cref="PaddingRight"/> to its default value.
		/// </summary>
		public void ResetPaddingRight()
		{
			this.PaddingRight = DEFAULT_PaddingRight;
		}

		#endregion //PaddingRight

		#region PaddingBottom

		/// <summary>
		/// Returns or sets the bottom padding of the pane; -1 uses the default.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_PaddingBottom")]
		[LocalizedCategory("LC_Behavior")]
		public int PaddingBottom
		{
			get { return this.paddingBottom; }
			set
			{
				if (value == this.paddingBottom)
					return;

				this.paddingBottom = value;
				this.NotifyPropChange(PropertyIds.PaddingBottom);
			}
		}

		/// <summary>
		/// Returns true if <see cref="PaddingBottom"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializePaddingBottom()
		{
			return this.paddingBottom != DEFAULT_PaddingBottom;
		}

		/// <summary>
		/// Resets <see cref="PaddingBottom"/> to its default value.
		/// </summary>
		public void ResetPaddingBottom()
		{
			this.PaddingBottom = DEFAULT_PaddingBottom;
		}

		#endregion //PaddingBottom

		#region TabWidth

		/// <summary>
		/// Returns or sets the width of the tab; -1 sizes the tab to its contents.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_TabWidth")]
		[LocalizedCategory("LC_Behavior")]
		public int TabWidth
		{
			get { return this.tabWidth; }
			set
			{
				if (value == this.tabWidth)
					return;

				this.tabWidth = value;
				this.NotifyPropChange(PropertyIds.TabWidth);
			}
		}

		/// <summary>
		/// Returns true if <see cref="TabWidth"/> is set to a non-default value.
		/// </summary>
		protected bool ShouldSerializeTabWidth()
		{
			return this.tabWidth != DEFAULT_TabWidth;
		}

		/// <summary>
		/// Resets <see cref="TabWidth"/> to its default value.
		/// </summary>
		public void ResetTabWidth()
		{
			this.TabWidth = DEFAULT_TabWidth;
		}

		#endregion //TabWidth

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance used for the Appearance.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.manager != null)
					this.appearanceHolder.Collection = this.manager.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				if (this.appearanceHolder != null && this.appearanceHolder.HasAppearance && value == this.appearanceHolder.Appearance)
					return;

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
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the Appearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance.
		/// </summary>
		public void ResetAppearance()
		{
			if (this.appearanceHolder != null)
				this.appearanceHolder.Reset();
		}

		#endregion //Appearance

		#region CaptionAppearance

		/// <summary>
		/// Returns or sets the appearance used for the CaptionAppearance.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_CaptionAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase CaptionAppearance
		{
			get
			{
				if (this.captionAppearanceHolder == null)
				{
					this.captionAppearanceHolder = new AppearanceHolder();
					this.captionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.manager != null)
					this.captionAppearanceHolder.Collection = this.manager.Appearances;

				return this.captionAppearanceHolder.Appearance;
			}
			set
			{
				if (this.captionAppearanceHolder != null && this.captionAppearanceHolder.HasAppearance && value == this.captionAppearanceHolder.Appearance)
					return;

				if (this.captionAppearanceHolder == null)
				{
					this.captionAppearanceHolder = new AppearanceHolder();
					this.captionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.captionAppearanceHolder.Appearance = value;
				this.NotifyPropChange(PropertyIds.CaptionAppearance);
			}
		}

		/// <summary>
		/// Returns true if an appearance has been created for the CaptionAppearance.
		/// </summary>
		[Browsable(false)]
		public bool HasCaptionAppearance
		{
			get { return this.captionAppearanceHolder != null && this.captionAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the CaptionAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeCaptionAppearance()
		{
			return this.HasCaptionAppearance && this.captionAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the CaptionAppearance.
		/// </summary>
		public void ResetCaptionAppearance()
		{
			if (this.captionAppearanceHolder != null)
				this.captionAppearanceHolder.Reset();
		}

		#endregion //CaptionAppearance

		#region ActiveCaptionAppearance

		/// <summary>
		/// Returns or sets the appearance used for the ActiveCaptionAppearance.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_ActiveCaptionAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ActiveCaptionAppearance
		{
			get
			{
				if (this.activeCaptionAppearanceHolder == null)
				{
					this.activeCaptionAppearanceHolder = new AppearanceHolder();
					this.activeCaptionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.manager != null)
					this.activeCaptionAppearanceHolder.Collection = this.manager.Appearances;

				return this.activeCaptionAppearanceHolder.Appearance;
			}
			set
			{
				if (this.activeCaptionAppearanceHolder != null && this.activeCaptionAppearanceHolder.HasAppearance && value == this.activeCaptionAppearanceHolder.Appearance)
					return;

				if (this.activeCaptionAppearanceHolder == null)
				{
					this.activeCaptionAppearanceHolder = new AppearanceHolder();
					this.activeCaptionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.activeCaptionAppearanceHolder.Appearance = value;
				this.NotifyPropChange(PropertyIds.ActiveCaptionAppearance);
			}
		}

		/// <summary>
		/// Returns true if an appearance has been created for the ActiveCaptionAppearance.
		/// </summary>
		[Browsable(false)]
		public bool HasActiveCaptionAppearance
		{
			get { return this.activeCaptionAppearanceHolder != null && this.activeCaptionAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the ActiveCaptionAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeActiveCaptionAppearance()
		{
			return this.HasActiveCaptionAppearance && this.activeCaptionAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ActiveCaptionAppearance.
		/// </summary>
		public void ResetActiveCaptionAppearance()
		{
			if (this.activeCaptionAppearanceHolder != null)
				this.activeCaptionAppearanceHolder.Reset();
		}

		#endregion //ActiveCaptionAppearance

		#region ActivePaneAppearance

		/// <summary>
		/// Returns or sets the appearance used for the ActivePaneAppearance.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_ActivePaneAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ActivePaneAppearance
		{
			get
			{
				if (this.activePaneAppearanceHolder == null)
				{
					this.activePaneAppearanceHolder = new AppearanceHolder();
					this.activePaneAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.manager != null)
					this.activePaneAppearanceHolder.Collection = this.manager.Appearances;

				return this.activePaneAppearanceHolder.Appearance;
			}
			set
			{
				if (this.activePaneAppearanceHolder != null && this.activePaneAppearanceHolder.HasAppearance && value == this.activePaneAppearanceHolder.Appearance)
					return;

				if (this.activePaneAppearanceHolder == null)
				{
					this.activePaneAppearanceHolder = new AppearanceHolder();
					this.activePaneAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.activePaneAppearanceHolder.Appearance = value;
				this.NotifyPropChange(PropertyIds.ActivePaneAppearance);
			}
		}

		/// <summary>
		/// Returns true if an appearance has been created for the ActivePaneAppearance.
		/// </summary>
		[Browsable(false)]
		public bool HasActivePaneAppearance
		{
			get { return this.activePaneAppearanceHolder != null && this.activePaneAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the ActivePaneAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeActivePaneAppearance()
		{
			return this.HasActivePaneAppearance && this.activePaneAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ActivePaneAppearance.
		/// </summary>
		public void ResetActivePaneAppearance()
		{
			if (this.activePaneAppearanceHolder != null)
				this.activePaneAppearanceHolder.Reset();
		}

		#endregion //ActivePaneAppearance

		#region TabAppearance

		/// <summary>
		/// Returns or sets the appearance used for the TabAppearance.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_TabAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase TabAppearance
		{
			get
			{
				if (this.tabAppearanceHolder == null)
				{
					this.tabAppearanceHolder = new AppearanceHolder();
					this.tabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.manager != null)
					this.tabAppearanceHolder.Collection = this.manager.Appearances;

				return this.tabAppearanceHolder.Appearance;
			}
			set
			{
				if (this.tabAppearanceHolder != null && this.tabAppearanceHolder.HasAppearance && value == this.tabAppearanceHolder.Appearance)
					return;

				if (this.tabAppearanceHolder == null)
				{
					this.tabAppearanceHolder = new AppearanceHolder();
					this.tabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.tabAppearanceHolder.Appearance = value;
				this.NotifyPropChange(PropertyIds.TabAppearance);
			}
		}

		/// <summary>
		/// Returns true if an appearance has been created for the TabAppearance.
		/// </summary>
		[Browsable(false)]
		public bool HasTabAppearance
		{
			get { return this.tabAppearanceHolder != null && this.tabAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the TabAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeTabAppearance()
		{
			return this.HasTabAppearance && this.tabAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the TabAppearance.
		/// </summary>
		public void ResetTabAppearance()
		{
			if (this.tabAppearanceHolder != null)
				this.tabAppearanceHolder.Reset();
		}

		#endregion //TabAppearance

		#region ActiveTabAppearance

		/// <summary>
		/// Returns or sets the appearance used for the ActiveTabAppearance.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_ActiveTabAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ActiveTabAppearance
		{
			get
			{
				if (this.activeTabAppearanceHolder == null)
				{
					this.activeTabAppearanceHolder = new AppearanceHolder();
					this.activeTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.manager != null)
					this.activeTabAppearanceHolder.Collection = this.manager.Appearances;

				return this.activeTabAppearanceHolder.Appearance;
			}
			set
			{
				if (this.activeTabAppearanceHolder != null && this.activeTabAppearanceHolder.HasAppearance && value == this.activeTabAppearanceHolder.Appearance)
					return;

				if (this.activeTabAppearanceHolder == null)
				{
					this.activeTabAppearanceHolder = new AppearanceHolder();
					this.activeTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.activeTabAppearanceHolder.Appearance = value;
				this.NotifyPropChange(PropertyIds.ActiveTabAppearance);
			}
		}

		/// <summary>
		/// Returns true if an appearance has been created for the ActiveTabAppearance.
		/// </summary>
		[Browsable(false)]
		public bool HasActiveTabAppearance
		{
			get { return this.activeTabAppearanceHolder != null && this.activeTabAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the ActiveTabAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeActiveTabAppearance()
		{
			return this.HasActiveTabAppearance && this.activeTabAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ActiveTabAppearance.
		/// </summary>
		public void ResetActiveTabAppearance()
		{
			if (this.activeTabAppearanceHolder != null)
				this.activeTabAppearanceHolder.Reset();
		}

		#endregion //ActiveTabAppearance

		#region HotTrackingTabAppearance

		/// <summary>
		/// Returns or sets the appearance used for the HotTrackingTabAppearance.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_HotTrackingTabAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase HotTrackingTabAppearance
		{
			get
			{
				if (this.hotTrackingTabAppearanceHolder == null)
				{
					this.hotTrackingTabAppearanceHolder = new AppearanceHolder();
					this.hotTrackingTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.manager != null)
					this.hotTrackingTabAppearanceHolder.Collection = this.manager.Appearances;

				return this.hotTrackingTabAppearanceHolder.Appearance;
			}
			set
			{
				if (this.hotTrackingTabAppearanceHolder != null && this.hotTrackingTabAppearanceHolder.HasAppearance && value == this.hotTrackingTabAppearanceHolder.Appearance)
					return;

				if (this.hotTrackingTabAppearanceHolder == null)
				{
					this.hotTrackingTabAppearanceHolder = new AppearanceHolder();
					this.hotTrackingTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.hotTrackingTabAppearanceHolder.Appearance = value;
				this.NotifyPropChange(PropertyIds.HotTrackingTabAppearance);
			}
		}

		/// <summary>
		/// Returns true if an appearance has been created for the HotTrackingTabAppearance.
		/// </summary>
		[Browsable(false)]
		public bool HasHotTrackingTabAppearance
		{
			get { return this.hotTrackingTabAppearanceHolder != null && this.hotTrackingTabAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the HotTrackingTabAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeHotTrackingTabAppearance()
		{
			return this.HasHotTrackingTabAppearance && this.hotTrackingTabAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the HotTrackingTabAppearance.
		/// </summary>
		public void ResetHotTrackingTabAppearance()
		{
			if (this.hotTrackingTabAppearanceHolder != null)
				this.hotTrackingTabAppearanceHolder.Reset();
		}

		#endregion //HotTrackingTabAppearance

		#region SelectedTabAppearance

		/// <summary>
		/// Returns or sets the appearance used for the SelectedTabAppearance.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_SelectedTabAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase SelectedTabAppearance
		{
			get
			{
				if (this.selectedTabAppearanceHolder == null)
				{
					this.selectedTabAppearanceHolder = new AppearanceHolder();
					this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.manager != null)
					this.selectedTabAppearanceHolder.Collection = this.manager.Appearances;

				return this.selectedTabAppearanceHolder.Appearance;
			}
			set
			{
				if (this.selectedTabAppearanceHolder != null && this.selectedTabAppearanceHolder.HasAppearance && value == this.selectedTabAppearanceHolder.Appearance)
					return;

				if (this.selectedTabAppearanceHolder == null)
				{
					this.selectedTabAppearanceHolder = new AppearanceHolder();
					this.selectedTabAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.selectedTabAppearanceHolder.Appearance = value;
				this.NotifyPropChange(PropertyIds.SelectedTabAppearance);
			}
		}

		/// <summary>
		/// Returns true if an appearance has been created for the SelectedTabAppearance.
		/// </summary>
		[Browsable(false)]
		public bool HasSelectedTabAppearance
		{
			get { return this.selectedTabAppearanceHolder != null && this.selectedTabAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the SelectedTabAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeSelectedTabAppearance()
		{
			return this.HasSelectedTabAppearance && this.selectedTabAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the SelectedTabAppearance.
		/// </summary>
		public void ResetSelectedTabAppearance()
		{
			if (this.selectedTabAppearanceHolder != null)
				this.selectedTabAppearanceHolder.Reset();
		}

		#endregion //SelectedTabAppearance

		#region SlidingGroupAppearance

		/// <summary>
		/// Returns or sets the appearance used for the SlidingGroupAppearance.
		/// </summary>
		[LocalizedDescription("LD_PaneSettings_P_SlidingGroupAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase SlidingGroupAppearance
		{
			get
			{
				if (this.slidingGroupAppearanceHolder == null)
				{
					this.slidingGroupAppearanceHolder = new AppearanceHolder();
					this.slidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.manager != null)
					this.slidingGroupAppearanceHolder.Collection = this.manager.Appearances;

				return this.slidingGroupAppearanceHolder.Appearance;
			}
			set
			{
				if (this.slidingGroupAppearanceHolder != null && this.slidingGroupAppearanceHolder.HasAppearance && value == this.slidingGroupAppearanceHolder.Appearance)
					return;

				if (this.slidingGroupAppearanceHolder == null)
				{
					this.slidingGroupAppearanceHolder = new AppearanceHolder();
					this.slidingGroupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.slidingGroupAppearanceHolder.Appearance = value;
				this.NotifyPropChange(PropertyIds.SlidingGroupAppearance);
			}
		}

		/// <summary>
		/// Returns true if an appearance has been created for the SlidingGroupAppearance.
		/// </summary>
		[Browsable(false)]
		public bool HasSlidingGroupAppearance
		{
			get { return this.slidingGroupAppearanceHolder != null && this.slidingGroupAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the SlidingGroupAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeSlidingGroupAppearance()
		{
			return this.HasSlidingGroupAppearance && this.slidingGroupAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the SlidingGroupAppearance.
		/// </summary>
		public void ResetSlidingGroupAppearance()
		{
			if (this.slidingGroupAppearanceHolder != null)
				this.slidingGroupAppearanceHolder.Reset();
		}

		#endregion //SlidingGroupAppearance


		#region ShouldSerialize / Reset

		/// <summary>
		/// Returns true if any property is set to a non-default value.
		/// </summary>
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeAllowClose() ||
				this.ShouldSerializeAllowDockAsTab() ||
				this.ShouldSerializeAllowDockBottom() ||
				this.ShouldSerializeAllowDockLeft() ||
				this.ShouldSerializeAllowDockRight() ||
				this.ShouldSerializeAllowDockTop() ||
				this.ShouldSerializeAllowDragging() ||
				this.ShouldSerializeAllowFloating() ||
				this.ShouldSerializeAllowMaximize() ||
				this.ShouldSerializeAllowMinimize() ||
				this.ShouldSerializeAllowResize() ||
				this.ShouldSerializeShowCaption() ||
				this.ShouldSerializeCanDisplayAsMdiChild() ||
				this.ShouldSerializeShowTabImage() ||
				this.ShouldSerializeDoubleClickAction() ||
				this.ShouldSerializeGrabHandleStyle() ||
				this.ShouldSerializeBorderStyleCaption() ||
				this.ShouldSerializeBorderStylePane() ||
				this.ShouldSerializePaddingLeft() ||
				this.ShouldSerializePaddingTop() ||
				this.ShouldSerializePaddingRight() ||
				this.ShouldSerializePaddingBottom() ||
				this.ShouldSerializeTabWidth() ||
				this.ShouldSerializeAppearance() ||
				this.ShouldSerializeCaptionAppearance() ||
				this.ShouldSerializeActiveCaptionAppearance() ||
				this.ShouldSerializeActivePaneAppearance() ||
				this.ShouldSerializeTabAppearance() ||
				this.ShouldSerializeActiveTabAppearance() ||
				this.ShouldSerializeHotTrackingTabAppearance() ||
				this.ShouldSerializeSelectedTabAppearance() ||
				this.ShouldSerializeSlidingGroupAppearance() ||
				this.Tag != null;
		}

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public void Reset()
		{
			this.ResetAllowClose();
			this.ResetAllowDockAsTab();
			this.ResetAllowDockBottom();
			this.ResetAllowDockLeft();
			this.ResetAllowDockRight();
			this.ResetAllowDockTop();
			this.ResetAllowDragging();
			this.ResetAllowFloating();
			this.ResetAllowMaximize();
			this.ResetAllowMinimize();
			this.ResetAllowResize();
			this.ResetShowCaption();
			this.ResetCanDisplayAsMdiChild();
			this.ResetShowTabImage();
			this.ResetDoubleClickAction();
			this.ResetGrabHandleStyle();
			this.ResetBorderStyleCaption();
			this.ResetBorderStylePane();
			this.ResetPaddingLeft();
			this.ResetPaddingTop();
			this.ResetPaddingRight();
			this.ResetPaddingBottom();
			this.ResetTabWidth();
			this.ResetAppearance();
			this.ResetCaptionAppearance();
			this.ResetActiveCaptionAppearance();
			this.ResetActivePaneAppearance();
			this.ResetTabAppearance();
			this.ResetActiveTabAppearance();
			this.ResetHotTrackingTabAppearance();
			this.ResetSelectedTabAppearance();
			this.ResetSlidingGroupAppearance();
			this.NotifyPropChange(PropertyIds.Settings);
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

		internal void InitializeFrom(PaneSettings source)
		{
			if (source == null)
				return;

			this.allowClose = source.allowClose;
			this.allowDockAsTab = source.allowDockAsTab;
			this.allowDockBottom = source.allowDockBottom;
			this.allowDockLeft = source.allowDockLeft;
			this.allowDockRight = source.allowDockRight;
			this.allowDockTop = source.allowDockTop;
			this.allowDragging = source.allowDragging;
			this.allowFloating = source.allowFloating;
			this.allowMaximize = source.allowMaximize;
			this.allowMinimize = source.allowMinimize;
			this.allowResize = source.allowResize;
			this.showCaption = source.showCaption;
			this.canDisplayAsMdiChild = source.canDisplayAsMdiChild;
			this.showTabImage = source.showTabImage;
			this.doubleClickAction = source.doubleClickAction;
			this.grabHandleStyle = source.grabHandleStyle;
			this.borderStyleCaption = source.borderStyleCaption;
			this.borderStylePane = source.borderStylePane;
			this.paddingLeft = source.paddingLeft;
			this.paddingTop = source.paddingTop;
			this.paddingRight = source.paddingRight;
			this.paddingBottom = source.paddingBottom;
			this.tabWidth = source.tabWidth;
			if (source.HasAppearance)
				this.Appearance = (AppearanceBase)source.Appearance.Clone();
			if (source.HasCaptionAppearance)
				this.CaptionAppearance = (AppearanceBase)source.CaptionAppearance.Clone();
			if (source.HasActiveCaptionAppearance)
				this.ActiveCaptionAppearance = (AppearanceBase)source.ActiveCaptionAppearance.Clone();
			if (source.HasActivePaneAppearance)
				this.ActivePaneAppearance = (AppearanceBase)source.ActivePaneAppearance.Clone();
			if (source.HasTabAppearance)
				this.TabAppearance = (AppearanceBase)source.TabAppearance.Clone();
			if (source.HasActiveTabAppearance)
				this.ActiveTabAppearance = (AppearanceBase)source.ActiveTabAppearance.Clone();
			if (source.HasHotTrackingTabAppearance)
				this.HotTrackingTabAppearance = (AppearanceBase)source.HotTrackingTabAppearance.Clone();
			if (source.HasSelectedTabAppearance)
				this.SelectedTabAppearance = (AppearanceBase)source.SelectedTabAppearance.Clone();
			if (source.HasSlidingGroupAppearance)
				this.SlidingGroupAppearance = (AppearanceBase)source.SlidingGroupAppearance.Clone();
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
			if (this.appearanceHolder != null && propChange.Source == this.appearanceHolder)
			{
				this.NotifyPropChange(PropertyIds.Appearance, propChange);
				return;
			}

			if (this.captionAppearanceHolder != null && propChange.Source == this.captionAppearanceHolder)
			{
				this.NotifyPropChange(PropertyIds.CaptionAppearance, propChange);
				return;
			}

			if (this.activeCaptionAppearanceHolder != null && propChange.Source == this.activeCaptionAppearanceHolder)
			{
				this.NotifyPropChange(PropertyIds.ActiveCaptionAppearance, propChange);
				return;
			}

			if (this.activePaneAppearanceHolder != null && propChange.Source == this.activePaneAppearanceHolder)
			{
				this.NotifyPropChange(PropertyIds.ActivePaneAppearance, propChange);
				return;
			}

			if (this.tabAppearanceHolder != null && propChange.Source == this.tabAppearanceHolder)
			{
				this.NotifyPropChange(PropertyIds.TabAppearance, propChange);
				return;
			}

			if (this.activeTabAppearanceHolder != null && propChange.Source == this.activeTabAppearanceHolder)
			{
				this.NotifyPropChange(PropertyIds.ActiveTabAppearance, propChange);
				return;
			}

			if (this.hotTrackingTabAppearanceHolder != null && propChange.Source == this.hotTrackingTabAppearanceHolder)
			{
				this.NotifyPropChange(PropertyIds.HotTrackingTabAppearance, propChange);
				return;
			}

			if (this.selectedTabAppearanceHolder != null && propChange.Source == this.selectedTabAppearanceHolder)
			{
				this.NotifyPropChange(PropertyIds.SelectedTabAppearance, propChange);
				return;
			}

			if (this.slidingGroupAppearanceHolder != null && propChange.Source == this.slidingGroupAppearanceHolder)
			{
				this.NotifyPropChange(PropertyIds.SlidingGroupAppearance, propChange);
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
			if (this.ShouldSerializeAllowClose())
				Utils.SerializeProperty(info, "AllowClose", this.allowClose);

			if (this.ShouldSerializeAllowDockAsTab())
				Utils.SerializeProperty(info, "AllowDockAsTab", this.allowDockAsTab);

			if (this.ShouldSerializeAllowDockBottom())
				Utils.SerializeProperty(info, "AllowDockBottom", this.allowDockBottom);

			if (this.ShouldSerializeAllowDockLeft())
				Utils.SerializeProperty(info, "AllowDockLeft", this.allowDockLeft);

			if (this.ShouldSerializeAllowDockRight())
				Utils.SerializeProperty(info, "AllowDockRight", this.allowDockRight);

			if (this.ShouldSerializeAllowDockTop())
				Utils.SerializeProperty(info, "AllowDockTop", this.allowDockTop);

			if (this.ShouldSerializeAllowDragging())
				Utils.SerializeProperty(info, "AllowDragging", this.allowDragging);

			if (this.ShouldSerializeAllowFloating())
				Utils.SerializeProperty(info, "AllowFloating", this.allowFloating);

			if (this.ShouldSerializeAllowMaximize())
				Utils.SerializeProperty(info, "AllowMaximize", this.allowMaximize);

			if (this.ShouldSerializeAllowMinimize())
				Utils.SerializeProperty(info, "AllowMinimize", this.allowMinimize);

			if (this.ShouldSerializeAllowResize())
				Utils.SerializeProperty(info, "AllowResize", this.allowResize);

			if (this.ShouldSerializeShowCaption())
				Utils.SerializeProperty(info, "ShowCaption", this.showCaption);

			if (this.ShouldSerializeCanDisplayAsMdiChild())
				Utils.SerializeProperty(info, "CanDisplayAsMdiChild", this.canDisplayAsMdiChild);

			if (this.ShouldSerializeShowTabImage())
				Utils.SerializeProperty(info, "ShowTabImage", this.showTabImage);

			if (this.ShouldSerializeDoubleClickAction())
				Utils.SerializeProperty(info, "DoubleClickAction", this.doubleClickAction);

			if (this.ShouldSerializeGrabHandleStyle())
				Utils.SerializeProperty(info, "GrabHandleStyle", this.grabHandleStyle);

			if (this.ShouldSerializeBorderStyleCaption())
				Utils.SerializeProperty(info, "BorderStyleCaption", this.borderStyleCaption);

			if (this.ShouldSerializeBorderStylePane())
				Utils.SerializeProperty(info, "BorderStylePane", this.borderStylePane);

			if (this.ShouldSerializePaddingLeft())
				Utils.SerializeProperty(info, "PaddingLeft", this.paddingLeft);

			if (this.ShouldSerializePaddingTop())
				Utils.SerializeProperty(info, "PaddingTop", this.paddingTop);

			if (this.ShouldSerializePaddingRight())
				Utils.SerializeProperty(info, "PaddingRight", this.paddingRight);

			if (this.ShouldSerializePaddingBottom())
				Utils.SerializeProperty(info, "PaddingBottom", this.paddingBottom);

			if (this.ShouldSerializeTabWidth())
				Utils.SerializeProperty(info, "TabWidth", this.tabWidth);

			if (this.ShouldSerializeAppearance())
				Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);

			if (this.ShouldSerializeCaptionAppearance())
				Utils.SerializeProperty(info, "CaptionAppearance", this.captionAppearanceHolder);

			if (this.ShouldSerializeActiveCaptionAppearance())
				Utils.SerializeProperty(info, "ActiveCaptionAppearance", this.activeCaptionAppearanceHolder);

			if (this.ShouldSerializeActivePaneAppearance())
				Utils.SerializeProperty(info, "ActivePaneAppearance", this.activePaneAppearanceHolder);

			if (this.ShouldSerializeTabAppearance())
				Utils.SerializeProperty(info, "TabAppearance", this.tabAppearanceHolder);

			if (this.ShouldSerializeActiveTabAppearance())
				Utils.SerializeProperty(info, "ActiveTabAppearance", this.activeTabAppearanceHolder);

			if (this.ShouldSerializeHotTrackingTabAppearance())
				Utils.SerializeProperty(info, "HotTrackingTabAppearance", this.hotTrackingTabAppearanceHolder);

			if (this.ShouldSerializeSelectedTabAppearance())
				Utils.SerializeProperty(info, "SelectedTabAppearance", this.selectedTabAppearanceHolder);

			if (this.ShouldSerializeSlidingGroupAppearance())
				Utils.SerializeProperty(info, "SlidingGroupAppearance", this.slidingGroupAppearanceHolder);

			if (this.Tag != null && this.Tag.GetType().IsSerializable)
				Utils.SerializeProperty(info, "Tag", this.Tag);
		}

		#endregion ISerializable Members
	}
}
