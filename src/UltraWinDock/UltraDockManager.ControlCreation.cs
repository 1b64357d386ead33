using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock.Design;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.IGControls;
using System.Configuration;
namespace Infragistics.Win.UltraWinDock
{
	#region UltraDockManager
	/// <summary>
	/// Component which supports dockable windows.
	/// </summary>
	public partial class UltraDockManager : UltraComponentControlManagerBase, IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, IPersistComponentSettings
	{
		#region IsHandleRecreationNeeded
		private static bool IsHandleRecreationNeeded( Control control )
		{
			// A control without a handle never needs recreating.
			if ( null == control || !control.IsHandleCreated )
				return false;

			if ( control is TextBox || control is TrackBar || control is MonthCalendar || control is System.Windows.Forms.ListView
				|| control is RichTextBox || control is DateTimePicker || control is StatusBar
				|| Infragistics.Win.IGControls.ContextMenuManager.IsWindowsFormsToolBar( control ) || control is TreeView )
				return true;

			return false;
		}
		#endregion //IsHandleRecreationNeeded

		#region ForceRecreateHandle
		private static bool ForceRecreateHandle( Control control )
		{
			// Dummy up a permission for calling the control's RecreateHandle method
			System.Security.Permissions.ReflectionPermission refPerm = 
				new System.Security.Permissions.ReflectionPermission(System.Security.Permissions.ReflectionPermissionFlag.MemberAccess);
			try
			{
				if (Utilities.CanAssert)
					refPerm.Assert();

				// Create the binding flags for the method we need to invoke
				BindingFlags bindingFlags =
					BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod;

				// Invoke the control's RecreateHandle method
				control.GetType().InvokeMember("RecreateHandle", bindingFlags, null, control, null);

				// If we get to here, we succeeded
				return true;
			}
			catch (System.Security.SecurityException)
			{
				return false; // No permission to do it. So we didnt accomplish anything
			}
			catch (MissingMethodException)
			{
				// Shouldn't have any exceptions here, but fault-tolerance is a good thing
				return false;
			}
		}
		#endregion //ForceRecreateHandle

		#region ContainsActiveControl
		private bool ContainsActiveControl( Control control, ContainerControl container )
		{
			if ( null == control || null == container )
				return false;

			Control containerActiveControl = container.ActiveControl;
			// True when the active control is this control or one of its descendants. Otherwise
			// the search goes down into a nested container's own active control.
			if ( control == containerActiveControl || control.Contains( containerActiveControl ) )
				return true;

			if ( containerActiveControl is ContainerControl )
				return ContainsActiveControl( control, containerActiveControl as ContainerControl );

			return false;
		}

		// Overload of ContainsActiveControl that accepts control as an argument and figures out
		// the container.
		//
		private static bool ContainsActiveControl( Control control )
		{
			IContainerControl activeContainer = Utilities.GetContainerControl( control );
			if ( null == activeContainer )
				return false;

			Control containerActiveControl = activeContainer.ActiveControl;

			// Walks up from the active control, so this is true when the control is the active
			// control or one of its ancestors.
			while ( null != containerActiveControl )
			{
				if ( containerActiveControl == control )
					return true;

				containerActiveControl = Utilities.GetParent( containerActiveControl );
			}

			return false;
		}
		#endregion // ContainsActiveControl

		#region ResetTreeToolTips
		internal void ResetTreeToolTips(System.Windows.Forms.Control control)
		{
			if(!control.IsHandleCreated)
				return;

			// Recursion stops at a TreeView, so its children are not visited. A control with no
			// handle is skipped along with all its children.
			if(control is System.Windows.Forms.TreeView)
				NativeWindowMethods.ResetTreeTooltips( control as TreeView );
			else
			{
				foreach(Control child in control.Controls)
					ResetTreeToolTips(child);
			}
		}
		#endregion //ResetTreeToolTips

		#region IsOnActiveForm
		private bool IsOnActiveForm(System.Windows.Forms.Control control)
		{
			// Get access to the UIPermissions so we can obtain window handles
			//
			try
			{
				System.Security.Permissions.UIPermission allWinPerm = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
				if ( Infragistics.Win.Utilities.CanAssert )
					allWinPerm.Assert();

				Form form = Form.ActiveForm;
			
				// A null active form matches nothing, so the walk reaches the top and returns
				// false.
				while( control != null )
				{
					if( form == control )
						return true;

					control = control.Parent;
				}

				return false;
			}
				//Just return false if there is a problem
			catch(SecurityException){ }
			{
				// not on the active form
				return false;
			}
		}
		#endregion //IsOnActiveForm

