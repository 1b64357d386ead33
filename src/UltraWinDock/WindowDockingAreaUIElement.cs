/*
 * Acts as the root UI element of a WindowDockingArea and lays out its children from the control's
 * DockAreaPane. PositionChildElements takes the area inside the borders, cuts a splitter bar strip
 * off the edge that faces the form interior when the manager requires one, and gives the rest to a
 * pane element, reusing elements of the matching type from the previous pass. When there is no
 * room for the pane element, the pane's controls are hidden. VerifyChildElements additionally
 * re-verifies the elements of child dock controls whose elements changed. RightToLeft is taken
 * from the manager's resolved host layout rather than from the control.
 */
namespace Infragistics.Win.UltraWinDock
{
    using System.Security.Permissions;
    using System.Windows.Forms;
    using Infragistics.Win;
    using System.Drawing;
    using Infragistics.Win.Layout;
    using Infragistics.Win.Design;

    /// <summary>
    /// UIElement for a WindowDockingArea
    /// </summary>
    public class WindowDockingAreaUIElement : ControlUIElementBase
    {
        #region Constructor
        /// <summary>
        /// Initializes a new <see cref="WindowDockingAreaUIElement"/>
        /// </summary>
        /// <param name="control">Control owning this element</param>
        /// <param name="dockManager">Assocaited dock manager</param>
        public WindowDockingAreaUIElement( WindowDockingArea control, UltraDockManager dockManager )
            : base( control, dockManager )
        {
        }
        #endregion // Constructor

        #region Base Class Overrides

        #region VerifyChildElements

        /// <summary>
        /// Verifies the child elements.
        /// </summary>
        /// <param name="controlElement"></param>
        /// <param name="recursive"></param>
        protected override void VerifyChildElements( ControlUIElementBase controlElement, bool recursive )
        {
            // Saving and restoring the flag, rather than clearing it, keeps nested verification
            // correct.
            bool prevBeingVerified = this.isBeingVerified;

            this.isBeingVerified = true;

            base.VerifyChildElements( controlElement, recursive );

            // Children are checked only after this element's own children are verified.
            this.EnsureChildrenControlElementsVerified( );

            this.isBeingVerified = prevBeingVerified;
        }

        #endregion // VerifyChildElements

        #endregion // Base Class Overrides

        #region Properties

        #region DockAreaPane

        /// <summary>
        /// A <see cref="DockAreaPane"/> which is owned by this element's control.
        /// </summary>
        public DockAreaPane DockAreaPane
        {
            // Casts the control; the constructor accepts only a WindowDockingArea, so the cast
            // matches.
            get { return ((WindowDockingArea)this.Control).DockAreaPane; }
        }

        #endregion // DockAreaPane

        #region IsBeingVerified

        private bool isBeingVerified = false;

        internal bool IsBeingVerified
        {
            get { return this.isBeingVerified; }
        }

        #endregion // IsBeingVerified

        #endregion // Properties

        #region Methods

        #region EnsureChildrenControlElementsVerified

        private void EnsureChildrenControlElementsVerified()
        {
            Control control = this.Control;

            DockControlBase dockControl = control as DockControlBase;

            // Nothing is done while this control still has a verification pending.
            if ( null != dockControl && dockControl.IsVerifyChildElementsPending )
                return;

            foreach ( Control childControl in control.Controls )
            {
                DockControlBase childDockControl = childControl as DockControlBase;
                if ( null == childDockControl )
                    continue;

                if ( childDockControl.HasControlUIElement )
                {
                    // Only child elements flagged as changed are resized to their client rectangle
                    // and verified recursively.
                    if ( childDockControl.ControlElement.ElementsChanged )
                    {
                        childDockControl.ControlElement.Rect = childDockControl.ClientRectangle;
                        childDockControl.ControlElement.VerifyChildElements( true );
                    }
                }
            }
        }

        #endregion // EnsureChildrenControlElementsVerified

        #region Initialize

        internal void Initialize(DockAreaPane context) 
        {
            // The pane becomes the element's primary context; WindowDockingArea calls this when
            // its pane is assigned and when the element is first created.
            PrimaryContext = context;
        }

		#endregion Initialize

        #region PositionChildElements

        /// <summary>
		/// Positions and sizes this element's child elements.
		/// </summary>
		protected override void PositionChildElements() 
		{
			// Keep track of the old elements that were previously positioned to help
			// eliminate unnecessary recreation/initialization of elements.
			// 
			UIElementsCollection oldElements = this.ChildElements;


			// Dropping the collection makes this pass start with no children; earlier elements
			// survive only in oldElements for reuse.
			this.childElementsCollection = null;

			DockAreaPane pane = this.DockAreaPane;

			if ( null == pane)
				return;
            
            // We need to make sure we don't try to hide the pane at a time
            // when the control is too small.
            //
            if (this.Rect == Rectangle.Empty && this.Control.Size != Size.Empty)
                return;

			if ( null != pane && null != pane.Manager )
			{
                // Use the control element borders so they can be styled.
                //
                Rectangle workRect = this.RectInsideBorders;

				// The splitter goes first because it takes its strip from workRect by reference,
				// leaving the pane the remainder.
				if (pane.Manager.IsSplitterBarRequired(pane))
				{
					PositionSplitterBar( ref workRect, pane, oldElements );
				}

				// Now turn the rest into a Windows Pane.
				// 
				if ( ! this.PositionPaneElement( workRect, pane, oldElements ) ) 
					pane.HideControls();
			}
		}

