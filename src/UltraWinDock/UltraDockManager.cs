using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.Remoting;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using System.Resources;
using System.Configuration;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;

namespace Infragistics.Win.UltraWinDock
{							
	/// <summary>
    /// Provides a container for the <see cref="DockAreasCollection">dock areas</see> in which <see cref="DockableControlPane">dockable panes</see> may be placed. Also manages unpinned tab areas, the auto-hide flyout, and miscellaneous <see cref="DockablePaneBase">pane</see> and <see cref="DockAreaPane">dock area pane</see> functionality. A single UltraDockManager component can manage multiple forms.
	/// </summary>
	[Serializable]
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[ToolboxBitmap(typeof(UltraDockManager), "ToolboxBitmaps.CLR2.UltraDockManager.png")]
	[InfragisticsObsoleteAttribute("UltraDockManager")]
	[Infragistics.Shared.ResDescriptionAttribute("LD_UltraDockManager")]
    [DefaultProperty("DockAreas")]
	[DefaultEvent("BeforeDockChange")]

	[DesignerSerializer(
		"Infragistics.Win.UltraWinDock.Design.DockManagerSerializer, Infragistics4.Win.v20.1.Design, Version=20.1.20201.12, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
		"System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]

    [Designer("Infragistics.Win.UltraWinDock.Design.UltraDockManagerDesigner, Infragistics4.Win.v20.1.Design, Version=20.1.20201.12, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    [Infragistics.Shared.ResPropertyTabCaptionAttribute("DockablePanesPropertyPageTabCaption", typeof(Infragistics.Win.UltraWinDock.Design.DockablePanesPropertyPage))]
    [PropertyTab(typeof(Infragistics.Win.UltraWinDock.Design.ControlPanePropertyTab), PropertyTabScope.Document)]
    [ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
    public partial class UltraDockManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, IPersistComponentSettings
    {
		#region Constants
		internal const int UnsetGrabHandleExtent = 0;
		private static readonly Size DefaultImageSize = new Size( -1, -1 );
		private readonly Size MinimumImageSize = new Size( -1, -1 );
		private static readonly Size DefaultResolvedImageSize = new Size( 16, 16 );
		internal static readonly Size DefaultImageSizeCaption = new Size( 16, 16 );
		#endregion //Constants

        #region Private and Internal Members			
		private DockEventManager				eventManager = null;

        // The host control that is being managed by this UltraDockManager control.
		private ContainerControl				hostControl = null;

		/// <summary>
		/// The <see cref="UltraWinDock.AppearancesCollection"/> instance that contains <see cref="AppearanceData"/> that 
		/// can be referenced by the various UI elements maintained by this instance.
		/// </summary>
		private AppearancesCollection					appearances = null;

        /// <summary>
        /// The <see cref="DockableControlPane"/> that currently has input focus.
        /// </summary>
        private DockableControlPane					activePane = null;

		private const int							AutoHideDelayDefault					= 500;
        private const UIElementBorderStyle			BorderStyleUnpinnedTabAreaDefault		= UIElementBorderStyle.None;
        private const UIElementBorderStyle			BorderStyleSplitterBarsDefault			= UIElementBorderStyle.None;
        private const DragWindowStyle				DragWindowStyleDefault					= DragWindowStyle.Outline;

        private UIElementBorderStyle				borderStyleUnpinnedTabArea				= UIElementBorderStyle.None;
        private UIElementBorderStyle				borderStyleSplitterBars					= UIElementBorderStyle.None;

		private DragWindowStyle						dragWindowStyle;		

		// Settings controlling the default pane and group settings.
		//
		private DockableControlPanesCollection		controlPanes					= null;
		private PaneSettings						defaultPaneSettings				= null;
		private GroupSettings						defaultGroupSettings			= null;

		private ImageList							imageList;
		private DockAreasCollection					dockAreas;

		private const ScaleImage					ScaleImagesDefault = ScaleImage.OnlyWhenNeeded;
		private const bool							ShowFloatingWindowsDefault = true;
		private const bool							ShowPinButtonDefault = true;
		private DefaultableBoolean					showMenuButton = DefaultableBoolean.Default;
		private const bool							ShowCloseButtonDefault = true;

		// ShowMaximizeButton and ShowMinimizeButton deafult to false because the
		// 2.00 docking/floating window implementation applied different rules
		// to displaying them in relation to the UseOsNonClient setting.
		//
		private const bool							ShowMaximizeButtonDefault = false;
		private bool								showMaximizeButton = ShowMaximizeButtonDefault;
		private const bool							ShowMinimizeButtonDefault = false;
		private bool								showMinimizeButton = ShowMinimizeButtonDefault;
		private const bool							ShowToolTipsDefault = true;
		private AppearanceHolder					splitterBarAppearanceHolder = null;
		private const int							SplitterBarWidthDefault = 5;
		private AppearanceHolder					unpinnedTabAreaAppearanceHolder = null;
		private const bool							UseDefaultContextMenusDefault = true;
		private DefaultableBoolean					showUnpinnedTabAreas = DefaultableBoolean.Default;
		private UIElementButtonStyle				captionButtonStyle = UIElementButtonStyle.Default;

		// The hot-tracking setting determines whether the panes are 'hot-tracked'
		// as the cursor passes over them and whether auto-hide panes are
		// displayed and 'hot-tracked' as the cursor passes over their tabs.
		//
		private const bool							HotTrackingDefault = true;
		private const double						DragWindowOpacityDefault = 0.5;
		private static readonly Color				DragWindowColorDefault = SystemColors.Highlight;

		/// <summary>
		/// Gets set to the <see cref="DockablePaneBase"/> over which the mouse is currently hovering.
		/// </summary>
		private DockablePaneBase hotTrackingPane;

		/// <summary>
		/// Gets set to the <see cref="HotTrackPaneArea"/> that specifies the area of the <see cref="hotTrackingPane"/> over which the mouse is hovering.
		/// </summary>
		private HotTrackPaneArea hotTrackingArea;

		// Appearance-realted settings.
		//
		private const CaptionButtonAlignment			CaptionButtonAlignmentDefault	= CaptionButtonAlignment.Far;
		private CaptionButtonAlignment					captionButtonAlignment			= CaptionButtonAlignment.Far;
		private const bool								ShowDisabledButtonsDefault		= true;

		/// <summary>
		/// Count that specifies how many times the <see cref="SuspendLayout"/> and <see cref="ResumeLayout()"/> methods must be called before the <see cref="Layout"/> event is raised.
		/// </summary>
		private int layoutSuspendCount = 0;

		private const AnimationSpeed AnimationSpeedDefault = AnimationSpeed.StandardSpeed;
		private const bool AnimationEnabledDefault = true;

		private const WindowStyle WindowStyleDefault = WindowStyle.Default;
		private WindowStyle windowStyle = WindowStyleDefault;

		private CaptionStyle						captionStyle = CaptionStyle.Default;
		private const bool							AllowDropDefault = true;
		private const bool							CompressUnpinnedTabsDefault = true;
		private Infragistics.Win.UltraWinTabs.TabStyle  unpinnedTabStyle = TabStyle.Default;
		private const UnpinnedTabHoverAction		UnpinnedTabHoverActionDefault = UnpinnedTabHoverAction.Flyout;
		private UnpinnedTabHoverAction				unpinnedTabHoverAction = UnpinnedTabHoverActionDefault;
		private const DockAreaLayoutStyle			LayoutStyleDefault = DockAreaLayoutStyle.Standard;
		private DockAreaLayoutStyle					layoutStyle = LayoutStyleDefault;
		private NavigatorSettings					navigatorSettings = null;

		private int									verticalCaptionGrabHandleHeight		= UnsetGrabHandleExtent;
		private int									horizontalCaptionGrabHandleWidth	= UnsetGrabHandleExtent;

		private DragIndicatorStyle dragIndicatorStyle;

		private UnpinnedTabArea[]					tabAreas;
		private Size								imageSizeCaption;
		private Size								imageSizeTab;
		private ScaleImage							scaleImages;
		private bool								showFloatingWindows;
		private bool								showPinButton;
		private bool								showCloseButton;
		private bool								showToolTips;
		private bool								useDefaultContextMenus;
		private bool								hotTracking;
		private bool								showDisabledButtons;
		private bool								animationEnabled;
		private bool								allowDrop;
		private bool								compressUnpinnedTabs;
		private int									splitterBarWidth;
		private int									autoHideDelay;
		private int									panesCollectionVersion;
		private int									lastCheckedPanesCollectionVersion;
		private double								dragWindowOpacity;
		private Color								dragWindowColor;
		private Color								imageTransparentColor;
		private AnimationSpeed						animationSpeed;
		private string								settingsKey;
		private DateTime							timeOfPrevBeginInit;

		private const bool DefaultHideFloatingPanesWhenDeactivated = false;
		private bool hideFloatingPanesWhenDeactivated = DefaultHideFloatingPanesWhenDeactivated;

		#region Appearance-related

		/// <summary>
		/// A collection of <see cref="AutoHideControl"/> objects that have not been assigned to any host controls.
		/// </summary>
		private ArrayList						uninitializedTabAreas = null;

		/// <summary>
		/// A reference to the active auto-hide control.
		/// </summary>
		private AutoHideControl					autoHideControl = null;

		#endregion //Appearance-related

		#region Collections

		/// <summary>
		/// A collection of the <see cref="WindowDockingArea"/> instances owned by this instance.
		/// </summary>
		private ArrayList						windowDockingAreas = null;

		/// <summary>
		/// A collection of the <see cref="DockableWindow"/> instances owned by this instance.
		/// </summary>
		private ArrayList						dockableWindows = null;

		/// <summary>
		/// A collection of the <see cref="FloatingWindow"/> instances owned by this instance.
		/// </summary>
		private ArrayList						floatingWindows = null;

		/// <summary>
		/// A collection of the <see cref="MdiChildFormBase"/> instances owned by this instance.
		/// </summary>
		private ArrayList						mdiChildForms;

		/// <summary>
		/// A collection of discarded <see cref="DockableWindow"/> instances.
		/// </summary>
		private ArrayList						unusedDockableWindows = null;

		/// <summary>
		/// A collection of discarded <see cref="WindowDockingArea"/> instances.
		/// </summary>
		private ArrayList						unusedWindowDockingAreas = null;

		/// <summary>
		/// A collection of discarded <see cref="FloatingWindow"/> instances.
		/// </summary>
		private ArrayList						unusedFloatingWindows = null;



		/// <summary>
		/// Custom images associated with a <see cref="PaneButtonAction"/> value.
		/// </summary>
		private Image[]							paneButtonImages = null;
        /// <summary>
		/// Streams containing custom images associated with a <see cref="PaneButtonAction"/> value.
		/// </summary>
		private System.IO.Stream[]				paneButtonImageStreams = null;

		#endregion //Collections

		// The license for this instance.
		//
		private UltraLicense					license = null;

		// The container associated with this instance
		//
		private IContainer						container = null;

		// Construct Event handlers to pass to SubObjectPropChanged methods.
		//
		private SubObjectPropChangeEventHandler  subObjectPropChangeHandler	= null;	

		// Indicates whether the operating system supports layered windows.
		//
		private static readonly bool			areLayeredWindowsSupported;
		
        /// <summary>
        /// Indicates whether the control was initialized through a BeginInit call.
        /// </summary>
        private bool							initializing					= false;
		
		// a Hashtable used to look up Panes (ControlPanes) according to the key assigned to their control
		/// <summary>
		/// A hashtable used to look up Panes according to the key assigned to their control.
		/// </summary>
        private HybridDictionary				panesCollection					= null;

		// used by the UltraDockManager to determine if it is being Disposed.
		// Since it will be null if it has been disposed, make a bool and set it to false.
		// This is to speed up the disposing of the UltraDockManager.
		private bool							isDisposing						= false;

		// This property gets the applicable toolTip for the UltraDockManager
		//
        private ToolTip							tooltip							= null;

		// Event handlers for the Form.Deactivate, Form.Activate, Form.Load events.
		//
		private EventHandler					formDeactivateHandler			= null;
		private EventHandler					formActivateHandler				= null;
		private EventHandler					formLoadHandler					= null;

		// Manager for all drag operations that users may perform with the UltraDockManager Control
		//
		private DragManager						dragManager						= null;

		private bool							isHostFormActive				= false;
		private Form							hookedHostControlForm			= null;
		private Infragistics.Win.IGControls.ContextMenuManager	contextMenuManager			= null;
		// This is an event handler that will be attached to each menu item. This approach is taken since
		// we cannot add a message filter to a form in a MDI environment. It will be a non-modal (i.e. not
		// with window hook).
		//
		private EventHandler					menuItemClickHandler			= null;

		private bool					initializingComponent					= false;

		// Indicates whether the operating system is Windows XP or later.
		private static readonly bool			isXP							= false;

		// used to track the last entered element to determine if any hottracking needs to be done.
		//
		private UIElement						lastEnteredElement				= null;
		
		private bool							hideFloatingWindows				= false;

		// Added to keep track of the element the mouse was just hovering over.
		// This is to keep the active panel from changing when the mouse passes over another panel which should not be auto-activated.
		//
		private UIElement						dragOverElement					= null;
		
		/// <summary>
		/// Indicates if the dock manager is currently loading its settings from a persisted serialization stream.
		/// </summary>
		private bool							isLoadingFromStream				= false;
		
		/// <summary>
		/// Used to indicate if the DockManager is currently unpinning from the auto-hide area to a non-auto-hide area
		/// </summary>
		private bool							isUnpinning						= false;

		/// <summary>
		/// Used to indicate if the DockManager is currently pinning from a non-auto-hide area to the auto-hide area
		/// </summary>
		private bool							isPinning						= false;
		
		/// <summary>
		/// Indicates if the dock manager is currently saving its settings to a persisted serialization stream.
		/// </summary>
		private bool							isSerializing					= false;
		private UnpinnedTabAreaInfo[]			serializedUnpinnedInfo			= null;

		/// <summary>
		/// A count that specifies how many events that affect the layout of the hosting control are currently suspended.
		/// </summary>
		private int hostControlLayoutCount = 0;

        /// <summary>
        /// An <see cref="IAsyncResult"/> instance returned <see cref="Control.BeginInvoke(Delegate)"/>. 
        /// </summary>
        private IAsyncResult delayedOverlayInvalidation = null;

		/// <summary>
		/// Indicates the <see cref="DockableGroupPane"/> being unpinned.
		/// </summary>
		private DockableGroupPane groupBeingUnpinned = null;

		/// <summary>
		/// Indicates the <see cref="DockableControlPane"/> being unpinned.
		/// </summary>
		private DockableControlPane unpinnedPaneToDisplay = null;

		private DockableGroupPane groupBeingPinned = null;

		private DockableControlPane pinnedPaneToDisplay = null;

        /// <summary>
		/// Indicates whether the <see cref="UltraDockManager"/> saves its settings when the <see cref="UltraDockManager.SaveComponentSettings"/> method is called.
		/// </summary>
		private bool							saveSettings = false;

        /// <summary>
		/// Holds user-scoped application settings that can be stored and retrieved by <see cref="UltraDockManager.SaveComponentSettings"/> and <see cref="UltraDockManager.LoadComponentSettings"/> calls, respectively.
		/// </summary>
		private UltraDockManager.UltraDockManagerApplicationSettings settings;

        /// <summary>
		/// Indicates how the settings from the dock manager are stored (deserialization or XML) when <see cref="UltraDockManager.SaveComponentSettings"/> is called.
		/// </summary>
		private SaveSettingsFormat saveSettingsFormat;

		/// <summary>
		/// Set to true while the <see cref="UltraDockManager"/> is removing unreferenced <see cref="DockAreaPane"/> instances.
		/// </summary>
		private bool isRemovingUnreferencedDockAreas = false;

		/// <summary>
		/// Set to true while the <see cref="UltraDockManager"/> is being toggled between MDI/NonMdi ChildWindow <see cref="WindowState"/>.
		/// </summary>
		private bool isTogglingMdiChildState          = false;

		private bool isShowingNavigator = false;

		/// <summary>
		/// Used to keep track of whether or not we have registered with the message filter.
		/// </summary>
		private bool messageFilterActive = false;

		private NavigatorForm navigatorForm = null;

		// Keep track of the active pane since we're not supposed to change the active pane
		// while closing the pane.
		private DockableGroupPane activeGroupBeingClosed = null;

        private ArrayList iconImagesAndStreamsList;

		// This flag is to prevent recursion when activating a pane.
		//
		private bool isActivatingPane = false;

		private int isInViewEventsSuspendedCount = 0;

		// Restrict the ShowSelection behavior, when code programatically activates a pane
		private bool preventPaneSelectionOnFocus = false;

		// In the UltraToolbars Manager there is logic to set the ForeColor and Font of the
		// menu popup when the parent form is a MdiParent and the child forms don't have
		// menus - it applies the visual settings from the child form to the toolbars manager
		// parent form. As part of this we also hook the activate event on the 
		// child form since that is the point in time at which we can get the font of the
		// active MdiChildForm. A similar issue was raised for the UltraStatusBar. In
		// this case, we need to listen for when the MdiChild form is activated or 
		// deactivated and raise VisualSettingsChanged.
		//
		private List<MdiChildFormBase> childFormsToShow;
		private Form hookedMdiParent;

		private bool saveComponentSettingsAlreadyTriggered;
		private bool isResuming;
		private UIElement elementFromPoint;
		private bool isUnhooking;
		private bool isUnhookingDuringDispose;
		private bool isCheckingActivePane;
		private ControlParentManager parentManager;
		private Form hookedHostFormParent;
		private int validateChildrenCount;
		private List<DockControlBase> validateChildrenList;
		private bool initializingCollections;
		private bool loadingBaseClassSettings;
		private ArrayList inheritedPaneIds;
		private System.IO.MemoryStream msDockManager;
		private IAsyncResult checkDragDropInvoke;
		#endregion //Private and Internal Members

		#region Event Keys

        // Event static key
        //
		private static readonly object EventAfterDockChange = new object();

        // Event static key
		//
		private static readonly object EventAfterPaneButtonClick = new object();

        // Event static key
		//
		private static readonly object EventAfterSplitterDrag = new object();

        // Event static key
        //
		private static readonly object EventBeforeDockChange = new object();

        // Event static key
        //
        private static readonly object EventBeforeDockChangeStart = new object();

        // Event static key
		//
		private static readonly object EventBeforePaneButtonClick = new object();

        // Event static key
		//
		private static readonly object EventBeforeSplitterDrag = new object();

		// Event static key
		//
		private static readonly object EventDoubleClickSplitterBar = new object();

        // Event static key
        //
		private static readonly object EventInitializePane = new object();

		private static readonly object EventPaneActivate = new object();

        private static readonly object EventPaneDeactivate = new object();

        // Event static key
        //
        private static readonly object EventBeforeToggleDockState = new object();

        private static readonly object EventAfterToggleDockState = new object();

		private static readonly object EventBeforeShowFlyout = new object();

		private static readonly object EventAfterHideFlyout = new object();

		private static readonly object EventBeforeNavigatorDisplayed = new object();

		private static readonly object EventInitializeNavigatorItem = new object();

		private static readonly object EventInitializeNavigatorItemDescription = new object();

		private static readonly object EventAfterNavigatorClosed = new object();

        private static readonly object EventPaneDisplayed = new object();

		private static readonly object EventPaneHidden = new object();

		#endregion //Event Keys

		#region Static Constructor
		static UltraDockManager()
		{
			System.OperatingSystem os = System.Environment.OSVersion;

			if (os.Platform != System.PlatformID.Win32NT || os.Version.Major <= 4)
			{
				areLayeredWindowsSupported = false;
				isXP = false;
				return;
			}

			isXP = os.Version.Major > 5 || (os.Version.Major == 5 && os.Version.Minor >= 1);

			try
			{
				areLayeredWindowsSupported = System.Windows.Forms.OSFeature.Feature.IsPresent(System.Windows.Forms.OSFeature.LayeredWindows);
			}
			catch
			{
				areLayeredWindowsSupported = false;
			}
		}
		#endregion //Static Constructor

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the UltraDockManager class
		/// </summary>
		public UltraDockManager()
			: base()
		{
            this.autoHideDelay	= AutoHideDelayDefault;            
            this.imageSizeCaption	= DefaultImageSize;
            this.imageSizeTab		= DefaultImageSize;

            this.scaleImages		= ScaleImage.OnlyWhenNeeded;
            this.showFloatingWindows	= UltraDockManager.ShowFloatingWindowsDefault;
            
            this.showPinButton			= UltraDockManager.ShowPinButtonDefault; 
            this.showCloseButton		= UltraDockManager.ShowCloseButtonDefault;           
            this.showToolTips			= UltraDockManager.ShowToolTipsDefault;            
            this.splitterBarWidth		= UltraDockManager.SplitterBarWidthDefault;            
            this.useDefaultContextMenus = UltraDockManager.UseDefaultContextMenusDefault;
            this.hotTracking			= UltraDockManager.HotTrackingDefault;
            
            this.dragWindowOpacity	= UltraDockManager.DragWindowOpacityDefault;
            this.dragWindowColor	= UltraDockManager.DragWindowColorDefault;
            
            this.showDisabledButtons	= UltraDockManager.ShowDisabledButtonsDefault;
            
            this.animationSpeed			= UltraDockManager.AnimationSpeedDefault;
            this.animationEnabled		= UltraDockManager.AnimationEnabledDefault;

            this.imageTransparentColor	= Color.Transparent;

            this.allowDrop				= true;
            this.compressUnpinnedTabs	= true;

			this.tabAreas = new UnpinnedTabArea[ 4 ];
			this.panesCollectionVersion = 0 - int.MaxValue;
			this.lastCheckedPanesCollectionVersion = int.MinValue;

			this.settingsKey = "";

			this.timeOfPrevBeginInit = System.DateTime.MinValue;

			try
			{
				// Set the license for this instance if one is available.
				//
				this.license = System.ComponentModel.LicenseManager.Validate(
					typeof( UltraDockManager ), this ) as UltraLicense;
			}
			catch(System.IO.FileNotFoundException)
			{
				// If the "other" assembly cannot be found in the calling assembly do not return
				// a license object. This will allow design-time support to go to Editor-Mode
				// Avoids the runtime error: Could not load file or assembly 'other' or one of its dependencies.
				// The system cannot find the file specified.
			}

            Office2007ColorTable.ColorSchemeChanged += new EventHandler(OnOffice2007ColorSchemeChanged);
		}
		#endregion //Constructor		

		#region Constructor - 2
		/// <summary>
		/// Initializes a new instance of the UltraDockManager class and adds it to the specified container.
		/// </summary>
		public UltraDockManager(IContainer container): this()
		{
			this.container = container;
			if(this.container != null)
			{
				this.container.Add(this);
			}
		}
		#endregion //Constructor - 2

        #region  Save/Load Settings

		private bool LoadComponentSettingsFromXml()
		{
			bool isLoaded = false;

			string xmlData = this.Settings.XmlData;

			if (xmlData != null && xmlData.Length > 0)
			{
				System.IO.MemoryStream stream = new System.IO.MemoryStream();

				try
				{
					System.IO.StreamWriter sw = new System.IO.StreamWriter(stream);
					sw.Write(xmlData);
					sw.Flush();

					stream.Position = 0;

					try
					{
						this.LoadFromXML(stream);
						isLoaded = true;
					}
                    catch
					{
						// don't let the exception propogate if we could not load
						// the data
					}
				}
				finally
				{
					if (stream != null)
						stream.Dispose();
				}
			}

			return isLoaded;
		}
		#endregion  //Save/Load Settings

		#region Xml Storage

		/// <summary>
		/// Saves the <see cref="UltraDockManager"/> settings to an XML file.
		/// </summary>
		/// <param name="stream"></param>
		/// <remarks>This API saves all the Dock panes to an xml string..</remarks>
		/// <seealso cref="LoadFromXML(Stream)"/>
		/// <seealso cref="LoadFromXML(string)"/>
		public void SaveAsXML( Stream stream )
		{
			this.SaveAsXmlHelper( stream );		
		}


		/// <summary>
		/// Saves the <see cref="UltraDockManager"/> settings to an XML file.
		/// </summary>
		/// <param name="filename"></param>
		/// <seealso cref="LoadFromXML(Stream)"/>
		/// <seealso cref="LoadFromXML(string)"/>
		public void SaveAsXML( string filename )
		{
			System.IO.FileStream fileStream = new System.IO.FileStream( filename, System.IO.FileMode.Create, System.IO.FileAccess.Write );

			try
			{
				this.SaveAsXmlHelper( fileStream );
			}
			finally
			{
                fileStream.Dispose();
			}
		}

		/// <summary>
		/// Helper function that save the dock panes according to the specified 
		/// </summary>
		/// <param name="stream">Stream to which to save the settings data.</param>
		private void SaveAsXmlHelper( Stream stream )
		{
			if ( stream == null )
				throw new System.ArgumentNullException( SR.GetString( "LE_V2_Exception_44" ) );

            IFormatter xmlFormatter = this.GetSoapFormatter();
            xmlFormatter.Serialize(stream, this);
		}

		/// <summary>
		/// Loads <see cref="UltraDockManager"/> settings from an xml.
		/// </summary>
		/// <param name="stream"></param>		
		/// <seealso cref="LoadFromXML(string)"/>
		/// <seealso cref="SaveAsXML(Stream)"/>
		/// <seealso cref="SaveAsXML(string)"/>
		public void LoadFromXML( Stream stream )
		{
			this.LoadFromXmlHelper( stream );
		}


		/// <summary>
		/// Loads <see cref="UltraDockManager"/> settings from an xml.
		/// </summary>
		/// <param name="filename"></param>		
		/// <seealso cref="LoadFromXML(Stream)"/>
		/// <seealso cref="SaveAsXML(Stream)"/>
		/// <seealso cref="SaveAsXML(string)"/>		
		public void LoadFromXML( string filename )
		{			
			System.IO.FileStream fileStream = new System.IO.FileStream( filename, System.IO.FileMode.Open, System.IO.FileAccess.Read );

			try
			{
				this.LoadFromXmlHelper( fileStream );
			}
			finally
			{
                fileStream.Dispose();
			}
		}

		/// <summary>
		/// Prepares a serialization object for SOAP serialization and loads the object from the specified stream.
		/// </summary>
		/// <param name="stream"></param>
		private void LoadFromXmlHelper( Stream stream )
		{
			// set up the serializer
            IFormatter soapFormatter = this.GetSoapFormatter();

			// load the content of the file into soap message
			this.LoadHelper( stream, soapFormatter );
		}

        /// <summary>
        /// Returns a soap formatter that can serialize/deserialize a UltraDockManager instance and
        /// its sub-objects.
        /// </summary>
        /// <returns>A formatter to read/write the UltraDockanager instance to/from a stream.</returns>
        private IFormatter GetSoapFormatter()
        {
            SoapFormatter soapFormatter = new SoapFormatter();

            // Use simple assembly format to avoid assembly loading errors
            soapFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
            return soapFormatter;
        }

		#endregion // Xml Storage
	}
}
