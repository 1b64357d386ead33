using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// UI Element for a FloatingWindow
    /// </summary>
    public class FloatingWindowContainerUIElement : ControlUIElementBase
    {
        /// <summary>
        /// Created on first use through ResizeData. It carries one drag from StartResize to
        /// EndResize.
        /// </summary>
        private FormResizeData resizeData;

        /// <summary>
        /// Constructor for the FloatingWindowUIElement class
        /// </summary>
        /// <param name="floatingWindow">Floating window being drawn</param>
        /// <param name="manager">UltraDockManager associated with the UI element</param>
        public FloatingWindowContainerUIElement(FloatingWindowContainer floatingWindow, UltraDockManager manager )
            : base(floatingWindow, manager)
        {
        }

        /// <summary>
        /// The DockAreaPane that represents the control for this UI Element.
        /// </summary>
        public DockAreaPane DockAreaPane { get { return ((FloatingWindowContainer)this.Control).DockAreaPane; } }

        /// <summary>
        /// Returns true if there are any adjustable borders for this element.
        /// </summary>
        public override bool Adjustable
        {
            get
            {
                DockAreaPane dap = this.DockAreaPane;
                // Only an explicit True counts. A missing pane means no adjustable borders.
                return dap != null && dap.SettingsResolved.AllowResize == DefaultableBoolean.True;
            }
        }

        /// <summary>
        /// Returns the rectangle inside the borders of this element.
        /// </summary>
        public override Rectangle RectInsideBorders
        {
            get
            {
                return this.Control.DisplayRectangle;
            }
        }

        private FormResizeData ResizeData
        {
            get
            {
                // Assumes the control is a Form. Any other control makes this cast throw.
                if (null == this.resizeData)
                    this.resizeData = new FormResizeData((Form)this.Control);

                return this.resizeData;
            }
        }

        /// <summary>
        /// Resolved BorderStyle for the border.
        /// </summary>
        public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Raised; } }

        /// <summary>
        /// Point is relative to the element. Returns the edge or corner under the point, or None
        /// when the window is not adjustable.
        /// </summary>
        private BorderEdge GetAdjustableAreaFromPoint(Point pt)
        {
            if (!this.Adjustable)
                return BorderEdge.None;

            Size borderSize = SystemInformation.FrameBorderSize;
            //Cache for optimization
            Rectangle rectElem = this.Rect;

            //Determine which area of the form the point is over
            bool top = pt.Y <= (rectElem.Y + borderSize.Height);
            bool bottom = pt.Y >= (rectElem.Bottom - borderSize.Height);
            bool left = pt.X <= (rectElem.X + borderSize.Width);
            bool right = pt.X >= (rectElem.Right - borderSize.Height);

            // On the top or bottom edge, the corner zone reaches one caption button further
            // inward. Example: a frame border of 4 and a button width of 16 make X <= Rect.X + 20
            // a TopLeft or BottomLeft grab.
            if ((bottom || top) && !(left || right))
            {
                Size captionSize = SystemInformation.ToolWindowCaptionButtonSize;

                left = pt.X <= (rectElem.X + borderSize.Width + captionSize.Width);
                right = pt.X >= (rectElem.Right - borderSize.Height - captionSize.Width);
            }
            else if ((left || right) && !(bottom || top))
            {
                // The same widening applies on the left or right edge, using the caption button
                // height.
                Size captionSize = SystemInformation.ToolWindowCaptionButtonSize;

                top = pt.Y <= (rectElem.Y + borderSize.Height + captionSize.Height);
                bottom = pt.Y >= (rectElem.Bottom - borderSize.Height - captionSize.Height);
            }

            //Grab the top
            if (top)
            {
                if (left)
                    return BorderEdge.TopLeft;

                if (right)
                    return BorderEdge.TopRight;

                return BorderEdge.Top;
            }

            //Grab the bottom
            if (bottom)
            {
                if (left)
                    return BorderEdge.BottomLeft;

                if (right)
                    return BorderEdge.BottomRight;

                return BorderEdge.Bottom;
            }

            if (left)
                return BorderEdge.Left;

            if (right)
                return BorderEdge.Right;

            return BorderEdge.None;
        }

        /// <summary>
        /// Gets the cursor that should be displayed while hovering over the specified point
        /// </summary>
        /// <param name="point">Current position of the mouse</param>
        /// <returns>Cursor that should be displayed for the specified point or null to use the default</returns>
        public override Cursor GetAdjustableCursor(Point point)
        {
            if (!this.Adjustable)
                return null;

            BorderEdge borderEdge = this.GetAdjustableAreaFromPoint(point);

            switch (borderEdge)
            {
                case BorderEdge.None:
                    break;
                case BorderEdge.Top:
                case BorderEdge.Bottom:
                    return Cursors.SizeNS;
                case BorderEdge.Left:
                case BorderEdge.Right:
                    return Cursors.SizeWE;
                case BorderEdge.TopLeft:
                case BorderEdge.BottomRight:
                    return Cursors.SizeNWSE;
                case BorderEdge.TopRight:
                case BorderEdge.BottomLeft:
                    return Cursors.SizeNESW;
            }

            return null;
        }

        /// <summary>
        /// Returns true if the specified point is over an area of the UI element that is adjustable
        /// </summary>
        /// <param name="point">Point that should be tested. Its relative to the senders client area.</param>
        /// <returns>True if the specified point is over an adjustable area of the ui element</returns>
        public override bool PointInAdjustableArea(Point point)
        {
            if (!this.Adjustable)
                return false;

            return this.GetAdjustableAreaFromPoint(point) != BorderEdge.None;
        }

        /// <summary>
        /// Draws the borders of the element.
        /// </summary>
        /// <param name="drawParams">draw parameters</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            base.DrawBorders(ref drawParams);
        }

        /// <summary>
        /// Returns the widths of the borders based on the specified border style
        /// </summary>
        /// <param name="style">Border style for the element</param>
        /// <param name="sides">Requested sides</param>
        /// <returns>Border widths to use when drawing the border</returns>
        public override UIElementBorderWidths GetBorderWidths(UIElementBorderStyle style, Border3DSide sides)
        {
            // Style and sides are ignored. All four sides use the system frame border size, the
            // same size the hit test uses.
            UIElementBorderWidths widths = new UIElementBorderWidths();

            Size size = SystemInformation.FrameBorderSize;

            widths.Right = widths.Left = size.Width;
            widths.Bottom = widths.Top = size.Height;

            return widths;
        }

        /// <summary>
        /// Initializes the element's appearance.
        /// </summary>
        /// <param name="appearance">Reference to the appearance to be modified.</param>
        /// <param name="requestedProps">The properties being requested. This method may
        /// be called multiple times by various parents, so it should not assume that the
        /// requested properties are always the same.
        /// <para>!NOTE! If this method resolves any property values itself then it should
        /// reset the appropriate flag in this parameter to indicate that this value has
        /// been resolved.</para></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Added border color resolution.
            //
            if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) &&
                (requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
            {
                // Active versus inactive border color follows the active state of the floating pane.
                if (this.DockAreaPane != null && this.DockAreaPane.IsActive)
                    appearance.BorderColor = SystemColors.ActiveBorder;
                else
                    appearance.BorderColor = SystemColors.InactiveBorder;

                // Clearing the flag marks BorderColor as resolved, so the base does not resolve it
                // again.
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Windows message for mouse move
        /// </summary>
        /// <param name="e">Message parameters</param>
        protected internal override void OnMouseMove(MouseEventArgs e)
        {
            if (this.Control != null && !this.Control.IsDisposed && !this.Control.Disposing)
            {
                if (this.HasCapture)
                {
                    // Positions are passed in screen coordinates because the form itself moves and
                    // resizes during the drag.
                    this.ResizeData.ProcessMouseMove(this.Control.PointToScreen(new Point(e.X, e.Y)));
                }
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// Windows message for mouse up
        /// </summary>
        /// <param name="e">Message parameters</param>
        protected internal override bool OnMouseUp(MouseEventArgs e)
        {
            // A disposed control cannot map the point to the screen, so the resize is ended with
            // Point.Empty and the true flag. EndResize runs on every mouse up, even when no resize
            // was started.
            if (this.Control == null || this.Control.IsDisposed || this.Control.Disposing)
            {
                this.ResizeData.EndResize(Point.Empty, true);
            }
            else
            {
                this.ResizeData.EndResize(this.Control.PointToScreen(new Point(e.X, e.Y)), false);
            }

            return base.OnMouseUp(e);
        }

        /// <summary>
        /// Called when the control loses mouse capture w/o
        /// the OnMouseUp being called. For example, when the
        /// control hides
        /// </summary>
        protected internal override void OnCaptureAborted()
        {
            // Capture was lost without a mouse up, so the resize is ended the same way as for a
            // disposed control.
            this.ResizeData.EndResize(Point.Empty, true);

            base.OnCaptureAborted();
        }

        /// <summary>
        /// Method to check mouse coordinates and adjust accordingly.
        /// </summary>
        /// <param name="e">Parameters associated with mouse message.</param>
        /// <param name="adjustableArea">Indicates whether the point is in an adjustable area. In general it will only be false if 
        /// return was True previously</param>
        /// <param name="captureMouseForElement">Returns the element which should retain mouse capture 
        /// until an OnMouseUp is recieved. This is only applicable if this method returns true. This value will initially be null when inside the initiateAdjustment event.</param>
        /// <returns>True if the mouse down should be handled i.e. the method preformed an adjustment and does not want the caller to do any additional processing</returns>		
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // Only a left-button press inside an adjustable area can start a resize.
            if (!adjustableArea
                || (e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
            }

            if (this.Control == null || this.Control.IsDisposed || this.Control.Disposing)
            {
                return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
            }

            Point ptAdjustStart = new Point(e.X, e.Y);

            BorderEdge regionMouseIsIn = this.GetAdjustableAreaFromPoint(ptAdjustStart);

            DockAreaPane dap = this.DockAreaPane;
            if (dap != null && dap.SettingsResolved.AllowResize != DefaultableBoolean.False)
            {
                Size minSize = dap.MinimumSizeResolved;
                Size maxSize = dap.MaximumSizeResolved;

                // The pane limits apply to the display area. The non-client difference is added so
                // the limits apply to the whole window. Example: Size 200x150 with
                // DisplayRectangle 192x130 gives 8x20, so a minimum of 100x50 becomes 108x70.
                Size extraStuff = this.Control.Size - this.Control.DisplayRectangle.Size;

                if (minSize.Width > 0)
                    minSize.Width += extraStuff.Width;
                if (minSize.Height > 0)
                    minSize.Height += extraStuff.Height;

                // A maximum of zero or less means no limit, so the system's largest trackable
                // window size is used instead.
                if (maxSize.Width > 0)
                    maxSize.Width += extraStuff.Width;
                else
                    maxSize.Width = SystemInformation.MaxWindowTrackSize.Width;

                if (maxSize.Height > 0)
                    maxSize.Height += extraStuff.Height;
                else
                    maxSize.Height = SystemInformation.MaxWindowTrackSize.Height;

                // The manager is told about a possible active pane change before the drag starts.
                dap.Manager.NotifyPossibleActivePaneChange();

                // Pending invalidated areas are painted now, before the resize begins.
                this.Control.Update();

                if (this.ResizeData.StartResize(this.Control.PointToScreen(ptAdjustStart), regionMouseIsIn, minSize, maxSize))
                {
                    // This element keeps mouse capture until mouse up, and returning true stops
                    // further handling. If StartResize fails, the base handles the press.
                    captureMouseForElement = this;
                    return true;
                }
            }

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        // Do anything we need to in order to draw with themes.  Like the Glyph, return true if we are
        // done drawing and should exit the OnDraw.
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            // Draws the frame strips and the caption strip. Returning false lets the non-themed
            // drawing run.
            FloatingWindowContainer pane = (FloatingWindowContainer)this.Control;

            bool isActive = pane.DockAreaPane != null ? pane.DockAreaPane.IsActive : false;

            Rectangle rect = this.Rect;


            UIElementBorderWidths borders = GetBorderWidths(this.BorderStyle, Border3DSide.All);
            rect.Width = borders.Left;

            // Only the result for the left part is checked. A failure here stops before anything
            // else is drawn.
            bool success = XPThemes.Window.DrawWindowFrame(true, ThemedWindow.FramePart.Left, isActive, ref drawParams, rect, drawParams.InvalidRect);
            if (!success)
                return false;

            // The rectangle is reset from Rect before each part, because the previous part
            // narrowed it.
            rect = this.Rect;
            rect.X = rect.Right - borders.Right;
            rect.Width = borders.Right;
            XPThemes.Window.DrawWindowFrame(true, ThemedWindow.FramePart.Right, isActive, ref drawParams, rect, drawParams.InvalidRect);

            rect = this.Rect;
            rect.Y = rect.Bottom - borders.Bottom;
            rect.Height = borders.Bottom;
            XPThemes.Window.DrawWindowFrame(true, ThemedWindow.FramePart.Bottom, isActive, ref drawParams, rect, drawParams.InvalidRect);

            rect = this.Rect;
            rect.Height = borders.Top;
            // A disabled element takes precedence over the active state.
            ThemedWindow.WindowEnabledState state =
                !this.Enabled
                ? ThemedWindow.WindowEnabledState.Disabled
                : isActive ? ThemedWindow.WindowEnabledState.Active : ThemedWindow.WindowEnabledState.Inactive;
            XPThemes.Window.DrawWindowCaption(true, ThemedWindow.WindowState.Normal, state, ref drawParams, rect, drawParams.InvalidRect);

            return true;
        }

        /// <summary>
        /// Determines whether the UI element should be drawn in a right to left fashion
        /// </summary>
        /// <exception cref="InvalidEnumArgumentException">The value assigned is not one of the RightToLeft enumeration values.</exception>
        public override RightToLeft RightToLeft
        {
            get { return this.Control.RightToLeft; }
        }
    }
}
