/*
 * Defines the status bar's styling roles and custom properties as flat object tables and turns
 * them into framework definitions. It also fetches, resolves and caches style values for a given
 * status bar. The role table holds five entries per role and the property table six, and both are
 * read by fixed offsets. Record order must follow the Role and CustomProperty enums, because enum
 * values are used as positions. Cached values live in the status bar's ComponentRole under integer
 * slots: CustomProperty uses 0 and 1 and CachedProperty uses 2 to 18. GetCachedPropertyVal returns
 * a cached value or computes and stores one, and DirtyCachedPropertyVals empties every slot so the
 * next read recomputes.
 */
using System;
using System.Collections;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using System.Diagnostics;
using System.Text;

namespace Infragistics.Win.UltraWinStatusBar
{	
	/// <summary>
	/// The StyleUtils class.
	/// </summary>
	internal class StyleUtils
	{
		#region Constants
		/// <summary>
		/// Used both as the component role name and as the name of the StatusBar role in the role
		/// table.
		/// </summary>
		internal const string UltraStatusBarRoleName					= "UltraStatusBar";

        /// <summary>
        /// Width of one record in the role table, followed by the offsets of its fields. With 23
        /// records the table has 115 entries.
        /// </summary>
        internal const int ROLES_STEP = 5;
        internal const int ROLES_ROLE_ENUM = 0;
        internal const int ROLES_ROLE_NAME = 1;
        internal const int ROLES_BASE_ROLE_NAME = 2;
        internal const int ROLES_STATES = 3;
        internal const int ROLES_SUPPORTED_PROPS = 4;

        /// <summary>
        /// Width of one record in the custom property table, followed by the offsets of its fields.
        /// Record n starts at n * 6, so ViewStyle (1) begins at entry 6.
        /// </summary>
        internal const int PROPS_STEP = 6;
        internal const int PROPS_PROP_NAME = 0;
        internal const int PROPS_PROP_TYPE = 1;
        internal const int PROPS_PROP_DEFAULT = 2;
        internal const int PROPS_PROP_CONVERTER = 3;
        internal const int PROPS_PROP_CONSTRAINT = 4;
        internal const int PROPS_PROP_DESC = 5; 
		#endregion //Constants

		#region Enums

		/// <summary>
		/// Slot indexes in the component role's property cache. The values start at 2 because
		/// CustomProperty uses slots 0 and 1 of the same cache through the shared int overloads, so
		/// the two enums must never overlap.
		/// </summary>
		internal enum CachedProperty : int
		{
			BorderStatusBar = 2,
			ButtonStyleMdiList = 3,
			ButtonStyleStateButtonPanel = 4,
			ButtonStyleButtonPanel = 5,
			BorderPanelAutoStatusText = 6,
			BorderPanelButton = 7,
			BorderPanelCharacterPosition = 8,
			BorderPanelCursorPosition = 9,
			BorderPanelControlContainer = 10,
			BorderPanelDate = 11,
			BorderPanelKeyState = 12,
			BorderPanelMarquee = 13,
			BorderPanelMdiList = 14,
			BorderPanelProgress = 15,
			BorderPanelStateButton = 16,
			BorderPanelText = 17,
			BorderPanelTime = 18,
			/// <summary>
			/// An alias of the highest slot, BorderPanelTime, not an extra slot.
			/// </summary>
			LastValue = 18,
		}

		/// <summary>
		/// Each value is both a cache slot and the index of its record in GetCustomPropertiesInfo.
		/// Adding a value needs a matching record in that table at the same position.
		/// </summary>
		internal enum CustomProperty : int
		{
			SizeGripVisible = 0,
			ViewStyle = 1,
			LastValue = 1,
		}

		/// <summary>
		/// Each value equals the position of its record in GetRoleInfo (entry index divided by
		/// five) and is passed as the index to ComponentRole.GetRole. The values and the table
		/// order must therefore stay aligned.
		/// </summary>
		internal enum Role : int
		{
			StatusBar = 0,
			Panel = 1,
			Button = 2,
			PanelButtonElement = 3,
			PanelStateButtonElement = 4,
			PanelMdiButton = 5,
			SizeGrip = 6,
			PanelAutoStatusText = 7,
			PanelButton = 8,
			PanelCharacterPosition = 9,
			PanelCursorPosition = 10,
			PanelControlContainer = 11,
			PanelDate = 12,
			PanelKeyState = 13,
			PanelMarquee = 14,
			PanelMdiList = 15,
			PanelProgress = 16,
			PanelStateButton = 17,
			PanelText = 18,
			PanelTime = 19,
			PanelSplitter = 20,
			ProgressBar = 21,
			NotificationBadge = 22,
		}

