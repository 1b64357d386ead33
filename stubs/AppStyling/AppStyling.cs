// Stand-in for the Win framework's application styling (Infragistics.Win.AppStyling and .Definitions). No style
// library is ever loaded here: roles resolve nothing, and the control's own settings are used.
using System;
using System.ComponentModel;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStyling
{
	#region Enums

	/// <summary>
	/// The states of an element a role can style.
	/// </summary>
	[Flags]
	public enum RoleState
	{
		/// <summary>Normal.</summary>
		Normal = 0,
		/// <summary>Mouse over.</summary>
		HotTracked = 0x1,
		/// <summary>Active.</summary>
		Active = 0x2,
		/// <summary>Pressed.</summary>
		Pressed = 0x4,
		/// <summary>Selected.</summary>
		Selected = 0x8,
		/// <summary>Checked.</summary>
		Checked = 0x10,
		/// <summary>Unchecked.</summary>
		Unchecked = 0x20,
		/// <summary>Indeterminate.</summary>
		Indeterminate = 0x40,
		/// <summary>Focused.</summary>
		Focused = 0x80,
		/// <summary>Disabled.</summary>
		Disabled = 0x100,
	}

	/// <summary>
	/// Whether the style or the control's settings win.
	/// </summary>
	public enum ResolutionOrder
	{
		/// <summary>The control's settings only.</summary>
		ControlOnly = 0,
		/// <summary>The style's settings only.</summary>
		StyleOnly,
		/// <summary>The style's settings, then the control's.</summary>
		StyleThenControl,
	}

	/// <summary>
	/// The overall look of a component's style.
	/// </summary>
	public enum ViewStyle
	{
		/// <summary>Standard.</summary>
		Standard = 0,
		/// <summary>Office 2003 look.</summary>
		Office2003,
		/// <summary>Visual Studio 2005 look.</summary>
		VisualStudio2005,
		/// <summary>Office 2007 look.</summary>
		Office2007,
	}

	#endregion //Enums

	#region ResolutionOrderInfo

	/// <summary>
	/// Which sources are used when a value is resolved.
	/// </summary>
	public class ResolutionOrderInfo
	{
		private ResolutionOrder order;

		/// <summary>Creates the info of the order.</summary>
		public ResolutionOrderInfo(ResolutionOrder order)
		{
			this.order = order;
		}

		/// <summary>True when the style's settings are used before the control's.</summary>
		public bool UseStyleBefore
		{
			get { return this.order == ResolutionOrder.StyleOnly || this.order == ResolutionOrder.StyleThenControl; }
		}

		/// <summary>False: no order puts the style's settings after the control's.</summary>
		public bool UseStyleAfter
		{
			get { return false; }
		}

		/// <summary>True when the control's settings are used.</summary>
		public bool UseControlInfo
		{
			get { return this.order != ResolutionOrder.StyleOnly; }
		}
	}

	#endregion //ResolutionOrderInfo

	#region UIRole

	/// <summary>
	/// A styling role of an element. Without a style library it adds nothing to an appearance.
	/// </summary>
	public class UIRole
	{
		private string name;

		/// <summary>Creates the role.</summary>
		public UIRole(string name)
		{
			this.name = name;
		}

		/// <summary>Resolves the role's appearance in the state; nothing is set without a style.</summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state)
		{
		}

		/// <summary>The role's button style: Default without a style.</summary>
		public UIElementButtonStyle GetButtonStyle(ComponentRole componentRole)
		{
			return UIElementButtonStyle.Default;
		}

		/// <summary>The role's border style: Default without a style.</summary>
		public UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Default; }
		}

		/// <summary>The role's name.</summary>
		public override string ToString()
		{
			return this.name;
		}
	}

	#endregion //UIRole

	#region UIRoleCache

	/// <summary>
	/// Looks a role up by name once and keeps it.
	/// </summary>
	public struct UIRoleCache
	{
		private ComponentRole componentRole;
		private string roleName;
		private UIRole role;

		/// <summary>Creates the cache of the named role of the component role.</summary>
		public UIRoleCache(ComponentRole componentRole, string roleName)
		{
			this.componentRole = componentRole;
			this.roleName = roleName;
			this.role = null;
		}

		/// <summary>True when the cache holds no role name.</summary>
		public bool IsEmpty
		{
			get { return this.roleName == null; }
		}

		/// <summary>The role.</summary>
		public UIRole Role
		{
			get
			{
				if (this.role == null && this.roleName != null)
					this.role = this.componentRole != null ? this.componentRole.GetRole(this.roleName) : new UIRole(this.roleName);

				return this.role;
			}
		}

		/// <summary>Empties the cache.</summary>
		public void Reset()
		{
			this.componentRole = null;
			this.roleName = null;
			this.role = null;
		}
	}

	#endregion //UIRoleCache

	#region ComponentRole

	/// <summary>
	/// The styling of a component: its roles and a cache of resolved property values.
	/// </summary>
	public class ComponentRole
	{
		private object component;
		private string name;
		private string[] roleNames;
		private UIRole[] roles;
		private object[] cache;
		private int propertiesCacheCount;
		private bool enabled = true;
		private string styleLibraryName;
		private string styleSetName;

		/// <summary>Creates the role of the component.</summary>
		public ComponentRole(object component, string name)
		{
			this.component = component;
			this.name = name;
		}

		/// <summary>The component.</summary>
		public object Component
		{
			get { return this.component; }
		}

		/// <summary>The name of the component role.</summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>True when styling is applied.</summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if (this.enabled == value)
					return;

				this.enabled = value;
				this.ClearCachedPropertyValues();
				this.OnStyleChanged();
			}
		}

		/// <summary>The name of the style library to use.</summary>
		public string StyleLibraryName
		{
			get { return this.styleLibraryName; }
			set { this.styleLibraryName = value; }
		}

		/// <summary>The name of the style set to use.</summary>
		public string StyleSetName
		{
			get { return this.styleSetName; }
			set { this.styleSetName = value; }
		}

		/// <summary>The number of property cache slots.</summary>
		public int PropertiesCacheCount
		{
			get { return this.propertiesCacheCount; }
			set
			{
				this.propertiesCacheCount = value;
				this.cache = null;
			}
		}

		/// <summary>ControlOnly: no style library is loaded.</summary>
		public ResolutionOrder ResolutionOrder
		{
			get { return ResolutionOrder.ControlOnly; }
		}

		/// <summary>The view style of the loaded style: Standard.</summary>
		public ViewStyle ViewStyle
		{
			get { return ViewStyle.Standard; }
		}

		/// <summary>The resolution order info of the role.</summary>
		public ResolutionOrderInfo GetResolutionOrderInfo()
		{
			return new ResolutionOrderInfo(this.ResolutionOrder);
		}

		/// <summary>The resolution order info of the role, or of control-only when there is none.</summary>
		public static ResolutionOrderInfo GetResolutionOrderInfo(ComponentRole componentRole)
		{
			return componentRole != null ? componentRole.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
		}

		/// <summary>The names of the roles, in the order of their indexes.</summary>
		protected virtual string[] GetRoleNames()
		{
			return new string[0];
		}

		/// <summary>Called when the style changed.</summary>
		protected virtual void OnStyleChanged()
		{
		}

		/// <summary>The object that marshals style change notifications.</summary>
		protected virtual ISynchronizeInvoke SynchronizingObject
		{
			get { return null; }
		}

		/// <summary>The role at the index of GetRoleNames.</summary>
		public UIRole GetRole(int roleIndex)
		{
			if (this.roles == null)
			{
				this.roleNames = this.GetRoleNames();
				if (this.roleNames == null)
					this.roleNames = new string[0];
				this.roles = new UIRole[this.roleNames.Length];
			}

			if (roleIndex < 0 || roleIndex >= this.roles.Length)
				return null;

			if (this.roles[roleIndex] == null)
				this.roles[roleIndex] = new UIRole(this.roleNames[roleIndex]);

			return this.roles[roleIndex];
		}

		/// <summary>The role of the name.</summary>
		public UIRole GetRole(string roleName)
		{
			if (this.roles == null)
				this.GetRole(-1);

			int index = Array.IndexOf(this.roleNames, roleName);
			if (index >= 0)
				return this.GetRole(index);

			return new UIRole(roleName);
		}

		/// <summary>False: no style library gives custom properties.</summary>
		public bool HasProperty(string propertyName)
		{
			return false;
		}

		/// <summary>Null: no style library gives custom properties.</summary>
		public object GetProperty(string propertyName)
		{
			return null;
		}

		/// <summary>Returns the cached value of the slot.</summary>
		public bool GetCachedProperty(int index, out object value)
		{
			if (this.cache != null && index >= 0 && index < this.cache.Length && this.cache[index] != null)
			{
				value = this.cache[index];
				return true;
			}

			value = null;
			return false;
		}

		/// <summary>Resolves a value from the style, the control's value and the defaults, and caches it in the slot.</summary>
		public object CachePropertyValue(object styleValue, object controlValue, object defaultValue, object resolveValue, int index)
		{
			ResolutionOrderInfo order = this.GetResolutionOrderInfo();
			object value = null;

			if (order.UseStyleBefore && styleValue != null && !object.Equals(styleValue, defaultValue))
				value = styleValue;
			else if (order.UseControlInfo && controlValue != null && !object.Equals(controlValue, defaultValue))
				value = controlValue;
			else if (order.UseStyleAfter && styleValue != null && !object.Equals(styleValue, defaultValue))
				value = styleValue;
			else
				value = resolveValue;

			if (this.propertiesCacheCount > 0 && index >= 0 && index < this.propertiesCacheCount)
			{
				if (this.cache == null)
					this.cache = new object[this.propertiesCacheCount];

				this.cache[index] = value;
			}

			return value;
		}

		/// <summary>Empties the property cache.</summary>
		public void ClearCachedPropertyValues()
		{
			this.cache = null;
		}
	}

	#endregion //ComponentRole

	#region ISupportAppStyling

	/// <summary>
	/// A component that can be styled.
	/// </summary>
	public interface ISupportAppStyling
	{
		/// <summary>The component's role.</summary>
		ComponentRole ComponentRole { get; }
	}

	#endregion //ISupportAppStyling

	#region StyleUtils

	/// <summary>
	/// Styling helpers of the framework.
	/// </summary>
	public static partial class StyleUtils
	{
		/// <summary>
		/// Roles of the framework's shared elements.
		/// </summary>
		public enum Role
		{
			/// <summary>An item of an MDI window list.</summary>
			MenuItemMdiWindowListItem = 0,
			/// <summary>The navigation menu of an application menu.</summary>
			ApplicationMenu2010NavigationMenu,
		}

		/// <summary>
		/// The kinds of components the framework's roles are defined for.
		/// </summary>
		public enum ComponentType
		{
			/// <summary>Every kind.</summary>
			All = 0,
		}

		/// <summary>The role of the component, by the role's name.</summary>
		public static UIRole GetRole(object component, Role role)
		{
			ISupportAppStyling stylable = component as ISupportAppStyling;
			ComponentRole componentRole = stylable != null ? stylable.ComponentRole : null;
			return componentRole != null ? componentRole.GetRole(role.ToString()) : null;
		}

		/// <summary>The resolution order of the component.</summary>
		public static ResolutionOrderInfo GetResolutionOrder(object component)
		{
			ISupportAppStyling stylable = component as ISupportAppStyling;
			return ComponentRole.GetResolutionOrderInfo(stylable != null ? stylable.ComponentRole : null);
		}
	}

	#endregion //StyleUtils
}

namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>
	/// The properties a role supports.
	/// </summary>
	[Flags]
	public enum SupportedRoleProperties
	{
		/// <summary>Appearance only.</summary>
		None = 0,
		/// <summary>Border style.</summary>
		BorderStyle = 0x1,
		/// <summary>Button style.</summary>
		ButtonStyle = 0x2,
	}

	/// <summary>
	/// The properties a component role supports.
	/// </summary>
	[Flags]
	public enum SupportedComponentProperties
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Button style.</summary>
		ButtonStyle = 0x1,
		/// <summary>Use of the operating system's themes.</summary>
		UseOsThemes = 0x2,
		/// <summary>Flat mode.</summary>
		UseFlatMode = 0x4,
		/// <summary>Resolution order.</summary>
		ResolutionOrder = 0x8,
	}
}

namespace Infragistics.Win
{
	/// <summary>
	/// Describes a role an assembly supplies.
	/// </summary>
	public class UIRoleDefinition
	{
		private string name;

		/// <summary>Creates the definition.</summary>
		public UIRoleDefinition(string name, string baseRoleName, RoleState supportedStates, SupportedRoleProperties supportedProperties)
		{
			this.name = name;
		}

		/// <summary>The role's name.</summary>
		public string Name
		{
			get { return this.name; }
		}
	}

