/*
 * Describes the dock manager's app-styling surface and resolves and caches its styled values. Two
 * flat object arrays are the tables behind it: GetRoleInfo holds the UI roles and
 * GetCustomPropertiesInfo holds the custom properties, and both are read in fixed-size records
 * whose slot offsets are the constants below. Role lookups go through the manager's ComponentRole,
 * keyed by the integer value of the Role enum. Property values are resolved from a style value, a
 * control value, a default and a fallback. The result is stored in one of three caches: the
 * component role's cache (for CustomProperty and CachedProperty slots), a pane's PropertyCache, or
 * a tab manager's PropertyCache. Callers read a cached value first and compute it on a miss, and
 * DirtyCachedPropertyVals clears all three kinds of cache so that the next read resolves again.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Text;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Holds only static members; the private constructor keeps instances from being created.
	/// </summary>
	internal class StyleUtils
	{
		#region Constants

		// Key (name) that will be used for resolving UI Roles registered by 
		// UltraDockManager.
		internal const string UltraDockManagerRoleName = "UltraDockManager";

		// Arrays that will be used for resolving Dock UI Roles.
		// 
		internal const int ROLES_STEP = 5;
		/// <summary>
		/// Slot offsets inside one role record of GetRoleInfo, where record k starts at k *
		/// ROLES_STEP. For example, the base role name of the third record (k = 2) sits at 2 * 5 +
		/// 2 = 12.
		/// </summary>
		internal const int ROLES_ROLE_ENUM = 0;
		internal const int ROLES_ROLE_NAME = 1;
		internal const int ROLES_BASE_ROLE_NAME = 2;
		internal const int ROLES_STATES = 3;
		internal const int ROLES_SUPPORTED_PROPS = 4;

		/// <summary>
		/// Slot offsets inside one custom property record of GetCustomPropertiesInfo, six slots per
		/// record. For example, WindowStyle (value 1) has its name at 1 * 6 + 0 = 6 and its
		/// description key at 1 * 6 + 5 = 11.
		/// </summary>
		internal const int PROPS_STEP = 6;
		internal const int PROPS_PROP_NAME = 0;
		internal const int PROPS_PROP_TYPE = 1;
		internal const int PROPS_PROP_DEFAULT = 2;
		internal const int PROPS_PROP_CONVERTER = 3;
		internal const int PROPS_PROP_CONSTRAINT = 4;
		internal const int PROPS_PROP_DESC = 5;
		#endregion // Constants

		#region Role enum

		/// <summary>
		/// The members count up from 0 in the same order as the records in GetRoleInfo, and GetRole
		/// passes (int)role to the component role. Keeping both lists in step is what lets the enum
		/// value find the right role; for example, PaneCaptionButton is 9 and is the tenth record.
		/// </summary>
		internal enum Role
		{
			PaneCaption = 0,
			PaneCaptionVert,
			PaneCaptionHorz,
			FloatingWindowCaption,
			FloatingWindowCaptionVert,
			FloatingWindowCaptionHorz,
			SlidingGroupHeader,
			SlidingGroupHeaderVert,
			SlidingGroupHeaderHorz,
			
			PaneCaptionButton,
			PaneCaptionButtonMax,
			PaneCaptionButtonMin,
			PaneCaptionButtonRestore,
			PaneCaptionButtonClose,
			PaneCaptionButtonMenu,
			PaneCaptionButtonPin,
			PaneCaptionButtonUnpin,

			UnpinnedTabItemVertLeft,
			UnpinnedTabItemVertRight,
			UnpinnedTabItemHorzTop,
			UnpinnedTabItemHorzBottom,

			GroupPaneTabItemVertLeft,
			GroupPaneTabItemVertRight,
			GroupPaneTabItemHorzTop,
			GroupPaneTabItemHorzBottom,
			
			DockMgrSplitter,
			DockAreaSplitter,
			FlyoutPaneSplitter,
			GroupPaneSplitter,

			DockAreaSplitterVert,
			FlyoutPaneSplitterVert,
			GroupPaneSplitterVert,

			DockAreaSplitterHorz,
			FlyoutPaneSplitterHorz,
			GroupPaneSplitterHorz,
			
			DockMgrPane,
			ControlPane,
			GroupPane,
			DockAreaPane,
			
			DockMgrPaneContent,
			ControlPaneContent,
			GroupPaneContent,
			DockAreaPaneContent,

			UnpinnedTabArea,
			UnpinnedTabAreaVert,
			UnpinnedTabAreaHorz,
			UnpinnedTabAreaTop,
			UnpinnedTabAreaBottom,
			UnpinnedTabAreaLeft,
			UnpinnedTabAreaRight,

			UnpinnedTabItemAreaVertLeft,
			UnpinnedTabItemAreaVertRight,
			UnpinnedTabItemAreaHorzTop,
			UnpinnedTabItemAreaHorzBottom,

			GroupPaneTabAreaVertLeft,
			GroupPaneTabAreaVertRight,
			GroupPaneTabAreaHorzTop,
			GroupPaneTabAreaHorzBottom,
			
			GroupPaneTabClientAreaVert,
			GroupPaneTabClientAreaHorz,

			NavigatorItemBase,
			NavigatorItem,
			NavigatorScrollButtonItem,
			NavigatorItemArea,
			NavigatorItemDescArea,
			NavigatorItemDescBody,
			NavigatorItemDescBody2,
			NavigatorItemDescHeader,
			NavigatorListHeader,
			NavigatorDialogFooter,
			NavigatorDialogHeader,
			NavigatorDialog,

			DockCaptionGrabHandle,
			DockCaptionGrabHandleVert,
			DockCaptionGrabHandleHorz,

			CloseButton,
			TabItemCloseButton,
			SelectedTabItemCloseButton,
			AutoHideTabItemCloseButton,
			AutoHideSelectedTabItemCloseButton,

			/// <summary>
			/// These names take the value of an existing member, so they have no record of their
			/// own and resolve to the same registered role as the member they copy.
			/// </summary>
			GroupPaneTabAreaContentVert = GroupPaneTabClientAreaVert,
			GroupPaneTabAreaContentHorz = GroupPaneTabClientAreaHorz,
			PaneCaptionGrabHandleArea = DockCaptionGrabHandleVert,
			PaneCaptionGrabHandleAreaHorizontal = DockCaptionGrabHandleHorz
		}
		#endregion // Role enum

		#region CustomProperty enum

		/// <summary>
		/// Each value is used two ways: times PROPS_STEP it indexes GetCustomPropertiesInfo, and as
		/// an integer it is the slot in the component role's property cache. The values run from 0
		/// to 7.
		/// </summary>
		internal enum CustomProperty
		{
			CaptionStyle = 0,
			WindowStyle,
			CaptionGrabHandleStyle,
			GroupPaneTabStyle,
			HorizontalCaptionGrabHandleWidth,
			VerticalCaptionGrabHandleHeight,
			UnpinnedTabStyle,
			DragIndicatorStyle,

			/// <summary>
			/// OutputUnsetCachedProps uses this bound to tell custom property slots (0 to 7) from
			/// CachedProperty slots, which begin at 8.
			/// </summary>
			LastValue = DragIndicatorStyle
		}

		#endregion //CustomProperty enum

		#region Private Constructor

		private StyleUtils( )
		{
			// designed to be static only, so no instances should be created.
		}
		
		#endregion // #Private Constructor

		#region BorderPropertyHelpers

		
		/// <summary>
		/// Takes the role's border style as the style value, which is Default when GetRole finds no
		/// role, and caches it under prop. Default is passed as the value that means "not set".
		/// </summary>
		internal static object CacheBorderStylePropertyValue( UltraDockManager manager, 
			CachedProperty prop, 
			Role role,
			UIElementBorderStyle controlVal,
			UIElementBorderStyle resolveVal )
		{
			UIElementBorderStyle styleValue =  StyleUtils.GetRoleBorderStyle( manager, role );
			return StyleUtils.CachePropertyValue( manager, prop, styleValue, controlVal, UIElementBorderStyle.Default, resolveVal );
		}

		#endregion // BorderPropertyHelpers

		#region ButtonPropertyHelpers

		/// <summary>
		/// Takes the style value from the role's GetButtonStyle, asked with the manager's component
		/// role, and caches it under prop in the component role's cache. Default marks "not set".
		/// </summary>
		internal static object CacheButtonStylePropertyValue( UltraDockManager manager, 
			CachedProperty prop, 
			Role role,
			UIElementButtonStyle controlVal,
			UIElementButtonStyle resolveVal )
		{
			UIElementButtonStyle styleValue =  StyleUtils.GetRole( manager, role ).GetButtonStyle( manager.ComponentRole);
			return StyleUtils.CachePropertyValue( manager, prop, styleValue, controlVal, UIElementButtonStyle.Default, resolveVal );
		}
		
		/// <summary>
		/// The style comes from GetRoleButtonStyle, which asks the role with the manager's component
		/// role. The result goes into the tab manager's cache.
		/// </summary>
		internal static object CacheButtonStylePropertyValue(TabManagerBase manager,
			StyleUtils.TabManagerCachedProperty cacheProp,
			StyleUtils.Role roleId,
			object controlVal,
			object fallbackVal)
		{
			// Both the default and the style value are held as object, so the call below binds to
			// the object-typed TabManagerBase overload.
			object defVal = UIElementButtonStyle.Default;
			object styleVal = StyleUtils.GetRoleButtonStyle(manager.Manager, roleId);
			// The result is resolved with the resolution order of manager.Manager and stored in
			// the tab manager's own PropertyCache, not in the component role's cache.
			return StyleUtils.CachePropertyValue(manager, cacheProp, styleVal, controlVal, defVal, fallbackVal);
		}
		#endregion // ButtonPropertyHelpers

		#region Caching Property Values

		/// <summary>
		/// With a component role, the role resolves the value and stores it under slot (int)prop;
		/// for example, BorderDockArea goes to slot 13. Without a role nothing is cached, so every
		/// later GetCachedPropertyVal misses and the value is resolved again.
		/// </summary>
		internal static object CachePropertyValue( UltraDockManager manager, CachedProperty prop, object styleValue, object controlVal, object defVal, object resolveVal )
		{
			ComponentRole ur = manager?.ComponentRole;

			if ( null != ur )
                return ur.CachePropertyValue( styleValue, controlVal, defVal, resolveVal, (int)prop );
			else
				// Without a styling role the value is resolved directly.
				// 
                return ResolveValueHelper(controlVal, defVal, resolveVal);
		}

		/// <summary>
		/// The style value plays no part here: only the control value can be swapped for
		/// resolveVal. For example, a val equal to Border Default with resolveVal Solid returns
		/// Solid, while a val of Inset returns Inset.
		/// </summary>
		private static object ResolveValueHelper(object val, object defVal, object resolveVal)
		{
			// The defVal and resolveVal can be the same if the style prop is the
			// defVal. Since it resolves to itself, we don't need to do this check
			// in this case.
			// 
			if (defVal != resolveVal && object.Equals(val, defVal))
				return resolveVal;

			// A null val does not equal a boxed default under object.Equals, so null comes back
			// unchanged.
			return val;
		}

		/// <summary>
		/// Reads the style value by the property's registered name, for example "WindowStyle" for
		/// CustomProperty.WindowStyle. The value is read only if the role defines that property;
		/// otherwise null is passed as the style value.
		/// </summary>
		internal static object CachePropertyValue( UltraDockManager manager, CustomProperty prop, object controlVal, object defVal, object resolveVal )
		{
			ComponentRole ur = manager?.ComponentRole;

			if ( null != ur )
			{
				string propertyName = StyleUtils.GetCustomPropertyName( prop );
				object styleVal = null;
				if ( ur.HasProperty( propertyName ) )
					styleVal = ur.GetProperty( propertyName );

				return ur.CachePropertyValue( styleVal, controlVal, defVal, resolveVal, (int)prop );
			}
			else
				// Without a styling role the value is resolved directly.
				// 
				return ResolveValueHelper(controlVal, defVal, resolveVal);
		}



		/// <summary>
		/// Reads the style value from the manager's component role in the same way as the manager
		/// overload. The result still goes into the pane's cache when no manager or role exists,
		/// with a null style value.
		/// </summary>
		internal static object CachePropertyValue( DockablePaneBase pane, PaneCachedProperty prop, CustomProperty property, object controlVal, object defVal, object fallbackVal )
		{
			object styleVal = null; 

			// pane itself must be non-null. A null Manager only leaves styleVal null.
			ComponentRole ur = pane.Manager?.ComponentRole;

			if ( null  != ur )
			{
				string propertyName = StyleUtils.GetCustomPropertyName( property );
				if ( ur.HasProperty( propertyName ) )
					styleVal = ur.GetProperty( propertyName );
			}
			
			return CachePropertyValue( pane, prop, styleVal, controlVal, defVal, fallbackVal );
		}

		/// <summary>
		/// Resolves with GetResolutionOrder(pane.Manager), which becomes ControlOnly when there is
		/// no manager or role. The result is stored in the pane's PropertyCache under (int)prop
		/// (TabStyle is slot 1) and returned, so the caller can use it without reading the cache
		/// again.
		/// </summary>
		internal static object CachePropertyValue( DockablePaneBase pane, PaneCachedProperty prop, object styleVal, object controlVal, object defVal, object fallbackVal )
		{
			object result = StyleUtilities.CalculateResolvedValue( StyleUtils.GetResolutionOrder( pane.Manager ),
															   styleVal, controlVal, defVal, fallbackVal );

			pane.PropertyCache.CachePropertyValue( (int)prop, result );
			
			return result;
		}

		/// <summary>
		/// Same as the pane overload, but the result lands in the tab manager's PropertyCache,
		/// keyed by TabManagerCachedProperty.
		/// </summary>
		internal static object CachePropertyValue( TabManagerBase manager, TabManagerCachedProperty prop, object styleVal, object controlVal, object defVal, object fallbackVal )
		{
			object result = StyleUtilities.CalculateResolvedValue( StyleUtils.GetResolutionOrder( manager.Manager ),
															   styleVal, controlVal, defVal, fallbackVal );

			manager.PropertyCache.CachePropertyValue( (int)prop, result );
			
			return result;
		}

		
		/// <summary>
		/// Because of the Conditional attribute, calls to this method and the evaluation of their
		/// arguments are removed from builds without DEBUG. It walks every slot of the role's cache
		/// except indexBeingSet and collects the names of the slots that hold no cached value.
		/// </summary>
		[Conditional( "DEBUG" )]
		internal static void OutputUnsetCachedProps( ComponentRole role, int indexBeingSet )
		{
			StringBuilder message = new StringBuilder( );
			
			for ( int i = 0; i < role.PropertiesCacheCount; i++ )
			{
				object val;

				if ( i != indexBeingSet &&
					 ! role.GetCachedProperty( i, out val ) )
				{
					if ( message.Length > 0 )
						message.Append( "," );

                    object p;
					// The slot number picks which enum names it. For example, 3 prints as
					// GroupPaneTabStyle and 13, being above CustomProperty.LastValue, prints as
					// BorderDockArea.
					if ( i > (int)CustomProperty.LastValue )
						p = (CachedProperty)i;
					else
						p = (CustomProperty)i;

                    object prop = p;
                    message.Append( prop );
				}
				
			}
		}
		#endregion // Caching Property Values

		#region CalculateResolvedValues

		/// <summary>
		/// Works in two stages. First, the role's own border style is resolved once per manager
		/// with a null control value and Default as both the default and the resolve value, and it
		/// is cached under property. Second, that cached style value is combined with this pane's
		/// controlVal and fallback using the role's resolution order. The second result is not
		/// cached and is worked out on every call. manager.ComponentRole must be non-null here.
		/// </summary>
		internal static UIElementBorderStyle CalculateBorderStyle( DockablePaneBase pane, UIRole role, CachedProperty property, UIElementBorderStyle controlVal, UIElementBorderStyle fallback )
		{
			UltraDockManager manager = pane.Manager;
			
			object styleVal;
			// On a cache miss the role-level value is computed and stored, so later panes that
			// share this property reuse it.
			if ( !GetCachedPropertyVal( manager, property, out styleVal ) )
				styleVal = CachePropertyValue( manager, property, role.BorderStyle, null, UIElementBorderStyle.Default, UIElementBorderStyle.Default );

			return (UIElementBorderStyle)StyleUtilities.CalculateResolvedValue( manager.ComponentRole.ResolutionOrder,
															   styleVal, controlVal, 
															   UIElementBorderStyle.Default, fallback );
		}

		/// <summary>
		/// The button counterpart of CalculateBorderStyle. The role-level value comes from
		/// GetButtonStyle with the manager's component role and is cached under property. The
		/// per-pane combination with controlVal and fallback is not cached.
		/// </summary>
		internal static UIElementButtonStyle CalculateButtonStyle( DockablePaneBase pane, UIRole role, CachedProperty property, UIElementButtonStyle controlVal, UIElementButtonStyle fallback )
		{
			UltraDockManager manager = pane.Manager;

			object styleVal;
			if ( !GetCachedPropertyVal( manager, property, out styleVal ) )
				styleVal = CachePropertyValue( manager, property, role.GetButtonStyle( manager.ComponentRole ), null, UIElementButtonStyle.Default, UIElementButtonStyle.Default );

			return (UIElementButtonStyle)StyleUtilities.CalculateResolvedValue( manager.ComponentRole.ResolutionOrder,
															   styleVal, controlVal, 
															   UIElementButtonStyle.Default, fallback );
		}
		#endregion // CalculateResolvedValues

		#region StylePropertyDirtying

		/// <summary>
		/// Clears every layer of cached style values, so that values resolved under the earlier
		/// styling are not served after a change. The order is: the component role's cache if one
		/// exists, then the tab managers through DirtyTabManagers with a PropertyCache change, then
		/// each control pane and each dock area. A null manager does nothing.
		/// </summary>
		internal static void DirtyCachedPropertyVals( UltraDockManager manager )
		{
			ComponentRole ur = manager?.ComponentRole;

			if ( null  != ur )
				ur.ClearCachedPropertyValues( );

			if ( null != manager )
			{
				manager.DirtyTabManagers( Utilities.TabManagerChangeType.PropertyCache );

				foreach ( DockableControlPane pane in manager.ControlPanes )
					DirtyCachedPropertyVals( pane );

				// Dock areas clear their own caches and, through the pane overload, those of their
				// group children.
				foreach ( DockAreaPane dap in manager.DockAreas )
					DirtyCachedPropertyVals( dap );
			}
		}

		/// <summary>
		/// Clears this pane's cache and, when the pane is a DockableGroupPane, recurses into each
		/// child, so a whole subtree is cleared from any group pane.
		/// </summary>
		internal static void DirtyCachedPropertyVals( DockablePaneBase pane )
		{
			pane.PropertyCache.ClearCachedPropertyValues( );

			if ( pane is DockableGroupPane )
				foreach ( DockablePaneBase dpb in ((DockableGroupPane)pane).Panes )
					DirtyCachedPropertyVals( dpb );
		}

		#endregion // StylePropertyDirtying

		#region GetCachedPropertyVal

		/// <summary>
		/// Returns true and the stored value when slot (int)prop of the tab manager's cache has
		/// been filled since it was last cleared.
		/// </summary>
		internal static bool GetCachedPropertyVal( TabManagerBase tabManager, TabManagerCachedProperty prop, out object val )
		{
			return tabManager.PropertyCache.GetCachedProperty( (int)prop, out val );
		}

		/// <summary>
		/// Same check as above, against the pane's PropertyCache.
		/// </summary>
		internal static bool GetCachedPropertyVal( DockablePaneBase pane, PaneCachedProperty prop, out object val )
		{
			return pane.PropertyCache.GetCachedProperty( (int)prop, out val );
		}

		/// <summary>
		/// CustomProperty slots (0 to 7) and CachedProperty slots (8 to 23) share the single role
		/// cache without overlapping, so both overloads feed the same private lookup.
		/// </summary>
		internal static bool GetCachedPropertyVal( UltraDockManager manager, CustomProperty prop, out object val )
		{
			return GetCachedPropertyVal( manager, (int)prop, out val );
		}

		internal static bool GetCachedPropertyVal( UltraDockManager manager, CachedProperty prop, out object val )
		{
			return GetCachedPropertyVal( manager, (int)prop, out val );
		}

		/// <summary>
		/// With no manager or no component role, val is null and the result is false. Callers then
		/// compute the value, and the CachePropertyValue overloads do not store it in that case.
		/// </summary>
		private static bool GetCachedPropertyVal( UltraDockManager manager, int prop, out object val )
		{
			ComponentRole ur = manager?.ComponentRole;

			if ( null  != ur )
				return ur.GetCachedProperty( prop, out val );

			val = null;
			return false;
		}
		#endregion // GetCachedPropertyVal

		#region GetCachedPropertyVal(w/defaults)

		/// <summary>
		/// Same as the CachedProperty overload but keyed by a CustomProperty slot. The caller
		/// supplies the style value directly instead of having it read by name.
		/// </summary>
		internal static object CachePropertyValue( UltraDockManager manager, CustomProperty prop, object styleValue, object controlVal, object defVal, object resolveVal )
		{
			ComponentRole ur = manager?.ComponentRole;

			if ( null != ur )
                return ur.CachePropertyValue( styleValue, controlVal, defVal, resolveVal, (int)prop );
			else
				// Without a styling role the value is resolved directly.
				// 
				return ResolveValueHelper(controlVal, defVal, resolveVal);
		}

		/// <summary>
		/// A get-or-compute step. On a hit the stored value is returned. On a miss the overload
		/// that reads the style value by the property's name resolves and caches it. For example,
		/// the first call for UnpinnedTabStyle fills slot 6, and later calls return it without
		/// recomputing until DirtyCachedPropertyVals runs.
		/// </summary>
		internal static object GetCachedPropertyVal( UltraDockManager manager, CustomProperty prop, object controlVal, object defVal, object resolveVal )
		{
			object resVal;

			if ( ! GetCachedPropertyVal( manager, prop, out resVal ) )
				resVal = CachePropertyValue( manager, prop, controlVal, defVal, resolveVal );

			return resVal;
		}
		#endregion // GetCachedPropertyVal(w/defaults)                                    

		#region GetCustomPropertiesInfo

		// The constants below relate to getting the definition of the custom properties. When a new property
		// has been added the arrays must be resized and the new info added.
		//

		/// <summary>
		/// This method returns the name used to define the custom properties.
		/// </summary>
		/// <returns>Custom Property Name</returns>
		internal static string GetCustomPropertyName( CustomProperty prop )
		{
			// Builds the full table on each call and indexes record (int)prop. For example,
			// DragIndicatorStyle (7) reads slot 7 * 6 = 42, "DragIndicatorStyle". A value of 8 or
			// more points past the 48-slot array and throws IndexOutOfRangeException.
			object[] propInfo = GetCustomPropertiesInfo( );

			return (string)propInfo [(int)prop * PROPS_STEP + PROPS_PROP_NAME];
		}


		/// <summary>
		/// Returns eight records of six slots, in CustomProperty order: name, value type, default,
		/// converter, constraint and description resource key. A new array and a new constraint are
		/// created on every call.
		/// </summary>
		private static object[] GetCustomPropertiesInfo( )
		{
			ValueConstraint positiveIntConstraint = new ValueConstraint( );
			// The two integer grab-handle properties share this constraint, which limits their
			// values to zero or more. Properties without a constraint get null.
			positiveIntConstraint.MinInclusive = 0;

			return new object[] {
									"CaptionStyle", typeof( CaptionStyle ), CaptionStyle.Default, 
									null, 
									null, "LD_UltraDockManager_P_CaptionStyle",

									"WindowStyle", typeof( Infragistics.Win.UltraWinDock.WindowStyle ), 
									Infragistics.Win.UltraWinDock.WindowStyle.Default, null, null, "LD_UltraDockManager_P_WindowStyle",
									
									"CaptionGrabHandleStyle", typeof( CaptionGrabHandleStyle ), 
									CaptionGrabHandleStyle.Default, null, null, "LD_PaneSettings_P_GrabHandleStyle",

									"GroupPaneTabStyle", typeof ( TabStyle ), 
									TabStyle.Default, null, null, "LD_GroupSettings_P_TabStyle",

									"HorizontalCaptionGrabHandleWidth", typeof( int ), 0, 
									null, 
									positiveIntConstraint, "LD_UltraDockManager_P_HorizontalCaptionGrabHandleWidth",
									
									"VerticalCaptionGrabHandleHeight", typeof( int ), 0, 
									null, 
									positiveIntConstraint, "LD_UltraDockManager_P_VerticalCaptionGrabHandleHeight",

									"UnpinnedTabStyle", typeof( TabStyle ), 
									TabStyle.Default, 
									null, 
									null, "LD_UltraDockManager_P_UnpinnedTabStyle",

									"DragIndicatorStyle", typeof( DragIndicatorStyle ), 
									DragIndicatorStyle.Default, 
									null, 
									null, "LD_UltraDockManager_P_DragIndicatorStyle"
			};

		}
		#endregion // GetCustomPropertiesInfo

		#region GetResolutionOrder

		/// <summary>
		/// Takes ISupportAppStyling so that both the manager and the pane overload below can use
		/// it. Without a manager or component role there is no styling to defer to, so ControlOnly
		/// is returned.
		/// </summary>
		internal static ResolutionOrder GetResolutionOrder( ISupportAppStyling manager )
		{
			if (manager == null || manager.ComponentRole == null)
			{
				// Since there is no component role to share the resolution order with,
				// use Control Only.
				//
				return ResolutionOrder.ControlOnly;
			}

			return manager.ComponentRole.ResolutionOrder;
		}

		internal static ResolutionOrderInfo GetResolutionOrderInfo(ISupportAppStyling manager)
		{
			return new ResolutionOrderInfo(GetResolutionOrder(manager));
		}

		/// <summary>
		/// A null pane is passed on as a null manager, which yields ControlOnly.
		/// </summary>
		internal static ResolutionOrderInfo GetResolutionOrderInfo(DockablePaneBase pane)
		{
			return GetResolutionOrderInfo(pane == null ? null : (ISupportAppStyling)pane.Manager);
		}
		#endregion // GetResolutionOrder

		#region GetRoleBorderStyle

		/// <summary>
		/// returns the border style given a role enum or the default 
		/// if the role object returns null.
		/// </summary>
		/// <param name="manager"></param>
		/// <param name="eRole"></param>
		/// <returns></returns>
		internal static UIElementBorderStyle GetRoleBorderStyle( UltraDockManager manager, Role eRole )
		{
			UIRole role = StyleUtils.GetRole( manager, eRole );
			
			if ( null != role )
				return role.BorderStyle;

			return UIElementBorderStyle.Default;
		}
		#endregion // GetRoleBorderStyle

		#region GetRoleButtonStyle

		/// <summary>
		/// returns the button style given a role enum or the default 
		/// if the role object returns null.
		/// </summary>
		/// <param name="manager"></param>
		/// <param name="eRole"></param>
		/// <returns></returns>
		internal static UIElementButtonStyle GetRoleButtonStyle( UltraDockManager manager, Role eRole )
		{
			UIRole role = StyleUtils.GetRole( manager, eRole );

			// The manager's component role is passed, as in CacheButtonStylePropertyValue.
			// A missing role yields Default.
			if ( null != role )
				return role.GetButtonStyle( manager.ComponentRole );

			return UIElementButtonStyle.Default;
		}
		#endregion // GetRoleButtonStyle

		#region GetRoleInfo

		// The constants and informaiton below relate to getting the definition of the UI roles. When a new role
		// has been added the arrays must be resized and the new info added.
		// 
		/// <summary>
		/// Returns an object array containing the infomation needed to setup the roles for dock & slide
		/// </summary>
		/// <returns>RoleInfo Array</returns>
		private static object[] GetRoleInfo( )
		{
			// Records of five slots: the Role value, the role name that is registered, the base
			// role name, the allowed states, and the supported role properties. Record order
			// matches the Role enum. A base name refers either to a role earlier in this list,
			// such as "DockPaneCaption", or to a name this list does not define, such as "Base" or
			// "Button". The indentation of some records has no effect; only the base name sets the
			// parent.
			return new object[] 
			{
				Role.PaneCaption, "DockPaneCaption", "Base", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active }, SupportedRoleProperties.BorderStyle,
				Role.PaneCaptionVert, "DockPaneCaptionVertical", "DockPaneCaption", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active }, SupportedRoleProperties.BorderStyle,
				Role.PaneCaptionHorz, "DockPaneCaptionHorizontal", "DockPaneCaption", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active }, SupportedRoleProperties.BorderStyle,

				Role.FloatingWindowCaption, "DockFloatingWindowCaption", "DockPaneCaption", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active }, SupportedRoleProperties.BorderStyle,
				Role.FloatingWindowCaptionVert, "DockFloatingWindowCaptionVertical", "DockFloatingWindowCaption", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active }, SupportedRoleProperties.BorderStyle,
				Role.FloatingWindowCaptionHorz, "DockFloatingWindowCaptionHorizontal", "DockFloatingWindowCaption", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active }, SupportedRoleProperties.BorderStyle,

				Role.SlidingGroupHeader, "DockSlidingGroupHeader", "Header", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active, RoleState.Selected }, SupportedRoleProperties.ButtonStyle,
				Role.SlidingGroupHeaderVert, "DockSlidingGroupHeaderVertical", "DockSlidingGroupHeader", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active, RoleState.Selected }, SupportedRoleProperties.ButtonStyle,
				Role.SlidingGroupHeaderHorz, "DockSlidingGroupHeaderHorizontal", "DockSlidingGroupHeader", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active, RoleState.Selected }, SupportedRoleProperties.ButtonStyle,

				Role.PaneCaptionButton, "DockPaneCaptionButton", "Button", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed }, SupportedRoleProperties.ButtonStyle,
				Role.PaneCaptionButtonMax, "DockPaneMaximizeButton", "DockPaneCaptionButton", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed }, SupportedRoleProperties.None,
				Role.PaneCaptionButtonMin, "DockPaneMinimizeButton", "DockPaneCaptionButton", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed }, SupportedRoleProperties.None,
				Role.PaneCaptionButtonRestore, "DockPaneRestoreButton", "DockPaneCaptionButton", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed }, SupportedRoleProperties.None,
				Role.PaneCaptionButtonClose, "DockPaneCloseButton", "DockPaneCaptionButton", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed }, SupportedRoleProperties.None,
				Role.PaneCaptionButtonMenu, "DockPaneMenuButton", "DockPaneCaptionButton", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed }, SupportedRoleProperties.None,
				Role.PaneCaptionButtonPin, "DockPanePinButton", "DockPaneCaptionButton", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed }, SupportedRoleProperties.None,
				Role.PaneCaptionButtonUnpin, "DockPaneUnpinButton", "DockPaneCaptionButton", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed }, SupportedRoleProperties.None,

				Role.UnpinnedTabItemVertLeft, "UnpinnedTabItemVerticalLeft", "TabItemVerticalLeft", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active, RoleState.Selected }, SupportedRoleProperties.ButtonStyle,
				Role.UnpinnedTabItemVertRight, "UnpinnedTabItemVerticalRight", "TabItemVerticalRight", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active, RoleState.Selected }, SupportedRoleProperties.ButtonStyle,
				Role.UnpinnedTabItemHorzTop, "UnpinnedTabItemHorizontalTop", "TabItemHorizontalTop", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active, RoleState.Selected }, SupportedRoleProperties.ButtonStyle,
				Role.UnpinnedTabItemHorzBottom, "UnpinnedTabItemHorizontalBottom", "TabItemHorizontalBottom", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active, RoleState.Selected }, SupportedRoleProperties.ButtonStyle,

				Role.GroupPaneTabItemVertLeft, "GroupPaneTabItemVerticalLeft", "TabItemVerticalLeft", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active, RoleState.Selected }, SupportedRoleProperties.ButtonStyle,
				Role.GroupPaneTabItemVertRight, "GroupPaneTabItemVerticalRight", "TabItemVerticalRight", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active, RoleState.Selected }, SupportedRoleProperties.ButtonStyle,
				Role.GroupPaneTabItemHorzTop, "GroupPaneTabItemHorizontalTop", "TabItemHorizontalTop", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active, RoleState.Selected }, SupportedRoleProperties.ButtonStyle,
				Role.GroupPaneTabItemHorzBottom, "GroupPaneTabItemHorizontalBottom", "TabItemHorizontalBottom", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active, RoleState.Selected }, SupportedRoleProperties.ButtonStyle,

				Role.DockMgrSplitter, "DockManagerSplitterBar", "SplitterBar", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.BorderStyle,
				Role.DockAreaSplitter, "DockAreaSplitterBar", "DockManagerSplitterBar", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.BorderStyle,
				Role.FlyoutPaneSplitter, "FlyoutPaneSplitterBar", "DockManagerSplitterBar", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.BorderStyle,
				Role.GroupPaneSplitter, "GroupPaneSplitterBar", "DockManagerSplitterBar", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.BorderStyle,

				Role.DockAreaSplitterVert, "DockAreaSplitterBarVertical", "DockAreaSplitterBar", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.FlyoutPaneSplitterVert, "FlyoutPaneSplitterBarVertical", "FlyoutPaneSplitterBar", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.GroupPaneSplitterVert, "GroupPaneSplitterBarVertical", "GroupPaneSplitterBar",  new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,

				// The differentiation between vertical and horizontal splitter roles is purely visual.
				// Their parent role is that of the respective splitter role.
				// 
				Role.DockAreaSplitterHorz, "DockAreaSplitterBarHorizontal", "DockAreaSplitterBar", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.FlyoutPaneSplitterHorz, "FlyoutPaneSplitterBarHorizontal", "FlyoutPaneSplitterBar", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.GroupPaneSplitterHorz, "GroupPaneSplitterBarHorizontal", "GroupPaneSplitterBar", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,

				Role.DockMgrPane, "DockManagerPane", "Base", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.ControlPane, "DockControlPane", "DockManagerPane", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.GroupPane, "DockGroupPane", "DockManagerPane", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.DockAreaPane, "DockAreaPane", "DockManagerPane", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,

				Role.DockMgrPaneContent, "DockManagerPaneContentArea", "Base", new RoleState[] { RoleState.Normal, RoleState.Active }, SupportedRoleProperties.BorderStyle,
				Role.ControlPaneContent, "DockControlPaneContentArea", "DockManagerPaneContentArea", new RoleState[] { RoleState.Normal, RoleState.Active }, SupportedRoleProperties.BorderStyle,
				Role.GroupPaneContent, "DockGroupPaneContentArea", "DockManagerPaneContentArea", new RoleState[] { RoleState.Normal, RoleState.Active }, SupportedRoleProperties.BorderStyle,
				Role.DockAreaPaneContent, "DockAreaPaneContentArea", "DockManagerPaneContentArea", new RoleState[] { RoleState.Normal, RoleState.Active }, SupportedRoleProperties.BorderStyle,

				Role.UnpinnedTabArea, "UnpinnedTabArea", "ControlArea", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.BorderStyle,
					
					Role.UnpinnedTabAreaVert, "UnpinnedTabAreaVertical", "UnpinnedTabArea", new RoleState[] { RoleState.Normal },  SupportedRoleProperties.None,
						Role.UnpinnedTabAreaHorz, "UnpinnedTabAreaHorizontal", "UnpinnedTabArea", new RoleState[] { RoleState.Normal },  SupportedRoleProperties.None,

						Role.UnpinnedTabAreaTop, "UnpinnedTabAreaTop", "UnpinnedTabAreaVertical", new RoleState[] { RoleState.Normal },  SupportedRoleProperties.None,
						Role.UnpinnedTabAreaBottom, "UnpinnedTabAreaBottom", "UnpinnedTabAreaVertical", new RoleState[] { RoleState.Normal },  SupportedRoleProperties.None,
						Role.UnpinnedTabAreaLeft, "UnpinnedTabAreaLeft", "UnpinnedTabAreaHorizontal", new RoleState[] { RoleState.Normal },  SupportedRoleProperties.None,
						Role.UnpinnedTabAreaRight, "UnpinnedTabAreaRight", "UnpinnedTabAreaHorizontal", new RoleState[] { RoleState.Normal },  SupportedRoleProperties.None,

				Role.UnpinnedTabItemAreaVertLeft, "UnpinnedTabItemAreaVerticalLeft", "TabItemAreaVerticalLeft", new RoleState[] { RoleState.Normal },  SupportedRoleProperties.None,
				Role.UnpinnedTabItemAreaVertRight, "UnpinnedTabItemAreaVerticalRight", "TabItemAreaVerticalRight", new RoleState[] { RoleState.Normal },  SupportedRoleProperties.None,
				Role.UnpinnedTabItemAreaHorzTop, "UnpinnedTabItemAreaHorizontalTop", "TabItemAreaHorizontalTop", new RoleState[] { RoleState.Normal },  SupportedRoleProperties.None,
				Role.UnpinnedTabItemAreaHorzBottom, "UnpinnedTabItemAreaHorizontalBottom", "TabItemAreaHorizontalBottom", new RoleState[] { RoleState.Normal },  SupportedRoleProperties.None,

				Role.GroupPaneTabAreaVertLeft, "GroupPaneTabItemAreaVerticalLeft", "TabItemAreaVerticalLeft", new RoleState[] { RoleState.Normal },  SupportedRoleProperties.None,
				Role.GroupPaneTabAreaVertRight, "GroupPaneTabItemAreaVerticalRight", "TabItemAreaVerticalRight", new RoleState[] { RoleState.Normal },  SupportedRoleProperties.None,
				Role.GroupPaneTabAreaHorzTop, "GroupPaneTabItemAreaHorizontalTop", "TabItemAreaHorizontalTop", new RoleState[] { RoleState.Normal },  SupportedRoleProperties.None,
				Role.GroupPaneTabAreaHorzBottom, "GroupPaneTabItemAreaHorizontalBottom", "TabItemAreaHorizontalBottom", new RoleState[] { RoleState.Normal },  SupportedRoleProperties.None,

				Role.GroupPaneTabClientAreaVert, "GroupPaneTabClientAreaVertical", "TabClientAreaVertical", new RoleState[] { RoleState.Normal },  SupportedRoleProperties.None,
				Role.GroupPaneTabClientAreaHorz, "GroupPaneTabClientAreaHorizontal", "TabClientAreaHorizontal", new RoleState[] { RoleState.Normal },  SupportedRoleProperties.None,

				Role.NavigatorItemBase, "DockNavigatorItemBase", "Base", new RoleState[] { RoleState.Normal, RoleState.HotTracked }, SupportedRoleProperties.ButtonStyle,
				Role.NavigatorItem, "DockNavigatorItem", "DockNavigatorItemBase", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Selected }, SupportedRoleProperties.ButtonStyle,
				Role.NavigatorScrollButtonItem, "DockNavigatorScrollButtonItem", "DockNavigatorItemBase", new RoleState[] { RoleState.Normal, RoleState.HotTracked }, SupportedRoleProperties.ButtonStyle,

				Role.NavigatorItemArea, "DockNavigatorItemArea", "Base", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.NavigatorItemDescArea, "DockNavigatorItemDescriptionArea", "Base", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.NavigatorItemDescBody, "DockNavigatorItemDescriptionBody", "Base", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.NavigatorItemDescBody2, "DockNavigatorItemDescriptionBody2", "DockNavigatorItemDescriptionBody", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,

				Role.NavigatorItemDescHeader, "DockNavigatorItemDescriptionHeader", "Base", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.NavigatorListHeader, "DockNavigatorListHeader", "Base", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.NavigatorDialogFooter, "NavigatorDialogFooter", "Base", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.NavigatorDialogHeader, "NavigatorDialogHeader", "Base", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.NavigatorDialog, "NavigatorDialog", "Base", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,

				Role.DockCaptionGrabHandle, "DockCaptionGrabHandle", "Base", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.DockCaptionGrabHandleVert, "DockCaptionGrabHandleVertical", "DockCaptionGrabHandle", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
				Role.DockCaptionGrabHandleHorz, "DockCaptionGrabHandleHorizontal", "DockCaptionGrabHandle", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,

				Role.CloseButton, "DockTabCloseButton", "TabCloseButton", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed }, SupportedRoleProperties.None,
					Role.TabItemCloseButton, "DockTabItemCloseButton", "DockTabCloseButton", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed }, SupportedRoleProperties.None,
						Role.SelectedTabItemCloseButton, "DockSelectedTabItemCloseButton", "DockTabItemCloseButton", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed }, SupportedRoleProperties.None,

					Role.AutoHideTabItemCloseButton, "DockAutoHideTabItemCloseButton", "DockTabCloseButton", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed }, SupportedRoleProperties.None,
						Role.AutoHideSelectedTabItemCloseButton, "DockAutoHideSelectedTabItemCloseButton", "DockAutoHideTabItemCloseButton", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed }, SupportedRoleProperties.None,

			};
		}
		#endregion // GetRoleInfo

		#region GetRole

		/// <summary>
		/// Drops the resolution order for callers that need only the role.
		/// </summary>
		internal static UIRole GetRole( DockablePaneBase pane, Role role)
		{
			ResolutionOrderInfo resOrder;
			return StyleUtils.GetRole( pane, role, out resOrder );
		}

		internal static UIRole GetRole( DockablePaneBase pane, Role role, out ResolutionOrderInfo resOrder )
		{
			return StyleUtils.GetRole( pane.Manager, role, out resOrder );
		}

		/// <summary>
		/// SplitterRole values equal the matching Role values, so the cast selects the same role.
		/// For example, SplitterRole.DockArea is DockAreaSplitterVert, which is 29.
		/// </summary>
		internal static UIRole GetRole( DockablePaneBase pane, SplitterRole role, out ResolutionOrderInfo resOrder )
		{
			return StyleUtils.GetRole( pane, (Role)role, out resOrder );
		}

		internal static UIRole GetRole( UltraDockManager manager, Role role)
		{
			ResolutionOrderInfo resOrder;
			return StyleUtils.GetRole( manager, role, out resOrder );
		}

		internal static UIRole GetRole( UltraDockManager manager, SplitterRole role)
		{
			ResolutionOrderInfo resOrder;
			return StyleUtils.GetRole( manager, (Role)role, out resOrder );
		}

		internal static UIRole GetRole( UltraDockManager manager, SplitterRole role, out ResolutionOrderInfo resOrder )
		{
			return StyleUtils.GetRole( manager, (Role)role, out resOrder );
		}

		/// <summary>
		/// Both manager and its ComponentRole must be non-null here, unlike the CachePropertyValue
		/// overloads, which tolerate a missing role. The role is looked up by the Role integer,
		/// which is also its record position in GetRoleInfo.
		/// </summary>
		internal static UIRole GetRole( UltraDockManager manager, Role role, out ResolutionOrderInfo resOrder )
		{
			ComponentRole ur = manager.ComponentRole;
			resOrder = ur.GetResolutionOrderInfo( );
			return ur.GetRole( (int)role );
		}

		internal static UIRole GetRole( UnpinnedTabArea unpinnedTabArea )
		{
			ResolutionOrderInfo resOrder;
			return GetRole( unpinnedTabArea, out resOrder );
		}

		/// <summary>
		/// Maps the dock side to a role: Top, Bottom and Right each get their own role, while Left
		/// and any other DockStyle, such as Fill or None, fall to UnpinnedTabAreaLeft.
		/// </summary>
		internal static UIRole GetRole( UnpinnedTabArea unpinnedTabArea, out ResolutionOrderInfo resOrder )
		{
			System.Windows.Forms.DockStyle eSide = unpinnedTabArea.Dock;
			StyleUtils.Role role;

			switch ( eSide )
			{
				case System.Windows.Forms.DockStyle.Top:
					role = StyleUtils.Role.UnpinnedTabAreaTop; break;
				case System.Windows.Forms.DockStyle.Bottom:
					role = StyleUtils.Role.UnpinnedTabAreaBottom; break;
				case System.Windows.Forms.DockStyle.Right:
					role = StyleUtils.Role.UnpinnedTabAreaRight; break;
				case System.Windows.Forms.DockStyle.Left:
				default:
					role = StyleUtils.Role.UnpinnedTabAreaLeft; break;
			}

			return StyleUtils.GetRole( unpinnedTabArea.Manager, role, out resOrder );
		}
		#endregion // GetRole

		#region GetRoleNames

		/// <summary>
		/// This method returns a string array containing the names that need to be registered as UI Roles
		/// </summary>
		/// <returns>string of the role names</returns>
		internal static string[] GetRoleNames( )
		{
			// The result has one name per five-slot record, taken from slot 1 in record order.
			// Entry n therefore belongs to Role n; for example, roles[9] is
			// "DockPaneCaptionButton".
			object[] roleInfo = GetRoleInfo( );
			string[] roles = new string[roleInfo.Length / StyleUtils.ROLES_STEP];
			int index = 0;

			for ( int i = 0; i < roleInfo.Length; i += StyleUtils.ROLES_STEP )
			{
				string role = (string)roleInfo[i + StyleUtils.ROLES_ROLE_NAME];
				roles[index++] = role;
			}

			return roles;
		}
		#endregion // GetRoleNames

		#region Custom Properties

		/// <summary>
		/// Turns each six-slot record into an AppStyleProperty, with default, constraint and
		/// description set. Null converter and constraint slots pass through as null. The
		/// description text is looked up from the record's resource key through SR.GetString.
		/// </summary>
		internal static AppStyleProperty[] GetCustomProperties()
		{
			object[] propInfo = GetCustomPropertiesInfo( );
			ArrayList list = new ArrayList( );


			for ( int i = 0; i < propInfo.Length; i += PROPS_STEP )
			{
				string	                    name		= (string)propInfo [PROPS_PROP_NAME + i];
				Type		                type		= (Type)propInfo [PROPS_PROP_TYPE + i];
				object	                    def			= propInfo [PROPS_PROP_DEFAULT + i];
				AppStylePropertyConverter   conv		= (AppStylePropertyConverter)propInfo [PROPS_PROP_CONVERTER + i];
				ValueConstraint             constraint  = (ValueConstraint)propInfo[PROPS_PROP_CONSTRAINT + i] ;
				string                      desc        = (string)propInfo[PROPS_PROP_DESC + i];

				AppStyleProperty appProp = new AppStyleProperty( name, type, conv );
				appProp.DefaultValue = def;
				appProp.Constraint = constraint;
				appProp.Description = SR.GetString(desc);
				list.Add( appProp );
			}

			return (AppStyleProperty[])list.ToArray( typeof( AppStyleProperty ) );
		}
		#endregion Custom Properties

		#region GetRoleDefinitions

		/// <summary>
		/// Builds one UIRoleDefinition per record, in Role order, from the role name, base name,
		/// combined states and supported properties.
		/// </summary>
		internal static UIRoleDefinition[] GetRoleDefinitions()
		{
			ArrayList list = new ArrayList( );

			object [] roleInfo = GetRoleInfo( );
			for ( int i = 0; i < roleInfo.Length; i += StyleUtils.ROLES_STEP )
			{
				Role role					    = (Role)roleInfo[i + StyleUtils.ROLES_ROLE_ENUM];
				string roleName				    = (string)roleInfo[i + StyleUtils.ROLES_ROLE_NAME];
				string baseRoleName			    = (string)roleInfo[i + StyleUtils.ROLES_BASE_ROLE_NAME];
				RoleState[] states			    = (RoleState[])roleInfo[i + StyleUtils.ROLES_STATES];
				SupportedRoleProperties props   = (SupportedRoleProperties)roleInfo[i + StyleUtils.ROLES_SUPPORTED_PROPS];

				// Starting from zero and OR-ing each listed state gives a single flags value. For
				// example, Normal, HotTracked and Pressed combine into Normal | HotTracked |
				// Pressed, and an empty state array would give 0.
				RoleState roleStates = (RoleState)0;
				for ( int j = 0; j < states.Length; j++ )
					roleStates |= states[j];
				
				list.Add( new UIRoleDefinition( roleName, baseRoleName, roleStates, props) );
			}

			return (UIRoleDefinition[])list.ToArray( typeof( UIRoleDefinition ) );
		}
		#endregion // GetRoleDefinitions
                                                                                     
		#region GetWindowStyle

		/// <summary>
		/// stylableObj must be non-null. Without a component role the result is null. With one, the
		/// property is read by name; when it is absent or equals WindowStyle.Default, the role's
		/// ViewStyle supplies one of three matching window styles. For example, an absent property
		/// with ViewStyle Office2007 gives WindowStyle.Office2007. Any other ViewStyle leaves the
		/// value as it was found, either null or Default.
		/// </summary>
		internal static object GetWindowStyle( ISupportAppStyling stylableObj, CustomProperty windowStyleProp )
		{
			ComponentRole cr = stylableObj.ComponentRole;
			object windowStyle = null;

			if ( null != cr )
			{
				string propertyName = StyleUtils.GetCustomPropertyName( windowStyleProp );
				if ( cr.HasProperty( propertyName ) )
					windowStyle = cr.GetProperty( propertyName );

                if ( null == windowStyle || object.Equals( windowStyle, WindowStyle.Default ) )
				{
					switch ( cr.ViewStyle )
					{
						case ViewStyle.Office2003:
							windowStyle = WindowStyle.Office2003; break;
						case ViewStyle.VisualStudio2005:
							windowStyle = WindowStyle.VisualStudio2005; break;
						case ViewStyle.Office2007:
							windowStyle = WindowStyle.Office2007; break;
					}
				}
			}
			
			return windowStyle;
		}
		#endregion // GetWindowStyle

		#region Accessory Classes

		/// <summary>
		/// Slot numbers in each pane's PropertyCache, used by the pane overloads of
		/// CachePropertyValue and GetCachedPropertyVal. The static constructor records how many
		/// there are.
		/// </summary>
		internal enum PaneCachedProperty
		{
			GrabHandleStyle = 0,
			TabStyle,
		}

		/// <summary>
		/// Slot numbers in a tab manager's PropertyCache. The last two names repeat the values of
		/// the first two, so they address the same slots.
		/// </summary>
		internal enum TabManagerCachedProperty
		{
			TabButtonStyleVert = 0,
			TabButtonStyleHorz,
			TabButtonStyleVerticalTab = TabButtonStyleVert,
			TabButtonStyleHorizontalTab = TabButtonStyleHorz,
		}

		/// <summary>
		/// Starts at 8, one past CustomProperty.LastValue, so these slots and the custom property
		/// slots share the component role's cache without colliding. The members run up to 23.
		/// </summary>
		internal enum CachedProperty
		{
			BorderDockAreaSplitter = 8,
			BorderFlyoutSplitter,
			BorderGroupPaneSplitter,
			BorderControlPane,
			BorderGroupPane,
			BorderDockArea,
			BorderCaptionVert,
			BorderCaptionHorz,
			BorderFloatingCaptionVert,
			BorderFloatingCaptionHorz,
			BorderUnpinnedTabArea,
			ButtonStyleNavigatorItem,
			ButtonStyleNavigatorScrollButton,
			ButtonStyleCaptionButton,
			ButtonStyleSlidingGroupHeaderVert,
			ButtonStyleSlidingGroupHeaderHorz,

			LastValue = ButtonStyleSlidingGroupHeaderHorz,

			/// <summary>
			/// These reuse slots 22 and 23, so reading or writing through either name reaches the
			/// same cached value.
			/// </summary>
			TabSlidingGroupButtonStyleVertical = ButtonStyleSlidingGroupHeaderVert,
			TabSlidingGroupButtonStyleHorizontal = ButtonStyleSlidingGroupHeaderHorz,
		}


		/// <summary>
		/// Each value copies a Role value so that GetRole can cast it straight across. The later
		/// names copy the Vert and Horz members and add no new values.
		/// </summary>
		internal enum SplitterRole
		{
			DockAreaSplitterVert	= StyleUtils.Role.DockAreaSplitterVert,
			FlyoutPaneSplitterVert	= StyleUtils.Role.FlyoutPaneSplitterVert,
			GroupPaneSplitterVert	= StyleUtils.Role.GroupPaneSplitterVert,
			DockAreaSplitterHorz	= StyleUtils.Role.DockAreaSplitterHorz,
			FlyoutPaneSplitterHorz	= StyleUtils.Role.FlyoutPaneSplitterHorz,
			GroupPaneSplitterHorz	= StyleUtils.Role.GroupPaneSplitterHorz,

			DockArea				= DockAreaSplitterVert,
			DockAreaCustomer		= DockAreaSplitterHorz,
			Flyout					= FlyoutPaneSplitterVert,
			FlyoutCustomer			= FlyoutPaneSplitterHorz,
			Group					= GroupPaneSplitterVert,
			GroupCustomer			= GroupPaneSplitterHorz,
		}
		#endregion // Accessory Classes

		#region Static Constructor

		static StyleUtils()
		{
			// Cache the number of members of the cached property enums.
			// 
			TabManagerCachePropertyCount = Enum.GetValues( typeof( TabManagerCachedProperty ) ).Length;
			// Both counts are set once here, before any member of the class is first used.
			PaneCachePropertyCount = Enum.GetValues( typeof( PaneCachedProperty ) ).Length;
		}

		internal static readonly int TabManagerCachePropertyCount;
		internal static readonly int PaneCachePropertyCount;
		#endregion // Static Constructor
	}
}
