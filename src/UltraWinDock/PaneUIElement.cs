/*
 * Lays out one dockable pane as a caption or sliding-group header plus the control area holding
 * the pane's controls. The three child elements are created on first use and reused, while the
 * child list is cleared and rebuilt on every layout pass. A shown header is cut from one edge of
 * the inner rectangle: a sliding group goes top, or left when its button is vertical, and a normal
 * caption uses the pane's caption location. The rest of the rectangle goes to the control area.
 * Also holds a small static Resources class that forwards lookups to the shared resource strings.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using Infragistics.Win;



namespace Infragistics.Win.UltraWinDock
{
    #region PaneUIElement

	/// <summary>
	/// Provides access to the settings that control the appearance and related behavior of the UltraDockManager control's panes.
	/// </summary>
	public class PaneUIElement : UIElement
	{
		/// <summary>
		/// Lazily created children; the sliding group and caption fields are internal, the control
		/// area field is private.
		/// </summary>
		internal PaneSlidingGroupUIElement			slidingGroupElement;
		internal PaneCaptionUIElement				captionElement;
		private  PaneControlAreaUIElement		controlAreaElement;
        private  DockablePaneBase               pane;

		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public PaneUIElement( UIElement parent )
			: base( parent )
		{
		}
		

		/// <summary>
		/// Each accessor creates its element once with this pane element as parent and returns the
		/// same instance afterwards.
		/// </summary>
		private PaneSlidingGroupUIElement SlidingGroupElement
		{
			get
			{
                if ( this.slidingGroupElement == null )
                    this.slidingGroupElement = new PaneSlidingGroupUIElement( this );		

                return this.slidingGroupElement;
			}
		}

		private PaneCaptionUIElement CaptionElement
		{
			get
			{
				if ( this.captionElement == null )
					this.captionElement = new PaneCaptionUIElement( this );

                return this.captionElement;
			}
		}		
        
		private PaneControlAreaUIElement ControlAreaElement 
		{ 
			get
			{
				if ( this.controlAreaElement == null )
					this.controlAreaElement = new PaneControlAreaUIElement( this );

                return this.controlAreaElement;
			}
		}

        #region Pane Class Property

		/// <summary>
		/// Returns the <see cref="DockablePaneBase"/>.
		/// </summary>
		public DockablePaneBase Pane
		{
			get { return this.pane; }
		}
							  
        #endregion PaneClassProperty

        #region UIRole

        /// <summary>
        /// Applicable UI element role based on the state of the element.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                DockablePaneBase pane = this.Pane;
                return null != pane ? pane.UIRole : null;
            }
        }

        #endregion // UIRole

        #region Internal Methods

        /// <summary>
        /// Must be called before layout; until then Pane is null and PositionChildElements adds no
        /// children.
        /// </summary>
        internal void Initialize( DockablePaneBase pane )
        {
            this.pane = pane;
            // Making the pane the primary context lets child elements find it through GetContext.
            this.PrimaryContext = pane;
        }
        
        #endregion // Internal Methods
		
		#region Base Class Overrides

			#region PositionChildElements


		/// <summary>
		/// Derived Overrides
		/// </summary>
		protected override void PositionChildElements( )
		{
			// The list is emptied first, so an early return below leaves the pane element with no
			// children.
			this.ChildElements.Clear( );

			DockablePaneBase pane = this.Pane;

			if ( null == pane || null == pane.Manager )
				return;

			Rectangle workRect = this.DrawingRectInsideBorders;
			// A zero or negative inner size hides the pane's controls and lays out nothing.
			if ( workRect.Width <= 0 || workRect.Height <= 0 )
			{
				// Hide the controls when the size of the pane falls below 
				// the minimum size of the pane.
				//
                pane.HideControls( );

                return;
            }

            // The pane is told its usable size before its header and control area are placed.
            pane.DisplaySize = workRect.Size;

            this.PositionPaneElements( workRect, pane, null );
        }

        private void PositionPaneElements(
			Rectangle workRect, 
            DockablePaneBase pane,
            UIElementsCollection oldElements )
        {
			// Only an explicit True shows the header; otherwise the control area gets the whole
			// rectangle.
			bool showCaption =  DefaultableBoolean.True == pane.SettingsResolved.ShowCaption;

			if ( showCaption )
			{
                GroupSettingsResolved groupSettings = pane.ParentGroupSettingsResolved;
				bool isSlidingGroup    = ChildPaneStyle.SlidingGroup == pane.PaneStyle;

                bool isVertical;

                Location captionLocation;

                // A sliding group ignores the pane's caption location: top when its button is
                // horizontal, left when vertical.
                if (isSlidingGroup )
                { 
                    isVertical = pane.HasVerticalSlidingGroupButton;

                    if ( !isVertical )
                        captionLocation = Location.Top;
                    else
                        captionLocation = Location.Left;
                }
                else
                {
                    captionLocation = pane.CaptionLocation;

                    isVertical = pane.HasVerticalCaption;
                }

				SizeF captionSize;
				// Header thickness comes from the pane metrics, one size for sliding groups and
				// another for captions.
				if ( isSlidingGroup )
					captionSize = pane.Metrics.SlidingGroupSize;
				else
				    captionSize = pane.Metrics.CaptionSize;

					// A fresh appearance resolved for all render properties supplies the header
					// image and its color map.
					AppearanceData captionPartAppearance = new AppearanceData( );
					AppearancePropFlags requestedPropFlags = AppearancePropFlags.AllRender;
					if ( isSlidingGroup )
						pane.SettingsResolved.ResolveSlidingGroupAppearance( ref captionPartAppearance, ref requestedPropFlags, false );
					else
						pane.SettingsResolved.ResolveCaptionAppearance( ref captionPartAppearance, ref requestedPropFlags );

                // The image comes from the resolved appearance using the manager's image list.
                Image image = captionPartAppearance.GetImage( pane.Manager.ImageList );

                if ( pane.PaneStyle == ChildPaneStyle.SlidingGroup ) 
                {
                    this.SlidingGroupElement.Image = image;
                    this.SlidingGroupElement.ImageAndTextElement.ImageElement.ColorMaps = pane.Manager.GetImageColorMapTable( captionPartAppearance.Image );
                }
                else 
                {
                    this.CaptionElement.ImageAndTextElement.Image = image;
                    this.CaptionElement.ImageAndTextElement.ImageElement.ColorMaps = pane.Manager.GetImageColorMapTable( captionPartAppearance.Image );
                }

                Point captionLocationPt;
                // Each case takes the header's thickness off one edge of workRect and stretches
                // the header along that edge, e.g. a 20 high Top caption in (0,0,200,150) sits at
                // (0,0) as 200x20, leaving (0,20,200,130).
                switch (captionLocation)
                {
                    // Top and any other location place the header at the top; the float height is
                    // truncated, so 20.7 removes 20 pixels.
                    default:
                        captionLocationPt = workRect.Location;
                        captionSize.Width = workRect.Width;
                        workRect.Height   = workRect.Height - (int)captionSize.Height;
                        workRect.Y        = (int)( workRect.Y + captionSize.Height );
                        break;
                    // The header sits on the bottom edge; only the height shrinks, the origin
                    // stays.
                    case Location.Bottom:
                        captionLocationPt = new Point(workRect.X, workRect.Bottom - (int)captionSize.Height);
                        captionSize.Width = workRect.Width;
                        workRect.Height   = workRect.Height - (int)captionSize.Height;
                        break;
                    // A 22 wide Left header in (0,0,200,150) becomes 22x150 at (0,0), leaving
                    // (22,0,178,150).
                    case Location.Left:
                        captionLocationPt=workRect.Location;
                        captionSize.Height = workRect.Height;
                        workRect.Width     = workRect.Width - (int)captionSize.Width;
                        workRect.X         = (int)( workRect.X + captionSize.Width );
                        break;
                    // The header sits on the right edge; only the width shrinks.
                    case Location.Right:
                        captionLocationPt  = new Point(workRect.Right - (int)captionSize.Width,workRect.Y);
                        captionSize.Height = workRect.Height;
                        workRect.Width     = workRect.Width - (int)captionSize.Width;
                        break;
                }

                if ( isSlidingGroup )
				{
					// A vertical header also rotates its text.
					SlidingGroupElement.Vertical     = isVertical;
					SlidingGroupElement.RotateText   = isVertical;
                    
                    SlidingGroupElement.ImageAndTextElement.TranslateAlignments = true; 
                    SlidingGroupElement.UseTextPlacement = false;

                    // The image size and scaling follow the manager's caption image settings.
                    this.SlidingGroupElement.ScaledImageSize = pane.Manager.ImageSizeCaptionResolved;
                    this.SlidingGroupElement.ScaleImage = pane.Manager.ScaleImages;

                    // The size computed in the switch becomes the header bounds.
                    SlidingGroupElement.Rect = new Rectangle( captionLocationPt, captionSize.ToSize( ));
                    ChildElements.Add( SlidingGroupElement );
				}
				else 
                {

					// The caption path sets orientation and text rotation on its inner
					// image-and-text element, not on the caption itself.
					CaptionElement.ImageAndTextElement.Vertical      = isVertical;
					CaptionElement.ImageAndTextElement.RotateText    = isVertical;
                    
                    CaptionElement.ImageAndTextElement.TranslateAlignments = true;
					CaptionElement.ImageAndTextElement.UseTextPlacement    = false;

                    CaptionElement.Rect = new Rectangle( captionLocationPt, captionSize.ToSize( ) );	
				
                    ChildElements.Add( CaptionElement );
				}
            }

            {
				// Add the element containing the controls.
				//
				this.ControlAreaElement.Rect        = workRect;
				// Always added last, with whatever rectangle remains after the header was cut off.
				this.ChildElements.Add(this.ControlAreaElement);
            }
        }


			#endregion PositionChildElements
			
        #endregion Base Class Overrides
	}

	#endregion PaneUIElement
    
    #region Resources Class

    /// <summary>
    /// Localized resources.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Private constructor; only the static members are used.
        /// </summary>
        private Resources()
        {
        }

        #region Public Properties

        /// <summary>
        /// Gets the current resource customizer.
        /// </summary>
        public static Infragistics.Shared.ResourceCustomizer Customizer
        {
            // Forwards to the shared resource repository's customizer.
            get { return ResourceRepository.Customizer; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Gets the localized resource string with the specified name.
        /// </summary>
        /// <param name="name">Resource name</param>
        /// <param name="args">(Optional) Format arguments if the resource is a format string.</param>
        /// <returns>Localized resource string</returns>
        public static string GetString(string name, params object[] args)
        {
            // Formatting with args happens in the shared SR lookup; this only forwards.
            return Infragistics.Shared.SR.GetString(name, args);
        }

        /// <summary>
        /// Gets the localized resource string with the specified name.
        /// </summary>
        /// <param name="name">Resource name</param>
        /// <returns>Localized resource string.</returns>
        public static string GetString(string name)
        {
            return Infragistics.Shared.SR.GetString(name);
        }

        /// <summary>
        /// Gets the localized resource object with the specified name.
        /// </summary>
        /// <param name="name">Resource name</param>
        /// <returns>Localized resource object.</returns>
        public static object GetObject(string name)
        {
            return Infragistics.Shared.SR.GetObject(name);
        }

        #endregion Public Methods
    }
    #endregion Resources Class

}