		internal string GetAutoHideControlName()
		{
			string hostName = HostControl.Name;
			// Example: a host named "Form1" gives "_Form1AutoHideControl".
			return string.Format("_{0}AutoHideControl", hostName);
		}
		
		#region CreateAutoHideControl
		private void CreateAutoHideControl()
		{
			if (autoHideControl != null && !autoHideControl.IsDisposed)
				return;

			string name = GetAutoHideControlName();
			autoHideControl = CreateControl(typeof(AutoHideControl), name) as AutoHideControl;
			
			// CreateControl can yield null. A new control is then built with the same name.
			if (autoHideControl == null)
			{
				autoHideControl = new AutoHideControl();
				autoHideControl.Name = name;
			}
			autoHideControl.Owner = this;

			autoHideControl.AllowDrop = this.AllowDrop;

			ReparentControl(autoHideControl, HostControl);
		}
		#endregion //CreateAutoHideControl

		#region CreateManagedControls
		/// <summary>
		/// Create controls if they havent been created yet.
		/// </summary>
		private void CreateManagedControls()
		{
			// The four sides are created together, and only when no unpinned tab areas exist yet.
			if (!HasUnpinnedTabAreas)
			{
				CreateUnpinnedTabArea(DockedSide.Left);
				CreateUnpinnedTabArea(DockedSide.Right);
				CreateUnpinnedTabArea(DockedSide.Top);
				CreateUnpinnedTabArea(DockedSide.Bottom);
			}

			CreateAutoHideControl();
		}
		#endregion //CreateManagedControls

		#region CreateDockingArea
		private WindowDockingArea CreateDockingArea(bool inherited, bool alwaysCreateNew)
		{
			WindowDockingArea dockingArea = null;
			if (!alwaysCreateNew && UnusedWindowDockingAreas.Count > 0)
			{
				dockingArea = GetControl(UnusedWindowDockingAreas, inherited) as WindowDockingArea;

				// GetControl has already removed this entry from the unused list. A null, disposed
				// or disposing result falls through to a brand-new area via the recursive call.
				if (dockingArea == null || dockingArea.IsDisposed || dockingArea.Disposing)
					return CreateDockingArea(inherited, true);
			}
			else
			{
				// Use the design host if we are loading from design host.
				//
				IDesignerHost host = this.DesignerHost;
				if (host != null)
					dockingArea = host.CreateComponent(typeof(WindowDockingArea)) as WindowDockingArea;	
				else
					dockingArea = new WindowDockingArea();
			}

			InitializeContextMenu(dockingArea);

			// AllowDrop
			if (CanSetAllowDrop)
				InitializeAllowDrop(dockingArea, AllowDrop);

			// Set the font of this new WindowDockingArea to the font of the host control
			// so that it will be applied to all the TabControls
			if (hostControl != null)
				dockingArea.Font = hostControl.Font;

			WindowDockingAreas.Add(dockingArea);
			dockingArea.Owner = this;
			return dockingArea;
		}
		#endregion // CreateDockingArea

		#region CreateUnmanagedFloatingWindowContainer
		/// <summary>
		/// Creates an unmanaged floating window container. Kept separate so we
		/// only assert for unmanaged code when creating these forms.
		/// </summary>
		private FloatingWindowContainer CreateUnmanagedFloatingWindowContainer()
		{
			return new FloatingWindowContainerEx();
		}
		#endregion //CreateUnmanagedFloatingWindowContainer
		
		#region CreateFloatingWindow
		private FloatingWindowContainer CreateFloatingWindow()
		{
			FloatingWindowContainer floatingWindow = null;
			if (UnusedFloatingWindows.Count > 0)
			{
				// Reuses the last unused window, so RemoveAt shifts no other entries.
				int index = UnusedFloatingWindows.Count - 1;
				floatingWindow = UnusedFloatingWindows[index] as FloatingWindowContainer;
				UnusedFloatingWindows.RemoveAt(index);
			}
			else
			{
				SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				try
				{
					if (Utilities.CanAssert)
						sp.Assert();

					floatingWindow = CreateUnmanagedFloatingWindowContainer();
				}
				catch
				{
					// Revert the assert and fall back to a managed floating window if
					// safe top level windows are allowed.
					//
					System.Security.CodeAccessPermission.RevertAssert( );

					UIPermission uiPerm = new UIPermission( UIPermissionWindow.SafeTopLevelWindows );
					try
					{
						if ( Utilities.CanAssert )
							uiPerm.Assert( );

						// When the assert or the unmanaged container fails, a plain container is
						// made only if this demand passes. Otherwise null is returned, so callers
						// must handle a null window.
						uiPerm.Demand( );
					}
					catch
					{
						// Looks like we do not have access to the needed permissions;
						//
						return null;
					}

					floatingWindow = new FloatingWindowContainer();
				}
			}

			if (CanSetAllowDrop)
				InitializeAllowDrop((Control)floatingWindow, AllowDrop);

			FloatingWindows.Add(floatingWindow);
			return floatingWindow;
		}
		#endregion //CreateFloatingWindow

