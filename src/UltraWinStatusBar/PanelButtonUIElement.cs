/*
 * Hosts a push or toggle button inside a status bar panel and links the button's behaviour to that
 * panel. The panel is looked up from the element's context, and the status bar from the hosting
 * control. The panel's Style picks the app-styling role. A normal click raises the status bar's
 * ButtonClick event, and a toggle pushes its checked state back into the panel. Appearance is
 * built in layers: the panel's values first, then the Office 2007 look when that view style is
 * active, and the base element last.
 */
using System.Windows.Forms;


using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// PanelButtonUIElement class.
	/// </summary>
	public class PanelButtonUIElement : DependentImageAndTextButtonUIElement
	{	
		public PanelButtonUIElement( IUIElementImageAndTextProvider provider, UIElement parent ) : base( provider, parent ) {}
		/// <summary>
		/// The panel is looked up from the element's context on every read and is not cached. It is
		/// null when no UltraStatusPanel context is found.
		/// </summary>
		public UltraStatusPanel Panel
		{
			get
			{ 
				return this.GetContext( typeof( UltraStatusPanel ), true ) as UltraStatusPanel;
			}
		}

		/// <summary>
		/// Only the Button and StateButton panel styles get a styling role. Any other style, or a
		/// missing panel, yields null.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{ 
				UltraStatusPanel panel = this.Panel;
				if( panel != null )
				{
					if( panel.Style == PanelStyle.Button )
						return StyleUtils.GetRole( panel, StyleUtils.Role.PanelButtonElement );
					if( panel.Style == PanelStyle.StateButton )
						return StyleUtils.GetRole( panel, StyleUtils.Role.PanelStateButtonElement );
					if( panel.Style == PanelStyle.MdiList )
						return StyleUtils.GetRole( panel, StyleUtils.Role.PanelMdiButton );
				}
				return null;
			}
		}

		/// <summary>
		/// Does nothing when the element is not hosted in an UltraStatusBar or has no panel, so no
		/// ButtonClick event is raised in that case. An MdiList panel drops down its list instead.
		/// </summary>
		private void InvokeButtonClickEvent()
		{
			UltraStatusBar statusBar = this.Control as UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			if( statusBar != null && panel != null && panel.Style == PanelStyle.MdiList )
				statusBar.ShowMdiList( this.Rect );
			else if( statusBar != null && panel != null )
				statusBar.FireEvent( StatusBarEventIds.ButtonClick, new PanelEventArgs( panel ) );
		}

		/// <summary>
		/// The OnClick method is invoked when the Panel Button or Panel StateButton is clicked. 
		/// </summary>
		protected internal override void OnClick()
		{		
			// Fire the ButtonClick event if this element hasn't been previously clicked.
			// Also we must check if this element can perform a click.
			//
			if ( this.ButtonType == UIElementButtonType.Normal && this.leftButtonDown && this.CanClickButton )
				this.InvokeButtonClickEvent( );

			// The base click handling always runs, and it runs after ButtonClick has been raised,
			// whether or not the event fired.
			base.OnClick();
		}

		/// <summary>
		/// Invoked after checked state has changed.
		/// </summary>
		protected override void OnCheckStateChange( )
		{
			// The new IsChecked value is copied into panel.Checked before the base runs, so the
			// panel already shows the new toggle state when base processing happens.
			UltraStatusPanel panel = this.Panel;

			if ( null != panel )
				panel.Checked = this.IsChecked;

			base.OnCheckStateChange( );
		}

		/// <summary>
		/// Initializes appearance from panel
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		protected override void InitializeDefaultAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			UIElementButtonStyle style = this.ButtonStyle;

			// The Office 2003 toolbar button and Visual Studio 2005 button styles
			// need the base element's default appearance.
			//
			if ( style == UIElementButtonStyle.Office2003ToolbarButton 
				|| style == UIElementButtonStyle.VisualStudio2005Button
				)
				base.InitializeDefaultAppearance( ref appearanceData, ref requestedProps );

			// For the two button styles above, the panel's appearance is resolved on top of the
			// base defaults. For every other style only the panel's values are used.
			this.Panel.ResolveAppearance( ref appearanceData, ref requestedProps );
		}

		/// <summary>
		/// Lets code elsewhere in the assembly run the protected InitAppearance, including its
		/// Office 2007 branch.
		/// </summary>
		internal void InitAppearanceInternal(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			this.InitAppearance( ref appearanceData, ref requestedProps );
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraStatusBar statusBar = this.Control as UltraStatusBar;
			// The Office 2007 look is used only when the status bar resolves to that view style.
			// It receives the pressed, toggle, state-down and hover flags along with a fixed glass
			// gradient.
			if ( null != statusBar && ViewStyle.Office2007 == statusBar.ViewStyleResolved )
				statusBar.ResolveOffice2007PanelButtonAppearance( ref appearance, ref requestedProps, this.Panel, this.UIRole, this.Enabled,
					this.IsMouseDown, this.ButtonType == UIElementButtonType.Toggle, this.IsStateButtonDown, this.IsMouseOver,
					GradientStyle.GlassBottom20Bright );

			// Perform the InitAppearance of the base last so it can override the Office2007
			// appearances we set above.
			base.InitAppearance( ref appearance, ref requestedProps );
		}
	}
}
