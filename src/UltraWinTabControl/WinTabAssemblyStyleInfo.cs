/*
 * Describes the tab library's styling roles and components to the application-styling runtime.
 * GetRoles returns the role definitions for every component type. GetComponents builds one
 * ComponentRoleDefinition for each component type, filling every field from the matching
 * StyleUtils lookup.
 */
using System;
using System.Collections;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinTabControl;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// Provides the description of the dynamic AssemblyStyleInfo
    /// object that the WinTab library must contribute.
    /// </summary>
    public class WinTabAssemblyStyleInfo : AssemblyStyleInfo
    {
        /// <summary>
        /// Called by the host environment to retrieve the roles defined by this
        /// library. Defining roles at runtime is equivalent to what we do at design-time when we 
        /// add ui -roles from within the classes themselves.
        /// </summary>
        public override UIRoleDefinition[] GetRoles()
        {
            return StyleUtils.GetRoleDefinitions(StyleUtils.ComponentType.All);
        }

        private ComponentRoleDefinition CreateComponentRoleDef(StyleUtils.ComponentType componentType)
        {
            ComponentRoleDefinition crd = new ComponentRoleDefinition(
                        StyleUtils.GetComponentName(componentType),
                        StyleUtils.GetComponentType(componentType));

            Type editorType = StyleUtils.GetComponentEditorType(componentType);
            // EditorType is set only when StyleUtils supplies one; otherwise the definition keeps
            // its default.
            if (null != editorType)
                crd.EditorType = editorType;

            // Related roles, custom and supported properties, scrollbar and tooltip use, and
            // shared objects all come from StyleUtils for the same component type.
            crd.RelatedRoles = StyleUtils.GetRoleNames(componentType);
            crd.CustomProperties = StyleUtils.GetCustomProperties(componentType);

            crd.UsesScrollbars = StyleUtils.UseScrollbars(componentType);
            crd.UsesToolTips = StyleUtils.UseToolTips(componentType);
            crd.SupportedProperties = StyleUtils.GetSupportedProperties(componentType);
            crd.SharedObjects = StyleUtils.GetSharedObjects(componentType);
            return crd;
        }

        /// <summary>
        /// Returns the component role definitions contributed by this library.
        /// </summary>
        public override ComponentRoleDefinition[] GetComponents()
        {
            ArrayList list = new ArrayList();

            // Shifting left walks the single-bit values 1 and 2 and stops at 4, so exactly two
            // component definitions are produced, in that order.
            for (int type = 1; type <= 2; type <<= 1)
                list.Add(CreateComponentRoleDef((StyleUtils.ComponentType)type));

            return (ComponentRoleDefinition[])list.ToArray(typeof(ComponentRoleDefinition));
        }
    }
}