		#endregion //Enums

		#region Private Constructor
		private StyleUtils()
		{
		} 
		#endregion //Private Constructor
	
		#region Static Methods

		/// <summary>
		/// Returns Default when the component role gives no role for the index. GetRole reads
		/// statusBar.ComponentRole without a null check, so the status bar and its component role
		/// must exist.
		/// </summary>
		static internal UIElementBorderStyle GetRoleBorderStyle(UltraStatusBar statusBar, Role eRole)
		{
			UIRole role = StyleUtils.GetRole(statusBar, eRole);
			if (role == null)
				return UIElementBorderStyle.Default;

			return role.BorderStyle;
		}

		/// <summary>
		/// Same pattern for button style. It passes null to GetButtonStyle, whereas
		/// CacheButtonStylePropertyValue passes the component role.
		/// </summary>
		static internal UIElementButtonStyle GetRoleButtonStyle(UltraStatusBar statusBar, Role eRole)
		{
			UIRole role = StyleUtils.GetRole(statusBar, eRole);
			if (role == null)
				return UIElementButtonStyle.Default;

			return role.GetButtonStyle(null);
		}
		#endregion //Static Methods

		#region Caching

		#region GetCachedPropertyVal
		/// <summary>
		/// The enum overloads cast to the shared int slot, so reads of CustomProperty and
		/// CachedProperty land in one cache.
		/// </summary>
		internal static bool GetCachedPropertyVal(UltraStatusBar statusBar, CustomProperty prop, out object val)
		{
			return GetCachedPropertyVal(statusBar, (int)prop, out val);
		}

		internal static bool GetCachedPropertyVal(UltraStatusBar statusBar, CachedProperty prop, out object val)
		{
			return GetCachedPropertyVal(statusBar, (int)prop, out val);
		}

		/// <summary>
		/// With no status bar or no component role nothing is cached: val is set to null and the
		/// method returns false, which makes callers compute the value themselves.
		/// </summary>
		private static bool GetCachedPropertyVal(UltraStatusBar statusBar, int prop, out object val)
		{
			ComponentRole statusBarRole = null == statusBar ? null : statusBar.ComponentRole;

			if (null != statusBarRole)
				return statusBarRole.GetCachedProperty(prop, out val);

			val = null;
			return false;
		} 
		#endregion // GetCachedPropertyVal

		#region CachePropertyValue

        /// <summary>
        /// Reads the role's themed button style and hands it to CachePropertyValue along with the
        /// control's value, using Default as the marker for an unset value. Unlike
        /// CachePropertyValue, this path needs a non-null ComponentRole, because GetRole
        /// dereferences it.
        /// </summary>
        internal static object CacheButtonStylePropertyValue(UltraStatusBar statusBar, StyleUtils.CachedProperty prop, Role role, 
			UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal)
		{
			UIElementButtonStyle styleVal = StyleUtils.GetRole(statusBar, role).GetButtonStyle(statusBar.ComponentRole);

			return CachePropertyValue(statusBar, prop, styleVal, controlVal, 
				UIElementButtonStyle.Default, resolveVal);
		}

        /// <summary>
        /// Border-style counterpart of the method above. The themed value comes from
        /// GetRoleBorderStyle, and Default again marks an unset control value.
        /// </summary>
        internal static object CacheBorderStylePropertyValue(UltraStatusBar statusBar, CachedProperty prop, Role role,
            UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
        {
            UIElementBorderStyle styleVal = StyleUtils.GetRoleBorderStyle(statusBar, role);

            return CachePropertyValue(statusBar, prop, styleVal, controlVal, 
                UIElementBorderStyle.Default, resolveVal);
        }


        /// <summary>
        /// With a component role, ComponentRole.CachePropertyValue resolves the value and stores it
        /// in slot prop. Without one nothing is stored and only the control value is resolved:
        /// controlVal Default with defVal Default and resolveVal R returns R, while any other
        /// controlVal is returned unchanged.
        /// </summary>
        internal static object CachePropertyValue(UltraStatusBar statusBar, StyleUtils.CachedProperty prop,
            object styleValue, object controlVal, object defVal, object resolveVal)
        {
            ComponentRole statusBarRole = null == statusBar ? null : statusBar.ComponentRole;

            if (null != statusBarRole)
                return statusBarRole.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);

            return StyleUtils.ResolveValueHelper(controlVal, defVal, resolveVal);
        }

