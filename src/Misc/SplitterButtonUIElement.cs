namespace Infragistics.Win.Misc
{
	#region SplitterButtonUIElement

	/// <summary>
	/// UIElement for a splitter button.
	/// </summary>
	public class SplitterButtonUIElement : ButtonUIElementBase
	{
		private ISplitterOwner splitterOwner;

		// Default button images, loaded once per runtime type and resource name.
		private static readonly System.Collections.Hashtable defaultButtonImages = new System.Collections.Hashtable( );

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent UIElement.</param>
		/// <param name="splitterOwner">Owner of the button.</param>
		public SplitterButtonUIElement( UIElement parent, ISplitterOwner splitterOwner )
			:
			base( parent )
		{
			// Every member reads splitterOwner, so it must be non-null before any drawing, click
			// or style query.
			this.Initialize( splitterOwner );
		}

		// Returns the embedded default image for the splitter button,
		// chosen by the dock side and the collapsed state.
		private System.Drawing.Image GetDefaultButtonImage()
		{
			string strFormat = "Splitter.Button_Images.Default_UltraSplitterButtonDocked{0}_{1}.png";
			// The dock and collapsed state are read on each call, so the default picture follows
			// the owner's current state at every paint.
			string strDock = this.splitterOwner.SplitterDock.ToString( );
			string strNormal = this.splitterOwner.Collapsed == false ? "Normal" : "Collapsed";
			// For example, a dock named Top while collapsed gives
			// "Splitter.Button_Images.Default_UltraSplitterButtonDockedTop_Collapsed.png", so
			// every dock and state pair needs its own embedded file.
			string strIcon = string.Format( strFormat, strDock, strNormal );
			System.Type thisType = this.GetType( );
			// The name is resolved relative to the namespace of the runtime type, so the files
			// must be embedded under that namespace.
			string cacheKey = thisType.AssemblyQualifiedName + "|" + strIcon;
			lock ( defaultButtonImages )
			{
				System.Drawing.Image cached = (System.Drawing.Image)defaultButtonImages[ cacheKey ];
				if ( cached == null )
				{
					System.IO.Stream stream = thisType.Module.Assembly.GetManifestResourceStream( thisType, strIcon );
					cached = System.Drawing.Image.FromStream( stream );
					defaultButtonImages[ cacheKey ] = cached;
				}
				return cached;
			}
		}
		
		#region Initialize

		/// <summary>
		/// Used to initialize this object.
		/// </summary>
		/// <param name="splitterOwner">Owner of the button.</param>
		public void Initialize( ISplitterOwner splitterOwner )
		{
			this.splitterOwner = splitterOwner;
		}

		#endregion // Initialize

		#region ButtonStyle

		/// <summary>
		/// ButtonStyle
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get { return this.splitterOwner.SplitterButtonStyle; }
		}

		#endregion // ButtonStyle

		#region IsButtonStyleMouseActive

		/// <summary>
		/// IsButtonStyleMouseActive
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get { return true; }
		}

		#endregion // IsButtonStyleMouseActive

		#region OnClick

		/// <summary>
		/// Called when the button is clicked.
		/// </summary>
		protected internal override void OnClick( )
		{
			// Perform the default button action.
			base.OnClick( );

			// Toggle the splitter state.
			this.splitterOwner.Toggle( );
		}

		#endregion // OnClick

		#region DrawImage

		/// <summary>
		/// DrawImage
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams</param>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			// Get image.
			System.Drawing.Image img = drawParams.AppearanceData.GetImage( null );
			
			// An image from the resolved appearance always takes precedence, and the built-in
			// arrow is used only when none is set.
			if ( img == null )
				img = this.GetDefaultButtonImage();
			
			AnimatedImageManager.AnimateImage( img, this );

			drawParams.DrawImage( img, this.RectInsideBorders, false, null );

			base.DrawImage( ref drawParams );
		}

		#endregion // DrawImage

		#region ResolveStyleAndControlAppearance

		/// <summary>
		/// ResolveStyleAndControlAppearance
		/// </summary>
		/// <param name="appearanceData">AppearanceData</param>
		/// <param name="requestedProps">AppearancePropFlags</param>
		protected internal override void ResolveStyleAndControlAppearance( 
			ref AppearanceData appearanceData, 
			ref AppearancePropFlags requestedProps )
		{
			// The owner gets the current button state, so its pressed or hot looks are decided
			// there.
			this.splitterOwner.ResolveButtonAppearance(ref appearanceData, ref requestedProps, this.ButtonState);
		}
		#endregion ResolveStyleAndControlAppearance

        #region UIRole

        /// <summary>
        /// Gets the element's <see cref="Infragistics.Win.AppStyling.UIRole"/>.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                return this.splitterOwner.SplitterButtonElementUIRole;
            }
        }
        #endregion //UIRole
	}

	#endregion // SplitterButtonUIElement
}
