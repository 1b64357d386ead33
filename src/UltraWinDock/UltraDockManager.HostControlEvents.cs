using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Provides a fully integrated set of docking and auto-hide capabilities.
	/// </summary>
	public partial class UltraDockManager : UltraComponentControlManagerBase,
		Infragistics.Shared.IUltraLicensedComponent,
		System.ComponentModel.ISupportInitialize,
		System.Runtime.Serialization.ISerializable,
		System.Runtime.Serialization.IDeserializationCallback,
		IImageListProvider,
		System.Configuration.IPersistComponentSettings
	{
		internal void NotifyPossibleActivePaneChange()
		{
			this.SyncFloatingPaneVisibilityWithFormActive();

			// BR35295
			// Added an internal flag so we know whether a pane activation is being handled.  The setting
			// of the activated state of the form can trigger the checking to see which pane should be 
			// activated as a result of the form getting activated, but we don't want that to occur when we're
			// activating/deactivating the form/panes explicitly
			if (this.isActivatingPane && !Utilities.IsClr1)
				return;

			if (this.IsDesignMode)
			{
				// Check for the active pane.
				//
				this.InvalidatePaneControls(false, false, true);

				return;
			}

			// BR33858
			// We need to prevent a recursive situation where the focus being moved to a pane 
			// results in the GotFocus event firing for the pane's control which calls ActivatePane
			// which sets the new active pane and activates the pane.  Since the activation of the
			// pane attempts to set the focus to the pane so that tabbing works, we need to disable
			// any activation while we're currently processing the code below to determine which
			// pane should be active
			//
			if (this.isCheckingActivePane)
				return;

			// Set before the try so the finally always clears it, even on an early return or an
			// exception. Otherwise the guard above would block every later check.
			this.isCheckingActivePane = true;

			try
			{
				// A pane that is still active ends the method early, so no deactivate or activate
				// events fire when focus moves within the same pane. Otherwise the old pane gets
				// PaneDeactivate and an invalidate before the new search runs, so handlers see
				// deactivate before activate.
				if (this.activePane != null)
				{
					DockableControlPane pane = this.activePane;
					if (pane.IsActive)
					{
						return;
					}

					if (this.activePane != null)
					{
						ControlPaneEventArgs e = new ControlPaneEventArgs(pane);
						this.FireEvent(DockManagerEventIds.PaneDeactivate, e);

						this.InvalidatePaneAndAncestors(pane);
						this.activePane = null;
					}
				}

				// The active pane is never carried over from before. It is recomputed by searching
				// every pane for one whose IsActive is true. If none qualifies, activePane stays
				// null and no PaneActivate event fires.
				this.activePane = this.FindPaneWithCriteria(null,new DoesPaneMeetCriteria(IsControlPaneActive)) as DockableControlPane;
				if (this.activePane != null)
				{
					DockablePaneBase pane = this.activePane;

					// Walks from the new active pane up to the root, marking every tab or sliding
					// group on the way as the selected tab. This keeps an active pane from staying
					// hidden behind another tab.
					while (pane != null)
					{
						// BR21980
						// If a child is activated, then make it the selected child for any containers
						// that are hiding it (e.g. tab group, sliding group).
						//
						ChildPaneStyle paneStyle = pane.PaneStyle;
						if (paneStyle == ChildPaneStyle.TabGroup || paneStyle == ChildPaneStyle.SlidingGroup)
							pane.IsSelectedTab = true;
						
						pane = pane.Parent;
						
					}
					
					this.InvalidatePaneAndAncestors(this.activePane);


					ControlPaneEventArgs e = new ControlPaneEventArgs(this.activePane);
					this.FireEvent(DockManagerEventIds.PaneActivate, e);
				}
			}
			finally
			{
				this.isCheckingActivePane = false;
			}
		}
		
		private bool IsControlPaneActive(DockablePaneBase pane, object criteria)
		{
			// Only control panes can be active; group panes never match the search.
			if (pane is DockableControlPane)
			{
				return ((DockableControlPane)pane).IsActive;
			}

			return false;
		}

		private void InitializeHostFormActivationState()
		{
			try
			{
				UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);

				// Asserted only when the platform allows it; otherwise the call runs under the
				// caller's permissions and a failure lands in the catch.
				if ( Infragistics.Win.Utilities.CanAssert == true )
					permission.Assert();

				Form parentForm = this.HostControl != null ? this.HostControl.FindForm() : null;
                // Treated as active only when the form holding the host control contains the
                // focus. No host, no form, or any failure (see catch) leaves it false.
                this.isHostFormActive = parentForm != null && parentForm.ContainsFocus;
			}
			catch (Exception)
			{
				this.isHostFormActive = false;
			}
		}

		private ControlParentManager ParentManager
		{
			get
			{
				if (this.parentManager == null)
				{
					this.parentManager = new ControlParentManager();
					this.parentManager.ParentChainChanged += new ControlEventHandler(this.OnHostParentChainChanged);
					this.parentManager.ParentChainVisibleChanged += new ControlEventHandler(this.OnHostParentVisibleChanged);
					this.parentManager.ParentChainActivationChanged += new EventHandler(this.OnHostParentActivationChanged);
				}

				return this.parentManager;
			}
		}

		private void OnHostParentChainChanged(object sender, ControlEventArgs e)
		{
			if (this.HostControl == null || this.HostControl.Disposing || this.HostControl.IsDisposed || this.IsDisposing)
				return;

			// Since we're potentially hooking/unhooking the host forms we need to 
			// make sure to hook it first because the NotifyPossibleActivePaneChange
			// method uses the hookedHostControlForm to determine floating pane activation
			this.HookHostControlForm();

			this.ResetFloatingWindowVisibility(this.IsHostControlVisible);
			this.NotifyPossibleActivePaneChange();
		}

		private void HookHostControl()
		{
			// Moved to a separate method because we need to do this if the host form
			// changes so we can reset the owner of the floating panes
			//
			this.HookHostControlForm();
			
			if (this.HostControl != null)
			{
				// BR35295
				// The floating window may not become activated when the parent form becomes activated
				// because the host control no longer sees the host form as its parent, so we don't hook
				// it as the host control form. Monitoring for ParentChain changes fixes this. The
				// ControlParentManager class does that for us and fires the ParentChainChanged event
				// each time the host control's parent changes at any level of the chain.  This also means
				// that we don't need to hook the SystemEvents.UserPreferenceChanged event.
				//
				this.ParentManager.Initialize(this.HostControl);

				this.HostControl.FontChanged += new System.EventHandler(this.OnHostControlFontChanged);

				foreach (Control control in this.HostControl.Controls)
				{
					// Dock changes of ordinary children affect which pane fills the remaining
					// space. The manager's own dock controls are excluded both here and on
					// ControlAdded.
					if (control is DockControlBase == false)
					{
						control.DockChanged += new EventHandler(this.OnHostChildDockChanged);
					}
				}

				this.HostControl.ControlAdded += new ControlEventHandler(this.OnHostControlControlAdded);
				this.HostControl.ControlRemoved += new ControlEventHandler(this.OnHostControlControlRemoved);

				this.HostControl.VisibleChanged += new EventHandler(this.OnHostVisibleChanged);
				this.HostControl.BindingContextChanged += new EventHandler(this.OnHostBindingContextChanged);

				this.HostControl.RightToLeftChanged += new EventHandler(this.OnHostControlRightToLeftChanged);
				// In .NET 4.0 the Form fires a new event when its RightToLeftLayout property changes.
				// 
				if (this.HostControl is Form f)
				{
					f.RightToLeftLayoutChanged += new EventHandler(this.OnHostControlRightToLeftChanged);
				}
			}
		}

		private void UnhookHostControl()
		{
			// Moved to a separate method because we need to do this if the host form
			// changes so we can reset the owner of the floating panes
			//
			this.UnhookHostControlForm();

			if (this.HostControl != null)
			{
				// BR35295
				// Clear the parent manager's monitoring
				this.ParentManager.Clear();
                
				this.HostControl.FontChanged -= new System.EventHandler(this.OnHostControlFontChanged);

				// Removes the handler from every child, including dock controls that never had it;
				// removing a handler that was never added has no effect.
				foreach (Control control in this.HostControl.Controls)
					control.DockChanged -= new EventHandler(this.OnHostChildDockChanged);

				this.HostControl.ControlAdded -= new ControlEventHandler(this.OnHostControlControlAdded);
				this.HostControl.ControlRemoved -= new ControlEventHandler(this.OnHostControlControlRemoved);

				this.HostControl.VisibleChanged -= new EventHandler(this.OnHostVisibleChanged);
				this.HostControl.BindingContextChanged -= new EventHandler(this.OnHostBindingContextChanged);

				this.HostControl.RightToLeftChanged -= new EventHandler(this.OnHostControlRightToLeftChanged);
				// In .NET 4.0 the Form fires a new event when its RightToLeftLayout property changes.
				// 
				if (this.HostControl is Form f)
				{
					f.RightToLeftLayoutChanged -= new EventHandler(this.OnHostControlRightToLeftChanged);
				}
			}
		}

		private void OnHostBindingContextChanged(object sender, EventArgs e)
		{
			if (!(sender is Control) || this.IsDesignMode)
				return;
            
			BindingContext bc = ((Control)sender).BindingContext;

			foreach (DockableWindow window in this.DockableWindows)
			{
				// do not notify disposing windows as it may throw exceptions
				if (window.Disposing || window.IsDisposed)
					continue;

				window.BindingContext = bc;
			}
		}

		private void OnHostParentActivationChanged(object sender, EventArgs e)
		{
			this.SyncFloatingPaneVisibilityWithFormActive();
		}

		private void OnHostParentVisibleChanged(object sender, ControlEventArgs e)
		{
			// Only hiding is forwarded. Becoming visible again is left to the host's own
			// VisibleChanged.
			if (e.Control.Visible == false)
				this.OnHostVisibleChanged(e.Control, EventArgs.Empty);
		}

		private void OnHostVisibleChanged(object sender, EventArgs e)
		{
			if (this.HostControl == null || this.IsDisposing || this.HostControl.Disposing || this.HostControl.IsDisposed)
				return;

			this.ResetFloatingWindowVisibility(this.IsHostControlVisible);

			// BR23824
			if (((Control)sender).Visible && 
				this.hookedHostControlForm != null && 
				this.hookedHostControlForm.IsMdiChild &&
				this.HostControl != null && 
				this.HostControl.Visible)
			{
				foreach (FloatingWindowContainer floatingWindow in this.FloatingWindows)
				{
					// BR16735
					// If we don't clear it, then we don't synchronize the visibility.
					// Interestingly we should really do the same with owner mdi form
					// but we'll leave that since the normal behavior is toyank 
					// topmost non-mdi windows if one of the mdi child forms is activated
					// when the parent form isn't.
					//
					floatingWindow.Owner = null;
					// Clearing the owner first and then reassigning the same form forces the owner
					// relationship to be re-established; assigning the same value once would not
					// change anything, and without the reset the floating window's visibility
					// would not follow the MDI child again.
					floatingWindow.Owner = this.hookedHostControlForm;
				}
			}
		}

		private void OnHostControlControlAdded(object sender, ControlEventArgs e)
		{
			Control control = e.Control;

			if (control is DockControlBase)
				return;

			control.DockChanged +=new EventHandler(this.OnHostChildDockChanged);
		}
		
		private void OnHostControlControlRemoved(object sender, ControlEventArgs e)
		{
			Control control = e.Control;
			control.DockChanged -= new EventHandler(this.OnHostChildDockChanged);
		}

		private void OnHostChildDockChanged(object sender, EventArgs e)
		{
			this.VerifyFillPane(false);
		}

		private void OnHostFormHandleCreated(object sender, EventArgs e)
		{
			this.InitializeFloatingWindowOwnerForm();
		}

		private void InitializeFloatingWindowOwnerForm()
		{
			foreach (FloatingWindowContainer floatingWindow in this.FloatingWindows)
			{
				Form owner = Utilities.GetOwner(floatingWindow);

				if (owner != null)
					owner.FormClosed -= floatingWindow.FormClosedHandler;

				floatingWindow.Owner = this.hookedHostControlForm;
			}
		}

		private void HookHostControlForm()
		{
			// Unhooks any previously hooked form first, so switching host forms never leaves
			// handlers attached to the old form or doubles them on the same form.
			this.UnhookHostControlForm();

			if (this.HostControl == null)
				return;

			// Hook up the form's activation/deactivation so that we can
			// reposistion the active pane accordingly.
			//
			try
			{
				Form hostControlForm = Utilities.FindForm(this.HostControl);

				if (hostControlForm != null)
				{
					this.hookedHostControlForm = hostControlForm;

					// The activate and deactivate handlers are cached delegates, so the same
					// instance is used for adding and removing and unhooking always matches. The
					// other handlers are created fresh; removing them relies on delegate equality
					// by target and method.
					hostControlForm.Activated += FormActivateHandler;
					hostControlForm.Deactivate += FormDeactivateHandler;

					// The parent hook is redone on ParentChanged, because the form above an MDI
					// child or nested form can change.
					hostControlForm.ParentChanged += new EventHandler(OnFormParentChanged);
					hostControlForm.VisibleChanged += new EventHandler(OnHostVisibleChanged);
					hostControlForm.SizeChanged += new EventHandler(OnFormSizeChanged);

					// A form not yet created waits for Load. An already created modal, non-MDI
					// form gets its floating windows reset immediately, because its Load has
					// already run.
					if (hostControlForm.Created == false)
						hostControlForm.Load += FormLoadHandler;
						// BR31231
						// Deal with situations where the HostControl is not actially the top-level form.
						//
					else if (hostControlForm.Modal && !hostControlForm.IsMdiChild)
						this.ResetOwnedFloatingWindows();
				}

				// BR29875
				// If the floating pane gets activated before the form's have, then the call to SetActiveForm 
				// will immediately return the active floating pane which will result in us not knowing which
				// form was before the floating window got activated.
				// Instead of trying to check if we were before, we're going to wire a handler to the HandleCreated
				// and check then.
				if (this.hookedHostControlForm != null && !this.hookedHostControlForm.IsHandleCreated)
					this.hookedHostControlForm.HandleCreated += new EventHandler(this.OnHostFormHandleCreated);
				else
					this.InitializeFloatingWindowOwnerForm();

				this.HookHostFormParent();
			}
			catch (Exception)
			{
			}
		}

		private void UnhookHostControlForm()
		{
			if (this.hookedHostControlForm == null)
				return;

			// The parent form's hooks are removed before the form's own, mirroring the hook order.
			this.UnhookHostFormParent();

			try
			{
				Form hostControlForm = this.hookedHostControlForm;

				if (hostControlForm != null)
				{
					// Cleared before removing the handlers, so a handler firing during the unhook
					// no longer sees this form as hooked.
					this.hookedHostControlForm = null;

					hostControlForm.Activated -= FormActivateHandler;
					hostControlForm.Deactivate -= FormDeactivateHandler;

					hostControlForm.ParentChanged -= new EventHandler(OnFormParentChanged);
					hostControlForm.VisibleChanged -= new EventHandler(this.OnHostVisibleChanged);
					hostControlForm.SizeChanged -= new EventHandler(OnFormSizeChanged);

					hostControlForm.Load -= FormLoadHandler;

					hostControlForm.HandleCreated -= new EventHandler(this.OnHostFormHandleCreated);
				}
			}
			catch (Exception)
			{
			}
		}

		private void DelayedHostFormHook()
		{
			this.HookHostControlForm();
		}

		private void OnFormParentChanged(object sender, EventArgs e)
		{
			this.NotifyPossibleActivePaneChange();

			this.HookHostFormParent();
		}

		private void OnFormMdiChildActivated(object sender, EventArgs e)
		{
			this.NotifyPossibleActivePaneChange();
		}

		private void OnFormSizeChanged(object sender, EventArgs e)
		{
			if (this.HostControl == null || this.IsDisposing || this.HostControl.Disposing || this.HostControl.IsDisposed)
				return;

			// BR28237
			// Since the hidden owned form is based on the bounds of the hosting form, we need to adjust the loctaion as well.
			if (this.HostControl.IsHandleCreated)
			{
				// BR35570
				// Even the mdi child form gets this event before the host control, so we need to defer this until the 
				// host control is done, so it's bounds are synchronized to the host form
				this.HostControl.BeginInvoke(new MethodInvoker(this.DelayResetFloatingWindowVisibility));
			}
			else
			{
				this.ResetFloatingWindowVisibility(this.IsHostControlVisible);
			}
		}

		private void DelayResetFloatingWindowVisibility()
		{
			// The host may be disposed between BeginInvoke and this call running, so disposal is
			// re-checked here.
			if (this.HostControl == null || this.IsDisposing || this.HostControl.Disposing || this.HostControl.IsDisposed)
				return;

			this.ResetFloatingWindowVisibility(this.IsHostControlVisible);
		}

		private void HookHostFormParent()
		{
			this.UnhookHostFormParent();

			if (this.hookedHostControlForm == null)
				return;

			try
			{
				UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);

				if ( Infragistics.Win.Utilities.CanAssert == true )
					permission.Assert();

				Control parent = this.hookedHostControlForm.Parent;
				if (parent != null)
				{
					Form parentForm = parent.FindForm();
					if (parentForm != null)
					{
						// Only the form that contains the host form's parent is hooked, one level
						// up; it is what raises activation and MDI child activation for an MDI
						// child host.
						this.hookedHostFormParent = parentForm;

						this.hookedHostFormParent.Activated += FormActivateHandler;
						this.hookedHostFormParent.Deactivate += FormDeactivateHandler;

						// BR14600
						// This is required so that when the mdi child is activated 
						// (for example, after activating a floating window that is a child of the mdi child)
						//
						this.hookedHostFormParent.MdiChildActivate += new EventHandler(this.OnFormMdiChildActivated);

						// Defect 460
						// This is required because the form is being hidden
						// by setting its visible to false (due to ResetFloatingWindowVisibility or a Location)
						// this.HostControl gets the VisibleChanged event, but the form below doesn't
						// We need to hook this so that we refresh the windows when the form
						// goes from visible to none so our floating window is hidden and 
						// when it goes from no state to visible, we refresh the floating window
						// so it is accounted for since, when hidden, it can be moved
						// out of the way without tracking movement since we're not visible.
						this.hookedHostFormParent.VisibleChanged += new EventHandler(this.OnHostVisibleChanged);

						// BR28237
						// Since the hidden owned form is based on the bounds of the hosting form, we need to adjust
						// the location if the grandparent form's location changes.
						//
						this.hookedHostFormParent.SizeChanged += new EventHandler(this.OnFormSizeChanged); 
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void UnhookHostFormParent()
		{
			// Nothing is hooked, so there is nothing to remove; this also makes repeated unhook
			// calls harmless.
			if (this.hookedHostFormParent == null)
				return;

			this.hookedHostFormParent.Activated -= FormActivateHandler;
			this.hookedHostFormParent.Deactivate -= FormDeactivateHandler;

			// BR14600
			// This is required so that when the mdi child is activated 
			// (for example, after activating a floating window that is a child of the mdi child)
			//
			this.hookedHostFormParent.MdiChildActivate -= new EventHandler(this.OnFormMdiChildActivated);

			// Defect 460
			// May as well unhook this, as well
			//
			this.hookedHostFormParent.VisibleChanged -= new EventHandler(this.OnHostVisibleChanged);

			// BR28237
			// Since the hidden owned form is based on the bounds of the hosting form, we need to adjust
			// the location if the grandparent form's location changes.
			//
			this.hookedHostFormParent.SizeChanged -= new EventHandler(this.OnFormSizeChanged); 

			this.hookedHostFormParent = null;
		}

		private void OnFormDeactivated(object sender, EventArgs e)
		{
			this.isHostFormActive = false;

 			this.NotifyPossibleActivePaneChange();
		}

		private void OnFormActivated(object sender, EventArgs e)
		{
			this.isHostFormActive = true;

			this.NotifyPossibleActivePaneChange();
		}

		private EventHandler FormLoadHandler
		{
			get
			{
				if (this.formLoadHandler == null)
					this.formLoadHandler = new EventHandler(this.OnFormLoad);

				return this.formLoadHandler;
			}
		}

		private void ResetOwnedFloatingWindows()
		{
			// BR14192
			// Be sure to disable drawing of the containers until we reset them all
			this.BeginUpdate();

			foreach (FloatingWindowContainer floatingWindow in this.FloatingWindows)
			{
				// Toggling Enabled off and back on forces each floating container through its
				// enable handling again, which re-syncs it with the now-loaded owner form.
				// BeginUpdate/EndUpdate around the loop keep it from repainting between the two
				// assignments.
				floatingWindow.Enabled = false;
				floatingWindow.Enabled = true;
			}

			// BR14192
			// Be sure to disable drawing of the containers until we reset them all
			this.EndUpdate();
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			// BR31231
			// This method will ALWAYS result in the floating window re-positioning,
			// even if it is no longer modal (which will result in a crash in the
			// re-positioning code).
			if (sender is Form form && !form.Modal)
				return;

			if (this.HostControl == null || this.HostControl.Disposing || this.HostControl.IsDisposed)
				return;

			// BR14192
			// If we're not done loading the host control and its parent line, then we don't want
			// to invoke back until we're done
			if (this.HostControl.IsHandleCreated == false)
			{
				this.HostControl.HandleCreated += new EventHandler(this.OnHostHandleCreatedAfterLoad);
				this.HostControl.Disposed += new EventHandler(this.OnHostDisposedAfterLoad);
			}
			else
			{
				// BR14192
				// Need to invoke back to keep in the same drawing milieu as what is happening in Form.Show,
				// otherwise the drawing gets dumped by appliation focus back to the main antecedent.
				this.HostControl.BeginInvoke(new MethodInvoker(this.ResetOwnedFloatingWindows));
			}
		}
		// BR14192
		// Need to invoke back to keep in the same drawing milieu as what is happening in Form.Show,
		// otherwise the drawing gets dumped by appliation focus back to the main antecedent.
		private void OnHostHandleCreatedAfterLoad(object sender, EventArgs e)
		{
			Control control = sender as Control;

			// Both one-shot handlers are removed first, so this runs at most once per load.
			control.HandleCreated -= new EventHandler(this.OnHostHandleCreatedAfterLoad);
			control.Disposed -= new EventHandler(this.OnHostDisposedAfterLoad);

			// A host that is now a modal form is skipped, matching the modal check in OnFormLoad.
			if (control is Form && ((Form)control).Modal)
				return;

			// Only the current host is reset; the sender may be a former host if HostControl has
			// changed since Load.
			if (control == this.HostControl)
				control.BeginInvoke(new MethodInvoker(this.ResetOwnedFloatingWindows));
		}
		
		private void OnHostDisposedAfterLoad(object sender, EventArgs e)
		{
			Control control = sender as Control;

			control.HandleCreated -= new EventHandler(this.OnHostHandleCreatedAfterLoad);
			control.Disposed -= new EventHandler(this.OnHostDisposedAfterLoad);

		}

		private EventHandler FormDeactivateHandler
		{
			get
			{
				if (this.formDeactivateHandler == null)
					this.formDeactivateHandler = new EventHandler(this.OnFormDeactivated);

				return this.formDeactivateHandler;
			}
		}

		private EventHandler FormActivateHandler
		{
			get
			{
				if (this.formActivateHandler == null)
					this.formActivateHandler = new EventHandler(this.OnFormActivated);

				return this.formActivateHandler;
			}
		}

		private static Control GetContainedSelectableControl(Control container)
		{
			Control control = container.GetNextControl(container, true);

			try
			{
				UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);

				if ( Infragistics.Win.Utilities.CanAssert == true )
					permission.Assert();

				// Walks forward in tab order from the first control until one is both selectable
				// and a tab stop. Each step asks the current control's parent for the next
				// control, so the walk can leave the container; the ancestor check below rejects
				// such a result.
				while (control != null && (control.CanSelect == false || control.TabStop == false))
				{
					control = control.Parent == null ? null : control.Parent.GetNextControl(control, true);
				}

				if (control != null)
				{
					Control current = control;

					// The control is returned only if the container is one of its ancestors;
					// otherwise the result is null and the caller falls back to pane.Control.
					while (current != null)
					{
						if (current == container)
							return control;

						current = current.Parent;
					}
				}
			}
			catch (System.Security.SecurityException)
			{
			}

			return null;
		}

		internal bool ActivatePane(DockableControlPane pane, bool force)
		{
			if (pane.Control == null)
				return false;

			// can't activate a closed pane.
			//
			if (pane.Closed)
				return false;

			// Don't allow a child to be activated if it's ancestor is closed
			//
			if (pane.IsMdiChild)
			{
				if (pane.IsVisibleInMdiChild == false)
					return false;
			}
			else if ( false == pane.IsUnpinned && pane.IsAncestorClosed)
			{
				return false;
			}
			
			// With force set, an already active pane still goes through the focus and
			// active-control steps below.
			if (pane.IsActive && force == false)
				return true;

			// Handle the design mode case seperately
			//
			ISelectionService s = null;
			if (this.IsDesignMode)
			{
				s = this.GetService(typeof(ISelectionService)) as ISelectionService;

				// In design mode, activating means selecting the pane's control in the designer,
				// replacing the current selection. No focus or form activation happens.
				s.SetSelectedComponents(new Component[]{pane.Control},SelectionTypes.Replace);
		
				return true;
			}

			// BR35295
			// Save off the current value of the activation flag so we can restore that after we're done
			// since this method can be called recursively by the MdiActivated sub-method
			bool oldIsActivatingPane = this.isActivatingPane;

			try
			{
				// BR35295
				// Set the flag to true so that the form activation code that would result from this doesn't
				// nullify that we're activating the pane.
				this.isActivatingPane = true;

				// Make sure that the pane and all it's ancestors are visible.
				//
				if (pane.IsUnpinned)
				{
					if (IsFlyoutPane(pane) == false)
					{
						// An unpinned pane is shown by flying it out, unless it already is the
						// flyout pane.
						this.ShowFlyoutPane(pane, true, true);
					}
				}
				else if (!pane.IsMdiChild)
				{
					// Walks up the ancestors, making each level select the child on the path to
					// the pane. For example, pane P in tab group G inside group R sets
					// G.SelectedTabPane = P, then R.SelectedTabPane = G.
					DockableGroupPane parent = pane.Parent;
					DockablePaneBase child = pane;
					
					
					while (parent != null)
					{
						parent.SelectedTabPane = child;

						child = parent;
						parent = parent.Parent;
					}
				}

				// Observe scroll isn't actually darkend when the dockingarea
				// has the focus because the embedded control does in its
				// GotFocus/LostFocus. We could land on a combo or some
				// other non-edit control which would result in the highlight
				// disappearing. To address this issue we will find the first
				// control that is contained within the pane's container that
				// can get focus.
				//
				Control controlToFocus = GetContainedSelectableControl(pane.Container);

				Control controlToActivate = null;
				
				if (controlToFocus != null)
					controlToActivate = controlToFocus;
				else
					controlToActivate = pane.Control;

				// BR2319
				// We need to activate the form before we activate the control.
				// This is because when we activate the control, the form needs
				// to already be activated so that the active control becomes
				// active.  Otherwise, when the form later gets activated, the 
				// active control doesn't have focus.  For example, if we have a
				// window that is a child of an Mdi Child with an activecell or
				// with a window that is a dropdown with toolwindow style borders,
				// if the form is deactivated when the parent is activated, even though
				// the active child still has focus, none of our actual code is aware because
				// the focus of the control gets pulled into that of the form.
				// By doing this, we ensure that the form gets activated so when
				// we activate the control, the form has the active control and that
				// is the final state of the app.
				
				Form containerForm = Utilities.FindForm(pane.Container);
				if (containerForm != null)
				{
					// Only MDI children are activated explicitly. The focus call below activates a
					// top-level form.
					if (containerForm.IsMdiChild)
						Utilities.ActivateForm(containerForm);

					// We need to set the active control so that when the form is deactivated and we set the 
					// active pane to the floating pane control (the toolwindow case from above), we restore 
					// the correct active control in the floating pane.  Don't call it if we're the container
					// control because we don't really want to do that right now if the control that we're
					// going to focus is us 
					//
					if (containerForm != controlToActivate)
						Utilities.SetActiveControl(containerForm, controlToActivate);
                }
				else
				{
					// BR20520
					// Use the container control if there is one rather than setting it on the actual pane container.
					//
					IContainerControl containerControl = Utilities.GetContainerControl(pane.Container);
					if (containerControl != null)
                        Utilities.SetActiveControl(containerControl, controlToActivate);
					else
						Utilities.SetActiveControl(pane.Container, controlToActivate);
				}

				// BR26747
				// We need to make sure the dockable window is visible
				// before attempting to set the focus to the control. 
				//
				pane.Container.Visible = true;

				// BR35295
				// We only need to call this once and it should be after the active control logic.
				//
				Utilities.FocusControl(controlToActivate);

				return true;
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				// Restores the saved flag rather than clearing it. Nested calls (see above) must
				// leave the outer call still marked as activating.
				this.isActivatingPane = oldIsActivatingPane;

				// BR35295
				// We only want to call this when we went in and activated the pane with some code outside of
				// this method calling it.  The code down inside would have already checked which pane needed
				// to be activated as part of this process.
				if (!Utilities.IsClr1)
					this.NotifyPossibleActivePaneChange();
			}
		}

		private void OnHostControlFontChanged(object sender, EventArgs e)
		{
			this.InitializeControlFonts();
			// Tab managers are marked dirty for a font change after the control fonts are updated.
			this.DirtyTabManagers(Utilities.TabManagerChangeType.Font);
		}

		private void InitializeControlFonts()
		{
			if (this.HostControl==null)
				return;

			Font font = this.HostControl.Font;

			// Every unpinned tab area, docking area and the auto-hide control take the host's
			// current font; null entries are skipped.
			foreach(UnpinnedTabArea a in this.UnpinnedTabAreas)
			{
				if (a != null)
					a.Font = font;
			}

			foreach(WindowDockingArea area in this.WindowDockingAreas)
			{
				if (area != null)
				{
					area.Font = font;
				}
			}

			if ( this.AutoHideControl != null )
				this.AutoHideControl.Font = font;
		}

		/// <summary>
		/// Determines if the potentialOwner is the owner of the active form. Intended for internal use only.
		/// </summary>
		internal static bool ContainsOwnedForm(Control potentialOwner)
		{
			if (null != potentialOwner)
				try
				{
					UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);

					if ( Infragistics.Win.Utilities.CanAssert == true )
						permission.Assert();

					Form activeWindow = Form.ActiveForm;
					if (null != activeWindow)
					{
						Control candidate = UltraDockManager.GetActiveControlResolved(activeWindow);

						while (null != candidate)
						{
							if (candidate == potentialOwner)
								return true;
							// Follows owned forms to their owner instead of their parent, so a
							// floating window owned by potentialOwner counts as contained.
							candidate = candidate is IOwnedForm ? ((IOwnedForm)candidate).Owner : candidate.Parent;
						}
					}
				}
				catch (System.Security.SecurityException)
				{
				}

			return false;
		}

		/// <summary>
		/// Digs to the bottom-most active control in the parent, and returns the parent if it is not a container. Intended for internal use only.
		/// </summary>
		private static Control GetActiveControlResolved(Control parent)
		{
			// Recurses through nested container controls, following ActiveControl down to the
			// innermost control. A non-container, or a container with no active control, is
			// returned as is.
			IContainerControl containerControl = parent as IContainerControl;
			if (null != containerControl && null != containerControl.ActiveControl)
				return UltraDockManager.GetActiveControlResolved(containerControl.ActiveControl);
			else
				return parent;
		}


		/// <summary>
		/// Returns true if the <i>pane</i> is on the an active window.
		/// </summary>
		/// <param name="pane">The pane to test.</param>
		/// <returns>True if the <i>pane</i> is on the an active window.</returns>
		protected virtual bool IsPaneOnActiveWindow(DockableControlPane pane)
		{
			Form activeForm = null;

			try
			{
				UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);

				if ( Infragistics.Win.Utilities.CanAssert == true )
					permission.Assert();

				activeForm = pane.Control.FindForm();

				// We need to guard against the pane's control being its own form
				// as an example of this is when a form is the content of a pane.
				//
				if (null != activeForm && activeForm == pane.Control)
					activeForm = activeForm.ParentForm;

				// This ensures that we get the topmost form and not the topmost control because
				// the FormControlHost's TopLevelControl, which was the FloatingWindowContainer,
				// was a Form itself which resulted in us getting the FormControlHOst (which was the
				// topmost FORM) and not the actual parent Form that contained the host control.
				//
				while (activeForm != null && activeForm.TopLevel == false)
					activeForm = activeForm.ParentForm; 
				if (activeForm == null || activeForm.ContainsFocus == false)
					return false;

				Form secondLevelForm = Form.ActiveForm;
                // An MDI child counts as active only when its MDI parent is the application's
                // active form and the child is that parent's active MDI child. Any other form must
                // itself be Form.ActiveForm.
                if ( activeForm.IsMdiChild == true )
				{
					Form mdiParentForm = activeForm.MdiParent as Form;

					if (mdiParentForm != secondLevelForm || mdiParentForm.ActiveMdiChild != activeForm)
						return false;
				}
				else if (activeForm != secondLevelForm)
				{
					return false;
				}

				Control control = activeForm.ActiveControl;

				// BR16040
				// If the actual active form is a floating window container, then get the
				// first visible control pane and if it matches the one being checked, return
				// true, otherwise we'll return false below since we didn't match the pane.
				// This is the case where we have a ReadParents=false in the WindowDockingArea.LoadOptions
				if (control == null && secondLevelForm is FloatingWindowContainerEx 
					&& ((FloatingWindowContainerEx)secondLevelForm).Manager == this
					&& ((FloatingWindowContainerEx)secondLevelForm).DockAreaPane.FirstVisibleControlPane == pane)
					return true;

				// First we will check to see if the pane's containing control has itself as a parent
				// and is the same as the active form. That would mean that the pane belongs to the active form.
				//
				// We will also check to see if the pane control is contained within the container control.
				// This is acceptable because, example wise ultractrl's, the pane control may be contained
				// within the container control yet still be on an active window. UWT0170
				//
				Control control2 = control;
				while (control2 != null)
				{
					// First pass: climbs up from the form's active control, returning true if the
					// pane container is an ancestor or contains one.
					if (pane.Container == control2 || pane.Container.Contains(control2))
						return true;

					control2 = control2.Parent;
				}

				// UWT1183
				// If the above logic failed drill down through the child controls looking
				// for the pane container with respect to the active control
				//
				while (control != null)
				{
					if (control == pane.Container)
						return true;

					if (pane.Container.Contains(control))
						return true;

					if (!(control is IContainerControl))
						return false;
					
					control = ((IContainerControl)control).ActiveControl;
				}

			}
			catch (Exception)
			{
			}




			return false;
		}

		#region InternalMouse... 

		internal bool CanHotTrack
		{
			get
			{
				// Hot tracking is suppressed while dragging or while updates are suspended, so no
				// highlight is drawn in those states.
				return this.HotTracking && 
					this.DragManager.IsDragging == false && 
					this.IsUpdating == false;
			}
		}

		internal bool IsHotTracking(DockablePaneBase pane, HotTrackPaneArea area)
		{
			if (!this.CanHotTrack)
				return false;

			if (pane != this.hotTrackingPane)
				return false;

			return (area == this.hotTrackingArea);
		}

		internal void InternalMouseEnterElement(UIElementEventArgs e)
		{
			// UWT463
			this.lastEnteredElement = e.Element;
	
			UIElement elem = e.Element;

            if (elem is PaneCaptionUIElement)
			{
				// Use GetContext because it is more
				// reliable in cases where the containing element isn't actually
				// positioned within the parent (i.e. magnifying glass elements)
				//
				this.hotTrackingPane = elem.GetContext(typeof(DockablePaneBase), true) as DockablePaneBase;
			}
			else
            if (elem is Infragistics.Win.UltraWinTabs.TabItemUIElement)
			{
				// Use GetContext because it is more
				// reliable in cases where the containing element isn't actually
				// positioned within the parent (i.e. magnifying glass elements)
				//
				this.hotTrackingPane = elem.GetContext(typeof(DockablePaneBase), true) as DockablePaneBase;
			}
			else
			if (elem is PaneSlidingGroupUIElement)
			{
				// Use GetContext because it is more
				// reliable in cases where the containing element isn't actually
				// positioned within the parent (i.e. magnifying glass elements)
				//
				this.hotTrackingPane = elem.GetContext(typeof(DockablePaneBase), true) as DockablePaneBase;
			}
			else
				return;

			// diddle with PaneCaption

			if (elem is PaneCaptionUIElement)
			{
				this.hotTrackingArea = HotTrackPaneArea.Caption;
			}
				// diddle with tabs
				//
			else if (elem is Infragistics.Win.UltraWinTabs.TabItemUIElement)
			{
				this.hotTrackingArea = HotTrackPaneArea.Tab;
			}
			else if (elem is PaneSlidingGroupUIElement)
			{
				this.hotTrackingArea = HotTrackPaneArea.SlidingGroup;
			}

			// The pane and area are recorded even when hot tracking is off; only the repaint is
			// skipped.
			if (this.CanHotTrack)
				elem.Invalidate();
		}

		internal void InternalMouseLeaveElement(UIElementEventArgs e)
		{
			// UWT463
			this.lastEnteredElement = null;
	
			UIElement elem = e.Element;

			if (elem is PaneCaptionUIElement || 
				elem is Infragistics.Win.UltraWinTabs.TabItemUIElement || 
				elem is PaneSlidingGroupUIElement)
			{
				// Cleared whenever any tracked element is left, including one not currently
				// tracked, and the tooltip is hidden too.
				this.hotTrackingPane = null;
				this.hotTrackingArea = HotTrackPaneArea.None;
				if (this.CanHotTrack)
					elem.Invalidate();

				this.HideToolTip();
			}
		}
		#endregion //InternalMouse...

		private void InvalidateUIElements(IUltraControlElement provider, 
			bool dirtyChildElements,
			bool recursive,
			bool invalidateChildControls)
		{
			if ( provider == null )
				return;

			// Dock controls without a control UI element have no MainUIElement to invalidate, so
			// they are skipped.
			if ( provider is DockControlBase &&
				false == ((DockControlBase)provider).HasControlUIElement )
			{
				return;
			}

			Infragistics.Win.ControlUIElementBase mainElement = 
				provider.MainUIElement;

			if (mainElement == null)
				return;

			if (dirtyChildElements)
				mainElement.DirtyChildElements();

			mainElement.Control.Invalidate();

			if ( recursive)
			{
				foreach(System.Windows.Forms.Control control in 
					mainElement.Control.Controls)
				{
					// Recursion descends only into child controls that are dock controls. Hosted
					// user content is never invalidated here.
					if ((control is IUltraControlElement) && 
						(control is DockControlBase ))
					{
						this.InvalidateUIElements(
							control as IUltraControlElement,
							dirtyChildElements, recursive,
							invalidateChildControls);
					}
				}
			}
		}	
		private void InvalidateAutoHideControl(bool dirtyChildElements, bool recalculateSize)
		{
			if ( this.AutoHideControl == null )
				return;

			// Bounds are synchronized before invalidating, so the repaint uses the new size.
			if (recalculateSize)
				this.AutoHideControl.SyncControlBounds();

			this.InvalidateUIElements(this.AutoHideControl,dirtyChildElements,false, true);
		}



		#region FlyoutPane

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DockableControlPane FlyoutPane 
		{ 
			get
			{
				// Null when no auto-hide control exists, meaning no pane can be flying out.
				if (this.AutoHideControl == null)
					return null;

				return this.AutoHideControl.FlyoutPane; 
			}
		}

		#endregion //FlyoutPane
	}
}