		/// <summary>
		/// Returns resolveVal when val still equals the default, and val otherwise. When resolveVal
		/// equals defVal, both branches give the same value. Theme values play no part in this
		/// path.
		/// </summary>
		private static object ResolveValueHelper(object val, object defVal, object resolveVal)
		{
			if (defVal != resolveVal && object.Equals(val, defVal))
				return resolveVal;

			return val;
		}

		// These are the ones for the custom properties
		internal static object CachePropertyValue(UltraStatusBar statusBar, StyleUtils.CustomProperty prop,
			object styleValue, object controlVal, object defVal, object resolveVal)
		{
			// Overload for callers that already hold the style value; the cast places the value in
			// slot 0 or 1.
			ComponentRole statusBarRole = null == statusBar ? null : statusBar.ComponentRole;
				
			if ( null != statusBarRole )
				return statusBarRole.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);

			return StyleUtils.ResolveValueHelper( controlVal, defVal, resolveVal );
		}

        /// <summary>
        /// Looks up the themed value itself, using the property's name from the table. When the
        /// component role lacks that property, null is passed as the style value.
        /// </summary>
        internal static object CachePropertyValue(UltraStatusBar statusBar, StyleUtils.CustomProperty prop,
            object controlVal, object defVal, object resolveVal)
        {
            ComponentRole statusBarRole = null == statusBar ? null : statusBar.ComponentRole;

            if (null != statusBarRole)
            {
                string propertyName = GetCustomPropertyName(prop);

                object styleValue = null;

                // HasProperty is checked first, so GetProperty is only called for a property the
                // role has.
                if (statusBarRole.HasProperty(propertyName))
                    styleValue = statusBarRole.GetProperty(propertyName);

                return statusBarRole.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);
            }

