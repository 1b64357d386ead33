using System.Text;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.DrawFilters;
using System.Drawing.Imaging;
using Infragistics.Win.Design;


using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

using Infragistics.Win.Layout;

using Infragistics.Win.AppStyling;
using Infragistics.Shared.Licensing;
using Infragistics.Licensing;


namespace Infragistics.Win.UltraWinDock
{
	#region TabManagerBase 
	// ** TabManagerBase **
	//
	// This class inherits the TabManager class. This is an abstract class,
	// therefore, we mark it as abstract below. The purpose of this class is
	// to provide a common base class for the TabbedPaneManager and
	// PropertyPageManager classes.
	//
	/// <summary>
	/// TabManagerBase (public abstract class)
	/// </summary>
	/// <remarks>
	/// This class is a base class for the TabbedPaneManager and PropertyPageManager
	/// classes.  It inherits from the TabManager class.
	/// </remarks>
	public abstract class TabManagerBase : TabManager, ITabProvider
	{
		#region Member Variables

		private DockableGroupPane group     = null;
		private TabsCollection    tabs      = null;

		private int tabHeight = 0;
		private int tabWidth = 0;

		#endregion // Member Variables

		#region Constructor

		internal TabManagerBase( DockableGroupPane group )
			: base( null )
		{
			this.group = group;
		}

		#endregion // Constructor

		#region Properties

		internal DockableGroupPane     Group        { get { return this.group;    } }

		private Size availableSize = Size.Empty;
		internal Size AvailableSize
		{
			get
			{
				return this.availableSize;
			}
			set
			{
				// Assigning the same size again returns early, so repeated layout passes with an
				// unchanged size cause no invalidate or remeasure.
				if ( value == this.availableSize )
					return;

				this.availableSize = value;

				// A new available size invalidates and remeasures the tabs but leaves the tab item
				// collection as it is.
				this.Dirty( true, false, true );
			}
		}

		internal TabsCollection Tabs 
		{ 
			get
			{
				if ( this.tabs == null )
					this.tabs = new TabsCollection( this );

				return this.tabs; 
			}
		}

		internal int TabHeight
		{
			get 
			{ 
				return this.tabHeight;
			}
			set
			{
				// Skipping equal values avoids a needless remeasure; a real change remeasures
				// without rebuilding the tab items.
				if ( value == this.tabHeight )
					return;

				this.tabHeight = value;

				this.Dirty( false, false, true );
			}
		}

		internal int TabWidth
		{
			get
			{
				return this.tabWidth;
			}
			set
			{
				// Same rule as TabHeight: only a real change marks the metrics dirty.
				if ( value == this.tabWidth )
					return;

				this.tabWidth = value;

				this.Dirty( false, false, true );
			}
		}

		internal UltraDockManager Manager { get { return this.Group.Manager; } }
		protected override TextRenderingMode TextRenderingMode { get { return this.Manager != null ? this.Manager.TextRenderingMode : base.TextRenderingMode; } }

		
		private StylePropertyCache propertyCache = new StylePropertyCache( StyleUtils.TabManagerCachePropertyCount );
		internal StylePropertyCache PropertyCache { get { return this.propertyCache; } }

		#endregion // Properties
		#region Base class overrides
	
		// Style Role Crazyness
		//
		internal abstract StyleUtils.Role DefaultTabItemRole { get; }
	
	
		internal void DirtyTabInfo(Utilities.TabManagerChangeType changeType)
		{
			// Each flag in changeType is tested on its own, so one call can combine several kinds
			// of change; a changeType with no known flags does nothing.
			bool needsTabRefresh = 0 != ( changeType & Utilities.TabManagerChangeType.Invalidate );
			bool tabItemsNeedRecalc = 0 != ( changeType & Utilities.TabManagerChangeType.Collection );
			bool forceRemeasure = 0 != ( changeType & Utilities.TabManagerChangeType.AllMetrics );
			bool fontChange = 0 != ( changeType & Utilities.TabManagerChangeType.Font );
			bool styleDataChange = 0 != ( changeType & Utilities.TabManagerChangeType.PropertyCache );

			// The style cache is cleared before Dirty so that any remeasure it triggers reads
			// fresh style values rather than stale cached ones.
			if ( styleDataChange )
				this.PropertyCache.ClearCachedPropertyValues();
			// Dirty is skipped when none of its three flags is set, so a pure style or font change
			// does not force an invalidate or relayout by itself.
			if ( needsTabRefresh || tabItemsNeedRecalc || forceRemeasure )
				this.Dirty(needsTabRefresh, tabItemsNeedRecalc, forceRemeasure);
			if ( fontChange )
				this.DirtyFont();
		}