		/// <summary>
		/// Determine the UIInfo for the BaseWindow the
		/// next time we get positioned.
		/// </summary>
		private bool PositionPaneElement(Rectangle workRect, DockAreaPane pane, UIElementsCollection oldElements) 
		{
			// Don't consider empty rect.
			//
			if ( workRect.Width <= 0 || workRect.Height <= 0 || null == pane )

				return false;

            PaneUIElement paneElement = UIElement.ExtractExistingElement( oldElements, typeof(PaneUIElement), true ) as PaneUIElement;

			if ( null == paneElement )
			{
				paneElement = new PaneUIElement( this);
			}

			paneElement.Initialize( pane );
			paneElement.Rect = workRect;

			// Added only when workRect has positive width and height; a false return makes the
			// caller hide the pane's controls.
			this.ChildElements.Add( paneElement );

			return true;
		}

		private void PositionSplitterBar( ref Rectangle workRect, DockAreaPane pane, UIElementsCollection oldElements )
		{
			int splitterSize = pane.Manager.SplitterBarWidthResolved;
			// A zero splitter width adds no bar and leaves workRect unchanged.
			if ( 0 == splitterSize )
				return;


			bool isVertSplitterBar = 
				( DockedLocation.DockedLeft == pane.DockedLocation || DockedLocation.DockedRight == pane.DockedLocation ) ? 
				true : false;

			WindowDockingAreaSplitterUIElement splitterUIElement = 
				UIElement.ExtractExistingElement( oldElements, typeof( WindowDockingAreaSplitterUIElement ), true ) as WindowDockingAreaSplitterUIElement;

			// Orientation is fixed at construction, so a reused bar with the wrong orientation is
			// replaced.
			if ( null == splitterUIElement || splitterUIElement.IsVerticalSplitterBar != isVertSplitterBar )
			{
				splitterUIElement = new WindowDockingAreaSplitterUIElement( this, isVertSplitterBar );
			}

            Size barSize = new Size( splitterSize, splitterSize );
            Point barLocation;

			switch( pane.DockedLocation ) 
			{
				case DockedLocation.DockedLeft:
					// Left-docked: the bar sits on the right edge; e.g. X 0, width 200 and
					// splitter 4 put the bar at x 196 and leave the pane 196 wide.
					barLocation = new Point( workRect.Right - splitterSize, workRect.Y );
					barSize.Height = workRect.Height;
					workRect.Width -= splitterSize;
					break;
				case DockedLocation.DockedRight:
					// Right-docked: the bar takes the left edge and the pane area shifts right by
					// the splitter width.
					barLocation = workRect.Location;
					barSize.Height = workRect.Height;
					workRect.Width -= splitterSize;
					workRect.X += splitterSize;
					break;
				case DockedLocation.DockedTop:
					barLocation = new Point( workRect.X, workRect.Bottom - splitterSize );
					barSize.Width = workRect.Width;
					workRect.Height -= splitterSize;
					break;
				case DockedLocation.DockedBottom:
				// Any other location, including floating, is laid out like bottom-docked, with the
				// bar along the top edge.
				default:
					barLocation = workRect.Location;
					barSize.Width = workRect.Width;
					workRect.Height -= splitterSize;
					workRect.Y += splitterSize;
					break;
			}
			
			splitterUIElement.Rect = new Rectangle( barLocation, barSize );
			this.ChildElements.Add( splitterUIElement );
		}


        #endregion // PositionChildElements

        #region RightToLeft
        /// <summary>
        /// Indicates the direction of text display for the element and its descendants.
        /// </summary>
        public override RightToLeft RightToLeft 
        { 
            get 
            {
                DockAreaPane dockAreaPane = this.DockAreaPane;

                // Should not happen
                //
                if ( null == dockAreaPane )
                    return Control.RightToLeft;

                UltraDockManager manager = dockAreaPane.Manager;

                if ( null == manager )
                    return Control.RightToLeft;

                // Right-to-left follows only the manager's resolved host layout once a pane and
                // manager exist.
                if ( !manager.IsHostRightToLeftLayoutResolved )
                    return RightToLeft.No;

                return RightToLeft.Yes;
            }
        }
        #endregion // RightToLeft
        #endregion // Methods
	}
}