		#region CreateDockableWindow

		/// <summary>
		/// Creates a dockable window.
		/// </summary>
		/// <param name="inherited">if true and running at design-time,
		/// then a inherited dockable window is created, otherwise it 
		/// is a new non-inherited dockable window.
		/// </param>
		/// <param name="alwaysCreateNew">true if we should always create a
		/// new dockable windiw, false otherwise.</param>
		/// <returns>A DockableWindow.</returns>
		private DockableWindow CreateDockableWindow(bool inherited, bool alwaysCreateNew)
		{
			DockableWindow dockableWindow = null;
			if (!alwaysCreateNew && UnusedDockableWindows.Count > 0)
			{
				dockableWindow = GetControl(UnusedDockableWindows, inherited) as DockableWindow;

				if (dockableWindow == null || dockableWindow.IsDisposed || dockableWindow.Disposing)
					return CreateDockableWindow(inherited, true);
			}
			else
			{
				// Use the design host if we are loading from design host.
				//
				IDesignerHost host = this.DesignerHost;
				if (host != null)
					dockableWindow = host.CreateComponent(typeof(DockableWindow)) as DockableWindow;	
				else
					dockableWindow = new DockableWindow();
			}

			InitializeContextMenu(dockableWindow);

			// AllowDrop
			if (CanSetAllowDrop)
				InitializeAllowDrop(dockableWindow, AllowDrop);

			DockableWindows.Add(dockableWindow);
			dockableWindow.Owner = this;

			// At run time the window shares the host's BindingContext, so bound controls inside it
			// use the same context as the host. This is skipped in design mode.
			if (hostControl != null && !IsDesignMode)
				dockableWindow.BindingContext = this.hostControl.BindingContext;

			return dockableWindow;
		}
		#endregion // CreateDockableWindow

		#region CreatePaneContainer
		/// <summary>
		/// Create the managed window container for the pane
		/// </summary>
		private void CreatePaneContainer(DockableControlPane pane, WindowDockingArea dockingArea)
		{
			DockableWindow paneContainer = GetPaneContainer(pane);
			
			paneContainer.Dock = DockStyle.None;

			// While the manager is hidden, the container stays hidden whatever the pane's own
			// visibility.
			paneContainer.Visible = this.Visible ? pane.IsVisible : false;

			// The order matters: the container goes into the docking area first, then the pane's
			// control goes into the container.
			ReparentControl(pane.Container, dockingArea);
			ReparentControl(pane.Control, pane.Container);
		}
		#endregion //CreatePaneContainer

		#region CreateUnmanagedMdiChildForm
		/// <summary>
		/// Creates an unmanaged MdiChildForm. Kept separate so we
		/// only assert for unmanaged code when creating these forms.
		/// </summary>
		private MdiChildFormBase CreateUnmanagedMdiChildForm( DockableControlPane pane )
		{
			return new MdiChildForm( pane, this );
		}
		#endregion //CreateUnmanagedMdiChildForm

		#region CreateMdiChildForm
		/// <summary>
		/// Creates a managed MdiChildForm.
		/// </summary>
		private MdiChildFormBase CreateMdiChildForm(DockableControlPane pane)
		{
			MdiChildFormBase mdiChildForm = null;

			// Unlike other floating forms, we don't put this one in FloatingWindows collection
			// because it doesn't belong to the UltraDockmanager and will be unmanaged. Just put
			// them in the MdiChildForms collection.
			//
			SecurityPermission unmanagedCodePerm = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
			try
			{
				if( Utilities.CanAssert )
					unmanagedCodePerm.Assert( );

				mdiChildForm = CreateUnmanagedMdiChildForm( pane );
			}
			catch {
				
				// Revert the assert and fall back to a managed mdi child form if
				// safe top level windows are allowed.
				//
				System.Security.CodeAccessPermission.RevertAssert( );

				UIPermission uiPerm = new UIPermission( UIPermissionWindow.SafeTopLevelWindows );
				try
				{
					if ( Utilities.CanAssert )
						uiPerm.Assert();

					uiPerm.Demand();
				}
				catch
				{
					// Looks like we do not have access to the needed permissions;
					//
					return null;
				}

				// Made only after the SafeTopLevelWindows demand succeeds. Otherwise the method
				// returns null and nothing is added to MdiChildForms.
				mdiChildForm = new MdiChildFormBase( pane, this );
			}			

			InitializeContextMenu(mdiChildForm);

			// AllowDrop
			if (CanSetAllowDrop)
				InitializeAllowDrop(mdiChildForm, AllowDrop);

			// MDI child forms are kept here and never in FloatingWindows.
			MdiChildForms.Add(mdiChildForm);

			return mdiChildForm;
		}
		#endregion // CreateMdiChildForm

