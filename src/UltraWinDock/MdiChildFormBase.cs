/*
 * Shows a dockable pane as an MDI child form with a custom tab. The constructor copies the pane's
 * resolved close, maximize and minimize permissions, its text and its icon onto the form, and
 * subscribes to change events from the pane and the manager. The two handlers keep those values
 * and the form's visibility in sync, and Dispose removes both subscriptions. A user close first
 * raises a cancelable BeforePaneButtonClick in OnFormClosing, then AfterPaneButtonClick at the end
 * of Dispose, with isUserClosingForm carrying the state between the two. The ICustomMdiTab members
 * supply tab text, image, width, appearance and three context-menu items from the pane.
 * MdiChildForm adds message handling for a non-client right-click menu and for the pane's minimum
 * and maximum sizes.
 */
#region Using directives
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;
using Infragistics.Win.IGControls;
using Infragistics.Win.AppStyling;

using Shared = Infragistics.Shared;
#endregion // Using directives

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A base class for mdi child form implementations.
	/// </summary>
	public class MdiChildFormBase : System.Windows.Forms.Form, ICustomMdiTab
	{
		#region Member Variables

		private DockableControlPane		pane;
		private UltraDockManager		manager;
		/// <summary>
		/// The three menu items are created on the first InitializeMenu call and reused afterwards,
		/// with only their text and enabled state refreshed. Dispose disposes them and sets them to
		/// null.
		/// </summary>
		private ContextMenuItem			dockableMenuItem;
		private ContextMenuItem			hideMenuItem;
		private ContextMenuItem			floatingMenuItem;
		/// <summary>
		/// Stored only for ICustomMdiTab.IsMdiTab; nothing else in this class reads it.
		/// </summary>
		private bool					isMdiTab;
		/// <summary>
		/// Set in OnFormClosing for a user-initiated close that was not canceled. Dispose reads it
		/// once to raise AfterPaneButtonClick, then clears it.
		/// </summary>
		private bool					isUserClosingForm;

		#endregion //Member Variables
	
		#region Constructor

		internal MdiChildFormBase(DockableControlPane pane, UltraDockManager manager)
		{
			this.pane = pane;
			this.manager = manager;

			// add a change notification subscribers for property changes
			//
			pane.SubObjectPropChanged	  += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
			// Both handlers are removed in Dispose. Without that, the pane and the manager would
			// keep referencing the form through their event lists.
			manager.PropertyChanged		  += new PropertyChangedEventHandler(this.OnDockManagerPropertyChanged);

			this.ControlBox		  = this.Pane.SettingsResolved.AllowClose	  == DefaultableBoolean.True;
			this.MaximizeBox	  = this.Pane.SettingsResolved.AllowMaximize  == DefaultableBoolean.True;
			this.MinimizeBox	  = this.Pane.SettingsResolved.AllowMinimize  == DefaultableBoolean.True;

			string text = this.Pane.Text;

			// A null or empty pane text becomes a single space before it is used as the caption.
			// OnSubObjectPropChanged applies the same rule.
			if (text == null || text.Length == 0)
				text = " ";

			this.Text = text;
			this.Icon = this.Pane.MdiChildIcon;
		}

		#endregion //Constructor	

		#region Properties

		/// <summary>
		/// Returns the <see cref="DockableControlPane"/> associated with the form.
		/// </summary>
		public DockableControlPane Pane
		{
			get { return this.pane; }
		}

		/// <summary>
		/// Returns true if the form is running in a full trust environment.
		/// </summary>
		protected virtual bool IsFullTrust
		{
			// MdiChildForm overrides this to return true.
			get { return false; }
		}

		/// <summary>
		/// Returns the <see cref="UltraDockManager"/> associated with the form.
		/// </summary>
		public UltraDockManager Manager
		{
			get { return this.manager; }
		}

		#endregion //Properties	

		#region Base Class Overrides

		#region OnParentChanged

		/// <summary>
		/// Raises the <see cref="Form.ParentChanged"/> event
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
		}

		#endregion //OnParentChanged	

		#region OnHandleCreated

		/// <summary>
		/// Raises the HandleCreated event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			// Call the UltraDockManager to see of the TreeView tooltip window handle
			// has to be reset
			//
			if (this.Manager != null)
				this.Manager.ResetTreeToolTips(this);

		}

		#endregion //OnHandleCreated	

		#region OnFormClosing

		/// <summary>
		/// Raises the FormClosing event.
		/// </summary>
		/// <param name="e">An FormClosingEventArgs that contains the event data.</param>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// The base call runs first, so FormClosing subscribers can cancel before any
			// pane-button event is raised.
			base.OnFormClosing (e);
			
			if (!e.Cancel)
			{
				// Only CloseReason.UserClosing counts. Closes from application exit, Windows
				// shutdown or the MDI parent closing leave the flag false and raise no pane-button
				// events.
				this.isUserClosingForm = e.CloseReason == CloseReason.UserClosing;

				if (this.isUserClosingForm )
				{
					CancelablePaneButtonEventArgs args = new CancelablePaneButtonEventArgs(this.Pane, PaneButton.Close);

					// BeforePaneButtonClick handlers can veto the close; a cancel from them
					// cancels the form close.
					this.Manager.FireEvent(DockManagerEventIds.BeforePaneButtonClick, args);

					if ( args.Cancel )
					{
						e.Cancel = true;
						this.isUserClosingForm = false;
					}
				}
			}
		}

		#endregion //OnFormClosing	

		#endregion //Base Class Overrides	
	
		#region Event handling

		private void OnDockManagerPropertyChanged(object sender, Shared.PropertyChangedEventArgs e)
		{
			// if a property got changed on a pane we need to skip it here
			if (null != e.ChangeInfo.FindTrigger(this.Pane))
				return;

			PropChangeInfo propChange = e.ChangeInfo.FindTrigger(null);

			// Visibility and enabled state are refreshed for every manager change whose trigger
			// chain does not include this pane, before the property id is even checked.
			this.Visible = this.manager.IsMdiChildVisible(this);
			this.Enabled = this.Manager.Enabled;

			// Ids from other enumerations stop here, after the refresh above has already run.
			if (!(propChange.PropId is PropertyIds))
				return;

			PropertyIds property = (PropertyIds)propChange.PropId;

			switch (property)
			{
				case PropertyIds.ShowCloseButton:
					this.ControlBox = this.Pane.SettingsResolved.AllowClose == DefaultableBoolean.True;
					break;

				case PropertyIds.ShowMaximizeButton:
					this.MaximizeBox = this.Pane.SettingsResolved.AllowMaximize == DefaultableBoolean.True;
					break;

				case PropertyIds.ShowMinimizeButton:
					this.MinimizeBox = this.Pane.SettingsResolved.AllowMinimize == DefaultableBoolean.True;
					break;
				case PropertyIds.Closed:
					this.Visible = this.manager.IsMdiChildVisible(this);
					break;
			}
		}

		private void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Once the form is disposed, notifications are ignored.
			if (this.IsDisposed)
				return;

			propChange = propChange.FindTrigger( null);

			if (!(propChange.PropId is PropertyIds))
				return;

			PropertyIds property = (PropertyIds)propChange.PropId;

			switch (property)
			{
				case PropertyIds.ShowCloseButton:
					ControlBox = Pane.SettingsResolved.AllowClose == DefaultableBoolean.True;
					break;

				case PropertyIds.ShowMaximizeButton:
					MaximizeBox = Pane.SettingsResolved.AllowMaximize == DefaultableBoolean.True;
					break;

				case PropertyIds.ShowMinimizeButton:
					MinimizeBox = Pane.SettingsResolved.AllowMinimize == DefaultableBoolean.True;
					break;
				case PropertyIds.Closed:
				// Any change to Closed or IsMdiChild makes the manager decide visibility again.
				case PropertyIds.IsMdiChild:
					this.Visible = this.manager.IsMdiChildVisible(this);
					break;
				case PropertyIds.Text:
				case PropertyIds.TextTab:
					// Compares against the raw pane text. When the pane text is empty, the caption
					// holds " ", so the two differ and the caption is reassigned on every Text or
					// TextTab change.
					if (this.Text != this.Pane.Text)
					{
						string text = this.Pane.Text;

						if (text == null || text.Length == 0)
							text = " ";

						this.Text = text;
					}
					break;
				case PropertyIds.MdiChildIcon:
					this.Icon = this.Pane.MdiChildIcon;
					break;
			}
		}
		
		private void OnMenuItemDockableClicked(object sender, EventArgs e)
		{
			// The Dockable menu item toggles the pane's MDI-child state.
			this.Pane.IsMdiChild = !this.Pane.IsMdiChild;
		}

		private void OnMenuItemHideClicked(object sender, EventArgs e)
		{
			// Hide goes through the pane's normal Close button processing, so the button's
			// behaviour rules and events apply.
			this.Pane.ProcessButtonClick(PaneButton.Close, null);
		}

		private void OnMenuItemFloatingClicked(object sender, EventArgs e)
		{
			// The Floating menu item switches the pane's dock state.
			this.Pane.ToggleDockState();
		}
		#endregion //Event handling

		#region Base class overrides

		#region Dispose

		/// <summary>
		/// Releases the resources used by this instance component.
		/// </summary>
		/// <param name="disposing">Indicates if the managed objects should be disposed.</param>
		protected override void Dispose(bool disposing)
		{		
			// Order matters here. The pane is marked closed and its container is moved back to its
			// parent's control, but only if the pane is still an MDI child and the manager is
			// neither disposing nor toggling MDI state. After that, the menu items are released,
			// the events detached and the manager notified. The close event is raised only after
			// base.Dispose.
			if (disposing)
			{			
				// When our pane is disposed, it will close us. Indirectly, while
				// in the closing event we will tell the manager to convert us to
				// a nested dockable again and we wind up back into the NestPane
				// method.
				//
				if (this.Pane != null && this.Pane.IsMdiChild && !this.manager.IsDisposing && !this.manager.IsTogglingMdiChildState)
				{
					this.Pane.Closed = true;
					
					// also, don't allow it to be visible to it doesn't show up on top of the form
					// until after we are disposed.
					if (this.Pane.Container != null)
					{
						// turn off visiblity and return it to its original
						// parent immediately
						this.Pane.Container.Visible = false;
						this.manager.ReparentControl(this.Pane.Container, this.Pane.Parent.ContainingControl);
					}
				}

				if (this.dockableMenuItem != null)
				{
					this.dockableMenuItem.Dispose();
					this.dockableMenuItem = null;
				}

				if (this.hideMenuItem != null)
				{
					this.hideMenuItem.Dispose();
					this.hideMenuItem = null;
				}

				if (this.floatingMenuItem != null)
				{
					this.floatingMenuItem.Dispose();
					this.floatingMenuItem = null;
				}

				if (this.manager != null)
				{
					this.manager.PropertyChanged -= new PropertyChangedEventHandler(this.OnDockManagerPropertyChanged);
					this.manager.OnMdiChildDisposed(this);
				}

				if (this.pane != null)
				{
					this.pane.SubObjectPropChanged	-= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				}
			}
			
			base.Dispose( disposing );


			// Runs after base.Dispose, so AfterPaneButtonClick fires once the form is gone.
			// Clearing the flag keeps a second Dispose call from raising the event again.
			if (null != this.pane && this.isUserClosingForm)
			{
				this.isUserClosingForm = false;

				if (null != this.Manager)
					this.Manager.FireEvent(DockManagerEventIds.AfterPaneButtonClick, new PaneButtonEventArgs(this.Pane, PaneButton.Close));
			}
		}

		#endregion //Dispose
		#endregion //Base class overrides

		#region ICustomMdiTab Interface implementation

		void ICustomMdiTab.InitializeMenu(ContextMenuManager menu)
		{
			// The items are created again each time the menu is built; the previous items are
			// disposed first. Their enabled state follows the pane's current Close-button state
			// and AllowFloating.
			if (this.dockableMenuItem != null)
				this.dockableMenuItem.Dispose();
			this.dockableMenuItem = menu.MenuItems.Add(string.Empty, new EventHandler(this.OnMenuItemDockableClicked));

			this.dockableMenuItem.Text = SR.GetString("ContextMenuDockable");

			if (this.hideMenuItem != null)
				this.hideMenuItem.Dispose();
			this.hideMenuItem = menu.MenuItems.Add(string.Empty, new EventHandler(this.OnMenuItemHideClicked));

			this.hideMenuItem.Text = SR.GetString("ContextMenuHide");
			this.hideMenuItem.Enabled = this.Pane.IsButtonEnabled(PaneButton.Close);

			if (this.floatingMenuItem != null)
				this.floatingMenuItem.Dispose();
			this.floatingMenuItem = menu.MenuItems.Add(string.Empty, new EventHandler(this.OnMenuItemFloatingClicked));

			this.floatingMenuItem.Text = SR.GetString("ContextMenuFloating");
			this.floatingMenuItem.Enabled = this.Pane.SettingsResolved.AllowFloating == DefaultableBoolean.True;

			menu.MenuItems.AddSeparator();
		}

		void ICustomMdiTab.ResolveAppearance(Infragistics.Win.UltraWinTabs.TabState tabState, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.UIRole role, ResolutionOrder resolutionOrder)
		{
			// The Active, Hot and Selected bits of tabState become the three flags passed to the
			// pane's tab-appearance resolution, and the role's resolution order is wrapped in a
			// ResolutionOrderInfo.
			this.Pane.SettingsResolved.ResolveTabAppearance(
				ref appearance, 
				ref requestedProps,
				(tabState & TabState.Active) != 0,
				(tabState & TabState.Hot) != 0,
				(tabState & TabState.Selected) != 0,
				false,
				true,
				role,
				new Infragistics.Win.AppStyling.ResolutionOrderInfo(resolutionOrder));
		}

		/// <summary>
		/// Returns true to signify that a close button should be rendered on the tab.
		/// </summary>
		bool ICustomMdiTab.AllowClose { get { return this.Pane.SettingsResolved.AllowClose == DefaultableBoolean.True;} }
		bool ICustomMdiTab.IsMdiTab { get { return this.isMdiTab; } set { this.isMdiTab = value; } }

		void ICustomMdiTab.Close() { this.Close(); }

		/// <summary>
		/// Returns the width for the tab. A value of -1 indicates that the tab width should be determined from its contents.
		/// </summary>
		int ICustomMdiTab.TabWidth { get { return this.Pane.SettingsResolved.TabWidth; } }

		/// <summary>
		/// The pane's InternalId serves as the tab identity.
		/// </summary>
		object ICustomMdiTab.UniqueId { get { return this.Pane.InternalId; } }

		DefaultableBoolean ICustomMdiTab.HotTrack { get { return DefaultableBoolean.Default; } }

		/// <summary>
		/// Returns the text to be displayed for the tab.
		/// </summary>
		string ICustomMdiTab.Text { get { return this.Pane.TextTabResolved; } }

		string ICustomMdiTab.ToolTip { get { return this.Pane.ToolTipTab; } }

		/// <summary>
		/// Returns true if an image should be displayed on the tab.
		/// </summary>
		bool ICustomMdiTab.HasTabImage { get { return Pane.SettingsResolved.HasTabImage; } }

		ImageList ICustomMdiTab.ImageList { get { return this.Manager.ImageList; } }
		Color ICustomMdiTab.ImageTransparentColor { get { return this.Manager.ImageTransparentColor; } }
		#endregion
	}

	/// <summary>
	/// A simple implementation of a mdi child form for use in a full trust environment.
	/// </summary>
	public class MdiChildForm : MdiChildFormBase
	{
		internal MdiChildForm(DockableControlPane pane, UltraDockManager manager) : base(pane, manager)
		{
		}

		/// <summary>
		/// Returns true if the form is running in a full trust environment.
		/// </summary>
		protected override bool IsFullTrust
		{
			get { return true;}
		}

		/// <summary>
		/// Called to process windows messages.
		/// </summary>
		/// <param name="message">WindowMessage to be processed.</param>
		protected override void WndProc(ref System.Windows.Forms.Message message)
		{
			if (message.Msg == 0xA5) // WM_NCRBUTTONUP
			{
				// The base handler runs first. The manager's context menu is shown only when
				// ContextMenuManager reports a Windows Forms context menu for this form, and
				// nothing is shown if the form was disposed during base processing.
				base.WndProc(ref message);

				bool hasWindowsFormsContextMenu = ContextMenuManager.HasWindowsFormsContextMenu(this);

				if (hasWindowsFormsContextMenu)
				{
					if (this.Disposing || this.IsDisposed)
						return;

					// For non-client mouse messages, LParam packs screen coordinates with x in the
					// low 16 bits and y in the high bits. For example, 0x00C80064 gives x=100 and
					// y=200, which are then converted to client coordinates for Show.
					int lParam = message.LParam.ToInt32();
					int x = (short)(lParam & 0xFFFF);
					int y = lParam >> 16;

					System.Drawing.Point clientPt = this.PointToClient( new Point( x, y ) );

					if (this.Manager != null)
						this.Manager.ContextMenu.Show(this, clientPt);
				}

				return;
			}
			else if (message.Msg == NativeWindowMethods.WM_GETMINMAXINFO)
			{
				// Take into account the minimum and maximum size of the "group" ( tabpage ). We don't
				// want to pass the event to the control anymore.
				//
				base.WndProc( ref message );

				// The base handler fills MINMAXINFO with system defaults first. If the pane has
				// neither a minimum nor a maximum size, those defaults are kept and the message is
				// marked handled.
				System.Drawing.Size minSz = this.Pane.ActualMinimumSize, maxSz = this.Pane.ActualMaximumSize;

				if ( minSz.IsEmpty && maxSz.IsEmpty )
				{
					message.Result = new System.IntPtr( 0 );
					return;
				}

				// The structure is read from LParam, adjusted, and written back to the same memory
				// below.
				NativeWindowMethods.MINMAXINFO mmi = (NativeWindowMethods.MINMAXINFO)System.Runtime.InteropServices.Marshal.PtrToStructure( message.LParam, typeof( NativeWindowMethods.MINMAXINFO ) );

				// We need to adjust the sizes by non-client region subtracted from them as their
				// caption would be excluded.
				//
				System.IntPtr wl = NativeWindowMethods.GetWindowLong( this.Handle, NativeWindowMethods.GWL_STYLE );
				int style = (int)wl.ToInt64( );
				wl = NativeWindowMethods.GetWindowLong( this.Handle, NativeWindowMethods.GWL_EXSTYLE );
				int exStyle = (int)wl.ToInt64( );

				bool shouldAddMenu = Infragistics.Win.IGControls.ContextMenuManager.HasWindowsFormsMainMenu( this );

				// The pane sizes are client sizes, so AdjustWindowRectEx grows them by the border,
				// the caption and, when present, the main menu for the current styles. For
				// example, a 200x100 minimum with 4-pixel borders and a 20-pixel caption becomes
				// 208x128. A zero width or height keeps the system value for that axis.
				if ( ! minSz.IsEmpty )
				{
					NativeWindowMethods.RECT rect = NativeWindowMethods.RECT.FromLTWH(
						0, 0, minSz.Width, minSz.Height );

					NativeWindowMethods.AdjustWindowRectEx( ref rect, style, shouldAddMenu, exStyle );

						mmi.ptMinTrackSize = new NativeWindowMethods.POINT(
							minSz.Width != 0 ? rect.Right - rect.Left : mmi.ptMinTrackSize.X,
							minSz.Height!= 0 ? rect.Bottom - rect.Top : mmi.ptMinTrackSize.Y );

				}

				if ( ! maxSz.IsEmpty )
				{
					NativeWindowMethods.RECT rect = NativeWindowMethods.RECT.FromLTWH(
						0, 0, maxSz.Width, maxSz.Height );

					NativeWindowMethods.AdjustWindowRectEx( ref rect, style, shouldAddMenu, exStyle );

					mmi.ptMaxTrackSize = new NativeWindowMethods.POINT(
						maxSz.Width != 0 ? rect.Right - rect.Left : mmi.ptMaxTrackSize.X,
						maxSz.Height!= 0 ? rect.Bottom - rect.Top : mmi.ptMaxTrackSize.Y );
				}

				System.Runtime.InteropServices.Marshal.StructureToPtr( mmi, message.LParam, true );
				// A zero result tells Windows the message was processed.
				message.Result = new System.IntPtr( 0 );
				return;
			}

			// All other messages get the default Form handling.
			base.WndProc(ref message);

			
		}
	}
}
