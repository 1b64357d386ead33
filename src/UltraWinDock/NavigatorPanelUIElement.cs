/*
 * Lays out the content of a navigator header or footer panel. Appearance comes from the owning
 * NavigatorPanel. Each layout pass discards the old children and builds new ones from the form's
 * selected item description: the footer gets one Body2 text line, and the header gets an optional
 * right-aligned image, a one-line header text and the body text beneath it. When no description is
 * selected, the element has no children.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	internal class NavigatorPanelUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Inset applied to every side of the area inside the borders before text is placed; for
		/// example, a 300 x 40 inner area yields a 288 x 28 text area.
		/// </summary>
		private const int OUTER_LABEL_PADDING = 6;
		private const int INNER_HEADER_PADDING = 2;

		public NavigatorPanelUIElement( NavigatorPanel navPanel, IUltraControl ultraControl ) : base( navPanel, ultraControl ) 
		{
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The panel's resolution runs before the base, so navigator settings and defaults are
			// applied ahead of anything the base class adds.
			this.NavigatorPanel.ResolveAppearance( ref appearance, ref requestedProps );
			base.InitAppearance (ref appearance, ref requestedProps);
		}

		protected override void PositionChildElements()
		{
			StyleUtils.Role role = this.NavigatorPanel.Role;

			// Other roles, including the dialog role, get no children.
			switch ( role )
			{
				case StyleUtils.Role.NavigatorDialogFooter :
					this.PositionChildElementsFooter();
					break;

				case StyleUtils.Role.NavigatorDialogHeader :
					this.PositionChildElementsHeader();
					break;

				default:
					System.Diagnostics.Debug.Assert( false, "Unhandled Name" );
					return;
			}
		}

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return this.NavigatorPanel.UIRole; }
		}

		private void PositionChildElementsFooter()
		{
			this.ChildElements.Clear();

			NavigatorItemDescriptionInfo itemDescriptionInfo = this.NavigatorPanel.NavigatorForm.SelectedItemDescriptionInfo;
			if ( null == itemDescriptionInfo )
				return;

			Rectangle clientRect = Rectangle.Inflate( this.RectInsideBorders, -OUTER_LABEL_PADDING, -OUTER_LABEL_PADDING );

			NavigatorDescriptionBoxImageAndTextUIElement element2 = new NavigatorDescriptionBoxImageAndTextUIElement( this, NavigatorDescriptionType.Body2, null, itemDescriptionInfo.BodyText2 );
			element2.WrapText = false;
			element2.Rect = clientRect;

			this.ChildElements.Add( element2 );

		}

		private void PositionChildElementsHeader()
		{
			this.ChildElements.Clear();

			NavigatorForm navForm = this.NavigatorPanel.NavigatorForm;

			NavigatorItemDescriptionInfo itemDescriptionInfo = navForm.SelectedItemDescriptionInfo;
			if ( null == itemDescriptionInfo )
				return;

			AppearanceData appearanceData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image;
			this.InitAppearance( ref appearanceData, ref flags );
			// Only the Image flag is requested, so in the newer style this picks up the embedded
			// header image default.
			if ( null != appearanceData.Image )
			{
				Image image = appearanceData.GetImage( this.NavigatorPanel.NavigatorForm.DockManager.ImageList );
				
				if ( null != image ) 
				{
					ImageUIElement element = new ImageUIElement( this, image );
					element.Scaled = true;
					Rectangle clientRect = this.Rect;
					// The image is scaled to the full element height (this.Rect, not the
					// inside-borders rect) and right-aligned. For example, a 40-pixel-high panel
					// with a 120 x 60 image gives a factor of about 0.667 and an 80-pixel-wide
					// image rect ending at the right edge.
					float imageScaleFactor = (float)clientRect.Height / (float)image.Height;

					Rectangle imageRect = Rectangle.FromLTRB( clientRect.Right - (int)( image.Width * imageScaleFactor ),
						clientRect.Top, clientRect.Right, clientRect.Bottom );

					element.Rect = imageRect;

					this.ChildElements.Add( element );
				}
			}

			Rectangle clientRect2 = Rectangle.Inflate( this.RectInsideBorders, -OUTER_LABEL_PADDING, -OUTER_LABEL_PADDING );
			
			NavigatorDescriptionBoxImageAndTextUIElement element0 = new NavigatorDescriptionBoxImageAndTextUIElement( this, 
				NavigatorDescriptionType.Header,
				navForm.ImageForHeaderText,
				itemDescriptionInfo.HeaderText );

			AppearanceData headerTextAppearance = new AppearanceData();
			AppearancePropFlags headerFlags = AppearancePropFlags.FontData;
		
			this.NavigatorPanel.NavigatorForm.ResolveItemDescriptionAppearance( ref headerTextAppearance, ref headerFlags, NavigatorDescriptionType.Header );	
									
			const int ExtraHeightForHeader = 4;

			// The header line height is the resolved header font's height plus 4 pixels. A font
			// created here is disposed right after measuring. When no header font is resolved, the
			// control's own font is used instead; this panel does not own it, so it is left alone.
			Font font = headerTextAppearance.CreateFont( this.Control.Font );
			bool needToDisposeFont = true;

			if ( null == font )
			{
				needToDisposeFont = false;
				font = this.Control.Font;
			}

			int headerTextHeight = font.Height + ExtraHeightForHeader;
			
			if ( needToDisposeFont )
				font.Dispose();
			
			element0.WrapText = false;
			element0.Rect = new Rectangle( clientRect2.Location, new Size( clientRect2.Width, headerTextHeight ) );

			this.ChildElements.Add( element0 );

			NavigatorDescriptionBoxImageAndTextUIElement element1 = new NavigatorDescriptionBoxImageAndTextUIElement( this, NavigatorDescriptionType.Body, null, itemDescriptionInfo.BodyText );

			// The body takes the height that remains below the header line. For example, a
			// 38-pixel text area with a 15-pixel font leaves 38 - 19 = 19 pixels.
			int bodyTextHeight = clientRect2.Height - headerTextHeight;
						
			element1.WrapText = false;
			element1.Rect = new Rectangle( new Point( element0.Rect.Left, element0.Rect.Bottom ),new Size( clientRect2.Width, bodyTextHeight ) );

			this.ChildElements.Add( element1 );
			
		}

		private NavigatorPanel NavigatorPanel
		{
			// Null if the element is hosted by a control other than a NavigatorPanel.
			get { return this.Control as NavigatorPanel; }
		}

		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get { return this.Control.RightToLeft; }
		}
	}
}
