/*
 * Shows a fixed caption as a header label inside the navigator form and works out how that label
 * looks. The label cannot take focus and has a transparent background. Its UI element is created
 * on first use and calls ResolveAppearance from its own InitAppearance. ResolveAppearance combines
 * the navigator list header style role with the dock manager's NavigatorSettings appearances.
 * Anything still unset then falls back to ControlText fore color and bold font.
 */
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Label control within the NavigatorForm
    /// </summary>
    internal class NavigatorLabel : UltraControlBase
    {
        /// <summary>
        /// Created the first time ControlUIElement is read and reused after that.
        /// </summary>
        private NavigatorLabelUIElement controlUIElement;
        private UltraDockManager dockManager;
        private string caption = "";

        public NavigatorLabel(UltraDockManager dockManager, string caption)
        {
            this.caption = caption;
            this.dockManager = dockManager;

            // Selectable is turned off so focus never lands on the label.
            // SupportsTransparentBackColor has to be set before BackColor is made Transparent,
            // because Windows Forms rejects a transparent back color on a control that does not
            // support it.
            TabStop = false;
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }

        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                if (controlUIElement == null)
                {
                    controlUIElement = new NavigatorLabelUIElement(this, dockManager);
                }

                return controlUIElement;
            }
        }

        internal UltraDockManager DockManager
        {
            get { return this.dockManager; }
        }

        internal string Caption
        {
            get
            {
                return this.caption;
            }
        }

        /// <summary>
        /// Do our own appearance resolution
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            ResolutionOrderInfo resolutionOrder;
            // GetRole also fills resolutionOrder, whose flags decide whether the style role is
            // applied before the control's settings, after them, or both, and whether the
            // NavigatorSettings appearances are used at all.
            UIRole role = StyleUtils.GetRole(this.DockManager, StyleUtils.Role.NavigatorListHeader, out resolutionOrder);

            if ( resolutionOrder.UseStyleBefore ) 
                role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

            if (resolutionOrder.UseControlInfo)
            {
                // ListHeaderAppearance may supply background properties. While the general
                // Appearance is merged, those background flags are taken out of requestedProps, so
                // it cannot set them. They are put back afterwards so a later style pass or the
                // base element can still fill them.
                NavigatorSettings navSettings = this.dockManager.NavigatorSettings;

                // Now resolve the appearance using ListHeaderAppearance off of the NavigatorSettings object
                if (null != navSettings.ListHeaderAppearance)
                    navSettings.ListHeaderAppearance.MergeData(ref appearance, ref requestedProps);

                // save the background related appearance properties.
                AppearancePropFlags restoreProps =
                    requestedProps & ( AppearancePropFlags.BackColor | AppearancePropFlags.ImageBackground
                        | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle );

                // Clear the background related appearance properties
                requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.ImageBackground
                        | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle );

                // Now resolve the appearance using Appearance off of the NavigatorSettings object
                if (null != navSettings.Appearance)
                    navSettings.Appearance.MergeData(ref appearance, ref requestedProps);

                // Add back the background related appearance properties to the
                // requested properties.
                requestedProps |= restoreProps;
            }

            // Each pass only fills properties that are still requested, so properties resolved
            // earlier win over this one.
            if ( resolutionOrder.UseStyleAfter )
                role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

            // Removing the flag marks ForeColor as resolved, so later resolution leaves this
            // default alone.
            if ( ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
                && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor ) )
            {
                requestedProps &= ~AppearancePropFlags.ForeColor;
                appearance.ForeColor = SystemColors.ControlText;
            }

            // The caption is bold unless the role or the settings have already set FontBold.
            if ((0 != (requestedProps & AppearancePropFlags.FontBold)) &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold))
            {
                requestedProps &= ~AppearancePropFlags.FontBold;
                appearance.FontData.Bold = DefaultableBoolean.True;
            }
        }
    }
}
