/*
 * Draws the main area of an UltraTile: its border style, appearance and styling role all come from
 * the tile's resolved settings. On each layout pass the child list is rebuilt, with any existing
 * header element reused, and a header strip is placed at the top or bottom of the area inside the
 * borders. When the header position is Hidden the element has no children.
 */
using System.Drawing;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// UIElement for UltraTileControl.
    /// </summary>
    public class UltraTileControlUIElement : ControlUIElementBase
    {
        /// <summary>
        /// The tile passed to the constructor, read on every layout, appearance and role request.
        /// </summary>
        private UltraTile tile;

        /// <summary>
        /// Creates the main element of the tile.
        /// </summary>
        public UltraTileControlUIElement(UltraTile tile)
            : base(tile, tile)
        {
            this.tile = tile;
        }

        /// <summary>
        /// Returns the border style for the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return tile.SettingsResolved.BorderStyle;
            }
        }

        #region PositionChildElements Method

        /// <summary>
        /// Positions the header element inside the borders according to the resolved header position.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The old children are set aside so the header element can be taken from them and
            // reused instead of recreated on each pass.
            UIElementsCollection oldElements = childElementsCollection;
            childElementsCollection = null;

            Rectangle workRect = RectInsideBorders;
            TileHeaderPosition headerPosition = tile.SettingsResolved.HeaderPosition;

            if (headerPosition != TileHeaderPosition.Hidden)
            {
                TileHeaderUIElement headerElement = (TileHeaderUIElement)UIElement.ExtractExistingElement(oldElements, typeof(TileHeaderUIElement), true);

                if (headerElement == null)
                    headerElement = new TileHeaderUIElement(this);

                int headerExtent = tile.SettingsResolved.HeaderExtent;
                Rectangle headerRect = workRect;

                // With an inner rectangle at Y 0 and height 100 and an extent of 20, Top gives a
                // header at Y 0 and height 20, while Bottom gives a header at Y 80 and height 20.
                // Any other visible position leaves the header filling the whole inner rectangle.
                switch (headerPosition)
                {
                    case TileHeaderPosition.Top:
                        headerRect.Height = headerExtent;
                        workRect.Y += headerExtent;
                        workRect.Height -= headerExtent;
                        break;
                    case TileHeaderPosition.Bottom:
                        headerRect.Y = headerRect.Bottom - headerExtent;
                        headerRect.Height = headerExtent;
                        workRect.Height -= headerExtent;
                        break;
                }

                headerElement.Rect = headerRect;
                ChildElements.Add(headerElement);
            }
        }

        #endregion // PositionChildElements Method

        #region InitAppearance Method

        /// <summary>
        /// Initializes the appearance from the tile's resolved settings.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The tile's settings resolve first, so its values are in place before the base
            // implementation runs with the same flags.
            tile.SettingsResolved.ResolveAppearance(ref appearance, ref requestedProps);
            base.InitAppearance(ref appearance, ref requestedProps);
        }

        #endregion // InitAppearance Method

        /// <summary>
        /// Returns the role used for application styling.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                return tile.MainRole;
            }
        }
    }
}
