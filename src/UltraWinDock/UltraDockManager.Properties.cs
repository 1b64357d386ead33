using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Win;
using System.Configuration;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Represents a manager that allows multiple dockable controls to be docked inside and around a parent form.
	/// </summary>
	public partial class UltraDockManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, IPersistComponentSettings
	{
		#region Private Members

		#region BorderStyleSplitterDefault



		/// <summary>
		/// Picks the splitter border when nothing else decides it, based on the resolved window
		/// style. Any window style not listed falls through. In design mode it then gets a dotted
		/// border, so the splitters can still be seen and grabbed on the design surface. At run
		/// time those styles get no border at all.
		/// </summary>
		private UIElementBorderStyle BorderStyleSplitterDefault
		{
			get
			{
				switch (this.WindowStyleResolved)
				{
					case WindowStyle.VisualStudio2005:
						return UIElementBorderStyle.RaisedSoft;
					case WindowStyle.VisualStudioNet:
						return UIElementBorderStyle.Solid;
					case WindowStyle.VisualStudio2008:
						return UIElementBorderStyle.RaisedSoft;
					case WindowStyle.JBuilder:
						return UIElementBorderStyle.Solid;
					case WindowStyle.AnyNet:
						return UIElementBorderStyle.RaisedSoft;
				}

				if ( this.IsDesignMode )
					return UIElementBorderStyle.Dotted;

				return UIElementBorderStyle.None;
			}
		}

		#endregion //BorderStyleSplitterDefault


		#region GetBorderStyleSplitterResolved

		/// <summary>
		/// Resolves the border style for one splitter role. Each "Customer" role shares a cached
		/// property with its plain counterpart, so the two always resolve to the same border. Any
		/// role not listed skips the cache and uses BorderStyleSplitterBarsResolved directly.
		/// </summary>
		internal UIElementBorderStyle GetBorderStyleSplitterResolved( StyleUtils.SplitterRole roleId )
		{
			StyleUtils.CachedProperty prop;

			switch ( roleId )
			{
				case StyleUtils.SplitterRole.DockArea:
				case StyleUtils.SplitterRole.DockAreaCustomer:
				{
					prop = StyleUtils.CachedProperty.BorderDockAreaSplitter;
					break;
				}

				case StyleUtils.SplitterRole.Flyout:
				case StyleUtils.SplitterRole.FlyoutCustomer:
				{
					prop = StyleUtils.CachedProperty.BorderFlyoutSplitter;
					break;
				}

				case StyleUtils.SplitterRole.Group:
				case StyleUtils.SplitterRole.GroupCustomer:
				{
					prop = StyleUtils.CachedProperty.BorderGroupPaneSplitter;
					break;
				}

				default:
				{
					return this.BorderStyleSplitterBarsResolved;
				}
			}

			// On a cache miss the value is worked out once and stored under prop. Later calls with
			// the same prop read the stored value until that cache is cleared.
			object val;
			if ( !StyleUtils.GetCachedPropertyVal( this, prop, out val ) )
			{
				StyleUtils.Role role;
				UIElementBorderStyle borderStyleDefault;

				// Only dock-area, flyout and group roles can reach this switch, because every
				// other role returned above. So the default branch here stands for the two group
				// roles.
				switch ( roleId )
				{
					case StyleUtils.SplitterRole.DockArea:
					case StyleUtils.SplitterRole.DockAreaCustomer:
					{
						role = StyleUtils.Role.DockAreaSplitter;
						borderStyleDefault = this.BorderStyleSplitterDefault;
						break;
					}

					case StyleUtils.SplitterRole.Flyout:
					case StyleUtils.SplitterRole.FlyoutCustomer:
					{
						role = StyleUtils.Role.FlyoutPaneSplitter;
						// Flyout splitters default to Raised whatever the window style. Dock-area
						// and group splitters follow BorderStyleSplitterDefault instead.
						borderStyleDefault = UIElementBorderStyle.Raised;
						break;
					}

					default:
					{
						role = StyleUtils.Role.GroupPaneSplitter;
						borderStyleDefault = this.BorderStyleSplitterDefault;
						break;
					}
				}

				// The explicit borderStyleSplitterBars setting is passed in with the role default.
				// The stored result is therefore whatever the cache helper decides from both, not
				// the default alone.
				val = StyleUtils.CacheBorderStylePropertyValue(
					this,
					prop,
					role,
					borderStyleSplitterBars,
					borderStyleDefault );
			}

			// For splitters we should always use 3D borders.
			// 
			return DrawUtility.AdjustBorderStyle( (UIElementBorderStyle)val, UseFlatModeResolved );
		}

		#endregion //GetBorderStyleSplitterResolved

		#region Reset Methods

		/// <summary>
		/// Empties the existing collection rather than dropping it. The collection object and its
		/// SubObjectPropChanged subscription stay in place.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetControlPanes()
		{
			if (this.controlPanes != null)
				this.controlPanes.Clear();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDefaultPaneSettings()
		{
			// Checking HasDefaultPaneSettings first avoids going through DefaultPaneSettings,
			// which would create a settings object only to reset it.
			if (!this.HasDefaultPaneSettings)
				return;

			this.defaultPaneSettings.Reset();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDefaultGroupSettings()
		{
			// Same as above: there is nothing to reset if the group settings were never created,
			// and the getter would create them.
			if (!this.HasDefaultGroupSettings)
				return;

			this.defaultGroupSettings.Reset();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSplitterBarAppearance()
		{
			// When no appearance has been set, nothing is reset, invalidated or reported.
			if (this.HasSplitterBarAppearance)
			{
				this.splitterBarAppearanceHolder.Reset();
				this.InvalidateControls();
				this.NotifyPropChange(PropertyIds.SplitterBarAppearance);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUnpinnedTabAreaAppearance()
		{
			// As with the splitter bars, invalidation and notification happen only if an
			// appearance was actually set.
			if (this.HasUnpinnedTabAreaAppearance)
			{
				this.unpinnedTabAreaAppearanceHolder.Reset();
				this.InvalidateUnpinnedTabAreas(true, false);
				this.NotifyPropChange(PropertyIds.UnpinnedTabAreaAppearance);
			}
		}

		#endregion //Reset Methods


		#endregion Private Members

		#region Public Members
		#region ControlPanes

		[LocalizedDescription("LD_UltraDockManager_P_ControlPanes")]
		[LocalizedCategory("LC_Collection")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DockableControlPanesCollection ControlPanes
		{
			get
			{
				// The collection is created on first read. InitControl is called here only when
				// the manager is already initialized. A collection created earlier is not
				// initialized at this point.
				if (this.controlPanes == null)
				{
					this.controlPanes = new DockableControlPanesCollection();

					if (this.IsInitialized)
						this.controlPanes.InitControl(this);

					// The handler is attached once, when the collection is created. Every later
					// read returns the same instance.
					this.controlPanes.SubObjectPropChanged += this.subObjectPropChangeHandler;
				}
				return this.controlPanes;
			}
		}



		/// <summary>
		/// Returns true if ControlPanes property should be serialized.
		/// </summary>
		protected bool ShouldSerializeControlPanes()
		{
			// Reads the field rather than the property, so checking for serialization never
			// creates the collection. A collection that exists but has no serializable panes is
			// not written out.
			return null != this.controlPanes && this.controlPanes.SerializablePaneCount > 0;
		}

		#endregion //ControlPanes

		#region DefaultPaneSettings

		/// <summary>
		/// Returns or sets the default pane settings that are to be used as a template when new panes are created.
		/// </summary>
		/// <remarks>
		/// <p class="body">Upon first retrieval the <see cref="DefaultPaneSettings"/> property will return a non-null instance of a <see cref="PaneSettings"/> class. 
		/// You can use this instance to set default settings to all panes that get automatically created.</p>
		/// <p class="note"><b>Note:</b>In the designer use the <b>DefaultPaneSettings</b> property in the Panes section of the property grid or right-click 
		/// the control and select Default Pane Settings.</p>
		/// <p class="body">After first retrieval of the <see cref="DefaultPaneSettings"/> property it will not return null. To determine whether the the 
		/// property has been initialized while not initializing the property, use the <see cref="HasDefaultPaneSettings"/> property.</p>
		/// </remarks>
		/// <seealso cref="HasDefaultPaneSettings"/>
		/// <seealso cref="PaneSettings"/>
		/// <seealso cref="DockableGroupPane.Settings"/>
		/// <seealso cref="DockableControlPane.Settings"/>
		/// <seealso cref="SplitPane.Settings"/>
		/// <seealso cref="FloatingWindowCaptionArea"/>
		[LocalizedDescription("LD_UltraDockManager_P_DefaultPaneSettings")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaneSettings DefaultPaneSettings
		{
			get
			{
				// Created on first read and always initialized with this manager. After that the
				// property never returns null, which is what HasDefaultPaneSettings reports.
				if (this.defaultPaneSettings == null)
				{
					this.defaultPaneSettings = new PaneSettings();

					this.defaultPaneSettings.InitControl(this);

					defaultPaneSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.defaultPaneSettings;
			}
		}

		/// <summary>
		/// Returns true if defaultPaneSettings object has been created.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasDefaultPaneSettings
		{
			get { return this.defaultPaneSettings != null; }
		}

		/// <summary>
		/// Returns true if defaultPaneSettings has been created and it should be serialized. We need to override this
		/// to implement force serialization.
		/// </summary>
		protected bool ShouldSerializeDefaultPaneSettings()
		{
			// The property is read before the field. That read creates the settings object if it
			// does not yet exist, so the field access after || is never null. Swapping the two
			// operands would give a NullReferenceException whenever the settings were never
			// created.
			return this.DefaultPaneSettings.ShouldSerialize() ||
				this.defaultPaneSettings.ForceSerialization;
		}
		#endregion // DefaultPaneSettings

		#region DefaultGroupSettings

		/// <summary>
		/// Returns or sets the default group settings that are to be used as a template when new DockableGroupPane/FloatingWindows are created.
		/// </summary>
		/// <remarks>
		/// <p class="body">Upon first retrieval the <see cref="DefaultGroupSettings"/> property will return a non-null instance of a <see cref="GroupSettings"/> class. 
		/// You can use its instance to set default settings to all panes that get automatically created.</p>
		/// <p class="note"><b>Note:</b>In the designer use the <b>DefaultGroupSettings</b> property in the Groups section of the property grid or right-click 
		/// the control and select Default Group Settings.</p>
		/// <p class="body">After first retrieval of the <see cref="DefaultGroupSettings"/> property it will not return null. To determine whether the the 
		/// property has been initialized while not initializing the property, use the <see cref="HasDefaultGroupSettings"/> property.</p>
		/// </remarks>
		/// <seealso cref="HasDefaultGroupSettings"/>
		/// <seealso cref="GroupSettings"/>
		/// <seealso cref="DockableGroupPane.Settings"/>
		/// <seealso cref="DockableWindow.Settings"/>
		/// <seealso cref="FloatingWindowCaptionArea"/>
		[LocalizedDescription("LD_UltraDockManager_P_DefaultGroupSettings")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GroupSettings DefaultGroupSettings
		{
			get
			{
				if (this.defaultGroupSettings == null)
				{
					// Unlike the collections, the group settings are always initialized with this
					// manager, whether or not initialization has finished.
					this.defaultGroupSettings = new GroupSettings();
					this.defaultGroupSettings.InitControl(this);
					defaultGroupSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.defaultGroupSettings;
			}
		}

		/// <summary>
		/// Returns true if defaultGroupSettings object has been created.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasDefaultGroupSettings
		{
			get	{ return this.defaultGroupSettings != null; }
		}

		/// <summary>
		/// Returns true if defaultGroupSettings has been created and it should be serialized. We need to override this
		/// to implement force serialization.
		/// </summary>
		protected bool ShouldSerializeDefaultGroupSettings()
		{
			// The order matters here as in ShouldSerializeDefaultPaneSettings. The property read
			// guarantees defaultGroupSettings is set before ForceSerialization is read.
			return this.DefaultGroupSettings.ShouldSerialize() ||
				this.defaultGroupSettings.ForceSerialization;
		}
		#endregion // DefaultGroupSettings

		#region DragWindowStyle

		/// <summary>
		/// Returns or sets the style of the drag window when panes and floating windows are dragged.
		/// </summary>
		/// <value>The value used in DesignMode is 'Outline'.</value>
		/// <remarks><p class="body">The DragWindowStyle property determines what type of visual drag feedback will be provided to the end-user 
		/// when dragging dockable windows. The DragWindowStyle property supports the following settings: </p>
		/// <p class="body">
		/// <ul class="body">
		/// <li><b>None</b> - In this setting, the actual object is dragged. No drag element is associated with 
		/// the drag operation, including the use of indicators when docking controls.</li>
		/// <li><b>Outline</b> - In this setting, a drag window is displayed during drag operations. The drag 
		/// window uses the size of the captured object, but only the borders are visible.</li>
		/// <li><b>LayeredWindow</b> - In this setting, a "layered window" is used to visually represent the 
		/// object being dragged. The layered window may contain a non-rectangular shape and 
		/// has a transparency factor (depending on platform support).</li>
		/// <li><b>LayeredWindowWithIndicators</b> - This setting is similar to that of the LayeredWindow setting, but 
		/// causes indicators to appear that can be used as docking targets. </li>
		/// <li><b>OutlineWithIndicators</b> -  This is similar to the LayeredWindowWithIndicators setting but 
		/// instead of using a layered window the older 'outline' dragging style is used.</li>
		/// </ul>
		/// </p>
		/// The definition of <b>LayeredWindow</b> is dependent upon the target Operating System. On Windows 2000's that 
		/// support layered windows, the drag element is displayed with a slight transparency (as expected). 
		/// On all other platforms, including Windows 2000's that do not support layered windows, the layered 
		/// window is simulated by drawing the image of the item being dragged with a 3D border.
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_DragWindowStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DragWindowStyle.Outline)]
		public DragWindowStyle DragWindowStyle
		{
			get
			{
				return this.dragWindowStyle;
			}	
			set
			{
				// Validation happens only when the value changes, so assigning the current value
				// never throws.
				if (this.dragWindowStyle != value)
				{
					// Validate the value
					//
					
					if (!Enum.IsDefined(typeof(DragWindowStyle), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(DragWindowStyle));

					// The raw value is stored. Whether layered windows are available is applied
					// only in DragWindowStyleResolved, so the setting survives on systems without
					// them.
					this.dragWindowStyle = value;
					
					this.NotifyPropChange(PropertyIds.DragWindowStyle);
				}
			}
		}

		/// <summary>
		/// Returns the resolved value of the DragWindowStyle property.
		/// </summary>
		/// <remarks>
		/// <p class="body">The DragWindowStyleResolved property returns the resolved value of the <see cref="DragWindowStyle"/> property.
		/// Where layered windows are not supported, 'LayeredWindow' resolves to 'Outline' and 
		/// 'LayeredWindowWithIndicators' resolves to 'OutlineWithIndicators'.
		/// </p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DragWindowStyle DragWindowStyleResolved
		{
			get
			{
				// Without layered-window support, each layered style maps to its outline
				// equivalent. For example, LayeredWindowWithIndicators resolves to
				// OutlineWithIndicators. Outline, None and OutlineWithIndicators pass through
				// unchanged.
				if (!UltraDockManager.areLayeredWindowsSupported)
				{
					switch (this.dragWindowStyle)
					{
						case DragWindowStyle.LayeredWindow:
							return DragWindowStyle.Outline;

						case DragWindowStyle.LayeredWindowWithIndicators:
							return DragWindowStyle.OutlineWithIndicators;
					}
				}

				return this.dragWindowStyle;
			}
		}
		#endregion // DragWindowStyle

		#region ImageList

		/// <summary>
		/// Gets/sets the collection of images available to the UltraDockManager. These images are avaliable to all children.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_ImageList")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		public ImageList ImageList
		{
			get
			{
				return this.imageList;
			}
			set
			{
				if (this.imageList != value)
				{
					this.imageList = value;

					// Child elements are always dirtied. The tab managers are only updated outside
					// initialization.
					this.DirtyChildElements();

					if (!this.IsInitializing)
						this.DirtyTabManagers(Utilities.GetTabChangeType(PropertyIds.ImageList));

					this.NotifyPropChange(PropertyIds.ImageList);
				}
			}
		}

		#endregion //ImageList

		#region ImageSizeCaption

		/// <summary>
		/// Specifies the size of images to be resized into for caption area.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <para>Only Size.Empty or a size with positive dimensions is allowed.</para>
		/// </exception>
		[LocalizedDescription("LD_UltraDockManager_P_ImageSizeCaption")]
		[LocalizedCategory("LC_Appearance")]
		public Size ImageSizeCaption
		{
			get { return this.imageSizeCaption; }

			set
			{
				if (this.imageSizeCaption != value)
				{
					// Either dimension below MinimumImageSize throws before any field changes. For
					// example, a width of -1 against a minimum width of 0 is rejected and the old
					// size stays.
					if (value.Width < this.MinimumImageSize.Width ||
						value.Height < this.MinimumImageSize.Height)
						throw new ArgumentOutOfRangeException(string.Format(SR.GetString("LE_V2_Exception_42"), this.MinimumImageSize.ToString()));

					this.imageSizeCaption = value;

					// Unlike ImageSizeTab, this invalidation is not skipped while the manager is
					// initializing.
					this.InvalidateAutoHideControl(true, true);
					this.InvalidatePaneControls(true, false, true);

					this.DirtyChildElements();

					this.NotifyPropChange(PropertyIds.ImageSizeCaption);
				}
			}
		}

		/// <summary>
		/// Returns true if ImageSizeCaption property has changed from its default value.
		/// </summary>
		protected bool ShouldSerializeImageSizeCaption()
		{
			// DefaultImageSize is the stored "not set" value. Only a size that differs from it is
			// serialized, and ResetImageSizeCaption restores it.
			return this.imageSizeCaption != Infragistics.Win.UltraWinDock.UltraDockManager.DefaultImageSize;
		}

		/// <summary>
		/// Resets the ImageSizeCaption
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageSizeCaption()
		{
			this.ImageSizeCaption = UltraDockManager.DefaultImageSize;
		}

		/// <summary>
		/// Specifies the size of images to be resized into in dock containers. Read-only.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Size ImageSizeCaptionResolved
		{
			get
			{
				// The stored default does not mean that size literally. It resolves to
				// DefaultImageSizeCaption, and any explicit size is used as given.
				if (this.imageSizeCaption == UltraDockManager.DefaultImageSize)
					return UltraDockManager.DefaultImageSizeCaption;

				return this.imageSizeCaption;
			}
		}

		#endregion //ImageSizeCaption

		#region ImageSizeTab

		/// <summary>
		/// Specifies the size of images to be resized into for tab area.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <para>Only Size.Empty or a size with positive dimensions is allowed.</para>
		/// </exception>
		[LocalizedDescription("LD_UltraDockManager_P_ImageSizeTab")]
		[LocalizedCategory("LC_Appearance")]
		public Size ImageSizeTab
		{
			get { return this.imageSizeTab; }

			set
			{
				if (this.imageSizeTab != value)
				{
					// The same lower bound as ImageSizeCaption applies. The check runs before the
					// field is changed.
					if (value.Width < this.MinimumImageSize.Width ||
						value.Height < this.MinimumImageSize.Height)
						throw new ArgumentOutOfRangeException(string.Format(SR.GetString("LE_V2_Exception_43"), this.MinimumImageSize.ToString()));

					this.imageSizeTab = value;

					// During initialization only the field, the child elements and the
					// notification are updated. Tab areas, pane controls and tab managers are left
					// alone.
					if (!this.IsInitializing)
					{
						this.InvalidateUnpinnedTabAreas(true, true);
						this.InvalidatePaneControls(true, false, true);
						this.DirtyTabManagers(Utilities.GetTabChangeType(PropertyIds.ImageSizeTab));
					}

					this.DirtyChildElements();

					this.NotifyPropChange(PropertyIds.ImageSizeTab);
				}
			}
		}

		
		/// <summary>
		/// Returns true if ImageSizeTab property has changed from its default value.
		/// </summary>
		protected bool ShouldSerializeImageSizeTab()
		{
			// As with the caption size, only a value that differs from DefaultImageSize is
			// serialized.
			return this.imageSizeTab != Infragistics.Win.UltraWinDock.UltraDockManager.DefaultImageSize;
		}

		/// <summary>
		/// Resets the ImageSizeTab 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageSizeTab()
		{
			this.ImageSizeTab = UltraDockManager.DefaultImageSize;
		}

		/// <summary>
		/// Specifies the size of images to be resized into in unpinned tabs. Read-only.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Size ImageSizeTabResolved
		{
			get
			{
				// The tab default resolves to DefaultResolvedImageSize, not
				// DefaultImageSizeCaption. Captions and tabs can therefore end up with different
				// sizes even when both are left at the default.
				if (this.imageSizeTab == UltraDockManager.DefaultImageSize)
					return UltraDockManager.DefaultResolvedImageSize;

				return this.imageSizeTab;
			}
		}

		#endregion //ImageSizeTab

		#region DockAreas

		/// <summary>
		/// Returns the collection of dockarea panes that represent the docking areas known to the UltraDockManager as 
		/// well as the group panes that have been positioned in the dock areas. This is a read-only property. 
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_DockAreas")]
		[LocalizedCategory("LC_Collection")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DockAreasCollection DockAreas
		{
			get
			{
				if (this.dockAreas == null)
				{
					// The same lazy pattern as ControlPanes: InitControl is called here only when
					// the manager is already initialized.
					this.dockAreas = new DockAreasCollection();
					
					if (this.IsInitialized)
						this.dockAreas.InitControl(this);

					dockAreas.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				return this.dockAreas;
			}
		}

		/// <summary>
		/// Returns true if DockAreas property should be serialised
		/// </summary>
		protected bool ShouldSerializeDockAreas()
		{
			// The field is read so serialization checks never create the collection. An empty
			// collection is not written out.
			return this.dockAreas != null && this.dockAreas.Count > 0;
		}

		#endregion //DockAreas

		#region ScaleImages

		/// <summary> 
		/// Determines whether images should be automatically scaled if not in the specific size. Default is WhenNeeded.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_ScaleImages")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ScaleImage.OnlyWhenNeeded)]
		public ScaleImage ScaleImages
		{
			get
			{
				return this.scaleImages;
			}

			set
			{
				if (this.scaleImages != value)
				{
					// Validated only when the value changes, like the other enum-backed setters.
					if (!Enum.IsDefined(typeof(ScaleImage), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(ScaleImage));

					this.scaleImages = value;


					// Tab areas, pane controls, the auto-hide control and the tab managers are
					// refreshed only outside initialization. Child elements are dirtied either
					// way.
					if (!this.IsInitializing)
					{
						this.InvalidateUnpinnedTabAreas(true, true);
						this.InvalidatePaneControls(true, false, true);
						this.InvalidateAutoHideControl(true, true);
						this.DirtyTabManagers(Utilities.GetTabChangeType(PropertyIds.ScaleImages));
					}

					this.DirtyChildElements();

					this.NotifyPropChange(PropertyIds.ScaleImages);
				}
			}
		}

		#endregion //ScaleImages

		#region ShowPinButton

		/// <summary>
		/// Determines whether a pin button is shown on the pane tabs.
		/// </summary>
		/// <value>The value used in DesignMode is 'false'.</value>
		/// <remarks>
		/// <p class="body">The ShowPinButton property determines whether a pin button is shown on the pane tabs gets shown when the mouse hovers over the 
		/// tabs region of a dockable pane. If false then the pin button will not be shown but auto-hide behavior can be activated by setting the 
		/// Pin property of the UnpinnedTabs of the pane to false.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_ShowPinButton")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool ShowPinButton
		{
			get
			{
				return this.showPinButton;
			}
			set
			{
				if (this.showPinButton != value)
				{
					this.showPinButton = value;
				
					// ShowUnpinnedTabAreasResolved depends on ShowPinButton when
					// ShowUnpinnedTabAreas is Default. The tab area visibility is therefore
					// recomputed whenever this changes.
					this.ResetUnpinnedTabAreaVisibility();

					this.DirtyChildElements();

					this.NotifyPropChange(PropertyIds.ShowPinButton);
				}
			}
		}

		#endregion //ShowPinButton

		#region ShowCloseButton

		/// <summary>
		/// Determines whether a close button is displayed on the pane tabs. 
		/// </summary>
		/// <value>Whether a close button is displayed on the pane tabs. The value used in DesignMode is 'false'.</value>
		/// <remarks><p class="body">The ShowCloseButton property determines whether a close button is displayed on the pane tabs of dockable panes. 
		/// If false then the close button will not be shown and dockable panes will need to be closed programmatically or via a context-menu.</p></remarks>
		[LocalizedDescription("LD_UltraDockManager_P_ShowCloseButton")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool ShowCloseButton
		{
			get
			{
				return this.showCloseButton;
			}
			set
			{
				if (this.showCloseButton != value)
				{
					this.showCloseButton = value;
				
					// This is the only button toggle here that uses the Internal variant with a
					// true argument. The other button properties call DirtyChildElements.
					this.DirtyChildElementsInternal(true);

					this.NotifyPropChange(PropertyIds.ShowCloseButton);
				}
			}
		}
 
		#endregion //ShowCloseButton

		#region ShowMaximizeButton

		/// <summary>
		/// Determines whether a maximize button is displayed on the pane tabs. 
		/// </summary>
		/// <value>Whether a maximize button is displayed on the pane tabs. The value used in DesignMode is 'false'.</value>
		/// <remarks><p class="body">The ShowMaximizeButton property determines whether a maximize button is displayed on the pane tabs of dockable panes. 
		/// If false then the maximize button will not be shown.</p></remarks>
		[LocalizedDescription("LD_UltraDockManager_P_ShowMaximizeButton")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(false)]
		public bool ShowMaximizeButton
		{
			get
			{
				return this.showMaximizeButton;
			}
			set
			{
				if (this.showMaximizeButton != value)
				{
					this.showMaximizeButton = value;
				
					this.DirtyChildElements();

					this.NotifyPropChange(PropertyIds.ShowMaximizeButton);
				}
			}
		}
 
		#endregion //ShowMaximizeButton	

		#region ShowMenuButton

		/// <summary>
		/// Determines whether a menu button is displayed on the pane tabs. 
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_ShowMenuButton")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean ShowMenuButton
		{
			get
			{
				return this.showMenuButton;
			}
			set
			{
				if (this.showMenuButton != value)
				{
					this.showMenuButton = value;
				
					this.DirtyChildElements();

					this.NotifyPropChange(PropertyIds.ShowMenuButton);
				}
			}
		}

		/// <summary>
		/// Resolution of <see cref="ShowMenuButton"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">Resolves the <see cref="ShowMenuButton"/> based on its value and the <see cref="WindowStyleResolved"/> value.</p>
		/// </remarks>
		/// <seealso cref="ShowMenuButton"/>
		/// <seealso cref="WindowStyleResolved"/>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool ShowMenuButtonResolved
		{
			get
			{
				// An explicit True or False always wins. Only Default looks at the window style.
				if (this.ShowMenuButton != DefaultableBoolean.Default)
					return this.ShowMenuButton == DefaultableBoolean.True;

				WindowStyle winStyle = this.WindowStyleResolved;

				// we want to show the menu button by default on the vs2005 & 8 styles
				if (WindowStyle.VisualStudio2005 == winStyle || 
					WindowStyle.VisualStudio2008 == winStyle)
					return true;

				return false;
			}
		}

		#endregion //ShowMenuButton

		#region ShowMinimizeButton

		/// <summary>
		/// Determines whether a minimize button is displayed on the pane tabs. 
		/// </summary>
		/// <value>Whether a minimize button is displayed on the pane tabs. The value used in DesignMode is 'false'.</value>
		/// <remarks>	
		/// <p class="body">The ShowMinimizeButton property determines whether a minimize button is displayed on the pane tabs of dockable panes. 
		/// If false then the minimize button will not be shown.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_ShowMinimizeButton")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(false)]
		public bool ShowMinimizeButton
		{
			get
			{
				return this.showMinimizeButton;
			}
			set
			{
				if (this.showMinimizeButton != value)
				{
					this.showMinimizeButton = value;
				
					this.DirtyChildElements();

					this.NotifyPropChange(PropertyIds.ShowMinimizeButton);
				}
			}
		}
 
		#endregion //ShowMinimizeButton

		#region ShowFloatingWindows

		/// <summary>
		/// Determines whether the windows are shown.
		/// </summary>
		/// <value>The value used in DesignMode is 'true'.</value>
		/// <remarks>
		/// The ShowFloatingWindows property determines whether dockable windows can float (true) or must 
		/// be docked (false).
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_ShowFloatingWindows")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		[Browsable(false)]
		public bool ShowFloatingWindows
		{
			get
			{
				return this.showFloatingWindows;
			}
			set
			{
				if (this.showFloatingWindows != value)
				{
					this.showFloatingWindows = value;

					// Floating windows are shown or hidden right away to match the new value.
					this.ResetFloatingWindowVisibility( value );

					this.NotifyPropChange(PropertyIds.ShowFloatingWindows);
				}
			}
		}

		#endregion //ShowFloatingWindows

		#region ShowToolTips

		/// <summary>
		/// Determines whether to activate tool tips on UI elements.
		/// </summary>
		/// <value>Whether to activate tool tips on UI elements. The value used in DesignMode is 'true'.</value>
		/// <remarks>
		/// <p class="body">Setting ShowToolTips to false will prevent any tool tips from showing.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_ShowToolTips")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool ShowToolTips
		{
			get
			{
				return this.showToolTips;
			}
			set
			{
				if (this.showToolTips != value)
				{
					// Only the flag and the notification change here. Nothing is invalidated.
					this.showToolTips = value;
				
					this.NotifyPropChange(PropertyIds.ShowToolTips);
				}
			}
		}

		#endregion //ShowToolTips

		#region ShowUnpinnedTabAreas

		/// <summary>
		/// Determines whether the unpinned tab areas are displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_ShowUnpinnedTabAreas")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean ShowUnpinnedTabAreas
		{
			get
			{
				return this.showUnpinnedTabAreas;
			}
			set
			{
				if (this.showUnpinnedTabAreas != value)
				{
					// Validate the value
					//
					
					if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));


					this.showUnpinnedTabAreas = value;

					// Visibility is recomputed from the new value through
					// ShowUnpinnedTabAreasResolved.
					this.ResetUnpinnedTabAreaVisibility();

					this.NotifyPropChange(PropertyIds.ShowUnpinnedTabAreas);
				}
			}
		}

		/// <summary>
		/// Resolution of <see cref="ShowUnpinnedTabAreas"/> property.
		/// </summary>
		/// <remarks>
		/// <p class="body">Resolves the <see cref="ShowUnpinnedTabAreas"/> based on its value and the <see cref="ShowPinButton"/> value.</p>
		/// </remarks>
		/// <seealso cref="ShowUnpinnedTabAreas"/>
		/// <seealso cref="ShowPinButton"/>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public DefaultableBoolean ShowUnpinnedTabAreasResolved
		{
			get
			{
				// An explicit setting is returned as is. Default follows ShowPinButton: with the
				// pin button shown, the tab areas resolve to True, otherwise False.
				if (this.ShowUnpinnedTabAreas != DefaultableBoolean.Default)
					return this.ShowUnpinnedTabAreas;

				if (this.ShowPinButton)
					return DefaultableBoolean.True;

				return DefaultableBoolean.False;
			}
		}

		#endregion //ShowUnpinnedTabAreas

		#region SplitterBarAppearance

		/// <summary>
		/// Returns or sets the appearance for the splitter bars.
		/// </summary>
		/// <value>Appearance instance used for customizing appearance of the splitter bars.</value>
		/// <remarks><p class="body">Returns or sets the appearance for the splitter bars, used in dock areas and flyout container.</p>
		/// <p class="body">SplitterBarAppearance property is used for customizing appearance for splitter bars. This is reference to UltraDockManager.Appearances collection.</p></remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraDockManager_P_SplitterBarAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase SplitterBarAppearance
		{
			get
			{
				// The holder is created on first read, so reading this property never returns from
				// a null holder. Any later appearance change reaches SubObjectPropChangeHandler.
				if (this.splitterBarAppearanceHolder == null)
				{
					this.splitterBarAppearanceHolder = new AppearanceHolder();
					this.splitterBarAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// If the appearance holder does not have an 
				// appearance then it will retrieve the users appearance object.
				//
				this.splitterBarAppearanceHolder.Collection = this.Appearances;

				return this.splitterBarAppearanceHolder.Appearance;
			}
			set
			{
				// Test to see if they are different
				//
				if ( this.splitterBarAppearanceHolder == null ||
					!this.splitterBarAppearanceHolder.HasAppearance ||
					value != this.splitterBarAppearanceHolder.Appearance )
				{
					if (this.splitterBarAppearanceHolder == null)
					{
						this.splitterBarAppearanceHolder = new AppearanceHolder();
						this.splitterBarAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}
				
					// The collection is reattached before the appearance is assigned, so the
					// holder can resolve the value against the manager's current Appearances.
					this.splitterBarAppearanceHolder.Collection = this.Appearances;

					// Point the appearance to the new object. This will in turn notify
					// us of a prop change.
					//
					this.splitterBarAppearanceHolder.Appearance = value;

					// Only the controls are invalidated here. Tab managers and child elements are
					// not dirtied for splitter bar appearance changes.
					this.InvalidateControls();
					this.NotifyPropChange( PropertyIds.SplitterBarAppearance );
				}
			}
		}
		

		/// <summary>
		/// Indicates whether any properties on the AppearanceHolder have been set.
		/// </summary>
		/// <remarks><p><seealso cref="SplitterBarAppearance"/></p><p class="note">Indicates whether a call to <see cref="SplitterBarAppearance"/> by another control will return an non-default instance. </p><p class="body">This property is typically used by the control designers to determine whether objects must be serialized. This property is not designed to be referenced in code.</p></remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSplitterBarAppearance
		{

			get
			{
				// This is true only once an appearance has actually been assigned to the holder.
				// Creating the holder by reading the property does not count.
				if (this.splitterBarAppearanceHolder != null)
					return this.splitterBarAppearanceHolder.HasAppearance;

				return false;
			}
		}

		/// <summary>
		/// Returns true if SplitterBarAppearance object has been set and it should be serialised
		/// </summary>
		/// <remarks><p class="body">This property is typically used by code generation and object serialization.</p></remarks>
		protected bool ShouldSerializeSplitterBarAppearance()
		{
			// HasSplitterBarAppearance is checked first, so splitterBarAppearanceHolder is known
			// to be non-null before ShouldSerialize is called on it.
			if (this.HasSplitterBarAppearance)
				return this.splitterBarAppearanceHolder.ShouldSerialize();

			return false;
		}

		#endregion //SplitterBarAppearance

		#region UnpinnedTabAreaAppearance

		/// <summary>
		/// Returns or sets the appearance for unpinned tab area.
		/// </summary>
		/// <value>Appearance instance used for customizing appearance of the unpinned tab areas.</value>
		/// <remarks><p class="body">Returns or sets the appearance for the unpinned tab area.</p>
		/// <p class="body">UnpinnedTabAreaAppearance property is used for customizing appearance for unpinned tab area. This is reference to UltraDockManager.Appearances collection.</p></remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraDockManager_P_UnpinnedTabAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase UnpinnedTabAreaAppearance
		{
			get
			{
				if (this.unpinnedTabAreaAppearanceHolder == null)
				{
					this.unpinnedTabAreaAppearanceHolder = new AppearanceHolder();
					this.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// If the appearance holder does not have an 
				// appearance then it will retrieve the users appearance object.
				//
				this.unpinnedTabAreaAppearanceHolder.Collection = this.Appearances;

				return this.unpinnedTabAreaAppearanceHolder.Appearance;
			}
			set
			{
				// Test to see if they are different
				//
				if (this.unpinnedTabAreaAppearanceHolder == null ||
					!this.unpinnedTabAreaAppearanceHolder.HasAppearance ||
					value != this.unpinnedTabAreaAppearanceHolder.Appearance)
				{
					if (this.unpinnedTabAreaAppearanceHolder == null)
					{
						this.unpinnedTabAreaAppearanceHolder = new AppearanceHolder();
						this.unpinnedTabAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}
				
					this.unpinnedTabAreaAppearanceHolder.Collection = this.Appearances;

					// Point the appearance to the new object. This will in turn notify
					// us of a prop change.
					//
					this.unpinnedTabAreaAppearanceHolder.Appearance = value;

					// Only the unpinned tab areas are repainted, since this appearance applies to
					// them alone.
					this.InvalidateUnpinnedTabAreas( true, false );
					this.NotifyPropChange( PropertyIds.UnpinnedTabAreaAppearance );
				}
			}
		}
		

		/// <summary>
		/// Indicates whether any properties on the AppearanceHolder have been set.
		/// </summary>
		/// <remarks><p><seealso cref="UnpinnedTabAreaAppearance"/></p><p class="note">Indicates whether a call to <see cref="UnpinnedTabAreaAppearance"/> by another control will return an non-default instance. </p><p class="body">This property is typically used by the control designers to determine whether objects must be serialized. This property is not designed to be referenced in code.</p></remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasUnpinnedTabAreaAppearance
		{

			get
			{
				if (this.unpinnedTabAreaAppearanceHolder != null)
					return this.unpinnedTabAreaAppearanceHolder.HasAppearance;

				return false;
			}
		}

		/// <summary>
		/// Returns true if UnpinnedTabAreaAppearance object has been set and it should be serialised
		/// </summary>
		/// <remarks><p class="body">This property is typically used by code generation and object serialization.</p></remarks>
		protected bool ShouldSerializeUnpinnedTabAreaAppearance()
		{
			// HasUnpinnedTabAreaAppearance guards the holder dereference in the same way as the
			// splitter bar check.
			if (this.HasUnpinnedTabAreaAppearance)
				return this.unpinnedTabAreaAppearanceHolder.ShouldSerialize();

			return false;
		}

		#endregion //UnpinnedTabAreaAppearance

		#region SplitterBarWidth

		/// <summary> 
		/// Determines the width in pixels of one splitter bar.
		/// </summary>
		/// <remarks>
		/// <p class="body">A value of 0 can be specified to remove the splitter bar.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_SplitterBarWidth")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(5)]
		public int SplitterBarWidth
		{
			get
			{
				return this.splitterBarWidth;
			}
			set
			{
				if (this.splitterBarWidth != value)
				{
					// Negative widths are clamped, so -3 is stored as 0. Zero is allowed and
					// removes the splitter bar. The change test above compares the unclamped
					// value.
					this.splitterBarWidth = System.Math.Max(0, value);

					this.DirtyChildElements();

					this.NotifyPropChange(PropertyIds.SplitterBarWidth);
				}
			}
		}

		#endregion //SplitterBarWidth

		#region UseDefaultContextMenus

		/// <summary>
		/// Returns or sets a value indicating if the UltraDockManager will display a default context menu
		/// for dockable panes that contain context based actions such as 'Hide Auto-Hide Pane'. 
		/// </summary>
		/// <value>Value indicating whether UltraDockManager should use default context menu in panes. The value used in DesignMode is 'true'.</value>
		/// <remarks>
		/// <p class="body">UseDefaultContextMenus can be set to false, and a non-default context menu can be attached 
		/// to panes through the UltraToolbarsManager that allows other 'local' actions in 
		/// the context menu assigned per-pane.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_UseDefaultContextMenus")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool UseDefaultContextMenus
		{
			get
			{
				return this.useDefaultContextMenus;
			}
			set
			{
				if (this.useDefaultContextMenus != value)
				{
					this.useDefaultContextMenus = value;

					// Context menus are rebuilt only once the manager is initialized. Before that
					// only the flag is stored.
					if (this.IsInitialized)
						this.InitializeContextMenus();

					this.NotifyPropChange(PropertyIds.UseDefaultContextMenus);
				}
			}
		}

		#endregion //UseDefaultContextMenus

		#region EventManager

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public DockEventManager EventManager
		{
			get
			{
				// The event manager is created on first use and kept for the manager's lifetime.
				// This property never returns null.
				if ( null == this.eventManager )
					this.eventManager = new DockEventManager( this );

				return this.eventManager;
			}
		}

		#endregion // EventManager

		#region HostControl

		/// <summary>
		/// Returns or sets the parent container on which the UltraDockManager will manage dockable windows.
		/// </summary>
		/// <value>
		/// The control on which dockable windows are managed. This value cannot be set to null unless 
		/// HostControl was previously set. When setting HostControl to a null value, all floating windows will be closed.
		/// </value>
		/// <remarks>
		/// <p class="body">
		/// Normally HostControl does not have to be explicitly set and is set implicitly. If UltraDockManager 
		/// is added to the designer of a form then the host control is set to the form. If UltraDockManager 
		/// is not added to the designer, then the UltraDockManager should be associated with a host control either 
		/// through the HostControl property or by adding the UltraDockManager to the parent's Controls collection.
		/// </p>
		/// </remarks>
		[Browsable(false)]
		[DefaultValue(null)]
		public ContainerControl HostControl
		{
			get
			{
				return this.hostControl;
			}
			set
			{
				if ( value != this.hostControl )
				{
					// The order here is fixed. The component is torn down and the old host
					// unregistered and unfiltered before the field changes. Then the new host is
					// registered and set up. This way no host is ever left registered while
					// another one is live.
					this.UninitializeComponent( );

					if ( null != this.hostControl )
						DockingAreaManager.UnregisterDockingAreaParent( this.hostControl );

					this.RemoveMessageFilter( );

					this.hostControl = value;
					
					// Setting null stops after the teardown above. The manager is then left
					// without a registered parent or a message filter.
					if ( null != this.hostControl )
					{
						DockingAreaManager.RegisterDockingAreaParent( this.hostControl );

						// Before initialization finishes, the new host is only registered here.
						// Component setup is left for later.
						if ( this.IsInitialized )
							this.InitializeComponent( );

						// If our parent is a form then we must add a messagefilter so we
						// can receive messages.
						//
						if ( this.hostControl is Form )
							this.AddMessageFilter( );
					}
				}
			}
		}

		#endregion //HostControl

		#region CaptionButtonStyle

		/// <summary>
		/// Returns or sets the style drawn on the caption buttons.
		/// </summary>
		/// <value>A value of UIElementButtonStyle that determines the buttons hot, enabled and disabled styles.</value>
		/// <remarks><p class="body">The CaptionButtonStyle property determines the buttons hot, enabled, and disabled styles.</p></remarks>
		[LocalizedDescription("LD_UltraDockManager_P_CaptionButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementButtonStyle.Default)]
		public UIElementButtonStyle CaptionButtonStyle
		{
			get
			{
				return this.captionButtonStyle;
			}
			set
			{
				// Validation happens only on a change, so assigning the current value never
				// throws.
				if (value != this.captionButtonStyle)
				{
					if (!Enum.IsDefined(typeof(UIElementButtonStyle), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(UIElementButtonStyle));


					this.captionButtonStyle = value;

					this.DirtyChildElements();

					this.NotifyPropChange(PropertyIds.CaptionButtonStyle);
				}
			}
		}

		/// <summary>
		/// Determines the button style used when drawing pane caption button elements which has its default value resolved.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the UIElementButtonStyle value of the <see cref="CaptionButtonStyle"/> is 
		/// UIElementButtonStyle.Default, the a default value will be used based on the caption style, the
		/// <see cref="CaptionStyleResolved"/> property value.</p>
		/// </remarks>
		/// <seealso cref="CaptionButtonStyle"/>
		/// <seealso cref="CaptionStyleResolved"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UIElementButtonStyle CaptionButtonStyleResolved
		{
			get
			{
				object val;
				// The mapping below runs only on a cache miss. Its result is combined with the
				// explicit captionButtonStyle by the cache helper and then stored under
				// ButtonStyleCaptionButton.
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ButtonStyleCaptionButton, out val ) )
				{
					// The caption button style is resolved based on the caption style.
					//
					// ----------------------------------------------------------------------------
                    UIElementButtonStyle buttonStyle;
                    // VisualStudio61 and any caption style not listed share the
                    // PopupSoftBorderless default.
                    switch (this.CaptionStyleResolved)
                    {
                        case CaptionStyle.VisualStudio2005:
                        case CaptionStyle.VisualStudio2008:
                            buttonStyle = UIElementButtonStyle.Button3DOldStyle;
                            break;
                        case CaptionStyle.Office2003:
                            buttonStyle = UIElementButtonStyle.Office2003ToolbarButton;
                            break;
                        case CaptionStyle.JBuilder65:
                            buttonStyle = UIElementButtonStyle.PopupBorderless;
                            break;
                        case CaptionStyle.Office2007:
                            buttonStyle = UIElementButtonStyle.Office2007RibbonButton;
                            break;
                        case CaptionStyle.Metro:
                            buttonStyle = UIElementButtonStyle.FlatBorderless;
                            break;
                        case CaptionStyle.VisualStudio61:
                        default:
                            buttonStyle = UIElementButtonStyle.PopupSoftBorderless;
                            break;
                    }
                    // ----------------------------------------------------------------------------

					val = StyleUtils.CacheButtonStylePropertyValue( 
						this, StyleUtils.CachedProperty.ButtonStyleCaptionButton,
						StyleUtils.Role.PaneCaptionButton, 
						this.captionButtonStyle, buttonStyle );
				}
				
				// For caption buttons we ought to use 3D drawing.
				// 
				return DrawUtility.AdjustedButtonStyle( (UIElementButtonStyle)val, this.UseFlatModeResolved );
			}
		}

		#endregion //CaptionButtonStyle

		#region HotTracking

		/// <summary>
		/// Specifies whether the active tab on a hot unpinned tab area will follow the hot tab.
		/// </summary>
		/// <value>Boolean indicating whether to activate hot tab.</value>
		/// <remarks>
		/// <p class="body">When <see cref="HotTracking"/> is <b>false</b> users are required to click an unpinned tab to make it active.
		/// When <see cref="HotTracking"/> is <b>true</b>, users can move the mouse over an unpinned tab to make it active</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_HotTracking")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool HotTracking
		{
			get
			{
				return this.hotTracking;
			}
			set
			{
				if (this.hotTracking != value)
				{
					this.hotTracking = value;

					// Only the pane currently under hot tracking is repainted, because it is the
					// only one whose look depends on this setting right now. If no pane is
					// hot-tracked, only the notification is raised.
					if (null != this.hotTrackingPane)
					{
						UIElement element = this.hotTrackingPane.Element;
						if (null != element)
							element.Invalidate();

					}

					this.NotifyPropChange(PropertyIds.HotTracking);
				}
			}
		}

		#endregion //HotTracking
		#endregion Public Members
	}
}
