namespace Infragistics.Win.UltraWinDock
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Security;
	using System.Security.Permissions;
	using System.Windows.Forms;
	using Infragistics.Shared; 	
	using System.Runtime.InteropServices;
	using System.Reflection;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Soap;
	using System.Text;
	using System.ComponentModel.Design.Serialization;
	using System.ComponentModel.Design;
	using Infragistics.Shared.Serialization;
	using Infragistics.Win.UltraWinTabs;
	using Infragistics.Win.UltraWinDock.Design;
	using Infragistics.Win.UltraWinTabControl;

	/// <summary><b>Visual component used for communicating events and exposing shared properties among UltraDockManager, DockableControlPane, DockableWindow and DockAreaPane</b></summary>
	/// <remarks>
	/// <p class="body">An <b>UltraDockManager</b> provides a unified drag-and-drop interface for arranging the layout of DockableWindow objects.
	/// The <see cref="UltraDockManager"/> exposes functionality and properties allowing the end-user to move application elements around a form, remove elements from the screen (but maintain them in memory), disable the docking
	/// capabilities of objects, etc. The ultradockmanager serves as the main element in the dock package and all a form requires to take advantage of the docking functionality.
	/// </p>
	/// <p class="body">For more information, see the following:
	/// <ul>
	/// <li><see cref="DockableWindow"/></li>
	/// <li><see cref="DockableControlPane"/></li>
	/// </ul>
	/// </p>
	/// </remarks>
	public partial class UltraDockManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, System.Configuration.IPersistComponentSettings
	{
		#region DragWindowColor

		/// <summary>
		/// <p class="body">Get/set the color of the <see cref="DragWindowStyle">Drag Window</see> that is displayed. The actual color drawn in the drag window's translucent appearance depends on the color of the underlying form as well as the <see cref="DragWindowOpacity"/>.  A value of Color.Empty indicates that the backcolor of the hostcontrol should be used.</p>
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_DragWindowColor")]
		[LocalizedCategory("LC_Appearance")]
		public Color DragWindowColor
		{
			get
			{
				return this.dragWindowColor;
			}

			set
			{
				// don't allow change
				if (this.dragWindowColor == value)
					return;

				this.dragWindowColor = value;

				this.NotifyPropChange(PropertyIds.DragWindowColor);
			}
		}
		
		#region ShouldSerializeDragWindowColor

		/// <summary>
		/// Determines whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected bool ShouldSerializeDragWindowColor()
		{
			// Persisted only when different from the default, so an unchanged color is left out of
			// the designer code.
			return this.dragWindowColor != UltraDockManager.DragWindowColorDefault;
		}

		#endregion ShouldSerializeDragWindowColor
    
		#region ResetDragWindowColor

		/// <summary>
		/// Resets the <b>DragWindowColor</b> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDragWindowColor()
		{
			this.DragWindowColor = UltraDockManager.DragWindowColorDefault;
		}
		#endregion ResetDragWindowColor

		#endregion DragWindowColor
    
		#region DragWindowOpacity

		/// <summary>
		/// <p class="body">Gets/sets the opacity/transparency of the coloring in the <see cref="DragWindowStyle">Drag Window</see> that is displayed. An an opacity of zero is completely transparent while <b>1</b> is totally opaque.</p>
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">The value is not within the acceptable range (0.0 - 1.0f).</exception>
		[LocalizedDescription("LD_UltraDockManager_P_DragWindowOpacity")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(.5)]
		public double DragWindowOpacity
		{
			get
			{
				return this.dragWindowOpacity;
			}

			set
			{
				// The equality early-out runs before validation, so setting the current value
				// again never throws.
				if (this.dragWindowOpacity == value)
					return;

				// NaN is tested with IsNaN because it compares unequal to everything, including
				// itself, and fails both range tests. Infinities are already rejected by the
				// range tests.
				if (double.IsNaN(value) ||
					value == double.NegativeInfinity ||
					value == double.PositiveInfinity ||
					value < 0 ||
					value > 1)
				{
					throw new ArgumentOutOfRangeException("value", value, Shared.SR.GetString("LE_V2_Exception_70"));
				}

				this.dragWindowOpacity = value;

				this.NotifyPropChange(PropertyIds.DragWindowOpacity);
			}
		}
		#endregion DragWindowOpacity

		#region LayoutSuspendCount

		/// <summary>
		/// Determines if the layout is currently suspended.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsLayoutSuspended 
		{
			// Suspension nests: the layout stays suspended until every suspend has a matching
			// resume and the count is back to zero.
			get { return this.layoutSuspendCount > 0; }		
		}

		#endregion LayoutSuspendCount
    
		#region CaptionButtonAlignment
		
		/// <summary>
		/// <p class="body">Gets/sets the alignment of <see cref="DockableWindow">DockableWindow(s)'s</see> captions buttons.  These buttons include the 'x' (close) button, the pinned unpinned buttons and the floating button. The possible values are:</p>
		/// <p class="body"><ul>
		/// <li>Near - Buttons are aligned to the left.</li>
		/// <li>Far - Buttons are aligned to the right.(Default)</li>
		/// </ul></p>
		/// </summary>
		/// <exception cref="InvalidEnumArgumentException">The value is not one of the <see cref="CaptionButtonAlignment"/> values.</exception>
		[LocalizedDescription("LD_UltraDockManager_P_CaptionButtonAlignment")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(CaptionButtonAlignment.Far)]
		public CaptionButtonAlignment CaptionButtonAlignment
		{
			get	{ return this.captionButtonAlignment; }
			set 
			{
				if (this.captionButtonAlignment == value)
					return;

				if (!Enum.IsDefined(typeof(CaptionButtonAlignment), value))
					throw new InvalidEnumArgumentException("value", (int) value, typeof(CaptionButtonAlignment));

				this.captionButtonAlignment = value;

				// Caption buttons move, so pane controls must be invalidated before listeners are
				// notified.
				this.InvalidatePaneControls(true, false, true);


				this.NotifyPropChange(PropertyIds.CaptionButtonAlignment);
			}
		}		
		#endregion CaptionButtonAlignment
    
		#region ShowDisabledButtons

		/// <summary>
		/// <p class="body">Get/set if the caption buttons should be shown when they are disabled. When this property is true, disabled caption buttons
		/// will be shown as grayed out. When false, they will not be displayed at all</p>
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_ShowDisabledButtons")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool ShowDisabledButtons
		{
			get
			{
				return this.showDisabledButtons;
			}

			set
			{
				if (this.showDisabledButtons == value)
					return;

				this.showDisabledButtons = value;
				
				this.DirtyChildElements();

				this.NotifyPropChange(PropertyIds.ShowDisabledButtons);
			}
		}
		#endregion ShowDisabledButtons

		#region LastEnteredElement

		/// <summary>
		/// Read-only. Returns the element the mouse was last over.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElement LastEnteredElement
		{ 
			get { return this.lastEnteredElement; }		
		}
		#endregion LastEnteredElement

		#region AnimationSpeed

		/// <summary>
		/// <p class="body">Get/set the speed at which animations happen when the user clicks on the pinned/unpinned button of a DockableWindow.</p>
		/// <p class="body"><ul>
		/// <li>FastSpeed - Animations occur quickly.</li>
		/// <li>StandardSpeed - Animations occur at a normal speed.(Default)</li>
		/// <li>SlowSpeed - Animations occur slowly.</li>
		/// <li>InstantSpeed - Animations do not occur.</li>
		/// </ul></p>
		/// </summary>
		/// <exception cref="InvalidEnumArgumentException">The value is not one of the <see cref="AnimationSpeed"/> values.</exception>
		[LocalizedDescription("LD_UltraDockManager_P_AnimationSpeed")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AnimationSpeed.StandardSpeed)]
		public AnimationSpeed AnimationSpeed
		{
			get {
				return this.animationSpeed;
			}
			set {		
				if (this.animationSpeed == value)
					return;

				if (!Enum.IsDefined(typeof(AnimationSpeed), value))
					throw new InvalidEnumArgumentException("value", (int) value, typeof(AnimationSpeed));

	            this.animationSpeed = value;
                this.NotifyPropChange(PropertyIds.AnimationSpeed);
			}
		}
		#endregion AnimationSpeed	
    
		#region AnimationEnabled

		/// <summary>
		/// <p class="body">Get/set if animations happen when the user clicks on the pinned/unpinned button of a DockableWindow.  When true, <see cref="AnimationSpeed"/> controls the specific speed of the animation.</p>
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_AnimationEnabled")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool AnimationEnabled
		{
			get	{
				return this.animationEnabled;
			}
			set	{
				if (this.animationEnabled == value)
					return;
	
	            this.animationEnabled = value;
                this.NotifyPropChange(PropertyIds.AnimationEnabled);
			}
		}
		#endregion AnimationEnabled
    
		#region WindowStyle
		
		/// <summary>
		/// <p class="body">Get/set the style of the <see cref="DockableWindow">DockableWindow(s)</see>.  Options are as follows:</p>
		/// <p class="body"><ul>
		/// <li>VSNet - VSNet style DockableWindow. (Default)</li>
		/// <li>Windows - Windows style DockableWindow.</li>
		/// <li>Office2000 - Office 2000 style DockableWindow.</li>
		/// <li>VC6 - Visual C++ 6 style DockableWindow.</li>
		/// </ul></p>
		/// </summary>
		/// <exception cref="InvalidEnumArgumentException">The value is not one of the <see cref="WindowStyle"/> values.</exception>
		[LocalizedDescription("LD_UltraDockManager_P_WindowStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(WindowStyle.Default)]
		public WindowStyle WindowStyle
		{
			get {
				return this.windowStyle;
			}

			set {					
				if (this.windowStyle == value)
					return;
	
                this.windowStyle = value;

				// While initializing, only the field and change notification are updated; repaint
				// and tab-manager dirtying are deferred because the panes may not exist yet.
				if (!this.IsInitializing)
				{
					this.InvalidatePaneControls(true, false, true);
					this.DirtyTabManagers(Utilities.GetTabChangeType(PropertyIds.WindowStyle));
				}

                this.NotifyPropChange(PropertyIds.WindowStyle);
			}
		}
		#endregion WindowStyle

		#region WindowStyleResolved

		/// <summary>
		/// <p class="body">Read-only. Return a copy of <see cref="UltraDockManager.WindowStyle"/>, but unable to return the value <b>Default</b>. 
		/// If <b>WindowStyle</b> is <b>Default</b>, then this property will return <b>VSNet</b>.</p>
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WindowStyle WindowStyleResolved
		{
			get 
			{
				object val;

				// Resolved values are cached per property by StyleUtils, so later reads skip the
				// resolution; a host-specific style from GetWindowStyle takes part when it
				// applies.
				if ( !StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.WindowStyle, out val ))
				{
					// Make sure that we use the host specific window style when applicable.
					//
					object resolvedStyle = StyleUtils.GetWindowStyle(this, StyleUtils.CustomProperty.WindowStyle);

					// Default resolves to VSNet when neither the host nor WindowStyle gives an
					// explicit style.
					val = StyleUtils.CachePropertyValue(this, 
						StyleUtils.CustomProperty.WindowStyle, 
						resolvedStyle,
						this.WindowStyle,
						WindowStyle.Default,
						WindowStyle.VSNet);
				}

				return (WindowStyle)val;
			}
		}
		#endregion WindowStyleResolved

        #region CaptionStyle

        /// <summary>
        /// <p class="body">Get/set the style of the <see cref="DockableWindow">DockableWindow</see> captions.  Options are as follows:</p>
        /// <p class="body"><ul>
        /// <li>VSNet - VSNet style caption. (Default)</li>
        /// <li>Windows - Windows style caption.</li>
        /// <li>Office2000 - Office 2000 style caption.</li>
        /// <li>VC6 - Visual C++ 6 style caption.</li>
        /// </ul></p>
        /// </summary>
        /// <exception cref="InvalidEnumArgumentException">The value is not one of the <see cref="CaptionStyle"/> values.</exception>
        [LocalizedDescription("LD_UltraDockManager_P_CaptionStyle")]
        [LocalizedCategory("LC_Appearance")]
		[DefaultValue(CaptionStyle.Default)]
        public CaptionStyle CaptionStyle
        {
            get
            {
                return this.captionStyle;
            }

            set
            {
                if (this.captionStyle == value)
                    return;

                this.captionStyle = value;

				// Same deferral as WindowStyle: no invalidation during initialization.
				if (!this.IsInitializing)
				{
					this.InvalidatePaneControls(true, false, true);
					this.DirtyTabManagers(Utilities.GetTabChangeType(PropertyIds.CaptionStyle));					
				}
				
				this.NotifyPropChange(PropertyIds.CaptionStyle);
            }
        }
        #endregion CaptionStyle

        #region CaptionStyleResolved

        /// <summary>
        /// <p class="body">Read-only. Return a copy of <see cref="UltraDockManager.CaptionStyle"/>, but unable to return the value <b>Default</b>. 
        /// If <b>CaptionStyle</b> is <b>Default</b>, then this property will return <b>VSNet</b>.</p>
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CaptionStyle CaptionStyleResolved
        {
            get
            {
				object val;

                // Default maps from the resolved window style. Office2000 has no window-style
                // counterpart here, so an explicit Office2000 caption style comes only from
                // CaptionStyle itself.
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.CaptionStyle, out val))
                {
                    // Call helper method to resolve to the defination 
                    //
                    WindowStyle windowStyle = this.WindowStyleResolved;

					CaptionStyle csToUse;
					switch ( windowStyle )
					{
						case WindowStyle.VC6:
							csToUse = CaptionStyle.VC6;
							break;
						case WindowStyle.Windows:
							csToUse = CaptionStyle.Windows;
							break;
						case WindowStyle.Office2003:
							csToUse = CaptionStyle.Office2003;
							break;
						case WindowStyle.VisualStudio2005:
							csToUse = CaptionStyle.VisualStudio2005;
							break;
						case WindowStyle.Office2007:
							csToUse = CaptionStyle.Office2007;
							break;
						case WindowStyle.VisualStudio2008:
							csToUse = CaptionStyle.VisualStudio2008;
							break;
						case WindowStyle.VSNet:
						// Any window style not listed, including VSNet and Office2000, gives a
						// VSNet caption.
						default:
							csToUse = CaptionStyle.VSNet;
							break;
					}

					val = StyleUtils.CachePropertyValue(this, 
						StyleUtils.CustomProperty.CaptionStyle, 
						this.captionStyle,
						CaptionStyle.Default,
						csToUse);
                }

				return (CaptionStyle)val;
            }
        }

		internal bool IsVCStyleCaption
		{
			get 
			{
				CaptionStyle captionStyle = this.CaptionStyleResolved;

				return captionStyle == CaptionStyle.VC6;
			}
		}

        #endregion CaptionStyleResolved

		#region ImageTransparentColor

		/// <summary>
		/// <p class="body">Get/set the color in the images that should be made transparent.  Based on the value of <b>ImageTransparentColor</b> the control will make the color completely transparent whenever it appears in the source image.</p>
		/// <p class="body">&nbsp;</p>
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_ImageTransparentColor")]
		[LocalizedCategory("LC_Appearance")]
		public Color ImageTransparentColor
		{
			get
			{
				return this.imageTransparentColor;
			}

			set
			{
				if (this.imageTransparentColor == value)
					return;

				this.imageTransparentColor = value;
				
				this.DirtyChildElements();
				
				this.NotifyPropChange(PropertyIds.ImageTransparentColor);
			}
		}

		#region ShouldSerializeImageTransparentColor

		/// <summary>
		/// Determines whether the property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected bool ShouldSerializeImageTransparentColor()
		{
			// Transparent is the default here, so only a different color is written out.
			return this.ImageTransparentColor != Color.Transparent;
		}

		#endregion ShouldSerializeImageTransparentColor
    
		#region ResetImageTransparentColor

		/// <summary>
		/// Resets the <b>ImageTransparentColor</b> property to its default value.
		/// </summary>
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = Color.Transparent;
		}
		#endregion ResetImageTransparentColor

		#endregion ImageTransparentColor

		#region AllowDrop

		/// <summary>
		/// <p class="body">Get/set if the AllowDrop property of the TabGroupPane and the AutoHideControl is true.  When false, DockableWindows cannot be docked to a DockableWindow with a VSNet style caption or to an AutoHideControl.</p>
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_AllowDrop")]
		[LocalizedCategory("LC_DragDrop")]
		[DefaultValue(true)]
		public bool AllowDrop
		{
			get	{
				return this.allowDrop;
			}
			set	{
				if (this.allowDrop == value)
					return;

				this.allowDrop = value;

				// The flag is pushed to the tab group panes and auto-hide control so a drop is
				// refused there, not just recorded.
				this.InitializeAllowDrop(value);

				this.NotifyPropChange(PropertyIds.AllowDrop);
			}
		}
		#endregion AllowDrop

		#region CanCreateMdiChildForms

		/// <summary>
		/// Returns true if the <see cref="HostControl"/> can have <see cref="DockableWindow"/> can be dropped on it
		/// causing an new MDIChild form being created. 
		/// </summary>
		/// <remarks>
		/// <p class="body">The indicator would appear like a tabbed document and the resultng <see cref="DockableWindow"/>
		/// would be in a <see cref="TabGroupPane"/>.</p>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CanCreateMdiChildForms
		{
			get
			{
				// Only an MDI container form can accept a drop that creates an MDI child; any
				// other host, or a null host, returns false.
				if (this.HostControl is Form)
					return ((Form)this.HostControl).IsMdiContainer;

				return false;
			}
		}
		#endregion CanCreateMdiChildForms
    
		#region CompressUnpinnedTabs

		/// <summary>
		/// <p class="body">Gets/sets whether the unpinned tabs are compressed.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">When this property is True and there are not enough horizontal pixels to display all the unpinned tabs, they shrink to fit the available pixels.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_CompressUnpinnedTabs")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool CompressUnpinnedTabs
		{
			get { return this.compressUnpinnedTabs; }
			set
			{
				if ( this.compressUnpinnedTabs == value )
					return;

				this.compressUnpinnedTabs = value;

				// Unpinned tab managers are only dirtied and repainted after initialization.
				if ( this.IsInitializing == false )
				{
					this.DirtyUnpinnedTabManagers(Utilities.GetTabChangeType(PropertyIds.CompressUnpinnedTabs));
                    this.InvalidateUnpinnedTabAreas(true, true);
				}

				this.NotifyPropChange(PropertyIds.CompressUnpinnedTabs);
			}
		}
		#endregion //CompressUnpinnedTabs

		#region UnpinnedTabStyle

		/// <summary>
		/// <p class="body">Get/set the tab style for the unpinned tabs.</p>
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This property affects unpinned tabs only.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_UnpinnedTabStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TabStyle.Default)]
		public TabStyle UnpinnedTabStyle
		{
			get 
			{
				return this.unpinnedTabStyle; 
			}

			set
			{
				if ( this.unpinnedTabStyle == value )
					return;

				if ( !Enum.IsDefined( typeof(TabStyle), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof(TabStyle) );

				this.unpinnedTabStyle = value;

				if ( this.IsInitializing == false )
				{
					this.DirtyUnpinnedTabManagers(Utilities.GetTabChangeType(PropertyIds.UnpinnedTabStyle));
					this.InvalidateUnpinnedTabAreas(true, true);
				}

				this.NotifyPropChange(PropertyIds.UnpinnedTabStyle);
			}
		}
		#endregion //UnpinnedTabStyle

		#region UnpinnedTabStyleResolved
		/// <summary>
		/// <p class="body">Get the <see cref="UltraDockManager.UnpinnedTabStyle"/> resolved value and ignoring the Default value.</p>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public TabStyle UnpinnedTabStyleResolved
		{
			get
			{
                // Flat is the fallback unless a themed VisualStudio2008 window style applies.
                // These inputs are evaluated on every read, even when a cached value is then
                // returned.
                TabStyle defaultTabStyle = TabStyle.Flat;
                WindowStyle resolvedWindowStyle = this.WindowStyleResolved;

                // When theming is enabled and the WindowStyle is IF approximation of VS2008 then set the default tab style to PropertyPage
                if ( resolvedWindowStyle == WindowStyle.VisualStudio2008 && this.ThemesActive )
                    defaultTabStyle = TabStyle.PropertyPage;
					
				object val;

				// Once the value is cached, later changes to the theme or window style do not
				// affect the result until the cache is cleared elsewhere.
				if ( !StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.UnpinnedTabStyle, out val ))
				{
					val = StyleUtils.CachePropertyValue(this, 
						StyleUtils.CustomProperty.UnpinnedTabStyle, 
						this.unpinnedTabStyle,
						TabStyle.Default,
						defaultTabStyle );
				}

				return (TabStyle)val;
			}
		}
		#endregion //UnpinnedTabStyleResolved

		#region UnpinnedTabHoverAction

		/// <summary>
		/// <p class="body">Get/set what action to take when the mouse hovers over an unpinned dock window.</p>
		/// </summary>
		/// <remarks>
		/// <p class="body">A value of <b>Flyout</b> which is the default behaves like an unpin. A value of <b>Activate</b> causes the dock window to become its normal size.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDockManager_P_UnpinnedTabHoverAction")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(UnpinnedTabHoverAction.Flyout)]
		public UnpinnedTabHoverAction UnpinnedTabHoverAction
		{
			get 
			{ 
				return this.unpinnedTabHoverAction; 
			}

			set 
			{
				if ( this.unpinnedTabHoverAction == value )
					return;

				if ( !Enum.IsDefined( typeof(UnpinnedTabHoverAction), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof(UnpinnedTabHoverAction) );

				this.unpinnedTabHoverAction = value;

				this.NotifyPropChange(PropertyIds.UnpinnedTabHoverAction);
			}
		}
		#endregion //UnpinnedTabHoverAction

		#region LayoutStyle
		
		/// <summary>
		/// <p class="body">Retrieves or sets whether visible panes fill all the available space of the <see cref="DockAreaPane"/>.  The possible options are:</p>
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_LayoutStyle")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(DockAreaLayoutStyle.Standard)]
        public DockAreaLayoutStyle LayoutStyle
        {
			get 
			{
				return this.layoutStyle; 
			}
            set 
			{
				if (this.layoutStyle == value)
					return;

				// Validate new property value.  Should be one of the defined enumerations.
				if (!Enum.IsDefined(typeof(DockAreaLayoutStyle), value))
					throw new InvalidEnumArgumentException("value", (int) value, typeof(DockAreaLayoutStyle));

				this.layoutStyle = value;

               	// A fill pane is re-verified only outside initialization, since a layout change
               	// can invalidate which pane fills the area.
               	if (!this.IsInitializing)
                {
                	// Verify fill panes remains set if layout changes.
                	this.VerifyFillPane(true);
                }

                this.NotifyPropChange(PropertyIds.LayoutStyle);
			}
        }
        #endregion LayoutStyle

        #region SaveSettingsFormat
        /// <summary>
        /// Gets/sets a flag to control the format used when saving layout settings to the
        /// <see cref="SettingsUtilities.XmlSettingsProvider"/>.
        /// </summary>
        [LocalizedDescription("LD_UltraDockManager_P_SaveSettingsFormat")]
        [LocalizedCategory("LC_Serialization")]
        [DefaultValue(SaveSettingsFormat.Binary)]
        public SaveSettingsFormat SaveSettingsFormat
        {
            get { return this.saveSettingsFormat; }
            // No validation or change notification: the format is only read when settings are
            // saved.
            set { this.saveSettingsFormat = value; }
        }
        #endregion // SaveSettingsFormat

		#region VerticalCaptionGrabHandle/Height

		/// <summary>
		/// <p class="body">Gets / sets the height of the grab handle in the xp style caption.</p>
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_VerticalCaptionGrabHandleHeight")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(0)]
		public int VerticalCaptionGrabHandleHeight
		{
			get
			{
				return this.verticalCaptionGrabHandleHeight;
			}

			set
			{
				if (value != this.verticalCaptionGrabHandleHeight)
				{
					// A negative value is rejected. The field starts at 0, and 0 means Default.
					if (value < 0)
						throw new ArgumentOutOfRangeException("value", value, Shared.SR.GetString("InvalidGrabHandleExtent"));

					this.verticalCaptionGrabHandleHeight = value;

					if (!this.IsInitializing)
					{
						this.InvalidateAutoHideControl(true, false);					
                        this.InvalidatePaneControls(true, false, true);
                    }
					
					this.NotifyPropChange(PropertyIds.VerticalCaptionGrabHandleHeight);
				}
			}
		}

		/// <summary>
		/// Returns a copy of the <see cref="UltraDockManager.VerticalCaptionGrabHandleHeight"/> property whose
		/// value cannot be <b>Default</b> but will be <b>3</b> if value is <b>Default</b>.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int VerticalCaptionGrabHandleHeightResolved
		{
			get
			{
				object val;

				if ( !StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.VerticalCaptionGrabHandleHeight, out val ))
				{
					// A stored 0 stands for Default and resolves to 3. For example, 0 gives 3, 5
					// gives 5, and a negative stored value passes through unchanged.
					val = StyleUtils.CachePropertyValue(this, 
						StyleUtils.CustomProperty.VerticalCaptionGrabHandleHeight, 
						this.verticalCaptionGrabHandleHeight,
						0,
						3);
				}

				return (int)val;
			}
		}

		#endregion //VerticalCaptionGrabHandle/Height

		#region HorizontalCaptionGrabHandle/Width

		/// <summary>
		/// <p class="body">Gets / sets the width of the grab handle in the xp style caption.</p>
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_HorizontalCaptionGrabHandleWidth")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(0)]
		public int HorizontalCaptionGrabHandleWidth
		{
			get
			{
				return this.horizontalCaptionGrabHandleWidth;
			}

			set
			{
				if (value != this.horizontalCaptionGrabHandleWidth)
				{
					// Like the height setter, a negative width is rejected.
					if (value < 0)
						throw new ArgumentOutOfRangeException("value", value, Shared.SR.GetString("InvalidGrabHandleExtent"));

					this.horizontalCaptionGrabHandleWidth = value;

					if (!this.IsInitializing)
					{
						this.InvalidateAutoHideControl(true, false);					
                        this.InvalidatePaneControls(true, false, true);
                    }
						
					this.NotifyPropChange(PropertyIds.HorizontalCaptionGrabHandleWidth);
				}
			}
		}

		/// <summary>
		/// Returns a copy of the <see cref="UltraDockManager.HorizontalCaptionGrabHandleWidth"/> property whose
		/// value cannot be <b>Default</b> but will be <b>3</b> if value is <b>Default</b>.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int HorizontalCaptionGrabHandleWidthResolved
		{
			get
			{
				object val;

				if ( !StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.HorizontalCaptionGrabHandleWidth, out val ))
				{
					// Same mapping as the height: 0 resolves to 3, and any other stored value is
					// returned as is.
					val = StyleUtils.CachePropertyValue(this, 
						StyleUtils.CustomProperty.HorizontalCaptionGrabHandleWidth, 
						this.horizontalCaptionGrabHandleWidth,
						0,
						3);
				}

				return (int)val;
			}

		}

		#endregion //HorizontalCaptionGrabHandle/Width

		#region DragIndicatorStyle

		/// <summary>
		/// <p class="body">Get/set the style of the drag indicator displayed when dragging.</p>
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDockManager_P_DragIndicatorStyle")]
		[DefaultValue(DragIndicatorStyle.Default)]
		public DragIndicatorStyle DragIndicatorStyle
		{
			get
			{
				return this.dragIndicatorStyle; 
			}
			set
			{
				if (this.dragIndicatorStyle == value)
					return;

				if (!Enum.IsDefined(typeof(DragIndicatorStyle), value))
					throw new InvalidEnumArgumentException("value", (int) value, typeof(DragIndicatorStyle));

				this.dragIndicatorStyle = value;
				this.NotifyPropChange(PropertyIds.DragIndicatorStyle);
			}
		}

		/// <summary>
		/// Returns the explicit drag indicator style. In other words, if <see cref="DragIndicatorStyle"/>
		/// is <b>Default</b> this property will return an explicit value. If <b>DragIndicatorStyle</b> is 
		/// already an explicit value, this property will return <see cref="DragIndicatorStyle"/>.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DragIndicatorStyle DragIndicatorStyleResolved
		{
			get
			{
				object val;

				if ( !StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.DragIndicatorStyle, out val ))
				{
					DragIndicatorStyle dragIndicatorStyle;

					// Default resolves from the window style. VisualStudio2008 splits on OS major
					// version 6 or later, treated as Vista and up; every other style uses the
					// VisualStudio2005 indicators.
					if ( this.WindowStyleResolved == WindowStyle.VisualStudio2008 )
					{
						if ( IsVistaOS )
							dragIndicatorStyle = Infragistics.Win.UltraWinDock.DragIndicatorStyle.VisualStudio2008Vista;
						else
							dragIndicatorStyle = Infragistics.Win.UltraWinDock.DragIndicatorStyle.VisualStudio2008XP;
					}
					else
					{
						dragIndicatorStyle = Infragistics.Win.UltraWinDock.DragIndicatorStyle.VisualStudio2005;
					}

					val = StyleUtils.CachePropertyValue(this, 
						StyleUtils.CustomProperty.DragIndicatorStyle, 
						this.dragIndicatorStyle,
						DragIndicatorStyle.Default,
						dragIndicatorStyle );
				}

				return (DragIndicatorStyle)val;
			}
		}
		
		#endregion DragIndicatorStyle

		#region HideFloatingPanesWhenDeactivated

		/// <summary>
		/// <p class="body">Gets/sets whether the
		/// <see cref="DockableWindow.IsFloating">floating</see> <see cref="DockableWindow">DockableWindows</see>
		/// and <see cref="DockAreaPane"/> should be <see cref="DockableWindow.Visible">hidden</see> if the <see cref="HostControl"/>
		/// is <see cref="Form.Deactivate">deactivated</see>.</p>
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_HideFloatingPanesWhenDeactivated")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		public bool HideFloatingPanesWhenDeactivated
		{
			get
			{
				return this.hideFloatingPanesWhenDeactivated;
			}
			set
			{
				if (this.hideFloatingPanesWhenDeactivated == value)
					return;

				this.hideFloatingPanesWhenDeactivated = value;

				// Turning the option on applies the current form-active state immediately. Turning
				// it off restores visibility of floating windows that were hidden because of it.
				if (this.hideFloatingPanesWhenDeactivated)
					this.SyncFloatingPaneVisibilityWithFormActive();
				else
					this.ResetFloatingWindowVisibility(true);

				this.NotifyPropChange(PropertyIds.HideFloatingPanesWhenDeactivated);
			}
		}
		#endregion HideFloatingPanesWhenDeactivated
		#region AreLayeredWindowsSupported
		internal static bool AreLayeredWindowsSupported
		{
			get
			{
				return areLayeredWindowsSupported;
			}
		}
		
		#endregion //AreLayeredWindowsSupported

		#region IsDesignMode
		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}
		
		#endregion //IsDesignMode

		#region DragManager
		internal DragManager DragManager
		{
			get
			{
				// Created lazily on first access and kept for the life of the manager.
				if ( this.dragManager == null )
					this.dragManager = new DragManager();

				return this.dragManager;
			}
		}
		
		#endregion //DragManager

		#region HideFloatingWindowsAtDesignTime
		internal bool HideFloatingWindowsAtDesignTime
		{
			get
			{
				return this.hideFloatingWindows;
			}
			set
			{
				// do this only at design-time
				if ( this.IsDesignMode == false )
					return;

				if ( this.hideFloatingWindows == value )
					return;

				this.hideFloatingWindows = value;

				// The argument is the inverse: hiding passes false and showing passes true.
				this.ResetFloatingWindowVisibility(!value);
			}
		}
		#endregion //HideFloatingWindowsAtDesignTime

		#region HideDockableWindowsNotInView
		internal bool HideDockableWindowsNotInView
		{
			get
			{
				// never hide at design-time
				if ( this.DesignMode )
					return false;

				return true;
			}
		}
		#endregion //HideDockableWindowsNotInView

		#region IsDropDownOpen
		internal bool IsDropDownOpen
		{
			get
			{				
				// The current drop-down only counts as "open" for this manager when it is not the
				// host control or one of its ancestors. If the walk reaches the top without
				// meeting it, currentControlParent ends as null and the method returns true.
				Control currentControl = DropDownManager.GetCurrentDropDownControl( null );
			
				if ( currentControl == null )
					return false;

				Control hostControl = this.HostControl;
				Control currentControlParent = hostControl;

				while ( currentControlParent != null )				
				{
					if ( currentControl == currentControlParent )
						break;

					currentControlParent = Utilities.GetParent( currentControlParent );
				}

				// True when the loop ran out (parent null) rather than breaking on a match.
				return currentControl != currentControlParent;
			}
		}
		#endregion //IsDropDownOpen

		#region IsLoadingFromStream
		internal bool IsLoadingFromStream
		{
			get
			{
				return this.isLoadingFromStream;
			}
		}
		#endregion //IsLoadingFromStream

		#region IsSerializing
		internal bool IsSerializing
		{
			get
			{				
				return this.isSerializing;
			}

			set
			{
				this.isSerializing = value;
			}
		}
		#endregion //IsSerializing

		#region IsTogglingMdiChildState

		internal bool IsTogglingMdiChildState
		{
			get
			{
				return this.isTogglingMdiChildState;
			}
		}
		#endregion //IsTogglingMdiChildState

		#region MSColors

		internal MicrosoftColorTable MSColors
		{
			get
			{
				WindowStyle	windowStyle = this.WindowStyleResolved;

				// Styles without a dedicated table, such as VSNet, Windows and VC6, share the
				// Office2003 colors.
				switch (windowStyle)
				{
					case WindowStyle.Office2003:
						return Office2003ColorTable.Colors;
					case WindowStyle.VisualStudio2005:
						return VisualStudio2005ColorTable.Colors;
					case WindowStyle.VisualStudio2008:
						return VisualStudio2008ColorTable.Colors;
				}

				return Office2003ColorTable.Colors;
			}
		}
		#endregion //MSColors

        #region MSColorsCaption

        internal MicrosoftColorTable MSColorsCaption
        {
            get
            {
                CaptionStyle captionStyle = this.CaptionStyleResolved;

                // Office2000 and Office2007 captions deliberately share the Office2003 table, as
                // does every unlisted caption style.
                switch (captionStyle)
                {
                    case CaptionStyle.Office2000:
                    case CaptionStyle.Office2003:
                    case CaptionStyle.Office2007:
                        return Office2003ColorTable.Colors;
                    case CaptionStyle.VisualStudio2005:
                        return VisualStudio2005ColorTable.Colors;
                    case CaptionStyle.VisualStudio2008:
                        return VisualStudio2008ColorTable.Colors;
                }

                return Office2003ColorTable.Colors;
            }
        }
        #endregion //MSColorsCaption

        #region ShowDockingIndicators
        internal bool ShowDockingIndicators
        {
            get
            {
				DragWindowStyle dragWindowStyle = this.DragWindowStyleResolved;
				// Indicators show only for the two drag window styles that include them.
				return dragWindowStyle == DragWindowStyle.OutlineWithIndicators || dragWindowStyle == DragWindowStyle.LayeredWindowWithIndicators;
            }
        }
        #endregion //ShowDockingIndicators       

		#region ThemesActive
		/// <summary>
		/// The UltraDockManager counterpart for UltraTabbedMdiManager's ThemesActive property.
		/// </summary>
		internal bool ThemesActive
		{
			get
			{
				// Themed drawing requires all of these: the resolved UseOsThemes setting, OS theme
				// support, an active theme, and application controls being themed.
				if ( this.UseOsThemesResolved && XPThemes.ThemesSupported && XPThemes.IsThemeActive )
					return XPThemes.AppControlsThemeThemed;

				return false;
			}
		}

		internal static bool IsVistaOS
		{
			// A major version of 6 or more covers Vista and every later Windows release, not just
			// Vista.
			get { return Environment.OSVersion.Version.Major >= 6; }
		}

		#endregion //ThemesActive

		#region PreventPaneSelectionOnFocus
		internal bool PreventPaneSelectionOnFocus
		{
			get { return this.preventPaneSelectionOnFocus; }
			set { this.preventPaneSelectionOnFocus = value; }
		}
		#endregion //PreventPaneSelectionOnFocus

		#region SubObjectPropChangeHandler
		
		/// <summary>
		/// Raised when a <b>SubObject</b> changes for the appearances
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// Cached so the same delegate instance is used for both subscribing and
				// unsubscribing to sub-objects.
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				
				return this.subObjectPropChangeHandler;
			}		
		}
		#endregion SubObjectPropChangeHandler

        #region IsHostControlVisible

        // Determines if the HostControl is hidden or visible.
        //
        private bool IsHostControlVisible
        {
            // Order matters: Visible and IsHandleCreated are checked before Handle is read,
            // because reading Handle would force the native window to be created as a side effect.
            get
            {
                // If the host control isn't visible, return false
                //
                if (this.HostControl.Visible == false)
                    return false;

                // If the handle hasn't been created yet return false without
                // trying to access the Handle since that would create the handle.
                //
                if (this.HostControl.IsHandleCreated == false)
                    return false;

                // Walking native parents can throw SecurityException under partial trust; that
                // case falls through to the TopLevelControl check below instead of failing the
                // whole property.
                try
                {
                    // Walk the chain up to the top level parent and determine
                    // if they are all visible
                    //
                    IntPtr handle = this.HostControl.Handle;

                    // Every ancestor window up to the desktop must be visible; the first hidden
                    // one makes the host count as hidden even when its own Visible flag is true.
                    while (handle != IntPtr.Zero)
                    {
                        if (Utilities.IsWindowVisible(handle) == false)
                            return false;

                        handle = NativeWindowMethods.GetParentApi(handle);
                    }

                    return true;
                }
                catch (SecurityException)
                {
                }

                // Fallback used only when the handle walk threw a SecurityException. A non-null
                // TopLevelControl is taken as visible, since per-ancestor visibility cannot be
                // read here.
                try
                {
                    // If walking the chain raised a SecurityException
                    // then check if the top level control is available instead
                    //
                    UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);

                    // Assert is only attempted where the library reports it may assert; otherwise
                    // the TopLevelControl read runs under the caller's permissions and may throw,
                    // landing in the catch below.
                    if (Infragistics.Win.Utilities.CanAssert)
                        uiPermission.Assert();

                    return this.HostControl.TopLevelControl != null;
                }
                catch
                {
                }

                // there isn't a way to find out
                //
                return true;
            }
        }

		#endregion //IsHostControlVisible

		#region IsWithinClosingNestedHostDesigner

		private bool IsWithinClosingNestedHostDesigner
		{
			get
			{
				// When this component is itself in design mode the nested-designer case never
				// applies, so the walk is skipped.
				if (this.IsDesignMode)
					return false;

				if (this.HostControl == null )
					return false;

				try
				{
					UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);

					if (Infragistics.Win.Utilities.CanAssert)
						uiPermission.Assert();

					Control ctrl = this.HostControl;
					// Walks managed parents from the host upward and stops at the first sited
					// control in design mode; only that nearest designer decides the result.
					while (ctrl != null)
					{
						// if we are able to get back a Site that is a DesignerSite but
						// not a DesignerHost then we are inside another designer
						ISite site = ctrl.Site;
						// A design-mode site whose IDesignerHost is no longer in the designer
						// event service's Designers list is treated as a designer that is closing.
						// A missing event service or list also yields true, since foundHost stays
						// false.
						if (site != null && site.DesignMode)
						{
							// after a form closes, a DesignerHost 
							// is removed from the DesignerCollection.
							IDesignerHost siteHost = site.GetService(typeof(IDesignerHost)) as IDesignerHost;
							IDesignerEventService eventService = site.GetService(typeof(IDesignerEventService)) as IDesignerEventService;
							DesignerCollection designers = eventService != null ? eventService.Designers : null;
							bool foundHost = false;
							if (designers != null)
							{
								foreach (IDesignerHost host in designers)
								{
									if (host == siteHost)
									{
										foundHost = true;
										break;
									}
								}
							}
							// we are in another designer
							return !foundHost;
						}
						ctrl = ctrl.Parent;
					}

					return false;
				}
				catch (SecurityException)
				{
					// Without permission to inspect sites and services, the host is assumed not to
					// be inside a closing designer.
					return false;
				}
			}
		}

        #endregion //IsWithinClosingNestedHostDesigner

		#region Settings

		/// <summary>
		/// Returns the "scoped" settings object for the component that may used to persist and retrieve custom application settings.
		/// </summary>
		private UltraDockManagerApplicationSettings Settings
		{
			get
			{
				// Created on first use with the current settingsKey; a later key change does not
				// rebuild an existing instance.
				if (settings == null)
				{
					settings = new UltraDockManagerApplicationSettings(this, this.settingsKey);
				}

				return settings;
			}
		}

		#endregion //Settings
    
		#region Methods

        #region LoadFromBinary

        /// <summary>
        /// Loads a previously saved layout from a binary file.
        /// </summary>
        /// <param name="stream">A <b>Stream</b> containing the previously saved layout.</param>
        public void LoadFromBinary(Stream stream)
        {
            this.LoadFromBinaryHelper(stream);
        }

        /// <summary>
        /// Loads a previously saved layout from a binary file.  
        /// </summary>
        /// <param name="filename">A <b>String</b> containing the path and name of the file holding the 
        /// saved layout.</param>
        public void LoadFromBinary(string filename)
        {
            // Opens the file read-only and throws if it does not exist. The stream is always
            // closed, even when loading fails.
            FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            try
            {
                this.LoadFromBinaryHelper(fileStream);
            }
            finally
            {
                fileStream.Close();
            }
        }
        #endregion LoadFromBinary

        #region	[Conditional("TRACE_LOADSAVE")] static void TraceLoadSave(string message)
        /// <summary>
        /// This is used for debugging purposes.  To use this type of trace output, 
        /// go to the project's Properties page | Build | Conditional compilation constants,
        /// and set a value of "TRACE_LOADSAVE=1".
        /// 
        /// </summary>
        /// <param name="message"></param>
        [Conditional("TRACE_LOADSAVE")]
        static void TraceLoadSave(string message)
        {
        }
        #endregion //[Conditional("TRACE_LOADSAVE")] static void TraceLoadSave(string message)

		#endregion Methods
    }
}