	/// <summary>
	/// Converts the value of a custom style property.
	/// </summary>
	public class AppStylePropertyConverter
	{
	}

	/// <summary>
	/// Limits the value of a custom style property.
	/// </summary>
	public partial class ValueConstraint
	{
		/// <summary>The smallest value allowed, or null.</summary>
		public object MinInclusive { get; set; }
	}

	/// <summary>
	/// A custom property a component role supports.
	/// </summary>
	public class AppStyleProperty
	{
		/// <summary>Creates the property.</summary>
		public AppStyleProperty(string name, Type type, AppStylePropertyConverter converter)
		{
		}

		/// <summary>The default value.</summary>
		public object DefaultValue { get; set; }

		/// <summary>The constraint, or null.</summary>
		public ValueConstraint Constraint { get; set; }

		/// <summary>The description.</summary>
		public string Description { get; set; }
	}

	/// <summary>
	/// Describes a component role an assembly supplies.
	/// </summary>
	public class ComponentRoleDefinition
	{
		private Type componentType;

		/// <summary>Creates the definition for the component type.</summary>
		public ComponentRoleDefinition(string name, Type componentType)
		{
			this.componentType = componentType;
		}

		/// <summary>The component type.</summary>
		public Type ComponentType
		{
			get { return this.componentType; }
		}

		/// <summary>The names of the roles the component uses.</summary>
		public string[] RelatedRoles { get; set; }

		/// <summary>True when the component shows tool tips.</summary>
		public bool UsesToolTips { get; set; }

		/// <summary>True when the component shows scroll bars.</summary>
		public bool UsesScrollbars { get; set; }

		/// <summary>The custom properties.</summary>
		public AppStyleProperty[] CustomProperties { get; set; }

		/// <summary>The supported properties.</summary>
		public SupportedComponentProperties SupportedProperties { get; set; }

		/// <summary>The type of the editor of the component's style.</summary>
		public Type EditorType { get; set; }

		/// <summary>Objects shared with other components.</summary>
		public object[] SharedObjects { get; set; }
	}

	/// <summary>
	/// Describes the roles and component roles an assembly supplies.
	/// </summary>
	public abstract class AssemblyStyleInfo
	{
		/// <summary>The roles.</summary>
		public abstract UIRoleDefinition[] GetRoles();

		/// <summary>The component roles.</summary>
		public abstract ComponentRoleDefinition[] GetComponents();
	}
}
