/*
 * Lays out the one image that the navigation bar's selected-location image area can hold. If the
 * owning navigation bar exists, its resolved image size is non-empty and it has a selected
 * location image, PositionChildElements does three things. It reuses the previous image element or
 * creates a new one. It sizes that element to the image plus the image padding from
 * NavigationBarMetrics. It then passes the element's rectangle to the Draw helper along with the
 * area inside the borders and the control's resolved image alignments. Otherwise no image element
 * is added.
 */
using Infragistics.Win.Misc.UltraWinNavigationBar;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// The UI element that represents the area reserved for the selected location item image.
    /// </summary>
    public class SelectedLocationImageAreaUIElement : NavigationBarBorderedAreaUIElementBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="SelectedLocationImageAreaUIElement"/>.
        /// </summary>
        /// <param name="parentElement">Reference to the parent element.</param>
        public SelectedLocationImageAreaUIElement(UltraNavigationBarUIElement parentElement)
            : base(parentElement)
        {
        } 
        #endregion Constructor

        #region Base Class Overrides

        #region RoleId
        internal override UltraNavigationBarApplicationStylingRole RoleId
        {
            get 
            { 
                return UltraNavigationBarApplicationStylingRole.NavigationBarSelectedLocationImageArea;
            }
        }
        #endregion // RoleId

        #region PositionChildElements

        protected override void PositionChildElements()
        {
            UIElementsCollection elements = this.ChildElements;
            // The old children are captured before the collection is cleared, so an existing image
            // element can be pulled back out of them instead of being rebuilt.
            this.childElementsCollection = null;

            UltraNavigationBar navBar = this.NavigationBar;

            System.Drawing.Rectangle borderRectangle = this.RectInsideBorders;
            System.Drawing.Size imageSize = null != navBar ? navBar.ImageSizeResolved : System.Drawing.Size.Empty;
            Margins imgPadding = NavigationBarMetrics.ImagePadding;

			// With no navigation bar or an empty resolved size, the image is treated as absent and
			// nothing is positioned.
			System.Drawing.Image image = navBar != null && !imageSize.IsEmpty ? navBar.SelectedLocationImage : null;
            if (null != image)
            {
                NavigationBarImageUIElement imageUIElem = Infragistics.Win.UIElement.ExtractExistingElement(elements, typeof(NavigationBarImageUIElement), true) as NavigationBarImageUIElement;

                if (null == imageUIElem)
                {
                    imageUIElem = new NavigationBarImageUIElement(this, image, imageSize);
                }
                else
                {
                    imageUIElem.Initialize(image, imageSize);
                }

                System.Drawing.Rectangle imageRect = this.RectInsideBorders;
                // The rectangle starts at the top-left inside the borders. For example, a 16x16
                // image with padding totalling 4 across and 2 down gives a 20x18 rectangle.
                imageRect.Size = new System.Drawing.Size(
                    imageSize.Width + imgPadding.Width, imageSize.Height + imgPadding.Height);

                AppearanceData appData = new AppearanceData( );
				AppearancePropFlags flags = AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
                // Only the horizontal and vertical image alignment flags are requested, and they
                // are always resolved for the Normal state.
                this.NavigationBar.AppearanceManager.ResolveControlAppearance( ref appData, ref flags, ControlUIState.Normal );
                NavigationBarUtilities.Draw.AdjustRect( ref imageRect, borderRectangle
                    , appData.ImageHAlign, appData.ImageVAlign );

                imageUIElem.Rect = imageRect;
                this.ChildElements.Add( imageUIElem );
            }
        } 
        #endregion // PositionChildElements
        #endregion // Base Class Overrides

    }
}