		/// <summary>
		/// Returns the color map table used when rendering the image of a tab.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// When ShowImageGrayedOnDisable is true for the DockableControlPane, tab overrides 
		/// this method to grey out the associated image for disabled tabs.
		/// </para>
		/// </remarks>
		/// <param name="tab">The tab whose image is being rendered.</param>
		/// <param name="appearanceImage">The image being rendered.</param>
		/// <returns>An array of System.Imaging.ColorMap structures that indicates the colors to substitute for the image's original colors.</returns>
		protected internal override ColorMap[] GetImageColorMapTable( ITabItem tab, object appearanceImage )
		{
			return this.Manager != null ? this.Manager.GetImageColorMapTable( appearanceImage ) : null;
		}
	
		#endregion // Base Class Overrides
		#region ITabProvider Members

		bool ITabProvider.AllowTabMoving
		{
			get
			{
				return false;
			}
		}

		bool ITabProvider.AutoSelect
		{
			get
			{
				return false;
			}
		}

		int ITabProvider.AutoSelectDelay
		{
			get
			{
				return 250;
			}
		}

		System.Drawing.Text.HotkeyPrefix ITabProvider.HotkeyPrefix
		{
			get
			{
				return System.Drawing.Text.HotkeyPrefix.Show;
			}
		}

		bool ITabProvider.HotTrack
		{
			get
			{
				// Without a manager, hot-tracking is off.
				UltraDockManager manager = this.group.Manager;

				return manager != null && manager.HotTracking;
			}
		}

		ImageList ITabProvider.ImageList
		{
			get
			{
				UltraDockManager manager = this.group.Manager;

				return manager != null ? manager.ImageList : null;
			}
		}

		Size ITabProvider.ImageSize
		{
			get
			{
				UltraDockManager manager = this.group.Manager;

				// A 16 by 16 image size is used when no manager exists.
				return manager != null ? manager.ImageSizeTabResolved : new Size( 16, 16 );
			}
		}

		Color ITabProvider.ImageTransparentColor
		{
			get
			{
				UltraDockManager manager = this.group.Manager;

				return manager != null ? manager.ImageTransparentColor : Color.Transparent;
			}
		}

		DefaultableInteger ITabProvider.InterRowSpacing
		{
			get
			{
				return DefaultableInteger.Default;
			}
		}

		DefaultableInteger ITabProvider.InterTabSpacing
		{
			get
			{
				return this.InterTabSpacing;
			}
		}

		internal virtual DefaultableInteger InterTabSpacing
		{
			get
			{
				if ( this.Manager == null )
					return DefaultableInteger.Default;

				// In the VisualStudio2008 window style with property page tabs, a spacing of -1
				// lets neighbouring tabs overlap by one pixel. Every other case keeps the default.
				if ( this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008 &&
					 ((ITabProvider)this).Style == TabStyle.PropertyPage )
					return -1;

				return DefaultableInteger.Default;
			}
		}

		Size ITabProvider.MaxAvailableTabAreaSize
		{
			get
			{
				return this.AvailableSize;
			}
		}

		int ITabProvider.MaxTabWidth
		{
			get
			{
				return 0;
			}
		}

		int ITabProvider.MaxVisibleTabRows
		{
			get
			{
				// Tabs stay in a single row, matching the SingleRowAutoSize layout style below.
				return 1;
			}
		}

		int ITabProvider.MinTabWidth
		{
			get
			{
				return 0;
			}
		}

		MultiRowSelectionStyle ITabProvider.MultiRowSelectionStyle
		{
			get
			{
				return MultiRowSelectionStyle.DefaultForStyle;
			}
		}

		ScaleImage ITabProvider.ScaleImages
		{
			get
			{
				UltraDockManager manager = this.group.Manager;

				return manager != null ? manager.ScaleImages : ScaleImage.OnlyWhenNeeded;
			}
		}

