using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics;

namespace Infragistics.Win.UltraWinDock
{
	public partial class UltraDockManager : 
		UltraComponentControlManagerBase, 
		Shared.IUltraLicensedComponent,
		System.ComponentModel.ISupportInitialize,
		System.Runtime.Serialization.ISerializable,
		System.Runtime.Serialization.IDeserializationCallback,
		IImageListProvider,
		System.Configuration.IPersistComponentSettings
		{
		#region Event Raising
		/// <summary>
		/// Called when the FlyoutPane is no longer visible.
		/// </summary>
		/// <param name="e"><see cref="ControlPaneEventArgs"/> instance containing the event data.</param>
		protected virtual void OnAfterHideFlyout( ControlPaneEventArgs e )
		{
			// A null argument raises ArgumentException rather than ArgumentNullException.
			if( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_50") );

			// The handler is read from the Events list. If nothing is subscribed, the result is
			// null and nothing is raised.
			ControlPaneEventHandler eventDelegate = (ControlPaneEventHandler)this.Events[EventAfterHideFlyout];
			if( eventDelegate != null )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when the navigator item is being initialized.
		/// </summary>
		/// <param name="e"><see cref="InitializeNavigatorItemEventArgs"/> instance containing the event data.</param>
		protected virtual void OnInitializeNavigatorItem( InitializeNavigatorItemEventArgs e )
		{
			if( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_50") );

			InitializeNavigatorItemHandler eventDelegate = (InitializeNavigatorItemHandler)this.Events[EventInitializeNavigatorItem];
			if( eventDelegate != null )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when the values of the navigator item are initialized.
		/// </summary>
		/// <param name="e"><see cref="InitializeNavigatorItemDescriptionEventArgs"/> instance containing the event data.</param>
		protected virtual void OnInitializeNavigatorItemDescription( InitializeNavigatorItemDescriptionEventArgs e )
		{
			if( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_50") );

			InitializeNavigatorItemDescriptionHandler eventDelegate = (InitializeNavigatorItemDescriptionHandler)this.Events[EventInitializeNavigatorItemDescription];
			if( eventDelegate != null )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when before the pane is displayed.
		/// </summary>
		/// <param name="e"><see cref="T: PaneDisplayedEventArgs"/> instance containing the event data.</param>
		protected virtual void OnPaneDisplayed( PaneDisplayedEventArgs e )
		{
			if( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_50") );

			PaneDisplayedEventHandler eventDelegate = (PaneDisplayedEventHandler)this.Events[EventPaneDisplayed];
			if( eventDelegate != null )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when after the pane is hidden.
		/// </summary>
		/// <param name="e"><see cref="T: PaneHiddenEventArgs"/> instance containing the event data.</param>
		protected virtual void OnPaneHidden( PaneHiddenEventArgs e )
		{
			if( e == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V2_Exception_50") );

			PaneHiddenEventHandler eventDelegate = (PaneHiddenEventHandler)this.Events[EventPaneHidden];
			if( eventDelegate != null )
				eventDelegate( this, e );
		}
		#endregion //Event Raising

		#region AboutBox Prop and Serialization Code
		/// <summary>
		/// Returns or sets an object which can be used to display an 'About' box.
		/// </summary>
		[ DesignOnly(true),
		Editor( typeof(Infragistics.Shared.AboutDialogEditor), typeof( System.Drawing.Design.UITypeEditor ) ),   
		MergableProperty(false),
		ParenthesizePropertyName(true),
		Shared.LocalizedCategory("LC_Design"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		EditorBrowsable(EditorBrowsableState.Never)
		,Shared.LocalizedDescription("LD_MenuItemInfo_P_About")]

		public object About
		{
			// The getter always returns null. The editor attribute is what shows the dialog in the
			// designer.
			get{ return null; }
		}
		#endregion //AboutBox Prop and Serialization Code

		#region Infragistics.Shared.IUltraLicensedComponent.License
		// Implemented the License getter so we don't have to worry about
		// checking if we are in design mode or not.
		// 
		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get{ return this.license; }
		}
		#endregion //Infragistics.Shared.IUltraLicensedComponent

		#region IImageListProvider
		ImageList IImageListProvider.ImageList
		{
			get { return this.imageList; }
		}
		#endregion // IImageListProvider
 
		#region IsInitializingCollections

		internal bool IsInitializingCollections
		{
			get { return this.initializingCollections; }
		}

		#endregion IsInitializingCollections

		#region IsInheritedPane
		/// <summary>
		/// Returns false when no id list has been built yet, or when the manager itself is not an
		/// inherited design component.
		/// </summary>
		internal bool IsInheritedPane(DockablePaneBase pane)
		{
			// Return false if no inheritedPane list exists
			//
			if (this.inheritedPaneIds == null)
				return false;

			if (!IsInheritedDesignComponent(this))
				return false;

			// Use the inheriedPane array to determine if the pane
			// has been inherited from a container
			//
			// This list requires a cast to an Object to avoid calling the typed Contains method.
			return this.inheritedPaneIds.Contains((object)pane.InternalIdString);
		}
		#endregion //IsInheritedPane

		#region ISupportInitialize Interface

		void System.ComponentModel.ISupportInitialize.BeginInit()
		{
			// At design time we only need to check if the manager was
			// inherited from a container
			//
			if (this.DesignMode)
			{
				System.ComponentModel.Design.IDesignerHost designer = this.DesignerHost;
				bool isInherited = IsInheritedDesignComponent(this);

				// manyBeginInits is true only when more than two seconds have passed since the
				// previous BeginInit. Repeated calls within that window skip the clearing and
				// reloading below. The timestamp is updated on every call, so a steady series of
				// calls spaced under two seconds apart never clears.
				TimeSpan elapsedSincePrvBeginInit = DateTime.Now - this.timeOfPrevBeginInit;
				this.timeOfPrevBeginInit = DateTime.Now;
				bool manyBeginInits = elapsedSincePrvBeginInit.TotalSeconds > 2;

				// The collections are cleared only while the designer host is loading, before the
				// load adds the inherited items.
				if ( designer != null && designer.Loading && manyBeginInits )
				{
					// We have to clear both these collections here to make sure they are initialized before
					// the inherited components are loaded (which happens after BeginInit is called).
					initializingCollections = true;				
					this.DockAreas.Clear();
					this.ControlPanes.Clear();

					if ( this.tabAreas != null )
						foreach ( UnpinnedTabArea unpinnedTabArea in this.tabAreas )
						{
							if (unpinnedTabArea != null )
								unpinnedTabArea.TabGroups.Clear();
						}

					initializingCollections =false; // Set this to false also in case of inherited

					// Now load the layout and pane collection
					//
					if (isInherited)
					{
						loadingBaseClassSettings = true	;

						try
						{
							// Call this to load the manager's (ourself) settings
							//
							LoadManagerSettings();
						}
						// Added a try..finally so we can clear the flag if something
						// happened while we were trying to load.
						//
						finally
						{
							loadingBaseClassSettings = false	;
						}
					}
				}
				else
					isInherited = false;
			}

			this.initializing = true;
			this.initializingComponent = true;

			this.OnBeginInit();
		}

		private void SaveManagerSettings ()
		{
			// Any earlier snapshot is closed first, so at most one memory stream is ever held in
			// msDockManager.
			DeleteSavedManagerSettings();

			msDockManager = new System.IO.MemoryStream();

			try
			{
				System.Security.Permissions.SecurityPermission secPerm = new System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter );
				if ( Utilities.CanAssert )
					secPerm.Assert(  );

				this.SaveAsBinary( msDockManager );
			}
			catch ( System.Security.SecurityException )
			{
			}
		}


		private void LoadManagerSettings(
			)
		{
			System.IO.MemoryStream msDockManager = this.msDockManager;

			if ( msDockManager == null )
				return;

			// SaveAsBinary leaves the stream positioned at its end, and the same stream can be
			// loaded more than once. It must be rewound before every load.
			msDockManager.Position = 0;
			this.LoadFromBinary( msDockManager );
		}

		private void DeleteSavedManagerSettings()
		{
			if ( this.msDockManager == null )
				return;

			this.msDockManager.Close();
			this.msDockManager = null;
		}

		private void CheckDragDropAllowed()
		{
			// While a previous asynchronous check is still pending, no second one is queued. This
			// keeps the drop check from running more than once per pending request.
			if ( this.checkDragDropInvoke != null && !this.checkDragDropInvoke.IsCompleted )
				return;
			if ( this.HostControl == null )
				return;
			// BeginInvoke needs a window handle. Without one, the check is deferred until the
			// host's HandleCreated event.
			if (  !this.HostControl.IsHandleCreated )
			{
				this.HostControl.HandleCreated += new  System.EventHandler( HostControlHandleCreated );
				return;
			}
			this.checkDragDropInvoke = HostControl.BeginInvoke( new MethodInvoker( CheckDragDropCallBack ) );
		}


		private void HostControlHandleCreated (object sender,  System.EventArgs e)
		{
			Control host = sender as Control;

			// The handler unhooks itself so the deferred check is queued only once. Removing a new
			// delegate works because delegates compare equal by target and method.
			if (host != null)
				host.HandleCreated -= new System.EventHandler(this.HostControlHandleCreated);

			this.checkDragDropInvoke = HostControl.BeginInvoke (new MethodInvoker(CheckDragDropCallBack));
		}

		private void CheckDragDropCallBack()
		{
			// Use the canSetAllowDrop as well. This will be true if the
			// the host control will explicitly support it (e.g. treeview).
			//
			if ( this.DesignMode || this.IsDisposing || !this.AllowDrop || this.CanSetAllowDrop )
			{
				if ( !this.DesignMode && !this.IsDisposing )
					this.InitializeAllowDrop( this.AllowDrop );
			}
			else
			{
				// Explicit behavior provided by derived control
				string caption = Shared.SR.GetString( "AllowDropErrorMessageTitle" );
				string message = Shared.SR.GetString( "AllowDropErrorMessage" );
				Win.UltraMessageBox.UltraMessageBoxManager.Show( HostControl, message, caption,  MessageBoxButtons.OK, MessageBoxIcon.Hand );
			}
		}


		void System.ComponentModel.ISupportInitialize.EndInit()
		{
			if (!this.DesignMode)
			{
				// Now we're going to create the various elements of the tree structure
				// in bulk and want to ignore the invalidation of the managers
				// while we're doing it.
				//
				DrawUtility.BeginGraphicsCaching();
				// The try/finally ensures graphics caching is always ended, even if building the
				// layout throws, so the caching calls stay balanced.
				try
				{
					InitializeComponent();
				}
				finally
				{
					DrawUtility.EndGraphicsCaching();
				}

				try
				{
					// Now this is going to save the layout for the inherited
					// tree in the inheriting container. This way we dont' have
					// to reinitialize anything when teh designer reloads us.
					//
					if (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
						this.SaveManagerSettings();
				}
				catch {}
				this.UpdatePanesCollection();

				// Now that our pane collection is initialized,
				// let's build a list of the inherited panes
				//
				if (this.inheritedPaneIds == null)
					this.inheritedPaneIds = new System.Collections.ArrayList(this.panesCollection.Count);
				else
					this.inheritedPaneIds.Clear();

				foreach (DockablePaneBase pane in this.panesCollection.Values)
					this.inheritedPaneIds.Add(pane.InternalIdString);

				CheckDragDropAllowed();
				// The message filter is registered only when the host is a Form.
				if (this.HostControl is Form)
					this.AddMessageFilter();
			}

			this.OnEndInit();
		}

		#endregion ISupportInitialize Interface

		#region ISerializable Interface

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// Each property is written only when it differs from its default, so a reader must
			// treat a missing key as the default. For example, SplitterBarWidth is stored only
			// when it is not 5, and DragWindowOpacity only when it is not 0.5.
			if (this.ShouldSerializeAppearances())
				Shared.Serialization.Utils.SerializeProperty( 
					info, "Appearances", this.appearances);
				
			if (this.autoHideDelay != AutoHideDelayDefault)
				Shared.Serialization.Utils.SerializeProperty( 
					info, "AutoHideDelay", this.autoHideDelay);
				
			if (this.borderStyleSplitterBars != UIElementBorderStyle.None)
				Shared.Serialization.Utils.SerializeProperty( 
					info, "BorderStyleSplitterBars", this.borderStyleSplitterBars);
				
			if (this.borderStyleUnpinnedTabArea != UIElementBorderStyle.None)
				Shared.Serialization.Utils.SerializeProperty( 
					info, "BorderStyleUnpinnedTabArea", this.borderStyleUnpinnedTabArea);

			if (this.ShouldSerializeControlPanes())
				Shared.Serialization.Utils.SerializeProperty( 
					info, "ControlPanes", this.controlPanes);

			if (this.ShouldSerializeDefaultGroupSettings())
				Shared.Serialization.Utils.SerializeProperty( 
					info, "DefaultGroupSettings", this.defaultGroupSettings);

			if (this.ShouldSerializeDefaultPaneSettings())
				Shared.Serialization.Utils.SerializeProperty( 
					info, "DefaultPaneSettings", this.defaultPaneSettings);
				
			if (this.dragWindowStyle != DragWindowStyle.Default)
				Shared.Serialization.Utils.SerializeProperty( 
					info, "DragWindowStyle", this.dragWindowStyle);
				
			if (this.ShouldSerializeCursor())
				Shared.Serialization.Utils.SerializeProperty( 
					info, "Cursor", this.Cursor);
			
			if (this.ShouldSerializeDockAreas())
				Shared.Serialization.Utils.SerializeProperty( 
					info, "DockAreas", this.dockAreas);

			if (this.ShouldSerializeImageSizeCaption())
				Shared.Serialization.Utils.SerializeProperty( 
					info, "ImageSizeCaption", this.imageSizeCaption);

			if (this.ShouldSerializeImageSizeTab())
				Shared.Serialization.Utils.SerializeProperty( 
					info, "ImageSizeTab", this.imageSizeTab);

			if (this.scaleImages != ScaleImage.OnlyWhenNeeded)
				Shared.Serialization.Utils.SerializeProperty( 
					info, "ScaleImages", this.scaleImages);
			
			if (this.showCloseButton != true)
				Shared.Serialization.Utils.SerializeProperty( 
					info, "ShowCloseButton", this.showCloseButton);
			
			if (this.showFloatingWindows != true)
				Shared.Serialization.Utils.SerializeProperty( 
					info, "ShowFloatingWindows", this.showFloatingWindows);

			if (this.showMaximizeButton != false)
				Shared.Serialization.Utils.SerializeProperty( 
					info, "ShowMaximizeButton", this.showMaximizeButton);

			if (this.showMinimizeButton != false)
				Shared.Serialization.Utils.SerializeProperty( 
					info, "ShowMinimizeButton", this.showMinimizeButton);
			
			if (this.showPinButton != true)
				Shared.Serialization.Utils.SerializeProperty( 
					info, "ShowPinButton", this.showPinButton);
			
			if (this.showToolTips != true)
				Shared.Serialization.Utils.SerializeProperty( 
					info, "ShowToolTips", this.showToolTips);

			if (this.ShouldSerializeSplitterBarAppearance())
				Shared.Serialization.Utils.SerializeProperty( 
					info, "SplitterBarAppearance", this.splitterBarAppearanceHolder);

			if (this.ShouldSerializeUnpinnedTabAreaAppearance())
				Shared.Serialization.Utils.SerializeProperty( 
					info, "UnpinnedTabAreaAppearance", this.unpinnedTabAreaAppearanceHolder);

			if (this.splitterBarWidth != 5)
				Shared.Serialization.Utils.SerializeProperty(
					info, "SplitterBarWidth", this.splitterBarWidth);

			if (this.useDefaultContextMenus != true)
				Shared.Serialization.Utils.SerializeProperty(
					info, "UseDefaultContextMenus", this.useDefaultContextMenus);
		
			if (this.showUnpinnedTabAreas != DefaultableBoolean.Default)
				Shared.Serialization.Utils.SerializeProperty(
					info, "ShowUnpinnedTabAreas", this.showUnpinnedTabAreas);

			if (this.captionButtonStyle != UIElementButtonStyle.Default)
				Shared.Serialization.Utils.SerializeProperty(
					info, "CaptionButtonStyle", this.captionButtonStyle);

			if (this.hotTracking != true)
				Shared.Serialization.Utils.SerializeProperty(
					info, "HotTracking", this.hotTracking);
				
			if (this.dragWindowColor != DragWindowColorDefault)
				Shared.Serialization.Utils.SerializeProperty(
					info, "DragWindowColor", this.dragWindowColor);
				
			if (this.dragWindowOpacity != 0.5)
				Shared.Serialization.Utils.SerializeProperty(
					info, "DragWindowOpacity", this.dragWindowOpacity);

			if (this.captionButtonAlignment != CaptionButtonAlignment.Standard)
				Shared.Serialization.Utils.SerializeProperty(
					info, "CaptionButtonAlignment", this.captionButtonAlignment);

			if (this.showDisabledButtons != true)
				Shared.Serialization.Utils.SerializeProperty(
					info, "ShowDisabledButtons", this.showDisabledButtons);

			if (this.AnimationEnabled != true)
				Shared.Serialization.Utils.SerializeProperty(
					info, "AnimationEnabled", this.animationEnabled);

			if (this.AnimationSpeed != Win.UltraWinDock.AnimationSpeed.StandardSpeed)
				Shared.Serialization.Utils.SerializeProperty(
					info, "AnimationSpeed", this.AnimationSpeed);

			if (this.WindowStyle != UltraWinDock.WindowStyle.Default)
				Shared.Serialization.Utils.SerializeProperty(info, "WindowStyle", (object)this.WindowStyle);

			if (this.CaptionStyle != UltraWinDock.CaptionStyle.Default)
				Shared.Serialization.Utils.SerializeProperty(info, "CaptionStyle", (object)this.CaptionStyle);

			if (this.ShouldSerializeImageTransparentColor())
				Shared.Serialization.Utils.SerializeProperty(info, "ImageTransparentColor", this.ImageTransparentColor);

			// AllowDrop is written only when false, and HideFloatingPanesWhenDeactivated only when
			// true. Their defaults are the opposite values.
			if (!this.AllowDrop)
				Shared.Serialization.Utils.SerializeProperty(info, "AllowDrop", this.AllowDrop);

			if (this.AlphaBlendMode != Win.AlphaBlendMode.Optimized)
				Shared.Serialization.Utils.SerializeProperty(info, "AlphaBlendMode", this.AlphaBlendMode);

			if (this.UseOsThemes != Win.DefaultableBoolean.Default)
				Shared.Serialization.Utils.SerializeProperty(info, "UseOsThemes", this.UseOsThemes);

			if (this.UseFlatMode != Win.DefaultableBoolean.Default)
				Shared.Serialization.Utils.SerializeProperty(info, "UseFlatMode", this.UseFlatMode);

			// CompressUnpinnedTabs is written only when false.
			if ( this.CompressUnpinnedTabs == false )
				Shared.Serialization.Utils.SerializeProperty(info, "CompressUnpinnedTabs", this.CompressUnpinnedTabs);

			if (this.UnpinnedTabStyle != Infragistics.Win.UltraWinTabs.TabStyle.Default)
				Shared.Serialization.Utils.SerializeProperty(info, "UnpinnedTabStyle", this.UnpinnedTabStyle);

			if (this.UnpinnedTabHoverAction != UltraWinDock.UnpinnedTabHoverAction.Default)
				Shared.Serialization.Utils.SerializeProperty(info, "UnpinnedTabHoverAction", this.UnpinnedTabHoverAction);

			if (this.LayoutStyle != LayoutStyleDefault)
				Shared.Serialization.Utils.SerializeProperty(info, "LayoutStyle", this.LayoutStyle);

			foreach (UnpinnedTabArea area in this.tabAreas)
			{
				if (area != null)
				{
					// There is one entry per unpinned tab area, keyed by its docked side, for
					// example "UnpinnedTabInfo" followed by the side name. Null slots in tabAreas
					// are skipped.
					string key = string.Format("UnpinnedTabInfo{0}", DockStyleToDockedSide(area.Dock));
					Shared.Serialization.Utils.SerializeProperty(info, key, new UnpinnedTabAreaInfo(area));
				}
			}

			if (this.ShowMenuButton != DefaultableBoolean.Default)
				Shared.Serialization.Utils.SerializeProperty(info, "ShowMenuButton", this.ShowMenuButton);

			if (this.ShouldSerializeNavigatorSettings())
				Shared.Serialization.Utils.SerializeProperty(info, "NavigatorSettings", this.navigatorSettings);

			if (this.VerticalCaptionGrabHandleHeight != 0)
				Shared.Serialization.Utils.SerializeProperty(info, "VerticalCaptionGrabHandleHeight", this.VerticalCaptionGrabHandleHeight);

			if (this.HorizontalCaptionGrabHandleWidth != 0)
				Shared.Serialization.Utils.SerializeProperty(info, "HorizontalCaptionGrabHandleWidth", this.HorizontalCaptionGrabHandleWidth);

			if (this.DragIndicatorStyle != UltraWinDock.DragIndicatorStyle.Default)
				Shared.Serialization.Utils.SerializeProperty(info, "DragIndicatorStyle", this.DragIndicatorStyle);

			if (this.HideFloatingPanesWhenDeactivated)
				Shared.Serialization.Utils.SerializeProperty(info, "HideFloatingPanesWhenDeactivated", this.HideFloatingPanesWhenDeactivated);

			// The remaining data is written last, after all the keyed properties above.
			this.GetObjectData(info, context);
		}

		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
		{
			Infragistics.Win.UltraWinDock.DockAreaPaneEnumerator dockAreaEnum = this.DockAreas.GetEnumerator();
			try
			{
				while (dockAreaEnum.MoveNext())
				{
					DockAreaPane dockArea = dockAreaEnum.Current;
					dockArea.DeserializationCallback(null);

				}
			}
			finally
			{
				// The enumerator is disposed only if it implements IDisposable. The finally block
				// runs even when a dock area's callback throws.
				System.IDisposable dispose = dockAreaEnum as System.IDisposable;
				if (null != dispose)
					dispose.Dispose();
			}	
			// Initialize here since panecontrols are added to the collection
			// in DockAreaPane.DeserializationCallback, but that is only called
			// on the child being deserialized and the ControlPane is not child
			// of the DockableControlPane. Therefore we need to initialize
			// the collection after all the panes have been created.
			//
			this.InitializeControlPanesCollection();

			#region OnDeserialization
			// The general deserialization handling runs last, once the control panes collection is
			// complete.
			OnDeserialization( sender );
			#endregion OnDeserialization
		}
		#endregion ISerializable Interface

		#region IPersistComponentSettings Members

		/// <summary>
		/// Loads the persisted settings.
		/// </summary>
		public void LoadComponentSettings()
		{
			// Persisted settings are never applied at design time.
			if (this.DesignMode)
				return;

			bool gotSettings = false;
			bool bAlreadyTriedBinary = false;
			bool bAlreadyTriedXml = false;

			// Binary is tried first for any format other than Xml.
			bool fBinary = true;
			Win.SaveSettingsFormat saveFormat = this.saveSettingsFormat;

			switch (saveFormat)
			{
				case Win.SaveSettingsFormat.Binary:
					fBinary = true;
					break;

				case Win.SaveSettingsFormat.Xml:
					fBinary = false;
					break;
			}

			if (fBinary)
			{
				bAlreadyTriedBinary = true;
				gotSettings = this.LoadComponentSettingsFromBinary();

				// If we were unable to load with settings, try to load with Xml anyway,
				// if the first attempt was binary.
				if (gotSettings == false && bAlreadyTriedXml == false)
					this.LoadComponentSettingsFromXml();
			}
			else
			{
				bAlreadyTriedXml = true;
				gotSettings = this.LoadComponentSettingsFromXml();

				// If we were unable to load with settings, try to load with binary anyway,
				// if the first attempt was Xml.
				if (gotSettings == false && bAlreadyTriedBinary == false)
					this.LoadComponentSettingsFromBinary();
			}

		}

		private bool LoadComponentSettingsFromBinary()
		{
			bool gotSettings = false;
			byte[] data = this.Settings.BinaryData;

			// Null or empty settings data counts as no settings and returns false without loading.
			if (data != null && data.Length > 0)
			{
				using (System.IO.MemoryStream m = new System.IO.MemoryStream())
				{
					m.Write(data, 0, data.Length);
					m.Position = 0;

					// just in case -- prevent an exception
					try
					{
						this.LoadFromBinary(m);
						// This is reached only if LoadFromBinary did not throw. Corrupt data
						// results in false instead of an exception.
						gotSettings = true;
					}
					catch
					{
						// Settings were corrupt, so ignore them.
					}
				}
			}

			return gotSettings;
		}

		/// <summary>
		/// Call this method to discard the persisted settings and load the default values.
		/// </summary>
		public void ResetComponentSettings()
		{
			this.Settings.Reset();
		}

		/// <summary>
		/// Writes the layout to the application settings in the <see cref="SaveSettingsFormat"/> and saves them.
		/// </summary>
		public override void SaveComponentSettings()
		{
			if (this.DesignMode)
				return;

			using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
			{
				if (this.saveSettingsFormat == Win.SaveSettingsFormat.Xml)
				{
					this.SaveAsXML(stream);
					this.Settings.XmlData = System.Text.Encoding.UTF8.GetString(stream.ToArray());
					this.Settings.BinaryData = null;
				}
				else
				{
					this.SaveAsBinary(stream);
					this.Settings.BinaryData = stream.ToArray();
					this.Settings.XmlData = null;
				}
			}

			this.Settings.Save();
		}

		/// <summary>
		/// Controls whether the properties of this object are persisted 
		/// to this application's user settings file when Save is called, 
		/// or loaded again to this object when LoadComponentSettings is called.
		/// </summary>
		[DefaultValue(false)]
		[Shared.LocalizedCategory("LC_Serialization")]
		[Shared.LocalizedDescription("LD_UltraDockManager_P_SaveSettings")]
		public bool SaveSettings
		{
			get { return this.saveSettings; }
			set { this.saveSettings = value; }
		}

		/// <summary>
		/// Specifies the name which uniquely identifies the settings of this object in the application settings file.
		/// </summary>
		[Shared.LocalizedCategory("LC_Serialization")]
		[Shared.LocalizedDescription("LD_UltraDockManager_P_SettingsKey")]
		public string SettingsKey
		{
			get { return this.settingsKey; }
			set { this.settingsKey = value; }
		}

		#endregion //IPersistComponentSettings Members

		#region Private Methods

		private void AddMessageFilter()
		{
			if (this.messageFilterActive == true)
				return;

			// If this is designtime, don't bother; we don't even have to mess with this for features
			// to work right, and to do so would break the MDI designer
			if (this.DesignMode || this.IsInitializing)
				return;

			try
			{
				UltraDockManager.MessageFilterManager.AddManager(this);
				
				// The flag is set only after AddManager succeeds. A failure is swallowed and
				// leaves the flag false, so a later call will try again.
				this.messageFilterActive = true;
			}
			catch 
			{
			}
		}

		private bool CanShowNavigator
		{
			get
			{
				Form form = this.hostControl as Form;

				// The navigator is offered only for an MDI container host with the navigator
				// enabled and none already showing. In addition, either the host or the active
				// pane's control must be on the active form.
				if (this.isShowingNavigator == false && form != null &&
					form.IsMdiContainer && this.NavigatorSettings.Enabled)
				{
					if (this.IsOnActiveForm(this.hostControl))
						return true;

					DockableControlPane activePane = this.ActivePane;

					if (activePane != null && this.IsOnActiveForm(activePane.Control))
						return true;
				}

				return false;
			}
		}


		private Image CreateFormIconImage( Form frm )
		{
			if (frm == null || frm.Icon == null || frm.Disposing || frm.IsDisposed)
				return null;

			Image bmp = frm.Icon.ToBitmap();

			// The bitmap is tracked in IconImagesAndStreamsList and disposed by
			// DisposeFormIconImagesAndStreams, so callers must not dispose it themselves.
			this.IconImagesAndStreamsList.Add(bmp);
			return bmp;
		}


		private NavigatorForm CreateNavigatorForm( bool userRequested, bool isShiftKeyDown )
		{
			ArrayList unsupportedImageAppearances = new ArrayList();
			int maxWidth = 0;

			ValueList childPaneList = new ValueList();
			for (int i = 0; i < this.ControlPanes.Count; i++)
			{
				DockableControlPane pane = this.ControlPanes[i];
				if (pane.ShowInNavigator)
				{
					ValueListItem item = childPaneList.ValueListItems.Add(pane, pane.Text);

					item.Tag = new NavigatorItemDescriptionInfo(pane.Text, pane.ToolTipCaption);

					Image img = this.GetTabImageFromPane(pane);

					item.Appearance.Image = img;

					if (img != null)
						maxWidth = Math.Max(img.Width, maxWidth);
					else
						unsupportedImageAppearances.Add(item.Appearance);

					InitializeNavigatorItemEventArgs e = new InitializeNavigatorItemEventArgs(item, false);
					FireEvent(DockManagerEventIds.InitializeNavigatorItem, e);
				}
			}

			// Items without an image get a transparent bitmap that is maxWidth pixels wide and 1
			// pixel high, so their text lines up with items that have an image. For example, with
			// 16-pixel icons, a 16×1 image is used. This happens only when at least one item has
			// an image and at least one lacks one.
			if (0 < maxWidth && unsupportedImageAppearances.Count > 0)
			{
				// The bitmap is tracked for later disposal. The Graphics object is disposed
				// immediately after clearing the bitmap.
				Bitmap transImage = new Bitmap(maxWidth, 1);
				Graphics gtransImage = Graphics.FromImage(transImage);
				gtransImage.Clear(Color.Transparent);
				gtransImage.Dispose();

				this.IconImagesAndStreamsList.Add(transImage);

				for (int i = 0; i < unsupportedImageAppearances.Count; i++)
				{
					Appearance app = unsupportedImageAppearances[i] as Appearance;
					app.Image = transImage;
				}
			}

			ValueList docPaneList = null;

			if (this.HostControl is Form && ((Form)this.HostControl).IsMdiContainer )
			{
				docPaneList = new ValueList();

				MdiClient clientArea = UltraDockManager.GetMdiClient(this.HostControl as Form);

				Win.UltraWinTabs.ITabbedMdiManager tabManager = Win.UltraWinTabs.MdiParentManager.GetTabbedMdiManager(this.HostControl as Form);

				// Let's not bother with the tabbed mdi manager if its disabled.
				if (tabManager != null && tabManager.Enabled == false)
					tabManager = null;

				for ( int i = 0;
					clientArea != null && i < clientArea.Controls.Count;
					i++ )
				{
					Form frm = clientArea.Controls[i] as Form;

					// Hidden or disabled MDI children are not listed.
					if (frm == null || frm.Visible == false || frm.Enabled == false)
						continue;

					string toolTip = null;
					string text = null;

					System.Drawing.Image bmp = null;

					if (tabManager != null)
					{
						text = tabManager.GetFormText(frm);
						toolTip = tabManager.GetFormToolTipText(frm);
						bmp = tabManager.GetFormImage(frm);
					}
					else
					{
						MdiChildFormBase child = frm as MdiChildFormBase;

						if ( child != null && child.Pane != null )
						{
							text = child.Pane.Text;
							toolTip = child.Pane.ToolTipCaption;
							bmp = GetTabImageFromPane(child.Pane);
						}
						else
						{
							text = frm.Text;
							bmp = CreateFormIconImage(frm);
						}
					}

					ValueListItem item = docPaneList.ValueListItems.Add(frm, text);

					item.Tag = new NavigatorItemDescriptionInfo(text, toolTip);

					item.Appearance.Image = bmp;

					InitializeNavigatorItemEventArgs e = new InitializeNavigatorItemEventArgs(item, true);
					FireEvent(DockManagerEventIds.InitializeNavigatorItem, e);
				}
			}

			// show form with these two sets of controls
			if ( childPaneList.ValueListItems.Count == 0 )
			{
				if ( docPaneList == null || docPaneList.ValueListItems.Count == 0 )
					return null;
			}

			NavigatorForm result;

			// Color the header based on the window style.
			//
			UIElementButtonStyle header;
			// The navigator header button style follows the resolved window style. Unlisted styles
			// fall back to Default.
			WindowStyle ws = this.WindowStyleResolved;

			if (ws == WindowStyle.Office2003)
				header = UIElementButtonStyle.Office2003ToolbarButton;
			else if (ws == WindowStyle.VisualStudio2005)
				header = UIElementButtonStyle.Borderless;
			else if (ws == WindowStyle.Office2007)
				header = UIElementButtonStyle.Office2007RibbonButton;
			                
			else if (ws == WindowStyle.VisualStudio2008)
				header = UIElementButtonStyle.Borderless;
			else
				header = UIElementButtonStyle.Default;

			// We need to account for if this DockManager is being used directly on the MDI Parent
			// form
			Form hostForm = this.HostControl as Form;
			Form activeMdiChild = null;
			// The active MDI child is passed only when the host form is an MDI container.
			if (hostForm != null && hostForm.IsMdiContainer)
				activeMdiChild = hostForm.ActiveMdiChild;

			result = new NavigatorForm(
				this, 
				userRequested, 
				childPaneList, 
				docPaneList, 
				this.NavigatorSettings,
				this.ActivePane,
                activeMdiChild,
                header,
                isShiftKeyDown);
		
			// The navigator takes its owner, and with it its RightToLeft setting, from the host
			// form when one is found.
			result.Owner = this.FindHostForm();

			if (result.Owner != null)
				result.RightToLeft = result.Owner.RightToLeft;

			result.Closed += new System.EventHandler(this.OnNavigatorFormClosed);
			result.SelectedIndexChanged += new System.EventHandler(this.OnNavigatorFormSelectedIndexChanged);
			result.SelectedItemActivated += new System.EventHandler(this.OnNavigatorFormSelectedItemActivated);

			// position the window
			if ( this.HostControl != null )
			{
				Rectangle hostScreenRect = new Rectangle(
					this.HostControl.Location, this.HostControl.Size);

				// convert to screen coordinates
				if (this.HostControl is UserControl)
					hostScreenRect = this.HostControl.RectangleToScreen( hostScreenRect );

				Screen firstScreen = Utilities.ScreenFromRectangle( hostScreenRect );
				Rectangle intersectionRect = Rectangle.Intersect( hostScreenRect, firstScreen.WorkingArea );

				// If the host lies entirely outside the working area, the full screen bounds are
				// used instead.
				Rectangle region = intersectionRect.IsEmpty ? 
					firstScreen.Bounds : firstScreen.WorkingArea;

				Rectangle possibleRect = Rectangle.Intersect( hostScreenRect, region );

				// The form is centred on the visible part of the host and then pulled back inside
				// the region. For example, with the region spanning 0 to 1920, the host spanning
				// 100 to 700, and a form width of 400, x = max(0, 100 + 300 − 200) = 200. If the
				// form's right edge would pass 1920, it is shifted left by the overflow.
				int xCoord = Math.Max( region.Left, possibleRect.Left + possibleRect.Width / 2 - result.Width / 2 );
				if ( xCoord + result.Width > region.Right )
					xCoord -= xCoord + result.Width - region.Right;

				int yCoord = Math.Max( region.Top, possibleRect.Top + possibleRect.Height / 2 - result.Height / 2 );
				if ( yCoord + result.Height > region.Bottom )
					yCoord -= yCoord + result.Height - region.Bottom;

				result.Location = new Point( xCoord, yCoord );
			}

			return result;
		}
		
		private void DestroyNavigatorForm()
		{
			if ( this.navigatorForm != null )
			{
				// Handlers are removed before Dispose, and the field is cleared afterwards.
				// Calling this again therefore does nothing.
				this.navigatorForm.Closed -= new System.EventHandler(this.OnNavigatorFormClosed);
				this.navigatorForm.SelectedIndexChanged -= new System.EventHandler(this.OnNavigatorFormSelectedIndexChanged);
				this.navigatorForm.SelectedItemActivated -= new System.EventHandler(this.OnNavigatorFormSelectedItemActivated);
				this.navigatorForm.Dispose();
				this.navigatorForm = null;
			}
		}

		private void DisposeFormIconImagesAndStreams()
		{
			// may have gotten disposed if the manager was disposed while 
			// waiting for the navigator form's Closed event.
			if ( this.iconImagesAndStreamsList != null )
			{
				// The loop runs backwards because each item is removed as it goes. Images are
				// disposed and streams are closed; items of any other type are only removed.
				for ( int i = this.IconImagesAndStreamsList.Count - 1; i >= 0; i-- )
				{
					object disposable = this.IconImagesAndStreamsList[i];

					this.IconImagesAndStreamsList.Remove(disposable);

					if ( disposable is System.Drawing.Image )
					{
						((System.Drawing.Image)disposable).Dispose();
					}
					else if ( disposable is Stream )
						((Stream)disposable).Close();

					disposable = null;
				}
			}
		}
		#endregion Private Methods
	}
}