		#region ManagedControlInitialized
		internal bool IsDisposing { get { return this.isDisposing; } }

		internal override protected void ManagedControlInitialized(Control control)
		{
			if (control == null)
				return;

			if (control is UnpinnedTabArea)
			{
				// An undocked tab area is kept as unused. A docked one takes the slot for its
				// side.
				if (control.Dock == DockStyle.None)
				{
					UnusedUnpinnedTabAreas.Add(control);
				}
				else
				{
					this.SetTabArea((UnpinnedTabArea)control);
				}
			}
			else if (control is WindowDockingArea)
			{
				// Guards against adding the same control twice when initialization runs more than
				// once.
				if (this.WindowDockingAreas.Contains(control) || this.UnusedWindowDockingAreas.Contains(control))
					return;

				this.UnusedWindowDockingAreas.Add(control);
				// Unused docking areas are undocked so they take no space in the host.
				control.Dock = DockStyle.None;

			}
			else if (control is DockableWindow)
			{
				if (this.DockableWindows.Contains(control) || this.UnusedDockableWindows.Contains(control))
					return;
				
				this.UnusedDockableWindows.Add(control);
			}
			else if (control is AutoHideControl)
			{
				this.autoHideControl = (AutoHideControl)control;
			}
		}
		#endregion // ManagedControlInitialized

		#region InitializeControlPanesCollection
		private void InitializeControlPanesCollection()
		{
			FindPaneWithCriteria(ControlPanes, new DoesPaneMeetCriteria(this.DoesControlPaneExist));
		}
		#endregion //InitializeControlPanesCollection

		#region InitializeUnpinnedTabAreas
		private void InitializeUnpinnedTabAreas()
		{
			// Assumes all four slots of tabAreas are filled.
			for (int i = 0; i < 4; i++)
			{
				UnpinnedTabArea tabArea = tabAreas[i];
	
				tabArea.Enabled = Enabled;

				tabArea.Visible = IsUnpinnedTabAreaVisible(tabArea);
			}
		}
		#endregion // InitializeUnpinnedTabAreas

		#region IsUnpinnedTabAreaVisible
		internal bool IsUnpinnedTabAreaVisible(UnpinnedTabArea tabArea)
		{
			if (tabArea == null)
				return false;

			// The checks run in order: an explicit False or a hidden manager always hides. Unless
			// the resolved value is True, the area shows only while it holds tab groups.
			if (ShowUnpinnedTabAreas == DefaultableBoolean.False)
				return false;

			if (!Visible)
				return false;

			if (ShowUnpinnedTabAreasResolved != DefaultableBoolean.True)
				return tabArea.TabGroups.Count > 0;

			return true;
		}
		#endregion //IsUnpinnedTabAreaVisible

		#region GetUnpinnedAreaForPane
		internal UnpinnedTabArea GetUnpinnedAreaForPane(DockableControlPane pane)
		{
			DockAreaPane dockAreaPane = pane.DockAreaPane;

			if (dockAreaPane == null)
				return null;

			// The tab area is matched by comparing its Dock with the pane's docked location. The
			// result is null when the pane has no dock area.
			DockStyle ds = DockAreaPane.DockedLocationToDockStyle( dockAreaPane.DockedLocation );

			foreach (UnpinnedTabArea area in this.UnpinnedTabAreas)
			{
				if (area.Dock == ds)
					return area;
			}

			return null;
		}
		#endregion //GetUnpinnedAreaForPane

		#region ResetUnpinnedTabAreaVisibility
		private void ResetUnpinnedTabAreaVisibility()
		{
			foreach (UnpinnedTabArea tabArea in this.UnpinnedTabAreas)
			{
				if (tabArea != null)
					tabArea.Visible = IsUnpinnedTabAreaVisible(tabArea);
			}
		}
		#endregion //ResetUnpinnedTabAreaVisibility

