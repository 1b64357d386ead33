/*
 * Common base for splitter bars between docked panes, leaving the pane list and a splitter role to
 * derived classes. The role picks the border style, UI role and splitter appearance from the
 * UltraDockManager owning the control, and the orientation chooses vertical or horizontal
 * resolution. Resizing is refused when any pane is missing, disposed, lacks settings or disallows
 * resize. A left press fires a cancelable BeforeSplitterDrag first, and AfterSplitterDrag is fired
 * both when the adjustment is applied and when it is aborted. Drag feedback is drawn as reversible
 * frames in screen coordinates against the control's parent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Win.Resources;
using Infragistics.Win.UIAutomation;
using Infragistics.Shared;

using System.Runtime.CompilerServices;
using Infragistics.Win.Design;

namespace Infragistics.Win.UltraWinDock
{
    #region PaneSplitterUIElementBase Class

    /// <summary>
    /// Represents a splitter bar between two or more docked panes.
    /// </summary>
    public abstract class PaneSplitterUIElementBase : SplitterUIElement
    {
        #region Constructor

        #region Constructor (UIElement, boolean)

        /// <summary>
        /// Creates an instance of the UIElement in the spesfied parent.
        /// </summary>
        /// <param name="parent">Parent UIElement</param>
        /// <param name="verticalSplit">Whether the split is vertical or not</param>
        protected PaneSplitterUIElementBase(
            UIElement parent,
            bool verticalSplit
            ) : base(parent, verticalSplit)
        {
        }

        #endregion // Constructor (UIElement, boolean)

        #endregion Constructor

        #region Panes

        /// <summary>
        /// The panes controlled by this splitter.
        /// </summary>
        protected abstract DockablePaneBase[] Panes { get; }

        #endregion Panes

        #region IsVerticalSplitterBar

        /// <summary>
        /// Indicates whether this is a vertical resize bar.
        /// </summary>
        public bool IsVerticalSplitterBar
        {
            // A vertical bar is one that moves left and right, so this simply mirrors
            // SupportsLeftRightAdjustments.
            get { return this.SupportsLeftRightAdjustments; }
        }

        #endregion IsVerticalSplitterBar

        #region BorderSides

        /// <summary>
        /// Sides that need borders drawn.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override Border3DSide BorderSides
        {
            get
            {
                // A vertical bar is bordered on its long left and right edges, a horizontal bar on
                // top and bottom.
                return this.IsVerticalSplitterBar
                    ? Border3DSide.Left | Border3DSide.Right
                    : Border3DSide.Top | Border3DSide.Bottom;
            }
        }

        #endregion // BorderSides

        #region BorderStyle

        /// <summary>
        /// Border style that needs to be drawn.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // The manager resolves the style per splitter role; without a manager the base
                // style is used.
                UltraDockManager manager = this.UltraDockManager;
                if (null != manager)
                    return manager.GetBorderStyleSplitterResolved(this.Role);

                return base.BorderStyle;
            }
        }

        #endregion // BorderStyle

        #region UltraDockManager

        /// <summary>
        /// Returns the <see cref="UltraDockManager"/> for this object.
        /// </summary>
        public UltraDockManager UltraDockManager
        {
            get
            {
                // Null when the control is not an UltraDockManager; every use in this class checks
                // for null except through derived classes.
                return this.ControlElement.UltraControl as UltraDockManager;
            }
        }

        #endregion // UltraDockManager

        #region Adjustable

        /// <summary>
        /// Returns true if the UIElement can be adjusted. If the element is adjustable and the mouse is over that element then a double arrow rectangle is drawn indicating that the mouse can be clicked and dragged to make the adjustment.
        /// </summary>
        public override bool Adjustable
        {
            get
            {
                // An empty or null pane list makes the splitter non-adjustable.
                DockablePaneBase[] panes = this.Panes;
                if (null == panes || 0 == panes.Length)
                    return false;

                foreach (DockablePaneBase pane in panes)
                {
                    // One missing, disposed or unresolved pane blocks resizing for the whole
                    // splitter.
                    if (null == pane || pane.Disposed || null == pane.SettingsResolved)
                        return false;

                    // Only an explicit False blocks resizing; True and Default both let the check
                    // continue.
                    if (DefaultableBoolean.False == pane.SettingsResolved.AllowResize)
                        return false;
                }

                return 0 != panes.Length;
            }
        }

        #endregion // Adjustable

        #region UIRole

        /// <summary>
        /// Applicable UI element role based on the state of the element.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // The role is looked up against the owning manager, which may be null.
                return StyleUtils.GetRole( this.UltraDockManager, this.Role );
            }
        }

        #endregion // UIRole

        #region Role

        /// <summary>
        /// The splitter role used to look-up the control's appearance information when initializing the element's
        /// appearance object.
        /// </summary>
        internal abstract StyleUtils.SplitterRole Role { get; }

        #endregion // Role

        #region InitAppearance

        /// <summary>
        /// Initializes the Appearance object used to draw this element.
        /// </summary>
        /// <param name="appearance">The appearance object that, on return, has its members initialized to the values of the resolved appearance.</param>
        /// <param name="requestedProps">The properties that need resolving.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraDockManager manager = this.UltraDockManager;

            if (null != manager)
            {
                // The manager fills the appearance for this orientation and role first, so base
                // resolution only supplies what is still requested.
                manager.ResolveSplitterBarAppearance(
                    ref appearance,
                    ref requestedProps,
                    this.IsVerticalSplitterBar ? System.Windows.Forms.Orientation.Vertical : System.Windows.Forms.Orientation.Horizontal,
                    this.Role);
            }

			base.InitAppearance(ref appearance, ref requestedProps);
       }

        #endregion // InitAppearance

        #region InvertRect

        /// <summary>
        /// This method invert the specified rectangle using the System.Windows.Forms.Control.CreateGraphics method.
        /// </summary>
        /// <param name="rect">System.Drawing.Rectangle.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InvertRect(Rectangle rect)
        {
            // Allow the clipping to occur for intersecting controls
            rect = Control.RectangleToScreen(rect);
            // The rectangle was converted to screen coordinates first, so the frame lands at the
            // right place on screen while the parent control is passed to the call.
            NativeWindowMethods.FillReversibleFrame(rect, Utilities.GetParent(Control));
        }

        #endregion InvertRect

        #region InvertLine

        /// <summary>
        /// This method inverts the specified line rectangle.
        /// </summary>
        /// <param name="rect">System.Drawing.Rectangle.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InvertLine(Rectangle rect)
        {
            // A line is drawn as an inverted rectangle of the given bounds.
            this.InvertRect(rect);
        }

        #endregion InvertLine

        // Overrode OnMouseDown which fires an event. The event provides ability to 
        // cancel the operation.
        //
        #region OnMouseDown

        /// <summary>
        /// OnMouseDown
        /// </summary>
        /// <param name="e">MouseEventArgs instance containing the event data.</param>
        /// <param name="adjustableArea">Determines whether the mouse position is over the adjustable area of the element or not. If false is being passed then the mouse is not over the area otherwise it is not indicated.</param>
        /// <param name="captureMouseForElement">Determines whether to capture the mouse for this element as a per operation basis or not. Initially this is set to null. If this gets set to a non-null element than the mouse will be captured irrespective of whether the operation (adjustment or drag) is started or not. For the operation to proceed the return value has to be set to true. If mouse is being captured due to a drag operation then the mouse will be released when the drag operation ends or when it gets aborted before it even begins. If an adjustment operation then the mouse will be released at the end of the adjustment operation. If the return value is false then the mouse will always get released irrespective of whether the operation even if started or ended or not. If it the return value is true then for the drag operation it will be released if the drag operation hasn't started or when it ends. For the adjustment option it will be released after the adjustment.</param>
        protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
        {
            // We are only interested in the left button.
            //
            if ( MouseButtons.Left != e.Button )
                return false;

            // Without a manager no event can be fired, so the adjustment never starts.
            UltraDockManager manager = this.UltraDockManager;
            if ( null == manager )
                return false;

            // The event carries the splitter's panes so handlers can see what would be resized.
            CancelablePanesEventArgs eArgs = new CancelablePanesEventArgs( this.Panes );
            manager.FireEvent( DockManagerEventIds.BeforeSplitterDrag, eArgs );
            // A handler setting Cancel stops the adjustment before base handling begins.
            if ( eArgs.Cancel )
                return false;

            // Only reached for an exact left press that was not cancelled.
            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }

        #endregion // OnMouseDown

        #region ApplyAdjustment

        /// <summary>
        /// ApplyAdjustment
        /// </summary>
        /// <param name="delta"></param>
        public override void ApplyAdjustment( Point delta )
        {
            // Derived classes move their panes and then call this, so AfterSplitterDrag fires
            // after the layout change.
            this.InvokeAfterSplitterDrag( );
        }

        #endregion ApplyAdjustment

        #region InvokeAfterSplitterDrag

        /// <summary>
        /// Fires AfterSplitterDrag with the splitter's panes; does nothing without a manager.
        /// </summary>
        private void InvokeAfterSplitterDrag( )
        {
            UltraDockManager manager = this.UltraDockManager;
            if ( null == manager )
                return;

            PanesEventArgs eArgs = new PanesEventArgs( this.Panes );
            manager.FireEvent( DockManagerEventIds.AfterSplitterDrag, eArgs );
        }

        #endregion // InvokeAfterSplitterDrag

        #region OnElementAdjustmentAborted

        /// <summary>
        /// Called when element adjustment is aborted.
        /// </summary>
        public override void OnElementAdjustmentAborted()
        {
            // An aborted drag still reports AfterSplitterDrag, so BeforeSplitterDrag is followed
            // by an after event whether the drag is applied or aborted.
            base.OnElementAdjustmentAborted();
            this.InvokeAfterSplitterDrag( );
        }

        #endregion // OnElementAdjustmentAborted

        #region GetAdjustableCursor

        /// <summary>
        /// Returns the cursor to display when the mouse is moved over the element when it is adjustable. If no cursor is returned then the "Type" property is used to determine the cursor otherwise that cursor is used. This gives the control the ability to set a different cursor when it is over a given point.
        /// </summary>
        /// <param name="point">The position of the mouse.</param>
        public override Cursor GetAdjustableCursor(Point point)
        {
            // Defers wholly to the base class cursor choice.
            return base.GetAdjustableCursor(point);
        }

        #endregion GetAdjustableCursor
    }
    #endregion PaneSplitterUIElementBase Class
}
