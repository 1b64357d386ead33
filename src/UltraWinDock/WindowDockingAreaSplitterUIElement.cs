/*
 * Acts as the draggable splitter bar of a window docking area and reaches its pane through the
 * owning WindowDockingArea control. GetAdjustmentRange starts from the base range and narrows it
 * by three limits: the room left in the manager's inner docked bounds, the pane's own minimum and
 * maximum size, and the minimum and maximum of the fill pane or, failing that, the first visible
 * Fill-docked control on the host. ApplyAdjustment then resizes the docking area control by the
 * drag delta while the parent's layout is suspended. A double-click raises the manager's
 * DoubleClickSplitterBar event before the base handling.
 */
namespace Infragistics.Win.UltraWinDock
{
    #region Using Directives

    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Security;
    using System.Security.Permissions;
    using System.Windows.Forms.Design;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win;
    using Infragistics.Win.Layout;
    using Infragistics.Serialization;
    using Infragistics.Win.Misc;
    using Infragistics.Shared.SoapSerializers;
    using Infragistics.Win.Design;
    using System.Diagnostics.CodeAnalysis;

    #endregion // Using Directives

    /// <summary>
    /// The ui element class that represents the splitter bar for a window docking area.
    /// </summary>
    public class WindowDockingAreaSplitterUIElement : PaneSplitterUIElementBase
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the WindowDockingAreaSplitterUIElement
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="verticalSplit"></param>
        public WindowDockingAreaSplitterUIElement( UIElement parent, bool verticalSplit )
            : base( parent, verticalSplit )
        {
        }
        #endregion // Constructor
        #region Private/Internal Methods

        #region DockingAreaControl
        /// <summary>
        /// Null when the element's control is not a WindowDockingArea.
        /// </summary>
        private WindowDockingArea DockingAreaControl
        {
            get { return this.Control as WindowDockingArea; }
        }
        #endregion // DockingAreaControl
        #region Pane
        private DockAreaPane Pane
        {
            get
            {
                WindowDockingArea dockArea = this.DockingAreaControl;
                // With no docking area there is no pane, so callers below must handle null.
                return null != dockArea ? dockArea.DockAreaPane : null;
            }
        }
        #endregion // Pane
        #endregion // Private/Internal Methods

        #region Base Class Overrides

        #region Panes
        /// <summary>
        /// Overridden. Returns the pane of the docking area
        /// </summary>
        protected override DockablePaneBase[] Panes
        {
            get
            {
                // Always a one-item array; when Pane is null the single entry is null.
                return new DockablePaneBase[] { this.Pane };
            }
        }
        #endregion //Panes 

        #region Role

        internal override StyleUtils.SplitterRole Role
        {
            get
            {
                // Left/right docked areas get a vertical bar, so the style role follows the bar's
                // orientation.
                return this.IsVerticalSplitterBar ?
                    StyleUtils.SplitterRole.DockAreaSplitterVert :
                    StyleUtils.SplitterRole.DockAreaSplitterHorz;
            }
        }
        #endregion // Role

        #region GetAdjustmentRange
        
		/// <summary>
		/// Determines the adjustable range of the splitter bar.
		/// </summary>
		public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			// The base fills in default limits first; the code below only overrides or tightens
			// them, and returns early with those defaults if the element is disposed or has no
			// pane.
			base.GetAdjustmentRange( point, out range );

			if ( this.Disposed )
				return;

			DockAreaPane pane = this.Pane;
			if ( null == pane )
				return;

			Control control = this.Control;

			// Room in the docked area that growing this pane may take from the interior.
			Rectangle availInnerBounds = this.UltraDockManager.InnerDockedControlsBounds;
			Size minSize = pane.MinimumSizeResolved;
			Size maxSize = pane.MaximumSizeResolved;

			// A fill pane from the manager takes precedence; the host's Fill-docked controls are
			// searched only when there is none.
			DockAreaPane fillPaneToConsider = this.UltraDockManager.FillPane;

			Size fillPaneAdj = Size.Empty;
			bool maxSqueezableWidthValid = false;
			bool maxSqueezableHeightValid = false;
			Size fillMaxSize = Size.Empty;
			Size fillMinSize = Size.Empty;
			Size fillSize = Size.Empty;
			bool fillControlFound = false;

