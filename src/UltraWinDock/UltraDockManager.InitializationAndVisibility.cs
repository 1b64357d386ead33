namespace Infragistics.Win.UltraWinDock
{
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Windows.Forms;
	using System.Drawing;
	using System.IO;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using System.Collections.Generic;

	public partial class UltraDockManager : UltraComponentControlManagerBase, 
		Infragistics.Shared.IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, System.Configuration.IPersistComponentSettings			
	{				
		#region OnBeginInit

		/// <summary>
		/// Called when the designer is about to initialize.
		/// </summary>
		protected virtual void OnBeginInit()
		{			
		}		

		#endregion OnBeginInit

		#region OnEndInit

		/// <summary>
		/// Called when the designer has completed initializing.
		/// </summary>
		protected virtual void OnEndInit()
		{
		}

		#endregion OnEndInit 

		// internal methods
		#region InternalMethods

        #region BeginGroupClose

        internal void BeginGroupClose(DockableGroupPane group)
        {
			// Suspension happens before the early-return checks, so it occurs on every call.
			// EndGroupClose resumes in its finally block on every path, so each BeginGroupClose
			// must be paired with exactly one EndGroupClose.
			this.SuspendIsInViewEvents();

            // If there are multiple tabs and the active group is with the
            // multiple tabs, then protect from changing the active pane if 
            // pane being closed is active.
            //
            if (null != this.activeGroupBeingClosed || null == group)
                return;

            // Only the first active group is recorded. While one is recorded, further calls only
            // add another suspension.
            if (group.IsActive)
            {
                this.activeGroupBeingClosed = group;
            }
        }

        #endregion //BeginGroupClose

        #region  EndGroupClose

        internal void EndGroupClose(DockableGroupPane group)
        {
            try
            {
                // A return here still runs the finally block, so IsInView events resume, but the
                // active pane is not re-evaluated. Only the call for the recorded group reaches
                // ChangeActivePaneIfHidden.
                if (this.activeGroupBeingClosed != group || null == group)
                    return;

                this.activeGroupBeingClosed = null;
            }
            finally
            {
				this.ResumeIsInViewEvents( true );
            }

            // This runs after events have resumed and the record is cleared. The active pane is
            // then re-evaluated once for the whole group rather than once per pane through
            // OnPaneClosed.
            this.ChangeActivePaneIfHidden();
        }

        #endregion //EndGroupClose

        #region OnPaneClosed

        internal void OnPaneClosed(DockablePaneBase pane)
        {
            // If it's within begin/end group close, then don't change the active pane.
            //
            if (null != this.activeGroupBeingClosed)
                return;

            this.ChangeActivePaneIfHidden();
        }

        #endregion //OnPaneClosed

        #region ChangeActivePaneIfHidden

        // We need to change the active pane whenever the active pane is closed or hidden.
        //
        private void ChangeActivePaneIfHidden()
        {
            DockableControlPane activePane = this.ActivePane;
            if ( null != activePane && ( activePane.Closed || activePane.IsAncestorClosed ) )
            {
                // Even if there are no more unpinned or mdi child panes, still deactivate the
                // current pane. Otherwise we continue to display a highlighted tab.
                //
                bool setActiveControlToFormOnExit;
                {
                    if ( activePane.IsUnpinned )
                    {
                        setActiveControlToFormOnExit = true;
                    }
                    else if ( activePane.IsMdiChild )
                    {
                        // An MDI child pane does not move focus to the host. Only its own child
                        // form's active control is cleared.
                        setActiveControlToFormOnExit = false;
                        MdiChildForm mdiChild = Utilities.GetParent( activePane.Container ) as MdiChildForm;
                        if ( null != mdiChild )
                        {
                            Utilities.SetActiveControl( mdiChild, null );
                        }
                    }
                    else
                    {
                        setActiveControlToFormOnExit = true;

                        DockableGroupPane groupPane = activePane.Parent;
                        DockablePaneBase childPane = activePane;
                        while ( null != groupPane )
                        {
                            if ( !groupPane.Closed )
                            {
                                // The next visible sibling is preferred, and the previous one is
                                // used only when nothing follows. Example: closing the last of
                                // tabs A, B and C activates B.
                                DockablePaneBase newActivePane = groupPane.GetNextVisiblePane( childPane );
                                if ( null == newActivePane )
                                    newActivePane = groupPane.GetPreviousVisiblePane( childPane );

                                if ( null != newActivePane )
                                {
                                    newActivePane.Activate( );
                                    setActiveControlToFormOnExit = false;
                                    break;
                                }
                            }

                            // Climb one level but keep the branch that held the closed pane, so
                            // the grandparent searches relative to that branch. A closed group
                            // cannot supply a visible pane, so it is skipped but still climbed
                            // through.
                            childPane = groupPane;
                            groupPane = groupPane.Parent;
                        }
                    }

                    if ( setActiveControlToFormOnExit )
                    {
                        if ( null != activePane.Container )
                        {
                            MdiTabStopHelper mdiTabStopHelper = MdiTabStopHelper.PrepareTabStops( this.HostControl as Form );
                            try
                            {
                                // Focus moves forward to the next tab stop after the closed pane's
                                // container, including nested controls and wrapping around. The
                                // tab-stop helper is restored in finally even if this throws.
                                this.HostControl.SelectNextControl( activePane.Container, true, true, true, true );
                            }
                            finally
                            {
                                if ( null != mdiTabStopHelper )
                                    mdiTabStopHelper.Restore( );
                            }
                        }
                        else
                        {
                            // Without a container there is no position to tab from, so the host's
                            // active control is just cleared.
                            Utilities.SetActiveControl( this.HostControl, null );
                        }
                    }
                }
            }
        }

        #endregion //ChangeActivePaneIfHidden

		#region SetControlVisibility

		/// <summary>
		/// Floating container bounds are synchronized only when the control is becoming visible,
		/// and before Visible is set. The tab-stop helper is restored in finally even if setting
		/// Visible throws.
		/// </summary>
		internal void SetControlVisibility( Control control, bool isVisible )
		{
			// In order to facilitate logic in FloatingWindowContainer's OnVisibleChanged, set the 
			// visibility of the controls via this helper method. This new methdod makes sure that the
			// focus does not move to another control.
			// We set the floating container's bounds in their proper bounds. This only needs
			// to be done when they become visible.
			//
			MdiTabStopHelper mdiTabStopHelper = MdiTabStopHelper.PrepareTabStops( this.HostControl as Form );
			try
			{
				if ( isVisible )
				{
					FloatingWindowContainer floatingWindowContainer = Utilities.GetParent( control ) as FloatingWindowContainer;
					if ( null != floatingWindowContainer )
						floatingWindowContainer.SynchronizeDockAreaProperties( );						
				}
				
				control.Visible = isVisible;
			}
			finally
			{
				if ( null != mdiTabStopHelper )
					mdiTabStopHelper.Restore( );
			}
		}

		#endregion //SetControlVisibility

        #region OnAppStyleChanged

        // Appearances are cached now that we support hot tracking at the tab level.
        // This means we need to subscribe for the AppStyle changes.
        //
        internal void OnAppStyleChanged( )
        {
			// Style changes that arrive during initialization are ignored here.
			if ( !this.IsInitializing )
			{
				// Because of the separate metrics, tab manager uses for regular and 
				// emulated form, we need to invalidate all the metrics.
				//
				Utilities.TabManagerChangeType changeType = Utilities.TabManagerChangeType.AllMetrics | Utilities.TabManagerChangeType.Invalidate | Utilities.TabManagerChangeType.Font;
            
				// Style properties are cached on a time stamp basis which means they can be
				// immediately invalidated.
				StyleUtils.DirtyCachedPropertyVals( this );
            
				// Tab managers are dirtied before the invalidations below, so the repaint they
				// trigger uses recalculated metrics.
				this.DirtyUnpinnedTabManagers( changeType );
				this.DirtyTabManagers( changeType );

				this.InvalidateUnpinnedTabAreas( true, true );
				this.InvalidateAutoHideControl( true, true );
				this.InvalidatePaneControls( true, false, true );
			}
        }

        #endregion //OnAppStyleChanged

		#region SyncFloatingPaneVisibilityWithFormActive

		internal void SyncFloatingPaneVisibilityWithFormActive( )
		{
			// Does nothing unless HideFloatingPanesWhenDeactivated is set, and never acts at
			// design time.
			if ( !this.HideFloatingPanesWhenDeactivated || this.DesignMode )
				return;

			Form form = null;
			if ( null != this.HostControl )
				form = Utilities.FindForm( this.HostControl );

			bool isFormActive = Infragistics.Win.Utilities.IsFormOrOwnedFormActive( form, this.floatingWindows );
			this.ResetFloatingWindowVisibility( isFormActive );
		}

		#endregion //SyncFloatingPaneVisibilityWithFormActive

		#region TriggerSaveComponentSettings

		internal void TriggerSaveComponentSettings( )
		{
			// The flag is set before SaveComponentSettings runs. Once set, a re-entrant call from
			// inside the save, or the later call from Dispose, returns immediately.
			if ( !this.saveSettings || this.DesignMode || this.saveComponentSettingsAlreadyTriggered )
				return;

			this.saveComponentSettingsAlreadyTriggered = true;
			this.SaveComponentSettings( );
		}

		#endregion //TriggerSaveComponentSettings

		// AS 11/12/04 WTB1625
		#region OnLayoutLoaded
		/// <summary>
		/// Invoked after the layout has finished loading.
		/// </summary>
		protected virtual void OnLayoutLoaded()
		{
		}
		#endregion //OnLayoutLoaded

		#region IsFloatingWindowVisible
		internal bool IsFloatingWindowVisible(FloatingWindowContainer floater)
		{
			if (floater.DockAreaPane == null)
				return false;

			// These checks come before the repositioning check, so a hidden manager or host hides
			// the floater even while one of its panes is being dragged.
			if (!this.Visible || !this.ShowFloatingWindows)
				return false;

			// If the property is set to hidden at design time, then don't show the floaters.
			//
			if (this.HideFloatingWindowsAtDesignTime && this.IsDesignMode)
				return false;

			Control hostControl = this.HostControl;

			if (hostControl == null || !hostControl.Visible)
				return false;

			// The floater remains visible while a pane contained in its dock area
			// is being repositioned.
			//
			if ( this.IsContainedPaneBeingRepositioned( floater.DockAreaPane ) )
				return true;

			return floater.DockAreaPane.IsVisible;
		}

		#endregion //IsFloatingWindowVisible

		#region IsMdiChildVisible
		internal bool IsMdiChildVisible(MdiChildFormBase mdiChild)
		{
			if (mdiChild.Pane == null)
				return false;

			// Visibility depends only on the manager and the pane's Closed flag, not on the host's
			// visibility.
			if (!this.Visible || mdiChild.Pane.Closed)
				return false;

			return true;
		}
		#endregion //IsMdiChildVisible

		#region IsWindowDockingAreaVisible
		internal bool IsWindowDockingAreaVisible(WindowDockingArea dockingArea)
		{
			if (dockingArea.DockAreaPane == null)
				return false;

			if (!this.Visible)
				return false;

			// Unlike floaters, the repositioning exception applies only when the area is floating.
			// A docked area follows its pane's IsVisible even during a drag.
			if ( DockedState.Floating == dockingArea.DockAreaPane.DockedState && this.IsContainedPaneBeingRepositioned( dockingArea.DockAreaPane ) )
				return true;

			return dockingArea.DockAreaPane.IsVisible;
		}
		#endregion //IsWindowDockingAreaVisible

		#region InitializePaneControls
		/// <summary>
		/// Reconciles the hosting controls with the current DockAreas and ControlPanes. Every
		/// existing container starts as unused, those still referenced by a pane are reclaimed, and
		/// the rest are destroyed.
		/// </summary>
		private void InitializePaneControls()
		{
			int count = this.DockableWindows.Count;
			// Iterates backwards because items are removed inside the loop. Disposed or disposing
			// controls stay in DockableWindows instead of moving to the unused list.
			for (int i = count - 1; i >= 0; i--)
			{
				Control control = this.DockableWindows[i] as Control;

				if (!control.IsDisposed &&
					!control.Disposing)
				{
					this.UnusedDockableWindows.Add(control);
					this.DockableWindows.Remove(control);
				}
			}
			
			count = this.WindowDockingAreas.Count;
			for (int i = count - 1; i >= 0; i--)
			{
				Control control = this.WindowDockingAreas[i] as Control;
				
				if (!control.IsDisposed &&
					!control.Disposing)
				{
					this.UnusedWindowDockingAreas.Add(control);
					this.WindowDockingAreas.Remove(control);
				}
			}

			this.DockAreas.InitControl( this);
			this.ControlPanes.InitControl( this );

			this.InitializeUnpinnedTabAreas();

			// associate the autohide control with the new parent
			this.ReparentControl(this.AutoHideControl, this.HostControl );

			// Get the panesCollection up to date
			//
			this.IncrementPanesCollectionVersion();
			UpdatePanesCollection();


			// Panes left without a control are dropped before any container is matched. This loop
			// also runs backwards because of the removal.
			count = this.ControlPanes.Count;
			for (int i = count - 1; i >= 0; i--)
			{
				DockableControlPane pane = this.ControlPanes[i];
				if (null == pane.Control)
					this.ControlPanes.Remove(pane);
			}
			
			// add, initialize the dock areas and its child panes            
			foreach ( DockAreaPane area in this.DockAreas )
			{
				// This pass runs before container matching. The same pass repeats after it, once
				// the unused containers have been destroyed.
				this.PaneAdded( area );
				area.ResumeLayout( );
			}

			try
			{
				// Don't destroy any controls in design mode because we don't want to affect the 
				// designer generated code.
				//
				if ( !this.DesignMode )
				{
					foreach ( WindowDockingArea control in this.UnusedWindowDockingAreas )
						this.DestroyControl( control );

					foreach ( DockableWindow control in this.UnusedDockableWindows )
						this.DestroyControl( control );
				}

				// In design mode the previously unused controls are dropped from tracking here
				// without being destroyed.
				this.UnusedWindowDockingAreas.Clear();
				this.UnusedDockableWindows.Clear();

				// Every tracked docking area starts as unused. It is reclaimed below only if a
				// dock area still uses it as its container.
				foreach ( WindowDockingArea control in this.WindowDockingAreas )
					this.UnusedWindowDockingAreas.Add( control );

				this.WindowDockingAreas.Clear();

				foreach ( DockAreaPane area in this.DockAreas )
				{
					if ( this.UnusedWindowDockingAreas.Contains( area.Container ) )
						this.UnusedWindowDockingAreas.Remove( area.Container );

					this.WindowDockingAreas.Add( area.Container );
				}

				foreach ( DockableWindow control in this.DockableWindows )
					this.UnusedDockableWindows.Add( control );

				this.DockableWindows.Clear();

				foreach ( DockableControlPane pane in this.ControlPanes )
				{
					if ( null != pane.Container )
					{
						if ( this.UnusedDockableWindows.Contains( pane.Container ) )
							this.UnusedDockableWindows.Remove( pane.Container );

						this.DockableWindows.Add( pane.Container );
					}
				}

				// now process the floating windows
				foreach ( FloatingWindowContainer control in this.FloatingWindows )
					this.UnusedFloatingWindows.Add( control );			

				this.FloatingWindows.Clear();

				// Only non-docked areas live in a floating window, which is found as the parent of
				// the area's container.
				foreach ( DockAreaPane area in this.DockAreas )
					if ( area.DockedState != DockedState.Docked && null != area.Container )
					{
						// add the floating window
						Control c = Utilities.GetParent( area.Container );
						if ( null != c )
						{
							if ( this.UnusedFloatingWindows.Contains( c ) )
								this.UnusedFloatingWindows.Remove( c );
                            
							this.FloatingWindows.Add( c );
						}
					}

				// Destroy all the unused controls. Not doing that would be a memory leak.
				// 
				foreach ( DockableWindow control in this.UnusedDockableWindows )
				{
					// The pane link is cleared before destroying, so the destroyed window keeps no
					// reference to its former pane.
					control.ControlPane = null;
					this.DestroyControl( control );
				}

				foreach ( WindowDockingArea control in this.UnusedWindowDockingAreas )
				{
					control.DockAreaPane = null;
					this.DestroyControl( control );
				}

				foreach ( FloatingWindowContainer control in this.UnusedFloatingWindows )
					this.DestroyControl( control );

				// Floaters are dropped from tracking outright. In the other two lists only
				// controls that are now disposed are removed, and the rest stay for a later pass.
				this.UnusedFloatingWindows.Clear();

				RemoveDisposedControls( this.UnusedDockableWindows );
				RemoveDisposedControls( this.UnusedWindowDockingAreas );
			}
			catch ( Exception )
			{
			}

			foreach ( DockAreaPane area in this.DockAreas )
			{
				this.PaneAdded( area );
				area.ResumeLayout( );
			}

			// InitializePane is raised here with false for the automatically generated flag.
			// SetupPaneControl passes the pane's own flag instead.
			foreach ( DictionaryEntry entry in this.panesCollection )
			{
				DockablePaneBase pane = entry.Value as DockablePaneBase;
				if ( !pane.IsInitialized )
					this.OnInitializePane( new InitializePaneEventArgs( pane, false ) );
			}
		}

		#region RemoveDisposedControls

		private void RemoveDisposedControls( ArrayList controlList )
		{
			// Runs backwards so RemoveAt does not shift unvisited entries. Entries that are not
			// controls are kept.
			for ( int i = controlList.Count - 1; i >= 0; i-- )
			{
				Control control = controlList[ i ] as Control;
				if ( null != control && control.IsDisposed )
					controlList.RemoveAt( i );
			}
		}

		#endregion // RemoveDisposedControls

		#endregion //InitializePaneControls

		#region IsContainedPaneBeingRepositioned

		private bool IsContainedPaneBeingRepositioned( DockAreaPane dockArea )
		{
			// Returns false for areas this manager no longer owns, for disposed areas, and during
			// disposal.
			if ( null == dockArea || this.IsDisposing || !this.DockAreas.Contains( dockArea ) || dockArea.Disposed )
				return false;

			return null != FindPaneWithCriteria( dockArea, new DoesPaneMeetCriteria(this.ContainsPaneBeingReparented) );
		}

		private bool ContainsPaneBeingReparented( DockablePaneBase pane, object criteria )
		{
			if ( !pane.IsBeingRepositioned )
				return false;

			DockAreaPane dockArea = criteria as DockAreaPane;
			// A pane records separate docked and floating parents, and only the one matching the
			// area's current state counts. It matches when the area is that parent or contains it
			// at any depth.
			if ( DockedState.Docked == dockArea.DockedState && null != pane.ParentDocked )
			{	
				if ( dockArea == pane.ParentDocked || dockArea.Contains( pane.ParentDocked, true ) )
					return true;
			}
			if ( DockedState.Floating == dockArea.DockedState && null != pane.ParentFloating )
			{
				if ( dockArea.Contains( pane.ParentFloating, true ) || dockArea == pane.ParentFloating )
					return true;
			}

			return false;
		}

		#endregion  // IsContainedPaneBeingRepositioned

		#region InitializeFloatingWindowContainer

		/// <summary>
		/// Called to initialize the newly created floating window container.
		/// </summary>
		/// <param name="floatingWindowContainer">Floating window container being initialized.</param>
		protected virtual void InitializeFloatingWindowContainer( FloatingWindowContainer floatingWindowContainer )
		{
		}

		#endregion // InitializeFloatingWindowContainer

		#endregion //InternalMethods

		// protected methods
		#region ProtectedMethods

		#region ChangeControlsVisibleState

		/// <summary>
		/// Notification that the visibility of the controls should be changed.
		/// </summary>
		protected override void ChangeControlsVisibleState( )
		{
			if ( !this.IsInitialized )
				return;

			this.UpdatePanesCollection();

			bool newVisibility = this.Visible;
		
			// BeginUpdate and EndUpdate are paired only when this call started the update, so an
			// outer caller's update is not ended early.
			bool isUpdating = this.IsUpdating;
		
			if ( !isUpdating )
				this.BeginUpdate();

			try 
			{
                for (int i = 0; i < 4; i++)
				{
					// Call UpdateSize instead of manually resetting the size. This will sync the collapsed
					// properties and size of the unpinned tab areas with that of their corresponding dock areas.
					// 
					UnpinnedTabArea uta = this.tabAreas[ i ];
					uta.UpdateSize( );
				}

				foreach (WindowDockingArea dockingArea in this.WindowDockingAreas)
				{
					// A hidden manager hides every docking area regardless of pane state. An area
					// without a pane is always hidden.
					if ( !newVisibility || dockingArea.DockAreaPane == null )
						dockingArea.Visible = false;
					else
						dockingArea.Visible = dockingArea.DockAreaPane.IsVisible;
				}

				this.ResetFloatingWindowVisibility( newVisibility );
			}
			finally
			{
				if ( !isUpdating )
					this.EndUpdate();

                // Placed in finally after EndUpdate, so the IsInView state is checked even if a
                // visibility change throws.
                this.VerifyIsInViewState( );
			}        
		}

		#endregion //ChangeControlsVisibleState

		#region ChangeControlsEnabledState

		/// <summary>
		/// Notification that the enabled state of the controls should be changed.
		/// </summary>
		protected override void ChangeControlsEnabledState( )
		{
			if ( !this.IsInitialized )
				return;
			
			this.UpdatePanesCollection();

			bool newEnabled = this.Enabled;
		
			bool isUpdating = this.IsUpdating;
		
			if ( !isUpdating )
				this.BeginUpdate();

			try 
			{
				for ( int i = 0; i < 4; i++ )
				{
					this.tabAreas[ i ].Enabled = newEnabled;
				}
				
				foreach (WindowDockingArea dockingArea in this.WindowDockingAreas)
				{
					dockingArea.Enabled = newEnabled;
				}
				
				foreach (FloatingWindowContainer floater in this.FloatingWindows)
				{
					floater.Enabled = newEnabled;
				}
			}
			finally
			{
				if ( !isUpdating )
					this.EndUpdate();
			}            
		}

		#endregion //ChangeControlsEnabledState

		#region DirtyChildElements

		/// <summary>
		/// Notification that the child element information should be refreshed.
		/// </summary>
		protected override void DirtyChildElements( )
		{
			this.DirtyChildElementsInternal( false );
		}

        /// <summary>
        /// DirtyChildElements passes false, so sizes are recalculated only when a caller asks for
        /// it explicitly. Nothing happens until initialization has completed.
        /// </summary>
        internal void DirtyChildElementsInternal( bool recalculateSize )
        {
            if ( !this.IsInitialized )
                return;

            this.InvalidateAutoHideControl( true, recalculateSize );
            this.InvalidateUnpinnedTabAreas( true, recalculateSize );

            this.InvalidatePaneControls( true, false, true );
        }

		#endregion //DirtyChildElements

		#region InvalidateControls

		/// <summary>
		/// Notification that the child controls need to be changed.
		/// </summary>
		protected override void InvalidateControls( )
		{
			if ( !this.IsInitialized )
				return;
            
			// Lighter than DirtyChildElements: AutoHideControl is not invalidated, and false is
			// passed for the first argument of both calls.
			this.InvalidateUnpinnedTabAreas( false, false );

			this.InvalidatePaneControls( false, false, true );
		}

		#endregion //InvalidateControls
		
		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when the properties of a sub object are changed. Resposible for
		/// fireing change notifications.
		/// </summary>
		/// <param name="propChangeInfo">Information about the PropChangeInfo relating to the event.</param>
		protected virtual void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChangeInfo )
		{
			if ( ! this.IsInitializing )
			{
				// Removing dock areas left without panes is skipped while initializing.
				PropertyIds propIdEnum = (PropertyIds)propChangeInfo.PropId;
				if ( PropertyIds.ControlPaneRemoved == propIdEnum || PropertyIds.ControlPaneClear == propIdEnum  )
					this.RemoveUnreferencedDockAreas( );
			}

			// This is the id of the innermost trigger. A Pinned, ShowCaption or Size change is
			// therefore seen wherever in the property tree it happened, whatever the source.
			System.Enum propId = (System.Enum)propChangeInfo.FindTrigger( null ).PropId;

			if ( propId is PropertyIds && (PropertyIds)propId == PropertyIds.Pinned )
				this.InvalidateUnpinnedTabAreas( true, true );

            // When the Show Caption property of the Tabbed/TileHorizontal/TileVertical style DockAreaPanes are changed
            // we need to add/remove the child elements (i.e. border panels, captions, buttons).
            if (propId is PropertyIds && IsLayoutSuspended == false && (PropertyIds)propId == PropertyIds.ShowCaption)
            {
                this.DirtyChildElements();

                foreach (DockAreaPane dockArea in this.DockAreas)
                {
                    if (dockArea.Container != null && !dockArea.Container.IsDisposed)
                        this.VerifyPaneControlElements(dockArea.Container);
                }

            }

			// Changing the DockBackColor at design time should not alter the width and height of the
			// dock areas.
			// 
			if ( IsDesignMode && propId is PropertyIds && (PropertyIds)propId == PropertyIds.Size )
				return;

			// Reached only if the design-time Size check did not return. Such changes therefore
			// raise no NotifyPropChange at all.
			if ( HasSplitterBarAppearance && propChangeInfo.Source == this.splitterBarAppearanceHolder.RootAppearance )
			{
				this.InvalidateAutoHideControl( true, false );
				this.InvalidatePaneControls( false, false, false );
				this.NotifyPropChange( PropertyIds.SplitterBarAppearance, propChangeInfo );
			}
			else if ( HasUnpinnedTabAreaAppearance && propChangeInfo.Source == this.unpinnedTabAreaAppearanceHolder.RootAppearance )
			{
				this.InvalidateUnpinnedTabAreas( true, false );
				this.NotifyPropChange( PropertyIds.UnpinnedTabAreaAppearance, propChangeInfo );
			}
			else if ( propChangeInfo.Source == this.controlPanes )
			{
				// Only a direct change to the collection, with no nested trigger, bumps the panes
				// version. A property change inside one pane does not.
				if ( null == propChangeInfo.Trigger )
					this.IncrementPanesCollectionVersion();

				this.NotifyPropChange( PropertyIds.ControlPanes, propChangeInfo );
			}
			else if ( propChangeInfo.Source == this.appearances )
			{
				this.NotifyPropChange( PropertyIds.Appearances, propChangeInfo );
			}
			else if ( propChangeInfo.Source == this.dockAreas )
			{
				this.IncrementPanesCollectionVersion();
				this.NotifyPropChange( PropertyIds.DockAreas, propChangeInfo );
			}
            else if ( propChangeInfo.Source == this.defaultGroupSettings )
            {
                if ( propId is PropertyIds && (PropertyIds)propId == PropertyIds.CloseButtonLocation )
                {
                    this.InvalidateUnpinnedTabAreas( true, true );
                }

				this.InvalidatePaneControls( true, false, true );
				
				this.DirtyTabManagers( Utilities.GetTabChangeType( PropertyIds.DefaultGroupSettings, propChangeInfo ) );
                StyleUtils.DirtyCachedPropertyVals( this );

				foreach ( DockAreaPane dockArea in this.DockAreas )
				{
					// When shrinking GUI elements, we suspend layout on the panes. Need to resume it here.
					// 
					dockArea.ResumeLayout( );
				}

                this.NotifyPropChange( PropertyIds.DefaultGroupSettings, propChangeInfo );
            }
			else if ( propChangeInfo.Source == this.defaultPaneSettings)
			{
				this.InvalidateUnpinnedTabAreas( true, true );
				this.InvalidatePaneControls( true, false, true );

				this.DirtyTabManagers( Utilities.GetTabChangeType( PropertyIds.DefaultPaneSettings, propChangeInfo ) );
				StyleUtils.DirtyCachedPropertyVals( this );

				foreach ( DockAreaPane dockArea in this.DockAreas )
				{
					// When shrinking GUI elements, we suspend layout on the panes. Need to resume it here.
					// 
					dockArea.ResumeLayout( );
				}

				// Call NotifyPropChange for DefaultPaneSettings just like DefaultGroupSettings property,
				// so we call refresh for design time.
				// 
				this.NotifyPropChange( PropertyIds.DefaultPaneSettings, propChangeInfo );
			}
			else if ( propChangeInfo.Source == this.navigatorSettings )
			{
				this.NotifyPropChange( PropertyIds.NavigatorSettings, propChangeInfo );
			}
		}

		#endregion //OnSubObjectPropChanged
		
		#region Dispose
		/// <summary>
		/// Disposes of the resources allocated by the component
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// We have to do this before disposing off anything
				//
                this.isDisposing = true;

				// Before we null out stuff, we need to save the settings because
				// we need them in the code that saves the settings.
				//
				this.TriggerSaveComponentSettings( );

				// we need to call this before the below since we 
				// remove the controls in the Dispose method.
				//
				this.HostControl = null;

				if ( null != this.tooltip )
				{
					this.tooltip.Dispose( );
					this.tooltip = null;
				}

				if ( null != this.unpinnedTabAreaAppearanceHolder )
				{
					// Each holder is unhooked before Reset or Dispose, so any notification raised
					// while resetting does not reach SubObjectPropChangeHandler on a manager being
					// disposed.
					this.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.unpinnedTabAreaAppearanceHolder.Reset();
					this.unpinnedTabAreaAppearanceHolder = null;
				}

				if ( null != this.splitterBarAppearanceHolder )
				{
					this.splitterBarAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.splitterBarAppearanceHolder.Reset();
					this.splitterBarAppearanceHolder = null;
				}
			
				if ( null != this.appearances && !this.appearances.Disposed )
				{
					this.appearances.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.appearances.Dispose();
					this.appearances = null;
				}

				if ( null != this.dockAreas && !this.dockAreas.Disposed )
				{
					this.dockAreas.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.dockAreas.Dispose();
					this.dockAreas = null;
				}

				if ( null != this.controlPanes && !this.controlPanes.Disposed )
				{
					this.controlPanes.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.controlPanes.Dispose();
					this.controlPanes = null;
				}
				
				if ( null != this.defaultGroupSettings && !this.defaultGroupSettings.Disposed )
				{
					this.defaultGroupSettings.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.defaultGroupSettings.Dispose();
					this.defaultGroupSettings = null;
				}


				if ( null != this.defaultPaneSettings && !this.defaultPaneSettings.Disposed )
				{
					this.defaultPaneSettings.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.defaultPaneSettings.Dispose();
					this.defaultPaneSettings = null;
				}

				// dispose of images and resources used for buttons
				if (paneButtonImages != null)
				{
					foreach (System.Drawing.Image image in paneButtonImages)
						if (image != null)
							image.Dispose();

					foreach (Stream str in paneButtonImageStreams)
						if (str != null)
							str.Close();

					paneButtonImages = null;
					paneButtonImageStreams = null;
				}

				if ( null != this.contextMenuManager )
				{
					this.contextMenuManager.Popup -= new EventHandler( this.OnMenuPopup );
					this.contextMenuManager.Dispose( );
					this.contextMenuManager = null;
				}
                
				// We need to cleanup settings stored per form because otherwise settings saved 
				// per form will remain in the registation forever
				this.DeleteSavedManagerSettings();

                if (null != this.parentManager)
                    this.parentManager.Clear();

				// A static event holds a reference to this manager. Without unhooking, the manager
				// stays reachable after disposal.
				Office2007ColorTable.ColorSchemeChanged -= new EventHandler( this.OnOffice2007ColorSchemeChanged );
			}

			base.Dispose( disposing );
		}	
		#endregion //Dispose
		#endregion //ProtectedMethods

		// private methods
		#region PrivateMethods

		#region SetupMdiChildPane

		private void SetupMdiChildPane( DockableControlPane pane )
		{
			// don't create child pane (form) if in design time
			// otherwise the mdi child's container control isn't visible
			//
			if ( this.DesignMode )
				return;

			DockableWindow parentWindow = this.GetPaneContainer( pane );

			// always fill the container
			parentWindow.Dock = DockStyle.Fill;

			MdiChildFormBase mdiChild = Utilities.GetParent(parentWindow) as MdiChildFormBase;

			Form myForm = this.HostControl as Form;

			// An existing child form is reused when the container is already hosted in one. myForm
			// is null when the host is not a Form, and the new child is given that as its
			// MdiParent.
			if (mdiChild == null)
			{
				mdiChild = CreateMdiChildForm(pane);
				mdiChild.MdiParent = myForm;
			}
            
			// The container goes into the child form before the pane's control goes into the
			// container.
			this.ReparentControl( pane.Container, mdiChild );
			this.ReparentControl( pane.Control, pane.Container );	

			pane.InitializePinnedState( true );

			// set visible if locked or not autoHide
			// 
			bool visible = this.IsMdiChildVisible(mdiChild);
			parentWindow.Visible = visible;

			// To avoid loading more of the app when the layout is loaded, defer showing
			// the child forms until the host control's handle is created. The way we can
			// do so is to hook the host control's Load event and then show the 
			// child forms after that has been invoked.
			//
			if ( myForm != null && !myForm.IsHandleCreated )
			{
				// The Load and Disposed handlers are hooked only once per parent form. Later panes
				// just join childFormsToShow.
				if ( this.hookedMdiParent == null )
				{
					this.hookedMdiParent = myForm;
					this.hookedMdiParent.Load += new EventHandler( this.OnMdiParentLoad );
					this.hookedMdiParent.Disposed += new EventHandler( this.OnMdiParentDisposed );
					this.childFormsToShow = new List<MdiChildFormBase>( );
				}
				
				this.childFormsToShow.Add( mdiChild );
			}
			else
				mdiChild.Visible = visible;

			pane.VerifyIsInViewState( );
		}
        
		#endregion //SetupMdiChildPane

		#region SetupPaneControl

		private void SetupPaneControl( DockablePaneBase pane )
		{
			WindowDockingArea windowDockingArea = null;
            
			DockAreaPane area = pane.DockAreaPane;
            
			// create a windowDockingArea for the dockarea and add the controls
			windowDockingArea = this.CreateDockAreaContainer( area );            
            
			// Layout stays suspended while containers are added and Dock is set. It is resumed
			// with a layout pass before InitializePane fires.
			windowDockingArea.SuspendLayout();

			// if this is a panecontrol
			if ( pane is DockableControlPane )
			{
				DockableControlPane ctrlPane = (DockableControlPane)pane;

				if (!this.ControlPanes.Contains(pane))
					this.ControlPanes.Add(ctrlPane);

				// At design time the container is created hidden under AutoHideControl. When
				// DesignMode is set, SetupMdiChildPane returns early, so that container is its
				// only host.
				if ( this.CanCreateMdiChildForms && ctrlPane.IsMdiChild )
				{
					// create a hidden container (form) for the panes
					if ( this.IsDesignMode || this.IsInheritedDesignComponent( this ) )
					{
						CreatePaneContainer(ctrlPane, windowDockingArea);	
                        // set the parent of the container so we can validate it
                        ctrlPane.Container.Visible = false;
                        this.ReparentControl(ctrlPane.Container, this.AutoHideControl);
					}

					// place the controls and create the form
					this.SetupMdiChildPane( ctrlPane );
				}
				else 
				{
					// create a floating window for the panes
					this.CreatePaneContainer(ctrlPane, windowDockingArea);						

					// An unpinned pane's container sits under AutoHideControl and is reached
					// through its unpinned tab area, not through the docking area.
					if (pane.IsUnpinned)
					{
						UnpinnedTabArea unpinnedArea = this.GetUnpinnedAreaForPane(ctrlPane);
						unpinnedArea.AddUnpinnedPane(ctrlPane);
                        this.ReparentControl(ctrlPane.Container, this.AutoHideControl);
					}
					else
						this.ReparentControl(ctrlPane.Container, windowDockingArea);							
				}
			}
			else if ( pane is DockableGroupPane )
			{
				DockableGroupPane groupPane = (DockableGroupPane)pane;

				// process the child panes
				if (groupPane.HasChildPanes())
				{
					// Recurses so every descendant control pane gets a container. Each call asks
					// CreateDockAreaContainer for the same area.
					foreach (DockablePaneBase childLoopPane in groupPane.Panes)
					{
						this.SetupPaneControl(childLoopPane);
					}
				}
			}

			// associate the pane area with the new container
			// We should not be resettings the dock of the fill area as such
			// operations use Control.SetBoundsCore which is slow. We should
			// instead only do so if the window state has changed.
			//
			if (windowDockingArea.Dock != DockStyle.Fill || this.FillPane != area)
				windowDockingArea.Dock = 
					DockAreaPane.DockedLocationToDockStyle(area.DockedLocation);

			// Runs after Dock is assigned, so the fill pane check sees the area's final dock
			// style.
			this.VerifyFillPane( false );

			windowDockingArea.ResumeLayout( true );

			// now initialize the pane. if it isn't initialized, then
			// nofity the event
			if (!pane.IsInitialized)
				this.OnInitializePane(new Infragistics.Win.UltraWinDock.InitializePaneEventArgs(pane, pane.AutomaticallyGenerated ));			
		}
        
		#endregion //SetupPaneControl

		#endregion //PrivateMethods

		#region ISerializable Members

        #region GetObjectData

        /// <summary>
        /// ISerializable Method
        /// </summary>
        /// <param name="info">A SerializationInfo containing information required to serialize the UltraDockManager.</param>
        /// <param name="context">A StreamingContext containing the source and destination of the serialized stream associated with the UltraDockManager.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		#endregion //GetObjectData

		#region OnDeserialization

		/// <summary>
		/// Invoked when Deserialization has completed.
		/// </summary>
		/// <param name="sender">The object associated with the dockmanager.</param>
		protected virtual void OnDeserialization(object sender)
		{			
		}

		#endregion //OnDeserialization

		#endregion 	
    }
}
