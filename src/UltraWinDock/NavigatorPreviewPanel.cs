/*
 * Paints a live, scaled snapshot of the item selected in a NavigatorForm. A selection change only
 * invalidates the panel. Each paint then renders a fresh bitmap from the selected pane or form,
 * fits it into the area left after padding and shadow, right-aligns it and draws a drop shadow
 * under it. Disposing unhooks the form event and clears the reference, after which painting draws
 * nothing.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	internal class NavigatorPreviewPanel : System.Windows.Forms.Control
	{
		/// <summary>
		/// Space kept free on the right and bottom for the shadow around the preview.
		/// </summary>
		private const int ShadowDepth = 5;
		private const int PaddingBottom = 5;
		private const int PaddingRight = 7;
		private const int MinPreviewHeight = 200;
		internal const int MinPanelHeight = 210;
		internal const int PanelWidth = 213;

		private NavigatorForm navigatorForm;

		public NavigatorPreviewPanel( NavigatorForm navigatorForm )
		{
			this.navigatorForm = navigatorForm;

			this.navigatorForm.SelectedIndexChanged += navigatorForm_SelectedIndexChanged;

			this.DoubleBuffered = true;
            // The style must be set before Color.Transparent is assigned, which Windows Forms
            // otherwise rejects.
            this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			this.BackColor = System.Drawing.Color.Transparent;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && navigatorForm != null )
			{
				navigatorForm.SelectedIndexChanged -= navigatorForm_SelectedIndexChanged;
				this.navigatorForm = null;
			}

			base.Dispose( disposing );
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
   
			this.PaintSelectedItemPreview( e );
		}

		/// <summary>
		/// Returns a new bitmap owned by the caller, or null when the form has no handle. The whole
		/// window, frame included, is rendered first, and then only the client area is copied out
		/// from its offset. A zero client width or height falls back to the full window size.
		/// </summary>
		private static System.Drawing.Bitmap GetFormPreviewImage( System.Windows.Forms.Form form )
		{
			if ( !form.IsHandleCreated )
				return null;

			using ( System.Drawing.Bitmap fullWindow = new System.Drawing.Bitmap( form.Width, form.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb ) )
			{
				Utilities.DrawControlToBitmap( form, fullWindow, new System.Drawing.Rectangle( System.Drawing.Point.Empty, fullWindow.Size ) );

				System.Drawing.Size clientSize = form.ClientSize;
				if ( clientSize.Height == 0 || clientSize.Width == 0 )
					clientSize = form.Size;
				
				System.Drawing.Bitmap preview = new System.Drawing.Bitmap( clientSize.Width, clientSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb );
				using ( System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage( preview ) )
				{
					System.Drawing.Point clientAreaOffset = Utilities.GetClientAreaOffset(form );
					graphics.DrawImage( fullWindow, new System.Drawing.Rectangle( System.Drawing.Point.Empty, clientSize ), new System.Drawing.Rectangle( clientAreaOffset, clientSize ), System.Drawing.GraphicsUnit.Pixel );
				}

				return preview;
			}
		}

		/// <summary>
		/// Returns a bitmap owned by the caller, or null when the pane, its element, its host
		/// control or its control is not ready, or when the control has zero size.
		/// </summary>
		private static System.Drawing.Bitmap GetPanePreviewImage( DockableControlPane pane )
		{
			if ( !pane.IsInitialized )
				return null;

			PaneUIElement paneUIElement = pane.Element;
			if ( paneUIElement == null )
				return null;

			System.Windows.Forms.Control parentControl = paneUIElement.Control;
			if ( parentControl == null )
				return null;

			System.Windows.Forms.Control paneControl = pane.Control;
			if ( !paneControl.IsHandleCreated )
				return null;

			if ( paneControl.Width == 0 || paneControl.Height == 0 )
				return null;

			System.Drawing.Bitmap preview;

			// When the caption is hidden or drawn by a floating dock area, only the pane's control
			// is captured. Otherwise the pane element is drawn first, shifted so its top-left
			// lands at the bitmap origin. The control is then drawn over it at its offset inside
			// the element, found by comparing screen points: an element at screen (110,220) and a
			// control at (112,242) give an offset of (2,22).
			if ( pane.ContainsFloatingDockAreaCaption || pane.SettingsResolved.ShowCaption == DefaultableBoolean.False )
			{
				preview = new System.Drawing.Bitmap( paneControl.Width, paneControl.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb );
				Utilities.DrawControlToBitmap( paneControl, preview, new System.Drawing.Rectangle( System.Drawing.Point.Empty, paneControl.Size ) );
			}
			else
			{
				preview = new System.Drawing.Bitmap( paneUIElement.Rect.Width, paneUIElement.Rect.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb );

				using ( System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage( preview ) )
				{
					System.Drawing.Point renderingOrigin = new System.Drawing.Point( -paneUIElement.Rect.Location.X, -paneUIElement.Rect.Location.Y );
					graphics.RenderingOrigin = renderingOrigin;
					graphics.TranslateTransform( renderingOrigin.X, renderingOrigin.Y );

					pane.Element.Draw( graphics, pane.Element.Rect, false, AlphaBlendMode.Disabled );
				}

				System.Drawing.Point parentControlOrigin = parentControl.PointToScreen( paneUIElement.Rect.Location );
				System.Drawing.Point paneControlOrigin = paneControl.PointToScreen( System.Drawing.Point.Empty);
				System.Drawing.Point transform = new System.Drawing.Point( paneControlOrigin.X - parentControlOrigin.X, paneControlOrigin.Y - parentControlOrigin.Y );
				Utilities.DrawControlToBitmap( paneControl, preview, new System.Drawing.Rectangle( transform, paneControl.Size ) );
			}

			return preview;
		}

		private void PaintSelectedItemPreview( PaintEventArgs e )
		{
			if ( this.navigatorForm == null )
				return;

			ValueListItem selectedItem = this.navigatorForm.SelectedItem;
			if ( selectedItem == null )
				return;

			// A pane is tried first; a DataValue that is neither a pane nor a form draws nothing.
			DockableControlPane pane = selectedItem.DataValue as DockableControlPane;
			System.Windows.Forms.Form form = selectedItem.DataValue as System.Windows.Forms.Form;

			System.Drawing.Bitmap bitmap = null;

			if ( pane != null )
				bitmap = GetPanePreviewImage( pane );
			else if ( form != null )
				bitmap = GetFormPreviewImage( form );

			if ( bitmap == null )
				return;

			using ( bitmap )
			{
				int maxHeight = this.Height - PaddingBottom - ShadowDepth;
				int desiredHeight = Math.Min( MinPreviewHeight, maxHeight );

				int maxWidth = this.Width - ShadowDepth - PaddingRight;

				// Scale never exceeds 1, so small snapshots are never enlarged. It first fits the
				// width; if that leaves the image shorter than desiredHeight, it fits the height
				// instead and crops the width that overflows. For a 213 x 210 panel and an 800 x
				// 600 bitmap: maxHeight is 200 and maxWidth is 201. Fitting the width gives 150.75
				// < 200, so scale becomes 1/3, giving height 200 and width min(201, 267) = 201.
				// The source is then 603 x 600 taken from the top-left, which drops the bitmap's
				// right part.
				float scale = Math.Min( 1.0f, (float)maxWidth / bitmap.Width );
				if ( bitmap.Height * scale < desiredHeight )
					scale = Math.Min( 1.0f, (float)desiredHeight / bitmap.Height );

				int height = Math.Min( maxHeight, (int)Math.Round( bitmap.Height * scale, MidpointRounding.AwayFromZero ) );
				int width = Math.Min( maxWidth, (int)Math.Round( bitmap.Width * scale, MidpointRounding.AwayFromZero ) );

				// Right-aligned against maxWidth, leaving PaddingRight plus ShadowDepth free on
				// the right.
				System.Drawing.Rectangle destinationRectangle = new System.Drawing.Rectangle( maxWidth - width, 0, width, height );
				System.Drawing.Rectangle sourceRectangle = new System.Drawing.Rectangle( 0, 0, (int)Math.Round( width / scale, MidpointRounding.AwayFromZero ), (int)Math.Round( height / scale, MidpointRounding.AwayFromZero ) );

				// The shadow is drawn first so the image covers its inner part.
				DrawUtility.DrawBorderShadow( e.Graphics, e.ClipRectangle, destinationRectangle, System.Drawing.Color.Black, 70, 0, ShadowDepth );
				e.Graphics.DrawImage( bitmap, destinationRectangle, sourceRectangle, System.Drawing.GraphicsUnit.Pixel );
			}
		}

		private void navigatorForm_SelectedIndexChanged( object sender, EventArgs e )
		{
			this.Invalidate();
		}
	}
}