		ScrollArrowStyle ITabProvider.ScrollArrowStyle
		{
			get
			{
				return ScrollArrowStyle.Default;
			}
		}

		TabScrollButtons ITabProvider.ScrollButtons
		{
			get
			{
				return TabScrollButtons.Automatic;
			}
		}

		UIElementButtonStyle ITabProvider.ScrollButtonStyle
		{
			get
			{
				UltraDockManager manager = this.group.Manager;

				return manager != null ? manager.CaptionButtonStyleResolved : UIElementButtonStyle.Default;
			}
		}

		ScrollButtonTypes ITabProvider.ScrollButtonTypes
		{
			get
			{
				return ScrollButtonTypes.NextPrevious;
			}
		}

		int ITabProvider.ScrollTrackExtent
		{
			get
			{
				return 32;
			}
		}

		bool ITabProvider.ShowButtonSeparators
		{
			get
			{
				return true;
			}
		}

		protected override TabCloseButtonLocation CloseButtonLocation
		{
			get
			{
				// Close button placement is resolved from the group's parent settings first, then
				// from the manager's default group settings, and falls back to the base class when
				// neither is present.
				Infragistics.Win.UltraWinDock.CloseButtonLocation closeButtonVisibility = Infragistics.Win.UltraWinDock.CloseButtonLocation.Default;

				if ( null != this.Group )
				{					
					closeButtonVisibility = this.Group.ParentGroupSettingsResolved.CloseButtonLocation;
				}
				else if ( null != this.Manager )
				{
					if ( this.Manager.HasDefaultGroupSettings )
						closeButtonVisibility = this.Manager.DefaultGroupSettings.CloseButtonLocation;
					else
						return base.CloseButtonLocation;
				}
				else
				{
					return base.CloseButtonLocation;
				}

				// The false check covers the unselected case and the true check the selected case;
				// if either passes, the button goes on the tab. This class's own
				// CheckCloseButtonVisibilityFlags always returns false, so without an override the
				// result is None.
				if ( CheckCloseButtonVisibilityFlags( closeButtonVisibility, false )
					|| CheckCloseButtonVisibilityFlags( closeButtonVisibility, true ) )
				{
					return TabCloseButtonLocation.Tab;
				}

				return TabCloseButtonLocation.None;
			}
		}

		bool ITabProvider.ShowCloseButton
		{
			get
			{
				return this.CloseButtonLocation == TabCloseButtonLocation.Tab;
			}
		}

		bool ITabProvider.ShowFocus
		{
			get
			{
				return false;
			}
		}

		bool ITabProvider.ShowToolTips
		{
			get
			{
				return false;
			}
		}

		TabStyle ITabProvider.Style
		{
			get
			{
				return TabStyle.Default;
			}
		}

		UIElementButtonStyle ITabProvider.TabButtonStyle
		{
			get
			{
				// Vertical and horizontal tabs are cached under separate keys, so switching
				// orientation never returns the other orientation's button style.
				var cachedProperty = IsVerticalTab ? StyleUtils.TabManagerCachedProperty.TabButtonStyleVerticalTab : StyleUtils.TabManagerCachedProperty.TabButtonStyleHorizontalTab;
				var tabRole = this.DefaultTabItemRole;

				object val;
				// The style value is resolved and stored only on a cache miss;
				// ClearCachedPropertyValues, called through DirtyTabInfo, forces it to be resolved
				// again.
				if ( !StyleUtils.GetCachedPropertyVal( this, cachedProperty, out val ) )
				{
					UIElementButtonStyle defaultVal = UIElementButtonStyle.Default;
					UIElementButtonStyle resolvedVal = UIElementButtonStyle.Default;
					// The default for this property returns a resolved value - no resolution required
					val = StyleUtils.CacheButtonStylePropertyValue( this, cachedProperty, tabRole, defaultVal, resolvedVal);
				}

				return (UIElementButtonStyle)val;
			}
		}

		TabLayoutStyle ITabProvider.TabLayoutStyle
		{
			get
			{
				return TabLayoutStyle.SingleRowAutoSize;
			}
		}

		TabOrientation ITabProvider.TabOrientation
		{
			get
			{
				return TabOrientation.Default;
			}
		}

