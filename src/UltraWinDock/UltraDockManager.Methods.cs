/*
 * Saves and restores the dock manager's pane layout with a binary formatter, finds panes and UI
 * elements under a screen point, and offers bulk show, hide, pin and unpin operations plus nested
 * layout suspension. Loading deserializes a whole manager and adopts its collections and settings
 * through InitializeFrom, while layout, redraw and in-view events are held back until the pane
 * trees are rebuilt. Hit testing looks at floating windows first, then the auto-hide flyout, then
 * the non-floating docked areas; element lookup also checks the unpinned tab areas last.
 * SuspendLayout, ResumeLayout and LoadHelper share layoutSuspendCount and isResuming. Each bulk
 * operation drops unreferenced dock areas before it loops and wraps its work in a
 * SuspendIsInViewEvents/ResumeIsInViewEvents pair.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.IO;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinDock.Serialization;

using Infragistics.Shared;
using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Reflection;
#endregion // Using directives

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Component used to manage a collection of dockable panes within a container control.
	/// </summary>
	/// <remarks>
	/// <seealso cref="UltraDockManager.ControlPanes"/>
	/// <seealso cref="UltraDockManager.HostControl"/>
	/// <seealso cref="UltraDockManager.DockAreas"/>
	/// </remarks>
	public partial class UltraDockManager : 
        UltraComponentControlManagerBase, 
		System.Runtime.Serialization.ISerializable, 
		System.Runtime.Serialization.IDeserializationCallback, 
		System.ComponentModel.ISupportInitialize, 
		IUltraLicensedComponent, 
		IImageListProvider,
        System.Configuration.IPersistComponentSettings
	{	
		#region Properties

			#region Internal

			#region IsResumingLayout
			/// <summary>
			/// True only while ResumeLayout is running its refresh, so other code can tell that
			/// refresh from ordinary layout work.
			/// </summary>
			internal bool IsResumingLayout
			{
				get { return this.isResuming; }
			}
			#endregion // IsResumingLayout

			#endregion // Internal

		#endregion // Properties

		#region Methods

			#region Private

			#region OutputPaneTree
			[System.Diagnostics.Conditional("DEBUG")]
			private void OutputPaneTree()
			{
				StringBuilder sb = new StringBuilder();

				foreach (DockAreaPane dockArea in this.DockAreas)
				{
					OutputPaneTree(dockArea, sb, 1);
					sb.Append(Environment.NewLine);
				}
			}

			/// <summary>
			/// Writes the pane tree depth first, one line per pane, with one tab per nesting level,
			/// so a group's children appear indented one level deeper beneath it.
			/// </summary>
			private static void OutputPaneTree(DockablePaneBase pane, StringBuilder sb, int indent)
			{
				sb.Append(new string('\t', indent));
				sb.Append(pane.ToString());
				sb.Append(Environment.NewLine);

				DockableGroupPane group = pane as DockableGroupPane;

				if (group != null)
				{
					foreach (DockablePaneBase childPane in group.Panes)
						OutputPaneTree(childPane, sb, indent + 1);
				}
			}
			#endregion // OutputPaneTree

			#region LoadFromBinaryHelper
			private void LoadFromBinaryHelper(Stream stream)
			{
				// Save and load both get their formatter from GetBinaryFormatter, so they read and
				// write assembly names in the same style.
				IFormatter formatter = this.GetBinaryFormatter();
				this.LoadHelper(stream, formatter);
			}
			#endregion // LoadFromBinaryHelper

			#region LoadHelper
			private void LoadHelper(Stream stream, IFormatter formatter)
			{
				// A flyout pane that is open is closed without animation first, so it is not left
				// open over a layout that is about to be replaced.
				if (this.AutoHideControl != null && this.AutoHideControl.FlyoutPane != null)
					this.AutoHideControl.HideFlyoutPane(false);

				this.IncrementPanesCollectionVersion();

				// Type names in the stream are resolved through the Serialization namespace's
				// Binder rather than the formatter's default lookup.
				formatter.Binder = new Infragistics.Win.UltraWinDock.Serialization.Binder();

				// The stream holds a whole serialized UltraDockManager; its collections and
				// settings are taken over by this instance in InitializeFrom.
				UltraDockManager source = formatter.Deserialize(stream) as UltraDockManager;

				this.isLoadingFromStream = true;

				bool redrawSuspended = false;

				// Redraw is turned off only at run time and only when the host already has a
				// window handle; redrawSuspended records whether this call turned it off, so the
				// finally block turns it back on only in that case.
				if (!this.IsDesignMode && this.HostControl != null && this.HostControl.IsHandleCreated)
					redrawSuspended = NativeWindowMethods.SetRedraw(this.HostControl, false, false);

				// The caller's suspend count is saved and set to zero so that layout runs normally
				// while the new panes are set up; the finally block restores the saved count, so a
				// surrounding SuspendLayout/ResumeLayout pair stays balanced.
				int oldSuspendCount = this.layoutSuspendCount;
				this.layoutSuspendCount = 0;

				try
				{
					this.SuspendIsInViewEvents();

					this.InitializeFrom(source);

					StyleUtils.DirtyCachedPropertyVals(this);

					if (this.HostControl != null)
					{
						this.InvalidateAutoHideControl(true, false);
						this.InvalidateUnpinnedTabAreas(true, false);
						this.InvalidatePaneControls(true, false, true);

						// serializedUnpinnedInfo came from the loaded manager in InitializeFrom.
						// Each entry re-sorts the groups and tabs of the unpinned tab area on its
						// side; null entries and sides with no tab area are skipped. The list is
						// then cleared so the order is applied only once.
						if (this.serializedUnpinnedInfo != null)
						{
							foreach (UnpinnedTabAreaInfo info in this.serializedUnpinnedInfo)
							{
								if (info == null)
									continue;

								UnpinnedTabArea tabArea = this.GetTabArea(info.TabAreaSide);

								if (tabArea != null)
									tabArea.TabGroups.SortGroupsAndItems(info);
							}

							this.serializedUnpinnedInfo = null;
						}
					}

					foreach (DockAreaPane dockArea in this.DockAreas)
						dockArea.VerifyTabInfoCollection();

					// With the deserialized panes in place, the fill pane, drag-drop state and
					// unpinned tab areas are checked again, the control panes are put back in
					// their serialized order, and each docking area's element tree is rebuilt.
					this.VerifyFillPane(true);
					this.CheckDragDropAllowed();
					this.InvalidateUnpinnedTabAreas(true, true);

					this.ControlPanes.SortSerializedControlPanes();

					foreach (WindowDockingArea dockingArea in this.WindowDockingAreas)
					{
						UIElement controlElement = dockingArea.ControlElement;

						if (controlElement != null)
							controlElement.VerifyChildElements();
					}
				}
				finally
				{
					// The loading flag is cleared before the design environment is notified, so
					// that notification is treated as a normal change.
					this.isLoadingFromStream = false;

					this.NotifyDesignEnvironmentOfChange();

					// Each visible dock area with a container syncs the container with the size
					// its pane now reports.
					foreach (DockAreaPane dockArea in this.DockAreas)
					{
						if (dockArea.IsVisible && dockArea.Container != null)
							dockArea.Container.SynchronizePaneDisplaySize();
					}

					this.layoutSuspendCount = oldSuspendCount;

					// In-view events are resumed only after the suspend count is restored.
					this.ResumeIsInViewEvents(true);

					if (redrawSuspended)
						NativeWindowMethods.SetRedraw(this.HostControl, true, true);
				}

				// If the host form was active before the load, it is brought to the front again at
				// run time. For an MDI child, the MDI parent is brought forward instead, and only
				// when this form is still its active child and can be selected.
				if (!this.IsDesignMode && this.isHostFormActive && this.hookedHostControlForm != null)
				{
					if (this.hookedHostControlForm.IsMdiChild)
					{
						if (this.hookedHostFormParent != null &&
							this.hookedHostFormParent.ActiveMdiChild == this.hookedHostControlForm &&
							this.hookedHostControlForm.CanSelect)
						{
							this.hookedHostFormParent.BringToFront();
						}
					}
					else if (this.hookedHostControlForm.CanSelect)
					{
						this.hookedHostControlForm.BringToFront();
					}
				}

				// Listeners are told about the new layout only after every step above, including
				// the finally block, has finished.
				this.OnLayoutLoaded();
			}
			#endregion // LoadHelper

			#region GetBinaryFormatter
			private IFormatter GetBinaryFormatter()
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				return formatter;
			}
			#endregion // GetBinaryFormatter

			#region SaveAsBinaryHelper
			private void SaveAsBinaryHelper(Stream stream)
			{
				if (stream == null)
					throw new ArgumentNullException(SR.GetString("LE_V2_Exception_44"));

				IFormatter formatter = this.GetBinaryFormatter();
				formatter.Serialize(stream, this);
			}
			#endregion // SaveAsBinaryHelper

			#region PaneFromPosition
			/// <summary>
			/// A DockableWindow child under the point gives its control pane directly, unless
			/// ignoreChildControls is set. Apart from that, only a WindowDockingArea is hit tested
			/// through its UI elements, and the element found is walked up to its nearest
			/// DockablePaneBase context. Any other container gives null.
			/// </summary>
			private DockablePaneBase PaneFromPosition(Point pt, Control container, bool ignoreChildControls)
			{
				if (container == null || container.IsDisposed || container.Disposing)
					return null;

				Point clientPt = container.PointToClient(pt);

				if (!ignoreChildControls)
				{
					Control childControl = container.GetChildAtPoint(clientPt, GetChildAtPointSkip.Invisible);

					if (childControl is DockableWindow)
						return ((DockableWindow)childControl).ControlPane;
				}

				if (!(container is WindowDockingArea))
					return null;

				ControlUIElementBase mainElement = ((IUltraControlElement)container).MainUIElement;

				if (mainElement != null)
				{
					UIElement element = mainElement.ElementFromPoint(clientPt, false);

					if (element != null)
						return element.GetContext(typeof(DockablePaneBase), true) as DockablePaneBase;
				}

				return null;
			}
			#endregion // PaneFromPosition

			#region InvokeProcessElement
			/// <summary>
			/// Searches from the deepest control under the point upward. It first recurses into the
			/// visible child control at the point and only asks this control's own elements when
			/// the child gives no answer. A null child ends the recursion at the first check. A
			/// dock control that belongs to another manager stops the search for this branch.
			/// </summary>
			private bool InvokeProcessElement(Point pt, UltraDockManager.FindElementHandler handler, Control control)
			{
				if (control == null || !control.Visible || control.IsDisposed)
					return false;

				Point clientPt = control.PointToClient(pt);

				Control childControl = control.GetChildAtPoint(clientPt, GetChildAtPointSkip.Invisible);

				if (childControl is DockControlBase && ((DockControlBase)childControl).Owner != this)
					return false;

				if (this.InvokeProcessElement(pt, handler, childControl))
					return true;

				IUltraControlElement controlElement = control as IUltraControlElement;

				if (controlElement == null)
					return false;

				UIElement mainElement = controlElement.MainUIElement;

				if (mainElement == null)
					return false;

				UIElement element = mainElement.ElementFromPoint(clientPt);

				return this.InvokeHandler(element, handler, control, pt);
			}
			#endregion // InvokeProcessElement

			#region InvokeHandler
			/// <summary>
			/// Walks from the element under the point up through its ancestors and stops at the
			/// first one the handler accepts. Reaching a null parent returns false.
			/// </summary>
			private bool InvokeHandler(UIElement element, UltraDockManager.FindElementHandler handler, Control control, Point pt)
			{
				if (element == null)
					return false;

				if (handler(control, element, pt))
					return true;

				return this.InvokeHandler(element.Parent, handler, control, pt);
			}
			#endregion // InvokeHandler

			#region DefaultFindElement
			/// <summary>
			/// Elements are accepted only from floating window containers, dock controls or a null
			/// control; on other controls the handler refuses every element, so the search goes on
			/// up the control chain. A match is stored in elementFromPoint, which the public
			/// ElementFromPoint reads and then clears.
			/// </summary>
			private bool DefaultFindElement(Control control, UIElement element, Point pt)
			{
				if (control != null && !(control is FloatingWindowContainer) && !(control is DockControlBase))
					return false;

				this.elementFromPoint = element;
				return true;
			}
			#endregion // DefaultFindElement

			#region EnsurePaneContainerHasActiveControl
			/// <summary>
			/// A newly added pane is activated only when its form is the active form and its
			/// container control has no active control, so focus stays wherever the user already
			/// put it.
			/// </summary>
			private void EnsurePaneContainerHasActiveControl(DockablePaneBase pane)
			{
				Control containingControl = pane.ContainingControl;

				if (containingControl == null)
					return;

				try
				{
					// UI permission is asserted around FindForm and Form.ActiveForm when asserting
					// is allowed. The assert is reverted before Activate, so activation runs
					// without it. A SecurityException is swallowed, so the pane is simply not
					// activated and adding the pane still succeeds.
					UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);

					if (Infragistics.Win.Utilities.CanAssert)
						permission.Assert();

					Form form = containingControl.FindForm();
					IContainerControl containerControl = containingControl.GetContainerControl();

					if (containerControl != null && form == Form.ActiveForm && containerControl.ActiveControl == null)
					{
						System.Security.CodeAccessPermission.RevertAssert();
						pane.Activate();
					}
				}
				catch (System.Security.SecurityException)
				{
				}
			}
			#endregion // EnsurePaneContainerHasActiveControl

			#region ResetControlPaneManager
			/// <summary>
			/// Hands every pane in ControlPanes back to this manager; PaneRemoved relies on this
			/// after it detaches a removed pane.
			/// </summary>
			private void ResetControlPaneManager()
			{
				foreach (DockableControlPane controlPane in this.ControlPanes)
					controlPane.InitControl(this);
			}
			#endregion // ResetControlPaneManager

			#region RemoveDockAreaContainer
			private void RemoveDockAreaContainer(DockAreaPane dockArea)
			{
				WindowDockingArea dockingArea = dockArea.Container;

				if (dockingArea == null)
					return;

				// The floating window that hosts the docking area, if there is one, is found
				// before the links are cleared and the docking area is destroyed, so that it can
				// be removed and disposed with it.
				FloatingWindowContainer floatingWindow = Utilities.GetParent(dockingArea) as FloatingWindowContainer;

				// Both directions of the pane/container link are cleared before the control is
				// destroyed.
				dockingArea.DockAreaPane = null;
				dockArea.Container = null;

				this.RemoveContextMenu(dockingArea);
				this.WindowDockingAreas.Remove(dockingArea);
				this.DestroyControl(dockingArea);

				if (floatingWindow != null)
				{
					this.FloatingWindows.Remove(floatingWindow);
					floatingWindow.Dispose();
				}
			}
			#endregion // RemoveDockAreaContainer

			#endregion // Private

			#region Protected

			#region InitializeFrom
			/// <summary>
			/// Initializes the dock manager with the settings and panes of the specified dock manager.
			/// </summary>
			/// <param name="source">The dock manager to copy from.</param>
			protected virtual void InitializeFrom(UltraDockManager source)
			{
				// The component is uninitialized first and initializing is set, so the swaps below
				// happen without the normal change handling; InitializeComponent at the end brings
				// the manager back up with the adopted state.
				this.UninitializeComponent();

				this.initializing = true;

				// Each shared sub-object follows one pattern: the handler is unhooked from this
				// manager's current object and from the source's object, the source's object is
				// adopted, and it is hooked to this manager. As a result the discarded source gets
				// no more change notifications from objects it no longer owns.
				if (this.appearances != null)
					this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if (source.appearances != null)
					source.appearances.SubObjectPropChanged -= source.SubObjectPropChangeHandler;

				this.appearances = source.appearances;

				if (this.appearances != null)
				{
					this.appearances.Initialize(this);
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.controlPanes != null)
					this.controlPanes.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if (source.controlPanes != null)
					source.controlPanes.SubObjectPropChanged -= source.SubObjectPropChangeHandler;

				this.controlPanes = source.controlPanes;

				if (this.controlPanes != null)
					this.controlPanes.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				// Settings objects are not adopted but copied into this manager's own instance,
				// and only when either side differs from its defaults. If both are at their
				// defaults, nothing is copied.
				if (this.ShouldSerializeDefaultPaneSettings() || source.ShouldSerializeDefaultPaneSettings())
					this.DefaultPaneSettings.InitializeFrom(source.defaultPaneSettings);

				if (this.ShouldSerializeDefaultGroupSettings() || source.ShouldSerializeDefaultGroupSettings())
					this.DefaultGroupSettings.InitializeFrom(source.defaultGroupSettings);

				if (this.dockAreas != null)
					this.dockAreas.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if (source.dockAreas != null)
					source.dockAreas.SubObjectPropChanged -= source.SubObjectPropChangeHandler;

				this.dockAreas = source.dockAreas;

				if (this.dockAreas != null)
					this.dockAreas.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				if (this.ShouldSerializeNavigatorSettings() || source.ShouldSerializeNavigatorSettings())
					this.NavigatorSettings.InitializeFrom(source.navigatorSettings);

				if (this.splitterBarAppearanceHolder != null)
					this.splitterBarAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if (source.splitterBarAppearanceHolder != null)
					source.splitterBarAppearanceHolder.SubObjectPropChanged -= source.SubObjectPropChangeHandler;

				this.splitterBarAppearanceHolder = source.splitterBarAppearanceHolder;

				if (this.splitterBarAppearanceHolder != null)
					this.splitterBarAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				if (this.unpinnedTabAreaAppearanceHolder != null)
					this.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if (source.unpinnedTabAreaAppearanceHolder != null)
					source.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged -= source.SubObjectPropChangeHandler;

				this.unpinnedTabAreaAppearanceHolder = source.unpinnedTabAreaAppearanceHolder;

				if (this.unpinnedTabAreaAppearanceHolder != null)
					this.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				// Plain option values are copied straight into the fields, so no property setter
				// or change notification runs for them.
				this.autoHideDelay = source.autoHideDelay;
				this.borderStyleSplitterBars = source.borderStyleSplitterBars;
				this.borderStyleUnpinnedTabArea = source.borderStyleUnpinnedTabArea;
				this.dragWindowStyle = source.dragWindowStyle;
				this.imageSizeCaption = source.imageSizeCaption;
				this.imageSizeTab = source.imageSizeTab;
				this.scaleImages = source.scaleImages;
				this.showPinButton = source.showPinButton;
				this.showCloseButton = source.showCloseButton;
				this.showMaximizeButton = source.showMaximizeButton;
				this.showMinimizeButton = source.showMinimizeButton;
				this.showFloatingWindows = source.showFloatingWindows;
				this.showToolTips = source.showToolTips;
				this.showUnpinnedTabAreas = source.showUnpinnedTabAreas;
				this.splitterBarWidth = source.splitterBarWidth;
				this.useDefaultContextMenus = source.useDefaultContextMenus;
				this.captionButtonStyle = source.captionButtonStyle;
				this.hotTracking = source.hotTracking;
				this.dragWindowColor = source.dragWindowColor;
				this.dragWindowOpacity = source.dragWindowOpacity;
				this.captionButtonAlignment = source.captionButtonAlignment;
				this.showDisabledButtons = source.showDisabledButtons;
				this.animationEnabled = source.animationEnabled;
				this.animationSpeed = source.animationSpeed;
				this.windowStyle = source.windowStyle;
				this.captionStyle = source.captionStyle;
				this.imageTransparentColor = source.imageTransparentColor;
				this.allowDrop = source.allowDrop;

				bool wasInitializing = this.initializing;
				this.initializing = true;

				// These four values go through their property setters, which run while
				// initializing is true.
				this.UseOsThemes = source.UseOsThemes;
				this.AlphaBlendMode = source.AlphaBlendMode;
				this.UseFlatMode = source.UseFlatMode;
				this.Cursor = source.Cursor;

				this.compressUnpinnedTabs = source.compressUnpinnedTabs;
				this.unpinnedTabStyle = source.unpinnedTabStyle;
				this.unpinnedTabHoverAction = source.unpinnedTabHoverAction;
				this.layoutStyle = source.layoutStyle;
				// The unpinned tab order is only stored here; LoadHelper applies it once the tab
				// areas exist.
				this.serializedUnpinnedInfo = source.serializedUnpinnedInfo;
				this.showMenuButton = source.showMenuButton;
				this.verticalCaptionGrabHandleHeight = source.verticalCaptionGrabHandleHeight;
				this.horizontalCaptionGrabHandleWidth = source.horizontalCaptionGrabHandleWidth;

				this.initializing = wasInitializing;

				this.InitializeComponent();
			}
			#endregion // InitializeFrom

			#endregion // Protected

			#region Public

			#region SaveAsBinary
			/// <summary>
			/// Saves the layout of the dockable panes to the specified stream in binary format.
			/// </summary>
			/// <param name="stream">The stream to write to.</param>
			public void SaveAsBinary(Stream stream)
			{
				// Passing a null stream throws ArgumentNullException from the helper before
				// anything is written.
				this.SaveAsBinaryHelper(stream);
			}

			/// <summary>
			/// Saves the layout of the dockable panes to the specified file in binary format.
			/// </summary>
			/// <param name="filename">The name of the file to create.</param>
			public void SaveAsBinary(string filename)
			{
				// FileMode.Create replaces any existing file. The using block closes the file even
				// if serialization throws.
				using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
				{
					this.SaveAsBinaryHelper(stream);
				}
			}
			#endregion // SaveAsBinary

			#region PaneFromControl
			/// <summary>
			/// Returns the <see cref="DockableControlPane"/> that contains the specified control.
			/// </summary>
			/// <param name="control">The control whose pane should be returned.</param>
			/// <returns>The pane containing the control or null if none is found.</returns>
			public DockableControlPane PaneFromControl(Control control)
			{
				// Linear search by reference; the first control pane whose Control is the same
				// instance is returned.
				foreach (DockableControlPane controlPane in this.ControlPanes)
				{
					if (controlPane.Control == control)
						return controlPane;
				}

				return null;
			}
			#endregion // PaneFromControl

			#region PaneFromKey
			/// <summary>
			/// Returns the pane with the specified key.
			/// </summary>
			/// <param name="key">The key of the pane.</param>
			/// <returns>The pane with the specified key or null if none is found.</returns>
			public DockablePaneBase PaneFromKey(string key)
			{
				// Walks the panes with FindPaneWithCriteria and a key-matching predicate;
				// PaneFromId uses the same search with an id predicate.
				return this.FindPaneWithCriteria(key, new UltraDockManager.DoesPaneMeetCriteria(this.DoesPaneKeyMatch));
			}
			#endregion // PaneFromKey

			#region PaneFromPosition
			/// <summary>
			/// Returns the pane at the specified screen coordinates.
			/// </summary>
			/// <param name="x">The horizontal screen coordinate.</param>
			/// <param name="y">The vertical screen coordinate.</param>
			/// <param name="ignoreFloatingWindows">True to skip floating windows.</param>
			/// <returns>The pane at the position or null if none is found.</returns>
			public DockablePaneBase PaneFromPosition(int x, int y, bool ignoreFloatingWindows)
			{
				return this.PaneFromPosition(new Point(x, y), ignoreFloatingWindows);
			}

			/// <summary>
			/// Returns the pane at the specified screen point.
			/// </summary>
			/// <param name="pt">The point in screen coordinates.</param>
			/// <param name="ignoreFloatingWindows">True to skip floating windows.</param>
			/// <returns>The pane at the position or null if none is found.</returns>
			public DockablePaneBase PaneFromPosition(Point pt, bool ignoreFloatingWindows)
			{
				// The public overloads never skip control panes or the auto-hide control; only
				// floating windows can be excluded.
				return this.PaneFromPosition(pt, ignoreFloatingWindows, false, false);
			}
			#endregion // PaneFromPosition

			#region SuspendLayout
			/// <summary>
			/// Suspends the layout of the internal controls.
			/// </summary>
			/// <returns>True if the layout was already suspended.</returns>
			public bool SuspendLayout()
			{
				// While ResumeLayout is running its refresh, calls are ignored and return false
				// without changing the count, so code run by the refresh cannot start a new
				// suspension.
				if (this.isResuming)
					return false;

				bool wasSuspended = this.IsLayoutSuspended;

				// Suspensions nest. For example, two calls make the count 2, the first
				// ResumeLayout lowers it to 1 and returns, and only the second, at 0, runs the
				// refresh.
				this.layoutSuspendCount++;

				return wasSuspended;
			}
			#endregion // SuspendLayout

			#region ResumeLayout
			/// <summary>
			/// Resumes the layout of the internal controls.
			/// </summary>
			public void ResumeLayout()
			{
				// Extra resumes with nothing suspended, and nested resumes during the refresh,
				// return at once, so the count never drops below zero.
				if (!this.IsLayoutSuspended || this.isResuming)
					return;

				this.layoutSuspendCount--;

				if (this.IsLayoutSuspended)
					return;

				// isResuming blocks new SuspendLayout and ResumeLayout calls during the refresh;
				// the finally block clears it even if a step throws.
				this.isResuming = true;

				try
				{
					// The panes collection is rebuilt before unreferenced dock areas are removed,
					// so that removal works from the current pane set. Each remaining area then
					// resumes its own layout and has its pane control elements checked.
					this.IncrementPanesCollectionVersion();
					this.UpdatePanesCollection();
					this.RemoveUnreferencedDockAreas();

					foreach (DockAreaPane dockArea in this.DockAreas)
					{
						dockArea.ResumeLayout();
						this.VerifyPaneControlElements(dockArea.Container);
					}

					// Floating windows are matched to the host's visibility only while neither the
					// host nor this manager is being disposed.
					if (this.HostControl != null && !this.HostControl.Disposing && !this.HostControl.IsDisposed && !this.IsDisposing)
						this.ResetFloatingWindowVisibility(this.IsHostControlVisible);

					this.SetTabOrder();
				}
				finally
				{
					this.isResuming = false;
				}
			}
			#endregion // ResumeLayout

			#region ShowAll
			/// <summary>
			/// Shows all of the dockable panes.
			/// </summary>
			public void ShowAll()
			{
				this.ShowAll(false);
			}

			/// <summary>
			/// Shows all of the dockable panes.
			/// </summary>
			/// <param name="pinUnpinnedPanes">True to pin unpinned panes.</param>
			public void ShowAll(bool pinUnpinnedPanes)
			{
				// Dock areas no pane refers to are dropped before the loop so that none of them is
				// shown again. In-view events are held back while the areas change and are resumed
				// in finally even if a step throws.
				try
				{
					this.SuspendIsInViewEvents();
					this.RemoveUnreferencedDockAreas();

					foreach (DockAreaPane dockArea in this.DockAreas)
						dockArea.ShowChildPanes(pinUnpinnedPanes);
				}
				finally
				{
					this.ResumeIsInViewEvents(true);
				}
			}
			#endregion // ShowAll

			#region HideAll
			/// <summary>
			/// Hides all of the dockable panes.
			/// </summary>
			public void HideAll()
			{
				try
				{
					this.SuspendIsInViewEvents();
					this.RemoveUnreferencedDockAreas();

					// Closing each dock area hides all of its child panes.
					foreach (DockAreaPane dockArea in this.DockAreas)
						dockArea.Close(true);
				}
				finally
				{
					this.ResumeIsInViewEvents(true);
				}
			}
			#endregion // HideAll

			#region PinAll
			/// <summary>
			/// Pins all of the docked panes.
			/// </summary>
			public void PinAll()
			{
				try
				{
					this.SuspendIsInViewEvents();
					this.RemoveUnreferencedDockAreas();

					foreach (DockAreaPane dockArea in this.DockAreas)
					{
						// Floating dock areas are skipped; only docked areas are pinned. UnpinAll
						// applies the same rule.
						if (dockArea.DockedState != DockedState.Floating)
							dockArea.Pin();
					}
				}
				finally
				{
					this.ResumeIsInViewEvents(true);
				}
			}
			#endregion // PinAll

			#region UnpinAll
			/// <summary>
			/// Unpins all of the docked panes.
			/// </summary>
			public void UnpinAll()
			{
				try
				{
					this.SuspendIsInViewEvents();
					this.RemoveUnreferencedDockAreas();

					foreach (DockAreaPane dockArea in this.DockAreas)
					{
						if (dockArea.DockedState != DockedState.Floating)
							dockArea.Unpin();
					}
				}
				finally
				{
					this.ResumeIsInViewEvents(true);
				}
			}
			#endregion // UnpinAll

			#region ElementFromPoint
			/// <summary>
			/// Returns the element at the specified screen point.
			/// </summary>
			/// <param name="pt">The point in screen coordinates.</param>
			/// <returns>The element at the point or null if none is found.</returns>
			public UIElement ElementFromPoint(Point pt)
			{
				// elementFromPoint is the result slot that DefaultFindElement fills. It is cleared
				// before the search so no earlier result leaks in, and cleared again after it is
				// read so the manager keeps no reference to the element.
				this.elementFromPoint = null;

				this.ElementFromPoint(pt, new UltraDockManager.FindElementHandler(this.DefaultFindElement));

				UIElement element = this.elementFromPoint;
				this.elementFromPoint = null;

				return element;
			}
			#endregion // ElementFromPoint

			#region FlyIn
			/// <summary>
			/// Hides the flyout pane if one is displayed.
			/// </summary>
			public void FlyIn()
			{
				// The parameterless overload animates only when AnimationEnabled is set.
				this.FlyIn(this.AnimationEnabled);
			}

			/// <summary>
			/// Hides the flyout pane if one is displayed.
			/// </summary>
			/// <param name="slide">True to animate the pane as it is hidden.</param>
			public void FlyIn(bool slide)
			{
				if (this.AutoHideControl != null)
					this.AutoHideControl.HideFlyoutPane(slide, true);
			}
			#endregion // FlyIn

			#region DockControls
			/// <summary>
			/// Creates a new dock area containing the specified controls.
			/// </summary>
			/// <param name="controls">The controls to dock.</param>
			/// <param name="location">The location of the new dock area.</param>
			/// <param name="paneStyle">The style of the child panes.</param>
			/// <returns>The new dock area or null if no controls were docked.</returns>
			public DockAreaPane DockControls(Control[] controls, DockedLocation location, ChildPaneStyle paneStyle)
			{
				// A null or empty array returns null before the host control and enum arguments
				// are checked.
				if (controls == null || controls.Length == 0)
					return null;

				if (this.HostControl == null)
					throw new InvalidOperationException("Controls cannot be docked if the 'HostControl' has not been assigned.");

				if (!Enum.IsDefined(typeof(ChildPaneStyle), paneStyle))
					throw new InvalidEnumArgumentException("paneStyle", (int)paneStyle, typeof(ChildPaneStyle));

				if (!Enum.IsDefined(typeof(DockedLocation), location))
					throw new InvalidEnumArgumentException("location", (int)location, typeof(DockedLocation));

				int count = 0;

				// The first pass only checks and counts, so no pane is created if any control is
				// already docked. Null entries are skipped, and an array with only nulls returns
				// null.
				foreach (Control control in controls)
				{
					if (control == null)
						continue;

					if (this.ControlPanes.Contains(control))
						throw new NotSupportedException("The 'CreateDockArea' method is only used with controls that are not already docked.");

					count++;
				}

				if (count == 0)
					return null;

				int index = 0;
				DockableControlPane[] panes = new DockableControlPane[count];

				// The second pass fills the array densely. For example, controls [a, null, b] give
				// count 2, with a's pane at index 0 and b's at index 1. Each pane is built from
				// its control and the control's Name.
				foreach (Control control in controls)
				{
					if (control == null)
						continue;

					panes[index] = new DockableControlPane((string)null, control.Name, control);
					index++;
				}

				DockAreaPane dockArea = new DockAreaPane(location);
				dockArea.ChildPaneStyle = paneStyle;
				dockArea.Panes.AddRange(panes);

				// The dock area is built fully, with its style and panes, before it is added to
				// DockAreas.
				this.DockAreas.Add(dockArea);

				return dockArea;
			}
			#endregion // DockControls

			#endregion // Public

			#region Internal

			#region PaneFromPosition
			internal DockablePaneBase PaneFromPosition(Point pt, bool ignoreFloatingWindows, bool ignoreControlPane, bool ignoreAutoHideControl)
			{
				return this.PaneFromPosition(pt, ignoreFloatingWindows, ignoreControlPane, ignoreAutoHideControl, null);
			}

			/// <summary>
			/// Floating windows are checked first, in the order of the FloatingWindows collection;
			/// the first visible one whose docking area contains the point wins. Next comes the
			/// auto-hide flyout, tested against its container's display rectangle. Last come the
			/// visible non-floating docking areas. dockingAreaToIgnore is skipped in both the
			/// floating and the docked checks.
			/// </summary>
			internal DockablePaneBase PaneFromPosition(Point pt, bool ignoreFloatingWindows, bool ignoreControlPane, bool ignoreAutoHideControl, WindowDockingArea dockingAreaToIgnore)
			{
				if (!ignoreFloatingWindows)
				{
					foreach (FloatingWindowContainer floatingWindow in this.FloatingWindows)
					{
						WindowDockingArea dockingArea = floatingWindow.DockingArea;

						if (dockingArea == dockingAreaToIgnore)
							continue;

						Rectangle screenRect = dockingArea.RectangleToScreen(dockingArea.ClientRectangle);

						if (floatingWindow.Visible && screenRect.Contains(pt))
							return this.PaneFromPosition(pt, dockingArea, ignoreControlPane);
					}
				}

				if (!ignoreAutoHideControl && this.AutoHideControl != null && this.AutoHideControl.Visible)
				{
					DockableControlPane flyoutPane = this.AutoHideControl.FlyoutPane;

					if (flyoutPane != null)
					{
						Rectangle screenRect = flyoutPane.Container.RectangleToScreen(flyoutPane.Container.DisplayRectangle);

						if (screenRect.Contains(pt))
							return flyoutPane;
					}
				}

				foreach (WindowDockingArea dockingArea in this.WindowDockingAreas)
				{
					if (dockingArea.Visible &&
						dockingArea.DockAreaPane.DockedState != DockedState.Floating &&
						dockingArea != dockingAreaToIgnore)
					{
						Rectangle screenRect = dockingArea.RectangleToScreen(dockingArea.ClientRectangle);

						if (screenRect.Contains(pt))
							return this.PaneFromPosition(pt, dockingArea, ignoreControlPane);
					}
				}

				return null;
			}
			#endregion // PaneFromPosition

			#region ElementFromPoint
			internal void ElementFromPoint(Point pt, UltraDockManager.FindElementHandler handler)
			{
				// Floating windows are searched in z-order, so the first window tried is the one
				// the ordering puts first. Then come the auto-hide control, the non-floating
				// docking areas and the unpinned tab areas. The first handler that accepts an
				// element ends the search.
				foreach (FloatingWindowContainer floatingWindow in this.GetOrderedFloatingWindowsByZOrder())
				{
					if (this.InvokeProcessElement(pt, handler, floatingWindow))
						return;
				}

				if (this.AutoHideControl != null && this.InvokeProcessElement(pt, handler, this.AutoHideControl))
					return;

				foreach (WindowDockingArea dockingArea in this.WindowDockingAreas)
				{
					if (dockingArea.DockAreaPane.DockedState != DockedState.Floating &&
						this.InvokeProcessElement(pt, handler, dockingArea))
						return;
				}

				foreach (UnpinnedTabArea tabArea in this.UnpinnedTabAreas)
				{
					if (this.InvokeProcessElement(pt, handler, tabArea))
						return;
				}
			}
			#endregion // ElementFromPoint

			#region PaneFromId
			internal DockablePaneBase PaneFromId(Guid id)
			{
				// The Guid is turned into its string form so the same string-based search used by
				// PaneFromKey can be reused with an id predicate.
				return this.FindPaneWithCriteria(id.ToString(), new UltraDockManager.DoesPaneMeetCriteria(this.DoesPaneIdMatch));
			}
			#endregion // PaneFromId

			#region PaneAdded
			internal void PaneAdded(DockablePaneBase pane)
			{
				// Nothing is done while the manager is initializing or while the pane is only
				// being moved; setup runs once when the pane really joins the layout.
				if (this.IsInitializing)
					return;

				if (pane.IsBeingRepositioned)
					return;

				this.UpdatePanesCollection();

				// BeginUpdate and EndUpdate are called only if no update was already running, so
				// an outer update pair is left alone.
				bool wasUpdating = this.IsUpdating;

				if (!wasUpdating)
					this.BeginUpdate();

				this.SuspendIsInViewEvents();

				try
				{
					// Host layout is suspended around SetupPaneControl, so the host is laid out
					// once after the pane's control is in place.
					this.SuspendHostControlLayout();
					this.SetupPaneControl(pane);
					this.ResumeHostControlLayout();
				}
				finally
				{
					this.ResumeIsInViewEvents(true);
				}

				if (!wasUpdating)
					this.EndUpdate();

				// A pane that is only being promoted into its parent group is not activated.
				if (!pane.IsPromotingToParentGroup)
					this.EnsurePaneContainerHasActiveControl(pane);
			}
			#endregion // PaneAdded

			#region PaneRemoved
			/// <summary>
			/// Like PaneAdded, this does nothing during initialization or a reposition.
			/// </summary>
			internal void PaneRemoved(DockablePaneBase pane)
			{
				if (this.IsInitializing)
					return;

				if (pane.IsBeingRepositioned)
					return;

				this.UpdatePanesCollection();

				this.InternalPaneRemoved(pane);

				// A group pane, or a control pane that is no longer in ControlPanes, is detached
				// from this manager. Every pane still listed in ControlPanes is then handed back
				// to the manager, so panes that are still in use stay attached after the detach.
				if (!(pane is DockableControlPane) || !this.ControlPanes.Contains(pane))
				{
					pane.InitControl(null);
					this.ResetControlPaneManager();
				}
			}
			#endregion // PaneRemoved

			#endregion // Internal

		#endregion // Methods
	}
}