			if (null != fillPaneToConsider)
			{
				fillMaxSize = fillPaneToConsider.MaximumSizeResolved;
				fillMinSize = fillPaneToConsider.MinimumSizeResolved;
				fillSize = fillPaneToConsider.DisplaySize;
				fillControlFound = true;
			}
			else if (null != this.UltraDockManager.HostControl)
			{
				// There should only be one fill dock control.
				//
				foreach( Control c in this.UltraDockManager.HostControl.Controls )
				{
					// Hidden controls are skipped and only the first visible Fill control counts.
					if ( c.Visible &&
						c.Dock == DockStyle.Fill )
					{
						fillControlFound = true;
						fillMaxSize = c.MaximumSize;
						fillMinSize = c.MinimumSize;
						fillSize = c.Size;
						break;
					}
				}
			}

			if ( fillControlFound )
			{
				switch ( control.Dock )
				{
					case DockStyle.None:
						break;
					case DockStyle.Left:
					case DockStyle.Right:
						// Reserve the fill's minimum so growing this pane cannot squash it; e.g.
						// inner width 800 with a fill minimum of 200 leaves 600 to grow into.
						if ( 0 < fillMinSize.Width )
							availInnerBounds.Width -= fillMinSize.Width;
						break;
					case DockStyle.Top:
					case DockStyle.Bottom:
						if ( 0 < fillMinSize.Height )
							availInnerBounds.Height -= fillMinSize.Height;
						break;
				}

				if ( 0 < fillMaxSize.Width )
				{
					// How much the fill can still grow when this pane shrinks; e.g. fill maximum
					// 500 and current width 420 give 80, and a fill already at or past its maximum
					// gives 0. A maximum of 0 sets no limit and leaves the flag false.
					fillPaneAdj.Width = Math.Max( 0, fillMaxSize.Width - fillSize.Width );
					maxSqueezableWidthValid = true;
				}

				if ( 0 < fillMaxSize.Height )
				{
					fillPaneAdj.Height = Math.Max( 0, fillMaxSize.Height - fillSize.Height );
					maxSqueezableHeightValid = true;
				}
			}

