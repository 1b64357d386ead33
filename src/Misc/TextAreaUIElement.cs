#region Using directives

using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

#endregion // Using directives

namespace Infragistics.Win.Misc
{
    public class TextAreaUIElement : DesktopAlertUIElementBase
    {
        #region Constructor

        public TextAreaUIElement( UIElement parentElement )
            : base( parentElement )
        {
        }

        #endregion //Constructor

        #region InitAppearance

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraDesktopAlert desktopAlert = this.DesktopAlert;
            // We cannot assume the alert is visible when we call InitAppearance because the alert may be animating.
            // Therefore, we should use the window to drive the way we resolve the
            // appearance since it is always there.
            UltraDesktopAlertWindow desktopAlertWindow = this.DesktopAlertControl;

            // Both must exist; otherwise the appearance is left unresolved.
            if ( null != desktopAlert && null != desktopAlertWindow )
                desktopAlert.AppearanceManager.ResolveFormattedTextAppearance( DesktopAlertLinkType.Text, ref appearance, ref requestedProps, FormattedTextUIState.Normal );
        }

        #endregion // InitAppearance

        #region PositionChildElements

        protected override void PositionChildElements()
        {
            UltraDesktopAlertWindowInfo info = this.WindowInfo;
            // Without window info there are no metrics, so the existing children are left as they
            // are.
            if ( null == info )
                return;

            // The old children are set aside so a link element from the previous layout can be
            // reused instead of created again on every pass.
            UIElementsCollection oldElementsCol = this.ChildElements;
            this.childElementsCollection = null;

            // Figure out text area rectangle.
            Rectangle rectInstedeBorders = this.RectInsideBorders;

            // Get the text area size.
            // 
            UltraDesktopAlert alert = this.DesktopAlert;
            DesktopAlertMetricsBase metrics = info.Metrics;
            Margins margins = null;
            Size textAreaSize = metrics.GetTextAreaSize( out margins );

            // Deflate by the text area's margins to get the text area's rectangle.
            // 
            Rectangle textAreaRect = rectInstedeBorders;
            DesktopAlertUtilities.DeflateRect( ref textAreaRect, margins );

            // Create link element to display the text.
            // 
            LinkUIElement linkElem = null;
            
            linkElem = UIElement.ExtractExistingElement(oldElementsCol, typeof(LinkUIElement), true) as LinkUIElement;

            // A reused element is initialized again as a text link, so it ends up with the same
            // link type a new one would get.
            if ( null == linkElem )
                linkElem = new LinkUIElement( this, DesktopAlertLinkType.Text );
            else
                linkElem.Initialize( DesktopAlertLinkType.Text );

            // For example, a width of 200 pixels inside the borders with 5-pixel left and right
            // margins leaves 190 for the text.
            linkElem.Rect = textAreaRect;

            this.ChildElements.Add( linkElem );
        } 

        #endregion // PositionChildElements
    }
}
