using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Configuration;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.Layout;
using Infragistics.Win.Touch;
using System.Runtime.InteropServices.ComTypes;

namespace Infragistics.Win.UltraWinDock
{
    #region Infragistics Source Cleanup (Region)
	public partial class UltraDockManager : UltraComponentControlManagerBase, 
									IUltraLicensedComponent,
									ISupportInitialize,
									ISerializable, IDeserializationCallback, IImageListProvider, IPersistComponentSettings
    #endregion //Infragistics Source Cleanup (Region)
	{
        #region Infragistics Source Cleanup (Region)

        #region Private Enums/Structs

        /// <summary>
        /// The action a menu item performs on the pane stored with it in MenuItemInfo.
        /// </summary>
        private enum MenuItemAction
        {
            Hide,
            Float,
            AutoHide,
            Activate,
            MdiChild,
        }

        private struct MenuItemInfo
        {
            internal MenuItemInfo(DockablePaneBase pane, MenuItemAction action)
            {
                this.action = action;
                this.pane = pane;
            }
            public MenuItemAction action;
            public DockablePaneBase pane;
        }
        #endregion //Private Enums/Structs

        #region Read SplitterBarThickness

        /// <summary>
        /// A width of zero is never enlarged, so a hidden splitter stays hidden in touch mode. A
        /// positive width is raised to the touch element width, so 4 with a touch width of 20
        /// resolves to 20.
        /// </summary>
        internal int SplitterBarWidthResolved
        {
            get
            {
                int sbw = this.SplitterBarWidth;

                // with touch enabled controls must have a minimum dimension
                // in order for them to be movable by touch since a small target
                // area would require very precise contact
                if (this.AreTouchMetricsEnabled && sbw > 0)
                {
                    Size minSize = TouchUtilities.GetTouchElementSize((Control)this.HostControl, TouchElementSizes.InfrequentUse);
                    return Math.Max(sbw, minSize.Width);
                }

                return sbw;
            }
        }
        #endregion //Read SplitterBarWidth

        #region Adjust Dock Locations for Layout

        /// <summary>
        /// Swaps left and right only when the host is a Form with RightToLeft set to Yes and
        /// RightToLeftLayout on. Top, bottom and every other location pass through unchanged.
        /// </summary>
        internal DockedLocation AdjustLocationForRightToLeftLayout(DockedLocation location)
        {
            if (!this.IsHostRightToLeftLayoutResolved)
                return location;

            switch (location)
            {
                case DockedLocation.DockedLeft:
                    location = DockedLocation.DockedRight;
                    break;

                case DockedLocation.DockedRight:
                    location = DockedLocation.DockedLeft;
                    break;
            }

            return location;
        }

        #endregion // Adjust Dock Locations for Layout

        #region RightToLeft support
        /// <summary>
        /// False when there is no host, otherwise true only when the host's RightToLeft reads Yes.
        /// </summary>
        internal bool IsHostRightToLeft
        {
            get
            {
                System.Windows.Forms.ContainerControl host = this.HostControl;

                if (host == null)
                    return false;

                return host.RightToLeft == System.Windows.Forms.RightToLeft.Yes;
            }
        }

        /// <summary>
        /// True only for a Form host whose RightToLeft is Yes and whose RightToLeftLayout is on.
        /// Any other host, or no host, gives false.
        /// </summary>
        internal bool IsHostRightToLeftLayoutResolved
        {

            get
            {
                Form f = this.HostControl as Form;

                if (null == f)
                    return false;

                if (f.RightToLeft == RightToLeft.Yes)
                    return f.RightToLeftLayout;

                return false;
            }
        }
        #endregion RightToLeft support

        #region FindHostForm

        /// <summary>
        /// Returns the host itself when it is a Form, null when there is no host, and otherwise the
        /// form that contains the host.
        /// </summary>
        private Form FindHostForm()
        {
            if (this.HostControl == null || this.HostControl is Form)
                return this.HostControl as Form;

            return Utilities.FindForm(this.HostControl);
        }
        #endregion //FindHostForm

        #region GetMdiClient

        /// <summary>
        /// Only the form's direct children are searched, and the first MdiClient found is returned.
        /// A null form or a non-MDI form gives null.
        /// </summary>
        private static MdiClient GetMdiClient(Form form)
        {
            if (form == null)
                return null;

            foreach (Control control in form.Controls)
            {
                if (control is MdiClient)
                    return control as MdiClient;
            }

            return null;
        }
        #endregion //GetMdiClient

        #region GetTabImageFromPane

        /// <summary>
        /// Only the image flag is resolved, so other tab appearance settings are not computed. The
        /// image is looked up through this manager's ImageList.
        /// </summary>
        private Image GetTabImageFromPane(DockablePaneBase pane)
        {
			// Return null if the pane is null
			if (pane == null)
				return null;

            AppearanceData appData = new AppearanceData();

            AppearancePropFlags flags = AppearancePropFlags.Image;
            pane.SettingsResolved.ResolveTabAppearance(ref appData, ref flags);

            return appData.GetImage(this.ImageList);
        }
        #endregion //GetTabImageFromPane

        #region DoesPaneMeetCriteria

        private delegate bool DoesPaneMeetCriteria(DockablePaneBase pane, object criteria);
        #endregion //DoesPaneMeetCriteria

        #region FindElementHandler

        internal delegate bool FindElementHandler(Control control, UIElement element, Point pt);
        #endregion //FindElementHandler

        #region MdiTabStopHelper

        /// <summary>
        /// While it exists, every MDI child except the active one is taken out of the tab order.
        /// The original TabStop values are kept so Restore can put them back.
        /// </summary>
        private class MdiTabStopHelper
        {
            private MdiTabStopHelper(Form mdiForm)
            {
                this.mdiForm = mdiForm;

                Form[] children = mdiForm.MdiChildren;

                this.oldTabStops = new System.Collections.Hashtable(children.Length);

                for (int i = 0; i < children.Length; i++)
                {
                    Form form = children[i];

                    // let the active child keep its tab stop - 
                    // we want focus to go there when the ultradockmanager is turned off
                    if (form != mdiForm.ActiveMdiChild)
                    {
                        this.oldTabStops.Add(form, form.TabStop);
                        form.TabStop = false;
                    }
                }
            }

            /// <summary>
            /// Returns null for a null form or one that is not an MDI container, so callers must
            /// check before calling Restore.
            /// </summary>
            internal static MdiTabStopHelper PrepareTabStops(Form mdiForm)
            {
                if (mdiForm != null && mdiForm.IsMdiContainer)
                {
                    return new MdiTabStopHelper(mdiForm);
                }

                return null;
            }

            /// <summary>
            /// The saved table is not cleared, so calling this again reapplies the same values.
            /// Children closed in the meantime are skipped.
            /// </summary>
            public void Restore()
            {
                System.Collections.IDictionaryEnumerator de = this.oldTabStops.GetEnumerator();

                while (de.MoveNext())
                {
                    Form form = (Form)de.Key;
                    bool oldValue = (bool)de.Value;

                    if (!form.Disposing && !form.IsDisposed)
                        form.TabStop = oldValue;
                }
            }

            private Form mdiForm;
            private System.Collections.Hashtable oldTabStops;
        }
        #endregion //MdiTabStopHelper

        #region ApplicationSettings
        /// <summary>
        /// Two user-scoped slots that hold a saved layout, one as binary and one as XML.
        /// </summary>
        [SettingsGroupName("Infragistics.Win.UltraWinDock.UltraDockManager")]
        public class UltraDockManagerApplicationSettings : UltraApplicationSettingsBase
        {
            public UltraDockManagerApplicationSettings(IComponent owner, String settingsKey) : base(owner, settingsKey)
            {
            }

            [UserScopedSetting]
            public Byte[] BinaryData
            {
                get { return (Byte[])this["BinaryData"]; }
                set { this["BinaryData"] = value; }
            }

            [UserScopedSetting]
            public String XmlData
            {
                get { return (String)this["XmlData"]; }
                set { this["XmlData"] = value; }
            }
        }
        #endregion //ApplicationSettings

        #region NavigatorSettings

    #region NavigatorSettings

        /// <summary>
        /// Returns the settings used by the navigator.
        /// </summary>
        [
            LocalizedDescription("LD_UltraDockManager_P_NavigatorSettings"),
            LocalizedCategory("LC_Behavior"), 
            
            DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]		
        public Infragistics.Win.UltraWinDock.NavigatorSettings NavigatorSettings
        {
            // Created on first access, which also subscribes it to sub-object change notifications
            // exactly once.
            get
            {
                if ( this.navigatorSettings == null )
                {
                    this.navigatorSettings = new NavigatorSettings();
                    this.navigatorSettings.InitControl( this );
                    this.navigatorSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.navigatorSettings;
            }
        }

        /// <summary>
        /// Indicates if a NavigatorSettings object has been created for this control.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ), Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasNavigatorSettings
        {
            // Lets callers test for the settings object without forcing it to be created.
            get { return null != this.navigatorSettings; }
        }

        /// <summary>
        /// Indicates if the object should be serialized.
        /// </summary>
        protected bool ShouldSerializeNavigatorSettings()
        {
            // Reading NavigatorSettings here creates the object if it does not exist yet.
            return this.NavigatorSettings.ShouldSerialize();
        }

        /// <summary>
        /// Resets the NavigatorSettings to its default value -- empty object.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetNavigatorSettings()
        {
            // Skips the reset when the object was never created, so resetting never allocates one.
            if ( this.HasNavigatorSettings )
                this.navigatorSettings.Reset();
        }
        #endregion //NavigatorSettings

        #region OnNavigatorFormClosed
        /// <summary>
        /// The flag is cleared and the form destroyed before the event fires, so a handler may call
        /// ShowNavigator again.
        /// </summary>
        private void OnNavigatorFormClosed(object sender, EventArgs e)
        {
            this.isShowingNavigator = false;

            // We need to destroy the form since when the user clicks
            // on the close button, we did not.
            //
            this.DestroyNavigatorForm();


            this.DisposeFormIconImagesAndStreams();

			this.FireEvent(DockManagerEventIds.AfterNavigatorClosed, AfterNavigatorClosedEventArgs.Instance);
        }
        #endregion //OnNavigatorFormClosed

        #region OnNavigatorFormSelectedIndexChanged
        private void OnNavigatorFormSelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs the description event at most once per item by setting HasFinalValues. When the
            // description location is None the flag stays unset, so a later location change still
            // raises the event.
            ValueListItem item = this.navigatorForm.SelectedItem;

            if (null == item)
                return;

            NavigatorItemDescriptionInfo descriptionInfo = item.Tag as NavigatorItemDescriptionInfo;

            if (null == descriptionInfo)
                return;

            // just initialized it once per item.
            if (false == descriptionInfo.HasFinalValues &&
                NavigatorItemDescriptionLocation.None != this.NavigatorSettings.ItemDescriptionLocationResolved)
            {
				// The second argument is true when the item is an MDI child form rather than a
				// pane.
				InitializeNavigatorItemDescriptionEventArgs args = new InitializeNavigatorItemDescriptionEventArgs(item, !this.navigatorForm.IsSelectedItemInPaneList);

                this.FireEvent(DockManagerEventIds.InitializeNavigatorItemDescription, args);

                descriptionInfo.HasFinalValues = true;
            }
        }
        #endregion //OnNavigatorFormSelectedIndexChanged

        #region OnNavigatorFormSelectedItemActivated

        private delegate void ProcessNavigatorItemActivationHandler(ValueListItem selectedItem, bool isSelectedItemInPaneList);

        private void OnNavigatorFormSelectedItemActivated(object sender, EventArgs e)
        {
            // Read before Close, because closing runs OnNavigatorFormClosed, which destroys the
            // navigator form.
            ValueListItem item = this.navigatorForm.SelectedItem;
            bool isSelectedItemInPaneList = this.navigatorForm.IsSelectedItemInPaneList;

            if (this.navigatorForm != null)
                this.navigatorForm.Close();

            // With no host handle the selection is dropped and nothing is activated.
            if (this.HostControl != null && this.HostControl.IsHandleCreated)
            {
                // Invoke an ascync. event so we can close the Navigator first.
                //
                this.HostControl.BeginInvoke(new ProcessNavigatorItemActivationHandler(this.ProcessNavigatorItemActivationAsync), new object[] { item, isSelectedItemInPaneList });
            }
        }

        /// <summary>
        /// Runs after the navigator has closed, so the chosen pane or form may have been removed in
        /// the meantime. Each branch checks it is still present before activating it.
        /// </summary>
        private void ProcessNavigatorItemActivationAsync(ValueListItem selectedItem, bool isSelectedItemInPaneList)
        {
            if (null != selectedItem)
            {
                if (isSelectedItemInPaneList)
                {
                    // if the node is no longer in our collection, then don't try to activate it. 
                    DockablePaneBase pane = selectedItem.DataValue as DockablePaneBase;

                    if (this.ControlPanes.Contains(pane))
                    {
                        pane.Activate();
                    }
                }
                else
                {
                    // The form is activated only while it is still a child of the host's
                    // MdiClient.
                    Form item = selectedItem.DataValue as Form;
                    MdiClient mdiClient = GetMdiClient(this.HostControl as Form);

                    if (mdiClient != null && mdiClient.Controls.Contains(item))
                    {
                        Utilities.ActivateForm(item);

                        Form hostForm = this.HostControl as Form;
                        if (hostForm != null)
                        {
                            Utilities.SetActiveControl(hostForm, item);

                            // ActivateForm calls SetActiveForm (SetActiveFormShared). 
                            // That creates a problem when calling ActivateForm on non-mdi-child 
                            // form from another non-mdi-child form. For example, when calling 
                            // ActivateForm (SetActiveFormShared) with FormA as the ActiveForm 
                            // for a non-mdi-child FormB, the ActiveForm of FormB gets changed 
                            // to point to FormA which can cause the MdiParentActivateForm method 
                            // (UltraDockManager) to throw an exception in certain scenarios.
                            // 
                            // The scenario here is that we have a floating non-mdimdichild form 
                            // as the active form and the node in the navigator window that we are 
                            // trying to activate an mdichild form. In that case, the active form 
                            // of the hostform, in this case a non-mdimdichild form, will get changed 
                            // to the mdi child form that we are trying to activate. That results in 
                            // the ActiveMdiChild of the mdi parent, so the exception. So work around
                            // that by activating the hostform after activating the mdi child form.
                            //
                            Form activeForm = Form.ActiveForm;
                            if ( null != activeForm && activeForm != hostForm && 
                                null != activeForm && activeForm != hostForm &&
                                Utilities.GetOwner(activeForm) == hostForm )
                                    Utilities.ActivateForm(hostForm);                           
                        }
                    }
                }
            }
        }
        #endregion //OnNavigatorFormSelectedItemActivated

        #region RemoveMessageFilter
        /// <summary>
        /// The flag is cleared only when removal succeeds. A failure is swallowed and leaves the
        /// flag set, so a later call tries again.
        /// </summary>
        private void RemoveMessageFilter()
        {
            if(this.messageFilterActive == true)
            {
                try
                {
                    MessageFilterManager.RemoveManager(this);

                    this.messageFilterActive = false;
                }
                catch
                {
                }
            }
        }
        #endregion //RemoveMessageFilter

        #region ShowNavigator
        /// <summary>
        /// Displays the Navigator
        /// </summary>
        public void ShowNavigator()
        {
			this.ShowNavigatorInternal(false, false);
        }

		/// <summary>
		/// userRequested is true only on the Ctrl+Tab path. Any leftover form is destroyed before
		/// BeforeNavigatorDisplayed, so a cancelled request leaves no navigator form behind.
		/// </summary>
		private void ShowNavigatorInternal(bool userRequested, bool isShiftKeyDown)
        {
            if (this.isShowingNavigator)
                return;

			// Destroy the navigator form here.
			// 
			if ( null != this.navigatorForm )
				this.DestroyNavigatorForm( );

			BeforeNavigatorDisplayedEventArgs beforeNavDisplayedArgs = new BeforeNavigatorDisplayedEventArgs( );
			this.FireEvent( DockManagerEventIds.BeforeNavigatorDisplayed, beforeNavDisplayedArgs );

			// If canceled, then get out.
			// 
			if ( beforeNavDisplayedArgs.Cancel )
				return;

			this.navigatorForm = this.CreateNavigatorForm(userRequested, isShiftKeyDown);

            // A null form leaves isShowingNavigator false, so the next request is not blocked.
            if (this.navigatorForm == null)
                return;

            this.navigatorForm.Show();

            this.isShowingNavigator = true;
        }
        #endregion //ShowNavigator
		
    #endregion //NavigatorSettings

        #region MessageFilterManager

        /// <summary>
        /// A single message filter per UI thread, shared by every dock manager on that thread.
        /// Managers are held through weak references, and the filter is installed only while at
        /// least one manager is registered.
        /// </summary>
        private class MessageFilterManager : IMessageFilter
        {
            #region Member Vars

            private const int WM_KEYDOWN = 0x0100;

            /// <summary>
            /// Each thread gets its own instance, created lazily in Instance, because a field
            /// initializer would run only on the first thread.
            /// </summary>
            [ThreadStatic( )]
            private static MessageFilterManager instance;

            private System.Collections.Generic.List<WeakReference> managerList;
            private bool isMessageFilterActive;
            #endregion // Member Vars

            #region Properties

            private static MessageFilterManager Instance
            {
                get
                {
                    if ( null == instance )
                        instance = new MessageFilterManager( );
                    return instance;
                }
            }
            #endregion //Properties

            #region AddManager

            internal static void AddManager(UltraDockManager manager)
            {
                    MessageFilterManager.Instance.AddDockManager(manager);
            }
            #endregion //AddManager

            #region RemoveManager

            internal static void RemoveManager(UltraDockManager manager)
            {
                    MessageFilterManager.Instance.RemoveDockManager(manager);
            }
            #endregion //RemoveManager

            #region Constructor
            private MessageFilterManager()
            {
            }
            #endregion //Constructor

            #region DockManager Corresponding Methods

            #region AddDockManager
            /// <summary>
            /// Dead references are pruned on every call and a manager already in the list is not
            /// added twice. If installing the filter throws, the flag stays false and the next call
            /// retries.
            /// </summary>
            private void AddDockManager(UltraDockManager manager)
            {
                if (this.managerList == null)
                    this.managerList = new List<WeakReference>();

                bool alreadyExists = false;

                // do a reverse loop since we may need to remove some targets
                // which have been garbage collected
                for (int i = this.managerList.Count - 1; i >= 0; i--)
                {
                    UltraDockManager m = (UltraDockManager)Utilities.GetWeakReferenceTarget(this.managerList[i]);

                    // if it has been garbage collected then remove it
                    if (m == null)
                        this.managerList.RemoveAt(i);
                    else if (m.Equals(manager))
                        alreadyExists = true;
                }

                // Since this object is no longer being collected when using 
                // client/server support, we can't use a strong reference.
                // To use a strong reference in cases where the ultradockmanager
                // is not actually giving up its live status would mean we'd have
                // it hanging around for a lot longer.
                //

                if (!alreadyExists)
                    this.managerList.Add(new WeakReference(manager));

                if (this.isMessageFilterActive == false)
                {
                    try
                    {
                        SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                        if (Infragistics.Win.Utilities.CanAssert)
                            sp.Assert();

                        Infragistics.Win.Utilities.AddMessageFilter(this);
                        this.isMessageFilterActive = true;
                    }
                    catch
                    {
                    }
                }
            }
            #endregion //AddDockManager

            #region RemoveDockManager
            /// <summary>
            /// Removes every entry for this manager along with any collected ones. The filter comes
            /// off only once the list is empty.
            /// </summary>
            private void RemoveDockManager(UltraDockManager manager)
            {
                if (this.managerList == null || this.managerList.Count == 0)
                    return;

                // do a reverse loop since we may need to remove some targets
                // which have been garbage collected
                for (int i = this.managerList.Count - 1; i >= 0; i--)
                {
                    UltraDockManager m = (UltraDockManager)Utilities.GetWeakReferenceTarget(this.managerList[i]);

                    // if it has been garbage collected then remove it
                    if (null == m)
                        this.managerList.RemoveAt(i);
                    else if (m.Equals(manager))
                        this.managerList.RemoveAt(i);
                }

                // We can remove the message filter if there are no remaining managers,
                // not if there are no remaining live managers.
                //
                if (this.isMessageFilterActive && this.managerList.Count == 0)
                {
                    try
                    {
                        SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                        if (Infragistics.Win.Utilities.CanAssert)
                            sp.Assert();

                        Infragistics.Win.Utilities.RemoveMessageFilter(this);
                        this.isMessageFilterActive = false;
                    }
                    catch
                    {
                    }
                }
            }
            #endregion //RemoveDockManager

            #region PreFilterMessage
            /// <summary>
            /// Reacts only to a key-down of Tab while Ctrl is held. It returns true, consuming the
            /// key, only when a navigator is actually shown. Otherwise the message passes on.
            /// </summary>
            bool IMessageFilter.PreFilterMessage(ref System.Windows.Forms.Message msg)
            {
                if (this.managerList == null || this.managerList.Count == 0)
                    return false;
                    
                bool controlKeyIsDown = (Control.ModifierKeys & Keys.Control) != 0;

                if (WM_KEYDOWN == msg.Msg && (int)Keys.Tab == (int)msg.WParam && controlKeyIsDown == true)
                {
                    UltraDockManager manager = null;

                    bool isAnyNavigatorVisible = false;

                    // First, check to see if a navigator is already visible. If so,
                    // don't try to show a new one. This compensates for other controls
                    // which have receive the ctrl+tab and are forwarding it to their
                    // parent. In this way, we get the message first
                    //
                    for (int j = this.managerList.Count - 1; j >= 0; j--)
                    {
                        manager = (UltraDockManager)Utilities.GetWeakReferenceTarget(this.managerList[j]);

                        // if it has been garbage collected then remove it
                        if (null == manager)
                            this.managerList.RemoveAt(j);
                        else if (manager.isShowingNavigator)
                            isAnyNavigatorVisible = true;
                    }

                    if (isAnyNavigatorVisible)
                        return false;

                    // The first live manager in registration order that can show a navigator
                    // handles the key. Later managers are not asked.
                    for (int i = 0; i < this.managerList.Count; i++)
                    {
                        manager = (UltraDockManager)Utilities.GetWeakReferenceTarget(this.managerList[i]);

                        if (manager != null && manager.CanShowNavigator)
                        {

							bool isShiftKeyDown	= (Control.ModifierKeys & Keys.Shift) != 0;

							manager.ShowNavigatorInternal(true, isShiftKeyDown);

                            return true;
                        }
                    }

                }

                return false;
            }
            #endregion //PreFilterMessage

            #endregion //DockManager Corresponding Methods
        }
        #endregion // MessageFilterManager

        #region FormIconImageAndStream

        // this is used to save memory and not create
        // an array if not needed
        //
        private System.Collections.ArrayList IconImagesAndStreamsList
        {
            // Created on first use.
            get
            {
                if (this.iconImagesAndStreamsList == null)
                    this.iconImagesAndStreamsList = new System.Collections.ArrayList();
                return this.iconImagesAndStreamsList;
            }
        }

        #endregion //FormIconImageAndStream

        #region Touch Support

        /// <summary>
        /// False when there is no host.
        /// </summary>
        internal bool AreTouchMetricsEnabled
        {
            get
            {
                if (null == this.HostControl)
                    return false;

                return TouchProviderManager.AreTouchMetricsEnabled((Control)this.HostControl);
            }
        }

        /// <summary>
        /// Touch mode changes element sizes, so the auto-hide control, pane controls and unpinned
        /// tab areas are invalidated and all tab metrics dirtied.
        /// </summary>
        internal void OnTouchModeChanged()
        {
            this.InvalidateAutoHideControl(true, true);
            this.InvalidatePaneControls(true, false, true);
            this.InvalidateUnpinnedTabAreas(true, true);

            this.DirtyTabManagers(Utilities.GetTabChangeType(PropertyIds.Appearance));
            this.DirtyChildElements();
        }
        #endregion //Touch Support

        #region Handle Right To Left

        #region Private Methods

        #region OnHostControlRightToLeftChanged
        /// <summary>
        /// The direction is pushed to the child controls first, so the metrics dirtied afterwards
        /// are recalculated with the new setting.
        /// </summary>
        private void OnHostControlRightToLeftChanged(object sender, EventArgs e)
        {
            this.InitializeControlRightToLeft();

            // If we don't dirty the TabManager the pane captions will be scrambled.
            this.DirtyTabManagers(Utilities.TabManagerChangeType.AllMetrics);

            this.DirtyChildElements();
        }
        #endregion //OnHostControlRightToLeftChanged

        #region InitializeControlRightToLeft
        /// <summary>
        /// Copies the host's current RightToLeft value to every unpinned tab area, docking area and
        /// the auto-hide control. Null entries are skipped.
        /// </summary>
        private void InitializeControlRightToLeft()
        {
            if (this.HostControl == null)
                return;

            RightToLeft rtl = this.HostControl.RightToLeft;

            // Set RightToLeft for UnpinnedTabArea's
            UnpinnedTabArea[] unpinnedDockAreas = this.UnpinnedTabAreas;

            for (int i = 0; i < unpinnedDockAreas.Length; i++)
            {
                UnpinnedTabArea dockingArea = unpinnedDockAreas[i];

                if (dockingArea != null)
                {
                    dockingArea.RightToLeft = rtl;
                }
            }

            // Set RightToLeft for WindowDockingAreas
            foreach (WindowDockingArea windowDockArea in this.WindowDockingAreas)
            {
                if (windowDockArea != null)
                    windowDockArea.RightToLeft = rtl;
            }

            // Set RightToLeft for AutoHideControls
            if (this.AutoHideControl != null)
                this.AutoHideControl.RightToLeft = rtl;
        }
		#endregion //InitializeControlRightToLeft

        #endregion // Private Methods

        #endregion // Handle Right To Left

        #endregion //Infragistics Source Cleanup (Region)
    }
}