			// Leftward and upward limits are negative deltas, rightward and downward limits
			// positive.
			if ( this.IsVerticalSplitterBar )
			{
				range.leftRightAdjustmentBar.Width = this.RectInsideBorders.Width;

				if ( DockStyle.Right == control.Dock )
				{
					// A right-docked pane grows when the bar moves left, so the leftward limit is
					// the whole available width.
					range.maxDeltaLeft = -availInnerBounds.Width;
					
					// Take into account the max width of the pane.
					// 
					if ( 0 < maxSize.Width )
					{
						// E.g. maximum 300 and width 250 give -50, allowing 50 pixels of growth; a
						// pane already at or over its maximum gives a distance of 0 or more,
						// blocking leftward moves.
						int distance = -( maxSize.Width - pane.Size.Width );
						if ( 0 <= distance )
							range.maxDeltaLeft = 0;
						else if ( distance > range.maxDeltaLeft )
							range.maxDeltaLeft = distance;
					}

					if ( 0 < minSize.Width )
					{
						// Moving right shrinks this pane; e.g. width 250 and minimum 100 allow 150
						// pixels.
						int distance = pane.Size.Width - minSize.Width;
						if ( 0 >= distance )
							range.maxDeltaRight = 0;
						else if ( distance < range.maxDeltaRight )
							range.maxDeltaRight = distance;
					}

					// The space freed by shrinking goes to the fill, so it cannot exceed what the
					// fill can still absorb.
					if ( maxSqueezableWidthValid )
						range.maxDeltaRight = Math.Min( fillPaneAdj.Width, range.maxDeltaRight );
				}
				else if ( DockStyle.Left == control.Dock )
				{
					// Mirror of the right-docked case: moving right grows the pane, moving left
					// shrinks it.
					range.maxDeltaRight = availInnerBounds.Width;

					// Take into account the max width of the pane.
					// 
					if ( 0 < maxSize.Width )
					{
						int distance = maxSize.Width - pane.Size.Width;
						if ( 0 >= distance )
							range.maxDeltaRight = 0;
						else if ( distance < range.maxDeltaRight )
							range.maxDeltaRight = distance;
					}

					if ( 0 < minSize.Width )
					{
						int distance = -( pane.Size.Width - minSize.Width );
						if ( 0 <= distance )
							range.maxDeltaLeft = 0;
						else if ( distance > range.maxDeltaLeft )
							range.maxDeltaLeft = distance;
					}

					// Math.Max against a negative value caps how far left the bar may shrink the
					// pane.
					if ( maxSqueezableWidthValid )
						range.maxDeltaLeft = Math.Max( -fillPaneAdj.Width, range.maxDeltaLeft );
				}
			}
			else
			{
				range.upDownAdjustmentBar.Height = this.RectInsideBorders.Height;

				if ( DockStyle.Bottom == control.Dock )
				{
					// A bottom-docked pane grows when the bar moves up, matching the right-docked
					// logic vertically.
					range.maxDeltaUp = -availInnerBounds.Height;

					// Take into account the max height of the pane.
					// 
					if ( 0 < maxSize.Height )
					{
						int distance = -( maxSize.Height - pane.Size.Height );
						if ( 0 <= distance )
							range.maxDeltaUp = 0;
						else if ( distance > range.maxDeltaUp )
							range.maxDeltaUp = distance;
					}

					if ( 0 < minSize.Height )
					{
						int distance = pane.Size.Height - minSize.Height;
						if ( 0 >= distance )
							range.maxDeltaDown = 0;
						else if ( distance < range.maxDeltaDown )
							range.maxDeltaDown = distance;
					}

					if ( maxSqueezableHeightValid )
						range.maxDeltaDown = Math.Min( fillPaneAdj.Height, range.maxDeltaDown );
				}
				else if ( DockStyle.Top == control.Dock )
				{
					// A top-docked pane grows downward, matching the left-docked logic vertically.
					range.maxDeltaDown = availInnerBounds.Height;

					// Take into account the max height of the pane.
					// 
					if ( 0 < maxSize.Height )
					{
						int distance = maxSize.Height - pane.Size.Height;
						if ( 0 >= distance )
							range.maxDeltaDown = 0;
						else if ( distance < range.maxDeltaDown )
							range.maxDeltaDown = distance;
					}

					if ( 0 < minSize.Height )
					{
						int distance = -( pane.Size.Height - minSize.Height );
						if ( 0 <= distance )
							range.maxDeltaUp = 0;
						else if ( distance > range.maxDeltaUp )
							range.maxDeltaUp = distance;
					}

					if ( maxSqueezableHeightValid )
						range.maxDeltaUp = Math.Max( -fillPaneAdj.Height, range.maxDeltaUp );
				}
			}
		}

		#endregion // GetAdjustmentRange

		#region ApplyAdjustment
		/// <summary>
		/// Applies the change to the panes
		/// </summary>
		/// <param name="delta">Delta</param>
		public override void ApplyAdjustment( Point delta )
		{
			DockablePaneBase pane = this.Pane;
			Control control = this.Control;

			if (null == control)
				return;

			if ( null == pane || null == pane.Manager )
				return;

			// Suspending the parent lets the size change and the docking relayout happen together
			// at ResumeLayout(true).
			Control parent = Utilities.GetParent( this.Control );
			if ( null != parent )
				parent.SuspendLayout( );

			if ( this.IsVerticalSplitterBar )
			{
				if ( DockStyle.Right == control.Dock )
				{
					// Dragging left gives a negative X and widens a right-docked area; e.g. delta
					// -40 on width 200 gives 240.
					control.Width -= delta.X;
				}
				else if ( DockStyle.Left == control.Dock )
				{
					control.Width += delta.X;
				}
			}
			else
			{
				if ( DockStyle.Bottom == control.Dock )
				{
					// The else branch covers Top as well as any other dock value, adding delta.Y
					// to the height.
					control.Height -= delta.Y;
				}
				else
				{
					control.Height += delta.Y;
				}
			}

			if ( null != parent )
				parent.ResumeLayout( true );

			// This is necessary so the control element gets invalidated and hence repainted.
			//
			this.UltraDockManager.VerifyPaneControlElements( control );

			// The base runs last, after the control has been resized and its elements verified.
			base.ApplyAdjustment( delta );
		}
		#endregion // ApplyAdjustment

		#region OnDoubleClick
		/// <summary>
		/// Called when double-clicked
		/// </summary>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			// Fire the DoubleClickSplitterBar event.
			// 
			DockAreaPane pane = this.Pane;
			if ( null != pane && null != pane.Manager )
			{
				// The event arguments carry only this docking area's pane.
				PanesEventArgs args = new PanesEventArgs( new DockablePaneBase[] { pane } );
				pane.Manager.FireEvent( DockManagerEventIds.DoubleClickSplitterBar, args );
			}

			base.OnDoubleClick( adjustableArea );
		}
		#endregion // OnDoubleClick

		#endregion // Base Class Overrides
	}
}
