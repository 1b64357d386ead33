/*
 * The caption's image-and-text area, which adds tooltip and drawing control to the base element.
 * It counts rendered characters so that a hover can show the full caption text when it was cut
 * off. The dock manager decides whether the image and text are drawn at all.
 */
using Infragistics.Win.UltraWinDock;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Represents the element at which displays the image and text inside of
	/// a pane caption.
	/// </summary>
	/// <remarks>
	/// <p class="body">This element only hides the visbility of the element and the 
	/// ToolTips feature. The caption element is responsible for the image and 
	/// text properties.</p>
	/// </remarks>
	public class PaneCaptionTextAreaUIElement : ImageAndTextUIElementEx
	{
		public PaneCaptionTextAreaUIElement( PaneCaptionUIElement parent )
			: base( parent ) 
		{
			// We need to track how many characters are drawn 
			//
			this.TextElement.TrackCharactersRendered = true;
		}

		/// <summary>
		/// Returns the associated UltraDockManager from the control element context. 
		/// </summary>
		private UltraDockManager DockManager
		{
			get
			{
				return this.ControlElement.UltraControl as UltraDockManager;
			}
		}

		/// <summary>
		/// Returns true if this element needs to receive OnMouseHover notifications.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get 
			{
				return true;
			}
		}

		/// <summary>
		/// Returns the associated DockablePaneBase from the pane caption context. 
		/// </summary>
		private DockablePaneBase Pane
		{
			get
			{
				return this.GetContext( typeof(DockablePaneBase), true ) as DockablePaneBase;
			}
		}

		/// <summary>
		/// Called by ToolTipManager when the Mouse hovers over a UIElement. A UIElement 
		/// can use this to display a tooltip.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			UltraDockManager dockManager	= this.DockManager;
			DockablePaneBase pane			= this.Pane;

			if (null != dockManager && null!=pane )			
			{
				// An explicit caption tooltip takes precedence. Otherwise the text is used only
				// when it was truncated: for example, a 40-character caption with 25 characters
				// rendered shows the full text.
				string paneToolTip = pane.ToolTipCaption;

				if ( null == paneToolTip || paneToolTip.Length < 1 )
				{
					TextUIElementBase te = this.TextElement;
					if ( null != te.Text && te.Text.Length > te.CharactersRendered ) 
						paneToolTip = te.Text;
				}

				// Called even when no tooltip text was found.
				dockManager.ShowToolTip( this, paneToolTip, true );
			}

			base.OnMouseHover();
		}

		/// <summary>
		/// Called when the mouse leaves the UIElement
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			UltraDockManager dockManager = this.DockManager;

			// Hides the tooltip whenever a manager exists, with no other condition.
			if (null != dockManager )
				dockManager.HideToolTip();

			base.OnMouseLeave();
		}

		/// <summary>
		/// NOTE: For infragistics internal use only. This method should not be called directly except by Infragistics controls. Draws
		/// this elements children. This method can be overridden to draw in the spaces between
		/// child objects. Note that the calling method will have setup a clipping region
		/// on the graphics object to correspond to the accumlation of the intersectclip rects.
		/// </summary>
		/// <param name="drawParams">Settings to use when drawing the element</param>
		protected override void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			// The dock manager decides whether the caption image and text are drawn here.
			//
			if ( this.DockManager == null || this.DockManager.DrawCaptionImageAndText( this.Pane ) )
				base.DrawChildElements(ref drawParams);
		}

	}
}