		Size ITabProvider.TabPadding
		{
			get
			{
				// The default padding is one pixel on each side. Only the VisualStudio2008
				// property page case drops the horizontal padding to 0, which pairs with the -1
				// inter-tab spacing above.
				Size padding = new Size(1, 1);

				if (this.Manager == null)
					return padding;

				if ( this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2008 &&
					 ((ITabProvider)this).Style == TabStyle.PropertyPage )
					padding.Width = 0;

				return padding;
			}
		}

		System.Collections.IList ITabProvider.Tabs
		{
			get
			{
				return this.Tabs;
			}
		}

		Size ITabProvider.TabSize
		{
			get
			{
				return new Size( this.TabWidth, this.TabHeight );
			}
		}

		int ITabProvider.TabsPerRow
		{
			get
			{
				return 3;
			}
		}

		TextOrientation ITabProvider.TextOrientation
		{
			get
			{
				return TextOrientation.Default;
			}
		}

		int ITabProvider.VisibleTabsCount
		{
			get
			{
				return 0;
			}
		}

		Font ITabProvider.CreateMetricsFont()
		{
			Font font = null;

			if (this.Manager != null)
				font = this.Manager.CreateMetricsFont(this);

			// The fallback is a clone of Control.DefaultFont, so the caller gets its own font
			// instance whichever branch supplied it.
			return font != null ? font : Control.DefaultFont.Clone() as Font;
		}

		TabState ITabProvider.GetTabItemState(Infragistics.Win.UltraWinTabs.ITabItem tab)
		{
			return this.GetTabItemStateInternal(tab);
		}

		internal virtual TabState GetTabItemStateInternal(Infragistics.Win.UltraWinTabs.ITabItem tab)
		{
			// The state is built as combined flags. For example, the selected tab of the active
			// pane under the mouse, with hot-tracking on, is Selected | Active | Hot.
			TabState state = TabState.Normal;

			if (this.SelectedTabItem == tab)
				state |= TabState.Selected;

			// Only dockable panes carry an active state; other tab items can never be Active.
			if (tab is DockablePaneBase && ((DockablePaneBase)tab).IsActive)
				state |= TabState.Active;

			// Hot is reported only while hot-tracking is enabled, even when a hot-track tab item
			// is set.
			if (this.TabProvider.HotTrack && tab == this.HotTrackTabItem)
				state |= TabState.Hot;

			return state;
		}

		void ITabProvider.ResolveClientAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.Group.ResolveClientAreaAppearance(ref appearance, ref requestedProps);
		}

