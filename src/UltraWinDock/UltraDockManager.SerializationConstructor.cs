/*
 * Rebuilds an UltraDockManager from a SerializationInfo and exposes a few of its settings. The
 * constructor first runs the parameterless constructor, so fields start from the values set there,
 * then walks each serialized entry once. Names starting with the unpinned tab prefix go into a
 * four-slot array indexed by tab area side. Every other name is matched exactly to a field or
 * property, and a name with no match is skipped. The properties below read the same fields, and
 * the two Resolved getters turn a Default border style into a concrete one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
	public partial class UltraDockManager
	{
		#region Constructor (Serialization)

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraDockManager"/> class from a saved layout.
		/// </summary>
		/// <remarks>
		/// <p class="body">Only the keys written by GetObjectData are read; a missing key leaves the default.
		/// The instance holds the layout that LoadFromBinary and LoadFromXML copy with InitializeFrom.</p>
		/// </remarks>
		protected UltraDockManager(SerializationInfo info, StreamingContext context)
			: this()
		{
			// Walking the entries instead of asking for each key by name lets absent keys pass
			// without error and lets the unpinned tab entries carry any suffix after their shared
			// prefix.
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while (infoEnum.MoveNext())
			{
				SerializationEntry entry = infoEnum.Current;

				// This is an ordinal prefix match, so any suffix is accepted; the slot the entry
				// fills comes from the deserialized object's TabAreaSide, not from the entry name.
				if (entry.Name.StartsWith("UnpinnedTabInfo", StringComparison.Ordinal))
				{
					// The as cast gives null when the result is not an UnpinnedTabAreaInfo, and
					// such an entry is dropped without error.
					UnpinnedTabAreaInfo unpinnedInfo = Utils.DeserializeProperty(entry, typeof(UnpinnedTabAreaInfo), null) as UnpinnedTabAreaInfo;

					if (unpinnedInfo != null)
					{
						// The array is created only on the first usable entry, so it stays null
						// when the layout holds no unpinned tab info.
						if (this.serializedUnpinnedInfo == null)
							this.serializedUnpinnedInfo = new UnpinnedTabAreaInfo[4];

						// The slot index is the integer value of the side, so it must lie between
						// 0 and 3. If two entries carry the same side, the later one stays in the
						// slot. For example, an info whose side converts to 2 is stored at index
						// 2, whatever its entry name was.
						this.serializedUnpinnedInfo[(int)unpinnedInfo.TabAreaSide] = unpinnedInfo;
					}

					continue;
				}

				// Names are compared exactly and case-sensitively, and if a name appears twice the
				// later entry overwrites the earlier value. Value-type settings pass the field's
				// current value, set by the chained constructor, as the third argument.
				switch (entry.Name)
				{
					case "Appearances":
						// Object-valued settings such as this collection pass null as the third
						// argument. The field is replaced by the returned object rather than the
						// existing instance being filled.
						this.appearances = (AppearancesCollection)Utils.DeserializeProperty(entry, typeof(AppearancesCollection), null);
						break;
					case "AutoHideDelay":
						// The value is written straight to the field, so the non-negative check in
						// the AutoHideDelay setter is not applied to a loaded value.
						this.autoHideDelay = (int)Utils.DeserializeProperty(entry, typeof(int), this.autoHideDelay);
						break;
					case "BorderStyleSplitterBars":
						this.borderStyleSplitterBars = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.borderStyleSplitterBars);
						break;
					case "BorderStyleUnpinnedTabArea":
						this.borderStyleUnpinnedTabArea = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.borderStyleUnpinnedTabArea);
						break;
					case "ControlPanes":
						this.controlPanes = (DockableControlPanesCollection)Utils.DeserializeProperty(entry, typeof(DockableControlPanesCollection), null);
						break;
					case "DefaultGroupSettings":
						this.defaultGroupSettings = (GroupSettings)Utils.DeserializeProperty(entry, typeof(GroupSettings), null);
						break;
					case "DefaultPaneSettings":
						this.defaultPaneSettings = (PaneSettings)Utils.DeserializeProperty(entry, typeof(PaneSettings), null);
						break;
					case "DragWindowStyle":
						this.dragWindowStyle = (DragWindowStyle)Utils.DeserializeProperty(entry, typeof(DragWindowStyle), this.dragWindowStyle);
						break;
					case "Cursor":
						// Unlike most cases, this one assigns through the property, so the Cursor
						// setter runs during construction.
						this.Cursor = (Cursor)Utils.DeserializeProperty(entry, typeof(Cursor), null);
						break;
					case "DockAreas":
						this.dockAreas = (DockAreasCollection)Utils.DeserializeProperty(entry, typeof(DockAreasCollection), null);
						break;
					case "ImageSizeCaption":
						this.imageSizeCaption = (Size)Utils.DeserializeProperty(entry, typeof(Size), this.imageSizeCaption);
						break;
					case "ImageSizeTab":
						this.imageSizeTab = (Size)Utils.DeserializeProperty(entry, typeof(Size), this.imageSizeTab);
						break;
					case "ScaleImages":
						this.scaleImages = (ScaleImage)Utils.DeserializeProperty(entry, typeof(ScaleImage), this.scaleImages);
						break;
					case "ShowCloseButton":
						this.showCloseButton = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.showCloseButton);
						break;
					case "ShowFloatingWindows":
						this.showFloatingWindows = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.showFloatingWindows);
						break;
					case "ShowMaximizeButton":
						this.showMaximizeButton = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.showMaximizeButton);
						break;
					case "ShowMinimizeButton":
						this.showMinimizeButton = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.showMinimizeButton);
						break;
					case "ShowPinButton":
						this.showPinButton = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.showPinButton);
						break;
					case "ShowToolTips":
						this.showToolTips = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.showToolTips);
						break;
					case "SplitterBarAppearance":
						// Each appearance holder is replaced whole by the deserialized holder, in
						// the same way as the collections.
						this.splitterBarAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "UnpinnedTabAreaAppearance":
						this.unpinnedTabAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "SplitterBarWidth":
						this.splitterBarWidth = (int)Utils.DeserializeProperty(entry, typeof(int), this.splitterBarWidth);
						break;
					case "UseDefaultContextMenus":
						this.useDefaultContextMenus = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.useDefaultContextMenus);
						break;
					case "ShowUnpinnedTabAreas":
						this.showUnpinnedTabAreas = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.showUnpinnedTabAreas);
						break;
					case "CaptionButtonStyle":
						this.captionButtonStyle = (UIElementButtonStyle)Utils.DeserializeProperty(entry, typeof(UIElementButtonStyle), this.captionButtonStyle);
						break;
					case "HotTracking":
						this.hotTracking = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.hotTracking);
						break;
					case "DragWindowColor":
						this.dragWindowColor = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.dragWindowColor);
						break;
					case "DragWindowOpacity":
						// The opacity is taken as stored; this constructor applies no range check
						// to it.
						this.dragWindowOpacity = (double)Utils.DeserializeProperty(entry, typeof(double), this.dragWindowOpacity);
						break;
					case "CaptionButtonAlignment":
						this.captionButtonAlignment = (CaptionButtonAlignment)Utils.DeserializeProperty(entry, typeof(CaptionButtonAlignment), this.captionButtonAlignment);
						break;
					case "ShowDisabledButtons":
						this.showDisabledButtons = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.showDisabledButtons);
						break;
					case "AnimationEnabled":
						this.animationEnabled = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.animationEnabled);
						break;
					case "AnimationSpeed":
						this.animationSpeed = (AnimationSpeed)Utils.DeserializeProperty(entry, typeof(AnimationSpeed), this.animationSpeed);
						break;
					case "WindowStyle":
						this.windowStyle = (WindowStyle)Utils.DeserializeProperty(entry, typeof(WindowStyle), this.windowStyle);
						break;
					case "CaptionStyle":
						this.captionStyle = (CaptionStyle)Utils.DeserializeProperty(entry, typeof(CaptionStyle), this.captionStyle);
						break;
					case "ImageTransparentColor":
						this.imageTransparentColor = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.imageTransparentColor);
						break;
					case "AllowDrop":
						this.allowDrop = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.allowDrop);
						break;
					case "AlphaBlendMode":
						// AlphaBlendMode, UseOsThemes and UseFlatMode also go through their
						// properties. Each reads the current property value as the third argument
						// and writes the result back through the setter.
						this.AlphaBlendMode = (AlphaBlendMode)Utils.DeserializeProperty(entry, typeof(AlphaBlendMode), this.AlphaBlendMode);
						break;
					case "UseOsThemes":
						this.UseOsThemes = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.UseOsThemes);
						break;
					case "UseFlatMode":
						this.UseFlatMode = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.UseFlatMode);
						break;
					case "CompressUnpinnedTabs":
						this.compressUnpinnedTabs = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.compressUnpinnedTabs);
						break;
					case "UnpinnedTabStyle":
						this.unpinnedTabStyle = (UltraWinTabs.TabStyle)Utils.DeserializeProperty(entry, typeof(UltraWinTabs.TabStyle), this.unpinnedTabStyle);
						break;
					case "UnpinnedTabHoverAction":
						this.unpinnedTabHoverAction = (UnpinnedTabHoverAction)Utils.DeserializeProperty(entry, typeof(UnpinnedTabHoverAction), this.unpinnedTabHoverAction);
						break;
					case "LayoutStyle":
						this.layoutStyle = (DockAreaLayoutStyle)Utils.DeserializeProperty(entry, typeof(DockAreaLayoutStyle), this.layoutStyle);
						break;
					case "ShowMenuButton":
						this.showMenuButton = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.showMenuButton);
						break;
					case "NavigatorSettings":
						this.navigatorSettings = (NavigatorSettings)Utils.DeserializeProperty(entry, typeof(NavigatorSettings), null);
						break;
					case "VerticalCaptionGrabHandleHeight":
						this.verticalCaptionGrabHandleHeight = (int)Utils.DeserializeProperty(entry, typeof(int), this.verticalCaptionGrabHandleHeight);
						break;
					case "HorizontalCaptionGrabHandleWidth":
						this.horizontalCaptionGrabHandleWidth = (int)Utils.DeserializeProperty(entry, typeof(int), this.horizontalCaptionGrabHandleWidth);
						break;
					case "DragIndicatorStyle":
						this.dragIndicatorStyle = (DragIndicatorStyle)Utils.DeserializeProperty(entry, typeof(DragIndicatorStyle), this.dragIndicatorStyle);
						break;
					case "HideFloatingPanesWhenDeactivated":
						this.hideFloatingPanesWhenDeactivated = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.hideFloatingPanesWhenDeactivated);
						break;
				}
			}
		}

		#endregion //Constructor (Serialization)

		#region ActivePane

		/// <summary>
		/// Returns the <see cref="DockableControlPane"/> that contains the focus, or null.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DockableControlPane ActivePane
		{
			// There is no setter, so callers can only observe the active pane; the field is
			// changed elsewhere in the class.
			get { return this.activePane; }
		}

		#endregion //ActivePane

		#region AutoHideDelay

		/// <summary>
		/// Returns or sets the time in milliseconds before an unpinned pane that lost the mouse slides closed.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_AutoHideDelay")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AutoHideDelayDefault)]
		public int AutoHideDelay
		{
			get { return this.autoHideDelay; }
			set
			{
				// Zero is accepted; only a negative delay throws, with the property name given as
				// the parameter name.
				if (value < 0)
					throw new ArgumentOutOfRangeException("AutoHideDelay");

				this.autoHideDelay = value;
			}
		}

		#endregion //AutoHideDelay

		#region BorderStyleSplitterBarsResolved / BorderStyleUnpinnedTabAreaResolved

		/// <summary>
		/// This is the border style actually used for splitter bars. It returns the set value
		/// unless that value is Default, in which case BorderStyleSplitterDefault is returned.
		/// </summary>
		internal UIElementBorderStyle BorderStyleSplitterBarsResolved
		{
			get
			{
				if (this.borderStyleSplitterBars != UIElementBorderStyle.Default)
					return this.borderStyleSplitterBars;

				return this.BorderStyleSplitterDefault;
			}
		}

		/// <summary>
		/// The unpinned tab area is resolved the same way, except that Default maps to None; any
		/// other value is returned as set.
		/// </summary>
		internal UIElementBorderStyle BorderStyleUnpinnedTabAreaResolved
		{
			get
			{
				if (this.borderStyleUnpinnedTabArea != UIElementBorderStyle.Default)
					return this.borderStyleUnpinnedTabArea;

				return UIElementBorderStyle.None;
			}
		}

		#endregion //BorderStyleSplitterBarsResolved / BorderStyleUnpinnedTabAreaResolved

		#region TextRenderingMode

		/// <summary>
		/// The field starts at Default. No case in the serialization constructor reads it, so it is
		/// not restored from a saved layout.
		/// </summary>
		private TextRenderingMode textRenderingMode = TextRenderingMode.Default;

		/// <summary>
		/// Returns or sets how the text of the panes and tabs is drawn.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_TextRenderingMode")]
		[LocalizedCategory("LC_Display")]
		[DefaultValue(TextRenderingMode.Default)]
		public TextRenderingMode TextRenderingMode
		{
			get { return this.textRenderingMode; }
			// The value is stored as given, with no range check and no redraw.
			set { this.textRenderingMode = value; }
		}

		#endregion //TextRenderingMode
	}
}
