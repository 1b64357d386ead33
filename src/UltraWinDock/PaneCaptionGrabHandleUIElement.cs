/*
 * Draws the dotted grab handle in a dockable pane's caption as a row or column of small two-tone
 * squares. The orientation is taken from the pane's caption location when the element is
 * initialized. Drawing, appearance, cursor and style role are all resolved from the pane's
 * resolved settings. The pane must be supplied through the constructor or Initialize before any of
 * these members run.
 */
using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A custom uielement that draws the grab handle at the left edge of the caption area.
	/// </summary>
	public class PaneCaptionGrabHandleUIElement : UIElement 
	{

		internal const int PreGrabHandleOffset = 3;
		internal const int DefaultGrabHandleExtent = 3;
		internal const int PostGrabHandleOffset = 3;
        
		private DockablePaneBase pane;
		/// <summary>
		/// True when the caption sits at the left or right edge. It is set only in Initialize, so a
		/// change to CaptionLocation needs another Initialize call to switch orientation and role.
		/// </summary>
		private bool isVertical;


        /// <summary>
		/// Initializes a new instance of the PaneCaptionGrabHandleUIElement class.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		/// <param name="pane">The associated pane.</param>
		public PaneCaptionGrabHandleUIElement( UIElement parent, DockablePaneBase pane ) : base( parent )
		{
			this.Initialize( pane );
		}

		/// <summary>
		/// Initializes the object.
		/// </summary>
		/// <param name="pane">The dockable pane.</param>
		public void Initialize( DockablePaneBase pane )
		{
			if ( pane == null )
				throw new ArgumentNullException();

			this.pane = pane;

			// Orientation is fixed here rather than read at draw time, so Initialize is the point
			// where an existing element is rebound to a pane.
			Location captionLocation = pane.CaptionLocation;
			this.isVertical = captionLocation == Location.Left || captionLocation == Location.Right;

		}
		
		/// <summary>
		/// Gets the cursor that should be displayed when the cursor is over a UIElement.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				// Only an explicit False falls back to the base cursor; a Default value still
				// shows the move cursor.
				if ( this.pane.SettingsResolved.AllowDragging == DefaultableBoolean.False )
					return base.Cursor;

				return System.Windows.Forms.Cursors.SizeAll;
			}
		}

		/// <summary>
		/// Gets the role associated with the caption UIElement.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Role objects are used to associate a style with a UIElement. Setting 
		/// a role directly will cause the specified style to always be applied
		/// in place of the logical role. For example, setting the header.Role
		/// to a subscriptText style will cause the Header to always display the
		/// contents using the subscriptText style - even if the header were reclassified
		/// as a Row via the SwitchBands method. In contrast, linking a style to a logical 
		/// role such as CaptionContainer will cause the style to be applied whenever an 
		/// object provides the CaptionContainer role - such as the pane caption container.
		/// </para>
		/// <seealso cref="UltraDockManager.StyleSetName"/>
		/// <seealso cref="UltraDockManager.UseAppStyling"/>
		/// <seealso cref="Infragistics.Win.AppStyling.StyleUtils.Role"/>
		/// </remarks>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			// The upright and sideways handles map to different roles, so they can be styled
			// separately.
			get { return StyleUtils.GetRole( this.pane, this.isVertical ? StyleUtils.Role.PaneCaptionGrabHandleArea : StyleUtils.Role.PaneCaptionGrabHandleAreaHorizontal ); }
		}

		/// <summary>
		/// Raises the DrawForeground event.
		/// </summary>
		/// <param name="drawParams">Parameters to use when drawing the foreground</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( this.pane != null )
			{
				// Every style except NoGlyph is drawn with the same dotted squares.
				if (this.pane.SettingsResolved.GrabHandleStyle != CaptionGrabHandleStyle.NoGlyph)
					this.DrawGrabHandleStyleOffice2003( drawParams );
            }
		}

		/// <summary>
		/// Called when the UIElement's appearance is initialized.  Sets the passed in structure's values to those of the UIElements appearance.
		/// </summary>
		/// <param name="appearance">The appearance struct.</param>
		/// <param name="requestedProps">Specifies which structure values to set.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.pane != null )
			{
				this.pane.SettingsResolved.ResolveCaptionGrabHandleAppearance( ref appearance, ref requestedProps );
			}
		}

		private void DrawGrabHandleStyleOffice2003( UIElementDrawParams drawParams )
		{
			Rectangle drawRect = drawParams.ElementDrawingRectInsideBorders;
			// A dark brush is created on each paint and disposed at the end, while the shared
			// system white brush is not disposed.
			Brush darkBrush	= Utilities.CreateSolidBrush(Office2003Colors.GrabHandleDarkSquare);
			Brush whiteBrush = Brushes.White;

			int offset = 0;

			int xPos = drawRect.X;
			int yPos = drawRect.Y;

			// In right-to-left layout the starting x moves to the right edge of the rectangle.
			if ( drawParams.RightToLeft && !this.isVertical )
				xPos = drawRect.Right - 1;


			if ( this.isVertical )
			{
				yPos += offset;
				// Dots step across the width in 4-pixel strides. For example, X=0 and Width=20
				// give Right-5=15, so squares are drawn at x=4, 8 and 12, and 16 stops the loop.
				// The do-while always draws at least one square, even in a tiny rectangle.
				xPos += 4;

				// No drawn centered, so leave a margin
				//
				do
				{	
                    // paint offset white square
					drawParams.Graphics.FillRectangle( whiteBrush , xPos + 1, yPos + 1, 2, 2 ); 
					
					// paing black square beneath it
					drawParams.Graphics.FillRectangle( darkBrush, xPos, yPos, 2, 2 );

                    xPos += 4;
				}
				while ( xPos <= drawRect.Right - 5 );
			}
			else
			{
				xPos += offset;
				yPos += 4;

				// No drawn centered, so leave a margin
				//
				do
				{	
					// The white square is painted one pixel down-right first, and the dark square
					// is painted over it, so only the white lower-right edge shows as a highlight.
					drawParams.Graphics.FillRectangle( whiteBrush , xPos + 1, yPos + 1, 2, 2 ); 
					drawParams.Graphics.FillRectangle( darkBrush, xPos, yPos, 2, 2 );

					yPos += 4;
				}
				while ( yPos <= drawRect.Bottom - 5 );
			}

			darkBrush.Dispose();
		}
	}
}