		#region ResetFloatingWindowVisibility
		private void ResetFloatingWindowVisibility(bool show)
		{
			try
			{
				// Enclose the window update calls between BeginGraphicsCaching and EndGraphicsCaching.
				// This will make the control update all those windows once.
				//
				DrawUtility.BeginGraphicsCaching();

				// Hide the floating windows while the host form is minimized.
				//
				bool hostFormMinimized = false;
				// Floating windows stay hidden while the host form or that form's parent is
				// minimized.
				if ( null != hookedHostControlForm && FormWindowState.Minimized == hookedHostControlForm.WindowState )
					hostFormMinimized = true;
				if ( !hostFormMinimized && null != hookedHostFormParent && FormWindowState.Minimized == hookedHostFormParent.WindowState )
					hostFormMinimized = true;

				foreach (FloatingWindowContainer floatingWindow in this.FloatingWindows)
				{
					if (floatingWindow == null || floatingWindow.IsDisposed || floatingWindow.Disposing)
						continue;

					// A window is hidden when showing is requested but it holds no dock area. It
					// is also hidden when its dock area is not visible. These rules win over every
					// other setting.
					if (( show && null == floatingWindow.DockAreaPane ) 
						|| hostFormMinimized
						|| ( null != floatingWindow.DockAreaPane && !floatingWindow.DockAreaPane.IsVisible ))
					{
						floatingWindow.Visible = false;
					}
					else if (IsDesignMode)
					{
						// In design mode HideFloatingWindowsAtDesignTime can also hide the window.
						floatingWindow.Visible = show 
							&& Visible 
							&& ShowFloatingWindows
							&& !HideFloatingWindowsAtDesignTime;
					}
					else
					{
						floatingWindow.Visible = show
							&& Visible 
							&& ShowFloatingWindows;
					}
				}
			}
			finally
			{
				// Enclose the window update calls between BeginGraphicsCaching and EndGraphicsCaching.
				// This will make the control update all those windows once.
				//
				DrawUtility.EndGraphicsCaching();
			}
		}
		#endregion //ResetFloatingWindowVisibility

		#region ContainingRect
		/// <summary>
		/// Return the rectangle within the host that is not occupied by 
		/// any docking panels.
		/// </summary>
		internal Rectangle ContainingRect(int lowestDockAreaValue)
		{
			Control host = this.HostControl;
			if (host == null)
				return Rectangle.Empty;

			ArrayList topDockingAreas = new ArrayList(6);
			Rectangle displayRect = host.DisplayRectangle;

			foreach (Control control in host.Controls)
			{
				if (!control.Visible)
					continue;

				int priority = DockingAreaManager.GetPriorityLevel(control);

				// Only controls whose priority is at least the threshold are subtracted, so a
				// higher threshold leaves out more of the docked controls.
				if (priority < lowestDockAreaValue)
					continue;

				Rectangle controlBounds = control.Bounds;

				// Top and Left shrink the rectangle and move its origin. Bottom and Right only
				// shrink it. Fill and None take no space. Example: display 0,0,500x400 with a
				// 30-high top bar and a 20-high bottom bar gives 0,30,500x350.
				switch (control.Dock)
				{
					case DockStyle.Top:
						displayRect.Height -= controlBounds.Height;
						displayRect.Y += controlBounds.Height;
						break;
					case DockStyle.Bottom:
						displayRect.Height -= controlBounds.Height;
						break;
					case DockStyle.Left:
						displayRect.Width -= controlBounds.Width;
						displayRect.X += controlBounds.Width;
						break;
					case DockStyle.Right:
						displayRect.Width -= controlBounds.Width;
						break;
				}
			}

			return displayRect;
		}

		#region OuterUnpinnedTabAreaBounds
		internal Rectangle OuterUnpinnedTabAreaBounds
		{
			get 
			{ 
				return this.ContainingRect(300 + 1); 
			}
		}
		#endregion //OuterUnpinnedTabAreaBounds

		#region InnerUnpinnedTabAreaBounds
		/// <summary>
		/// Returns the inner bounds of the UnpinnedTabFlatAreaBounds.
		/// </summary>
		internal Rectangle InnerUnpinnedTabAreaBounds
		{
			get
			{
				return this.ContainingRect(199);
			}
		}
		#endregion //InnerUnpinnedTabAreaBounds

		#region InnerDockAreaBounds
		/// <summary>
		/// Returns the bounds of the client area of the ultra dock manager.
		/// </summary>
		internal Rectangle InnerDockAreaBounds
		{
			get
			{
				// The threshold drops by one for each docking area. With three docking areas it is
				// 97.
				return this.ContainingRect(100 - WindowDockingAreas.Count);
			}
		}
		#endregion //InnerDockAreaBounds

