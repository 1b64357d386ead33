/*
 * Draws and drives the clickable header of a pane shown as a sliding group, getting its pane from
 * the element context and its dock manager from the owning control. Hover shows the pane's tooltip
 * caption, or the full header text when the rendered text was cut short. Only a left click selects
 * the pane's tab and, for a control pane, activates it. A left press first offers the pane to the
 * dock manager's drag handling unless the pane is unpinned. A double click can toggle the docked
 * state.
 */
using System.Windows.Forms;
using System.Globalization;
using Infragistics.Win;
using Infragistics.Shared;
using System.Security.Permissions;
using Infragistics.Win.Design;
using Infragistics.Win.UIAutomation;

namespace Infragistics.Win.UltraWinDock
{
	#region PaneSlidingGroupUIElement
	/// <summary>
	/// Provides access to the settings that control the appearance and related behavior of the UltraDockManager control's sliding group.
	/// </summary>
	public class PaneSlidingGroupUIElement : ImageAndTextButtonUIElement
	{
		/// <summary>
		/// Button of the most recent mouse-down, recorded in OnMouseDown; OnClick accepts it as a
		/// second sign of a left click besides leftButtonDown.
		/// </summary>
		private System.Windows.Forms.MouseButtons lastMouseDownButton;
		

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public PaneSlidingGroupUIElement( UIElement parent ) : base( parent ) 
		{	
			// Needed so CharactersRendered holds a real count; OnMouseHover compares it with the
			// text length to detect truncated header text.
			this.ImageAndTextElement.TextElement.TrackCharactersRendered = true;
		}

        #region WantsMouseHoverNotification

        /// <summary>
		/// Returns true if the UIElement object desires to receive the MouseHover event.  Default is false.
		/// </summary>
		/// <remarks><para class="body">Setting this property to false for a UIElement object that doesn't have any UIElements that are children of it can result in a performance savings for UIElements that are positioned on top of other UIElements since the mouse hover event won't get fired and therefore the element doesn't have to be treated as a mouse sensitive object.</para></remarks>
		protected override bool WantsMouseHoverNotification { get { return true; } }
		#endregion WantsMouseHoverNotification
	
		/// <summary>
		/// Returns the <see cref="DockablePaneBase"/>.
		/// </summary>
		public DockablePaneBase Pane
		{
			get
			{
				// Searches the context chain for a DockablePaneBase; null when none is found,
				// which every caller here checks.
				return this.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase;
			}
		}

		private UltraDockManager DockManager
		{
			get
			{
				// Null when the owning control is not an UltraDockManager; OnMouseHover checks for
				// that, but OnMouseDown dereferences it directly.
				return this.ControlElement.UltraControl as UltraDockManager;
			}
		}

        /// <summary>
        /// Returns the button style resolved from the settings of the pane's parent group.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get
            {
                // Without a pane, or without resolved parent group settings, the base class style
                // is used.
                DockablePaneBase pane = this.Pane;
                if ( null == pane )
                    return base.ButtonStyle;

                GroupSettingsResolved groupSettings = pane.ParentGroupSettingsResolved;

                return null != groupSettings ? groupSettings.SlidingGroupButtonStyle : base.ButtonStyle;
            }
        }

        #region UIRole

