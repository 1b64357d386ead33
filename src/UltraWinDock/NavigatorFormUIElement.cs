using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Main UI element of the NavigatorForm.
    /// </summary>
    internal class NavigatorFormUIElement : ControlUIElementBase
    {
        /// <summary>
        /// Element for the whole navigator pop-up; its border and colours follow the form's
        /// navigator settings.
        /// </summary>
        public NavigatorFormUIElement( NavigatorForm form, IUltraControl ultraControl)
            : base( form, ultraControl )
        {
        }

        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // Uses the resolved style, so the border shape follows the style actually in
                // effect.
                NavigatorStyle newViewStyle = this.NavigatorForm.NavigatorSettings.NavigatorStyleResolved;

                switch ( newViewStyle )
                {
                    // Both NewView styles draw a rounded border; every other style keeps a plain
                    // solid one.
                    case NavigatorStyle.NewView:
                    case NavigatorStyle.NewViewWidescreen:
                        return UIElementBorderStyle.Rounded4;
                    default:
                        return UIElementBorderStyle.Solid;
                }

            }
        }

        /// <summary>
        /// Override to set the backcolor and bordercolor of the navigator form
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Fills only colours that were requested and not already set by an earlier resolution
            // step.
            if (false != ((requestedProps & AppearancePropFlags.BackColor) > 0)
                && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                // Default the backcolor to the navigator form's back color
                appearance.BackColor = this.NavigatorForm.BackColor;
                // Clearing the flag marks the colour as resolved, so later steps leave it alone.
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if (false != ((requestedProps & AppearancePropFlags.BorderColor) > 0)
                && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                // Default the bordercolor to the navigator form's border color
                appearance.BorderColor = this.NavigatorForm.BorderColor;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
        }

        /// <summary>
        /// Null if the element's control is not a NavigatorForm.
        /// </summary>
        private NavigatorForm NavigatorForm
        {
            get { return this.Control as NavigatorForm; }
        }

        /// <summary>
        /// Overrides <see cref="UIElement.RightToLeft"/>
        /// </summary>
        public override System.Windows.Forms.RightToLeft RightToLeft
        {
            // Layout direction follows the hosting form instead of the element default.
            get { return this.Control.RightToLeft; }
        }
    }
}