            return StyleUtils.ResolveValueHelper(controlVal, defVal, resolveVal);
        }

		/// <summary>
		/// Cache-first read: a hit is returned as is, and a miss is resolved and stored through the
		/// five-argument CachePropertyValue. Without a component role every call misses and
		/// recomputes from the control value.
		/// </summary>
		internal static object GetCachedPropertyVal(UltraStatusBar statusBar, StyleUtils.CustomProperty prop,
			object controlVal, object defVal, object resolveVal)
		{
			object val;
			if ( ! StyleUtils.GetCachedPropertyVal(statusBar, prop, out val) )
				val = StyleUtils.CachePropertyValue(statusBar, prop, controlVal, defVal, resolveVal);

			return val;
		}

		/// <summary>
		/// Compiled only in DEBUG builds. Walks every cache slot except the one being set and
		/// collects the enum names of slots that hold no value.
		/// </summary>
		[Conditional("DEBUG")]
		internal static void OutputUnsetCachedProps(ComponentRole role, int indexBeingSet)
		{
			// The following is just for checking. It outputs all the cached property values 
			// that are not set when a cached property is being set for the first time.
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < role.PropertiesCacheCount; i++)
			{
				object val;

				if (!(i == indexBeingSet)
					&& !role.GetCachedProperty(i, out val))
				{
                    if ( sb.Length > 0 )
                        sb.Append(",");

					// Slots above 1 are named as CachedProperty and slots 0 and 1 as
					// CustomProperty, following the split of the shared cache. For example, slot 5
					// reads ButtonStyleButtonPanel and slot 1 reads ViewStyle.
					object prop = ( i > 1 ) ? (Object)(CachedProperty)i : (Object)(CustomProperty)i;

					sb.Append(prop);
				}
			}
		}

		/// <summary>
		/// Clears every slot of the component role's cache, for both enums alike, so the next
		/// cached read recomputes. Does nothing when there is no status bar or no component role.
		/// </summary>
		internal static void DirtyCachedPropertyVals(UltraStatusBar statusBar)
		{
			ComponentRole statusBarRole = null == statusBar ? null : statusBar.ComponentRole;
			if (null != statusBarRole)
				statusBarRole.ClearCachedPropertyValues();
		}
		#endregion // CachePropertyValue
		#endregion // Caching

		#region AppStyling Utils
		#region General Stuff

		#region GetViewStyle

		/// <summary>
		/// Reads the ViewStyle custom property from the styled object's component role. When it is
		/// absent, null or Default, the component role's AppStyling view style is mapped case by
		/// case onto the unqualified ViewStyle type. Returns null when there is no component role.
		/// </summary>
		internal static object GetViewStyle(ISupportAppStyling stylableObj, StyleUtils.CustomProperty viewStyleProp)
		{
			ComponentRole compRole = stylableObj.ComponentRole;
			object val = null;
			if ( null != compRole )
			{
				string propName = GetCustomPropertyName(viewStyleProp);

				if ( compRole.HasProperty(propName) )
					val = compRole.GetProperty(propName);

				// Object.Equals compares the boxed property value with Default, so a themed
				// Default also falls through to the component role's view style. An AppStyling
				// value with no case leaves val as it was, null or Default.
				if ( null == val || Object.Equals(val, ViewStyle.Default) )
				{
					switch ( compRole.ViewStyle )
					{
						case Infragistics.Win.AppStyling.ViewStyle.Standard:
							val = ViewStyle.Standard;
							break;
						case Infragistics.Win.AppStyling.ViewStyle.Office2003:
							val = ViewStyle.Office2003;
							break;
						case Infragistics.Win.AppStyling.ViewStyle.VisualStudio2005:
							val = ViewStyle.VisualStudio2005;
							break;
						case Infragistics.Win.AppStyling.ViewStyle.Office2007:
                            val = ViewStyle.Office2007;
							break;
					}				
				}
			}

			return val;			
		} 

		#endregion //GetViewStyle

		#endregion // General Stuff

		#region Role Stuff

		#region Role Info
		/// <summary>
		/// Builds a new flat table on every call. Each record holds the Role value, name, base role
		/// name, states and supported properties, and the records follow Role enum order. Panel
		/// kinds name StatusBarPanel as their base, and the hidden button elements name
		/// StatusBarButton. Other base names such as Base, Button, ControlArea, SplitterBar and
		/// NotificationBadge are roles not defined in this table.
		/// </summary>
		static object[] GetRoleInfo()
		{
			object[] roleInfo = 
				{  
					// Status Bar
					StyleUtils.Role.StatusBar,						// Role
					UltraStatusBarRoleName,							// Role Name
					"ControlArea",									// Base Role Name
					new RoleState [] {RoleState.Normal},			// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.BorderStyle,  // SupportedProperties

					// Panel
					StyleUtils.Role.Panel,							// Role
					"StatusBarPanel",								// Role name
					"Base",											// Base Role Name
					new RoleState [] {RoleState.Normal},			// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.BorderStyle,  // SupportedProperties

					// Button
					StyleUtils.Role.Button,							// Role
					"StatusBarButton",								// Role name
					"Button",										// Base Role Name
					new RoleState [] { RoleState.Normal,			// States
										RoleState.HotTracked,
										RoleState.Pressed},	
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.ButtonStyle,  // SupportedProperties
				
					// PanelButtonElement hidden role 
					StyleUtils.Role.PanelButtonElement,				// Role
					"StatusBarPanelButton",							// Role name
					"StatusBarButton",								// Base Role Name
					new RoleState [] { RoleState.Normal,			// States
										RoleState.HotTracked,
										RoleState.Pressed},	
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.ButtonStyle,  // SupportedProperties

					// PanelStateButtonElement hidden role 
					StyleUtils.Role.PanelStateButtonElement,	// Role
					"StatusBarPanelStateButton",				// Role name
					"StatusBarButton",							// Base Role Name
					new RoleState [] { RoleState.Normal,		// States
										RoleState.HotTracked,
										RoleState.Pressed,
										RoleState.Unchecked, 	
										RoleState.Checked, 
										RoleState.Indeterminate},	
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.ButtonStyle,  // SupportedProperties

					// PanelMdiButton hidden role 
					StyleUtils.Role.PanelMdiButton,				// Role
					"StatusBarMdiButton",						// Role name
					"StatusBarButton",								// Base Role Name
					new RoleState [] {	RoleState.Normal,		// States
										RoleState.HotTracked,
										RoleState.Pressed,
										RoleState.Unchecked, 	
										RoleState.Checked, 
										RoleState.Indeterminate},	
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.ButtonStyle,  // SupportedProperties

					// SizeGrip
					StyleUtils.Role.SizeGrip,						// Role
					"StatusBarSizeGrip",							// Role name
					"Base",											// Base Role Name
					new RoleState [] {RoleState.Normal},			// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,  // SupportedProperties

					// AutoStatus TextPanel
					StyleUtils.Role.PanelAutoStatusText,		// Role
					"StatusBarAutoStatusTextPanel",				// Role name
					"StatusBarPanel",								// Base Role Name
					new RoleState [] {RoleState.Normal},			// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.BorderStyle,  // SupportedProperties

					StyleUtils.Role.PanelButton,				// Role
					"StatusBarButtonPanel",						// Role name
					"StatusBarPanel",							// Base Role Name
					new RoleState [] {RoleState.Normal},		// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.BorderStyle
						| Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.ButtonStyle,  // SupportedProperties

					// CharacterPosition Panel
					StyleUtils.Role.PanelCharacterPosition,		// Role
					"StatusBarCharacterPositionPanel",			// Role name
					"StatusBarPanel",								// Base Role Name
					new RoleState [] {RoleState.Normal},			// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.BorderStyle,  // SupportedProperties

					// Cursor Position Panel
					StyleUtils.Role.PanelCursorPosition,		// Role
					"StatusBarCursorPositionPanel",				// Role name
					"StatusBarPanel",								// Base Role Name
					new RoleState [] {RoleState.Normal},			// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.BorderStyle,  // SupportedProperties

					// Control Container Panel
					StyleUtils.Role.PanelControlContainer,		// Role
					"StatusBarControlContainerPanel",			// Role name
					"StatusBarPanel",								// Base Role Name
					new RoleState [] {RoleState.Normal},			// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.BorderStyle,  // SupportedProperties

					// Date Panel
					StyleUtils.Role.PanelDate,					// Role
					"StatusBarDatePanel",						// Role name
					"StatusBarPanel",								// Base Role Name
					new RoleState [] {RoleState.Normal},			// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.BorderStyle,  // SupportedProperties

					// KeyState Panel
					StyleUtils.Role.PanelKeyState,				// Role
					"StatusBarKeyStatePanel",					// Role name
					"StatusBarPanel",								// Base Role Name
					new RoleState [] {RoleState.Normal},			// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.BorderStyle,  // SupportedProperties

					// Marquee Panel
					StyleUtils.Role.PanelMarquee,				// Role
					"StatusBarMarqueePanel",					// Role name
					"StatusBarPanel",								// Base Role Name
					new RoleState [] {RoleState.Normal},			// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.BorderStyle,  // SupportedProperties

					// MdiList Panel
					StyleUtils.Role.PanelMdiList,				// Role
					"StatusBarMdiListPanel",					// Role name
					"StatusBarPanel",								// Base Role Name
					new RoleState [] {RoleState.Normal},			// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.BorderStyle,  // SupportedProperties

					// Progress Panel
					StyleUtils.Role.PanelProgress,				// Role
					"StatusBarProgressPanel",					// Role name
					"StatusBarPanel",								// Base Role Name
					new RoleState [] {RoleState.Normal},			// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.BorderStyle,  // SupportedProperties

					// StateButton Panel
					StyleUtils.Role.PanelStateButton,			// Role
					"StatusBarStateButtonPanel",				// Role name
					"StatusBarPanel",								// Base Role Name
					new RoleState [] {RoleState.Normal},			// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.BorderStyle
						| Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.ButtonStyle,	// SupportedProperties

					// Text Panel
					StyleUtils.Role.PanelText,					// Role
					"StatusBarTextPanel",						// Role name
					"StatusBarPanel",								// Base Role Name
					new RoleState [] {RoleState.Normal},			// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.BorderStyle,  // SupportedProperties

					// Time Panel
					StyleUtils.Role.PanelTime,					// Role
					"StatusBarTimePanel",						// Role name
					"StatusBarPanel",								// Base Role Name
					new RoleState [] {RoleState.Normal},			// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.BorderStyle,  // SupportedProperties

					// Panel Splitter
					StyleUtils.Role.PanelSplitter,				// Role
					"StatusBarPanelSplitterBar",				// Role name
					"SplitterBar",								// Base Role Name
					new RoleState [] {RoleState.Normal},			// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,  // SupportedProperties

					// ProgressBar Panel
					StyleUtils.Role.ProgressBar,		        // Role
					"StatusBarProgressBar",				        // Role name
					"Base",									    // Base Role Name
					new RoleState [] {RoleState.Normal},		// States
					Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None,  // SupportedProperties

                    // Notification Badge Element 
                    StyleUtils.Role.NotificationBadge,		        // Role
                    "StatusBarPanelNotificationBadge",				        // Role name
                    "NotificationBadge",									    // Base Role Name
                    new RoleState [] {RoleState.Normal},		// States
                    Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.BorderStyle

				};

			return roleInfo;
		} 
		#endregion //Role Info

		#region GetRole

		/// <summary>
		/// The panel overloads go through the panel's owning UltraStatusBar, and the overloads
		/// without resOrder discard the resolution order.
		/// </summary>
		internal static UIRole GetRole(UltraStatusPanel panel, StyleUtils.Role role)
		{
			ResolutionOrderInfo resOrder;

			return GetRole(panel, role, out resOrder);
		}

		internal static UIRole GetRole(UltraStatusPanel panel, StyleUtils.Role role, out ResolutionOrderInfo resOrder)
		{
			return GetRole(panel.UltraStatusBar, role, out resOrder);
		}

		internal static UIRole GetRole(UltraStatusBar statusBar, StyleUtils.Role role)
		{
			ResolutionOrderInfo resOrder;

			return GetRole(statusBar, role, out resOrder);
		}
		
		/// <summary>
		/// Reads both the resolution order and the role from the status bar's ComponentRole, so
		/// statusBar and its ComponentRole must be non-null. The Role value is used directly as the
		/// index, which matches the role's position in GetRoleNames and therefore in RelatedRoles.
		/// </summary>
		internal static UIRole GetRole(UltraStatusBar statusBar, StyleUtils.Role role, out ResolutionOrderInfo resOrder)
		{
            Infragistics.Win.AppStyling.ComponentRole compRole = statusBar.ComponentRole;

			resOrder = compRole.GetResolutionOrderInfo();

			return compRole.GetRole((int)role);
		} 
		#endregion // GetRole

		#region GetRoleNames
		/// <summary>
		/// Collects the name field of each five-entry record, so a name's position equals its Role
		/// value. For example, entry 11 (record 2) puts StatusBarButton at position 2.
		/// </summary>
		internal static string[] GetRoleNames()
		{
			object[] roleInfo = GetRoleInfo();
			// 115 entries divided by 5 gives 23 names, so the table length must be a multiple of
			// five.
			string[] roleNames = new string[roleInfo.Length / 5];

			for (int i = 0; i < roleInfo.Length; i += 5)
			{
				// Get the role name
				string roleName = (string)roleInfo[i + 1];

				// Add the role to the array
				roleNames[i / 5] = roleName;
			}

			return roleNames;
		} 
		#endregion //GetRoleNames
		#endregion // Role Stuff

		#region ComponentRole Stuff

		#region Cusotm Properties Info

		/// <summary>
		/// Flat table with six entries per custom property, in CustomProperty order. The last field
		/// of each record is a resource key, not display text.
		/// </summary>
		static object[] GetCustomPropertiesInfo()
		{
			object[] propInfo = 
				{
					
					// SizeGripVisible
					"SizeGripVisible",								// Prop name
					typeof(DefaultableBoolean),						// Prop type
					DefaultableBoolean.Default,						// Default value
					null,											// Converter
					null,											// Value Constraint
					"LD_UltraStatusBar_P_SizeGripVisible",			// Desc

                    // ViewStyle
                    "ViewStyle",		                            // Prop name
                    typeof(ViewStyle),				                // Prop type
                    ViewStyle.Default,		                        // Default value
                    null,										    // Converter                    
                    null,										    // Value Constraint
                    "LD_UltraStatusBar_P_ViewStyle",		        // Desc
			
				};

			return propInfo;
		} 
		#endregion // Cusotm Properties Info

		#region GetCustomPropertyName
		/// <summary>
		/// Rebuilds the table and picks the name field of record prop. For example, ViewStyle (1)
		/// reads entry 1 * 6 = 6, which is "ViewStyle".
		/// </summary>
		internal static string GetCustomPropertyName(StyleUtils.CustomProperty prop)
		{
			object[] propInfo = GetCustomPropertiesInfo();

			return (string)propInfo[(int)prop * StyleUtils.PROPS_STEP];
		}
		#endregion //GetCustomPropertyName

		#region GetCustomProperties
		/// <summary>
		/// Turns each six-entry record into an AppStyleProperty carrying its default value,
		/// constraint and localized description. The 12 entries give two properties.
		/// </summary>
		internal static AppStyleProperty[] GetCustomProperties()
		{			
			object[] propInfo = GetCustomPropertiesInfo();
			ArrayList props = new ArrayList();

			for (int i = 0; i < propInfo.Length; i += 6)
			{
				// Get the name
				string name = (string)propInfo[i + StyleUtils.PROPS_PROP_NAME];

				// Get the type
				Type type = (Type)propInfo[i + StyleUtils.PROPS_PROP_TYPE];

				// Get the default value
				object defVal = propInfo[i + StyleUtils.PROPS_PROP_DEFAULT];

				// Get the converter
				AppStylePropertyConverter converter = (AppStylePropertyConverter)propInfo[i + StyleUtils.PROPS_PROP_CONVERTER];

				// Get the constraint
				ValueConstraint constraint = (ValueConstraint)propInfo[i + StyleUtils.PROPS_PROP_CONSTRAINT];

				// Get the description
				string description = (string)propInfo[i + StyleUtils.PROPS_PROP_DESC];

				// Create the AppstyleProp
                AppStyleProperty appStyleProp = new AppStyleProperty(name, type, converter);				

				appStyleProp.DefaultValue	= defVal;
				appStyleProp.Constraint		= constraint;
				// The table stores a resource key, so the description text comes from the string
				// resources.
				appStyleProp.Description	= Shared.SR.GetString(description); 

				// Add it to the list
				props.Add(appStyleProp);
			}

			return (AppStyleProperty[])props.ToArray(typeof(AppStyleProperty));
		} 
		#endregion //GetCustomProperties
		#endregion // ComponentRole Stuff

		#region GetRoleDefinitions

		/// <summary>
		/// Creates one UIRoleDefinition per role record, in table order, from the fields at the
		/// ROLES_ offsets.
		/// </summary>
		internal static UIRoleDefinition[] GetRoleDefinitions()
		{
			ArrayList allRoleDefs = new ArrayList();

			// Specify info about the role, the roles supported by this control.
			object[] roleInfo = GetRoleInfo();
			for (int i = 0; i < roleInfo.Length; i += 5)
			{
				// Figure out the values from the role info we obtained above
				StyleUtils.Role enumRole = (StyleUtils.Role)roleInfo[i + StyleUtils.ROLES_ROLE_ENUM];
				string roleName			= (string)roleInfo[i + StyleUtils.ROLES_ROLE_NAME];
				string baseRoleName		= (string)roleInfo[i + StyleUtils.ROLES_BASE_ROLE_NAME];
				RoleState[] states		= (RoleState[])roleInfo[i + StyleUtils.ROLES_STATES];
				Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties props = (Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties)roleInfo[i + StyleUtils.ROLES_SUPPORTED_PROPS];

				// The states are merged into one flags value starting from zero. For example, the
				// six states of the state-button element become Normal | HotTracked | Pressed |
				// Unchecked | Checked | Indeterminate.
				RoleState allStates = (RoleState)0;
				for (int j = 0; j < states.Length; j++)
					allStates = allStates | states[j];

                allRoleDefs.Add(new UIRoleDefinition(roleName, baseRoleName, allStates, props));
			}

			// Return an array of UIRoleDefinitions
			return (UIRoleDefinition[])allRoleDefs.ToArray(typeof(UIRoleDefinition));
		} 
		#endregion // GetRoleDefinitions
		#endregion // App Styling Utils
	}
}
