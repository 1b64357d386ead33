/*
 * Splitter bar between two sibling panes of one DockableGroupPane, found through the element
 * context. Initialize checks that the panes are both present, distinct and share a parent before
 * storing them. The group supplies how far the bar may move each way, and on release it moves the
 * bar, the element tree is dirtied and pane controls are verified before the base class fires
 * AfterSplitterDrag. Resizing is blocked while either pane is minimized, maximized or disallows
 * resize. A double click fires DoubleClickSplitterBar with both panes.
 */
namespace Infragistics.Win.UltraWinDock
{
	using System;
			
	using System.Drawing;
	using System.Drawing.Design;	
	
	using System.Runtime.InteropServices;			
	using System.Windows.Forms;
	using System.Security.Permissions;
	using Infragistics.Win.Resources;
	using Infragistics.Win.UIAutomation;
	using Infragistics.Shared;

	using System.Runtime.CompilerServices;

	#region PaneSplitterUIElement Class

	/// <summary>
	/// Represents a splitter bar between two or more docked panes.
	/// </summary>
	public class PaneSplitterUIElement : PaneSplitterUIElementBase
	{
		#region Private Members

		/// <summary>
		/// Set only by Initialize, which guarantees both are non-null, distinct and siblings.
		/// </summary>
		private DockablePaneBase paneBefore;
        private DockablePaneBase paneAfter;
		
		#endregion Private Members

		#region Constructor

		#region Constructor (UIElement, boolean, DockablePaneBase, DockablePaneBase)

		/// <summary>
		/// Creates an instance of the UIElement in the spesfied parent.
		/// </summary>
		/// <param name="parent">Parent UIElement</param>
		/// <param name="verticalSplit">Whether the split is vertical or not</param>
		/// <param name="paneBefore"></param>
		/// <param name="paneAfter"></param>
		/// <exception cref="ArgumentNullException">
		/// <i>paneBefore</i> or <i>paneAfter</i> is <b>null</b></exception>
		public PaneSplitterUIElement(
			UIElement parent, 
			bool verticalSplit,
            DockablePaneBase paneBefore,
            DockablePaneBase paneAfter )
			: base( parent, verticalSplit )
		{
            // The panes are checked before being stored, so bad arguments throw from the
            // constructor.
            this.Initialize(paneBefore, paneAfter);
		}

		#endregion // Constructor (UIElement, boolean, DockablePaneBase, DockablePaneBase)
		
		#endregion Constructor

		#region Base Class Properties

			#region PaneBefore

		/// <summary>The pane before that gets affected by this splitter.</summary>
		public DockablePaneBase PaneBefore
		{
			get {
				return this.paneBefore;
			}
		}

			#endregion PaneBefore

			#region PaneAfter

		/// <summary>The pane after that gets affected by this splitter.</summary>
		public DockablePaneBase PaneAfter
		{
			get {
				return this.paneAfter;
			}
		}

			#endregion PaneAfter

			#region GroupPane

		/// <summary>
		/// Returns the DockableGroupPane
		/// </summary>
		public DockableGroupPane GroupPane
		{
			get
			{
				// Null when no group pane is in the context chain; ApplyAdjustment, Adjustable and
				// OnDoubleClick check for that, GetAdjustmentRange does not.
				return this.GetContext( typeof(DockableGroupPane) ) as DockableGroupPane;
			}
		}
			# endregion GroupPane

        #region Panes

        /// <summary>
        /// The panes controlled by this splitter.
        /// </summary>
        protected override DockablePaneBase[] Panes
        {
            // A new two-element array on every call, before pane first, used for event arguments
            // and the base Adjustable check.
            get { return new DockablePaneBase[] { this.PaneBefore, this.PaneAfter }; }
        }
        #endregion Panes

        #region Role

        /// <summary>
        /// The splitter role used to look-up the control's appearance information when initializing the element's
        /// appearance object.
        /// </summary>
        internal override StyleUtils.SplitterRole Role
        {
            // Vertical and horizontal bars map to separate group-pane splitter roles, so each
            // orientation can be styled on its own.
            get { return this.IsVerticalSplitterBar ? StyleUtils.SplitterRole.GroupPaneSplitterVert : StyleUtils.SplitterRole.GroupPaneSplitterHorz; }
        }
        #endregion Role

        #endregion Base Class Properties

        #region Internal Methods

        internal void Initialize(DockablePaneBase paneBefore, DockablePaneBase paneAfter)
        {
            // Every check runs before any field is assigned, so a failed call leaves the previous
            // panes in place.
            if (null == paneBefore || null == paneAfter)
                throw new ArgumentNullException(SR.GetString("LE_V2_Exception_39"));
            if (paneBefore == paneAfter)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_40"));
            // Panes under different parents cannot share one splitter.
            if (paneBefore.Parent != paneAfter.Parent)
                throw new NotSupportedException(SR.GetString("LE_V2_Exception_41"));

            // Both fields are set together only after all checks pass.
            this.paneAfter = paneAfter;
            this.paneBefore = paneBefore;
        }

        #endregion // Internal Methods

        #region Base Class Overrides

            #region GetAdjustmentRange

