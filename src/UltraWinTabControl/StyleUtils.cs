#region Using directives

using System;
using System.Collections;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

#endregion //Using directives

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The styling roles and components of the tab controls.
	/// </summary>
	internal static class StyleUtils
	{
		#region ComponentType

		/// <summary>
		/// The kinds of tab controls; single bits, so that All covers each.
		/// </summary>
		[Flags]
		internal enum ComponentType
		{
			TabControl = 0x1,
			TabStripControl = 0x2,
			All = TabControl | TabStripControl,
		}

		#endregion //ComponentType

		#region Role names

		internal const string TabControlRoleName = "UltraTabControl";
		internal const string TabStripControlRoleName = "UltraTabStripControl";
		internal const string TabClientAreaRoleName = "TabClientArea";
		internal const string TabItemAreaRoleName = "TabItemArea";
		internal const string TabItemRoleName = "TabItem";

		// Each role: name, base role name, the component types that use it, supported states, supported properties.
		private static readonly object[] Roles = new object[]
		{
			TabControlRoleName,		null,				ComponentType.TabControl,		RoleState.Normal,	SupportedRoleProperties.BorderStyle,
			TabStripControlRoleName,	null,				ComponentType.TabStripControl,	RoleState.Normal,	SupportedRoleProperties.BorderStyle,
			TabClientAreaRoleName,		null,				ComponentType.TabControl,		RoleState.Normal,	SupportedRoleProperties.BorderStyle,
			TabItemAreaRoleName,		null,				ComponentType.All,				RoleState.Normal,	SupportedRoleProperties.None,
			TabItemRoleName,			null,				ComponentType.All,				RoleState.Normal | RoleState.HotTracked | RoleState.Selected | RoleState.Active | RoleState.Disabled,	SupportedRoleProperties.ButtonStyle,
		};

		private const int ROLES_STEP = 5;
		private const int ROLES_ROLE_NAME = 0;
		private const int ROLES_BASE_ROLE_NAME = 1;
		private const int ROLES_COMPONENTS = 2;
		private const int ROLES_STATES = 3;
		private const int ROLES_SUPPORTED_PROPS = 4;

		#endregion //Role names

		#region GetRoleDefinitions

		/// <summary>
		/// Returns the definitions of the roles used by the component types.
		/// </summary>
		internal static UIRoleDefinition[] GetRoleDefinitions(ComponentType componentType)
		{
			ArrayList list = new ArrayList();
			for (int i = 0; i < Roles.Length; i += ROLES_STEP)
			{
				if (((ComponentType)Roles[i + ROLES_COMPONENTS] & componentType) == 0)
					continue;

				list.Add(new UIRoleDefinition((string)Roles[i + ROLES_ROLE_NAME], (string)Roles[i + ROLES_BASE_ROLE_NAME],
					(RoleState)Roles[i + ROLES_STATES], (SupportedRoleProperties)Roles[i + ROLES_SUPPORTED_PROPS]));
			}

			return (UIRoleDefinition[])list.ToArray(typeof(UIRoleDefinition));
		}

		#endregion //GetRoleDefinitions

		#region GetRoleNames

		/// <summary>
		/// Returns the names of the roles used by the component types.
		/// </summary>
		internal static string[] GetRoleNames(ComponentType componentType)
		{
			UIRoleDefinition[] definitions = GetRoleDefinitions(componentType);
			string[] names = new string[definitions.Length];
			for (int i = 0; i < definitions.Length; i++)
				names[i] = definitions[i].Name;
			return names;
		}

		/// <summary>
		/// Returns the names of every role, sorted, shared by the roles of all the tab controls.
		/// </summary>
		internal static string[] GetSortedRoleNamesForCaching()
		{
			string[] names = GetRoleNames(ComponentType.All);
			Array.Sort(names, StringComparer.Ordinal);
			return names;
		}

		#endregion //GetRoleNames

		#region Components

		/// <summary>
		/// Returns the name of the component type's role.
		/// </summary>
		internal static string GetComponentName(ComponentType componentType)
		{
			switch (componentType)
			{
				case ComponentType.TabControl:
					return TabControlRoleName;
				case ComponentType.TabStripControl:
					return TabStripControlRoleName;
			}

			throw new ArgumentOutOfRangeException("componentType");
		}

		/// <summary>
		/// Returns the control class of the component type.
		/// </summary>
		internal static Type GetComponentType(ComponentType componentType)
		{
			switch (componentType)
			{
				case ComponentType.TabControl:
					return typeof(UltraTabControl);
				case ComponentType.TabStripControl:
					return typeof(UltraTabStripControl);
			}

			throw new ArgumentOutOfRangeException("componentType");
		}

		/// <summary>
		/// The tab controls have no editor of their own.
		/// </summary>
		internal static Type GetComponentEditorType(ComponentType componentType)
		{
			return null;
		}

		/// <summary>
		/// The tab controls have no custom properties.
		/// </summary>
		internal static AppStyleProperty[] GetCustomProperties(ComponentType componentType)
		{
			return new AppStyleProperty[0];
		}

		/// <summary>
		/// The tab controls show no scroll bars.
		/// </summary>
		internal static bool UseScrollbars(ComponentType componentType)
		{
			return false;
		}

		/// <summary>
		/// The tab controls show tool tips over their tabs.
		/// </summary>
		internal static bool UseToolTips(ComponentType componentType)
		{
			return true;
		}

		/// <summary>
		/// The component properties the tab controls take from a style.
		/// </summary>
		internal static SupportedComponentProperties GetSupportedProperties(ComponentType componentType)
		{
			return SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.UseOsThemes;
		}

		/// <summary>
		/// The tab controls share no objects with other components.
		/// </summary>
		internal static object[] GetSharedObjects(ComponentType componentType)
		{
			return new object[0];
		}

		#endregion //Components
	}
}
