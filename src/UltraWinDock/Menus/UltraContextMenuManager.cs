namespace Infragistics.Win.UltraWinDock.Menus
{
    using Infragistics.Shared; // Needed for license validation
    using System;
    using System.Collections;               // Used for IEnumerator
    using System.ComponentModel;            // Used for ISupportInitialize, TypeConverterAttribute and DefaultValueAttribute
    using System.Drawing;                   // Used for color definitions
    using System.Drawing.Drawing2D;
    using System.Drawing.Design;            // Needed for UITypeEditor
    using System.Runtime.InteropServices;   // Used for Marshalling
    using System.Windows.Forms;             // Used for control classes and events

    /// <summary>
    /// The UltraContextMenuManager offers advanced appearance control over the built-in .NET context menu.
    /// </summary>
    /// <remarks>
    /// <p class="body">The Infragistics UltraWinDock suite now supports customized, office-style context menus.
    /// To use this functionality, simply add an instance of the UltraContextMenuManager component to your form,
    /// and then associate the desired UltraContextMenuManager instance with your UltraContextMenu using the
    /// UltraContextMenu.Owner property. Unlike the .NET ContextMenu, the UltraContextMenuManager supports custom
    /// drawing of its menu items.</p>
    /// <p class="body">When the Style property is set to Office2000, the menu behaves the
    /// same as the .NET ContextMenu. When the Style property is OfficeXP, the menu
    /// is drawn in the manner of Microsoft Office XP.  When the Style property
    /// is set to Custom, the appearance features of this component are applied.</p>
    /// </remarks>
    [ComponentName("UltraContextMenuManager")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [Designer("Infragistics.Win.UltraWinDock.Menus.Design.UltraContextMenuDesigner, Infragistics4.Win.v20.1.Design, Version=20.1.20201.12, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
	[ToolboxBitmap(typeof(UltraDockManager), "ToolboxBitmaps.CLR2.UltraContextMenuManager.png")]
    [ToolboxItem(false)]
	[ObsoleteAttribute("This class is obsolete. The Infragistics.Win.IGContextMenu class is now used to provide office style context menus.")]
	public class UltraContextMenuManager : System.ComponentModel.Component, IUltraLicensedComponent
	{
		#region Nested Class

		/// <summary>
		/// UltraContextMenu, a .NET ContextMenu that is associated with an UltraContextMenuManager
		/// in order to render its items using custom styles.
		/// </summary>
        [ToolboxItem(false)]
        [DesignTimeVisible(false)]
        [ToolboxBitmap(typeof(UltraDockManager), "ToolboxBitmaps.CLR2.UltraContextMenu.png")]
        [ObsoleteAttribute("This class is obsolete. Use the Infragistics.Win.IGContextMenu class instead")]
        public class UltraContextMenu : ContextMenu
		{
			#region Private Data Members

			private UltraContextMenuManager owner;

			#endregion Private Data Members

			#region Constructor

			/// <summary>
			/// Initializes a new instance of the ContextMenu class.
			/// </summary>
			public UltraContextMenu() : base() {}

			/// <summary>
			/// Creates a new context menu instance using the specified menu items.
			/// </summary>
			/// <param name="menuItems">List of menu items </param>
			public UltraContextMenu( MenuItem[] menuItems ) : base( menuItems ) {}
			#endregion Constructor	

			#region Public Properties

			/// <summary>
			/// Gets or sets the UltraContextMenuManager instance that supplies appearances for this menu.
			/// </summary>
			[Browsable(false)]
            public UltraContextMenuManager Owner
			{
				get { return this.owner; }
				set
				{
					// Setting the current value again does nothing. Because this check comes
					// first, assigning null while there is no owner does not throw.
					if (value == this.owner)
						return;

					// Once an owner is set, the menu cannot be detached by setting null.
					if (value == null)
						throw new NotSupportedException(SR.GetString("LE_V2_Exception_36"));

					this.owner = value;
				}
			}

			#endregion Public Properties

			#region Base Overrides

	        /// <summary>
	        /// Changes the colors of the menu prior to being displayed.
	        /// </summary>
	        protected override void OnPopup(EventArgs e)
			{
				if (this.owner != null)
				{
                    if (this.owner.Style == MenuStyle.Office2000)
                    {
                        // Office2000 draws natively, so owner draw is switched off for every
                        // UltraMenuItem in the tree. Any earlier custom style is dropped this way.
                        this.owner.ResetOwnerDrawState(false, this.MenuItems);
                    }
					else
					{
                        // The hook has to be in place before base.OnPopup shows the menu.
                        // Otherwise the WM_CREATE of the popup window is missed and it is never
                        // subclassed.
                        this.owner.InstallHook();

                        // A pending property change forces a full off/on toggle of owner draw.
                        // Without one, owner draw is only switched on.
                        if ( this.owner.dirtyMenus )
						{
                            // The flag is cleared before toggling, so each batch of property
                            // changes causes a single toggle on the next popup.
                            this.owner.dirtyMenus = false;
                            this.owner.ToggleOwnerDrawState(this.MenuItems);
						}
						else
						{
                            this.owner.ResetOwnerDrawState( true, this.MenuItems );
						}
					}
				}				

        	    base.OnPopup(e);
			}

        	#endregion Base Overrides
		}
		#endregion Nested Class

		#region Member Variables

		private AppearanceHolder		appearanceHolder;
		private AppearanceHolder		itemAppearanceHolder;
		private AppearanceHolder		checkedAppearanceHolder;
		private AppearanceHolder		selectedAppearanceHolder;
		private AppearanceHolder		defaultItemAppearanceHolder;
		private AppearanceHolder		backgroundAppearanceHolder;

		internal static readonly Size ImageSizeDefault = new Size(16, 16);

		private MenuStyle				menuStyle = UltraContextMenuManager.MenuStyleDefault;
		private Size					imageSize = ImageSizeDefault;

		private AppearancesCollection    appearances = null;

        private UltraLicense license = null;

        private NativeWindowMethods.HookProcCallback hookCallBack;

        private IntPtr hookHandle = IntPtr.Zero;

        /// <summary>
        /// True when a property change has made cached item sizes stale. It is cleared by OnPopup
        /// when it toggles owner draw.
        /// </summary>
        private bool dirtyMenus;

        /// <summary>
        /// Win32 values for the call-window-procedure hook type and for the window-creation and
        /// menu-loop messages; they must match the platform definitions.
        /// </summary>
        private const int WH_CALLWNDPROC = 4;
        private const int WM_CREATE = 0x0001;
        private const int WM_ENTERMENULOOP = 0x0211;
        private const int WM_EXITMENULOOP = 0x0212;
     
        #endregion Member Variables

		#region Constructor/Destructor

		/// <summary>
		/// Default Constructor
		/// </summary>
		public UltraContextMenuManager()
		{
		}

		/// <summary>
		/// Returns the handler used to listen for property changes of the sub-objects.
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// One cached delegate is used for every subscribe and unsubscribe on the holders.
				if	( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler ( this.OnSubObjectPropChange );

				return this.subObjectPropChangeHandler;
			}
		}

		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		/// <summary>
		/// Disposes of the resources used by the object.
		/// </summary>
		/// <param name="disposing">Flag to indicate if managed resources should be disposed.</param>
		protected override void Dispose( bool disposing )
		{
			// Runs on both the Dispose and the finalizer paths, so the thread hook is released
			// even when Dispose is never called. The managed cleanup below runs only when
			// disposing is true.
			this.RemoveHook();
			if( disposing )
			{
				// The manager disposes the menu it holds, whether it created it itself or was
				// given it through the ContextMenu setter.
				if ( null != this.menu )
				{
					this.menu.Dispose ( );
					this.menu = null;
				}
			
				if ( null != this.appearanceHolder )
				{
					// The handler is detached before Reset, so changes raised during teardown are
					// not routed back to this manager.
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder.Reset ( );
					this.appearanceHolder = null;
				}

				if ( null != this.backgroundAppearanceHolder )
				{
					this.backgroundAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.backgroundAppearanceHolder.Reset ( );
					this.backgroundAppearanceHolder = null;
				}

				if ( null != this.defaultItemAppearanceHolder )
				{
					this.defaultItemAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.defaultItemAppearanceHolder.Reset ( );
					this.defaultItemAppearanceHolder = null;
				}

				if ( null != this.itemAppearanceHolder )
				{
					this.itemAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.itemAppearanceHolder.Reset ( );
					this.itemAppearanceHolder = null;
				}

				if ( null != this.checkedAppearanceHolder )
				{
					this.checkedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.checkedAppearanceHolder.Reset ( );
					this.checkedAppearanceHolder = null;
				}
				
				if ( null != this.selectedAppearanceHolder )
				{
					this.selectedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.selectedAppearanceHolder.Reset ( );
					this.selectedAppearanceHolder = null;
				}
			}

			base.Dispose ( disposing );
		}
		#endregion // Constructor/Destructor

		#region Properties

		#region Appearances
		/// <summary>
		/// A collection of AppearanceHolder components which can be dynamically shared as a group
		/// by zero or more AppearanceHolder instances at runtime. An AppearanceHolder may be
		/// used to store a specification for any number of visible properties, each of which
		/// may specify a different color, image, etc. The same appearance properties may be
		/// applied to different visual elements by using various editors (ColorEditor, ImageEditor,
		/// etc.). Each property of an Appearance has an enumeration associated with it, called
		/// a "request", which can be specified to the appearance's resolve method in order to
		/// retrieve the resolved value for that property.<p>An UltraContextMenuManager has an optional
		/// collection of Appearance instances associated with it. These appearances work much
		/// like the styles in a stylesheet (such as HTML CSS), i.e. they can be shared by an
		/// arbitrary number of AppearanceHolder instances, just like HTML elements can reference
		/// CSS styles by a unique key. This component is optional -- the only time it is needed
		/// is if you want to use global appearance definitions, as it is the storage bin for
		/// this instance at runtime, and is also serialized at designtime to store your
		/// appearances.</p></summary>
		/// <remarks>
		/// <p class="body">
		/// An AppearanceHolder may reference any member of the Appearances bin by index or by
		/// name, or it may contain a private instance of its own, in order to provide flexibility
		/// in your interface. A private instance can be converted to a shared instance simply
		/// by clicking on the editor button next to the private appearance in the grid, which
		/// will raise a dialog box that allows you to specify a name for a new shared instance.
		/// AppearanceHolders may always be switched between using its AppearanceIndexResolved
		/// and AppearanceResolved properties. If the AppearanceIndexResolved property is nonzero,
		/// then the Index property specifies the resolved appearance; in other words, each
		/// appearance property is retrieved from the specified appearance. If AppearanceIndexResolved
		/// is 0, then the AppearanceHolder has a private Appearance instance, and only that
		/// instance is used to resolve its property values.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraContextMenuManager_P_Appearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearancesCollection Appearances 
		{
			get
			{
				// The collection is created lazily. It is built without an image list provider, so
				// it has no image source of its own.
				if ( null == this.appearances )
				{
					this.appearances = new AppearancesCollection( (IImageListProvider)null );
				}

				return this.appearances;
			}
		}

		/// <summary>
		/// Returns true if the Appearance collection should be serialized
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeAppearances()
		{
			// Returns false when the collection was never created or is empty, so merely reading
			// Appearances does not cause it to be serialized.
			if ( null != this.appearances )
				return this.appearances.Count > 0;

			return false;
		}

		/// <summary>
		/// Clears the collection instance (if one has been allocated). Does not affect the
		/// current Appearance instance, if one is in use (@see Appearance).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual void ResetAppearances()
		{
			if ( null != this.appearances )
			{
				this.appearances.Clear();
			}
		}
		#endregion //Appearances

		#region Appearance      

		/// <summary>
		/// Returns or sets the appearance of the menu.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// An AppearanceHolder's Appearance property is responsible for providing access to its
		/// Appearance, which may either be borrowed from its parent collection, or a private
		/// instance. Any property that is not set in the shared appearance will inherit from
		/// a private instance, if one is present, which may be different than the Appearance's
		/// defaults. While the Appearance property may be set to replace its visual appearance
		/// settings, be aware that you may also use its HasAppearance property to remove any
		/// private Appearance instance, and revert to the shared Appearance as specified by
		/// its AppearanceIndexResolved and Index properties. While both properties are fully serialized
		/// at designtime if either change from its default value, it is recommended that users
		/// first specify any absolute appearance settings via the Index and AppearanceIndexResolved
		/// properties before changing the Appearance, as it is not as reliable to set the Appearance,
		/// then switch.
		/// </p>
		/// </remarks>
		/// <seealso cref="HasAppearance">HasAppearance</seealso>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraContextMenuManager_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
                if ( null == this.appearanceHolder )
                {
                    this.appearanceHolder = new AppearanceHolder();
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                // The collection is assigned on every read, so a holder that refers to a shared
                // appearance resolves it against this manager's Appearances.
                this.appearanceHolder.Collection = this.Appearances;

				return this.appearanceHolder.Appearance;
                
			}
			set
			{
                // Assigns when there is no holder yet, when the holder has no private appearance,
                // or when the value differs. NotifyPropChange runs only in those cases.
                if ( null == this.appearanceHolder || 
					!this.appearanceHolder.HasAppearance || 
					value != this.appearanceHolder.Appearance )
				{
                    if ( null == this.appearanceHolder )
                    {
                        this.appearanceHolder = new AppearanceHolder();
                        this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.appearanceHolder.Collection = this.Appearances;

                    this.appearanceHolder.Appearance = value;
					this.NotifyPropChange();
				}
			}
		}
        /// <summary>
        /// Returns true if a private Appearance instance has been allocated.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        public bool HasAppearance
		{
			get
			{
                if ( null != this.appearanceHolder )
					return this.appearanceHolder.HasAppearance;
				return false;
			}
		}

		/// <summary>
		/// Returns true if the AppearanceHolder should be serialized.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAppearance()
        {
            // Reading Appearance creates a holder, but only a holder with a private appearance is
            // serialized.
            if ( this.HasAppearance )
                return this.appearanceHolder.ShouldSerialize();
            return false;
        }

        /// <summary>
        /// Restores the Appearance to its default state (not allocated).
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()		
        {
            // Resetting when nothing was allocated is a no-op and raises no change.
            if ( this.HasAppearance )
			{
                this.appearanceHolder.Reset();
				this.NotifyPropChange();
			}
        }
        #endregion // Appearance

		#region ItemAppearance      

		/// <summary>
		/// Returns or sets the appearance of the menu items.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// An AppearanceHolder's Appearance property is responsible for providing access to its
		/// Appearance, which may either be borrowed from its parent collection, or a private
		/// instance. Any property that is not set in the shared appearance will inherit from
		/// a private instance, if one is present, which may be different than the Appearance's
		/// defaults. While the Appearance property may be set to replace its visual appearance
		/// settings, be aware that you may also use its HasAppearance property to remove any
		/// private Appearance instance, and revert to the shared Appearance as specified by
		/// its AppearanceIndexResolved and Index properties. While both properties are fully serialized
		/// at designtime if either change from its default value, it is recommended that users
		/// first specify any absolute appearance settings via the Index and AppearanceIndexResolved
		/// properties before changing the Appearance, as it is not as reliable to set the Appearance,
		/// then switch.
		/// </p>
		/// </remarks>
		/// <seealso cref="HasItemAppearance">HasItemAppearance</seealso>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraContextMenuManager_P_ItemAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ItemAppearance
		{
			get
			{
                if ( null == this.itemAppearanceHolder )
                {
                    this.itemAppearanceHolder = new AppearanceHolder();
                    this.itemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                this.itemAppearanceHolder.Collection = this.Appearances;

				return this.itemAppearanceHolder.Appearance;

			}
			set
			{
                if ( null == this.itemAppearanceHolder || 
					!this.itemAppearanceHolder.HasAppearance || 
					value != this.itemAppearanceHolder.Appearance )
				{
                    if ( null == this.itemAppearanceHolder )
                    {
                        this.itemAppearanceHolder = new AppearanceHolder();
                        this.itemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.itemAppearanceHolder.Collection = this.Appearances;

                    this.itemAppearanceHolder.Appearance = value;
					this.NotifyPropChange();
				}
			}
		}
        /// <summary>
        /// Returns true if a private Appearance instance has been allocated.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        public bool HasItemAppearance
		{
			get
			{
                if ( null != this.itemAppearanceHolder )
					return this.itemAppearanceHolder.HasAppearance;
				return false;
			}
		}

		/// <summary>
		/// Returns true if the AppearanceHolder should be serialized.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeItemAppearance()
        {
            if ( this.HasItemAppearance )
                return this.itemAppearanceHolder.ShouldSerialize();
            return false;
        }

        /// <summary>
        /// Restores the Appearance to its default state (not allocated).
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItemAppearance()		
        {
            if ( this.HasItemAppearance )
			{
                this.itemAppearanceHolder.Reset();
				this.NotifyPropChange();
			}
        }
        #endregion // ItemAppearance

		#region CheckedAppearance      

		/// <summary>
		/// Returns or sets the appearance of checked menu items.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// An AppearanceHolder's Appearance property is responsible for providing access to its
		/// Appearance, which may either be borrowed from its parent collection, or a private
		/// instance. Any property that is not set in the shared appearance will inherit from
		/// a private instance, if one is present, which may be different than the Appearance's
		/// defaults. While the Appearance property may be set to replace its visual appearance
		/// settings, be aware that you may also use its HasAppearance property to remove any
		/// private Appearance instance, and revert to the shared Appearance as specified by
		/// its AppearanceIndexResolved and Index properties. While both properties are fully serialized
		/// at designtime if either change from its default value, it is recommended that users
		/// first specify any absolute appearance settings via the Index and AppearanceIndexResolved
		/// properties before changing the Appearance, as it is not as reliable to set the Appearance,
		/// then switch.
		/// </p>
		/// </remarks>
		/// <seealso cref="HasCheckedAppearance">HasCheckedAppearance</seealso>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraContextMenuManager_P_CheckedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase CheckedAppearance
		{
			get
			{
                if ( null == this.checkedAppearanceHolder )
                {
                    this.checkedAppearanceHolder = new AppearanceHolder();
                    this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                this.checkedAppearanceHolder.Collection = this.Appearances;

				return this.checkedAppearanceHolder.Appearance;

			}
			set
			{
                if ( null == this.checkedAppearanceHolder || 
					!this.checkedAppearanceHolder.HasAppearance || 
					value != this.checkedAppearanceHolder.Appearance )
				{
                    if ( null == this.checkedAppearanceHolder )
                    {
                        this.checkedAppearanceHolder = new AppearanceHolder();
                        this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.checkedAppearanceHolder.Collection = this.Appearances;

                    this.checkedAppearanceHolder.Appearance = value;
					this.NotifyPropChange();
				}
			}
		}
        /// <summary>
        /// Returns true if a private Appearance instance has been allocated.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        public bool HasCheckedAppearance
		{
			get
			{
                if ( null != this.checkedAppearanceHolder )
					return this.checkedAppearanceHolder.HasAppearance;
				return false;
			}
		}

		/// <summary>
		/// Returns true if the AppearanceHolder should be serialized.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCheckedAppearance()
        {
            if ( this.HasCheckedAppearance )
                return this.checkedAppearanceHolder.ShouldSerialize();
            return false;
        }

        /// <summary>
        /// Restores the Appearance to its default state (not allocated).
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCheckedAppearance()		
        {
            if ( this.HasCheckedAppearance )
			{
                this.checkedAppearanceHolder.Reset();
				this.NotifyPropChange();
			}
        }
        #endregion // CheckedAppearance

		#region SelectedAppearance      

		/// <summary>
		/// Returns or sets the appearance of the selected menu item.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// An AppearanceHolder's Appearance property is responsible for providing access to its
		/// Appearance, which may either be borrowed from its parent collection, or a private
		/// instance. Any property that is not set in the shared appearance will inherit from
		/// a private instance, if one is present, which may be different than the Appearance's
		/// defaults. While the Appearance property may be set to replace its visual appearance
		/// settings, be aware that you may also use its HasAppearance property to remove any
		/// private Appearance instance, and revert to the shared Appearance as specified by
		/// its AppearanceIndexResolved and Index properties. While both properties are fully serialized
		/// at designtime if either change from its default value, it is recommended that users
		/// first specify any absolute appearance settings via the Index and AppearanceIndexResolved
		/// properties before changing the Appearance, as it is not as reliable to set the Appearance,
		/// then switch.
		/// </p>
		/// </remarks>
		/// <seealso cref="HasSelectedAppearance">HasSelectedAppearance</seealso>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraContextMenuManager_P_SelectedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase SelectedAppearance
		{
			get
			{
                if ( null == this.selectedAppearanceHolder )
                {
                    this.selectedAppearanceHolder = new AppearanceHolder();
                    this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                this.selectedAppearanceHolder.Collection = this.Appearances;

				return this.selectedAppearanceHolder.Appearance;

			}
			set
			{
                if ( null == this.selectedAppearanceHolder || 
					!this.selectedAppearanceHolder.HasAppearance || 
					value != this.selectedAppearanceHolder.Appearance )
				{
                    if ( null == this.selectedAppearanceHolder )
                    {
                        this.selectedAppearanceHolder = new AppearanceHolder();
                        this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.selectedAppearanceHolder.Collection = this.Appearances;

                    this.selectedAppearanceHolder.Appearance = value;
					this.NotifyPropChange();
				}
			}
		}
        /// <summary>
        /// Returns true if a private Appearance instance has been allocated.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        public bool HasSelectedAppearance
		{
			get
			{
                if ( null != this.selectedAppearanceHolder )
					return this.selectedAppearanceHolder.HasAppearance;
				return false;
			}
		}

		/// <summary>
		/// Returns true if the AppearanceHolder should be serialized.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSelectedAppearance()
        {
            if ( this.HasSelectedAppearance )
                return this.selectedAppearanceHolder.ShouldSerialize();
            return false;
        }

        /// <summary>
        /// Restores the Appearance to its default state (not allocated).
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectedAppearance()		
        {
            if ( this.HasSelectedAppearance )
			{
                this.selectedAppearanceHolder.Reset();
				this.NotifyPropChange();
			}
        }
        #endregion // SelectedAppearance

		#region DefaultItemAppearance      

		/// <summary>
		/// Returns or sets the appearance of the default menu item.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// An AppearanceHolder's Appearance property is responsible for providing access to its
		/// Appearance, which may either be borrowed from its parent collection, or a private
		/// instance. Any property that is not set in the shared appearance will inherit from
		/// a private instance, if one is present, which may be different than the Appearance's
		/// defaults. While the Appearance property may be set to replace its visual appearance
		/// settings, be aware that you may also use its HasAppearance property to remove any
		/// private Appearance instance, and revert to the shared Appearance as specified by
		/// its AppearanceIndexResolved and Index properties. While both properties are fully serialized
		/// at designtime if either change from its default value, it is recommended that users
		/// first specify any absolute appearance settings via the Index and AppearanceIndexResolved
		/// properties before changing the Appearance, as it is not as reliable to set the Appearance,
		/// then switch.
		/// </p>
		/// </remarks>
		/// <seealso cref="HasDefaultItemAppearance">HasDefaultItemAppearance</seealso>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraContextMenuManager_P_DefaultItemAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase DefaultItemAppearance
		{
			get
			{
                if ( null == this.defaultItemAppearanceHolder )
                {
                    this.defaultItemAppearanceHolder = new AppearanceHolder();
                    this.defaultItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                this.defaultItemAppearanceHolder.Collection = this.Appearances;

				return this.defaultItemAppearanceHolder.Appearance;

			}
			set
			{
                if ( null == this.defaultItemAppearanceHolder || 
					!this.defaultItemAppearanceHolder.HasAppearance || 
					value != this.defaultItemAppearanceHolder.Appearance )
				{
                    if ( null == this.defaultItemAppearanceHolder )
                    {
                        this.defaultItemAppearanceHolder = new AppearanceHolder();
                        this.defaultItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.defaultItemAppearanceHolder.Collection = this.Appearances;

                    this.defaultItemAppearanceHolder.Appearance = value;
					this.NotifyPropChange();
				}
			}
		}
        /// <summary>
        /// Returns true if a private Appearance instance has been allocated.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        public bool HasDefaultItemAppearance
		{
			get
			{
                if ( null != this.defaultItemAppearanceHolder )
					return this.defaultItemAppearanceHolder.HasAppearance;
				return false;
			}
		}

		/// <summary>
		/// Returns true if the AppearanceHolder should be serialized.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDefaultItemAppearance()
        {
            if ( this.HasDefaultItemAppearance )
                return this.defaultItemAppearanceHolder.ShouldSerialize();
            return false;
        }

        /// <summary>
        /// Restores the Appearance to its default state (not allocated).
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDefaultItemAppearance()		
        {
            if ( this.HasDefaultItemAppearance )
			{
                this.defaultItemAppearanceHolder.Reset();
				this.NotifyPropChange();
			}
        }
        #endregion // DefaultItemAppearance

		#region BackgroundAppearance      

		/// <summary>
		/// Returns or sets the appearance of the menu background.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// An AppearanceHolder's Appearance property is responsible for providing access to its
		/// Appearance, which may either be borrowed from its parent collection, or a private
		/// instance. Any property that is not set in the shared appearance will inherit from
		/// a private instance, if one is present, which may be different than the Appearance's
		/// defaults. While the Appearance property may be set to replace its visual appearance
		/// settings, be aware that you may also use its HasAppearance property to remove any
		/// private Appearance instance, and revert to the shared Appearance as specified by
		/// its AppearanceIndexResolved and Index properties. While both properties are fully serialized
		/// at designtime if either change from its default value, it is recommended that users
		/// first specify any absolute appearance settings via the Index and AppearanceIndexResolved
		/// properties before changing the Appearance, as it is not as reliable to set the Appearance,
		/// then switch.
		/// </p>
		/// </remarks>
		/// <seealso cref="HasBackgroundAppearance">HasBackgroundAppearance</seealso>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraContextMenuManager_P_BackgroundAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase BackgroundAppearance
		{
			get
			{
                if ( null == this.backgroundAppearanceHolder )
                {
                    this.backgroundAppearanceHolder = new AppearanceHolder();
                    this.backgroundAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                this.backgroundAppearanceHolder.Collection = this.Appearances;

				return this.backgroundAppearanceHolder.Appearance;

			}
			set
			{
                if ( null == this.backgroundAppearanceHolder || 
					!this.backgroundAppearanceHolder.HasAppearance || 
					value != this.backgroundAppearanceHolder.Appearance )
				{
                    if ( null == this.backgroundAppearanceHolder )
                    {
                        this.backgroundAppearanceHolder = new AppearanceHolder();
                        this.backgroundAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.backgroundAppearanceHolder.Collection = this.Appearances;

                    this.backgroundAppearanceHolder.Appearance = value;
					this.NotifyPropChange();
				}
			}
		}
        /// <summary>
        /// Returns true if a private Appearance instance has been allocated.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        public bool HasBackgroundAppearance
		{
			get
			{
                if ( null != this.backgroundAppearanceHolder )
					return this.backgroundAppearanceHolder.HasAppearance;
				return false;
			}
		}

		/// <summary>
		/// Returns true if the AppearanceHolder should be serialized.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBackgroundAppearance()
        {
            if ( this.HasBackgroundAppearance )
                return this.backgroundAppearanceHolder.ShouldSerialize();
            return false;
        }

        /// <summary>
        /// Restores the Appearance to its default state (not allocated).
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetBackgroundAppearance()		
        {
            if ( this.HasBackgroundAppearance )
			{
                this.backgroundAppearanceHolder.Reset();
				this.NotifyPropChange();
			}
        }
        #endregion // BackgroundAppearance

		/// <summary>
		/// Returns or sets the size of the images displayed in the menu items.
		/// </summary>
		[LocalizedDescription("LD_UltraContextMenuManager_P_ImageSize")]
		[LocalizedCategory("LC_Appearance")]
        public Size ImageSize
		{
			get { return this.imageSize; }
			set
			{
				// Setting the same size again returns early, with no change notification.
				if (value == this.imageSize)
					return;

				if (value.Width < 0 || value.Height < 0)
					throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_32"), SR.GetString("LE_V2_Exception_33"));

				this.imageSize = value;
		
				this.NotifyPropChange();
			}
		}

		/// <summary>
		/// Resets <see cref="ImageSize"/> to its default value (16, 16).
		/// </summary>
		public void ResetImageSize()
		{
			// Goes through the property setter, so a real change still marks the menus dirty.
			this.ImageSize = ImageSizeDefault;
		}

		/// <summary>
		/// Returns true if the ImageSize property should be serialized at design-time.
		/// </summary>
		/// <returns>Boolean value indicating whether the ImageSize property should be serialized.</returns>
		protected bool ShouldSerializeImageSize()
		{
			// Only a size other than the 16x16 default is serialized.
			return this.imageSize != ImageSizeDefault;
		}
      
		/// <summary>
		/// Returns or set the style to be used for rendering the menu.
		/// </summary>
		[LocalizedDescription("LD_UltraContextMenuManager_P_Style")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UltraContextMenuManager.MenuStyleDefault)]
        public MenuStyle Style
		{
			get { return this.menuStyle; }
			set
			{
				if (this.menuStyle == value)
					return;

				// A new style takes effect on the next popup, through the dirty flag set by
				// NotifyPropChange.
				this.menuStyle = value;

				this.NotifyPropChange();
			}
		}


		/// <summary>
		/// With no explicit Style, menus render in the OfficeXP style.
		/// </summary>
		internal const MenuStyle MenuStyleDefault = MenuStyle.OfficeXP;
		private DefaultableBoolean highlightDisableItems;

		/// <summary>
		/// Returns or sets whether disabled item's backcolor should highlight when moused over
		/// </summary>
		[LocalizedDescription("LD_UltraContextMenuManager_P_HighlightDisableItems")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean HighlightDisableItems 
		{
			get
			{
				return this.highlightDisableItems;
			}
			set
			{
				this.highlightDisableItems = value;
			}
		}

		/// <summary>
		/// Returns the resolved value of the HighlightDisableItems property after applying any object inheritance rules.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DefaultableBoolean HighlightDisableItemsResolved
		{
			get
			{
                // An explicit True or False always wins. With Default, Office2000 and OfficeXP
                // resolve to False, and every other style resolves to True.
                if (this.highlightDisableItems != DefaultableBoolean.Default)
                {
                    return this.highlightDisableItems;
                }

                switch ( this.Style )
				{
					case MenuStyle.Office2000:
					case MenuStyle.OfficeXP:
					{
						return DefaultableBoolean.False;
					}
                }

                return DefaultableBoolean.True;
			}
		}

		private const bool ShowShortcutsDefault = false;
		private bool showShortcuts = ShowShortcutsDefault;

		/// <summary>
		/// Returns or sets whether the shortcuts for menu items are displayed or not.
		/// </summary>
		[LocalizedDescription("LD_UltraContextMenuManager_P_ShowShortcuts")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(false)]
        public bool ShowShortcuts
		{
			get { return showShortcuts; }
			set
			{
				if (this.showShortcuts == value)
					return;

				this.showShortcuts = value;

				this.NotifyPropChange();
			}
		}

		private UIElementBorderStyle borderStyle;

		/// <summary>
		/// Returns or sets the border style of the menus.
		/// </summary>
		[LocalizedDescription("LD_UltraContextMenuManager_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if (this.borderStyle == value)
					return;

				this.borderStyle = value;

				this.NotifyPropChange();
			}
		}

		/// <summary>
		/// Returns the resolved value of the BorderStyle property after applying any object inheritance rules.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{
                // An explicit BorderStyle always wins. Only Default falls through to the per-style
                // rules below.
                if ( this.borderStyle != UIElementBorderStyle.Default )
                {
                    return this.borderStyle;
                }

                switch ( this.Style )
				{
					case MenuStyle.StandardMenu:
					{
						// For StandardMenu the result follows the system: Solid when themes are
						// present and the non-client area is themed, otherwise Raised.
						return ( OSFeature.Feature.IsPresent( OSFeature.Themes ) && 
							XPThemes.NonClientAreaThemed ) ?
							UIElementBorderStyle.Solid : 
							UIElementBorderStyle.Raised;
					}
					case MenuStyle.Custom:
					case MenuStyle.Office2000:
					{
						return UIElementBorderStyle.Raised;
					}
					case MenuStyle.OfficeXP:
					{
						return UIElementBorderStyle.Solid;
					}
				}

                // Any style not listed above resolves to Solid.
                return UIElementBorderStyle.Solid;
			}
		}

		/// <summary>
		/// -1 is the sentinel for "use the style's default padding". See GetBorderWidth for what
		/// each style uses.
		/// </summary>
		private const int PaddingDefault = -1;
		private int paddingLeft = PaddingDefault;
		
		/// <summary>
		/// Indicates the Left-side padding offset added to menu borders.
		/// </summary>
		[LocalizedDescription("LD_UltraContextMenuManager_P_PaddingLeft")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(PaddingDefault)]
		public int PaddingLeft
		{
			get { return this.paddingLeft; }
			set
			{
				if (this.paddingLeft == value)
					return;

				// Valid values are -1 (use the style default), 0 (no padding) or any positive
				// count. Anything below -1 throws.
				if (value < PaddingDefault)
					throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_34"), (object)value, SR.GetString("LE_V2_Exception_35"));

				this.paddingLeft = value;

				this.NotifyPropChange();
			}
		}

		private int paddingRight = PaddingDefault;

		/// <summary>
		/// Indicates the Right-side padding offset added to menu borders.
		/// </summary>
		[LocalizedDescription("LD_UltraContextMenuManager_P_PaddingRight")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(PaddingDefault)]
		public int PaddingRight
		{
			get { return this.paddingRight; }
			set
			{
				if (this.paddingRight == value)
					return;

				if (value < PaddingDefault)
					throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_34"), (object)value, SR.GetString("LE_V2_Exception_35"));

				this.paddingRight = value;

				this.NotifyPropChange();
			}
		}

		private int paddingTop = PaddingDefault;

		/// <summary>
		/// Indicates the Top-side padding offset added to menu borders.
		/// </summary>
		[LocalizedDescription("LD_UltraContextMenuManager_P_PaddingTop")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(PaddingDefault)]
		public int PaddingTop
		{
			get { return this.paddingTop; }
			set
			{
				if (this.paddingTop == value)
					return;

				if (value < PaddingDefault)
					throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_34"), (object)value, SR.GetString("LE_V2_Exception_35"));

				this.paddingTop = value;

				this.NotifyPropChange();
			}
		}

		private int paddingBottom = PaddingDefault;

		/// <summary>
		/// Indicates the Bottom-side padding offset added to menu borders.
		/// </summary>
		[LocalizedDescription("LD_UltraContextMenuManager_P_PaddingBottom")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(PaddingDefault)]
		public int PaddingBottom
		{
			get { return this.paddingBottom; }
			set
			{
				if (this.paddingBottom == value)
					return;

				if (value < PaddingDefault)
					throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_34"), (object)value, SR.GetString("LE_V2_Exception_35"));

				this.paddingBottom = value;

				this.NotifyPropChange();
			}
		}

		private UltraContextMenu menu;
        
        /// <summary>
        /// Set by InstallHook and cleared by the first WM_ENTERMENULOOP that follows. See HookProc.
        /// </summary>
        private bool pendingMenuLoopInit;

        /// <summary>
        /// The collection of MenuItems used by this Context menu manager.
        /// </summary>
		[EditorAttribute("Infragistics.Win.UltraWinDock.Menus.Design.UltraMenuItemCollectionEditor, Infragistics4.Win.v20.1.Design, Version=20.1.20201.12, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_UltraContextMenuManager_P_MenuItems")]
		[LocalizedCategory("LC_Collections")]
		[Browsable(true)]
		[ListBindable(false)]
		public virtual Menu.MenuItemCollection MenuItems
		{
			get
			{
				// Null at design time, because no menu is ever created there.
				if (this.ContextMenu == null)
				{
					return null;
				}

				return this.menu.MenuItems;
			}
		}

		/// <summary>
		/// Determines if MenuItems collection should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeMenuItems()
		{
			return (this.MenuItems != null && this.MenuItems.Count > 0);
		}

		#endregion Properties

		#region Event Handlers

		/// <summary>
		/// Invoked when a property of one of the appearances changes.
		/// </summary>
		/// <param name="propChangeInfo"></param>
		protected virtual void OnSubObjectPropChange(PropChangeInfo propChangeInfo)
		{
			// Looks at the change that started the chain, not at the wrapper notifications around
			// it.
			PropChangeInfo trigger = propChangeInfo.FindTrigger( null );

			if ( trigger.PropId is AppearancePropIds )
			{
				// Only a font change or a swap of the whole appearance marks the items for
				// re-measuring. Other appearance properties leave the sizes flag untouched.
				if ( (AppearancePropIds)trigger.PropId == AppearancePropIds.FontData ||
				     (AppearancePropIds)trigger.PropId == AppearancePropIds.Appearance )
				{
					this.DirtyMenuItemSize();
				}
			}
			else if (trigger.PropId is FontDataPropIds)
			{
				this.DirtyMenuItemSize();
			}
		}

		/// <summary>
		/// Notifies the control of a property change.
		/// </summary>
		protected virtual void NotifyPropChange()
		{
			// Every property change ends up here. It only marks the menus dirty, and the effect
			// shows on the next popup.
			this.DirtyMenuItemSize();
		}

		#endregion Event Handlers

		#region Methods

		/// <summary>
		/// Forces cached sizing information for menu items to be recalculated.
		/// </summary>
		protected internal virtual void DirtyMenuItemSize()
		{
			// This flag is consumed on the next OnPopup of a non-Office2000 menu. Until then,
			// changes do not affect what is shown.
			this.dirtyMenus = true;
		}

		private void ToggleOwnerDrawState(Menu.MenuItemCollection items)
		{
			// Office2000 items stay natively drawn, so they are never switched back to owner draw.
			if (this.Style == MenuStyle.Office2000)
				return;

			// Switching owner draw off and then back on is how the item sizing cached under the
			// previous settings gets discarded. The off step must come first.
			this.ResetOwnerDrawState( false, items );
			this.ResetOwnerDrawState( true, items );
		}

		/// <summary>
		/// Used internally to resolve an appearance.
		/// </summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		
			// Background is merged before Appearance. Whichever is merged first gets the first
			// chance at each property still requested.
			if ( this.HasBackgroundAppearance )
			{
				this.BackgroundAppearance.MergeData( ref appearance, ref requestedProps);
			}

			if ( this.HasAppearance )
			{
				this.Appearance.MergeData( ref appearance, ref requestedProps);
			}
			 
			// The fallback is used only if the property was requested and neither appearance set
			// it. OfficeXP falls back to Window colors and the other styles to Menu colors.
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
			{
				if ( this.Style != MenuStyle.OfficeXP )
                {
                    appearance.BackColor = SystemColors.Menu;
                }
				else
                {
					appearance.BackColor = SystemColors.Window;
                }

				// The flag is cleared so that a later resolve step does not overwrite the
				// fallback.
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) )
			{
				if ( this.Style != MenuStyle.OfficeXP )
                {
                    appearance.BorderColor = SystemColors.MenuText;
                }
				else
                {
					appearance.BorderColor = SystemColors.WindowFrame;
                }

				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			// This copies BackColor, so it must follow the BackColor step above. If BackColor was
			// neither requested nor set, the copy takes whatever AppearanceData holds by default.
			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase ) &&
				( requestedProps & AppearancePropFlags.BorderColor3DBase ) != 0 )
			{
				appearance.BorderColor3DBase = appearance.BackColor;

				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}
		}

		/// <summary>
		/// Internal method that returns the border widths necessary to draw the border style and padding.
		/// </summary>
		protected internal virtual UIElementBorderWidths GetBorderWidth()
		{
			// Border widths come from the resolved style. Each side then gains its padding, where
			// -1 (PaddingDefault) means use the style's own default.
			UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths(this.BorderStyleResolved, Border3DSide.All);
			int paddingLeft = this.PaddingLeft;
			int paddingRight = this.PaddingRight;
			int paddingTop = this.PaddingTop;
			int paddingBottom = this.PaddingBottom;

			switch (this.Style)
			{
				case MenuStyle.Office2000:
				case MenuStyle.Custom:
				case MenuStyle.StandardMenu:
				default:
					{
						// For non-XP styles the default padding is 1 on every side. For example,
						// PaddingLeft = -1 adds 1, and PaddingLeft = 0 adds nothing.
						int effectiveLeftPadding =		(paddingLeft >= 0)		? paddingLeft	: 1;
						int effectiveRightPadding =		(paddingRight >= 0)		? paddingRight	: 1;
						int effectiveTopPadding =		(paddingTop >= 0)		? paddingTop	: 1;
						int effectiveBottomPadding =	(paddingBottom >= 0)	? paddingBottom	: 1;

						widths.Left += effectiveLeftPadding;
						widths.Right += effectiveRightPadding;
						widths.Top += effectiveTopPadding;
						widths.Bottom += effectiveBottomPadding;
					}
					break;
				case MenuStyle.OfficeXP:
					{
						// OfficeXP defaults to no padding on the left and right and 1 on the top
						// and bottom. For example, with all paddings at -1, a border width w
						// becomes w on the left and right and w + 1 on the top and bottom.
						int effectiveLeftPadding;
						if (paddingLeft >= 0)
						{
							effectiveLeftPadding = paddingLeft;
						}
						else
						{
							effectiveLeftPadding = 0;
						}
						int effectiveRightPadding;
						if (paddingRight >= 0)
						{
							effectiveRightPadding = paddingRight;
						}
						else
						{
							effectiveRightPadding = 0;
						}
						int effectiveTopPadding;
						if (paddingTop >= 0)
						{
							effectiveTopPadding = paddingTop;
						}
						else
						{
							effectiveTopPadding = 1;
						}
						int effectiveBottomPadding;
						if (paddingBottom >= 0)
						{
							effectiveBottomPadding = paddingBottom;
						}
						else
						{
							effectiveBottomPadding = 1;
						}

						widths.Left += effectiveLeftPadding;
						widths.Right += effectiveRightPadding;
						widths.Top += effectiveTopPadding;
						widths.Bottom += effectiveBottomPadding;
					}
					break;
			}
			return widths;
		}

		/// <summary>
		/// Method called internally to provide a mechanism for owner drawing the background of the menu window (XPThemes)
		/// </summary>
		/// <param name="e">the default paint args that are passed into the PopupWindowSubclass.WindowMessageCallback method</param>
		/// <returns>true if the background was erased (painted) or false if the default background behavior should be invoked</returns>
		/// <remarks>If your custom class overrides this method and if you have set <see cref="UltraContextMenuManager.BorderStyle"/> property,
		/// then this method should return a value of true if the ClipRectangle property on the paint event arguments intersects the inner
		/// rectangle of the menu (that excludes the border area indicated by the border style)</remarks>
		protected internal virtual bool EraseBackground(PaintEventArgs e)
		{
			// Always reports the background as painted, so the default erase is never used.
			return true;
		}

		/// <summary>
		/// Method called by the subclassed menu to enable owner drawing.
		/// </summary>
		/// <param name="e">the default paint args that are passed into the PopupWindowSubclass.WindowMessageCallback method</param>
		/// <param name="displayRect">Rectangle representing the entire window</param>
		/// <returns>true if no default drawing is to occur</returns>
		protected internal virtual bool NonClientPaint(PaintEventArgs e, Rectangle displayRect)
		{
			AppearanceData appearance = new AppearanceData();
			// All render properties are requested, so the fallbacks in ResolveAppearance fill in
			// whatever neither appearance supplies.
			AppearancePropFlags props = AppearancePropFlags.AllRender;

			this.ResolveAppearance( ref appearance, ref props );

			// The whole window rectangle is filled first and the border is drawn over it.
			// Reversing the order would paint the fill over the border.
			DrawUtility.DrawBackColor( (Control)null,  e.Graphics, ref appearance, displayRect, e.ClipRectangle, true );

			UIElementBorderStyle style = this.BorderStyleResolved;

			DrawBorders(e.Graphics, style, Border3DSide.All, appearance.BorderColor, appearance.BorderColor3DBase, displayRect, e.ClipRectangle, false);

			// Returning true tells the subclass to skip default non-client drawing.
			return true;
		}

        #endregion Methods

        #region Private methods

		private void ResetOwnerDrawState(bool value, Menu.MenuItemCollection items)
		{
			// Walks the whole item tree, depth first. Only UltraMenuItem instances change state,
			// but the children of plain MenuItems are still visited. An empty collection does
			// nothing.
			foreach (MenuItem item in items)
			{
				if (item is UltraMenuItem)
				{
					item.OwnerDraw = value;
				}

				this.ResetOwnerDrawState(value, item.MenuItems);
			}
		}
		/// <summary>
		/// Any failure while installing is swallowed and reported as false. The popup still opens,
		/// with whatever owner-draw state its items already have.
		/// </summary>
		private bool InstallHook()
		{
			// Must be set before the hook can see WM_ENTERMENULOOP, so that the first menu loop
			// after this install does not tear the hook down.
			this.pendingMenuLoopInit = true;

			bool success;
            try
            {
                this.InstallHookUnsafe();
				success = true;
            }
            catch 
            {
                success = false;
            }
            return success;
        }
		/// <summary>
		/// Removal errors are swallowed because this is called from Dispose and from inside
		/// HookProc, where an exception must not escape.
		/// </summary>
		private void RemoveHook()
		{
			try
			{
				this.RemoveHookUnsafe();
			}
			catch {}
		}
		private void InstallHookUnsafe()
        {
            // A second install first drops the existing hook, so at most one hook handle is ever
            // held and none is lost by being overwritten.
            if ( this.hookHandle != System.IntPtr.Zero )
			{
                this.RemoveHookUnsafe();
			}

            if ( this.hookCallBack == null )
            {
                // The delegate is kept in a field because native code holds only a function
                // pointer to it. Without this reference the garbage collector could reclaim the
                // delegate while the hook is still installed.
                this.hookCallBack = new NativeWindowMethods.HookProcCallback(this.HookProc);
            }

            // The hook is thread-local: no module handle, and the current native thread id. Only
            // windows created on this UI thread are seen.
            this.hookHandle = NativeWindowMethods.SetWindowsHookEx(WH_CALLWNDPROC, this.hookCallBack, IntPtr.Zero, System.AppDomain.GetCurrentThreadId());
        }
		private void RemoveHookUnsafe()
        {
            if (this.hookHandle == System.IntPtr.Zero)
                return;

            // remove hook
            NativeWindowMethods.UnhookWindowsHookEx(this.hookHandle);
            // Zero means no hook is installed. InstallHookUnsafe and RemoveHookUnsafe both rely on
            // this.
            this.hookHandle = System.IntPtr.Zero;
        }
		/// <summary>
		/// Runs on this thread for every message sent to a window while the hook is installed. It
		/// subclasses each new popup menu window and takes itself down when the menu loop ends, so
		/// the hook only lives for the span of one popup.
		/// </summary>
		private IntPtr HookProc(int ncode, IntPtr wParam, IntPtr lParam)
		{
			// For a WH_CALLWNDPROC hook, lParam points to a CWPSTRUCT describing the message being
			// sent. Reading it here gives the target window and the message id.
			NativeWindowMethods.CWPSTRUCT s = (NativeWindowMethods.CWPSTRUCT)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(NativeWindowMethods.CWPSTRUCT));

			switch (s.msg)
			{
                #region case WM_CREATE:
                case WM_CREATE :
					{
                        // is the new window a menu popup (#32768 class name)
                        System.Text.StringBuilder sb = new System.Text.StringBuilder(40);
                        // The buffer holds 40 characters. A longer class name is cut short, but
                        // the popup menu class name fits well within that.
                        NativeWindowMethods.GetClassName(s.hWnd, sb, sb.Capacity);

                        if ( sb.ToString().Trim() == "#32768" )
                        {
                            // Every popup window created while the hook is live is subclassed,
                            // including each submenu window, so all levels get the custom
                            // non-client painting.
                            ContextMenuPopupManager.Subclass(this, s.hWnd);
                        }
						break;
					}
                #endregion //WM_CREATE

                #region case WM_ENTERMENULOOP:
                case WM_ENTERMENULOOP:
					{
                        // InstallHook sets this flag just before the popup opens. The first
                        // WM_ENTERMENULOOP after an install clears the flag and keeps the hook.
                        // Any later WM_ENTERMENULOOP seen with the flag already clear removes the
                        // hook.
                        if ( this.pendingMenuLoopInit )
                        {
                            this.pendingMenuLoopInit = false;
                        }
                        else
                        {
                            this.RemoveHook();
                        }
						break;
					}
                #endregion //WM_ENTERMENULOOP

                #region case WM_EXITMENULOOP:
                case WM_EXITMENULOOP:
					{
						// The menu loop has ended, so the hook is no longer needed. It is
						// installed again by the next OnPopup.
						this.RemoveHook();
						break;
					}
                #endregion //WM_EXITMENULOOP
			}
			
			// The message is always passed on to the next hook, whatever case ran above, so other
			// hooks on the thread still see it.
			return NativeWindowMethods.CallNextHookEx(this.hookHandle, ncode, wParam, lParam);
		}
        #endregion Private methods
        
        #region Static methods

		/// <summary>
		/// Method used internally to draw the border
		/// </summary>
		/// <param name="gr">The graphics object to draw the border with.</param>
		/// <param name="style">The border style.</param>
		/// <param name="sides">The sides where the border should be drawn.</param>
		/// <param name="borderColor">The primary border color for the border drawn.</param>
		/// <param name="borderColor3DBase">THe 3D base border color.</param>
		/// <param name="rect">The rectangle to draw the border inside of.</param>
		/// <param name="invalidRect">The invalid rectangle when the border is being drawn.</param>
		/// <param name="flatMode">True if flatmode should be used.</param>
		public static void DrawBorders(Graphics gr, UIElementBorderStyle style, Border3DSide sides, Color borderColor, Color borderColor3DBase, Rectangle rect, Rectangle invalidRect, bool flatMode)
		{
			// The flat-mode adjustment is applied first, so the None/Default test below sees the
			// adjusted style. Neither None nor Default draws anything.
			style = DrawUtility.AdjustBorderStyle(style, flatMode);

			if (style == UIElementBorderStyle.None || style == UIElementBorderStyle.Default)
				return;

			switch (style)
			{
				case UIElementBorderStyle.Dotted:
					{
						ControlPaint.DrawBorder(gr, rect, borderColor, ButtonBorderStyle.Dotted);
						break;
					}
				case UIElementBorderStyle.Dashed:
					{
						ControlPaint.DrawBorder(gr, rect, borderColor, ButtonBorderStyle.Dashed);
						break;
					}
				case UIElementBorderStyle.Solid:
					{
						ControlPaint.DrawBorder(gr, rect, borderColor, ButtonBorderStyle.Solid);
						break;
					}
				case UIElementBorderStyle.Inset:
					{
						// Inset and Outset draw from the 3D base color. The flat styles above draw
						// from borderColor.
						ControlPaint.DrawBorder(gr, rect, borderColor3DBase, ButtonBorderStyle.Inset);
						break;
					}
				case UIElementBorderStyle.Outset:
					{
						ControlPaint.DrawBorder(gr, rect, borderColor3DBase, ButtonBorderStyle.Outset);
						break;
					}
				case UIElementBorderStyle.Raised:
					{
						Color topLeftColor = SystemColors.ControlDark;
						Color bottomRightColor = SystemColors.ControlLightLight;
						ButtonBorderStyle borderStyle = ButtonBorderStyle.Solid;

						// Derived shades are used only when the base differs from
						// SystemColors.Control. Color equality also compares the known-color
						// identity, so an ARGB value that matches Control still takes the derived
						// path.
						if (borderColor3DBase != SystemColors.Control)
						{
							topLeftColor = ControlPaint.Dark(borderColor3DBase);
							bottomRightColor = ControlPaint.LightLight(borderColor3DBase);
						}
                    
						// DrawBorder takes the sides in the order left, top, right, bottom. Raised
						// draws the dark shade on the left and top and the light shade on the
						// right and bottom.
						ControlPaint.DrawBorder(gr, rect, 
							topLeftColor, 1, borderStyle,
							topLeftColor, 1, borderStyle,
							bottomRightColor, 1, borderStyle,
							bottomRightColor, 1, borderStyle);
						break;
					}
				case UIElementBorderStyle.RaisedSoft:
					{
						Color topLeftColor = SystemColors.ControlLightLight;
						Color bottomRightColor = SystemColors.ControlDark;
						ButtonBorderStyle borderStyle = ButtonBorderStyle.Solid;

						if (borderColor3DBase != SystemColors.Control)
						{
							topLeftColor = ControlPaint.LightLight(borderColor3DBase);
							bottomRightColor = ControlPaint.Dark(borderColor3DBase);
						}
                    
						// The same call as Raised with the shades swapped: light on the left and
						// top, dark on the right and bottom.
						ControlPaint.DrawBorder(gr, rect, 
							topLeftColor, 1, borderStyle,
							topLeftColor, 1, borderStyle,
							bottomRightColor, 1, borderStyle,
							bottomRightColor, 1, borderStyle);
						break;
					}
				case UIElementBorderStyle.Etched:
					{
						// first pass
						for (int i = 0; i < 2; i++)
						{
							Color topLeftColor = SystemColors.ControlDark;
							Color bottomRightColor = SystemColors.ControlLightLight;
							ButtonBorderStyle borderStyle = ButtonBorderStyle.Solid;

							if (borderColor3DBase != SystemColors.Control)
							{
								topLeftColor = ControlPaint.Dark(borderColor3DBase);
								bottomRightColor = ControlPaint.LightLight(borderColor3DBase);
							}

							// The second pass swaps the shades and moves in one pixel, which gives
							// the etched groove. For example, a 100x50 rectangle at (0,0) gets its
							// inner pass at (1,1), sized 98x48. The rectangle is a struct
							// parameter, so the caller's value is not changed.
							if (1 == i)
							{
								Color tmpColor = topLeftColor;
								topLeftColor = bottomRightColor;
								bottomRightColor = tmpColor;
                        
								rect.Inflate(-1, -1);
							}

							ControlPaint.DrawBorder(gr, rect, 
								topLeftColor, 1, borderStyle,
								topLeftColor, 1, borderStyle,
								bottomRightColor, 1, borderStyle,
								bottomRightColor, 1, borderStyle);
						}
						break;
					}
			}
		}
		#endregion Static methods
    
		#region Platform integration

		#region About

		/// <summary>
		/// This property is for internal use only. It is used to determine if the associated component has been licensed.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ParenthesizePropertyName( true )]
		[DesignOnly( true )]
		[LocalizedDescription("LD_UltraContextMenuManager_P_About")]
		[LocalizedCategory("LC_Design")]
		[Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
		public object About
		{
    		// Always null. It exists only as a design-time anchor for the about-dialog editor.
    		get { return null; }
		}

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion About

		#endregion Platform integration

		#region ContextMenu

        /// <summary>
        /// Returns or sets the context menu whose items are drawn by this manager.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public UltraContextMenu ContextMenu
        {
            get 
			{ 
				// At design time no menu is created, so ContextMenu and MenuItems return null
				// there. At run time the first read creates one owned by this manager.
				if (!this.DesignMode && this.menu == null)
				{
					this.menu = new UltraContextMenu();
					// The owner link lets the menu reach this manager's style and hook from
					// OnPopup.
					this.menu.Owner = this;
				}

				return this.menu; 
			}
            set { this.menu = value; }
        }  
		#endregion
	}
}