        /// <summary>
        /// This method returns the rectangle where the adjustment can occur. If the element is adjustable and the mouse is over that element then a double arrow rectangle is drawn indicating that the mouse can be clicked and dragged to make the adjustment. The rectangle tells how far the bar can be moved. This gets called when the mouse button is pressed down and remain pressed down when the mouse is over the adjustable area. If the entire rectangle is not visible then an unlimited tracker is created. This results in an unlimited scroll when moving the mouse inside the drawn rectangle. If it is then a limited tracker is created. This results in no scrolling if the mouse is moved outside the confinning rectangle. Also, if the element's adjustment is constrainted and this method returns a non-empty rectangle then a tracker with a constrainted area is drawn. This results in scrolling only if the mouse is moved outside this constraint. In both cases the element may define how far the adjustment can go.
        /// </summary>
        /// <param name="point">The position of the mouse.</param>
        /// <param name="range">Rectangle.</param>
        public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
        {
            // Base values are filled first; only the bar size and the two delta limits for this
            // orientation are replaced below.
            base.GetAdjustmentRange(point, out range);

            Rectangle rect = this.Rect;
            DockableGroupPane groupPane = this.GroupPane;
            int tmpLeftRightSplitterMover = 0;
            int tmpUpDownSplitterMover = 0;

            // The group returns two limits for this pane pair; the first bounds movement left or
            // up, the second right or down.
            groupPane.GetSplitterRange(paneBefore, paneAfter, out tmpLeftRightSplitterMover, out tmpUpDownSplitterMover);

            if (this.IsVerticalSplitterBar)
            {
                // A vertical bar's tracked bar takes the splitter's own width; maxDeltaLeft and
                // maxDeltaRight come from the group's first and second limits.
                range.leftRightAdjustmentBar.Width = this.Rect.Width;
                range.maxDeltaLeft = tmpLeftRightSplitterMover;
                range.maxDeltaRight = tmpUpDownSplitterMover;
            }
            else
            {
                // A horizontal bar uses the splitter's height, with the same two limits as
                // maxDeltaUp and maxDeltaDown.
                range.upDownAdjustmentBar.Height = this.Rect.Height;
                range.maxDeltaUp = tmpLeftRightSplitterMover;
                range.maxDeltaDown = tmpUpDownSplitterMover;
            }
        }

            #endregion GetAdjustmentRange

            #region ApplyAdjustment

        /// <summary>
        /// This method does the actual adjustment.
        /// </summary>
        /// <param name="delta">Size in pixels.</param>
        public override void ApplyAdjustment(Point delta)
        {
            // Without a group nothing moves and the base call is skipped, so AfterSplitterDrag is
            // not fired either.
            DockableGroupPane group = this.GroupPane;
            if ( null == group )
                return;

            // The group resizes the two panes by the dragged delta.
            group.SplitterBarMoved( this.PaneBefore, this.PaneAfter, delta );
            // Dirtying the whole control's child elements makes every pane re-lay out with its new
            // size.
            if ( null != this.ControlElement )
                this.ControlElement.DirtyChildElements( );

            // Called after the layout change so pane controls match the new element tree.
            this.UltraDockManager.VerifyPaneControlElements( this.Control );

            // The base call fires AfterSplitterDrag last, once the new sizes are in place.
            base.ApplyAdjustment (delta);
        }

            #endregion ApplyAdjustment

            #region Adjustable

        /// <summary>
        /// Returns true if the UIElement can be adjusted. If the element is adjustable and the mouse is over that element then a double arrow rectangle is drawn indicating that the mouse can be clicked and dragged to make the adjustment.
        /// </summary>
        public override bool Adjustable
        {
            get
            {
                // A splitter outside a group pane cannot move.
                DockableGroupPane group = this.GroupPane;
                
                if ( null == group )
                    return false;

                // Verify that the state of both panes is not maximized or minimized.
                //
                if ( this.PaneAfter.MinimizedResolved || this.PaneAfter.MaximizedResolved ||
                     this.PaneBefore.MinimizedResolved || this.PaneBefore.MaximizedResolved )
                    return false;

                // If either pane can't be resized, this whole group can't be resized.
                //
                if ( DefaultableBoolean.False == this.PaneBefore.SettingsResolved.AllowResize ||
                     DefaultableBoolean.False == this.PaneAfter.SettingsResolved.AllowResize )
                    return false;

                // The base check still rejects disposed panes or panes without resolved settings.
                return base.Adjustable;
            }
        }

            #endregion Adjustable

		#region OnDoubleClick

		/// <summary>
		/// Overridden. Invoked when double clicked on an element.
		/// </summary>
		/// <param name="adjustableArea">Whether it is the adjustable area or not.</param>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			// The event needs both a group and its manager; otherwise only the base handling runs.
			DockableGroupPane groupPane = this.GroupPane;

			if ( null != groupPane && null != groupPane.Manager )
			{
				PanesEventArgs eArgs = new PanesEventArgs( 
					new DockablePaneBase [] { this.PaneBefore, this.PaneAfter } );

				// Fired before the base double-click handling.
				groupPane.Manager.FireEvent( DockManagerEventIds.DoubleClickSplitterBar, eArgs );
			}

			base.OnDoubleClick( adjustableArea );
		}

		#endregion // OnDoubleClick

			#endregion Base Class Overrides
	}

	#endregion PaneSplitterUIElement Class
}
