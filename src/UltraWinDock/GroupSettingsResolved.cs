/*
 * Resolves the effective display settings of one tab group by walking a fixed fallback chain. The
 * chain runs from the group's own GroupSettings to the manager's DefaultGroupSettings, then to a
 * value derived from the docked edge or window style, and finally to a built-in constant. Apart
 * from TabStyle, which is cached per pane through StyleUtils, every property reads the live
 * settings on each call. Only the group and an optional manager override are held as state. The
 * properties build on one another: TabLocation mirrors CaptionLocation, IsVerticalTab and
 * ResolveTabAreaAppearance use TabLocation, and SlidingGroupButtonStyle reads
 * SlidingGroupOrientation. ResolveTabAreaAppearance merges style roles, both settings objects and
 * window-style colours into one AppearanceData.
 */
#region Using directives
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.AppStyling;

using Shared = Infragistics.Shared;
using System;
#endregion // Using directives

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Provides access to the resolved property values for a <see cref="DockableGroupPane"/>.
	/// </summary>
	public class GroupSettingsResolved
	{
		/// <summary>
		/// Optional explicit manager. When set, it takes precedence over the group's own manager in
		/// the Manager getter; when null, the group is asked instead.
		/// </summary>
		private UltraDockManager manager;
		/// <summary>
		/// The group being resolved. It may be null or disposed, so every property checks HasGroup
		/// before reading its GroupSettings.
		/// </summary>
		private DockableGroupPane group;

		#region SlidingGroupButtonStyleDefault

		/// <summary>
		/// Last-resort button style, both for the no-group or no-manager path and as the default
		/// handed to StyleUtils.CalculateButtonStyle.
		/// </summary>
		internal const UIElementButtonStyle SlidingGroupButtonStyleDefault = UIElementButtonStyle.Button3D;

		#endregion // SlidingGroupButtonStyleDefault

		#region CaptionLocationDefault

		/// <summary>
		/// Reached only when neither settings object sets a caption location and the
		/// vertical-caption rule in CaptionLocation does not apply, for example for a group outside
		/// any dock area.
		/// </summary>
		internal const Location CaptionLocationDefault = Location.Top;

		#endregion // CaptionLocationDefault

		#region SlidingGroupOrientationDefault

		internal const DefaultableOrientation SlidingGroupOrientationDefault = DefaultableOrientation.Horizontal;

		#endregion // SlidingGroupOrientationDefault

		#region TabLocationDefault

		/// <summary>
		/// Reached only if CaptionLocation resolves to something other than the four sides, because
		/// TabLocation otherwise mirrors the caption.
		/// </summary>
		internal const Location TabLocationDefault = Location.Bottom;

		#endregion // TabLocationDefault

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref=" GroupSettingsResolved" /> class.
		/// </summary>
		/// <param name="pane">The resolution context pane.</param>
		public GroupSettingsResolved(DockableGroupPane pane)
		{
			this.group = pane;
		}

		#endregion // Constructor
		
		#region Private\Internal Properties

		#region Manager

		/// <summary>
		/// The group fallback tests the group only for null, not for Disposed as HasGroup does. The
		/// result can still be null when there is neither an explicit manager nor a group.
		/// </summary>
		internal UltraDockManager Manager
		{
			get
			{
				if (this.manager != null)
					return this.manager;

				if (this.group != null)
					return this.Group.Manager;

				return null;
			}
			set
			{
				this.manager = value;
			}
		}

		#endregion //Manager

		#region HasGroup

		/// <summary>
		/// A disposed group counts as absent, so every resolved property skips its local settings
		/// and drops to the manager defaults.
		/// </summary>
		private bool HasGroup
		{
			get { return this.group != null && !this.group.Disposed; }
		}

		#endregion //HasGroup

		#region HasManager

		private bool HasManager
		{
			get { return this.Manager != null; }
		}

		#endregion //HasManager

		#region Group

		private DockableGroupPane Group
		{
			get { return this.group; }
		}

		#endregion //Group	
		
		#endregion //Private\Internal Properties

		#region Public Properties

		#region CaptionLocation

		/// <summary>
		/// Returns the resolved <see cref="DockableGroupPane.CaptionLocation"/>.
		/// </summary>
		[Browsable(false)]
		public Location CaptionLocation
		{
			// Checks the group setting, then the manager default, then the vertical-caption rule,
			// then the Top constant. Location.Default is never returned.
			get
			{
				if (this.HasGroup && this.Group.GroupSettings.CaptionLocation != Location.Default)
					return this.Group.GroupSettings.CaptionLocation;

				if (this.HasManager && this.Manager.DefaultGroupSettings.CaptionLocation != Location.Default)
					return this.Manager.DefaultGroupSettings.CaptionLocation;

				// Applies only in IsVCStyleCaption mode and only for a group inside a dock area.
				// For example, a group in a DockedBottom area resolves to Left, while one in a
				// DockedRight area resolves to Top.
				if (this.HasManager && this.Manager.IsVCStyleCaption && this.HasGroup && this.Group.DockAreaPane != null)
				{
					DockedLocation loc = this.Group.DockAreaPane.DockedLocation;

					if (loc == DockedLocation.DockedBottom ||
						loc == DockedLocation.DockedTop)
						return Location.Left;
					else
						return Location.Top;
				}

				return CaptionLocationDefault;
			}
		}

		#endregion //CaptionLocation

		#region CloseButtonBehavior

		/// <summary>
		/// Returns the resolved <see cref="DockableGroupPane.CloseButtonBehavior"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The CloseButtonBehavior determines what UI element should be used to monitor
		/// user clicks so they can be interpreted as the Close buttons were used. The possible
		/// values are represented by the <see cref="CloseButtonBehavior"/> enumeration. The
		/// default value of CloseButtonBehavior.CloseActiveTab indicates that the current tab
		/// will be closed. Setting it to one of the remaining three values will either close the
		/// full DockableGroup containing the tab, the parent DockAreaPane, or cause the event
		/// for the Close Button to fire.
		/// </p>
		/// </remarks>
		[Browsable(false)]
		public CloseButtonBehavior CloseButtonBehavior
		{
			get
			{
				
				// Checks the group setting, then the manager default, then CloseActiveTab, so
				// callers never receive CloseButtonBehavior.Default.
				if (HasGroup && this.Group.GroupSettings.CloseButtonBehavior != CloseButtonBehavior.Default)
					return this.Group.GroupSettings.CloseButtonBehavior;

				if (HasManager && this.Manager.DefaultGroupSettings.CloseButtonBehavior  != CloseButtonBehavior.Default)
					return this.Manager.DefaultGroupSettings.CloseButtonBehavior;

				return CloseButtonBehavior.CloseActiveTab;

				
			}
		}

		#endregion //CloseButtonBehavior

		#region CloseButtonLocation
		/// <summary>
		/// Returns the resolved <see cref="DockableGroupPane.CloseButtonLocation"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>CloseButtonLocation</b> determines where the 'Close' button will be
		/// displayed for a particular <see cref="DockableGroupPane"/>. Two possible values
		/// of the <see cref="CloseButtonLocation"/> enum are supported.
		/// The default CloseButtonLocation.Caption option specifies that the 'Close'
		/// button will appear on the caption bar at the top of the <b>DockableGroupPane</b>. The
		/// alternative CloseButtonLocation.Tabs option specifies that the 'Close'
		/// button will be placed at the end of the visible portion of the tab row.
		/// </p>
		/// <p class="body">
		/// The final outcome is that if the group manages to display the 'Close'
		/// button on the tab row, no other 'Close' button will be displayed on the
		/// caption bar. This rule also extends to 'DockAreaPanes' so if all of the
		/// DockableGroups in a DockAreaPane have the CloseButtonLocation.Tabs option,
		/// no 'Close' buttons will appear in the caption bar of the DockAreaPane.
		/// <seealso cref="CloseButtonLocation"/>
		/// </p>
		/// </remarks>
		[Browsable(false)]
		public CloseButtonLocation CloseButtonLocation
		{
			get
			{
                // Uses the same group-then-manager order, ending at Caption when neither level
                // chooses a location.
                if (HasGroup && this.Group.GroupSettings.CloseButtonLocation != CloseButtonLocation.Default)
                    return this.Group.GroupSettings.CloseButtonLocation;

                if (HasManager && this.Manager.DefaultGroupSettings.CloseButtonLocation != CloseButtonLocation.Default)
                    return this.Manager.DefaultGroupSettings.CloseButtonLocation;

                return CloseButtonLocation.Caption;
			}
		}

		#endregion //CloseButtonLocation	
	
		#region PinButtonBehavior

		/// <summary>
		/// Returns the resolved <see cref="DockableGroupPane.PinButtonBehavior"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The PinButtonBehavior determines what UI element should be used to monitor user clicks so they can be interpreted as the Pin 
		/// button was used. The options are represented by the <see cref="PinButtonBehavior"/> enumeration. The default value of 
		/// PinButtonBehavior.PinTabGroup indicates that the entire
		/// DockableGroup containing the tab being "pinned" or "unpinned" is what will be affected. Setting the property to
		/// PinButtonBehavior.PinTab indicates that only the tab being "pinned" or "unpinned"should be affected.
		/// </p>
		/// </remarks>
		[Browsable(false)]
		public PinButtonBehavior PinButtonBehavior
		{
			get
			{

				// Resolves in the same order and falls back to PinTabGroup, so by default pinning
				// affects the whole group.
				if (HasGroup && this.Group.GroupSettings.PinButtonBehavior != PinButtonBehavior.Default)
					return this.Group.GroupSettings.PinButtonBehavior;

				if (HasManager && this.Manager.DefaultGroupSettings.PinButtonBehavior  != PinButtonBehavior.Default)
					return this.Manager.DefaultGroupSettings.PinButtonBehavior;

				return PinButtonBehavior.PinTabGroup;
                
			}
		}

		#endregion //PinButtonBehavior

		#region SlidingGroupButtonStyle

		/// <summary>
		/// Returns the resolved <see cref="DockableGroupPane.SlidingGroupButtonStyle"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The SlidingGroupButtonStyle determines the visual appearance of the tab buttons of a tab group pane when it is unpinned and 
		/// the tab buttons are activated via a slideout. When this property is not specified by its group (i.e. it's default value), 
		/// the visual appearance of the tab buttons defaults to their normal appearance as determined by the SetDefaultUIType method of the ButtonAppearance 
		/// class.</p>
		/// </remarks>
		[Browsable(false)]
		public UIElementButtonStyle SlidingGroupButtonStyle 
		{
			get
			{
				// This local can still be Default after the chain below when no level and no
				// Office2007 window style supplies a value.
				UIElementButtonStyle styleToUse;

				// Check local instance
				if (this.HasGroup 
					&& this.Group.GroupSettings.SlidingGroupButtonStyle != UIElementButtonStyle.Default )
				{
					styleToUse = this.Group.GroupSettings.SlidingGroupButtonStyle;
				}
					// Check default settings
				else if (this.HasManager 
						&& this.Manager.DefaultGroupSettings.SlidingGroupButtonStyle != UIElementButtonStyle.Default )
				{
					styleToUse = this.Manager.DefaultGroupSettings.SlidingGroupButtonStyle;
				}
					// Office style
				else if (this.HasManager 
						&& this.Manager.WindowStyleResolved == WindowStyle.Office2007)
				{
					// The scrollbar-style button is used only for the Office2007 window style, and
					// only when neither settings level chose a style.
					styleToUse = UIElementButtonStyle.Office2007ScrollbarButton;
				}
				else
				{
					styleToUse = UIElementButtonStyle.Default;
				}

				// With both a live group and a manager present, StyleUtils.CalculateButtonStyle
				// has the final say. It receives the group's sliding-header role, a
				// cached-property id picked by the resolved orientation, the chain's result and
				// Button3D as the default.
				if (this.HasGroup && this.HasManager)
				{	
					return StyleUtils.CalculateButtonStyle
						(
							this.group, 
							group.UIRoleChildSlidingGroupHeader, 
							this.SlidingGroupOrientation == DefaultableOrientation.Vertical ? StyleUtils.CachedProperty.TabSlidingGroupButtonStyleVertical : StyleUtils.CachedProperty.TabSlidingGroupButtonStyleHorizontal, 
							styleToUse,
							SlidingGroupButtonStyleDefault);
				}

				// Without a group or a manager, Default is mapped to Button3D. For example, a null
				// pane and no manager give Button3D.
				return styleToUse == UIElementButtonStyle.Default 
					? SlidingGroupButtonStyleDefault 
					: styleToUse;
			}
		}

		#endregion //SlidingGroupButtonStyle
		
		#region SlidingGroupOrientation

		/// <summary>
		/// Returns the resolved <see cref="DockableGroupPane.SlidingGroupOrientation"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>SlidingGroupOrientation</b> property determines how the tab buttons for the group are arranged when the group is in 'sliding' mode
		/// (i.e. the group is unpinned). It can be set to horizontal of vertical to each of those arrangements respectively. When it is set
		/// to <see cref="DefaultableOrientation.Default"/>, the position of the <see cref="DockAreaPane"/> containing the group is used to define the 
		/// orientation, with DockedBottom and DockedTop applying DefaultableOrientation.Horizontal and DockedLeft and DockedRight applying
		/// DefaultableOrientation.Vertical. When the group is not contained by a <see cref="DockAreaPane"/>, DefaultableOrientation.Horizontal
		/// is applied.
		/// <seealso cref="DockAreaPane"/>
		/// <seealso cref="DockableGroupPane"/>
		/// <seealso cref="SlidingGroupOrientation"/>
		/// </p>
		/// </remarks>
		[Browsable(false)]
		public DefaultableOrientation SlidingGroupOrientation
		{
			get
			{

				// Checks the group setting, then the manager default, then the edge of the
				// containing dock area, then the Horizontal constant.
				if (HasGroup && this.Group.GroupSettings.SlidingGroupOrientation != DefaultableOrientation.Default)
					return this.Group.GroupSettings.SlidingGroupOrientation;

				if (HasManager && this.Manager.DefaultGroupSettings.SlidingGroupOrientation != DefaultableOrientation.Default)
					return this.Manager.DefaultGroupSettings.SlidingGroupOrientation;

				if (HasGroup && this.Group.DockAreaPane != null )
				{
					DockedLocation loc = this.Group.DockAreaPane.DockedLocation;
					// For example, a group in a DockedLeft area gives Vertical and one in
					// DockedTop gives Horizontal. Any other DockedLocation value leaves the switch
					// and falls to the constant.
					switch ( loc )
					{
						case DockedLocation.DockedBottom:
						case DockedLocation.DockedTop:
							return DefaultableOrientation.Horizontal;

						case DockedLocation.DockedLeft:
						case DockedLocation.DockedRight:
							return DefaultableOrientation.Vertical;
					}
				}

				return SlidingGroupOrientationDefault;
			}
		}

		#endregion //Orientation

		#region TabLocation

		/// <summary>
		/// Returns the resolved <see cref="DockableGroupPane.TabLocation"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>TabLocation</b> property returns a value indicating the location of the tabs in the DockableGroup. This may be different than what was set
		/// in the property because the DockAreaPane a group is contained in may override what value is used. If the DockableGroup's TabLocation
		/// is set using a value of <see cref="Location.Default"/>, the DockableGroup will inquire the containing DockAreaPane's TabLocation property
		/// and that value will be used if it is not equal to <b>Location.Default</b> as well.
		/// </p>
		/// </remarks>
		[Browsable(false)]
		public Location TabLocation
		{
			get
			{
				// Checks the two settings levels first. After that, the tabs go on the side
				// opposite the resolved caption.
				if (HasGroup && this.Group.GroupSettings.TabLocation != Location.Default)
					return this.Group.GroupSettings.TabLocation;

				if (HasManager && this.Manager.DefaultGroupSettings.TabLocation != Location.Default)
					return this.Manager.DefaultGroupSettings.TabLocation;
				
				// Get the resolved caption location
				Location loc = this.CaptionLocation;
				switch (loc)
				{
					case Location.Top:
						return Location.Bottom;

					case Location.Bottom:
						return Location.Top;

					case Location.Left:
						return Location.Right;

					case Location.Right:
						return Location.Left;
				}

				return TabLocationDefault;
			}
		}

		#endregion //TabLocation
	
		#region TabSizing

		/// <summary>
		/// Returns the resolved <see cref="DockableGroupPane.TabSizing"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The TabSizing determines how the selected tab of the group is arranged.  When this property is set to Default tab group inherit the
		/// setting from their parent dock area pane.  Setting tab group to various TabSizing types like Compressed, Fixed, or Justified ignores
		/// the sizing value of the dock area pane container.
		/// </p>
		/// </remarks>
		[Browsable(false)]
		public TabSizing TabSizing
		{
			get
			{
				// Checks the group setting, then the manager default, and falls back to Justified.
				if (this.HasGroup && this.Group.GroupSettings.TabSizing != TabSizing.Default)
					return this.Group.GroupSettings.TabSizing;

				if (this.HasManager && this.Manager.DefaultGroupSettings.TabSizing != TabSizing.Default)
					return this.Manager.DefaultGroupSettings.TabSizing;

				return TabSizing.Justified;
			}
		}

		#endregion //TabSizing
		
		/// <summary>
		/// True only for a Left or Right result, so it follows every TabLocation fallback,
		/// including the caption mirroring.
		/// </summary>
		internal bool IsVerticalTab
		{
			get
			{
				switch (this.TabLocation)
				{
					case Location.Left:
					case Location.Right:
						return true;
				}

				return false;
			}
		}

		#region TabStyle
		
		/// <summary>
		/// Returns the resolved <see cref="DockableGroupPane.TabStyle"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The GroupPaneTabStyle property determines the visual appearance of tabstyle by the group. When this property is not specified (i.e. it's default value), the visual appearance of the group's tab style is determined by the 
		/// <see cref="Infragistics.Win.UltraWinDock.WindowStyle"/> enumeration.
		/// </p>
		/// </remarks>
		[Browsable(false)]
		public TabStyle TabStyle
		{
			get
			{
				// On a cache hit the stored object is returned directly. The settings chain and
				// the window-style mapping below run only on a miss.
				object val;
				if (!StyleUtils.GetCachedPropertyVal(this.group, StyleUtils.PaneCachedProperty.TabStyle, out val))
				{
					UltraDockManager manager = this.Manager;

					TabStyle tabStyle;
					// tabStyle may stay Default here. It is passed on unchanged alongside the
					// window-style value, not replaced by it.
					if (this.HasGroup && this.Group.GroupSettings.TabStyle != TabStyle.Default)
						tabStyle = this.Group.GroupSettings.TabStyle;

					else if (manager != null && manager.DefaultGroupSettings.TabStyle != TabStyle.Default )
						tabStyle = manager.DefaultGroupSettings.TabStyle;
					else
						tabStyle = TabStyle.Default;

					// With no manager, the window style is Default, which reaches the last else
					// and maps to TabStyle.VisualStudio.
					WindowStyle windowStyle = (manager != null) ? manager.WindowStyleResolved : WindowStyle.Default;


					TabStyle windowStyleTabStyle;
					if (windowStyle == WindowStyle.VC6)
					{
						windowStyleTabStyle = TabStyle.PropertyPage;
					}
					else if (windowStyle == WindowStyle.VisualStudio2005)
					{
						windowStyleTabStyle = TabStyle.VisualStudio2005;
					}
					else if (windowStyle == WindowStyle.Office2007)
					{
						windowStyleTabStyle = TabStyle.Office2007Ribbon;
					}
					else if (windowStyle == WindowStyle.VisualStudio2008)
					{
						// For VisualStudio2008 the fallback depends on themes: PropertyPage when
						// themes are active, Flat otherwise.
						if (this.Manager.ThemesActive)
						{
							windowStyleTabStyle = TabStyle.PropertyPage;
						}
						else
						{
							windowStyleTabStyle = TabStyle.Flat;
						}
					}
					else
					{
						windowStyleTabStyle = TabStyle.VisualStudio;
					}


					// Hands the local-or-manager value, Default as the unset marker, the
					// window-style fallback and the GroupPaneTabStyle custom-property id to
					// StyleUtils. Whatever it returns is cached under the pane and cast below.
					val = StyleUtils.CachePropertyValue(this.group, StyleUtils.PaneCachedProperty.TabStyle, StyleUtils.CustomProperty.GroupPaneTabStyle, tabStyle, TabStyle.Default, windowStyleTabStyle);
				}

				return (TabStyle)val;
			}
		}

		#endregion //TabStyle

		#endregion //Public Properties	

		#region Methods	

		#region Internal Methods

		#region ResolveTabAreaAppearance

		/// <summary>
		/// Fills the flagged properties of appearance in this order: the style role (when first),
		/// the group's TabAreaAppearance, the manager's TabAreaAppearance, the style role (when
		/// last), then built-in colours. The built-in steps set a value only if no earlier source
		/// set it, then clear its flag in requestedProps so it is not resolved again.
		/// </summary>
		internal void ResolveTabAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			StyleUtils.Role tabAreaRole;

			// determine the role based on the tablocation
			switch (this.TabLocation)
			{
				case Location.Bottom:
					tabAreaRole = StyleUtils.Role.GroupPaneTabAreaHorzBottom;
					break;
				case Location.Left:
					tabAreaRole = StyleUtils.Role.GroupPaneTabAreaVertLeft;
					break;
				case Location.Right:
					tabAreaRole = StyleUtils.Role.GroupPaneTabAreaVertRight;
					break;
				default:
					tabAreaRole = StyleUtils.Role.GroupPaneTabAreaHorzTop;
					break;

			}

			ResolutionOrderInfo roleResolutionOrder;
			// roleResolutionOrder says whether the style role is applied before the control
			// settings, after them, and whether the control settings are used at all.
			UIRole role = StyleUtils.GetRole(this.Manager, tabAreaRole, out roleResolutionOrder);

			if (roleResolutionOrder.UseStyleBefore)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (roleResolutionOrder.UseControlInfo)
			{
				// The group's appearance is merged ahead of the manager defaults.
				if (this.HasGroup && this.Group.GroupSettings.HasTabAreaAppearance)
				{
					this.Group.GroupSettings.TabAreaAppearance.MergeData(
						ref appearance, ref requestedProps);
				}

				if (this.HasManager && this.Manager.DefaultGroupSettings.HasTabAreaAppearance)
				{
					this.Manager.DefaultGroupSettings.TabAreaAppearance.MergeData(
						ref appearance, ref requestedProps);
				}	
			}

			if (roleResolutionOrder.UseStyleAfter)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			WindowStyle windowStyle = this.HasManager ? this.Manager.WindowStyleResolved : WindowStyle.Default;

			// if border color is not set but back color is set in the flags, set
			// it to the control color
			//
			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase) &&
				(requestedProps & AppearancePropFlags.BorderColor3DBase) != 0)
			{
				// Runs only when no source set a back colour and a 3D border base is still
				// requested. The border then takes the system Control colour.
				appearance.BorderColor3DBase = System.Drawing.SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
			}

			// The back colour starts from SystemColors.Control and is lightened for VisualStudio
			// and Flat tab styles. It is then replaced outright for VisualStudio2005, Office2007
			// and VisualStudio2008 window styles, so the lightening only survives under other
			// window styles.
			if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
				(requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				Color propValue;

				propValue = System.Drawing.SystemColors.Control;

				if (this.HasGroup)
				{
					// Reads TabStyle through the group's GroupSettingsResolved, which goes through
					// the StyleUtils cache.
					TabStyle tabStyle = this.Group.GroupSettingsResolved.TabStyle;

					// adjust the color - these will be themed so the "default" tab color
					// would be known
					switch (tabStyle)
					{
						// incrase the brightness of the tab style
						case TabStyle.VisualStudio:
						case TabStyle.Flat:
						{
							// Scales HLS brightness and clamps it at 1. For example, 0.5 becomes
							// about 0.531, while 0.95 would be about 1.0096 and is clamped to 1,
							// which is white at any saturation.
							float brightness = System.Math.Min(propValue.GetBrightness() * 1.0627451f, 1);

							propValue = XPItemColor.ColorFromHLS(
									propValue.GetHue(), brightness, propValue.GetSaturation());
							break;
						}
					}
				}

				if (windowStyle == WindowStyle.VisualStudio2005)
					propValue = VisualStudio2005ColorTable.Colors.DockManagerTabAreaGradientDark;
				else if (windowStyle == WindowStyle.Office2007)
				{
					propValue = Office2007ColorTable.Colors.TabHeaderAreaBackColor;
				}
				else if (windowStyle == WindowStyle.VisualStudio2008)
					propValue = VisualStudio2008ColorTable.Colors.DockManagerTabAreaGradientLight;

				appearance.BackColor = propValue;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}
			
			// now check for special properties for special window styles:
			if (windowStyle == WindowStyle.VisualStudio2005)
			{
				// For VisualStudio2005, the gradient runs from the dark table colour (BackColor,
				// when it was set above) to the light one, horizontally.
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
					(requestedProps & AppearancePropFlags.BackColor2) != 0)
				{
					appearance.BackColor2 = VisualStudio2005ColorTable.Colors.DockManagerTabAreaGradientLight;
					requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
				}

				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
					(requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
				{
					appearance.BackGradientStyle = GradientStyle.Horizontal;
					requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
				}
			} 

			if (windowStyle == WindowStyle.VisualStudio2008)
			{
				// For VisualStudio2008, the colours are the reverse of VisualStudio2005: BackColor
				// gets the light table colour above, and BackColor2 gets the dark one here.
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
					(requestedProps & AppearancePropFlags.BackColor2) != 0)
				{
					appearance.BackColor2 = VisualStudio2008ColorTable.Colors.DockManagerTabAreaGradientDark;
					requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
				}

				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
					(requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
				{
					appearance.BackGradientStyle = GradientStyle.Horizontal;
					requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
				}

				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientAlignment) &&
					(requestedProps & AppearancePropFlags.BackGradientAlignment) != 0)
				{
					// Sets the gradient alignment to Form, only when it is still requested and
					// unset, like the other VisualStudio2008 defaults.
					appearance.BackGradientAlignment = GradientAlignment.Form;
					requestedProps = requestedProps & ~AppearancePropFlags.BackGradientAlignment;
				}
			} 
		}

		#endregion //ResolveTabAreaAppearance

		#endregion //Internal Methods

		#endregion //Methods	
	}
}