        /// <summary>
        /// Applicable UI element role based on the state of the element.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                DockablePaneBase pane = this.Pane;
                // No role is reported without a pane, so no app-style role applies to the element
                // then.
                return null != pane ? pane.UIRoleSlidingGroupHeader : null;
            }
        }

        #endregion // UIRole

        /// <summary>
		/// Displays the control's tooltip.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			UltraDockManager dockManager = this.DockManager;
			DockablePaneBase pane = this.Pane;
	
			if ( null != dockManager && null != pane )
			{

				// An explicit ToolTipCaption always wins; the text fallback below runs only when
				// it is null or empty.
				string tip = pane.ToolTipCaption;
				if ( null == tip || tip.Length == 0 )
				{
					TextUIElementBase element = this.ImageAndTextElement.TextElement;

					// Uses the header text only when it is truncated, e.g. 17 characters of text
					// with 10 rendered; when the whole text fits, tip stays null or empty.
					if ( null != element.Text && element.Text.Length > element.CharactersRendered )
						tip = element.Text;

					// Mnemonic stripping runs only on text longer than two characters.
					if ( null != tip && tip.Length > 2 )
						tip = Infragistics.Win.Utilities.StripMnemonics(tip);
				}

				// Reached whenever both manager and pane exist, even if tip is still null or
				// empty.
				dockManager.ShowToolTip( this, tip, false );
			}

			base.OnMouseHover ();
		}
	
		/// <summary>
		/// Initializes the appearance object assigned to the UIElement 
		/// </summary>
		/// <param name="appearance">The appearance object that, on return, has its members initialized to the values of the resolved appearance.</param>
		/// <param name="requestedProps">The properties that need resolving.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			DockablePaneBase pane = this.Pane;

			if ( null != pane )
			{
				// Keeps the element text in step with the pane text on every appearance pass, with
				// an ordinal case-sensitive comparison so only a real change is assigned.
				if ( string.Compare( pane.Text, this.Text, false, CultureInfo.CurrentCulture ) != 0 )
					this.Text = pane.Text;

                // Pane settings fill the requested appearance properties before the base class
                // resolves what remains.
                pane.SettingsResolved.ResolveSlidingGroupAppearance(ref appearance, ref requestedProps, true);
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}
		
		/// <summary>
		/// Invoked by the element traversing logic if element is a ClickableUIElement and mouse is up.
		/// </summary>
		protected internal override void OnClick() 
		{
			// Only left clicks act; right or middle clicks still reach base.OnClick.
			if ( this.leftButtonDown || this.lastMouseDownButton == System.Windows.Forms.MouseButtons.Left )
			{
				DockablePaneBase pane = this.Pane;
	
				if ( null != pane )
				{
					// Selects the pane's tab first; only control panes are also activated, group
					// panes stay merely selected.
					pane.IsSelectedTab = true;

					// If its a control pane, we need to activate it
					DockableControlPane controlPane = pane as DockableControlPane;
					if ( controlPane != null )
						controlPane.Activate();
				}
			}

			base.OnClick ();
		}

		/// <summary>
		/// Returns true if OnClick can be called on the element based on the state of the element.
		/// </summary>
		protected internal override bool CanClickButton 
		{
			get
			{
				DockablePaneBase pane = this.Pane;
				// Clickable only when the pane has a parent whose pane collection has at least one
				// visible pane; a pane with no parent is never clickable.
				if ( null != pane && null != pane.Parent ) 
					return 0 < pane.Parent.Panes.GetVisibleCount( );

				return false;
            }
		}


		/// <summary>
		/// This gets called when double clicked.
		/// </summary>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			base.OnDoubleClick (adjustableArea);

			DockablePaneBase pane = this.Pane;

			// Base handling always runs first; the action below needs a pane and the left button
			// held.
			if ( null == pane || ! this.leftButtonDown )
				return;

			// Toggles only when the resolved double-click action is ToggleDockedState; other
			// actions do nothing here.
			if ( pane.SettingsResolved.DoubleClickAction == PaneDoubleClickAction.ToggleDockedState )
				pane.ToggleDockState( );
		}

		/// <summary>
		/// Begins the dragging operation.
		/// </summary>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Recorded before any early return so OnClick can check it later.
			this.lastMouseDownButton = e.Button;

			if ( ( e.Button & System.Windows.Forms.MouseButtons.Left ) == System.Windows.Forms.MouseButtons.Left )
			{
                // Can't drag panes around when using sliding tabs in an unpinned state
                //
				DockablePaneBase pane = this.Pane;
                // A null pane still starts the drag; only an unpinned pane skips it and falls
                // through to base handling.
                if ( null == pane || ! pane.IsUnpinned )
                {
				    // Kick of the drag
				    //
				    bool success = this.DockManager.DragManager.ProcessMouseDown( this, e );

				    // A started drag consumes the mouse-down, so base handling is skipped;
				    // otherwise base decides.
				    if ( success )
					    return true;
                }                
			}

			return base.OnMouseDown ( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// This gets called when mouse enters the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// After base handling, the parent's child elements are marked dirty so they are
			// redrawn with the new hover state; OnMouseLeave does the same.
			base.OnMouseEnter ();

			// invalidate the parent
			//
			this.Parent.DirtyChildElements( false );
		}

		/// <summary>
		/// This gets called when mouse leaves the element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave ();
			
			// invalidate the parent
			//
			this.Parent.DirtyChildElements( false );
		}
	}
	#endregion PaneSlidingGroupUIElement
}