		void ITabProvider.ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Nothing to resolve
		}

		void ITabProvider.ResolveScrollButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Nothing to resolve
		}

		void ITabProvider.ResolveScrollTrackAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Nothing to resolve
		}

		#endregion // ITabProvider Members

		#region TabManager overrides

		/// <summary>
		/// Called when a close button of a tab is click.
		/// </summary>
		/// <param name="tab">A ITabItem interface reference to the tab whoce close button was clicked.</param>
		/// <param name="reason">Specifies the reason the tab is being closed.</param>
		protected internal override void CloseButtonClick(ITabItem tab, TabCloseReason reason)
		{
			// The base handling runs first; pane-specific close processing then applies only to
			// control panes, and other tab items stop after the base call.
			base.CloseButtonClick( tab, reason );

			DockableControlPane pane = tab as DockableControlPane;

			if ( pane == null )
				return;

			pane.ProcessButtonClick( PaneButton.TabClose, null );
		}

		protected override TabCloseButtonVisibility GetCloseButtonVisibility( Infragistics.Win.UltraWinTabs.ITabItem tab )
		{
			DockableControlPane pane = tab as DockableControlPane;

			// When the manager hides close buttons, that wins over every group setting, and Never
			// is returned before any settings are read.
			if ( pane != null && pane.Manager != null && !pane.Manager.ShowCloseButton )
				return TabCloseButtonVisibility.Never;

			Infragistics.Win.UltraWinDock.CloseButtonLocation closeButtonVisibility = Infragistics.Win.UltraWinDock.CloseButtonLocation.Default;

			if ( null != this.Group )
			{
				closeButtonVisibility = this.Group.ParentGroupSettingsResolved.CloseButtonLocation;
			}
			else if ( null != this.Manager )
			{
				if ( this.Manager.HasDefaultGroupSettings )
					closeButtonVisibility = this.Manager.DefaultGroupSettings.CloseButtonLocation;
				else
					return base.GetCloseButtonVisibility( tab );
			}
			else
			{
				return base.GetCloseButtonVisibility( tab );
			}

			// The unselected check is tried first, so a setting that passes both checks gives
			// Always rather than WhenSelected.
			if ( CheckCloseButtonVisibilityFlags( closeButtonVisibility, false ) )
				return TabCloseButtonVisibility.Always;
			else if ( CheckCloseButtonVisibilityFlags( closeButtonVisibility, true ) )
				return TabCloseButtonVisibility.WhenSelected;
			return TabCloseButtonVisibility.Never;
		}

		/// <summary>
		/// Derived managers override this to map a CloseButtonLocation onto the selected or
		/// unselected case; here it always returns false.
		/// </summary>
		internal virtual bool CheckCloseButtonVisibilityFlags( Infragistics.Win.UltraWinDock.CloseButtonLocation cbl, bool selected )
		{
			return false;
		}
	
		/// <summary>
		/// Called when the mouse has hovered over the specified tab.
		/// </summary>
		/// <param name="element">The hovered over element.</param>
		/// <param name="tab">A ITabItem interface reference to the tab that was hovered over. If the default tab button has been interacted with, tab
		/// will refer to the tab of the underlying TabItemUIElement the mouse is over.</param>
		/// <param name="isAllTextRendered"> When the value is false, indicates that the text to the right of the only visible tab is not visible.  If the tab is not the only
		/// tab, this value will always be true so pet applications can ignore this argument.</param>
		protected internal override void MouseHoverTab(UIElement element, ITabItem tab, bool isAllTextRendered)
		{
			UltraDockManager manager = this.Manager;

			// A close button hover shows the close tooltip and returns, so the base tab hover
			// handling does not also run for that element.
			if (manager != null && element is TabCloseButtonUIElement)
			{
				manager.ShowToolTip(element, SR.GetString("PaneButtonToolTipClose"), false);
				return;
			}

			base.MouseHoverTab(element, tab, isAllTextRendered);
		}

		protected internal override bool CanCloseTab(ITabItem tab)
		{
			DockablePaneBase pane = tab as DockablePaneBase;

			// For dockable panes, the pane's TabClose button state decides whether the tab can
			// close; other items defer to the base class.
			if ( pane != null )
				return pane.IsButtonEnabled( PaneButton.TabClose );

			return base.CanCloseTab( tab );
		}
		#endregion // TabManager overrides

		#region IMarshalsInvokes Members

		Control ITabProvider.GetMarshallingControl()
		{
			// Returns null when there is no group or no manager, or when the manager has no host
			// control.
			Control hostControl = null;

			DockableGroupPane group = this.Group;

			if ( group != null )
			{
				UltraDockManager manager = group.Manager;

				if ( manager != null )
					hostControl = manager.HostControl;
			}

			return hostControl;
		}

		AccessibleObject ITabProvider.GetTabParentAccessibleObject()
		{
			return null;
		}

		#endregion // IMarshalsInvokes Members
		
		
		public override bool TouchMetricsEnabled
		{
			get
			{
				// Touch metrics are off when the group has no containing control.
				var containingControl = this.group.ContainingControl;
				if ( containingControl == null )
					return false;

				return containingControl.AreTouchMetricsEnabled;
			}
		}
	}

	#endregion // class TabManagerBase

	// ** VS2008TabItemUIElement **
	//
	/// <summary>
	/// Derived from TabItemUIElement from UltraWinTabs.
	/// </summary>
	internal class VS2008TabItemUIElement : TabItemUIElement
	{
		public VS2008TabItemUIElement(UIElement parent, ITabItem tab, TabManager tabManager)
			: base( parent, tab, tabManager )
		{ }

		/// <summary>
		/// Specifies the tab item state for the UiTab. If the tab has focus, a mask is OR'ed out so that the theme appears unfocused.
		/// </summary>
		protected override TabState ThemedTabItemState
		{
			// The Focused bit is masked out so that the themed tab is always drawn as unfocused;
			// all other state bits pass through unchanged.
			get { return base.ThemedTabItemState & ~TabState.Focused; }
		}
	}
}
