/*
 * Resolves each setting of one pane through a fixed chain: the pane's own settings object (only
 * when the pane reports HasSettings), then the manager's DefaultPaneSettings, then a hard-coded
 * fallback. Boolean settings go through ResolveBoolean, where Default means unset. Integer
 * settings go through ResolveInt, where any negative value means unset. Enum settings compare
 * against their own Default member inline. Appearance resolution merges an application-style role
 * with both settings objects, and the role's ResolutionOrderInfo decides whether the style runs
 * before or after them. Nothing is cached, so every read walks the chain again and sees current
 * values.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Provides access to the resolved settings of a <see cref="DockablePaneBase"/>: the pane's own
	/// <see cref="PaneSettings"/>, then the manager's DefaultPaneSettings, then a built-in default.
	/// </summary>
	public class PaneSettingsResolved
	{
		#region Private Members

		/// <summary>
		/// Fallback for the four paddings when neither settings object holds a non-negative value.
		/// </summary>
		private const int DEFAULT_Padding = 0;

		/// <summary>
		/// The constructor allows a null pane. Every accessor checks for it, so with a null pane
		/// all properties resolve to their fallbacks and appearance resolution merges nothing from
		/// settings.
		/// </summary>
		private DockablePaneBase pane;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="PaneSettingsResolved"/> class.
		/// </summary>
		/// <param name="pane">The pane whose settings are resolved.</param>
		public PaneSettingsResolved(DockablePaneBase pane)
		{
			this.pane = pane;
		}

		#endregion Constructor

		#region Private Properties

		private UltraDockManager Manager
		{
			// Null when there is no pane, which also makes DefaultSettings null and keeps the role
			// lookup from running.
			get { return this.pane != null ? this.pane.Manager : null; }
		}

		private PaneSettings PaneSettings
		{
			// Settings is read only when HasSettings is true. Otherwise the pane level counts as
			// absent, and resolution goes straight to the manager defaults.
			get { return this.pane != null && this.pane.HasSettings ? this.pane.Settings : null; }
		}

		private PaneSettings DefaultSettings
		{
			get { return this.Manager != null ? this.Manager.DefaultPaneSettings : null; }
		}

		/// <summary>
		/// The first argument that is not Default wins, checked in the order pane, then manager
		/// defaults, then fallback. For example, pane Default, defaults False and fallback True
		/// give False. The fallback is returned as is, so the "never Default" promise depends on
		/// callers passing True or False, which every caller here does.
		/// </summary>
		private DefaultableBoolean ResolveBoolean(DefaultableBoolean paneValue, DefaultableBoolean defaultValue, DefaultableBoolean fallback)
		{
			if (paneValue != DefaultableBoolean.Default)
				return paneValue;

			if (defaultValue != DefaultableBoolean.Default)
				return defaultValue;

			return fallback;
		}

		#endregion Private Properties

		#region Public Properties
		#region AllowClose

		/// <summary>
		/// Returns the resolved AllowClose; never Default.
		/// </summary>
		[Browsable(false)]
		public DefaultableBoolean AllowClose
		{
			get
			{
				// A missing settings object is passed as Default so it counts as unset; every
				// Allow and Show property below follows this pattern.
				return this.ResolveBoolean(
					this.PaneSettings != null ? this.PaneSettings.AllowClose : DefaultableBoolean.Default,
					this.DefaultSettings != null ? this.DefaultSettings.AllowClose : DefaultableBoolean.Default,
					DefaultableBoolean.True);
			}
		}

		#endregion //AllowClose
		#region AllowDockAsTab

		/// <summary>
		/// Returns the resolved AllowDockAsTab; never Default.
		/// </summary>
		[Browsable(false)]
		public DefaultableBoolean AllowDockAsTab
		{
			get
			{
				return this.ResolveBoolean(
					this.PaneSettings != null ? this.PaneSettings.AllowDockAsTab : DefaultableBoolean.Default,
					this.DefaultSettings != null ? this.DefaultSettings.AllowDockAsTab : DefaultableBoolean.Default,
					DefaultableBoolean.True);
			}
		}

		#endregion //AllowDockAsTab
		#region AllowDockBottom

		/// <summary>
		/// Returns the resolved AllowDockBottom; never Default.
		/// </summary>
		[Browsable(false)]
		public DefaultableBoolean AllowDockBottom
		{
			get
			{
				return this.ResolveBoolean(
					this.PaneSettings != null ? this.PaneSettings.AllowDockBottom : DefaultableBoolean.Default,
					this.DefaultSettings != null ? this.DefaultSettings.AllowDockBottom : DefaultableBoolean.Default,
					DefaultableBoolean.True);
			}
		}

		#endregion //AllowDockBottom
		#region AllowDockLeft

		/// <summary>
		/// Returns the resolved AllowDockLeft; never Default.
		/// </summary>
		[Browsable(false)]
		public DefaultableBoolean AllowDockLeft
		{
			get
			{
				return this.ResolveBoolean(
					this.PaneSettings != null ? this.PaneSettings.AllowDockLeft : DefaultableBoolean.Default,
					this.DefaultSettings != null ? this.DefaultSettings.AllowDockLeft : DefaultableBoolean.Default,
					DefaultableBoolean.True);
			}
		}

		#endregion //AllowDockLeft
		#region AllowDockRight

		/// <summary>
		/// Returns the resolved AllowDockRight; never Default.
		/// </summary>
		[Browsable(false)]
		public DefaultableBoolean AllowDockRight
		{
			get
			{
				return this.ResolveBoolean(
					this.PaneSettings != null ? this.PaneSettings.AllowDockRight : DefaultableBoolean.Default,
					this.DefaultSettings != null ? this.DefaultSettings.AllowDockRight : DefaultableBoolean.Default,
					DefaultableBoolean.True);
			}
		}

		#endregion //AllowDockRight
		#region AllowDockTop

		/// <summary>
		/// Returns the resolved AllowDockTop; never Default.
		/// </summary>
		[Browsable(false)]
		public DefaultableBoolean AllowDockTop
		{
			get
			{
				return this.ResolveBoolean(
					this.PaneSettings != null ? this.PaneSettings.AllowDockTop : DefaultableBoolean.Default,
					this.DefaultSettings != null ? this.DefaultSettings.AllowDockTop : DefaultableBoolean.Default,
					DefaultableBoolean.True);
			}
		}

		#endregion //AllowDockTop
		#region AllowDragging

		/// <summary>
		/// Returns the resolved AllowDragging; never Default.
		/// </summary>
		[Browsable(false)]
		public DefaultableBoolean AllowDragging
		{
			get
			{
				return this.ResolveBoolean(
					this.PaneSettings != null ? this.PaneSettings.AllowDragging : DefaultableBoolean.Default,
					this.DefaultSettings != null ? this.DefaultSettings.AllowDragging : DefaultableBoolean.Default,
					DefaultableBoolean.True);
			}
		}

		#endregion //AllowDragging
		#region AllowFloating

		/// <summary>
		/// Returns the resolved AllowFloating; never Default.
		/// </summary>
		[Browsable(false)]
		public DefaultableBoolean AllowFloating
		{
			get
			{
				return this.ResolveBoolean(
					this.PaneSettings != null ? this.PaneSettings.AllowFloating : DefaultableBoolean.Default,
					this.DefaultSettings != null ? this.DefaultSettings.AllowFloating : DefaultableBoolean.Default,
					DefaultableBoolean.True);
			}
		}

		#endregion //AllowFloating
		#region AllowMaximize

		/// <summary>
		/// Returns the resolved AllowMaximize; never Default.
		/// </summary>
		[Browsable(false)]
		public DefaultableBoolean AllowMaximize
		{
			get
			{
				// Maximize and Minimize fall back to False, unlike the other Allow settings, so a
				// pane with nothing set cannot be maximized or minimized.
				return this.ResolveBoolean(
					this.PaneSettings != null ? this.PaneSettings.AllowMaximize : DefaultableBoolean.Default,
					this.DefaultSettings != null ? this.DefaultSettings.AllowMaximize : DefaultableBoolean.Default,
					DefaultableBoolean.False);
			}
		}

		#endregion //AllowMaximize
		#region AllowMinimize

		/// <summary>
		/// Returns the resolved AllowMinimize; never Default.
		/// </summary>
		[Browsable(false)]
		public DefaultableBoolean AllowMinimize
		{
			get
			{
				return this.ResolveBoolean(
					this.PaneSettings != null ? this.PaneSettings.AllowMinimize : DefaultableBoolean.Default,
					this.DefaultSettings != null ? this.DefaultSettings.AllowMinimize : DefaultableBoolean.Default,
					DefaultableBoolean.False);
			}
		}

		#endregion //AllowMinimize
		#region AllowResize

		/// <summary>
		/// Returns the resolved AllowResize; never Default.
		/// </summary>
		[Browsable(false)]
		public DefaultableBoolean AllowResize
		{
			get
			{
				return this.ResolveBoolean(
					this.PaneSettings != null ? this.PaneSettings.AllowResize : DefaultableBoolean.Default,
					this.DefaultSettings != null ? this.DefaultSettings.AllowResize : DefaultableBoolean.Default,
					DefaultableBoolean.True);
			}
		}

		#endregion //AllowResize
		#region ShowCaption

		/// <summary>
		/// Returns the resolved ShowCaption; never Default.
		/// </summary>
		[Browsable(false)]
		public DefaultableBoolean ShowCaption
		{
			get
			{
				return this.ResolveBoolean(
					this.PaneSettings != null ? this.PaneSettings.ShowCaption : DefaultableBoolean.Default,
					this.DefaultSettings != null ? this.DefaultSettings.ShowCaption : DefaultableBoolean.Default,
					DefaultableBoolean.True);
			}
		}

		#endregion //ShowCaption
		#region CanDisplayAsMdiChild

		/// <summary>
		/// Returns the resolved CanDisplayAsMdiChild; never Default.
		/// </summary>
		[Browsable(false)]
		public DefaultableBoolean CanDisplayAsMdiChild
		{
			get
			{
				return this.ResolveBoolean(
					this.PaneSettings != null ? this.PaneSettings.CanDisplayAsMdiChild : DefaultableBoolean.Default,
					this.DefaultSettings != null ? this.DefaultSettings.CanDisplayAsMdiChild : DefaultableBoolean.Default,
					DefaultableBoolean.True);
			}
		}

		#endregion //CanDisplayAsMdiChild
		#region HasTabImage

		/// <summary>
		/// Returns true if the tab of the pane shows an image.
		/// </summary>
		[Browsable(false)]
		public bool HasTabImage
		{
			get
			{
				// Only a resolved True counts. Because the fallback is True, a pane with no
				// setting at either level shows its tab image.
				return this.ResolveBoolean(
					this.PaneSettings != null ? this.PaneSettings.ShowTabImage : DefaultableBoolean.Default,
					this.DefaultSettings != null ? this.DefaultSettings.ShowTabImage : DefaultableBoolean.Default,
					DefaultableBoolean.True) == DefaultableBoolean.True;
			}
		}

		#endregion //HasTabImage

		#region DoubleClickAction

		/// <summary>
		/// Returns the resolved action of a double click on the caption.
		/// </summary>
		[Browsable(false)]
		public PaneDoubleClickAction DoubleClickAction
		{
			get
			{
				// Same three-level chain as ResolveBoolean, written inline because the enum has
				// its own Default member. With nothing set, the result is ToggleDockedState.
				if (this.PaneSettings != null && this.PaneSettings.DoubleClickAction != PaneDoubleClickAction.Default)
					return this.PaneSettings.DoubleClickAction;

				if (this.DefaultSettings != null && this.DefaultSettings.DoubleClickAction != PaneDoubleClickAction.Default)
					return this.DefaultSettings.DoubleClickAction;

				return PaneDoubleClickAction.ToggleDockedState;
			}
		}

		#endregion //DoubleClickAction

		#region GrabHandleStyle

		/// <summary>
		/// Returns the resolved style of the caption grab handle.
		/// </summary>
		[Browsable(false)]
		public CaptionGrabHandleStyle GrabHandleStyle
		{
			get
			{
				// Pane setting first, then manager default; with neither set, no grab handle style
				// (None) is used.
				if (this.PaneSettings != null && this.PaneSettings.GrabHandleStyle != CaptionGrabHandleStyle.Default)
					return this.PaneSettings.GrabHandleStyle;

				if (this.DefaultSettings != null && this.DefaultSettings.GrabHandleStyle != CaptionGrabHandleStyle.Default)
					return this.DefaultSettings.GrabHandleStyle;

				return CaptionGrabHandleStyle.None;
			}
		}

		#endregion //GrabHandleStyle

		#region BorderStyleCaption / BorderStylePane

		/// <summary>
		/// Returns the resolved border style of the caption.
		/// </summary>
		[Browsable(false)]
		public UIElementBorderStyle BorderStyleCaption
		{
			get
			{
				// Caption and pane borders both fall back to None when neither level sets them.
				if (this.PaneSettings != null && this.PaneSettings.BorderStyleCaption != UIElementBorderStyle.Default)
					return this.PaneSettings.BorderStyleCaption;

				if (this.DefaultSettings != null && this.DefaultSettings.BorderStyleCaption != UIElementBorderStyle.Default)
					return this.DefaultSettings.BorderStyleCaption;

				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Returns the resolved border style of the pane.
		/// </summary>
		[Browsable(false)]
		public UIElementBorderStyle BorderStylePane
		{
			get
			{
				if (this.PaneSettings != null && this.PaneSettings.BorderStylePane != UIElementBorderStyle.Default)
					return this.PaneSettings.BorderStylePane;

				if (this.DefaultSettings != null && this.DefaultSettings.BorderStylePane != UIElementBorderStyle.Default)
					return this.DefaultSettings.BorderStylePane;

				return UIElementBorderStyle.None;
			}
		}

		#endregion //BorderStyleCaption / BorderStylePane

		#region Paddings

		/// <summary>
		/// Negative means unset, so 0 is a real value that stops the chain. For example, pane -1
		/// and defaults 4 give 4, while pane 0 and defaults 4 give 0.
		/// </summary>
		private int ResolveInt(int paneValue, int defaultValue, int fallback)
		{
			if (paneValue >= 0)
				return paneValue;

			if (defaultValue >= 0)
				return defaultValue;

			return fallback;
		}
		/// <summary>
		/// Returns the resolved PaddingLeft.
		/// </summary>
		[Browsable(false)]
		public int PaddingLeft
		{
			get
			{
				// A missing settings object is passed as -1 so that ResolveInt treats it as unset.
				return this.ResolveInt(
					this.PaneSettings != null ? this.PaneSettings.PaddingLeft : -1,
					this.DefaultSettings != null ? this.DefaultSettings.PaddingLeft : -1,
					DEFAULT_Padding);
			}
		}
		/// <summary>
		/// Returns the resolved PaddingTop.
		/// </summary>
		[Browsable(false)]
		public int PaddingTop
		{
			get
			{
				return this.ResolveInt(
					this.PaneSettings != null ? this.PaneSettings.PaddingTop : -1,
					this.DefaultSettings != null ? this.DefaultSettings.PaddingTop : -1,
					DEFAULT_Padding);
			}
		}
		/// <summary>
		/// Returns the resolved PaddingRight.
		/// </summary>
		[Browsable(false)]
		public int PaddingRight
		{
			get
			{
				return this.ResolveInt(
					this.PaneSettings != null ? this.PaneSettings.PaddingRight : -1,
					this.DefaultSettings != null ? this.DefaultSettings.PaddingRight : -1,
					DEFAULT_Padding);
			}
		}
		/// <summary>
		/// Returns the resolved PaddingBottom.
		/// </summary>
		[Browsable(false)]
		public int PaddingBottom
		{
			get
			{
				return this.ResolveInt(
					this.PaneSettings != null ? this.PaneSettings.PaddingBottom : -1,
					this.DefaultSettings != null ? this.DefaultSettings.PaddingBottom : -1,
					DEFAULT_Padding);
			}
		}
		/// <summary>
		/// Returns the resolved TabWidth.
		/// </summary>
		[Browsable(false)]
		public int TabWidth
		{
			get
			{
				// The fallback here is -1, so unlike the paddings this can resolve to a negative
				// value when neither level sets a width. Callers must handle -1.
				return this.ResolveInt(
					this.PaneSettings != null ? this.PaneSettings.TabWidth : -1,
					this.DefaultSettings != null ? this.DefaultSettings.TabWidth : -1,
					-1);
			}
		}
		#endregion //Paddings

		#endregion Public Properties

		#region Appearance resolution

		/// <summary>
		/// Merges the appearances of one settings object into the shared appearance data and
		/// property flags. The kind argument picks the group: 0 caption, 1 pane content, 2 tab, 3
		/// sliding group header. Within a group, state-specific appearances are merged before the
		/// general ones, and the settings' Appearance is merged last.
		/// </summary>
		private void MergeAppearances(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, PaneSettings settings, bool active, bool hot, bool selected, int kind)
		{
			// A null settings object is a no-op, so callers can pass PaneSettings and
			// DefaultSettings without checking them.
			if (settings == null)
				return;

			switch (kind)
			{
				case 0:
					// The active caption appearance is only merged for an active pane; the plain
					// caption appearance is merged in both cases.
					if (active && settings.HasActiveCaptionAppearance)
						settings.ActiveCaptionAppearance.MergeData(ref appearance, ref requestedProps);
					if (settings.HasCaptionAppearance)
						settings.CaptionAppearance.MergeData(ref appearance, ref requestedProps);
					break;
				case 1:
					// Pane content has only an active-state appearance here. An inactive pane gets
					// only the general Appearance below.
					if (active && settings.HasActivePaneAppearance)
						settings.ActivePaneAppearance.MergeData(ref appearance, ref requestedProps);
					break;
				case 2:
					// Active, hot and selected are tested independently. For example, a tab that
					// is both active and hot merges the active appearance first, then the
					// hot-tracking one.
					if (active && settings.HasActiveTabAppearance)
						settings.ActiveTabAppearance.MergeData(ref appearance, ref requestedProps);
					if (hot && settings.HasHotTrackingTabAppearance)
						settings.HotTrackingTabAppearance.MergeData(ref appearance, ref requestedProps);
					if (selected && settings.HasSelectedTabAppearance)
						settings.SelectedTabAppearance.MergeData(ref appearance, ref requestedProps);
					if (settings.HasTabAppearance)
						settings.TabAppearance.MergeData(ref appearance, ref requestedProps);
					break;
				case 3:
					// The sliding group header ignores the state flags entirely.
					if (settings.HasSlidingGroupAppearance)
						settings.SlidingGroupAppearance.MergeData(ref appearance, ref requestedProps);
					break;
			}

			// Runs for every kind, including a kind outside 0 to 3 that matched no case.
			if (settings.HasAppearance)
				settings.Appearance.MergeData(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Order of merging: the style role (if UseStyleBefore), then this pane's settings, then
		/// the manager defaults, then the style role again (if UseStyleAfter). A null role skips
		/// both style steps.
		/// </summary>
		private void Resolve(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole role, ResolutionOrderInfo order, RoleState state, bool active, bool hot, bool selected, int kind)
		{
			if (role != null && order.UseStyleBefore)
				role.ResolveAppearance(ref appearance, ref requestedProps, state);

			if (order.UseControlInfo)
			{
				// The pane's own settings get their turn before the manager-wide defaults, in
				// keeping with the pane-first chain used by the value properties.
				this.MergeAppearances(ref appearance, ref requestedProps, this.PaneSettings, active, hot, selected, kind);
				this.MergeAppearances(ref appearance, ref requestedProps, this.DefaultSettings, active, hot, selected, kind);
			}

			if (role != null && order.UseStyleAfter)
				role.ResolveAppearance(ref appearance, ref requestedProps, state);
		}

		/// <summary>
		/// Looks up the style role and its resolution order for a role id, builds the RoleState
		/// from the flags, and forwards to the merging overload.
		/// </summary>
		private void Resolve(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, StyleUtils.Role roleId, bool active, bool hot, bool selected, int kind)
		{
			// Used only when there is no manager. Otherwise GetRole replaces it through its out
			// parameter.
			ResolutionOrderInfo order = new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
			UIRole role = null;

			if (this.Manager != null)
				role = StyleUtils.GetRole(this.Manager, roleId, out order);

			// The flags are OR-ed onto Normal. For example, active and selected give Normal |
			// Active | Selected.
			RoleState state = RoleState.Normal;

			if (active)
				state |= RoleState.Active;

			if (hot)
				state |= RoleState.HotTracked;

			if (selected)
				state |= RoleState.Selected;

			this.Resolve(ref appearance, ref requestedProps, role, order, state, active, hot, selected, kind);
		}

		/// <summary>
		/// Resolves the appearance of the pane's caption.
		/// </summary>
		public void ResolveCaptionAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Caption state comes from the pane itself. Hot and selected are always false for
			// captions.
			bool active = this.pane != null && this.pane.IsActive;

			this.Resolve(ref appearance, ref requestedProps, StyleUtils.Role.PaneCaption, active, false, false, 0);
		}

		/// <summary>
		/// Resolves the appearance of the caption's grab handle.
		/// </summary>
		public void ResolveCaptionGrabHandleAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The grab handle has no role or settings of its own and resolves exactly like the
			// caption.
			this.ResolveCaptionAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Resolves the appearance of the pane's content area.
		/// </summary>
		public void ResolvePaneAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isActive)
		{
			// The role is chosen by runtime type. Any pane that is not a DockableControlPane,
			// including a null pane, uses the group content role.
			StyleUtils.Role roleId = this.pane is DockableControlPane ? StyleUtils.Role.ControlPaneContent : StyleUtils.Role.GroupPaneContent;

			this.Resolve(ref appearance, ref requestedProps, roleId, isActive, false, false, 1);
		}

		/// <summary>
		/// Resolves the appearance of the pane's sliding group header.
		/// </summary>
		public void ResolveSlidingGroupAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool useState)
		{
			// Selection is only taken into account when useState is true; otherwise the header
			// resolves as unselected.
			bool selected = useState && this.pane != null && this.pane.IsSelectedTab;

			this.Resolve(ref appearance, ref requestedProps, StyleUtils.Role.SlidingGroupHeader, false, false, selected, 3);
		}

		/// <summary>
		/// Resolves the appearance of the pane's tab.
		/// </summary>
		public void ResolveTabAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Resolves the tab in the Normal state as a pinned tab.
			this.ResolveTabAppearance(ref appearance, ref requestedProps, TabState.Normal, false);
		}

		/// <summary>
		/// Resolves the appearance of the pane's tab in the specified state.
		/// </summary>
		public void ResolveTabAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, TabState state, bool isUnpinnedTab)
		{
			// A null role with ControlOnly order means this overload never applies an application
			// style; only the settings appearances are merged.
			UIRole role = null;
			ResolutionOrderInfo order = new ResolutionOrderInfo(ResolutionOrder.ControlOnly);

			// The TabState bit flags are turned into the three booleans used by kind 2, and the
			// tab is marked as not being an MDI tab.
			this.ResolveTabAppearance(ref appearance, ref requestedProps,
				(state & TabState.Active) != 0,
				(state & TabState.Hot) != 0,
				(state & TabState.Selected) != 0,
				isUnpinnedTab,
				false,
				role,
				order);
		}

		/// <summary>
		/// Resolves the appearance of the pane's tab with the specified role.
		/// </summary>
		public void ResolveTabAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool active, bool hot, bool selected, bool isUnpinnedTab, bool isMdiTab, UIRole role, ResolutionOrderInfo order)
		{
			// Builds the RoleState the same way as the role-id overload, but with the role and
			// order supplied by the caller, then merges with kind 2 (tab).
			RoleState roleState = RoleState.Normal;

			if (active)
				roleState |= RoleState.Active;

			if (hot)
				roleState |= RoleState.HotTracked;

			if (selected)
				roleState |= RoleState.Selected;

			this.Resolve(ref appearance, ref requestedProps, role, order, roleState, active, hot, selected, 2);
		}

		#endregion Appearance resolution
	}
}
