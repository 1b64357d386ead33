/*
 * Hosts a DockableControlPane as an MDI child form and keeps the form in step with that pane and
 * its UltraDockManager. The constructor subscribes to the pane's SubObjectPropChanged and the
 * manager's PropertyChanged, then copies the resolved Allow settings, text and icon onto the form;
 * both handlers keep these in sync afterwards. Closing runs in two stages: OnFormClosing fires
 * BeforePaneButtonClick for a user close, and Dispose fires the matching after event once the base
 * form is disposed. The ICustomMdiTab members give the MDI tab its text, appearance, images and
 * context menu items, mostly taken from the pane's resolved settings and the manager.
 */
namespace Infragistics.Win.UltraWinDock
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Win;
	using Infragistics.Win.IGControls;

	using Infragistics.Win.UltraWinTabs;
	using Infragistics.Win.UltraWinTabControl;
	using Infragistics.Win.Layout;
	using Infragistics.Win.AppStyling;
	using Infragistics.Shared;
	using Infragistics.Win.Misc;

	[ System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "SA1601:PartialElementsMustBeDocumented", Justification = "Marking this class public as a result of FxCop review.  Has no public members, so no xml comments required.") ]
	public class MdiChildFormBase : System.Windows.Forms.Form, ICustomMdiTab
	{
		private DockableControlPane pane;
		private UltraDockManager manager;

		/// <summary>
		/// Created in InitializeMenu and kept here so they can be disposed when the menu is rebuilt
		/// or the form is disposed.
		/// </summary>
		private ContextMenuItem dockableMenuItem;
		private ContextMenuItem hideMenuItem;
		private ContextMenuItem floatingMenuItem;
		
		/// <summary>
		/// Only read and written through ICustomMdiTab.IsMdiTab.
		/// </summary>
		private bool isMdiTab = false;
		/// <summary>
		/// Set in OnFormClosing when a user close survives BeforePaneButtonClick; read after
		/// base.Dispose to fire the after event, then cleared.
		/// </summary>
		private bool isUserClosingForm = false;

		internal MdiChildFormBase( DockableControlPane pane, UltraDockManager manager )
		{
			this.pane = pane;
			this.manager = manager;

			// Both subscriptions are removed in Dispose.
			this.pane.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
			this.manager.PropertyChanged += new PropertyChangedEventHandler( this.OnDockManagerPropertyChanged );

			this.ControlBox = this.Pane.SettingsResolved.AllowClose == DefaultableBoolean.True;
			this.MaximizeBox = this.Pane.SettingsResolved.AllowMaximize == DefaultableBoolean.True;
			this.MinimizeBox = this.Pane.SettingsResolved.AllowMinimize == DefaultableBoolean.True;

			string text = this.Pane.Text;
			// A null or empty pane text becomes a single space, so the form's Text is never empty;
			// OnSubObjectPropChanged applies the same substitution.
			if ( text == null || text.Length == 0 )
				text = " ";
			this.Text = text;
			this.Icon = this.Pane.MdiChildIcon;

		}

		#region Properties

		public DockableControlPane Pane {get{return this.pane;}}
		protected virtual bool IsFullTrust { get { return false; } }

		public UltraDockManager Manager {get{return this.manager;}}

		#endregion  Properties

		#region	Base class overrides

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
        }

		protected override void OnHandleCreated(System.EventArgs e)
		{
			base.OnHandleCreated (e);
			
			if ( this.Manager != null )
				this.Manager.ResetTreeToolTips( this );
		}

		protected override void OnFormClosing( FormClosingEventArgs e )
		{
			base.OnFormClosing(e);

			// Nothing is fired if the base handler or another listener already cancelled the
			// close.
			if ( !e.Cancel )
			{
				this.isUserClosingForm = e.CloseReason == CloseReason.UserClosing;
				if ( this.isUserClosingForm )
				{
					// For example, clicking the form's close box gives CloseReason.UserClosing, so
					// BeforePaneButtonClick fires with PaneButton.Close; if a handler cancels, the
					// form stays open and the flag is cleared so Dispose fires no after event.
					// Other reasons, such as the MDI parent closing, fire nothing here.
					CancelablePaneButtonEventArgs args = new CancelablePaneButtonEventArgs( this.Pane, PaneButton.Close );
					this.Manager.FireEvent( DockManagerEventIds.BeforePaneButtonClick, args );

					if ( args.Cancel )
					{
						e.Cancel = true;
						this.isUserClosingForm = false;
					}
				}
			}
		}

		#endregion	Base class overrides

		#region	Event Handlers

		private void OnDockManagerPropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			// Changes whose chain includes this pane are left to OnSubObjectPropChanged, which
			// listens on the pane directly.
			if ( e.ChangeInfo.FindTrigger(this.Pane) != null )
				return;

			PropChangeInfo propChange = e.ChangeInfo.FindTrigger(null);
			
			// Visibility and Enabled are refreshed on every manager change that gets past the
			// filter above, before the property id is checked.
			this.Visible = this.manager.IsMdiChildVisible( this );
			this.Enabled = this.Manager.Enabled;

			// Only ids of type PropertyIds are mapped to form properties.
			if ( ! (propChange.PropId is PropertyIds ) )
				return;

			switch ( (PropertyIds)propChange.PropId )
			{
				case PropertyIds.AllowClose:
					this.ControlBox = this.Pane.SettingsResolved.AllowClose == DefaultableBoolean.True;
					break;

				// Needs no form change; the Floating menu item reads AllowFloating each time the
				// menu is built.
				case PropertyIds.AllowFloating:
					break;

				case PropertyIds.AllowMaximize:
					this.MaximizeBox = this.Pane.SettingsResolved.AllowMaximize == DefaultableBoolean.True;
					break;

				case PropertyIds.AllowMinimize:
					this.MinimizeBox = this.Pane.SettingsResolved.AllowMinimize == DefaultableBoolean.True;
					break;

				case PropertyIds.Closed:
					this.Visible = this.manager.IsMdiChildVisible( this );
					break;
			}

		}

		private void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// The setters below would act on a disposed form, so late notifications are dropped.
			if ( this.IsDisposed )
				return;

			PropChangeInfo trigger = propChange.FindTrigger(null);

			if ( ! (trigger.PropId is PropertyIds ) )
				return;

			switch ( (PropertyIds)trigger.PropId )
			{
				case PropertyIds.AllowClose:
					this.ControlBox = this.Pane.SettingsResolved.AllowClose == DefaultableBoolean.True;
					break;

				case PropertyIds.AllowFloating:
					break;

				case PropertyIds.AllowMaximize:
					this.MaximizeBox = this.Pane.SettingsResolved.AllowMaximize == DefaultableBoolean.True;
					break;

				case PropertyIds.AllowMinimize:
					this.MinimizeBox = this.Pane.SettingsResolved.AllowMinimize == DefaultableBoolean.True;
					break;

				case PropertyIds.Text:
				case PropertyIds.TextTab:
					// Compared with the raw pane text, so an empty pane text still differs from
					// the form's " " and the space is assigned again.
					if ( this.Text != this.Pane.Text )
					{
						string text = this.Pane.Text;
						if ( text == null || text.Length == 0 )
							text = " ";
						this.Text = text;
					}
					break;

				case PropertyIds.IsMdiChild:
				// The manager decides whether the form should show once the pane stops being an
				// MDI child or is closed.
				case PropertyIds.Closed:
					this.Visible = this.manager.IsMdiChildVisible( this );
					break;

				case PropertyIds.MdiChildIcon:
					this.Icon = this.Pane.MdiChildIcon;
					break;
			}

		}

		private void OnMenuItemDockableClicked( object sender, EventArgs e )
		{
			// Toggles the pane between MDI child and docked state.
			this.Pane.IsMdiChild = !this.Pane.IsMdiChild;
		}

		private void OnMenuItemHideClicked( object sender, EventArgs e )
		{
			// Hide goes through the pane's own Close button handling.
			this.Pane.ProcessButtonClick( PaneButton.Close, null );
		}

		private void OnMenuItemFloatingClicked( object sender, EventArgs e )
		{
			this.Pane.ToggleDockState();
		}		
		#endregion	Event Handlers

		#region Dispose

		[ System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "SA1600:ElementsMustBeDocumented", Justification = "Documenting Public Methods is not required by Infragistics .Net 30 initiative") ]
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// Skipped while the manager is disposing or toggling MDI child state; otherwise
				// disposing the form marks the pane Closed and hands its container back, hidden,
				// to the containing control of the pane's parent.
				if ( this.Pane != null && this.Pane.IsMdiChild && !this.manager.IsDisposing && !this.manager.IsTogglingMdiChildState )
				{
					this.Pane.Closed = true;

					// hide the container and reparent it back to its previous parent
					//
					if ( this.Pane.Container != null )
					{
						this.Pane.Container.Visible = false;
						this.manager.ReparentControl( this.Pane.Container, this.Pane.Parent.ContainingControl );
					}
				}

				if ( this.dockableMenuItem != null )
				{
					this.dockableMenuItem.Dispose();
					this.dockableMenuItem = null;
				}

				if ( this.hideMenuItem != null )
				{
					this.hideMenuItem.Dispose();
					this.hideMenuItem = null;
				}

				if ( this.floatingMenuItem != null )
				{
					this.floatingMenuItem.Dispose();
					this.floatingMenuItem = null;
				}

				// Unsubscribe before notifying the manager so no further property changes reach
				// this form.
				if ( this.manager != null )
				{
					this.manager.PropertyChanged -= new PropertyChangedEventHandler( this.OnDockManagerPropertyChanged );
					this.manager.OnMdiChildDisposed( this );
				}

				if ( this.pane != null )
					this.pane.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
			}
			// The base form is disposed before the after event fires, so listeners see the form
			// already gone.
			base.Dispose( disposing );

			// now that the atcual dispose has occurred, perform the notifications last
			// When the user closes the floating window, we'll fire the before/after pane events. However, 
			// since we need the form to be disposed before returning in some cases, we had to do the before 
			// in the OnClosing. Here after the form is disposed we'll fire the after notification.
			//
			if ( this.pane != null && this.isUserClosingForm )
			{
				// Cleared before firing so a second Dispose call cannot raise the after event
				// again.
				this.isUserClosingForm = false;

				this.Manager.FireAfterPaneButtonClickEvent(this.Pane, PaneButton.Close);
			}
		}

		#endregion	Dispose

		#region ICustomMdiTab Implementations

		void ICustomMdiTab.InitializeMenu( ContextMenuManager menu )
		{	
			// The menu items are created again each time the menu is built; the previous items
			// are disposed first.
			if ( this.dockableMenuItem != null )
				this.dockableMenuItem.Dispose();
			// Each item is added with empty text, then given its localized text from resources.
			this.dockableMenuItem = menu.MenuItems.Add( string.Empty, new EventHandler(this.OnMenuItemDockableClicked) );
			this.dockableMenuItem.Text = SR.GetString( "ContextMenuDockable" );

			if ( this.hideMenuItem != null )
				this.hideMenuItem.Dispose();
			this.hideMenuItem = menu.MenuItems.Add( string.Empty, new EventHandler(this.OnMenuItemHideClicked) );
			this.hideMenuItem.Text = SR.GetString( "ContextMenuHide" );
			// Hide follows whether the pane's Close button is enabled; Floating below follows the
			// resolved AllowFloating setting.
			this.hideMenuItem.Enabled = this.Pane.IsButtonEnabled( PaneButton.Close );


			if ( this.floatingMenuItem != null )
				this.floatingMenuItem.Dispose();
			this.floatingMenuItem = menu.MenuItems.Add( string.Empty, new EventHandler(this.OnMenuItemFloatingClicked) );
			this.floatingMenuItem.Text = SR.GetString( "ContextMenuFloating" );
			this.floatingMenuItem.Enabled = this.Pane.SettingsResolved.AllowFloating == DefaultableBoolean.True;

			// Separates these three items from whatever follows in the menu.
			menu.MenuItems.AddSeparator(); 
		}
		
		void ICustomMdiTab.ResolveAppearance( TabState tabState, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole role, AppStyling.ResolutionOrder resolutionOrder )
		{
			// The TabState flags are split into active, hot and selected booleans; hover is always
			// false and the MDI flag always true here.
			this.Pane.SettingsResolved.ResolveTabAppearance( ref appearance, ref requestedProps, 
				(tabState & TabState.Active)		!= 0,
				(tabState & TabState.Hot)			!= 0,
				(tabState & TabState.Selected)		!= 0,
				false, //hover state
                true, // tabstate is in an mdi child and not a neighboring pane
				role,
				new ResolutionOrderInfo( resolutionOrder ) );
		}
		
		bool ICustomMdiTab.AllowClose
		{
			get { return this.Pane.SettingsResolved.AllowClose == DefaultableBoolean.True; }
		}
		
		bool ICustomMdiTab.IsMdiTab
		{
			get{return this.isMdiTab;}
			set{this.isMdiTab = value;}
		}

		void ICustomMdiTab.Close()
		{
			this.Close();
		}


		int ICustomMdiTab.TabWidth{get{return this.Pane.SettingsResolved.TabWidth;}}

		/// <summary>
		/// The pane's InternalId identifies the tab, so it does not change when the tab's text
		/// does.
		/// </summary>
		object ICustomMdiTab.UniqueId{get{return this.Pane.InternalId;}}
		DefaultableBoolean ICustomMdiTab.HotTrack{get{return DefaultableBoolean.Default;}}
		string ICustomMdiTab.Text{get{return this.Pane.TextTabResolved;}}
		string ICustomMdiTab.ToolTip{get{return this.Pane.ToolTipTab;}}

		bool ICustomMdiTab.HasTabImage{get{return (this.Pane.SettingsResolved.HasTabImage);}}

		/// <summary>
		/// Tab images come from the manager's shared ImageList and transparent color, not from the
		/// pane.
		/// </summary>
		ImageList ICustomMdiTab.ImageList{get{return this.Manager.ImageList;}}
		Color ICustomMdiTab.ImageTransparentColor
		{
			get{return this.Manager.ImageTransparentColor;}
		}



		#endregion	ICustomMdiTab Implementations 		
	}
}
