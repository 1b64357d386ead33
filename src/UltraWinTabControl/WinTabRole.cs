/*
 * A style role bound to one tab component type, named by StyleUtils for that type. It fetches the
 * sorted role names once per instance. When the application style changes, it passes the change on
 * to the owning tab control after the base handling has run.
 */
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinTabControl;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// A role which provides Appearances to use with a specific tab control component.
    /// </summary>
    public class WinTabRole : UltraControlRole
    {
        // The component type this role was created for, passed into the constructor.
        private StyleUtils.ComponentType componentType;

        // Caches the GetRoleNames result so that the same string
        // array is passed for all WinTabRole's.
        private string[] cachedRoleNames;

        internal WinTabRole(UltraControlBase ultraCtrl, StyleUtils.ComponentType componentType)
            : base(ultraCtrl,
                       StyleUtils.GetComponentName(componentType))
        {
            this.componentType = componentType;
            // Number of properties is getting too large to just rely on the
            // natural growth rate of the internal AppearanceDataList.
            this.PropertiesCacheCount = 9;
        }

        internal StyleUtils.ComponentType ComponentType
        {
            get
            {
                return this.componentType;
            }
        }

        // Returns RoleNames defined in StyleUtils.  This array is shared among all
        // WinTabRole's.

        protected override string[] GetRoleNames()
        {
            // Filled on the first call only; every later call on this role returns the same array
            // instance.
            if (null == this.cachedRoleNames)
                this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();

            return this.cachedRoleNames;
        }

        // When we notify our associated component of a style change, also notify all our 
        // child UIElements.
        protected override void OnStyleChanged()
        {
            // Base handling runs first, so the control sees the updated style when
            // OnAppStyleChanged is called; components that aren't an UltraTabControlBase get only
            // the base notification.
            base.OnStyleChanged();

            UltraTabControlBase ctrlBase = this.Component as UltraTabControlBase;

            if (null != ctrlBase)
                ctrlBase.OnAppStyleChanged();
        }

    }
}