		#region InnerDockedControlsBounds
		/// <summary>
		/// This property returns the rectangle where inner edges of the docked controls docked
		/// in the host control rerside.
		/// </summary>
		internal Rectangle InnerDockedControlsBounds
		{
			get
			{
				if (this.HostControl == null)
					return Rectangle.Empty;

				ContainerControl host = this.HostControl;
				Rectangle displayRectangle = host.DisplayRectangle;
				// -1 marks a side with no visible docked control yet. Such a side falls back to
				// the display rectangle edge below.
				int topDockedMostTop = -1;
				int bottomDockedMostBottom = -1;
				int leftDockedMostLeft = -1;
				int rightDockedMostRight = -1;

				foreach ( Control control in host.Controls )
				{
					if ( !control.Visible )
						continue;

					switch ( control.Dock )
					{
						case DockStyle.Left :
							// Keeps the innermost edge of each side: the largest Right of
							// left-docked controls, the largest Bottom of top-docked ones, the
							// smallest Left of right-docked ones and the smallest Top of
							// bottom-docked ones. Example: left panels ending at 120 and 180 give
							// a left edge of 180.
							if ( -1 == leftDockedMostLeft || control.Right > leftDockedMostLeft )
								leftDockedMostLeft = control.Right;

							break;

						case DockStyle.Top :
							if ( -1 == topDockedMostTop || control.Bottom > topDockedMostTop )
								topDockedMostTop = control.Bottom;

							break;

						case DockStyle.Right :
							if ( -1 == rightDockedMostRight || control.Left < rightDockedMostRight )
								rightDockedMostRight = control.Left;

							break;

						case DockStyle.Bottom :
							if ( -1 == bottomDockedMostBottom || control.Top < bottomDockedMostBottom )
								bottomDockedMostBottom = control.Top;

							break;
					}
				}

				if ( -1 == rightDockedMostRight )
					rightDockedMostRight = displayRectangle.Right;

				if ( -1 == leftDockedMostLeft )
					leftDockedMostLeft = displayRectangle.Left;

				if ( -1 == bottomDockedMostBottom )
					bottomDockedMostBottom = displayRectangle.Bottom;

				if ( -1 == topDockedMostTop )
					topDockedMostTop = displayRectangle.Top;

				Rectangle innerRect = Rectangle.FromLTRB( leftDockedMostLeft, topDockedMostTop, rightDockedMostRight, bottomDockedMostBottom  );

				return innerRect;
			}
		}
		#endregion // InnerDockedControlsBounds

		#endregion //ContainingRect

		#region GetTabArea
		/// <summary>
		/// Gets the unpinned tab area from the specified side.
		/// </summary>
		/// <param name="side">The side of the tab.</param>
		/// <returns>An unpinned tab area.</returns>
		internal UnpinnedTabArea GetTabArea(DockedSide side)
		{
			// Indexes by the numeric value of the side, so the order of DockedSide must match the
			// slot order in tabAreas.
			return tabAreas[(int)side];
		}
		#endregion //GetTabArea

		#region SetTabArea
		/// <summary>
		/// Sets a tab area (for use while initializing only)
		/// </summary>
		private void SetTabArea(UnpinnedTabArea tabArea)
		{
			DockedSide size = DockStyleToDockedSide(tabArea.Dock);
			int index = (int)size;
			tabAreas[index] = tabArea;
		}
		#endregion //SetTabArea

		#region AutoHideControl
		internal AutoHideControl AutoHideControl
		{
			get { return this.autoHideControl; }
		}
		#endregion //AutoHideControl

		#region WindowDockingAreas
		internal ArrayList WindowDockingAreas
		{
			get
			{
				// These collections are created on first use. The capacity given is only a
				// starting size.
				if (this.windowDockingAreas == null)
					this.windowDockingAreas = new ArrayList(4);
				return this.windowDockingAreas;
			}
		}
		#endregion //WindowDockingAreas

		#region DockableWindows
		internal ArrayList DockableWindows
		{
			get
			{
				if (this.dockableWindows == null)
					this.dockableWindows = new ArrayList(5);
				return this.dockableWindows;
			}
		}
		#endregion
		
		#region FloatingWindows
		internal ArrayList FloatingWindows
		{
			get
			{
				if (this.floatingWindows == null)
					this.floatingWindows = new ArrayList(5);
				return this.floatingWindows;
			}
		}
		#endregion

		#region MdiChildForms
		internal ArrayList MdiChildForms
		{
			get
			{
				if (this.mdiChildForms == null)
					this.mdiChildForms = new ArrayList(5);
				return this.mdiChildForms;
			}
		}
		#endregion

		#region UnpinnedTabAreas
		internal UnpinnedTabArea[] UnpinnedTabAreas
		{
			get
			{
				return tabAreas;
			}
		}
		#endregion

		#region UnusedDockableWindows
		internal ArrayList UnusedDockableWindows
		{
			get
			{
				if (this.unusedDockableWindows == null)
					this.unusedDockableWindows = new ArrayList(3);
				return this.unusedDockableWindows;
			}
		}
		#endregion
		
		#region UnusedWindowDockingAreas
		internal ArrayList UnusedWindowDockingAreas
		{
			get
			{
				if (this.unusedWindowDockingAreas == null)
					this.unusedWindowDockingAreas = new ArrayList(3);
				return this.unusedWindowDockingAreas;
			}
		}
		#endregion
		
