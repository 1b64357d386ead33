using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
    public partial class UltraDockManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, System.Configuration.IPersistComponentSettings
    {
        #region Methods

		#region ProcessDragDropAction
		// Supports auto-select of tabs while dragging over them.
		//
		internal protected virtual void ProcessDragDropAction( DockControlBase control, DragEventArgs e, DragDropAction action )
		{
			// Leaving or dropping ends the drag, so the remembered element is cleared; otherwise
			// the next drag would compare against an element from the previous drag and could skip
			// the first tab it passes over.
			if ( action == DragDropAction.DragLeave ||
				action == DragDropAction.DragDrop )
			{
				this.dragOverElement = null;
				return;
			}


			// Auto-selecting only happens over controls that show tabs or flyout groups: unpinned
			// tab areas, docking areas and floating windows. Any other dock control is ignored.
			if ( !(control is UnpinnedTabArea) &&
				 !(control is WindowDockingArea) &&
				 !(control is DockableWindow) )
				return;

			// The type tests above already reject null, so this check only matters for controls
			// that are being torn down; their UI elements must not be queried.
			if (control == null || control.IsDisposed || control.Disposing)
				return;

			IUltraControlElement ucElem = control as IUltraControlElement;

			if (ucElem == null || ucElem.MainUIElement == null)
				return;

			ControlUIElementBase main = ucElem.MainUIElement;

			// DragEventArgs gives the pointer in screen coordinates, so it has to be converted to
			// client coordinates before hit-testing against the main UI element.
			Point mousePos = new Point( e.X, e.Y );

			mousePos = control.PointToClient( mousePos );

			UIElement currentElement = main.ElementFromPoint( mousePos );

			// ignore if we haven't moved over a new element
			//
			if (currentElement == this.dragOverElement)
				return;

			// This is stored before the null and ancestor checks, so moving onto empty space or a
			// non-tab element still counts as a move, and returning to the same tab later selects
			// it again.
			this.dragOverElement = currentElement;

			if (currentElement == null)
				return;

			// Only tab buttons, tab items and sliding pane group elements trigger selection.
			// Hovering over a caption or a pane's content during a drag leaves the selection
			// alone.
			if (currentElement.GetAncestor(typeof(TabItemButtonUIElement)) == null &&
				currentElement.GetAncestor(typeof(TabItemUIElement)) == null &&
				currentElement.GetAncestor(typeof(PaneSlidingGroupUIElement)) == null )
				return;

			// The pane comes from the element's context, searching up through parent elements.
			// This means a hit on a child of the tab, such as its text or image, still resolves to
			// the owning pane.
			DockablePaneBase pane = currentElement.GetContext(
				typeof(DockablePaneBase), true) as DockablePaneBase;

			if (pane == null)
				return;
		
			// An unpinned control pane has no tab to select, so its flyout is shown instead. Every
			// other pane, including an unpinned group pane, is made the selected tab.
			if ( pane.IsUnpinned && pane is DockableControlPane )
				this.ShowFlyoutPane( (DockableControlPane)pane, 
					false, true, DefaultableBoolean.False );
			else
				pane.IsSelectedTab = true;
		}
		#endregion ProcessDragDropAction

        /// <summary>
        /// Used for Tab Area layout
        /// </summary>
        internal Font CreateMetricsFont(TabManagerBase tabManager)
        {
            // Every tab is resolved in each of the four states listed below. The returned font is
            // the largest one any tab can use in any state, so the tab layout does not change size
            // when a tab becomes hot or selected.
            if (this.HostControl == null)
                return null;
            
            int tabCount = tabManager.Tabs.Count;
            TabState[] tabStates = new TabState[]
            {
                Infragistics.Win.UltraWinTabs.TabState.Normal,
                Infragistics.Win.UltraWinTabs.TabState.Selected | Infragistics.Win.UltraWinTabs.TabState.Active,
                Infragistics.Win.UltraWinTabs.TabState.Hot,
                Infragistics.Win.UltraWinTabs.TabState.Selected | Infragistics.Win.UltraWinTabs.TabState.Hot | Infragistics.Win.UltraWinTabs.TabState.Active
            };
            int tabStateCount = tabStates.Length;
            // This is a flat array with one slot per tab and state. For example, 3 tabs × 4 states
            // gives 12 entries, and the entry for tab 2 in state 1 is at index 2*4+1 = 9.
            AppearanceData[] appData = new AppearanceData[ tabCount * tabStateCount ];

            for ( int i = 0; i < tabCount; i++ )
            {
                DockablePaneBase pane = tabManager.Tabs[i] as DockablePaneBase;

                for ( int j = 0; j < tabStateCount; j++ )
                {
                    int index = i * tabStateCount + j;
                    appData[ index ] = new AppearanceData();

                    // Tabs that are not panes keep an empty AppearanceData. They still add an
                    // entry, so the index layout stays fixed, but they add no font data of their
                    // own.
                    if ( null != pane )
                    {
                        // Only the font properties are requested, because nothing else in the
                        // appearance affects the measured size.
                        AppearancePropFlags flags = AppearancePropFlags.FontData;

                        pane.SettingsResolved.ResolveTabAppearance(
                            ref appData[ index ], ref flags, tabStates[j], false );
                    }
                }
            }

            // The host control's font is the fallback for any font property that no tab resolves.
            // The GDI draw-string flags are passed along so the measurement matches how the tab
            // text is actually drawn.
            return Infragistics.Win.Utilities.CreateLargestFont( 
                appData, this.HostControl.Font, this.DrawUtility.GetGdiDrawStringFlags( this ) );
        }

		/// <summary>
		/// Dirtys all the tab mangagers for panes. Panes own tab managers.
		/// </summary>
		/// <param name="changeType">The kind of change made to the tabs.</param>
		internal void DirtyTabManagers( Utilities.TabManagerChangeType changeType )
		{
			// Tab managers are owned by panes, so every dock area pane is dirtied, along with its
			// children. The unpinned tab areas keep their own managers and are dirtied separately.
			foreach ( DockAreaPane areaPane in this.DockAreas )
				areaPane.DirtyTabInfo( changeType, true );

			// Dirty the unpinned tabs managers.
			//
			this.DirtyUnpinnedTabManagers( changeType );
		}

		/// <summary>
		/// Dirties the tab managers of every tab group in every unpinned tab area. It does nothing
		/// when there is no collection of unpinned tab areas, and it skips null entries.
		/// </summary>
		private void DirtyUnpinnedTabManagers( Utilities.TabManagerChangeType changeType )
		{
            if (null == this.UnpinnedTabAreas )
                return;

			foreach ( UnpinnedTabArea unpinnedTabArea in this.UnpinnedTabAreas )
			{
				if ( null != unpinnedTabArea )
				{
					foreach ( UnpinnedTabManager manager in unpinnedTabArea.TabGroups )
						manager.DirtyTabInfo( changeType );
				}
			}
		}

        /// <summary>
        /// This is a nesting counter that lets ValidateChildren calls be re-entered. Only the
        /// outermost "before" call takes a snapshot of the dock controls and switches them into
        /// container-control state. Only the matching outermost "after" call switches them back.
        /// Calls must come in before/after pairs, or the state is never restored.
        /// </summary>
        internal void NotifyValidateChildren(bool beforeValidate)
        {                        
            if (this.validateChildrenCount == 0 && beforeValidate)
            {
                // The list is taken at the start so the "after" pass restores exactly the controls
                // it changed, even if floating windows or docking areas are added or removed while
                // validation runs.
                this.validateChildrenList = new List<DockControlBase>();

                if (this.autoHideControl != null)                    
                     this.validateChildrenList.Add(this.autoHideControl);

                foreach (WindowDockingArea windowDockingArea in this.WindowDockingAreas)                
                    this.validateChildrenList.Add(windowDockingArea);

                foreach (DockableWindow window in this.DockableWindows)                
                    this.validateChildrenList.Add(window);                                

                foreach (DockControlBase dockControlBase in this.validateChildrenList)
                {
                    // Controls in the snapshot may be disposed by the time the list is walked, so
                    // disposed ones are skipped on both passes.
                    if (dockControlBase.Disposing || dockControlBase.IsDisposed)
                        continue;

                    dockControlBase.SetContainerControlState(true);
                }
            }
            else if ( (this.validateChildrenCount == 1) && (beforeValidate == false))
            {
                foreach (DockControlBase dockControlBase in this.validateChildrenList)
                {
                    if (dockControlBase.Disposing || dockControlBase.IsDisposed)
                        continue;

                    dockControlBase.SetContainerControlState(false);
                }
            }

            // The counter is updated after the work, so the checks above see the depth as it was
            // before this call.
            this.validateChildrenCount = this.validateChildrenCount + (beforeValidate ? 1 : -1);
        }      



        /// <summary>
        /// Validates all the child docking areas and floating windows.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ValidateChildren()
        {
            // This overload validates through the host control using the Selectable constraint.
            return this.ValidateChildren( ValidationSource.HostControl, ValidationConstraints.Selectable );
        }        
        
        /// <summary>
        /// Validates all the child docking areas and floating windows.
        /// </summary>
        /// <param name="validationConstraints">Constraints on host control's child controls that are to be validated.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ValidateChildren( ValidationConstraints validationConstraints )
        {
            // This overload validates through the host control with the given constraints.
            return this.ValidateChildren( ValidationSource.HostControl, validationConstraints );
        }

        /// <summary>
        /// Validates all the child docking areas and floating windows.
        /// </summary>
        /// <param name="validationSource">Specifies what to validate children on.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ValidateChildren(ValidationSource validationSource)
        {
            // This overload validates the given source using the Selectable constraint.
            return this.ValidateChildren( validationSource, ValidationConstraints.Selectable );
        }

        /// <summary>
        /// Validates all the child docking areas and floating windows.
        /// </summary>
        /// <param name="validationSource">Specifies what to validate children on.</param>
        /// <param name="validationConstraints">Constraints on host control's child controls that are to be validated.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]        
        public bool ValidateChildren( ValidationSource validationSource, ValidationConstraints validationConstraints )
        {            
            // The dock controls are put into container-control state for the whole validation. The
            // finally block below undoes this even if a validator throws.
            this.NotifyValidateChildren(true);
            bool success;
            try
            {
                if (validationSource == ValidationSource.HostControl)
                    success = this.hostControl == null ? true : this.hostControl.ValidateChildren( validationConstraints );
                else if (validationSource == ValidationSource.AllDockAreas)
                {
                    success = true;
                    // Get a copy of the collection
                    WindowDockingArea[] windowDockingAreas = (WindowDockingArea[])this.WindowDockingAreas.ToArray(typeof(WindowDockingArea));
                    foreach (WindowDockingArea windowDockingArea in windowDockingAreas)
                    {
                        // The loop does not stop on failure so that all the floating
                        // window docking areas are validated.
                        //
                        if (!windowDockingArea.ValidateChildren(validationConstraints))
                            success = false;
                    }
                }
                else
                    success = false;
            }
            finally
            {
                this.NotifyValidateChildren(false);
            }
           
            return success;
        }

        /// <summary>
        /// Overridden; Returns the component role for this component based on it styling role.
        /// </summary>
        /// <returns>The value to use for this control's ControlRole.</returns>
        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            // The styling role of this component is tied to this manager instance.
            return new Infragistics.Win.UltraWinDock.UltraDockManagerRole(this);
        }


        #region IsInView Methods/Properties

        /// <summary>
        /// Suspensions nest. The pending IsInView notifications are raised only when the last
        /// matching ResumeIsInViewEvents call brings the count back to zero.
        /// </summary>
        internal void SuspendIsInViewEvents()
        {
            this.isInViewEventsSuspendedCount++;            
        }

        internal void ResumeIsInViewEvents(bool verifyState)
        {
            // Extra resume calls when nothing is suspended do nothing, so the count never goes
            // negative.
            if (this.isInViewEventsSuspendedCount > 0)
            {
                // The state is verified while the count is still 1, so VerifyIsInViewState's own
                // suspend and resume nest inside this one and do not raise events early. The
                // events are raised once, just below.
                if (this.isInViewEventsSuspendedCount == 1 && verifyState)
                    this.VerifyIsInViewState();

                this.isInViewEventsSuspendedCount--;

                if (this.isInViewEventsSuspendedCount == 0)
                {
                    // Pending notifications are raised only after the count reaches zero, so
                    // handlers run with suspension already lifted.
                    this.FirePendingIsInViewEvents();                    
                }
            }
        }

        internal bool AreIsInViewEventsSuspended
        {
            get
            {
                return this.isInViewEventsSuspendedCount > 0;
            }
        }

        /// <summary>
        /// Walks every dock area and recurses through the group panes, so that each control pane
        /// raises any IsInView change it has recorded.
        /// </summary>
        private void FirePendingIsInViewEvents()
        {
            for (int i = 0; i < this.DockAreas.Count; i++)
            {
                this.FirePendingIsInViewEvents(this.DockAreas[i]);                
            }
        }

        /// <summary>
        /// Control panes are the leaves and raise the event. Group panes only pass the call down to
        /// their children. Any other pane type is ignored.
        /// </summary>
        private void FirePendingIsInViewEvents(DockablePaneBase pane)
        {           
            if (pane is DockableControlPane)                
                ((DockableControlPane)pane).FireIsInViewEventIfNecessary();            
            else
            {
                DockableGroupPane groupPane = pane as DockableGroupPane;

                if (groupPane != null)
                {
                    for (int i = 0; i < groupPane.Panes.Count; i++)                    
                        this.FirePendingIsInViewEvents(groupPane.Panes[i]);                    
                }
            }
        }

        /// <summary>
        /// Recomputes IsInView for every dock area while the events are held back. No change is
        /// raised in the middle of the walk.
        /// </summary>
        internal void VerifyIsInViewState()
        {            
            this.SuspendIsInViewEvents();

            try
            {
                for (int i = 0; i < this.DockAreas.Count; i++)                
                    this.DockAreas[i].VerifyIsInViewState(true);
            }
            finally
            {
                // It resumes with false because this method has just verified the state. Passing
                // true would call back into VerifyIsInViewState.
                this.ResumeIsInViewEvents(false);
            }
        }
        #endregion //IsInView Methods/Properties

        #endregion Methods

        #region Events

        #region BeforeDockChange
        /// <summary>
        /// Occurs when an attache object, such a dockable pane, is about to change its docking location.
        /// </summary>
        /// <remarks>
        /// <p class="body">The BeforeDockChange event occurs when an attache 
        /// object, such a dockable pane, is about to change its docking location.
        /// </p>
        /// </remarks>
		[LocalizedDescription("LD_MenuItemInfo_E_BeforeDockChange")]
		[LocalizedCategory("LC_Layout")]
        public event BeforeDockChangeEventHandler BeforeDockChange
        {
            add
            {
                // Handlers are kept in the component's shared Events list under a per-event key.
                // The matching On method reads them from the same key.
                this.Events.AddHandler(UltraDockManager.EventBeforeDockChange, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventBeforeDockChange, value);
            }
        }

        #endregion BeforeDockChange

        #region BeforeDockChangeStart
        /// <summary>
        /// Occurs before the docking process begins for an attached control.
        /// </summary>
        /// <remarks>
        /// <p class="body">The BeforeDockChangeStart event occurs before the 
        /// docking process begins for an attached control.
        /// </p>
        /// </remarks>
		[LocalizedDescription("LD_MenuItemInfo_E_BeforeDockChangeStart")]
		[LocalizedCategory("LC_Layout")]
        public event CancelablePaneEventHandler BeforeDockChangeStart
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventBeforeDockChangeStart, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventBeforeDockChangeStart, value);
            }
        }
        #endregion BeforeDockChangeStart

        #region AfterDockChange
        /// <summary>
        /// Occurs after the docking or undocking process has completed.
        /// </summary>
        /// <remarks>
        /// <p class="body">The AfterDockChange event occurs after the docking 
        /// or undocking process has completed.
        /// </p>
        /// </remarks>
		[LocalizedDescription("LD_MenuItemInfo_E_AfterDockChange")]
		[LocalizedCategory("LC_Layout")]
        public event PaneEventHandler AfterDockChange
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventAfterDockChange, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventAfterDockChange, value);
            }
        }
        #endregion AfterDockChange


        #region BeforePaneButtonClick
        /// <summary>
        /// Occurs when a pane button is pressed or pushed.
        /// </summary>
        /// <remarks>
        /// <p class="body">The BeforePaneButtonClick event occurs when a pane 
        /// button is pressed or pushed.
        /// </p>
        /// </remarks>
		[LocalizedDescription("LD_MenuItemInfo_E_BeforePaneButtonClick")]
		[LocalizedCategory("LC_Action")]
        public event CancelablePaneButtonEventHandler BeforePaneButtonClick
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventBeforePaneButtonClick, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventBeforePaneButtonClick, value);
            }
        }
        #endregion BeforePaneButtonClick

        #region AfterPaneButtonClick
        /// <summary>
        /// Occurs after a pane button has been clicked.
        /// </summary>
        /// <remarks>
        /// <p class="body">The AfterPaneButtonClick event occurs when a dock pane button is 
        /// has been pressed or pushed and the DockControlBase class has completed its change 
        /// to a new DisplayMode or DockState.
        /// </p>
        /// </remarks>
		[LocalizedDescription("LD_MenuItemInfo_E_AfterPaneButtonClick")]
		[LocalizedCategory("LC_Behavior")]
        public event PaneButtonEventHandler AfterPaneButtonClick
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventAfterPaneButtonClick, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventAfterPaneButtonClick, value);
            }
        }
        #endregion AfterPaneButtonClick

        #region BeforeSplitterDrag
        /// <summary>
        /// Occurs when one of the splitter bars is about to begin a resize operation.
        /// </summary>
        /// <remarks>
        /// <p class="body">The BeforeSplitterDrag event occurs when one or a series 
        /// of panes pinned to the docked is about to be resized.
        /// </p>
        /// </remarks>
		[LocalizedDescription("LD_MenuItemInfo_E_BeforeSplitterDrag")]
		[LocalizedCategory("LC_Layout")]
        public event CancelablePanesEventHandler BeforeSplitterDrag
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventBeforeSplitterDrag, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventBeforeSplitterDrag, value);
            }
        }
        #endregion BeforeSplitterDrag

        #region AfterSplitterDrag
        /// <summary>
        /// Occurs when one of the splitter bars has completed a resize operation.
        /// </summary>
        /// <remarks>
        /// <p class="body">The AfterSplitterDrag event occurs when one or a series 
        /// of panes pinned to the docked has been resized.
        /// </p>
        /// </remarks>
		[LocalizedDescription("LD_MenuItemInfo_E_AfterSplitterDrag")]
		[LocalizedCategory("LC_Layout")]
        public event PanesEventHandler AfterSplitterDrag
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventAfterSplitterDrag, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventAfterSplitterDrag, value);
            }
        }
        #endregion AfterSplitterDrag

        #region DoubleClickSplitterBar
        /// <summary>
        /// Occurs when one of the splitter bars is double clicked.
        /// </summary>
        /// <remarks>
        /// <p class="body">The DoubleClickSplitterBar event occurs when one or a series 
        /// of panes pinned to the dock is double clicked by the mouse.
        /// </p>
        /// </remarks>
		[LocalizedDescription("LD_MenuItemInfo_E_DoubleClickSplitterBar")]
		[LocalizedCategory("LC_Action")]
        public event PanesEventHandler DoubleClickSplitterBar
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventDoubleClickSplitterBar, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventDoubleClickSplitterBar, value);
            }
        }
        #endregion DoubleClickSplitterBar

        #region InitializePane
        /// <summary>
        /// Creates the user interface of an attached control and provides an interface to its pane properties.
        /// </summary>
        /// <remarks>
        /// <p class="body">The InitializePane event occurs when the user interface 
        /// of an attached control is created and provides an interface to its 
        /// pane properties. This provides the developer with an ability to fully 
        /// customize the user interface.
        /// </p>
        /// </remarks>
		[LocalizedDescription("LD_MenuItemInfo_E_InitializePane")]
		[LocalizedCategory("LC_Behavior")]
        public event InitializePaneEventHandler InitializePane
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventInitializePane, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventInitializePane, value);
            }
        }
        #endregion InitializePane

        #region PaneActivate
        /// <summary>
        /// Occurs when an attached control is activated.
        /// </summary>
        /// <remarks>
        /// <p class="body">The PaneActivate event occurs when an attached 
        /// control is activated either by a focus change or by a Traverse method call.
        /// </p>
        /// </remarks>
		[LocalizedDescription("LD_MenuItemInfo_E_PaneActivate")]
		[LocalizedCategory("LC_Focus")]
        public event ControlPaneEventHandler PaneActivate
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventPaneActivate, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventPaneActivate, value);
            }
        }
        #endregion PaneActivate

        #region PaneDeactivate
        /// <summary>
        /// Occurs when an attached control is about to be deactivated.
        /// </summary>
        /// <remarks>
        /// <p class="body">The PaneDeactivate event is triggered when an attached 
        /// control is about to be deactivated due to a change initiated by either 
        /// a focus change or by a Traverse method call.
        /// </p>
        /// <p class="body">Panes can be placed in the deactivated state by losing 
        /// the input focus to a control not associated with the manager. When an 
        /// UltraDockableWindow is focused, the pane is activated and its corresponding 
        /// border or caption gets a diagonal line pattern to enable the user to 
        /// identify which UltraDockableWindow currently has the input focus. In 
        /// Visual Studio .NET, for example, the Toolbox has a dotted line at the 
        /// top of the pane when focused. The pane can be deactivated by moving 
        /// the input focus to a form that does not have an Infragistics 
        /// UltraDockableWindow or by minimizing the pane.
        /// </p>
        /// </remarks>
		[LocalizedDescription("LD_MenuItemInfo_E_PaneDeactivate")]
		[LocalizedCategory("LC_Focus")]
        public event ControlPaneEventHandler PaneDeactivate
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventPaneDeactivate, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventPaneDeactivate, value);
            }
        }
        #endregion PaneDeactivate

        #region BeforeToggleDockState

        /// <summary>
        /// <see cref="UltraDockManager"/> event that fires before an attached dockable draws in a different style.
        /// </summary>
        /// <remarks>
        /// <p class="body">The BeforeToggleDockState event is triggered when dockable control changes its display style 
        /// from pinned state to unpinned state or vice versa.</p>
        /// </remarks>
        /// <seealso cref="UltraDockManager.BeforeToggleDockState"/>
        /// <seealso cref="CancelablePaneEventArgs"/>
        /// <seealso cref="CancelablePaneEventHandler"/>
        /// <seealso cref="UltraDockManager.AfterToggleDockState"/>
		[LocalizedDescription("LD_UltraDockManager_E_BeforeToggleDockState")]
		[LocalizedCategory("LC_Layout")]
        public event CancelablePaneEventHandler BeforeToggleDockState
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventBeforeToggleDockState, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventBeforeToggleDockState, value);
            }
        }
        #endregion BeforeToggleDockState

        #region AfterToggleDockState

        /// <summary>
        /// <see cref="UltraDockManager"/> event that fires after an attached dockable has been drawn in a different style.
        /// </summary>
        /// <remarks>
        /// <p class="body">The AfterToggleDockState event is triggered when dockable control changes its display style 
        /// from pinned state to unpinned state or vice versa.</p>
        /// </remarks>
        /// <seealso cref="UltraDockManager.BeforeToggleDockState"/>
        /// <seealso cref="PaneEventArgs"/>
        /// <seealso cref="PaneEventHandler"/>
        /// <seealso cref="UltraDockManager.AfterToggleDockState"/>
		[LocalizedDescription("LD_UltraDockManager_E_AfterToggleDockState")]
        [LocalizedCategory("LC_Layout")]
        public event PaneEventHandler AfterToggleDockState
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventAfterToggleDockState, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventAfterToggleDockState, value);
            }
        }
        #endregion AfterToggleDockState

        #region BeforeShowFlyout

        /// <summary>
        /// <see cref="UltraDockManager"/> event that fires before a flyout pane is displayed.
        /// </summary>
        /// <remarks>
        /// <p class="body">The BeforeShowFlyout event is triggered before the flyout pane is displayed.</p>
        /// </remarks>
        /// <seealso cref="CancelableControlPaneEventArgs"/>
        /// <seealso cref="CancelableControlPaneEventHandler"/>
        /// <seealso cref="UltraDockManager.AfterHideFlyout"/>
		[LocalizedDescription("LD_UltraDockManager_E_BeforeShowFlyout")]
        [LocalizedCategory("LC_Action")]
        public event CancelableControlPaneEventHandler BeforeShowFlyout
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventBeforeShowFlyout, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventBeforeShowFlyout, value);
            }
        }
        #endregion BeforeShowFlyout

        #region AfterHideFlyout

        /// <summary>
        /// <see cref="UltraDockManager"/> event that fires when the flyout pane closes and hides.
        /// </summary>
        /// <remarks>
        /// <p class="body">The AfterHideFlyout event is triggered after the flyout pane hides.</p>
        /// </remarks>
        /// <seealso cref="UltraDockManager.BeforeShowFlyout"/>
		[LocalizedDescription("LD_UltraDockManager_E_AfterHideFlyout")]
        [LocalizedCategory("LC_Action")]
        public event ControlPaneEventHandler AfterHideFlyout
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventAfterHideFlyout, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventAfterHideFlyout, value);
            }
        }
        #endregion AfterHideFlyout

        #region Navigator
        /// <summary>
        /// Occurs when the Dock Navigator is ready to be displayed.
        /// </summary>
        [LocalizedDescription("LD_UltraDockManager_E_BeforeNavigatorDisplayed")]
        [LocalizedCategory("LC_Action")]
        public event BeforeNavigatorDisplayedHandler BeforeNavigatorDisplayed
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventBeforeNavigatorDisplayed, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventBeforeNavigatorDisplayed, value);
            }
        }
        
        /// <summary>
        /// Occurs when each item in the Dock Navigator is created.
        /// </summary>
        [LocalizedDescription("LD_UltraDockManager_E_InitializeNavigatorItem")]
        [LocalizedCategory("LC_Action")]
        public event InitializeNavigatorItemHandler InitializeNavigatorItem
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventInitializeNavigatorItem, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventInitializeNavigatorItem, value);
            }
        }

        /// <summary>
        /// Occurs when each item in the Dock Navigator is highlighted (either by the user or programmatically).
        /// </summary>
        [LocalizedDescription("LD_UltraDockManager_E_InitializeNavigatorItemDescription")]
        [LocalizedCategory("LC_Action")]
        public event InitializeNavigatorItemDescriptionHandler InitializeNavigatorItemDescription
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventInitializeNavigatorItemDescription, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventInitializeNavigatorItemDescription, value);
            }
        }
        
        /// <summary>
        /// Occurs after the navigator is closed.
        /// </summary>
        [LocalizedDescription("LD_UltraDockManager_E_AfterNavigatorClosed")]
        [LocalizedCategory("LC_Action")]
        public event AfterNavigatorClosedHandler AfterNavigatorClosed
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventAfterNavigatorClosed, value);
            }

            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventAfterNavigatorClosed, value);
            }
        }
        #endregion //Navigator

        #region PaneDisplayed
		
        /// <summary>
        /// Occurs when a dockable pane is displayed.
        /// </summary>
        [LocalizedDescription("LD_UltraDockManager_E_PaneDisplayed")]
        [LocalizedCategory("LC_Action")]
        public event PaneDisplayedEventHandler PaneDisplayed
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventPaneDisplayed, value);
            }
            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventPaneDisplayed, value);
            }
        }
        #endregion //PaneDisplayed


        #region PaneHidden
        /// <summary>
        /// Occurs when a dockable pane is hidden.
        /// </summary>
        [LocalizedDescription("LD_UltraDockManager_E_PaneHidden")]
        [LocalizedCategory("LC_Action")]
        public event PaneHiddenEventHandler PaneHidden
        {
            add
            {
                this.Events.AddHandler(UltraDockManager.EventPaneHidden, value);
            }
            remove
            {
                this.Events.RemoveHandler(UltraDockManager.EventPaneHidden, value);
            }
        }
        #endregion //PaneHidden

        #endregion Events

        #region FireEvent

        /// <summary>
        /// This is the single dispatch point for the manager's events. It respects events that have
        /// been disabled through EventManager, and it marks each event as in progress while its
        /// handlers run.
        /// </summary>
        internal void FireEvent(DockManagerEventIds id, EventArgs e)
        {
            // Events may be disabled.
            //
            if (!this.EventManager.CanFireEvent(id))
                return;

			// enum is not sequential. This saves verifying that it is in range.
			if (!Enum.IsDefined(typeof(DockManagerEventIds), id))
				return;

            // The in-progress count is always balanced by the decrement in the finally block, even
            // when a handler throws.
            this.EventManager.IncrementInProgress(id);
            try
            {
                switch (id)
                {
					// These events change what is visible, such as the dock layout, splitters, pin
					// state or flyouts, so an invalidation of the overlay control is scheduled
					// before their handlers run.
					case DockManagerEventIds.AfterDockChange:
					case DockManagerEventIds.AfterPaneButtonClick:
					case DockManagerEventIds.AfterSplitterDrag:
					case DockManagerEventIds.AfterPinStateChanged:
					case DockManagerEventIds.BeforeShowFlyout:
					case DockManagerEventIds.AfterHideFlyout:
						this.DelayInvalidateOverlayControl();
						break;
				}

                switch (id)
                {
                    // The "as" casts produce null when the arguments do not match the id, and the
                    // On methods then throw an ArgumentException. So the caller must pass argument
                    // types that match the id.
                    case DockManagerEventIds.AfterDockChange:
                        this.OnAfterDockChange(e as PaneEventArgs);
                        break;
                    case DockManagerEventIds.AfterPaneButtonClick:
                        this.OnAfterPaneButtonClick(e as PaneButtonEventArgs);
                        break;
                    case DockManagerEventIds.AfterSplitterDrag:
                        this.OnAfterSplitterDrag(e as PanesEventArgs);
                        break;
                    case DockManagerEventIds.BeforeDockChange:
                        this.OnBeforeDockChange(e as BeforeDockChangeEventArgs);
                        break;
                    case DockManagerEventIds.BeforeDockChangeStart:
                        this.OnBeforeDockChangeStart(e as CancelablePaneEventArgs);
                        break;
                    case DockManagerEventIds.BeforeSplitterDrag:
                        this.OnBeforeSplitterDrag(e as CancelablePanesEventArgs);
                        break;
                    case DockManagerEventIds.DoubleClickSplitterBar:
                        this.OnDoubleClickSplitterBar(e as PanesEventArgs);
                        break;
                    case DockManagerEventIds.InitializePane:
                        this.OnInitializePane(e as InitializePaneEventArgs);
                        break;
                    case DockManagerEventIds.PaneActivate:
                        this.OnPaneActivate(e as ControlPaneEventArgs);
                        break;
                    case DockManagerEventIds.PaneDeactivate:
                        this.OnPaneDeactivate(e as ControlPaneEventArgs);
                        break;
                    case DockManagerEventIds.BeforePaneButtonClick:
                        {
                            CancelablePaneButtonEventArgs args = e as CancelablePaneButtonEventArgs;
                            this.OnBeforePaneButtonClick(args);                            
                        }
                        break;

                    // The pin-state ids are raised as the public BeforeToggleDockState and
                    // AfterToggleDockState events.
                    case DockManagerEventIds.BeforePinStateChanged:
                        this.OnBeforeToggleDockState(e as CancelablePaneEventArgs);
                        break;
                    case DockManagerEventIds.AfterPinStateChanged:
                        this.OnAfterToggleDockState(e as PaneEventArgs);
                        break;
                    case DockManagerEventIds.BeforeShowFlyout:
                        this.OnBeforeShowFlyout(e as CancelableControlPaneEventArgs);
                        break;
                    case DockManagerEventIds.AfterHideFlyout:
                        this.OnAfterHideFlyout(e as ControlPaneEventArgs);
                        break;
					case DockManagerEventIds.BeforeNavigatorDisplayed:
						this.OnBeforeNavigatorDisplayed(e as BeforeNavigatorDisplayedEventArgs);
						break;
					case DockManagerEventIds.InitializeNavigatorItem:
						this.OnInitializeNavigatorItem(e as InitializeNavigatorItemEventArgs);
						break;
					case DockManagerEventIds.InitializeNavigatorItemDescription:
						this.OnInitializeNavigatorItemDescription(e as InitializeNavigatorItemDescriptionEventArgs);
						break;
					case DockManagerEventIds.AfterNavigatorClosed:
						this.OnAfterNavigatorClosed(e as AfterNavigatorClosedEventArgs);
						break;
					case DockManagerEventIds.AfterPaneDisplayed:
						this.OnPaneDisplayed(e as PaneDisplayedEventArgs);
                        break;
					case DockManagerEventIds.AfterPaneHidden:
						this.OnPaneHidden(e as PaneHiddenEventArgs);
                        break;
                }
            }
            catch
            {
				throw;
            }
            finally
            {
                this.EventManager.DecrementInProgress(id);
            }
        }

        #endregion FireEvent

		#region MouseEnter/Leave Element overrides

		/// <summary>
		/// Overriden. Not relevant to this control.
		/// </summary>
		/// <param name="e">Event Args</param>
		protected override void OnMouseEnterElement(UIElementEventArgs e)
		{
			// The internal enter handling always runs, even when the public MouseEnterElement
			// event is disabled.
			this.InternalMouseEnterElement(e);

			// Events may be disabled.
            //
			if ( ! this.EventManager.CanFireEvent( DockManagerEventIds.MouseEnterElement ) )
				return;

			#region Check Event Args

			// This null check comes after the internal handler, so that handler is still given the
			// arguments even when they are null.
			if ( null == e )
				throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

			#endregion

			this.EventManager.IncrementInProgress( DockManagerEventIds.MouseEnterElement );
			
			try
			{			
				base.OnMouseEnterElement(e);
			}
			catch 
			{
				throw;
			}
			finally
			{
				this.EventManager.DecrementInProgress( DockManagerEventIds.MouseEnterElement );
			}
		}

		/// <summary>
		/// Overriden. Not relevant to this control.
		/// </summary>
		/// <param name="e">Event Args</param>
		protected override void OnMouseLeaveElement(UIElementEventArgs e)
		{
			// The internal leave handling always runs, even when the public MouseLeaveElement
			// event is disabled.
			this.InternalMouseLeaveElement(e);

			// Events may be disabled.
            //
			if ( ! this.EventManager.CanFireEvent( DockManagerEventIds.MouseLeaveElement ) )
				return;

			#region Check Event Args

			if ( null == e )
				throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

			#endregion

			this.EventManager.IncrementInProgress( DockManagerEventIds.MouseLeaveElement );
			
			try
			{			
				base.OnMouseLeaveElement(e);
			}
			catch 
			{
				throw;
			}
			finally
			{
				this.EventManager.DecrementInProgress( DockManagerEventIds.MouseLeaveElement );
			}
		}
		#endregion MouseEnter/Leave Element overrides

		
		#region OnEvent Methods

		/// <summary>
		/// Called when the AfterDockChange event is to be fired.
		/// </summary>
		/// <param name="e">A PaneEventArgs that contains the event data.</param>
		protected virtual void OnAfterDockChange(PaneEventArgs e)
		{
			#region Check Event Args

			// A null argument is rejected before any handler lookup. FireEvent relies on this to
			// report an argument type that does not match the id.
			if ( null == e )
				throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

			#endregion
			
			// The delegate is read once into a local variable, so removing a handler at the same
			// time cannot make it null between the check and the call.
			PaneEventHandler eventDelegate = (PaneEventHandler)this.Events[ UltraDockManager.EventAfterDockChange ];

			if ( null != eventDelegate )
				eventDelegate( this, e );
		}


		/// <summary>
		/// Called when the AfterPaneButtonClick event is to be fired.
		/// </summary>
		/// <param name="e">A PaneButtonEventArgs that contains the event data.</param>
		protected virtual void OnAfterPaneButtonClick(PaneButtonEventArgs e)
		{
			#region Check Event Args

			if ( null == e )
				throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

			#endregion
			
			PaneButtonEventHandler eventDelegate = (PaneButtonEventHandler)this.Events[ UltraDockManager.EventAfterPaneButtonClick ];

			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when the AfterSplitterDrag event is to be fired.
		/// </summary>
		/// <param name="e">A PanesEventArgs that contains the event data.</param>
		protected virtual void OnAfterSplitterDrag(PanesEventArgs e)
		{
			#region Check Event Args

			if ( null == e )
				throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

			#endregion
			
			PanesEventHandler eventDelegate = (PanesEventHandler)this.Events[ UltraDockManager.EventAfterSplitterDrag ];

			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

        /// <summary>
        /// Called when the AfterToggleDockState event is to be fired.
        /// </summary>
        /// <param name="e"> A PaneEventArgs that contains the event data.</param>
        protected virtual void OnAfterToggleDockState(PaneEventArgs e)
        {
            #region Check Event Args

            if (null == e)
                throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

            #endregion

            PaneEventHandler eventDelegate = (PaneEventHandler)this.Events[UltraDockManager.EventAfterToggleDockState];

            if (null != eventDelegate)
                eventDelegate(this, e);
        }

		/// <summary>
		/// Called when the AfterNavigatorClosed event is to be fired.
		/// </summary>
		/// <param name="e">A AfterNavigatorClosedEventArgs that contains the event data.</param>
		protected virtual void OnAfterNavigatorClosed(AfterNavigatorClosedEventArgs e)
		{
			#region Check Event Args

			if ( null == e )
				throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

			#endregion
			
			AfterNavigatorClosedHandler eventDelegate = (AfterNavigatorClosedHandler)this.Events[ UltraDockManager.EventAfterNavigatorClosed ];

			if (null != eventDelegate)
				eventDelegate(this, e);
			}

		/// <summary>
		/// Called when the BeforeDockChangeStart event is to be fired.
		/// </summary>
		/// <param name="e">A CancelablePaneEventArgs that contains the event data.</param>
		protected virtual void OnBeforeDockChangeStart(CancelablePaneEventArgs e)
		{
			#region Check Event Args

			if ( null == e )
				throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

			#endregion
			
			CancelablePaneEventHandler eventDelegate = (CancelablePaneEventHandler)this.Events[ UltraDockManager.EventBeforeDockChangeStart ];

			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when the BeforeDockChange event is to be fired.
		/// </summary>
		/// <param name="e">A BeforeDockChangeEventArgs that contains the event data.</param>
		protected virtual void OnBeforeDockChange(BeforeDockChangeEventArgs e)
		{
			#region Check Event Args

			if ( null == e )
				throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

			#endregion
			
			BeforeDockChangeEventHandler eventDelegate = (BeforeDockChangeEventHandler)this.Events[ UltraDockManager.EventBeforeDockChange ];

			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when the BeforePaneButtonClick event is to be fired.
		/// </summary>
		/// <param name="e">A CancelablePaneButtonEventArgs that contains the event data.</param>
		protected virtual void OnBeforePaneButtonClick(CancelablePaneButtonEventArgs e)
		{
			#region Check Event Args

			if ( null == e )
				throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

			#endregion
			
			CancelablePaneButtonEventHandler eventDelegate = (CancelablePaneButtonEventHandler)this.Events[ UltraDockManager.EventBeforePaneButtonClick ];

			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when the BeforeSplitterDrag event is to be fired.
		/// </summary>
		/// <param name="e">A CancelablePanesEventArgs that contains the event data.</param>
		protected virtual void OnBeforeSplitterDrag(CancelablePanesEventArgs e)
		{
			#region Check Event Args

			if ( null == e )
				throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

			#endregion
			
			CancelablePanesEventHandler eventDelegate = (CancelablePanesEventHandler)this.Events[ UltraDockManager.EventBeforeSplitterDrag ];

			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

        /// <summary>
        /// Called when the BeforeToggleDockState event is to be fired.
        /// </summary>
        /// <param name="e"> A CancelablePaneEventArgs that contains the event data.</param>
        protected virtual void OnBeforeToggleDockState(CancelablePaneEventArgs e)
        {
            #region Check Event Args

            if (null == e)
                throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

            #endregion

            CancelablePaneEventHandler eventDelegate = (CancelablePaneEventHandler)this.Events[UltraDockManager.EventBeforeToggleDockState];

            if (null != eventDelegate)
                eventDelegate(this, e);
        }


		/// <summary>
		/// Called when the BeforeNavigatorDisplayed event is to be fired.
		/// </summary>
		/// <param name="e">A BeforeNavigatorDisplayedEventArgs that contains the event data.</param>
		protected virtual void OnBeforeNavigatorDisplayed(BeforeNavigatorDisplayedEventArgs e)
		{
			#region Check Event Args

			if ( null == e )
				throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

			#endregion
			
			BeforeNavigatorDisplayedHandler eventDelegate = (BeforeNavigatorDisplayedHandler)this.Events[ UltraDockManager.EventBeforeNavigatorDisplayed ];

			if (null != eventDelegate)
				eventDelegate(this, e);
			}

		/// <summary>
		/// Called when the DoubleClickSplitterBar event is to be fired.
		/// </summary>
		/// <param name="e">A PanesEventArgs that contains the event data.</param>
		protected virtual void OnDoubleClickSplitterBar(PanesEventArgs e)
		{
			#region Check Event Args

			if ( null == e )
				throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

			#endregion
			
			PanesEventHandler eventDelegate = (PanesEventHandler)this.Events[ UltraDockManager.EventDoubleClickSplitterBar ];

			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when the PaneActivate event is to be fired.
		/// </summary>
		/// <param name="e">A ControlPaneEventArgs that contains the event data.</param>
		protected virtual void OnPaneActivate(ControlPaneEventArgs e)
		{
			#region Check Event Args

			if ( null == e )
				throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

			#endregion
			
			ControlPaneEventHandler eventDelegate = (ControlPaneEventHandler)this.Events[ UltraDockManager.EventPaneActivate ];

			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when the PaneDeactivate event is to be fired.
		/// </summary>
		/// <param name="e">A ControlPaneEventArgs that contains the event data.</param>
		protected virtual void OnPaneDeactivate(ControlPaneEventArgs e)
		{
			#region Check Event Args

			if ( null == e )
				throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

			#endregion
			
			ControlPaneEventHandler eventDelegate = (ControlPaneEventHandler)this.Events[ UltraDockManager.EventPaneDeactivate ];

			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when the InitializePane event is to be fired.
		/// </summary>
		/// <param name="e">A InitializePaneEventArgs that contains the event data.</param>
		protected virtual void OnInitializePane(InitializePaneEventArgs e)
		{
			#region Check Event Args

			if ( null == e )
				throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

			#endregion
			
			InitializePaneEventHandler eventDelegate = (InitializePaneEventHandler)this.Events[ UltraDockManager.EventInitializePane ];

			if ( null != eventDelegate )
				eventDelegate( this, e );

			// The pane is marked as initialized after the handlers run, whether or not any handler
			// is attached. Derived overrides must call this base method, or their panes are never
			// marked.
			e.Pane.Initialized();

		}

        /// <summary>
        /// Called when the BeforeShowFlyout event is to be fired.
        /// </summary>
        /// <param name="e">A CancelableControlPaneEventArgs that contains the event data.</param>
        protected virtual void OnBeforeShowFlyout(CancelableControlPaneEventArgs e)
        {
            #region Check Event Args

            if (null == e)
                throw new ArgumentException(LocalText.GetString("LE_V2_Exception_50"));

            #endregion

            // Handlers may set Cancel on the arguments. The caller reads that back after this
            // returns to decide whether to show the flyout.
            CancelableControlPaneEventHandler eventDelegate = (CancelableControlPaneEventHandler)this.Events[UltraDockManager.EventBeforeShowFlyout];

            if (null != eventDelegate)
                eventDelegate(this, e);
        }

		#endregion OnEvent Methods
    }
}
