/*
 * Root element of an UltraButton control. It draws no border or back color of its own. On each
 * layout pass it places one cached UltraButtonUIElement over its whole inside-borders rectangle.
 * It takes its UI role and right-to-left setting from the control.
 */
namespace Infragistics.Win.Misc
{
	public class UltraButtonControlUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Built on first read of ButtonElement and reused on every later layout pass.
		/// </summary>
		private UltraButtonUIElement buttonElement = null;

		public UltraButtonControlUIElement( UltraButton button )
            : base( button, button )
		{
		}

		public UltraButton Button
		{
			get
			{
				return this.Control as UltraButton;
			}
		}

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		private UltraButtonUIElement ButtonElement
		{
			get
			{
				if ( this.buttonElement == null )
				{
					this.buttonElement = new UltraButtonUIElement( this );
				}

				return this.buttonElement;
			}
		}

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraButton ultraButton = this.Button;
				// Button is null when Control is not an UltraButton, so the base role is used
				// then.
				if ( ultraButton == null )
					return base.UIRole;

				return ultraButton.ButtonUIRole;
			}
		}

		protected override void PositionChildElements()
        {
			// Clears and re-adds the same cached child on each pass, so the element holds exactly
			// one child.
			this.ChildElements.Clear();

			this.ButtonElement.DirtyChildElements( false );
			// The child is sized to the area inside this element's borders.
			this.ButtonElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add( this.ButtonElement );
        }

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// don't draw anything here
			return;
		}

		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get
			{
				return this.Control.RightToLeft;
			}
		}

        protected override bool ControlElementScalingDirtiesChildElements
        {
            get
            {
				return true;
            }
        }
	}
}