		#region UnusedFloatingWindows
		internal ArrayList UnusedFloatingWindows
		{
			get
			{
				if (this.unusedFloatingWindows == null)
					this.unusedFloatingWindows = new ArrayList(3);
				return this.unusedFloatingWindows;
			}
		}
		#endregion
		
		#region UnusedUnpinnedTabAreas
		internal ArrayList UnusedUnpinnedTabAreas
		{
			get
			{
				if (this.uninitializedTabAreas == null)
					this.uninitializedTabAreas = new ArrayList(4);
				return this.uninitializedTabAreas;
			}
		}
		#endregion

		#region GetControl
		private Control GetControl(IList list, bool inherited)
		{
			foreach (Control control in list)
			{
				// At run time the first entry is taken. In design mode only an entry whose
				// inherited state equals the argument qualifies, so null can come back even when
				// the list is not empty.
				if (!this.IsDesignMode || IsInheritedDesignComponent(control) == inherited)
				{
					// Returns right after Remove, so the foreach never advances over the list it
					// just changed. A disposed or disposing match is dropped from the list and the
					// search starts again on what remains.
					list.Remove(control);

					if (control.IsDisposed || control.Disposing)
						return GetControl(list, inherited);
					else
						return control;
				}
			}

			return null;
		}
		#endregion // GetControl

		#region GetControlFromName
		internal Control GetControlFromName(string name, bool allowInternal)
		{
			// The first pass skips the insides of nested UserControls. Only if that finds nothing
			// is a full search done, so a match outside a UserControl wins over one inside.
			Control control = FindControlWithName(name, true);

			if (control == null)
				control = FindControlWithName(name, false);

			// With allowInternal false, a match on one of the manager's own containers or tab
			// areas is reported as not found.
			if (allowInternal == false && control != null)
			{
				if (control is WindowDockingArea || 
					control is FloatingWindowContainer || 
					control is AutoHideControl || 
					control is DockableWindow ||
					control is UnpinnedTabArea)
				{
					return null;
				}
			}

			return control;
		}
		#endregion // GetControlFromName

		#region FindControlWithName
		private Control FindControlWithName(string name, bool skipNestedUserControls)
		{
			if (hostControl == null)
				return null;

			// The search order is the host, then the floating windows, then the docking areas,
			// then the auto-hide control. The first match wins.
			Control control = FindControlWithName((Control)hostControl, name, skipNestedUserControls);
			if (control != null)
				return control;

			foreach (FloatingWindowContainer floatingWindow in FloatingWindows)
			{
				control = FindControlWithName((Control)floatingWindow, name, skipNestedUserControls);
				if (control != null)
					return control;
			}

			foreach (WindowDockingArea dockingArea in WindowDockingAreas)
			{
				control = FindControlWithName((Control)dockingArea, name, skipNestedUserControls);
				if (control != null)
					return control;
			}


			return AutoHideControl == null ? null : FindControlWithName((Control)AutoHideControl, name, skipNestedUserControls);
		}

		private Control FindControlWithName(Control control, string name, bool skipNestedUserControls)
		{
			foreach (Control child in control.Controls)
			{
				// Disposed or disposing children are skipped together with their whole subtree.
				if (child != null && !child.Disposing && !child.IsDisposed)
				{
					if (child.Name == name)
						return child;

					// A design-time site name counts as a match as well as the control's Name.
					if (child.Site != null && child.Site.Name == name)
						return child;

					// Skip any nested UserControls. What this means is that there could be some case
					// when FindControlWithName works if we don't skip nested user controls, but with
					// this change FindControlWithName will fail.
					//
					if ( child is UserControl && skipNestedUserControls )
						continue;

					Control found = FindControlWithName(child, name, skipNestedUserControls);

					if (found != null)
						return found;
				}
			}

			return null;
		}
		#endregion // FindControlWithName
		
		#region DockedSideToDockStyle
		internal static DockStyle DockedSideToDockStyle(DockedSide side)
		{
			switch (side)
			{
				case DockedSide.Left:   return DockStyle.Left;
				case DockedSide.Top:    return DockStyle.Top;
				case DockedSide.Bottom: return DockStyle.Bottom;
				case DockedSide.Right:  return DockStyle.Right;
				// A side outside the four edges maps to None.
				default:                return DockStyle.None;
			}
		}
		#endregion // DockedSideToDockStyle

