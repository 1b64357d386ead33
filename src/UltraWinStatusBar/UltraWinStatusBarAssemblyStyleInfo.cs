/*
 * Gives the app-styling framework the status bar's styling metadata: one definition per role and a
 * single component role definition. Both are built from the tables in StyleUtils.
 */
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinStatusBar
{
    /// <summary>
    /// Returns information about the roles, etc. in the UltraWinStatusBar assembly.
    /// </summary>
    public class UltraWinStatusBarAssemblyStyleInfo : AssemblyStyleInfo
    {
        /// <summary>
        /// Returns an array of <see cref="UIRoleDefinition"/> objects that describe the
        /// <see cref="UIRole"/>s supplied by this assembly.
        /// </summary>
        /// <returns>An array of <see cref="UIRoleDefinition"/> objects.</returns>
        public override UIRoleDefinition[] GetRoles()
        {
            // Each call builds a new array from the StyleUtils role table, with one definition for
            // each five-entry record.
            return StyleUtils.GetRoleDefinitions();
        }

        /// <summary>
        /// Returns an array of <see cref="ComponentRoleDefinition"/> objects that describe the
        /// component roles supplied by this assembly.
        /// </summary>
        /// <returns>An array of <see cref="ComponentRoleDefinition"/> objects.</returns>
        public override ComponentRoleDefinition[] GetComponents()
        {
            // The component role is registered under the same name as the StatusBar role and is
            // bound to the UltraStatusBar type.
            ComponentRoleDefinition compRoleDef = new ComponentRoleDefinition(StyleUtils.UltraStatusBarRoleName, typeof(UltraStatusBar));
            // The role names come in table order, which is also the Role enum order that is used
            // as the index when roles are fetched back.
            compRoleDef.RelatedRoles = StyleUtils.GetRoleNames();
            compRoleDef.UsesToolTips = true;
            // Adds the SizeGripVisible and ViewStyle properties from the StyleUtils custom
            // property table.
            compRoleDef.CustomProperties = StyleUtils.GetCustomProperties();
            // Declares which component-level settings are supported: button style, OS themes, flat
            // mode and resolution order.
            compRoleDef.SupportedProperties = SupportedComponentProperties.ButtonStyle |
                                             SupportedComponentProperties.UseOsThemes |
                                             SupportedComponentProperties.UseFlatMode |
                                             SupportedComponentProperties.ResolutionOrder;

            return new ComponentRoleDefinition[] { compRoleDef, };
        }
    }
}
