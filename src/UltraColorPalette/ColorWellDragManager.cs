/*
 * Moves a color well by drag and drop within an UltraColorPalette, showing a floating preview of
 * the well and a drop indicator next to the target. DragStart records the dragged color and its
 * index, builds the indicator manager and preview bitmap, and installs a keyboard message filter;
 * if the well came from the custom palette, its color is removed there at once. Each DragMove then
 * moves the preview to the cursor and works out the drop target and whether a drop is valid.
 * DragEnd inserts the color at the computed custom-palette index, while DragCancel puts a removed
 * color back at its old index. DragMove relies on the indicator manager that DragStart creates, so
 * it must only run between DragStart and the end of the drag.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Win.UltraColorPalette.UIElements;

namespace Infragistics.Win.UltraColorPalette
{
    internal class ColorWellDragManager : IDisposable
    {
        private UltraColorPalette colorPalette;
        private ColorWellUIElement colorWellUIElementBeingDragged;
        private Color colorBeingDragged;
        /// <summary>
        /// Index in the custom palette where the dragged color started; DragStart removes the color
        /// at this index and DragCancel reinserts it here.
        /// </summary>
        private int indexBeingDragged;
        private bool isDraggingFromCustomPalette;
        /// <summary>
        /// Non-null only while a drag is in progress, so IsDragging tests this field.
        /// </summary>
        private DragDropIndicatorManager dragDropIndicatorManager;
        private Bitmap dragPreviewBitmap;
        private UltraColorWellMessageFilter ultraColorWellMessageFilter;
        /// <summary>
        /// The drop target well and the side of it that DragMove chose; DragEnd reads both when it
        /// inserts the color.
        /// </summary>
        private ColorWellUIElement dropColorWellUIElement;
        private IndicatorAlignment indicatorAlignment;
        private bool isDropValid;

        internal ColorWellDragManager( UltraColorPalette colorPalette )
        {
            this.colorPalette = colorPalette;
        }

        private UltraColorPalette ColorPalette
        {
            get
            {
                return this.colorPalette;
            }
        }

        public bool IsDragging
        {
            get
            {
                return null != this.dragDropIndicatorManager;
            }
        }

        private Bitmap CreateDragPreviewImage()
        {
            // Any bitmap from an earlier drag is disposed before a new one replaces it.
            this.DisposeDragPreviewImage();

            this.dragPreviewBitmap = this.colorWellUIElementBeingDragged.DrawToBitmap( false, AlphaBlendMode.Optimized );

            return this.dragPreviewBitmap;
        }

        private void DisposeDragPreviewImage()
        {
            if (null != this.dragPreviewBitmap )
                this.dragPreviewBitmap.Dispose();
        }

        private void DisposeDragDropIndicatorManager()
        {
            if ( null != this.dragDropIndicatorManager )
            {
                // The indicator is hidden before disposal so it does not stay on screen.
                this.dragDropIndicatorManager.HideDragIndicator();
                this.dragDropIndicatorManager.Dispose();
                this.dragDropIndicatorManager = null;
            }
        }

        private void DisposeDragResources()
        {
            this.DisposeMessageFilter();
            this.DisposeDragDropIndicatorManager();
            this.DisposeDragPreviewImage();
        }

        private void DisposeMessageFilter()
        {
            if ( null != this.ultraColorWellMessageFilter )
            {
                Utilities.RemoveMessageFilter( this.ultraColorWellMessageFilter );
                this.ultraColorWellMessageFilter = null;
            }
        }

        public void DragCancel()
        {
            // Mouse capture is released first, so the palette stops getting drag input while
            // resources are torn down.
            this.ColorPalette.UIElement.TerminateCapture();

            this.DisposeDragResources();

            // DragStart took this color out of the custom palette, so putting it back at its old
            // index restores the palette as it was.
            if ( this.isDraggingFromCustomPalette )
            {
                UltraPaletteInfo paletteInfo = this.ColorPalette.PaletteInfo;
                paletteInfo.InsertCustomColor( this.indexBeingDragged, this.colorBeingDragged );
            }
        }

        public void DragEnd()
        {
            this.ColorPalette.UIElement.TerminateCapture();

            if (this.isDropValid)
            {
                UltraPaletteInfo paletteInfo = this.ColorPalette.PaletteInfo;
                
                // When a drop is valid but there is no target well, the color goes to the front of
                // the custom palette.
                int index = 0;
                if (null != this.dropColorWellUIElement)
                {
                    // The well's X coordinate is the insertion index; Far means after the well,
                    // e.g. X 3 with Far inserts at 4.
                    index = this.dropColorWellUIElement.Coords.X;
                    if (this.indicatorAlignment == IndicatorAlignment.Far)
                        index++;
                }
                
                paletteInfo.InsertCustomColor( index, this.colorBeingDragged );
            }

            // We want to dispose of the drag resources after having signalled the UltraPaletteInfo
            // to insert the custom color, since the act of inserting the custom color causes the
            // drag-drop indicator to be drawn.
            //
            this.DisposeDragResources();
        }

        public void DragMove()
        {
            // Position the drag preview window.
            Point dragPoint = Cursor.Position;
            Point previewPoint = dragPoint;
            // Offsets by half the well size so the preview is centered on the cursor, e.g. a 16x16
            // well at cursor (100,50) is drawn at (92,42).
            previewPoint.X -= ( this.colorWellUIElementBeingDragged.Rect.Width / 2 );
            previewPoint.Y -= ( this.colorWellUIElementBeingDragged.Rect.Height / 2 );

            this.dragDropIndicatorManager.ShowDragIndicator( previewPoint );

            Point mousePoint = this.ColorPalette.PointToClient( dragPoint );

            bool showDropIndicator = false;
            // Reset on every move so a target from an earlier move cannot leave a stale valid
            // drop.
            this.isDropValid = false;

            // Get the element under the mouse.
            UIElement element = this.ColorPalette.UIElement.ElementFromPoint( mousePoint );

            if ( null != element )
            {
                Rectangle rect = Rectangle.Empty;
                this.dropColorWellUIElement = element as ColorWellUIElement;

                if (null == this.dropColorWellUIElement)
                {
                    // The cursor is over the custom palette but not over a well, so the nearest
                    // well becomes the target and the drop counts as valid.
                    CustomPaletteUIElement customPaletteUIElement = element.GetAncestor( typeof( CustomPaletteUIElement ) ) as CustomPaletteUIElement;
                    if (null != customPaletteUIElement)
                    {
                        this.isDropValid = true;

                        this.dropColorWellUIElement = customPaletteUIElement.FindClosestColorWellUIElement(mousePoint);                        
                    }
                }

                // Only wells that sit directly in the custom palette get a side indicator.
                if ( null != this.dropColorWellUIElement
                    && this.dropColorWellUIElement.Parent is CustomPaletteUIElement )
                {
                        rect = this.colorPalette.RectangleToScreen(this.dropColorWellUIElement.Rect);

                        int left = this.dropColorWellUIElement.Rect.Left;
                        int centerX = left + (this.dropColorWellUIElement.Rect.Width / 2);

                        // The cursor's side of the well's center picks the side, e.g. Left 20 and
                        // Width 16 give center 28, so X 30 is Far and X 25 is Near.
                        this.indicatorAlignment = mousePoint.X > centerX ? IndicatorAlignment.Far : IndicatorAlignment.Near;

                        this.dragDropIndicatorManager.ShowDropIndicator( rect, this.indicatorAlignment, Orientation.Vertical );
                        this.isDropValid = true;
                        showDropIndicator = true;
                }
                else
                {
                        // Otherwise the target is the add-custom-color button, either under the
                        // cursor or found inside the custom palette that holds the element.
                        AddCustomColorButtonUIElement addCustomColorButtonUIElement = element as AddCustomColorButtonUIElement;
                        if (null == addCustomColorButtonUIElement)
                        {
                            CustomPaletteUIElement customPaletteUIElement = element.GetAncestor(typeof(CustomPaletteUIElement)) as CustomPaletteUIElement;

                            if (null != customPaletteUIElement)
                                addCustomColorButtonUIElement = customPaletteUIElement.GetDescendant(typeof(AddCustomColorButtonUIElement)) as AddCustomColorButtonUIElement;
                        }

                        if (null != addCustomColorButtonUIElement)
                        {
                            rect = this.colorPalette.RectangleToScreen(addCustomColorButtonUIElement.Rect);

                            this.dragDropIndicatorManager.ShowDropIndicator( rect, IndicatorAlignment.Near, Orientation.Vertical );
                            this.isDropValid = true;
                            showDropIndicator = true;
                        }
                }
            }

            // Hides the drop indicator when this move found no target, so an old indicator is not
            // left showing.
            if (!showDropIndicator)
                this.dragDropIndicatorManager.HideDropIndicator();
        }

        public bool DragStart( ColorWellUIElement colorWellUIElement )
        {
			Point empty = Point.Empty;
            this.colorWellUIElementBeingDragged = colorWellUIElement;
            this.colorBeingDragged = colorWellUIElementBeingDragged.Color;
            this.indexBeingDragged = colorWellUIElementBeingDragged.Index;
            // Only colors dragged out of the custom palette are removed at start and restored on
            // cancel.
            this.isDraggingFromCustomPalette = null != colorWellUIElementBeingDragged.GetAncestor( typeof( CustomPaletteUIElement ) );

            this.dragDropIndicatorManager = new DragDropIndicatorManager(empty, new UIElement[] {this.colorWellUIElementBeingDragged},
                                                                         Orientation.Vertical, this.colorWellUIElementBeingDragged.Control, 1);
            Bitmap previewImage = this.CreateDragPreviewImage();
            this.dragDropIndicatorManager.InitializeDragIndicator( previewImage );

            DragDropIndicatorSettings indicatorSettings = new DragDropIndicatorSettings();
            // The drop indicator is drawn in one fixed blue.
            indicatorSettings.Color = Color.FromArgb( 74, 144, 226 );
            this.dragDropIndicatorManager.InitializeDropIndicator( indicatorSettings );

            // The filter watches keyboard messages so that Escape can cancel the drag.
            this.ultraColorWellMessageFilter = new UltraColorWellMessageFilter( this );
            Utilities.AddMessageFilter( this.ultraColorWellMessageFilter );

            // Remove the drag color from the custom color palette.
            if ( this.isDraggingFromCustomPalette )
            {
                UltraPaletteInfo paletteInfo = this.ColorPalette.PaletteInfo;
                // Removing the color now means a drop inserts it without leaving a duplicate;
                // DragCancel reverses this removal.
                paletteInfo.RemoveCustomColorAt( this.indexBeingDragged );
            }

            // Returns true on every path.
            return true;
        }

        public void Dispose()
        {
            // Only releases drag resources; a removed custom color is not put back here.
            this.DisposeDragResources();
        }

        /// <summary>
        /// Message filter that is active while the drag runs.
        /// </summary>
        private class UltraColorWellMessageFilter : IMessageFilter
        {
            private ColorWellDragManager colorWellDragManager;

            internal UltraColorWellMessageFilter( ColorWellDragManager colorWellDragManager )
            {
                this.colorWellDragManager = colorWellDragManager;
            }

            [System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode )]
            bool IMessageFilter.PreFilterMessage( ref Message m )
            {
                // Non-keyboard messages pass through. Every keyboard message is swallowed during
                // the drag, and an Escape key-down also cancels it, which removes this filter.
                if ( m.Msg < NativeWindowMethods.WM_KEYFIRST || m.Msg > NativeWindowMethods.WM_KEYLAST )
                    return false;
                else if ( m.Msg == NativeWindowMethods.WM_KEYDOWN && m.WParam.ToInt32() == (int)Keys.Escape )
                    this.colorWellDragManager.DragCancel();

                return true;
            }
        }
    }
}