		#region DockStyleToDockedSide
		internal static DockedSide DockStyleToDockedSide(DockStyle dock)
		{
			switch (dock)
			{
				case DockStyle.Top:     return DockedSide.Top;
				case DockStyle.Bottom:  return DockedSide.Bottom;
				case DockStyle.Left:    return DockedSide.Left;
				case DockStyle.Right:   return DockedSide.Right;
				// Any dock style other than the four edges maps to Left.
				default:                return DockedSide.Left;
			}
		}
		#endregion

		#region ResetCursorPosition
		internal static void ResetCursorPosition()
		{
			Utilities.SetCursorPosition(Cursor.Position);
		}
		#endregion //ResetCursorPosition

		#region DesignerActivated
		internal void DesignerActivated()
		{
			ResetFloatingWindowVisibility(true);
		}
		#endregion //DesignerActivated

		#region DesignerDeactivated
		internal void DesignerDeactivated()
		{
			ResetFloatingWindowVisibility(false);
		}
		#endregion //DesignerDeactivated

		#region IsActivePane
		internal bool IsActivePane(DockableControlPane pane)
		{
			bool activationState = VerifyActivePane(pane);

			// A pane that was cached as active but no longer passes verification is cleared here.
			// Because the reference is then null, PaneDeactivate fires only once.
			if (pane == activePane && !activationState)
			{
				// clear the reference
				activePane = null;

				// fire the event
				if (pane != null)
				{
					ControlPaneEventArgs args = new ControlPaneEventArgs(pane);
					this.FireEvent(DockManagerEventIds.PaneDeactivate, args);
				}

				this.InvalidatePaneAndAncestors(pane);
			}

			return activationState;
		}

		private bool VerifyActivePane(DockableControlPane pane)
		{
			// if we are initializing, no pane is considered active
			if (this.IsInitializing)
				return false;

			// if we're dragging, then use the current pane if
			// this is the current pane
			if (this.DragManager.IsDragging || this.DragManager.IsDragPending)
			{
				if (this.DragManager.DragPane == pane)
					return true;

				if (this.DragManager.SourcePane == pane)
					return true;

				if (this.DragManager.PreviousActivePane == pane)
					return true;
			}

			if (this.IsDesignMode)
				return this.ContainsDesignTimeSelectedControl(pane);
			else
			{
				// if we are dragging a group, then force that group to be active
				// so that it completely draws active and the others under appear
				// appropriately inactive - eg. captions shouldnt be active highlighted
				// under a logical group
				if (this.DragManager.DragPane is DockableGroupPane)
					return pane == this.activePane;
				else if (this.DragManager.IsDragging && this.DragManager.DragPane != null)
					return false;

				// A pane without a container or control cannot be active at run time.
				if (pane.Container == null || pane.Control == null)
					return false;

				return this.IsPaneOnActiveWindow(pane);
			}
		}

		private bool ContainsDesignTimeSelectedControl(DockableControlPane pane)
		{
			if (!this.IsDesignMode || pane.Container == null)
				return false;

			ISelectionService selectionService = this.GetService(typeof(ISelectionService)) as ISelectionService;

			if (selectionService == null)
				return false;

			ICollection selectedComponents = selectionService.GetSelectedComponents();
				
			if (selectedComponents == null)
				return false;

			foreach (object o in selectedComponents)
			{
				Control control = o as Control;

				if (control != null)
				{
					// True when any selected control is the pane's container or lies inside it.
					if (pane.Container.Contains(control) || pane.Container == control)
						return true;
				}
			}

			return false;
		}
		#endregion //IsActivePane
			
		#region DesignTimeSelectionChanged
		internal void DesignTimeSelectionChanged()
		{
			// update the active pane
			NotifyPossibleActivePaneChange();
		}
		#endregion //DesignTimeSelectionChanged

		#region InvalidatePaneAndAncestors
		private void InvalidatePaneAndAncestors(DockablePaneBase pane)
		{
			if (pane == null)
				return;

			UIElement paneElement = this.GetPaneUIElement(pane, false);

			if (paneElement != null)
				paneElement.Invalidate();

			DockAreaPane dockAreaPane = pane.DockAreaPane;

			if (dockAreaPane != null && dockAreaPane.Container != null)
			{
				Control parent = Utilities.GetParent(dockAreaPane.Container);

				// A floating container holding the dock area is repainted too.
				if (parent is FloatingWindowContainer)
					parent.Invalidate();

				InvalidateUIElements(dockAreaPane.Container, true, true, true);
			}

			// An unpinned pane also repaints its tab item.
			if (pane.IsUnpinned)
			{
				TabManagerBase tabInfo = GetOwningTabInfo(pane);

				if (tabInfo != null)
					tabInfo.InvalidateTabItem(pane);
			}

			this.InvalidateAutoHideControl(true, false);
		}
		#endregion //InvalidatePaneAndAncestors
	}
	#endregion // UltraDockManager
}
