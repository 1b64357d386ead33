/*
 * Ties an UltraStatusBar to the app-styling system: the role registers under the StatusBar role
 * name, reports the names from StyleUtils, forwards style changes to the control and uses the
 * control as its synchronizing object.
 */
namespace Infragistics.Win.UltraWinStatusBar
{
    public class UltraStatusBarRole : Infragistics.Win.AppStyling.ComponentRole
    {
        private UltraStatusBar statusBar;

        public UltraStatusBarRole(UltraStatusBar statusBar)
            : base(statusBar, StatusBarUIRoleNames.StatusBar)
        {
            this.statusBar = statusBar;

            //Increase cache count by number of Alterable properties
            this.PropertiesCacheCount = 19;
        }

        protected override string[] GetRoleNames()
        {
            return StyleUtils.GetRoleNames();
        }

        protected override void OnStyleChanged()
        {
            this.statusBar.OnAppStyleChanged();
        }

        protected override System.ComponentModel.ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                // Calls invoked through this run on the control's thread.
                return this.statusBar;
            }
        }
    }
}
