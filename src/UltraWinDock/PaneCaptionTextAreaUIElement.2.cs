using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	#region PaneCaptionTextAreaUIElement

	/// <summary>
	/// <see cref="UIElement"/> that represents the text area in a <see cref="PaneCaptionUIElement"/>
	/// </summary>
	public class PaneCaptionTextAreaUIElement : ImageAndTextUIElementEx
	{
		/// <summary>
		/// Initializes a new <see cref="PaneCaptionTextAreaUIElement"/>
		/// </summary>
		/// <param name="parent">Parent element</param>
		public PaneCaptionTextAreaUIElement( PaneCaptionUIElement parent ) : base( parent )
		{
			// Needed so CharactersRendered is tracked; OnMouseHover compares it with the text
			// length to tell whether the caption was cut off.
			this.TextElement.TrackCharactersRendered = true;
		}

		private UltraDockManager DockManager
		{
			get
			{
				return this.ControlElement.UltraControl as UltraDockManager;
			}
		}

		/// <summary>
		/// <b>Read-only:</b> Indicates whether the element wants to receive the various mouse hover events.
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>WantsMouseHoverNotification</b>
		/// property is used to indicate whether an element wants to be informed of the occurrence
		/// of mouse hover-related events. If the property returns <b>false</b> then the UIElement will not receive
		/// mouse over, mouse out or mouse hover notification.</para>
		/// </remarks>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				return true;
			}
		}

		private DockablePaneBase Pane
		{
			get
			{
				return this.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase;
			}
		}

		/// <summary>
		/// Called when the mouse enters this element and hovers over it for for a period specified by system when <see cref="WantsMouseHoverNotification"/> is returning <b>true</b>.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			UltraDockManager dockManager = this.DockManager;
			DockablePaneBase pane = this.Pane;
			if( dockManager != null && pane != null )
			{
				string tooltip = pane.ToolTipCaption;
				if( tooltip == null || tooltip.Length == 0 )
				{
					TextUIElementBase element = this.TextElement;
					// Falls back to the full caption only when fewer characters were drawn than
					// the text holds, e.g. 12 of 20, so an uncut caption with no tooltip caption
					// passes on null or empty.
					if( element.Text != null && element.Text.Length > element.CharactersRendered )
					{
						tooltip = element.Text;
					}
				}
				// Called even when tooltip stays null or empty, so the behavior for blank text
				// rests with ShowToolTip.
				dockManager.ShowToolTip( this, tooltip, true );
			}

			base.OnMouseHover();
		}

		/// <summary>
		/// Called when the mouse pointer had left the element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			UltraDockManager dockManager = this.DockManager;
			if( dockManager != null )
			{
				// Hidden unconditionally on leave, whether or not hovering showed a tooltip.
				dockManager.HideToolTip();
			}

			base.OnMouseLeave();
		}

		/// <summary>
		/// Draws any elements that are direct children of this element
		/// </summary>
		/// <param name="drawParams">Ref to an object that contains parameters used by UIElements</param>
		protected override void DrawChildElements( ref UIElementDrawParams drawParams )
		{
			// Children are skipped only when a dock manager exists and declines to draw caption
			// image and text for this pane; without a dock manager they are always drawn.
			if( this.DockManager != null && !this.DockManager.DrawCaptionImageAndText( this.Pane ) )
			{
				return;
			}

			base.DrawChildElements( ref drawParams );
		}
	}

	#endregion
}
