/*
 * Keeps the dock manager's hosted controls in step with its state: it repaints unpinned tab areas
 * and pane windows, keeps an id-to-pane lookup, shows tooltips and default context menus, and
 * routes mnemonics and AllowDrop to its controls. The lookup is rebuilt lazily.
 * IncrementPanesCollectionVersion marks it stale, and UpdatePanesCollection rebuilds it only when
 * the version differs from the one last seen. Only one tooltip exists at a time, and every show
 * first disposes the previous one. The ContextMenu property creates one ContextMenuManager and
 * hooks OnMenuPopup to it. That handler fills the menu with items tagged by MenuItemInfo, and
 * OnMenuItemClick reads the tag back to perform the action.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Runtime.Serialization;
using Infragistics.Win.UltraWinDock.Design;
using Infragistics.Win.IGControls;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
	public partial class UltraDockManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, IPersistComponentSettings
	{
		#region InvalidateUnpinnedTabAreas

		/// <summary>
		/// Does nothing while the manager is initializing. When recalculateSize is true, each
		/// area's tab groups are dirtied and the area is resized before its elements are
		/// invalidated, so the repaint uses the new size.
		/// </summary>
		private void InvalidateUnpinnedTabAreas( bool dirtyChildElements, bool recalculateSize )
		{
			if ( this.IsInitializing )
				return;

			foreach ( UnpinnedTabArea area in this.UnpinnedTabAreas )
			{
				if ( recalculateSize )
				{
					if ( null == area )
						continue;

					// Tab groups are dirtied before UpdateSize so the new size is worked out from
					// the groups' current state.
					foreach ( UnpinnedTabManager tabGroup in area.TabGroups )
						tabGroup.Dirty( true, false, true );

					area.UpdateSize( );
				}

				this.InvalidateUIElements( area, dirtyChildElements, false, false );
			}
		}

		#endregion // InvalidateUnpinnedTabAreas

		#region InvalidatePaneControls

		/// <summary>
		/// Docking areas and floating windows are always invalidated, but dockable windows only
		/// when includeDockableWindows is set. invalidateChildControls is passed straight through
		/// to each InvalidateUIElements call.
		/// </summary>
		private void InvalidatePaneControls( bool dirtyChildElements, bool invalidateChildControls, bool includeDockableWindows )
		{
			if ( this.IsInitializing )
				return;

			foreach ( WindowDockingArea dockingArea in this.WindowDockingAreas )
				this.InvalidateUIElements( dockingArea, dirtyChildElements, false, invalidateChildControls );
			
			foreach ( FloatingWindowContainer floatingWindow in this.FloatingWindows )
				this.InvalidateUIElements( floatingWindow, dirtyChildElements, false, invalidateChildControls );

			if ( includeDockableWindows )
			{
				foreach ( DockableWindow window in this.DockableWindows )
					this.InvalidateUIElements( window, dirtyChildElements, false, invalidateChildControls );
			}
		}

		#endregion // InvalidatePaneControls
		
		#region Panes Collection

		#region IncrementPanesCollectionVersion

		/// <summary>
		/// The counter wraps by hand instead of overflowing: 2147483647 becomes -2147483648, and a
		/// checked context can never throw here. Any change still differs from
		/// lastCheckedPanesCollectionVersion, so the next UpdatePanesCollection rebuilds.
		/// </summary>
		private void IncrementPanesCollectionVersion()
		{
			if (this.panesCollectionVersion == Int32.MaxValue)
				this.panesCollectionVersion = Int32.MinValue;
			else
				this.panesCollectionVersion++;

			// Clearing right away drops references to panes that may have been removed, even
			// before the next rebuild.
			if (this.panesCollection != null)
				this.panesCollection.Clear();
		}

		#endregion // IncrementPanesCollectionVersion

		#region UpdatePanesCollection

		/// <summary>
		/// Rebuilds in three steps: dock areas with their nested panes, then control panes not yet
		/// added, then a pass that clears parent ids pointing at panes no longer present. It
		/// returns at once while unhooking.
		/// </summary>
		private void UpdatePanesCollection()
		{
			if (this.IsUnhooking)
				return;

			// Matching versions mean nothing has changed since the last rebuild, so the cached
			// dictionary is current.
			if (this.lastCheckedPanesCollectionVersion == this.panesCollectionVersion)
				return;

			this.lastCheckedPanesCollectionVersion = this.panesCollectionVersion;

			// The dictionary starts with room for 10 entries and uses case-sensitive keys, which
			// are the panes' InternalIdString values.
			if (this.panesCollection == null)
				this.panesCollection = new HybridDictionary(10, false);
			else
				this.panesCollection.Clear();

			if (this.dockAreas != null)
			{
				foreach (DockAreaPane dockAreaPane in this.DockAreas)
				{
					// Unlike the guarded add for control panes below, this Add throws on a key
					// that is already present. So ids across the dock area tree must be unique.
					this.panesCollection.Add(dockAreaPane.InternalIdString, dockAreaPane);

					if (dockAreaPane.HasChildPanes())
						this.AddChildPanes(dockAreaPane);
				}
			}

			if (this.controlPanes != null)
			{
				foreach (DockableControlPane controlPane in this.ControlPanes)
				{
					// Control panes already reached through the dock area tree are skipped, so
					// each pane is stored once.
					if (!this.panesCollection.Contains(controlPane.InternalIdString))
						this.panesCollection.Add(controlPane.InternalIdString, controlPane);
				}
			}

			// Only panes with a dock area are checked. A docked area validates the pane's
			// ParentDockedId and any other state validates its ParentFloatingId. A non-empty id
			// whose Guid.ToString form is not a key is cleared to null.
			foreach (DictionaryEntry entry in this.panesCollection)
			{
				DockablePaneBase pane = entry.Value as DockablePaneBase;

				if (!(pane is DockAreaPane))
				{
					DockAreaPane dockArea = pane.DockAreaPane;

					// Reset the pane's parent id if it is no longer in the collection.
					if (dockArea != null)
					{
						if (dockArea.DockedState == DockedState.Docked)
						{
							if (pane.ParentDockedId != Guid.Empty && !this.panesCollection.Contains(pane.ParentDockedId.ToString()))
								pane.SetParentDocked(null);
						}
						else
						{
							if (pane.ParentFloatingId != Guid.Empty && !this.panesCollection.Contains(pane.ParentFloatingId.ToString()))
								pane.SetParentFloating(null);
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks the group depth first, adding every descendant and recursing into nested groups. A
		/// null group adds nothing.
		/// </summary>
		private void AddChildPanes(DockableGroupPane group)
		{
			if (group == null)
				return;

			foreach (DockablePaneBase pane in group.Panes)
			{
				this.panesCollection.Add(pane.InternalIdString, pane);

				if (pane is DockableGroupPane)
					this.AddChildPanes((DockableGroupPane)pane);
			}
		}

		#endregion // UpdatePanesCollection

		#region PanesCollection Properties

		/// <summary>
		/// Read-only view of the counter that IncrementPanesCollectionVersion advances.
		/// </summary>
		private int PanesCollectionVersion
		{
			get
			{
				return this.panesCollectionVersion;
			}
		}

		/// <summary>
		/// Read-only view of the version recorded by the last rebuild.
		/// </summary>
		private int LastCheckedPanesCollectionVersion
		{
			get
			{
				return this.lastCheckedPanesCollectionVersion;
			}
		}

		#endregion // PanesCollection Properties

		#endregion // Panes Collection

		#region ShowUnpinnedToolTip

		/// <summary>
		/// Shows a tooltip in the unpinned tab area
		/// </summary>
		/// <param name="pane">DockablePaneBase for which to get unpinned area and thus the control over which to show the tooltip.</param>
		/// <param name="tooltip">Tooltip to show.</param>
		internal void ShowUnpinnedToolTip(DockableControlPane pane, string tooltip)
		{
			// Only unpinned panes get this tooltip. It is shown over the unpinned tab area holding
			// the pane, with showAlways set.
			if (pane == null || (!pane.IsUnpinned))
				return;

			UnpinnedTabArea unpinnedTabArea = this.GetUnpinnedAreaForPane(pane);

			if (unpinnedTabArea == null)
				return;

            this.ShowToolTip((Control)unpinnedTabArea, tooltip, true);
		}

		#endregion //ShowUnpinnedToolTip

		#region ShowToolTip

		internal void ShowToolTip( UIElement element, string tooltip, bool showAlways )
		{
			// A null element throws ArgumentNullException with a localized message. Otherwise the
			// call is forwarded with the element's hosting control.
			if ( element == null )
				throw new ArgumentNullException( SR.GetString("LE_V2_Exception_49") );

			this.ShowToolTip( element.Control, tooltip, showAlways );
		}

		internal void ShowToolTip( Control control, string tooltip, bool showAlways )
		{
			// No tooltips are shown at design time.
			if ( this.IsDesignMode )
				return;

			if ( control == null )
				return;

			// The old tooltip is hidden and disposed before the ShowToolTips and text checks. So a
			// call with null or empty text also hides the current tooltip.
			this.HideToolTip( );

			// If the dock manager itself doesn't have ShowTooltips set to
			// true then just return
			//
			if ( !this.ShowToolTips )
				return;

			if ( tooltip == null || tooltip.Length == 0 )
				return;

			// AllWindows UIPermission is asserted when Utilities.CanAssert allows it. The assert
			// is reverted at once if any form is active, and otherwise stays in effect for the
			// rest of this call, including Show. A SecurityException is swallowed and the tooltip
			// is still shown.
			if ( showAlways )
			{
				// Assert window permissions so that the tooltip can be shown.
				System.Security.Permissions.UIPermission allWindowsUIPermission = new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows );
                
				try
				{
					if (Utilities.CanAssert)
					    allWindowsUIPermission.Assert();

					//	If there is at least one form active, revert the above assert.
                    if (null != System.Windows.Forms.Form.ActiveForm)
					    System.Security.CodeAccessPermission.RevertAssert();
				}
				catch ( System.Security.SecurityException ) { }
			}

			// HideToolTip has just disposed and cleared the field, so a new ToolTip bound to the
			// current control and ComponentRole is created on every show.
			if ( null == this.tooltip )
			{
				this.tooltip = new ToolTip( control, this.ComponentRole );
			}

			this.tooltip.ToolTipText = tooltip;
			this.tooltip.Show( );

			UltraDockManager.ResetCursorPosition();
		}

		/// <summary>
		/// Hides, disposes and clears the single tooltip, so the next ShowToolTip builds a fresh
		/// one. It does nothing at design time or when no tooltip exists.
		/// </summary>
		internal void HideToolTip( )
		{
			if ( this.IsDesignMode )
				return;

			if ( null == this.tooltip )
				return;

			this.tooltip.Hide( );
			this.tooltip.Dispose( );
			this.tooltip = null;
		}
		#endregion //ShowToolTip

		#region ContextMenu

		/// <summary>
		/// The manager is created once, and Popup is hooked only at creation so the handler is
		/// never attached twice. Every get reapplies touch metrics, style and right-to-left, so the
		/// menu always reflects current settings.
		/// </summary>
		internal ContextMenuManager ContextMenu
		{
			get
			{
				if ( this.contextMenuManager == null )
				{
					this.contextMenuManager = new ContextMenuManager( );
					this.contextMenuManager.Popup += new EventHandler( this.OnMenuPopup );
				}

				this.contextMenuManager.TouchMetricsEnabled = this.AreTouchMetricsEnabled;

				WindowStyle windowStyle = this.WindowStyleResolved;
				// Office2003, VisualStudio2005, Office2007 and VisualStudio2008 map to the
				// matching menu style. Any other resolved window style falls back to OfficeXP.
				if ( windowStyle == WindowStyle.Office2003 )
					contextMenuManager.Style = MenuStyle.Office2003;
				else if ( windowStyle == WindowStyle.VisualStudio2005 )
					contextMenuManager.Style = MenuStyle.VisualStudio2005;
				else if ( windowStyle == WindowStyle.Office2007 )
					contextMenuManager.Style = MenuStyle.Office2007;
				else if ( windowStyle == WindowStyle.VisualStudio2008 )
					contextMenuManager.Style = MenuStyle.VisualStudio2008;
				else
					contextMenuManager.Style = MenuStyle.OfficeXP;

				contextMenuManager.RightToLeft = this.IsHostRightToLeft ? RightToLeft.Yes : RightToLeft.No;

				return this.contextMenuManager;
			}
		}

		private void AddContextMenu(Control control)
		{
			if ( this.IsDesignMode )
				return;

			if ( control == null )
				return;

			this.ContextMenu.ApplyToControl(control);
		}

		private void RemoveContextMenu(Control control)
		{
			if ( this.IsDesignMode )
				return;

			if ( control != null )
				this.ContextMenu.RemoveFromControlIfNeeded(control);
		}

		/// <summary>
		/// useDefaultContextMenus decides whether the shared menu is attached to the control or
		/// removed from it.
		/// </summary>
		private void InitializeContextMenu(Control control)
		{
			if ( this.useDefaultContextMenus )
				this.AddContextMenu(control);
			else
				this.RemoveContextMenu(control);
		}

		/// <summary>
		/// Applies that choice to every unpinned tab area, dockable window, docking area and MDI
		/// child form. It does nothing at design time.
		/// </summary>
		private void InitializeContextMenus()
		{
			if ( this.IsDesignMode )
				return;

			foreach (UnpinnedTabArea control in this.UnpinnedTabAreas )
				this.InitializeContextMenu(control);

			foreach ( DockableWindow control in this.DockableWindows )
				this.InitializeContextMenu(control);

			foreach ( WindowDockingArea control in this.WindowDockingAreas )
				this.InitializeContextMenu(control);

			foreach ( MdiChildFormBase control in this.MdiChildForms )
				this.InitializeContextMenu(control);
		}

		/// <summary>
		/// One delegate instance is cached, so every menu item subscribes the same handler object.
		/// </summary>
		private EventHandler MenuItemClickHandler
		{
			get
			{
				if ( this.menuItemClickHandler == null )
					this.menuItemClickHandler = new EventHandler(this.OnMenuItemClick);

				return this.menuItemClickHandler;
			}
		}

		/// <summary>
		/// Casts the item's Tag to MenuItemInfo to get the target pane and the action. IsInView
		/// events are suspended while the action runs and resumed in finally, and any exception
		/// thrown by the action is swallowed.
		/// </summary>
		private void OnMenuItemClick(object sender, System.EventArgs e)
		{
			ContextMenuItem item = sender as ContextMenuItem;

			if (item == null)
				return;

			try
			{
				this.SuspendIsInViewEvents();

				MenuItemInfo info = (MenuItemInfo)item.Tag;
				DockablePaneBase pane = info.pane;
				MenuItemAction action = info.action;

				switch ( action )
				{
					case MenuItemAction.Hide:
						pane.ProcessButtonClick( PaneButton.Close, null );
						break;

					case MenuItemAction.Float:
						pane.ToggleDockState( );
						break;

					case MenuItemAction.AutoHide:
						pane.ProcessButtonClick( PaneButton.Pin, null );
						break;

					// An unpinned control pane is flown out rather than activated.
					case MenuItemAction.Activate:
						DockableControlPane controlPane = pane as DockableControlPane;
						if ( controlPane != null && controlPane.IsUnpinned )
							((DockableControlPane)pane).Flyout(true, true);
						else
							pane.Activate();
						break;

					case MenuItemAction.MdiChild:
						DockableControlPane dockableControlPane = pane as DockableControlPane;
						if ( dockableControlPane != null )
						{
							// Toggles the pane between MDI child and dockable display.
							dockableControlPane.IsMdiChild = !dockableControlPane.IsMdiChild;
						}
						break;
				}
			}
			catch {}
			finally
			{
				this.ResumeIsInViewEvents(true);
			}
		}

		/// <summary>
		/// Rebuilds the menu on each popup. Items are cleared first, so a null or disposed source
		/// control leaves the menu empty.
		/// </summary>
		private void OnMenuPopup(object sender, System.EventArgs e)
		{
			Point position = Control.MousePosition;

			Control control = this.ContextMenu.SourceControl;

			this.ContextMenu.MenuItems.Clear();

			if ( ( control == null ) || ( control.IsDisposed == true ) )
				return;

			// For an mdi child form the context menu provides the options of a child window.
			//
			if ( control is MdiChildFormBase )
			{
				// An MDI child form gets Hide, Floating and Dockable items. Only Hide and Floating
				// have their enabled state set from the pane.
				MdiChildFormBase mdiChildForm = ( MdiChildFormBase )control;
				DockableControlPane pane = mdiChildForm.Pane;

				ContextMenuItem hide = this.ContextMenu.MenuItems.Add();
				ContextMenuItem floating = this.ContextMenu.MenuItems.Add();
				ContextMenuItem dockable = this.ContextMenu.MenuItems.Add();

				hide.Text = SR.GetString("ContextMenuHide");
				floating.Text = SR.GetString("ContextMenuFloating");
				dockable.Text = SR.GetString("ContextMenuDockable");

				hide.Click += this.MenuItemClickHandler;
				floating.Click += this.MenuItemClickHandler;
				dockable.Click += this.MenuItemClickHandler;

				hide.Tag = new MenuItemInfo( pane, MenuItemAction.Hide );
				floating.Tag = new MenuItemInfo( pane, MenuItemAction.Float );
				dockable.Tag = new MenuItemInfo( pane, MenuItemAction.MdiChild );

				hide.Enabled = pane.IsButtonEnabled( PaneButton.Close );
				floating.Enabled = pane.SettingsResolved.AllowFloating == DefaultableBoolean.True;

				return;
			}

			// The mouse position is converted to client coordinates. A pointer outside the client
			// rectangle skips the child-control check below and goes on to build the menu.
			position = control.PointToClient(position);
			Rectangle rect = control.ClientRectangle;
			bool isMouse = rect.Contains(position);

			// If the menu was displayed because the mouse was right clicked, check whether a child
			// control lies under the mouse. In that case the menu is left empty.
			if(isMouse == true)
			{
				try
				{
					// The assert lets GetChildAtPoint run. If a visible child lies under the
					// pointer, the method returns with the menu empty. If not, the assert is
					// reverted. A SecurityException is swallowed and the menu is still built.
					System.Security.Permissions.UIPermission allWindowsUIPermission = new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows );

					if (Utilities.CanAssert)
						allWindowsUIPermission.Assert();

					if(control.GetChildAtPoint(position, GetChildAtPointSkip.Invisible) == null)
						System.Security.CodeAccessPermission.RevertAssert();
					else
						return;

				}
				catch ( System.Security.SecurityException ) { }

			}

			// An unpinned tab area lists one Activate item per tab, across all its tab groups,
			// labelled with the tab's text.
			if (control is UnpinnedTabArea)
			{
				UnpinnedTabArea area = (UnpinnedTabArea)control;

				foreach (UnpinnedTabManager tabManager in area.TabGroups)
				{
					foreach (Infragistics.Win.UltraWinTabs.ITabItem tab in tabManager.Tabs)
					{
						DockablePaneBase pane = tab as DockablePaneBase;

						ContextMenuItem item = this.ContextMenu.MenuItems.Add();

						item.Text = tab.Text;
						item.Tag = new MenuItemInfo( pane, MenuItemAction.Activate );
						item.Click += this.MenuItemClickHandler;
					}
				}
			}
			else if (control is WindowDockingArea || control is DockableWindow)
			{
				UIElement mainElement = ((IUltraControlElement)control).MainUIElement;

				// Hit-tests the main element at the pointer. No element, a splitter, or no pane in
				// the element's context all leave the menu empty.
				UIElement element = mainElement.ElementFromPoint(position);

				if (element == null)
					return;

				if (element is PaneSplitterUIElementBase)
					return;

				DockablePaneBase pane = element.GetContext( typeof( DockablePaneBase ) ) as DockablePaneBase;

				if (pane == null)
					return;

				UltraWinTabs.TabRowUIElement row = element.GetAncestor(typeof(UltraWinTabs.TabRowUIElement)) as UltraWinTabs.TabRowUIElement;

				// A click inside a tab row whose context is a group pane targets the group's
				// selected tab pane instead.
				if (row != null && pane is DockableGroupPane)
				{
					DockableGroupPane group = (DockableGroupPane)pane;
					pane = group.SelectedTabPane;
				}

				ContextMenuItem hide = this.ContextMenu.MenuItems.Add();
				ContextMenuItem floating = this.ContextMenu.MenuItems.Add();
				ContextMenuItem dockable = null; 
				ContextMenuItem autoHide = null;
				bool isFloating = pane.DockedState == DockedState.Floating;

				hide.Text = SR.GetString("ContextMenuHide");
				floating.Text = SR.GetString("ContextMenuFloating");
				
				hide.Click += this.MenuItemClickHandler;
				floating.Click += this.MenuItemClickHandler;
			
				hide.Tag = new MenuItemInfo( pane, MenuItemAction.Hide );
				floating.Tag = new MenuItemInfo( pane, MenuItemAction.Float );

				// The Dockable item is added only when MDI child forms can be created, the pane is
				// a control pane and its settings allow MDI child display. It is disabled for
				// unpinned panes.
				if (CanCreateMdiChildForms && pane is DockableControlPane &&
					pane.SettingsResolved.CanDisplayAsMdiChild == Infragistics.Win.DefaultableBoolean.True)
				{
					dockable = this.ContextMenu.MenuItems.Add();
					dockable.Text = SR.GetString("ContextMenuDockable");
					dockable.Click += this.MenuItemClickHandler;
					dockable.Tag = new MenuItemInfo( pane, MenuItemAction.MdiChild );
					dockable.Checked = true;

					// An unpinned pane can't be shown as an mdi child.
					if ( pane.IsUnpinned )
						dockable.Enabled = false;
				}

				// For unpinned panes Hide and Floating are disabled. Otherwise Hide follows the
				// Close button, and Floating follows AllowFloating only while the pane is docked.
				if ( pane.IsUnpinned )
				{
					hide.Enabled = false;
					floating.Enabled = false;
				}
				else
				{
					hide.Enabled = pane.IsButtonEnabled(PaneButton.Close);

					if (!isFloating)
						floating.Enabled = pane.SettingsResolved.AllowFloating == DefaultableBoolean.True;
				}

				floating.Checked = isFloating;

				// Auto Hide is offered only for docked panes while the pin button is shown. Its
				// check mark mirrors IsUnpinned and its enabled state follows the Pin button.
				if ( isFloating == false && this.ShowPinButton )
				{
					autoHide = this.ContextMenu.MenuItems.Add();
					autoHide.Text = SR.GetString("ContextMenuAutoHide");
					autoHide.Click += this.MenuItemClickHandler;
					autoHide.Tag = new MenuItemInfo( pane, MenuItemAction.AutoHide );
					autoHide.Checked = pane.IsUnpinned;
					autoHide.Enabled = pane.IsButtonEnabled(PaneButton.Pin);
				}
			}
		}
		#endregion //ContextMenu

		#region OnPropertyChanged
		/// <summary>
		/// Called when the value of a property value has changed
		/// </summary>
		/// <param name="e">info about the change</param>
		protected override void OnPropertyChanged( Infragistics.Win.PropertyChangedEventArgs e )
		{
			// Style-related property ids clear StyleUtils' cached values, and ShowCloseButton
			// dirties the tab managers. Both happen before the early returns below, so they also
			// run during initialization, disposal and stream loading.
			if ( e.ChangeInfo.PropId is PropertyIds )
			{
				PropertyIds propId = ( PropertyIds )e.ChangeInfo.PropId;

				switch ( propId )
				{
					case PropertyIds.BorderStyleUnpinnedTabArea:
					case PropertyIds.BorderStyleSplitterBars:
					case PropertyIds.CaptionButtonStyle:
					case PropertyIds.CaptionStyle:
					case PropertyIds.WindowStyle:
					case PropertyIds.UnpinnedTabStyle:
					case PropertyIds.DragWindowStyle:
					case PropertyIds.DragIndicatorStyle:
					case PropertyIds.ShowDisabledButtons:
						StyleUtils.DirtyCachedPropertyVals( this );
						break;

					case PropertyIds.ShowCloseButton:
						this.DirtyTabManagers( Utilities.GetTabChangeType(PropertyIds.ShowCloseButton) );
						break;
				}
			}

			// Nothing more to do while initializing in design mode
			if ( this.IsDesignMode && this.initializingComponent )
				return;

			// Once these checks pass, the change is forwarded to the base class, which does not
			// happen while disposing or while loading from a stream.
			if	(this.IsDisposing)
				return;

			if ( this.isLoadingFromStream )
				return;

			base.OnPropertyChanged(e);
		}
		#endregion //OnPropertyChanged		

		#region RectangleToScreen
		/// <summary>
		/// With no host control the rectangle is returned unchanged, which treats it as already in
		/// screen coordinates.
		/// </summary>
		internal Rectangle RectangleToScreen( Rectangle rect )
		{
			ContainerControl hostControl = this.HostControl;

			if (hostControl == null)
				return rect;

			return hostControl.RectangleToScreen(rect);
		}
		#endregion //RectangleToScreen

		#region RectangleToClient
		/// <summary>
		/// With no host control the rectangle is returned unchanged, which treats it as already in
		/// client coordinates.
		/// </summary>
		internal Rectangle RectangleToClient( Rectangle rect )
		{
			ContainerControl hostControl = this.HostControl;

			if (hostControl == null)
				return rect;

			return hostControl.RectangleToClient(rect);
		}
		#endregion //RectangleToClient

		#region LogEvent
		// For debugging purposes - stripped from release builds
		//
		[ System.Diagnostics.Conditional( "DEBUG" ) ]
		internal static void LogEvent( string message )
		{
		}
		#endregion //LogEvent

		#region ProcessMnemonic
		/// <summary>
		/// Processes a windows mnemonic. 
		/// </summary>
		/// <param name="charCode">Char code of the mnemonic.</param>
		/// <param name="control">Control to make operation on.</param>
		protected internal virtual bool ProcessMnemonic(char charCode, Control control)
		{
			// If control is null or not visible, then don't do anything.
			//
			if( control == null || !control.Visible )
				return false;

			// A disabled or hidden manager handles no mnemonics.
			if ( this.Enabled == false || this.Visible == false )
				return false;

			if ( control is AutoHideControl )
			{
				// The first unpinned control pane with a dock area and a matching mnemonic decides
				// the result, even when its ProcessMnemonic returns false. Later panes are not
				// tried.
				foreach ( DockableControlPane dockControlPane in this.ControlPanes )
				{
					if ( dockControlPane.DockAreaPane != null && dockControlPane.IsUnpinned && 
						dockControlPane.IsMnemonic( charCode ) )
					{
						return dockControlPane.ProcessMnemonic( charCode );
					}
				}
				return false;
			}

			// process the mnemonic for the dockable window.
			if ( control is DockableWindow )
			{
				DockableWindow dockWindow = ( DockableWindow )control;
				DockablePaneBase pane = dockWindow.Pane;
				if ( pane == null )
					return false;
				// A dockable window hands the mnemonic to its own pane.
				return pane.ProcessMnemonic( charCode );
			}

			// process the mnemonic for an unpinned tab area
			if ( control is UnpinnedTabArea )
			{
				UnpinnedTabArea tabArea = ( UnpinnedTabArea )control;
				foreach ( UnpinnedTabManager tabGroup in tabArea.TabGroups )
				{
					foreach ( UltraWinTabs.ITabItem tab in tabGroup.Tabs )
					{
						DockablePaneBase dockablePane = tab as DockablePaneBase;

						// The first tab whose pane matches decides the result, and the remaining
						// tabs are not checked.
						if ( dockablePane != null && dockablePane.IsMnemonic( charCode ) )
							return dockablePane.ProcessMnemonic( charCode );

					}
				}
				return false;
			}

			// process the mnemonic for a window docking area.
			if ( control is WindowDockingArea )
			{
				WindowDockingArea wndDockingArea = ( WindowDockingArea )control;
				// A docking area searches its root pane through the recursive group overload.
				return this.ProcessMnemonic( charCode, ( DockableGroupPane )wndDockingArea.Pane );
			}

			return false;
		}

		/// <summary>
		/// Searches depth first. For group G holding subgroup A (with leaf B) and leaf C, a key
		/// matching C first recurses into A. B fails, A.ProcessMnemonic is asked, and only if that
		/// is false is A itself tested, then C. When no child returns true, G handles the key
		/// itself.
		/// </summary>
		private bool ProcessMnemonic( char charCode, DockableGroupPane group )
		{
			if ( group == null )
				return false;

			foreach ( DockablePaneBase pane in group.Panes )
			{
				// Child groups are searched recursively first.
				if ( pane is DockableGroupPane && this.ProcessMnemonic( charCode, (DockableGroupPane)pane ) )
					return true;

				if ( pane.IsMnemonic( charCode ) )
					return pane.ProcessMnemonic( charCode );
			}

			// None of the child panes processed the mnemonic, so let the group process it.
			return group.ProcessMnemonic( charCode );
		}
		#endregion //ProcessMnemonic

		#region InitAllowDrop
		/// <summary>
		/// Skipped before initialization and on threads that are not STA. The clipboard permission
		/// is demanded before any control is changed, so a SecurityException leaves every control
		/// as it was.
		/// </summary>
		private void InitializeAllowDrop( bool value )
		{
			if ( this.IsInitialized == false )
				return;

			if (this.CanSetAllowDrop == false)
				return;

			try
			{
				System.Security.Permissions.UIPermission clipboardPermission = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionClipboard.AllClipboard);
				clipboardPermission.Demand();

                foreach (UnpinnedTabArea control in this.UnpinnedTabAreas)
				    control.AllowDrop = value;
			
				foreach ( WindowDockingArea area in this.WindowDockingAreas )
					area.AllowDrop = value;

				foreach ( DockableWindow wnd in this.DockableWindows )
					wnd.AllowDrop = value;

				foreach (FloatingWindowContainer container in this.FloatingWindows)
					container.AllowDrop = value;

				if ( this.AutoHideControl != null )
					this.AutoHideControl.AllowDrop = value;
			}
			catch( System.Security.SecurityException )
			{
				return;
			}
		}

		/// <summary>
		/// Unlike the overload above, this does not check initialization or apartment state before
		/// setting AllowDrop on the single control.
		/// </summary>
		private void InitializeAllowDrop( Control control, bool value )
		{
			try
			{
				System.Security.Permissions.UIPermission clipboardPermission = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionClipboard.AllClipboard);
				clipboardPermission.Demand();

                control.AllowDrop = value;
			}
			catch( System.Security.SecurityException )
			{
				return;
			}
		}

		private bool CanSetAllowDrop
		{
			get
			{
				// WinForms drag and drop registration needs a single-threaded apartment, so
				// AllowDrop is set only on STA threads.
				return System.Threading.Thread.CurrentThread.GetApartmentState() == System.Threading.ApartmentState.STA;
			}
		}
		#endregion // InitAllowDrop
	}
}
