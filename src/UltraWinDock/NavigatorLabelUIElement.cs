using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// UI element rendering a label in the navigation form
    /// </summary>
    internal class NavigatorLabelUIElement : ControlUIElementBase
    {
        public NavigatorLabelUIElement(NavigatorLabel navLabel, IUltraControl ultraControl) : base(navLabel, ultraControl)
        {
        }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Runs the label's own resolution first, so the base only fills what is still unset.
            NavLabel.ResolveAppearance(ref appearance, ref requestedProps);
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        protected override void PositionChildElements()
        {
            // Existing children are collected so the text element can be reused instead of rebuilt
            // on every layout.
            System.Collections.ArrayList removeElements = new System.Collections.ArrayList(this.ChildElements);
            childElementsCollection = null;

            // Fetch and remove the ImageAndTextUIElementEx element out of removeElements
            ImageAndTextUIElementEx imageAndTextElement = UIElement.ExtractExistingElement(removeElements, typeof(ImageAndTextUIElementEx), true) as ImageAndTextUIElementEx;
            if (imageAndTextElement == null)
                imageAndTextElement = new ImageAndTextUIElementEx(this);

            // Example: with a 100-pixel-wide inner rectangle, the text starts 6 pixels in and is
            // 94 wide.
            Rectangle rect = RectInsideBorders;

            // Offset the text by a fixed amount from the left edge of the label
            rect.Offset(TextOffset, 0);
            rect.Width -= TextOffset;
            imageAndTextElement.Rect = rect;

            // Caption
            imageAndTextElement.Text = NavLabel.Caption;
            // Caption is vertically centred within the label height.
            imageAndTextElement.TextVAlign = VAlign.Middle;
            this.ChildElements.Add(imageAndTextElement);
        }

        private NavigatorLabel NavLabel
        {
            get { return this.Control as NavigatorLabel; }
        }

        /// <summary>
        /// Fixed left indent, in pixels, for the caption text.
        /// </summary>
        private int TextOffset
        {
            get { return 6; }
        }

        /// <summary>
        ///  Overridden. Returns the ui role for this ui element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                UltraDockManager mgr = NavLabel.DockManager;
                // Without a dock manager no style role can be looked up, so no role is returned.
                if (null == mgr)
                    return null;

                return StyleUtils.GetRole(mgr, StyleUtils.Role.NavigatorListHeader);
            }
        }

        /// <summary>
        /// Overrides <see cref="UIElement.RightToLeft"/>
        /// </summary>
        public override System.Windows.Forms.RightToLeft RightToLeft
        {
            get { return this.Control.RightToLeft; }
        }
    }
}
