/*
 * Creates, reuses, reparents and tears down the controls that hold dock panes, and orders the
 * floating windows by z-order. Pane containers are kept alive across layout changes: the
 * Create/Get methods take a container back out of the unused pools, and DestroyControl puts hidden
 * containers into those pools when controls must not be disposed. Most moves between parents go
 * through ReparentControl, which shifts focus off a departing control, suspends layout around the
 * move and, at run time in a UserControl host, forces complex child controls to rebuild their
 * handles. InitializeComponent and UninitializeComponent bracket setup and teardown with
 * BeginUpdate/EndUpdate and layout suspension, calling each only when no outer call has already
 * done so. The isUnhooking and isUnhookingDuringDispose flags exist only for the span of teardown
 * and make other methods skip work while the host is being unwired.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
    public partial class UltraDockManager
    {
        #region Methods
            #region Private Methods

        #region CreateDockAreaContainer
        /// <summary>
        /// Returns the pane's live WindowDockingArea, pulling it out of the unused pool if it was
        /// parked there, or builds a new one, links area and pane to each other, sizes it from the
        /// pane and parents it in either a new floating window or the host control. A container
        /// that is only reused is not reparented here.
        /// </summary>
        private WindowDockingArea CreateDockAreaContainer(DockAreaPane pane)
        {
            bool isFloating = (pane.DockedLocation == DockedLocation.Floating);

            WindowDockingArea result = pane.Container;

            if (result == null || result.Disposing || result.IsDisposed)
            {
                result = this.CreateDockingArea(this.IsInheritedPane(pane), false);
                result.DockAreaPane = pane;
                pane.Container = result;
                result.Size = pane.Size;
                if (isFloating)
                {
                    FloatingWindowContainer floatingWindow = this.CreateFloatingWindow();
                    this.ReparentControl(result, floatingWindow);
                    // Setting Owner to the hooked host form keeps the floating window in front of
                    // that form and minimizes it along with the form.
                    floatingWindow.Owner = this.hookedHostControlForm;
                    floatingWindow.Initialize(pane);
                    this.InitializeFloatingWindowContainer(floatingWindow);
                }
                else
                {
                    this.ReparentControl(result, this.HostControl);
                }

            }
            else if (this.UnusedWindowDockingAreas.Contains(result))
                this.UnusedWindowDockingAreas.Remove(result);

            // Dock is left alone only when it is already Fill and this pane is the fill pane; a
            // fill pane whose area is not yet Fill, or any other pane, gets the style mapped from
            // its docked location.
            if (result.Dock != DockStyle.Fill || this.FillPane != pane)
            {
                result.Dock = DockAreaPane.DockedLocationToDockStyle(pane.DockedLocation);
            }

            return result;
        }
        #endregion CreateDockAreaContainer

        /// <summary>
        /// Adds a control pane to the given DockableControlPanesCollection if it is not already
        /// there, and returns false in every case. Passed as the check to FindPaneWithCriteria, it
        /// therefore never ends the search, so every pane is visited and the collection gathers all
        /// control panes.
        /// </summary>
        private bool DoesControlPaneExist(DockablePaneBase pane, object collection)
        {
            if (pane is DockableControlPane)
            {
                DockableControlPanesCollection controlPanesCollection = collection as DockableControlPanesCollection;

                if (controlPanesCollection != null)
                {
                    if (!controlPanesCollection.Contains(pane))
                    {
                        controlPanesCollection.Add((DockableControlPane)pane);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A case-sensitive comparison under the current culture. A non-string id becomes null
        /// through the cast, and String.Compare treats two nulls as equal, so a null id matches
        /// only a pane whose InternalIdString is null.
        /// </summary>
        private bool DoesPaneIdMatch(DockablePaneBase pane, object id)
        {
            return String.Compare(id as string, pane.InternalIdString, false, System.Globalization.CultureInfo.CurrentCulture) == 0;
        }

        private bool DoesPaneKeyMatch(DockablePaneBase pane, object key)
        {
            // Same rule as the id match, applied to the pane's Key: case-sensitive, current
            // culture, and a non-string key acts as null.
            return String.Compare(key as string, pane.Key, false, System.Globalization.CultureInfo.CurrentCulture) == 0;
        }

        /// <summary>
        /// Refreshes panesCollection first so the search sees current panes. It then returns the
        /// first pane, in the dictionary's enumeration order, for which the delegate returns true.
        /// Entries that are not panes are skipped, and null is returned when nothing matches.
        /// </summary>
        private DockablePaneBase FindPaneWithCriteria(object criteria, DoesPaneMeetCriteria criteriaCheck)
        {
            if (criteriaCheck == null)
                throw new ArgumentNullException(SR.GetString("LE_V2_Exception_48"));

            this.UpdatePanesCollection();

            foreach (DictionaryEntry entry in this.panesCollection)
            {
                DockablePaneBase pane = entry.Value as DockablePaneBase;
                if (pane != null)
                {
                    if (criteriaCheck(pane, criteria))
                    {
                        return pane;
                    }
                }
            }

            return null;
        }

        private void OnOffice2007ColorSchemeChanged(object sender, System.EventArgs e)
        {
            // When raised off the host control's thread, the handler re-posts itself through
            // Invoke and returns. Any exception from Invoke is swallowed, so the repaint then does
            // not happen.
            Control ctrl = this.HostControl;
            if (ctrl != null && ctrl.InvokeRequired)
            {
                try
                {
                    ctrl.Invoke(new EventHandler(OnOffice2007ColorSchemeChanged));
                }
                catch { }
                return;
            }

            // Child elements are dirtied only when the resolved style is Office2007, because only
            // that style depends on the color scheme.
            if (this.WindowStyleResolved == WindowStyle.Office2007)
                this.DirtyChildElements();
        }


        #region SetTabOrder

        /// <summary>
        /// Starts the dock panes' tab order just past the highest TabIndex among the host's direct
        /// children. With children at 0, 3 and 5 the counter becomes 6; with no host or no children
        /// it goes from -1 to 0. The dock areas are then walked in order, and each control pane
        /// receives the next index.
        /// </summary>
        private void SetTabOrder()
        {
            // Get the highest tab index of any system control in the host
            // control  and we will start the tab order after that one. If 
            // we can't find one just use 0.
            int nextTabIndex = -1;

            if (this.HostControl != null)
            {
                foreach (Control control in this.HostControl.Controls)
                    nextTabIndex = Math.Max(nextTabIndex, control.TabIndex);
            }

            nextTabIndex++;

            foreach (DockAreaPane pane in DockAreas)
            {
                this.SetTabOrder(pane, ref nextTabIndex);
            }
        }
        #endregion SetTabOrder

        #region SetTabOrder
        /// <summary>
        /// This method will recursively set the tab index of any  WindowDockingArea
        /// in a pane group and its peers.
        /// </summary>
        /// <param name="pane">The pane in which to set the tab order.</param>
        /// <param name="nextControlPaneTabIndex">is the reference to a counter to tab order.</param>
        private void SetTabOrder(DockablePaneBase pane, ref int nextControlPaneTabIndex)
        {
            // A depth-first walk: each control pane with a containing control takes the current
            // counter and advances it, and group panes recurse into their children in Panes order.
            // Because the counter is passed by ref, numbering continues across siblings and across
            // dock areas.
            if (pane == null)
                return;

            DockableControlPane controlPane = pane as DockableControlPane;

            if (controlPane != null)
            {
                if (controlPane.ContainingControl != null)
                {
                    // A negative counter is raised to 0 so that the first numbered control never
                    // receives a negative TabIndex.
                    if (nextControlPaneTabIndex < 0)
                        nextControlPaneTabIndex = 0;

                    controlPane.ContainingControl.TabIndex = nextControlPaneTabIndex++;
                }
            }
            else
            {
                DockableGroupPane groupPane = pane as DockableGroupPane;

                if (groupPane != null)
                {
                    foreach (DockablePaneBase paneInGroup in groupPane.Panes)
                    {
                        this.SetTabOrder(paneInGroup, ref nextControlPaneTabIndex);
                    }
                }
            }
        } 
        #endregion SetTabOrder

        #region OnMdiChildDisposed
        /// <summary>
        /// Called when one of the managed mdi child windows has been disposed.
        /// </summary>
        /// <param name="mdiChild"></param>
        internal void OnMdiChildDisposed(MdiChildFormBase mdiChild)
        {
            // During unhooking, UninitializeComponent is enumerating MdiChildForms and disposing
            // each form. Returning here keeps that collection unchanged while it is being
            // enumerated.
            if (this.isUnhooking)
                return;

            this.MdiChildForms.Remove(mdiChild);
        }
        #endregion OnMdiChildDisposed

        #region GetPaneContainer
        /// <summary>
        /// Counterpart of CreateDockAreaContainer for control panes: reuses the pane's live
        /// DockableWindow, removing it from the unused pool, or creates a new one and links the
        /// two. It does not parent the window. Enabled is copied from the manager on every call,
        /// including reuse.
        /// </summary>
        private DockableWindow GetPaneContainer(DockableControlPane pane)
        {
            DockableWindow container = pane.Container;

            if (container == null || container.Disposing || container.IsDisposed)
            {
                container = this.CreateDockableWindow(this.IsInheritedPane(pane), false);
                container.ControlPane = pane;
                pane.Container = container;
            }
            else if (this.UnusedDockableWindows.Contains(container))
                this.UnusedDockableWindows.Remove(container);

            container.Enabled = this.Enabled;
            return container;
        }
        #endregion GetPaneContainer
        #region GetOrderedFloatingWindowsByZOrder
        /// <summary>
        /// Copies floatingWindows into a pool of unordered windows, and lets the native walk move
        /// the windows it finds into the list. A SecurityException from that walk leaves whatever
        /// was ordered so far. Windows never reached are appended in their original collection
        /// order, so the result always holds every floating window exactly once.
        /// </summary>
        private List<FloatingWindowContainer> GetOrderedFloatingWindowsByZOrder()
        {
            List<FloatingWindowContainer> list = new List<FloatingWindowContainer>(this.floatingWindows.Count);
            ArrayList floatingWindowsNotOrdered = new ArrayList(this.floatingWindows);

            try
            {
                this.GetOrderedFloatingWindowsByZOrderUnsafe(list, floatingWindowsNotOrdered);
            }
            catch (SecurityException)
            {
                //Exceptions in this method can be safely ignored
            }

            // Any remaining windows weren't visible, so append them at the end.
            foreach (FloatingWindowContainer floatingWindow in floatingWindowsNotOrdered)
            {
                list.Add(floatingWindow);
            }

            return list;
        } 
        #endregion GetOrderedFloatingWindowsByZOrder

        #region GetOrderedFloatingWindowsByZOrderUnsafe
        private List<FloatingWindowContainer> GetOrderedFloatingWindowsByZOrderUnsafe(List<FloatingWindowContainer> orderedFloatingWindows, ArrayList floatingWindowsNotOrdered)
        {
            // GW_HWNDPREV is the Win32 GetWindow command for the window directly above the given
            // one in z-order.
            const uint GW_HWNDPREV = 3;

            Form form = this.FindHostForm();

            // An MDI child is not a top-level window, so the walk starts from its MDI parent,
            // which sits in the same z-order as the floating windows.
            if (form != null && form.IsMdiChild)
                form = form.MdiParent;
            // With no form, or a form whose handle does not exist yet, nothing is ordered and the
            // caller appends every window unordered.
            if (form == null)
                return orderedFloatingWindows;

            if (!form.IsHandleCreated)
                return orderedFloatingWindows;

            IntPtr window = form.Handle;

            #region Walk up the z-order of windows

            // Walks upward from the host form. Each window found is inserted at index 0, so the
            // highest one ends up first. For example, if A sits directly above the form and B
            // above A, A is found first, giving [A], then B, giving [B, A]. Windows below the form
            // are never reached.
            while (floatingWindowsNotOrdered.Count > 0)
            {
                window = NativeWindowMethods.GetWindow(window, GW_HWNDPREV);
                if (window == IntPtr.Zero)
                    break;

                FloatingWindowContainer floatingWindow = Control.FromHandle(window) as FloatingWindowContainer;
                if (floatingWindow != null)
                {
                    // Only windows that are still in the pool are taken, so a window that is found
                    // again is not added twice.
                    int index = floatingWindowsNotOrdered.IndexOf(floatingWindow);

                    if (index >= 0)
                    {
                        orderedFloatingWindows.Insert(0, floatingWindow);
                        floatingWindowsNotOrdered.RemoveAt(index);

                        if (floatingWindowsNotOrdered.Count == 0)
                            break;
                    }
                }
            }
            #endregion // Walk up the z-order of windows

            return orderedFloatingWindows;
        }
        #endregion GetOrderedFloatingWindowsByZOrderUnsafe

        #region OnMdiParentDisposed, OnMdiParentLoad
        /// <summary>
        /// Once the MDI parent is disposed, its handlers are removed so that the manager keeps no
        /// subscription to a dead form.
        /// </summary>
        private void OnMdiParentDisposed(object sender, System.EventArgs e)
        {
            this.UnhookMdiParentForm();
        }
        private void OnMdiParentLoad(object sender, System.EventArgs e)
        {
            // Load is handled only once: both handlers are removed before the pending child forms
            // are shown.
            this.UnhookMdiParentForm();

            if (this.childFormsToShow == null)
                return;

            // The pending list is copied and the field cleared before any form is made visible.
            // Changes to the field made while visibility is being set therefore cannot alter this
            // loop.
            List<MdiChildFormBase> childFormsToShow = new List<MdiChildFormBase>(this.childFormsToShow);
            this.childFormsToShow = null;

            // Now that the parent has loaded, show the mdi child forms
            // that are supposed to be visible.
            foreach (MdiChildFormBase mdiChild in childFormsToShow)
            {
                // Each pending child becomes visible only if IsMdiChildVisible says so, and is
                // hidden otherwise.
                mdiChild.Visible = this.IsMdiChildVisible(mdiChild);
            }
        }
        private void UnhookMdiParentForm()
        {
            if (this.hookedMdiParent == null)
                return;

            // Removing a new delegate instance works because delegate removal matches on target
            // and method rather than on instance.
            this.hookedMdiParent.Disposed -= new System.EventHandler(this.OnMdiParentDisposed);
            this.hookedMdiParent.Load -= new System.EventHandler(this.OnMdiParentLoad);

            this.hookedMdiParent = null;
        }
        #endregion OnMdiParentDisposed, OnMdiParentLoad

        internal bool InitializingComponent
        {
            get
            {
                return this.initializingComponent;
            }
        }

        #region InitializeComponent
        /// <summary>
        /// Does nothing while base class settings are loading. Otherwise it suspends layout, raises
        /// the initializing flags, opens an update batch only if none is open, and holds IsInView
        /// events. It then builds the managed controls and hooks the host. The initializing flag is
        /// briefly cleared around InitializePaneControls so pane controls apply their visibility as
        /// if initialization were finished. The IsInView events are released in the finally block.
        /// Active-pane notification, AllowDrop and EndUpdate (only if this call began the update)
        /// follow. The flags are cleared and layout resumes last.
        /// </summary>
        internal void InitializeComponent()
        {
            if (this.loadingBaseClassSettings)
                return;

            this.SuspendLayout();

            this.initializing = true;
            this.initializingComponent = true;

            bool wasUpdating = this.IsUpdating;

            if (!wasUpdating)
                this.BeginUpdate();

            this.SuspendIsInViewEvents();
            try
            {
                if (this.HostControl != null)
                {
                    this.CreateManagedControls();

                    this.initializing = false;

                    // This calls the DockableControlPane's EnsureControlVisible to ensure that this
                    //    ContainingControl.Visible gets set correctly after designer loads
                    this.InitializePaneControls();

                    this.initializing = true;

                    this.InitializeContextMenus();

                    this.InitializeControlFonts();
                    this.InitializeControlRightToLeft();
                }

                if (this.autoHideControl != null)
                    this.autoHideControl.Visible = false;

                this.HookHostControl();

                this.activePane = null;

                // Validate the activation state of the host control on load
                // if the form should be active
                this.InitializeHostFormActivationState();

                foreach (DockAreaPane pane in this.DockAreas)
                {
                    pane.VerifyTabInfoCollection();
                }
            }
            finally
            {
                this.ResumeIsInViewEvents(true);
            }

            this.NotifyPossibleActivePaneChange();

            this.InitializeAllowDrop(this.AllowDrop);

            if (!wasUpdating)
                this.EndUpdate();

            this.initializing = false;
            this.initializingComponent = false;
            this.ResumeLayout();
        }
        #endregion InitializeComponent

        /// <summary>
        /// Returns true if the manager is unwiring its host control.
        /// </summary>
        internal bool IsUnhooking
        {
            // True only from the start of UninitializeComponent's teardown until its finally block
            // resets the flag.
            get
            {
                return this.isUnhooking;
            }
        }

        #region UninitializeComponent
        /// <summary>
        /// Does nothing when there is no host control. Teardown order: unhook the host, remove each
        /// control pane's container, remove each dock area's container, drop context menus and
        /// dispose the MDI child forms, then destroy the managed controls. The unhooking flags are
        /// cleared in finally even if a step throws. EndUpdate and ResumeLayout run only when this
        /// call began them.
        /// </summary>
        private void UninitializeComponent()
        {
            if (this.HostControl == null)
                return;

            bool wasUpdating = this.IsUpdating;
            bool wasLayoutSuspended = this.SuspendLayout();

            if (!wasUpdating)
                this.BeginUpdate();

            try
            {

                this.isUnhooking = true;
                // True only when the manager itself is disposing and its hooked host form is
                // already disposed or disposing. In that case ReparentControl returns at once, so
                // no controls are moved around a form that is going away.
                this.isUnhookingDuringDispose = this.isDisposing && this.hookedHostControlForm != null && (this.hookedHostControlForm.IsDisposed || this.hookedHostControlForm.Disposing);

                this.UnhookHostControl();

                foreach (DockableControlPane pane in this.ControlPanes)
                {
                    // IsBeingRepositioned is raised only for the span of the container removal,
                    // and is lowered again before the next pane is handled.
                    pane.IsBeingRepositioned = true;
                    this.RemoveControlPaneContainer(pane);
                    pane.IsBeingRepositioned = false;
                }

                foreach (DockAreaPane pane in this.DockAreas)
                    this.RemoveDockAreaContainer(pane);

                foreach (MdiChildFormBase childForm in this.MdiChildForms)
                {
                    this.RemoveContextMenu(childForm);

                    childForm.Dispose();
                }


                this.DestroyManagedControls();
            }
            finally
            {
                this.isUnhookingDuringDispose = false;
                this.isUnhooking = false;
            }

            if (!wasUpdating)
                this.EndUpdate();

            // The SuspendLayout result records whether layout was already suspended before this
            // call, so layout resumes here only if this call was the one that suspended it.
            if (!wasLayoutSuspended)
                this.ResumeLayout();
        }
        #endregion UninitializeComponent

        internal bool IsInitializing
        {
            get
            {
                return this.initializing;
            }
        }

        /// <summary>
        /// This is just the inverse of IsInitializing. It therefore also reads true during the
        /// brief window in InitializeComponent when the flag is cleared for InitializePaneControls.
        /// </summary>
        internal bool IsInitialized
        {
            get
            {
                return !this.initializing;
            }
        }

        #region DestroyManagedControls
        /// <summary>
        /// Skipped while base class settings load. Each tab area slot loses its context menu and is
        /// destroyed; while loading from a stream its tab groups are cleared first. The slot is
        /// nulled unless the manager is disposing, and index follows the enumeration position so
        /// that the right slot is cleared. The auto-hide control is kept and reset when loading
        /// from a stream, and dropped otherwise.
        /// </summary>
        private void DestroyManagedControls()
        {
            if (this.loadingBaseClassSettings)
                return;

            int index = 0;
            foreach (UnpinnedTabArea tabArea in this.tabAreas)
            {
                this.RemoveContextMenu(tabArea);

                if (tabArea != null && this.IsLoadingFromStream)
                    tabArea.TabGroups.Clear();

                this.DestroyControl(tabArea);

                if (!this.IsDisposing)
                    this.tabAreas[index] = null;

                index++;
            }

            if (this.autoHideControl != null)
            {
                this.DestroyControl(this.autoHideControl);

                // When loading from stream, we want to reuse the autoHide control
                // instead of destroying/recreating it.
                if (this.IsLoadingFromStream)
                    this.autoHideControl.Reset();
                else
                    this.autoHideControl = null;
            }
        }
        #endregion DestroyManagedControls
        #region DestroyControl
        /// <summary>
        /// Component.GetService returns null when the component has no site, so this is null at run
        /// time outside a designer.
        /// </summary>
        private System.ComponentModel.Design.IDesignerHost DesignerHost
        {
            get
            {
                return this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as System.ComponentModel.Design.IDesignerHost;
            }
        }

        /// <summary>
        /// Ignores null controls and DockControlBase controls flagged skipDestroyComponent. A
        /// docking container first hands its children back to the host control. The control is then
        /// either hidden and pooled for reuse (inherited, loading from stream, or initializing
        /// collections), destroyed through the designer host, or, at run time, detached and
        /// disposed.
        /// </summary>
        private void DestroyControl(Control control)
        {
            if (control == null)
                return;

            DockControlBase dockControlBase = control as DockControlBase;

            if (dockControlBase != null && dockControlBase.skipDestroyComponent)
                return;

            System.ComponentModel.Design.IDesignerHost container = this.DesignerHost;

            if ((control is DockableWindow ||
                control is WindowDockingArea ||
                control is AutoHideControl) &&
                (!this.IsDisposing || this.IsDesignMode))
            {
                // The children, and a DockableWindow's own children, are moved to the host control
                // so that they outlive the container. Snapshots through new ArrayList are needed
                // because reparenting removes items from the Controls collection being walked.
                // This step is skipped at run time while the manager is disposing.
                foreach (Control child in new ArrayList(control.Controls))
                {
                    if (child != null)
                    {
                        if (child is DockableWindow)
                        {
                            foreach (Control grandChild in new ArrayList(child.Controls))
                            {
                                if (grandChild != null &&
                                    !grandChild.Disposing &&
                                    !grandChild.IsDisposed)
                                    this.ReparentControl(grandChild, this.HostControl);
                            }
                        }

                        if (!child.Disposing &&
                            !child.IsDisposed)
                            this.ReparentControl(child, this.HostControl);
                    }
                }
            }

            // Nothing more to do if the control itself has been disposed.
            if (control.IsDisposed)
                return;


            // If loading from a file, we never want to Dispose
            // any controls because they may be the same objects that were
            // originally loaded from the component resource file.
            if (this.IsInheritedDesignComponent(control) ||
                this.IsLoadingFromStream ||
                this.initializingCollections)
            {
                // Pooled controls are hidden. Unless the manager is disposing, each is unlinked
                // from its pane, added once to the matching unused list for the Create/Get methods
                // to reclaim, and parented to the host control.
                control.Visible = false;

                if (!this.IsDisposing)
                {
                    if (control is DockableWindow)
                    {
                        ((DockableWindow)control).ControlPane = null;
                        if (!this.UnusedDockableWindows.Contains(control))
                            this.UnusedDockableWindows.Add(control);
                    }
                    else if (control is WindowDockingArea)
                    {
                        ((WindowDockingArea)control).DockAreaPane = null;
                        if (!this.UnusedWindowDockingAreas.Contains(control))
                            this.UnusedWindowDockingAreas.Add(control);
                    }
                    else if (control is UnpinnedTabArea)
                    {
                        ((UnpinnedTabArea)control).TabGroups.Clear();
                        if (!this.UnusedUnpinnedTabAreas.Contains(control))
                            this.UnusedUnpinnedTabAreas.Add(control);
                    }

                    this.ReparentControl(control, this.HostControl);
                }
            }
            else
            {
                // Wrap Destruction of the component with a try/catch block
                // because we have seen problems with this call.
                if (container != null)
                {
                    try
                    {
                        // Under a designer, any control that is not a DockableWindow is destroyed.
                        // A DockableWindow is destroyed only when it has no parent or when its
                        // parent itself has a parent. Exceptions from DestroyComponent are
                        // swallowed.
                        bool killComponent = false;
                        if (!(control is DockableWindow))
                            killComponent = true;
                        else
                        {
                            Control parent = Utilities.GetParent(control);
                            if (parent == null || Utilities.GetParent(parent) != null)
                                killComponent = true;
                        }
                        if (killComponent)
                            container.DestroyComponent(control);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    if (!control.Disposing)
                    {
                        // The host's active control is cleared first if it is the one being
                        // removed. The later check covers ReparentControl returning early inside a
                        // closing nested host designer: a control that is still parented there is
                        // left for that designer to dispose.
                        if (this.HostControl.ActiveControl == control)
                            Utilities.SetActiveControl(this.HostControl, null);

                        this.ReparentControl(control, null);

                        // Don't dispose nested host control designer forms.
                        if (null == Utilities.GetParent(control) || !this.IsWithinClosingNestedHostDesigner)
                            control.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Without a designer host, nothing counts as inherited. The dock control's own designer is
        /// asked first. Otherwise the inheritance service decides, and both Inherited and
        /// InheritedReadOnly count as inherited.
        /// </summary>
        internal bool IsInheritedDesignComponent(System.ComponentModel.Component component)
        {
            System.ComponentModel.Design.IDesignerHost host = this.DesignerHost;
            if (host == null)
                return false;

            Infragistics.Win.UltraWinDock.Design.IDockableControlDesignerBase designer = host.GetDesigner(component) as Infragistics.Win.UltraWinDock.Design.IDockableControlDesignerBase;

            if (designer != null)
                return designer.IsInheritedControl;

            System.ComponentModel.Design.IInheritanceService inherit = this.GetService(typeof(System.ComponentModel.Design.IInheritanceService)) as System.ComponentModel.Design.IInheritanceService;
            if (inherit == null)
                return false;

            return inherit.GetInheritanceAttribute(component) == System.ComponentModel.InheritanceAttribute.Inherited ||
                inherit.GetInheritanceAttribute(component) == System.ComponentModel.InheritanceAttribute.InheritedReadOnly;
        }

        /// <summary>
        /// Unlike IsInheritedDesignComponent, this checks the manager itself and accepts only
        /// InheritedReadOnly.
        /// </summary>
        private bool IsInheritedReadOnly
        {
            get
            {
                System.ComponentModel.Design.IInheritanceService inherit = this.GetService(typeof(System.ComponentModel.Design.IInheritanceService)) as System.ComponentModel.Design.IInheritanceService;
                if (inherit == null)
                    return false;

                return inherit.GetInheritanceAttribute(this) == System.ComponentModel.InheritanceAttribute.InheritedReadOnly;
            }
        } 
        #endregion DestroyControl

        #region CreateControl
        /// <summary>
        /// Returns null for a type that is not a Control and whenever there is no designer host, so
        /// run-time callers must build the control themselves. Existing components are reused only
        /// on an exact type and site-name match, and only for an UnpinnedTabArea or AutoHideControl
        /// whose Manager is null. Any other match falls through to CreateComponent.
        /// </summary>
        private Control CreateControl(Type type, string name)
        {
            if (type == null ||
                !type.IsSubclassOf(typeof(Control)))
                return null;

            System.ComponentModel.Design.IDesignerHost host = this.DesignerHost;

            if (host != null)
            {
                // Check if there is already a component with the same type and name
                // that we can use. We will run into this problem
                // when the user undoes a delete operation.
                System.Type requestedType = type;

                foreach (System.ComponentModel.IComponent component in host.Container.Components)
                {
                    if (component.Site.Name == name && component.GetType() == requestedType)
                    {
                        if (requestedType == typeof(UnpinnedTabArea))
                        {
                            UnpinnedTabArea control = component as UnpinnedTabArea;
                            if (control != null && control.Manager == null)
                                return control;
                        }
                        else if (requestedType == typeof(AutoHideControl))
                        {
                            AutoHideControl control = component as AutoHideControl;
                            if (control != null && control.Manager == null)
                                return control;
                        }
                    }
                }

                return host.CreateComponent(type, name) as Control;
            }

            return null;
        }
        #endregion CreateControl

        /// <summary>
        /// True as soon as any slot in tabAreas holds a tab area. A list of only null slots counts
        /// as having none.
        /// </summary>
        private bool HasUnpinnedTabAreas
        {
            get
            {
                foreach (UnpinnedTabArea tabArea in this.tabAreas)
                {
                    if (tabArea != null)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Generates the name of an unpinned tab area for the specified dock area
        /// </summary>
        /// <param name="side">Dock area of the tab area</param>
        /// <returns></returns>
        internal string GetUnpinnedTabAreaName(DockedSide side)
        {
            // For a host named MainForm and a side value whose ToString gives Left, this produces
            // _MainFormUnpinnedTabAreaLeft. The name is reused by CreateControl to find a matching
            // designer component.
            string hostControlName = this.HostControl.Name;
            return String.Format("_{0}UnpinnedTabArea{1}", hostControlName, side.ToString());
        }

        /// <summary>
        /// The first unused tab area whose Dock matches the side and that is not disposed is taken
        /// from the pool and registered, without being re-owned or reparented here. Otherwise a new
        /// one is obtained through the designer host, or built directly at run time, then named,
        /// docked, owned, registered and parented to the host control.
        /// </summary>
        private void CreateUnpinnedTabArea(DockedSide side)
        {
            UnpinnedTabArea tabArea = null;

            // See if we can re-use an unused unpinned tab area
            if (this.UnusedUnpinnedTabAreas.Count > 0)
            {
                DockStyle dockStyle = UltraDockManager.DockedSideToDockStyle(side);

                foreach (UnpinnedTabArea existingTabArea in this.UnusedUnpinnedTabAreas)
                {
                    if (existingTabArea.Dock == dockStyle && !existingTabArea.IsDisposed)
                    {
                        tabArea = existingTabArea;
                        break;
                    }
                }

                // If we found one, remove it and use it
                if (tabArea != null)
                {
                    this.UnusedUnpinnedTabAreas.Remove(tabArea);
                    this.SetTabArea(tabArea);
                    return;
                }
            }

            string name = this.GetUnpinnedTabAreaName(side);
            tabArea = this.CreateControl(typeof(UnpinnedTabArea), name) as UnpinnedTabArea;

            if (tabArea == null)
            {
                tabArea = new UnpinnedTabArea();
                tabArea.Name = name;
            }

            tabArea.Dock = UltraDockManager.DockedSideToDockStyle(side);
            tabArea.Owner = this;
            this.SetTabArea(tabArea);
            this.ReparentControl(tabArea, this.HostControl);
        }

        /// <summary>
        /// Moves a control to a new parent, or detaches it when newParent is null. It returns
        /// without doing anything for a null, disposing or disposed control, a disposing target,
        /// unhooking during dispose, an unchanged parent, a closing nested host designer, or a
        /// designer host that has no root component yet.
        /// </summary>
        internal void ReparentControl(Control control, Control newParent)
        {
            if (control == null)
                return;

            if (this.DesignerHost != null && this.DesignerHost.RootComponent == null)
                return;

            if (control.Disposing || control.IsDisposed)
                return;
            if (newParent != null)
            {
                // We get here when the host control is being closed in Windows XP style
                //		   but we are not in the the middle of unhooking as VS will remove containment references first.
                //		   If we don't do this, we get a ObjectDisposed exception later on in the unhooking code.
                if (newParent.IsDisposed || newParent.Disposing)
                    return;
            }

            if (this.isUnhookingDuringDispose)
                return;

            Control oldParent = Utilities.GetParent(control);
            if (oldParent == newParent)
                return;

            // If within a closing nested host designer, then don't bother
            // reparenting the controls as all the controls will be disposed at the end.
            if (this.IsWithinClosingNestedHostDesigner)
                return;

            // Both flags are captured before the move, while the control still belongs to its old
            // form, and are used afterwards to decide whether to reactivate the new form.
            bool oldControlIsOnActiveForm = this.IsOnActiveForm(control);
            bool newParentIsOnActiveForm = this.IsOnActiveForm(newParent);

            if (oldParent != null)
            {
                Form oldForm = Utilities.FindForm(oldParent);

                // At run time, if focus lies within the control, the old form's active control
                // moves to the control's current parent unless that parent is the form itself. The
                // nearest container control that is not the form also drops its active control.
                // Any failure is ignored.
                if (!IsDesignMode &&
                    oldForm != null &&
                    ContainsActiveControl(control, oldForm))
                {
                    try
                    {
                        Control newActiveControl = Utilities.GetParent(control);

                        if (newActiveControl != oldForm)
                            Utilities.SetActiveControl(oldForm, newActiveControl);

                        IContainerControl icc = Utilities.GetContainerControl(control);
                        if (icc != null && icc != oldForm && ContainsActiveControl(control))
                            Utilities.SetActiveControl(icc, null);
                    }
                    catch { }
                }

                if (newParent == null)
                {
                    oldParent.Controls.Remove(control);
                }
                else
                {
                    // Font-change handling is suspended on DockControlBase controls for the move
                    // and restored after the add. A control that is only being detached does not
                    // get this flag.
                    DockControlBase baseControl = control as DockControlBase;

                    if (baseControl != null)
                        baseControl.suspendOnFontChanged = true;
                }

                // Just in case, set it to null before reparenting
                control.Parent = null;
            }

            if (newParent != null)
            {

                // Suspend the layout of the new parent and its form while the
                // control is being added.

                Form parentForm = Utilities.FindForm(newParent);
                // Layout of the new parent and its form is suspended during the add and resumed
                // with false, so the add itself does not trigger an immediate layout pass.
                newParent.SuspendLayout();
                if (parentForm != null)
                {
                    parentForm.SuspendLayout();
                }

                try
                {
                    newParent.Controls.Add(control);
                    // If the parent already has a handle but is not yet marked Created, a visible
                    // control gets its handle created right away at run time, so it is not left
                    // without one.
                    if (!newParent.Created &&
                        newParent.IsHandleCreated &&
                        !control.IsHandleCreated &&
                        control.Visible && !DesignMode)
                    {
                        control.CreateControl();
                    }
                }
                finally
                {
                    if (parentForm != null)
                    {
                        newParent.ResumeLayout(false);
                        parentForm.ResumeLayout(false);

                        // The parent form is reactivated at run time when either end of the move
                        // was on the active form and some form is active.
                        if (!this.IsDesignMode && (oldControlIsOnActiveForm || newParentIsOnActiveForm) && null != Utilities.ActiveForm)
                            Utilities.ActivateForm(parentForm);
                    }
                    else
                    {
                        newParent.ResumeLayout(false);
                    }
                }

                DockControlBase baseControl = control as DockControlBase;

                if (baseControl != null)
                    baseControl.suspendOnFontChanged = false;
            }
            else
            {
                control.Parent = null;
            }
            this.ResetTreeToolTips(control);

            // Changing ScrollBars and then restoring it makes Windows Forms rebuild the TextBox
            // handle after the move; the net value is unchanged. For example, Vertical goes to
            // None and back to Vertical, and None goes to Both and back to None.
            TextBox textBox = control as TextBox;
            if (textBox != null && textBox.IsHandleCreated)
            {
                ScrollBars scrollBar = textBox.ScrollBars;
                if (scrollBar != ScrollBars.None)
                    textBox.ScrollBars = ScrollBars.None;
                else
                    textBox.ScrollBars = ScrollBars.Both;
                textBox.ScrollBars = scrollBar;
            }

            // Handle recreation runs only at run time, and only when the host control is a
            // UserControl.
            if (!this.DesignMode && this.HostControl is UserControl)
                this.RecreateControlHandles(control);
        }

        #region RecreateControlHandles and Support Methods
        /// <summary>
        /// This method call the recrate control handle operation/method
        /// on the controls getting reparented if the control is within
        /// a UserControl and the control whose parent is changed is
        /// any complex control.
        /// </summary>
        /// <param name="control">The control to be affected.</param>
        private void RecreateControlHandles(Control control)
        {
            // Returns at once when the control does not need recreation. ForceRecreateHandle is
            // tried first, and a true result means it handled the control. Only otherwise are
            // properties toggled by hand.
            if (!UltraDockManager.IsHandleRecreationNeeded(control))
                return;

            if (UltraDockManager.ForceRecreateHandle(control))
                return;

            // Try to recreate the control handle (re-initialize) by toggling one of its properties
            // so that the control properly handles its color, etc. properties.
            UltraDockManager.ForceRecreateHandleManually(control);
        }
        /// <summary>
        /// Every branch moves one property to a different value and then back, leaving it as it
        /// was, so the control rebuilds or reapplies its native state. Only the first type that
        /// matches is handled. TextBox and RichTextBox are separate branches because RichTextBox
        /// does not derive from TextBox.
        /// </summary>
        private static void ForceRecreateHandleManually(Control control)
        {
            if (control is TextBox)
            {
                ScrollBars value = (control as TextBox).ScrollBars;
                if (value != ScrollBars.None)
                    (control as TextBox).ScrollBars = ScrollBars.None;
                else
                    (control as TextBox).ScrollBars = ScrollBars.Both;
                (control as TextBox).ScrollBars = value;
            }
            else if (control is TreeView)
            {
                (control as TreeView).CheckBoxes = !(control as TreeView).CheckBoxes;
                (control as TreeView).CheckBoxes = !(control as TreeView).CheckBoxes;
            }
            else if (control is TrackBar)
            {
                // A TrackBar with BottomRight ticks goes to None and back to BottomRight; one with
                // None goes to Both and back to None.
                TickStyle value = (control as TrackBar).TickStyle;
                if (value != TickStyle.None)
                    (control as TrackBar).TickStyle = TickStyle.None;
                else
                    (control as TrackBar).TickStyle = TickStyle.Both;
                (control as TrackBar).TickStyle = value;
            }
            else if (control is MonthCalendar)
            {
                (control as MonthCalendar).MonthlyBoldedDates = (control as MonthCalendar).MonthlyBoldedDates;
            }
            else if (control is ListView)
            {
                (control as ListView).Scrollable = !(control as ListView).Scrollable;
                (control as ListView).Scrollable = !(control as ListView).Scrollable;
            }
            else if (control is DateTimePicker)
            {
                (control as DateTimePicker).ShowCheckBox = !(control as DateTimePicker).ShowCheckBox;
                (control as DateTimePicker).ShowCheckBox = !(control as DateTimePicker).ShowCheckBox;
            }
            else if (control is RichTextBox)
            {
                // Same pattern for RichTextBoxScrollBars: any value other than None passes through
                // None, and None passes through Both before it is restored.
                RichTextBoxScrollBars value = (control as RichTextBox).ScrollBars;
                if (value != RichTextBoxScrollBars.None)
                    (control as RichTextBox).ScrollBars = RichTextBoxScrollBars.None;
                else
                    (control as RichTextBox).ScrollBars = RichTextBoxScrollBars.Both;
                (control as RichTextBox).ScrollBars = value;
            }
            else if (Infragistics.Win.IGControls.ContextMenuManager.IsWindowsFormsToolBar(control))
                Infragistics.Win.IGControls.ContextMenuManager.ToggleDividerProperty(control);
            else if (control is StatusBar)
            {
                (control as StatusBar).SizingGrip = !(control as StatusBar).SizingGrip;
                (control as StatusBar).SizingGrip = !(control as StatusBar).SizingGrip;
            }
        }
        #endregion RecreateControlHandles and Support Methods
        #endregion Private Methods
        #endregion

    }
}
