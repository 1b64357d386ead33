/*
 * Wraps a single IGContextMenu and keeps it in step with the manager: each style, image, shortcut,
 * touch or zoom setter stores the value here and also writes it to that menu. The inner menu's
 * Collapse and Popup events, and its two appearance-resolving events, are passed on through this
 * manager. The manager subscribes to the inner menu's appearance events only while handlers are
 * attached. Static helpers assign, clear, read and show Windows Forms context menus on any
 * control, and turn legacy Shortcut values into Keys combinations. Internal helpers read check
 * state, images, indexes and shortcut text from ToolStrip items. They find the owning
 * ContextMenuItem through IProvideContextMenuItem, which the two small ToolStrip subclasses at the
 * end implement.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Shared;
using System.Reflection;
using Infragistics.Components.Styling;

#endregion Using directives

namespace Infragistics.Win.IGControls
{
	/// <summary>
	/// A component that allows you to manage a collection of <see cref="ContextMenuItem"/>'s.
	/// </summary>
	public class ContextMenuManager : IGControls.ContextMenuItemBase
	{
		#region Private Members

		/// <summary>
		/// Created once in the constructor and never replaced. Every settings setter below writes
		/// through to it, and ViewItems hands its item collection to the base class.
		/// </summary>
		private readonly IGContextMenu contextMenu;
		internal const string CONTEXTMENUITEM_SEPARATOR_TEXT = "-";
		private ImageList imageList = null;
		private RightToLeft rightToLeft;
		private bool showShortcuts;
		private bool touchMetricsEnabled = false;
		/// <summary>
		/// Cached answer for WindowsFormsContextMenuExists; null until that property is first read.
		/// </summary>
		private static bool? windowsFormsContextMenuExists;
	    /// <summary>
	    /// Set once by the static constructor. It stays null when the ToolBar type cannot be
	    /// resolved, and IsWindowsFormsToolBar then answers false.
	    /// </summary>
	    private static Type windowsFormsToolbarType;
		/// <summary>
		/// Held here and written to the inner menu only by the Style setter; the constructor does
		/// not copy it across.
		/// </summary>
		private MenuStyle style = MenuStyle.OfficeXP;
		/// <summary>
		/// Default means the value is decided from Style; see HighlightDisableItemsResolved.
		/// </summary>
		private DefaultableBoolean highlightDisableItems = DefaultableBoolean.Default;
        /// <summary>
        /// Sixteen by sixteen, also used as the starting value of ImageSize.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate", Justification = "Static constructor needed to allow access to Vista dependant properties.")]
        internal static readonly Size ImageSizeDefault = new Size( 16, 16 );
		/// <summary>
		/// Nullable and starts at 1.0, meaning no zoom. Like the other settings, it reaches the
		/// inner menu only through its setter.
		/// </summary>
		private float? zoomFactor = 1.0f;

		private Size imageSize = ImageSizeDefault;

		/// <summary>
		/// Combined delegate behind Collapse; null when no handler is attached.
		/// </summary>
		private EventHandler collapseEventHandler;

        /// <summary>
        /// Backing delegates for the two appearance events. Their add and remove accessors keep the
        /// inner menu hooked only while these are non-null.
        /// </summary>
        private EventHandler<IGMenuResolveAppearanceEventArgs> ResolveOwnerStyledMenuAppearanceEventHandler;
        private EventHandler<IGMenuItemResolveAppearanceEventArgs> ResolveOwnerStyledMenuItemAppearanceEventHandler;

		#endregion //Private Members

		#region Constructor
		/// <summary>
		/// Creates a new <see cref="ContextMenuManager"/>
		/// </summary>
		public ContextMenuManager( )
		{
			// The Collapse and Popup accessors hook the inner menu when their first handler arrives;
			// OnDispose unhooks it.
			this.contextMenu = new IGContextMenu( );
			this.contextMenu.manager = this;
		}

		#endregion //Constructor

        #region Static constructor

		static ContextMenuManager()
		{
			// Builds an assembly-qualified name from the assembly that holds Control. Type.GetType
			// returns null rather than throwing when the type is absent, so IsWindowsFormsToolBar
			// then answers false.
			windowsFormsToolbarType = Type.GetType("System.Windows.Forms.ToolBar, " + typeof(Control).Assembly.FullName);
        }

		#endregion //Static constructor	
    
		#region Unhooking Events

		#region Collapse event

		private void OnCollapse()
		{
			// Raises Collapse with empty arguments. Used both when the inner menu collapses and
			// after Show returns.
			this.OnCollapse( EventArgs.Empty );
		}

		/// <summary>
		/// Called when a popup is no longer popped up.
		/// </summary>
		protected virtual void OnCollapse( EventArgs e  )
		{
			// Handlers receive the manager, not the inner menu, as the sender.
			if ( null != this.collapseEventHandler )
				this.collapseEventHandler( this, e );
		}

		/// <summary>
		/// Adapter with the event-handler signature, so it can be attached to the inner menu's
		/// Collapse event.
		/// </summary>
		private void OnCollapse( object sender, EventArgs e  )
		{
			this.OnCollapse();
		}

		/// <summary>
		/// Called when the embeddable item has collapsed.
		/// </summary>
        [ SRDescription("DelegateDescriptionCollapse")]
		public event EventHandler Collapse
		{
			add
			{
				// Hooks the inner menu when the first handler arrives.
				if ( null == this.collapseEventHandler )
					this.HookCollapseEvent( true );

				this.collapseEventHandler = (EventHandler)System.Delegate.Combine( this.collapseEventHandler, value );
			}
			remove
			{
				this.collapseEventHandler = (EventHandler)System.Delegate.Remove( this.collapseEventHandler, value );

				// Unhooks the inner menu once no handlers remain.
				if ( null == this.collapseEventHandler )
					this.HookCollapseEvent( false );
			}
		}		
		#endregion // Collapse event

        #region ResolveOwnerStyledMenuAppearance event

        /// <summary>
        /// Passes the inner menu's request on with the manager as sender. Handlers change
        /// e.Appearance in place, and the caller reads it back afterward.
        /// </summary>
        internal void OnResolveOwnerStyledMenuAppearance( object sender, IGMenuResolveAppearanceEventArgs e )
        {
            if (this.ResolveOwnerStyledMenuAppearanceEventHandler != null)
                this.ResolveOwnerStyledMenuAppearanceEventHandler(this, e);
        }

        /// <summary>
        /// Provides an opportunity to resolve the appearance used to draw the owner styled menu.
        /// </summary>
        [ SRDescription("DelegateDescriptionIGMenuResolveAppearance")]
        public event EventHandler<IGMenuResolveAppearanceEventArgs> ResolveOwnerStyledMenuAppearance
        {
            add
            {
                // Subscribes to the inner menu only on the first handler, so a menu with no
                // handlers does no forwarding work.
                if (this.ResolveOwnerStyledMenuAppearanceEventHandler == null)
                    this.HookResolveOwnerStyledMenuAppearanceEvent(true);

                this.ResolveOwnerStyledMenuAppearanceEventHandler = (EventHandler<IGMenuResolveAppearanceEventArgs>)System.Delegate.Combine(this.ResolveOwnerStyledMenuAppearanceEventHandler, value);
            }
            remove
            {
                this.ResolveOwnerStyledMenuAppearanceEventHandler = (EventHandler<IGMenuResolveAppearanceEventArgs>)System.Delegate.Remove(this.ResolveOwnerStyledMenuAppearanceEventHandler, value);

                // Drops the inner menu subscription when the last handler is removed.
                if (this.ResolveOwnerStyledMenuAppearanceEventHandler == null)
                    this.HookResolveOwnerStyledMenuAppearanceEvent(false);
            }
        }

        #endregion ResolveOwnerStyledMenuAppearance event

        #region ResolveOwnerStyledMenuItemAppearance event

        /// <summary>
        /// Unlike the menu-level forwarder, this passes the original sender through unchanged.
        /// </summary>
        private void OnResolveOwnerStyledMenuItemAppearance(object sender, IGMenuItemResolveAppearanceEventArgs e)
        {
            if (this.ResolveOwnerStyledMenuItemAppearanceEventHandler != null)
                this.ResolveOwnerStyledMenuItemAppearanceEventHandler(sender, e);
        }

        /// <summary>
        /// Provides an opportunity to resolve the appearance used to draw the owner styled menu.
        /// </summary>
        [ SRDescription("DelegateDescriptionIGMenuItemResolveAppearance")]
        public event EventHandler<IGMenuItemResolveAppearanceEventArgs> ResolveOwnerStyledMenuItemAppearance
        {
            add
            {
                // Same lazy subscribe and unsubscribe scheme as the menu-level event above.
                if (this.ResolveOwnerStyledMenuItemAppearanceEventHandler == null)
                    this.HookResolveOwnerStyledMenuItemAppearanceEvent(true);

                this.ResolveOwnerStyledMenuItemAppearanceEventHandler = (EventHandler<IGMenuItemResolveAppearanceEventArgs>)System.Delegate.Combine(this.ResolveOwnerStyledMenuItemAppearanceEventHandler, value);
            }
            remove
            {
                this.ResolveOwnerStyledMenuItemAppearanceEventHandler = (EventHandler<IGMenuItemResolveAppearanceEventArgs>)System.Delegate.Remove(this.ResolveOwnerStyledMenuItemAppearanceEventHandler, value);

                if (this.ResolveOwnerStyledMenuItemAppearanceEventHandler == null)
                    this.HookResolveOwnerStyledMenuItemAppearanceEvent(false);
            }
        }

        #endregion ResolveOwnerStyledMenuItemAppearance event

        #endregion //Unhooking Events	

		#region Base Class Overrides

		/// <summary>
		/// Returns this manager.
		/// </summary>
		public override ContextMenuManager Manager
		{
			// The manager is the root of its own item tree, so it reports itself as its Manager.
			get { return this; }
		}

		internal override System.Windows.Forms.Menu.MenuItemCollection ViewItems
		{
			// Items the base class adds or removes go straight into the inner menu's collection.
			get { return this.contextMenu.MenuItems; }
		}

		#endregion //Base Class Overrides
    
		#region Properties

		#region Public Properties

		#region ContextMenu

		/// <summary>
		/// Returns the underlying <see cref="IGContextMenu"/>.
		/// </summary>
		public IGContextMenu ContextMenu
		{
			get { return this.contextMenu; }
		}

		#endregion //ContextMenu

		#region HighlightDisableItems

		/// <summary>
		/// Returns/Sets whether the disable items should be highlighted when the mouse hovers over them.
		/// </summary>
		public Infragistics.Win.DefaultableBoolean HighlightDisableItems
		{
			get
			{
				return this.highlightDisableItems;
			}
			set
			{
				this.highlightDisableItems				= value;
				// Stored here and written to the inner menu, so the resolved property and the menu
				// read the same value.
				this.contextMenu.HighlightDisableItems	= value;
			}
		}

		#endregion //HighlightDisableItems

		#region HighlightDisableItemsResolved

		/// <summary>
		/// Returns an interpretted value of <see cref="HighlightDisableItems"/> where the Default value has been resolved to the appropriate choice (True or False) based on the current <see cref="Style"/>.
		/// </summary>
		/// <seealso cref="HighlightDisableItems"/>
		/// <seealso cref="Style"/>
		public Infragistics.Win.DefaultableBoolean HighlightDisableItemsResolved
		{
			get
			{
				// An explicit True or False wins; only Default is resolved from Style. For
				// example, Default with Office2003 gives False, and Default with OfficeXP gives
				// True.
				if (this.highlightDisableItems != DefaultableBoolean.Default)
					return this.highlightDisableItems;

				switch (this.Style)
				{
					case MenuStyle.Standard:
					case MenuStyle.Office2000:
					case MenuStyle.ScenicRibbon:
					case MenuStyle.Office2003:
					case MenuStyle.VisualStudio2005:
					case MenuStyle.Office2010:
						return DefaultableBoolean.False;

					case MenuStyle.System:
					case MenuStyle.OfficeXP:
					case MenuStyle.WindowsXP:
					case MenuStyle.WindowsVistaToolbar:
					case MenuStyle.Office2013:
					case MenuStyle.Office2007:
					// Any style not listed above also resolves to True.
					default:
						return DefaultableBoolean.True;
				}
			}
		}


		#endregion //HighlightDisableItemsResolved
    
		#region ImageList

		/// <summary>
		/// The images that the context menu items will display
		/// </summary>
		public System.Windows.Forms.ImageList ImageList
		{
			get
			{
				return this.imageList;
			}
			set
			{
				this.imageList = value;
				// The inner menu gets the same list. GetImage also uses it as the fallback for
				// ToolStrip items.
				this.contextMenu.ImageList = value;
			}
		}

        #endregion //ImageList

		#region ImageSize

		/// <summary>
		/// The size of the images displayed within the item.
		/// </summary>
		public Size ImageSize
		{
			get
			{
				return this.imageSize;
			}
			set
			{
				// Assigning the current size again returns early and does not touch the inner
				// menu.
				if (value == this.imageSize)
					return;

				if (value.Width < 0 || value.Height < 0)
					throw new ArgumentOutOfRangeException("Width and Height must be at least 0.");

				this.imageSize = value;
				this.contextMenu.ImageSize = value;
			}
		}

		#endregion //ImageSize

		#region IsRightToLeft

		/// <summary>
		/// Indicates whether content is displayed  from right to left.
		/// Gets a value indiciating whether <see cref="RightToLeft"/> has a value of <see cref="System.Windows.Forms.RightToLeft.Yes"/>.
		/// </summary>
		public bool IsRightToLeft
		{
			// Inherit and No both give false here.
			get { return this.RightToLeft == RightToLeft.Yes; }
		}
		#endregion //IsRightToLeft
    
		#region RightToLeft

		/// <summary>
		/// Indicates whether content is displayed  from right to left.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Determines whether text is displayed from right to left (RTL).
		/// Setting this property only has an effect on right-to-left (RTL) languages,
		/// such as Arabic and Hebrew.
		/// </p>
		/// </remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public virtual RightToLeft RightToLeft
		{
			get
			{
				return this.rightToLeft;
			}
			set
			{
				// An unchanged value returns before validation runs.
				if (this.rightToLeft == value)
					return;

				// Throws for values outside the RightToLeft enumeration before storing. Unlike the
				// other settings, this one is not copied to the inner menu.
				Utilities.VerifyEnumIsValid(value, "RightToLeft");

				this.rightToLeft = value;
			}
		}
		#endregion //RightToLeft
    
		#region ShowShortcuts

		/// <summary>
		/// Gets or sets a value indicating whether [show shortcuts] (Default is false).
		/// </summary>
		public bool ShowShortcuts
		{
			get
			{
				return this.showShortcuts;
			}
			set
			{
				this.showShortcuts = value;
				this.contextMenu.ShowShortcuts = value;
			}
		}
		#endregion //ShowShortcuts

		#region SourceControl
		/// <summary>
		/// Indicates the control that invoked this popup.
		/// </summary>
		public Control SourceControl
		{
			// Read straight from the inner menu; the manager keeps no copy.
			get { return this.contextMenu.SourceControl; }
		}
		#endregion //SourceControl

		#region Style
		/// <summary>
		/// The current style of the context menu.
		/// </summary>
		public MenuStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				this.style = value;
				// This setter is the only place the style reaches the inner menu.
				this.contextMenu.Style = value;
			}
		} 
		#endregion //Style

		#region TouchMetricsEnabled

		/// <summary>
		/// Returns/Sets whether the <see cref="IGContextMenu"/> should notify it's children (and their children->etc...) to render itself with Touch metrics.  Default value is <i>False</i>.
		/// </summary>
		public bool TouchMetricsEnabled
		{
			get
			{
				return this.touchMetricsEnabled;
			}
			set
			{
				this.touchMetricsEnabled = value;
				this.contextMenu.TouchMetricsEnabled = value;
			}
		}


		#endregion //TouchMetricsEnabled

        #region ZoomFactor

        /// <summary>
		/// Returns/Sets The amount by which to zoom the font of the context menu items.
		/// </summary>
		public float? ZoomFactor
		{
			get
			{
				return zoomFactor;
			}
			set 
			{
				this.zoomFactor = value;
				// A null value is passed to the inner menu as is.
				this.contextMenu.ZoomFactor = value;
			}
		}

		#endregion ZoomFactor

		#endregion Public Properties

		#region Private Properties

		private static bool WindowsFormsContextMenuExists
		{
			get
			{
				// Fills the cache with true on first read, so every later read returns that cached
				// true.
				if ( null == ContextMenuManager.windowsFormsContextMenuExists )
				{
					ContextMenuManager.windowsFormsContextMenuExists = true;
				}

				return (bool)ContextMenuManager.windowsFormsContextMenuExists;
			}
		}

		/// <summary>
		/// Removes the context menu from the specified control if it is the one managed by this instance.
		/// </summary>
		/// <param name="control"></param>
		public void RemoveFromControlIfNeeded(Control control)
		{
			// Compares references, so a menu assigned by other code is left in place. A null
			// control throws NullReferenceException.
			if (control.ContextMenu == this.contextMenu)
				control.ContextMenu = null;
		}
		#endregion Private Properties

		#endregion Properties

		#region Methods

		#region Public Methods

		/// <summary>
		/// Applies the specified context menu to the control
		/// </summary>
		/// <param name="control"></param>
		public void ApplyToControl(System.Windows.Forms.Control control)
		{
			// Calls the static overload with the inner menu, replacing any menu the control
			// already had.
			ContextMenuManager.ApplyToControl(control, this.contextMenu);
		}

		/// <summary>
		/// Applies the specified ContextMenuManager to the specified control, by setting it's ContextMenu property
		/// </summary>
		/// <param name="control"></param>
		/// <param name="contextMenu"></param>
		public static void ApplyToControl(Control control, System.Windows.Forms.ContextMenu contextMenu)
		{
			// Overwrites the control's ContextMenu; passing null clears it.
			control.ContextMenu = contextMenu;
		}

		/// <summary>
		/// Assigns an empty Windows Forms <see cref="ContextMenu"/> to the specified control.
		/// </summary>
		/// <param name="control"></param>
		/// <remarks>
		/// <p class="note"><b>Note:</b>Attempts to show the <see cref="ContextMenu"/> on the control will result in an ObjectDisposedException being thrown so make sure you override the controls OnContextMenu method to handle this.  See the example below.</p>
		/// <p class="body">This example demonstrates how this method may be used to prevent the context menu from being displayed when you right click, it also provides an example of how to prevent an ObjectDisposedException from being thrown.</p>
		/// 	  <code>
		/// private void ultraPanel1_MouseDown( object sender, MouseEventArgs e )
		/// {
		///     if( this.contextMenuManager1.HasWindowsFormsContextMenu( this.ultraPanel1 ) )
		///     {
		/// 	    // Assigning an empty ContextMenu stops the Natives Windows Picture Toolbar from popping up when you right mouse
		/// 	    // click on the picture box control.
		/// 	    ContextMenuManager.AssignEmptyWindowsFormsContextMenu(this.ultraPanel1);
		///   }
		/// }
		/// 
		/// protected override void OnContextMenu(object sender, EventArgs e)
		/// {
		/// 
		///     // Windows Form's context menu event handling distinguishes between keyboard and 
		///     // mouse clicking on the context menu. But since we always want to respond to 
		///     // the context menu, looking at the 'originator' argument, we determine if 
		///     // the control has a non null ContextMenu property then we won't throw the exception, 
		///     // but simply exit.
		/// 	this.ultraPanel1.ContextMenu = this.ultraContextMenu1;
		/// 	
		///     try
		///     {
		/// 	    base.OnContextMenu(sender, e);
		/// 		// Your code goes here
		///     }
		/// 	catch(ObjectDisposedException)
		///     {
		/// 	}
		///     finally
		///     {
		/// 
		///         // We set it back to null to prevent the control from randomly checking it's value and possibly
		///         // resulting in an ObjectDisposedException
		/// 		this.ultraPanel1.ContextMenu = null;
		/// 	}
		/// }
		///	  </code>
		/// </remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
		public static void AssignEmptyWindowsFormsContextMenu( System.Windows.Forms.Control control )
		{
			// Assigns a new menu with no items. ClearWindowsFormsContextMenu, by contrast, leaves
			// the control with no menu at all.
			control.ContextMenu = new ContextMenu();
		}

		/// <summary>
		/// Clears the context menu assigned to the control.
		/// </summary>
		/// <param name="control"></param>
		public static void ClearWindowsFormsContextMenu( System.Windows.Forms.Control control )
		{
			control.ContextMenu = null;
		}

		/// <summary>
		/// Creates a non-usable separator which may be added to a collection.
		/// </summary>
		/// <returns></returns>
		public static ContextMenuItem CreateSeparator()
		{
			// No owner is passed, so the item belongs to no collection until it is added to one.
			ContextMenuItem ctxMenuItem = new ContextMenuItem((IGControls.ContextMenuItemBase)null,true);
			return ctxMenuItem;
		}

		/// <summary>
		/// Returns the <see cref="ContextMenu"/> associated with the control.
		/// </summary>
		/// <param name="control">The control whichs <see cref="ContextMenu"/> will be returned</param>
		/// <returns>The <see cref="ContextMenu"/> which is associated with the control</returns>
		public static ContextMenu GetContextMenu(System.Windows.Forms.Control control)
		{
			// Returns null when the control has no menu.
			return control.ContextMenu;
		}

		/// <summary>
		/// Determines if the control has a Windows Forms ContextMenu.
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public static bool HasWindowsFormsContextMenu(Control control)
		{
			// True for any assigned ContextMenu, including an empty one or this manager's own.
			return null != GetWindowsFormsContextMenu( control );
		}

		/// <summary>
		/// Determines if the form has a Windows Forms MainMenu.
		/// </summary>
		/// <param name="form"></param>
		/// <returns></returns>
		public static bool HasWindowsFormsMainMenu( Form form )
		{
			// A MainMenu with no items counts as no menu.
			return form.Menu != null && form.Menu.MenuItems.Count > 0;
		}
        #region IsWindowsFormsToolBar
        /// <summary>
		/// Determines if the control is an instance of System.Windows.Forms.ToolBar.
		/// </summary>
        /// <param name="control">The control to inspect.</param>
		/// <returns><b>true</b> if the control is a System.Windows.Forms.ToolBar.</returns>
        public static bool IsWindowsFormsToolBar(Control control)
        {
            // Null when the static constructor could not resolve the type.
            if (null == ContextMenuManager.windowsFormsToolbarType)
                return false;

            // IsInstanceOfType also matches subclasses, and it returns false for a null control.
            return ContextMenuManager.windowsFormsToolbarType.IsInstanceOfType(control);
        } 
        #endregion //IsWindowsFormsToolBar

        /// <summary>
		/// Shows the context menu.
		/// </summary>
		/// <param name="control"></param>
		/// <param name="position"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
		public void Show ( Control control, Point position )
		{
			// This overload always uses Right alignment.
			this.Show( control, position, LeftRightAlignment.Right );
		}

		/// <summary>
		/// Shows the context menu.
		/// </summary>
		/// <param name="control"></param>
		/// <param name="position"></param>
		/// <param name="leftRightAlignment"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
		public void Show( Control control, Point position, System.Windows.Forms.LeftRightAlignment leftRightAlignment )
		{
			// The inner menu does the showing at the given position and alignment. Whether it raises
			// its own Collapse depends on the platform, so it is not passed on here; Collapse is
			// raised once as soon as the inner Show call returns.
			this.HookCollapseEvent( false );
			this.contextMenu.Show(control, position, leftRightAlignment);
			this.HookCollapseEvent( null != this.collapseEventHandler );
			this.OnCollapse();
		}

		/// <summary>
		/// Shows the specified windows forms context menu.
		/// </summary>
		/// <param name="control">The control whose context menu will be shown.</param>
		/// <param name="clientPos">The position relative to the control to display the context menu at.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
		public static bool ShowWindowsFormsContextMenu( Control control, Point clientPos )
		{
			if ( !WindowsFormsContextMenuExists )
				return false;

			// Reads whatever ContextMenu the control carries, which need not be this manager's.
			ContextMenu contextMenu = (ContextMenu)GetWindowsFormsContextMenu(control);

			if ( contextMenu != null )
			{
				// clientPos is relative to the control, as ContextMenu.Show expects.
				contextMenu.Show( control, clientPos );
				// True means a menu was found and shown; false means the control had none.
				return true;
			}

			return false;
		}

		/// <summary>
		/// Toggles divider property to forece a repaint of the control
		/// </summary>
		/// <param name="control"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
		public static void ToggleDividerProperty(Control control)
		{
			// The control must be a ToolBar; any other control makes this cast throw
			// InvalidCastException.
			ToolBar toolBar = (ToolBar)control;
			// Flipping Divider twice leaves it as it was. The two property changes themselves are
			// what matter, not the final value.
			toolBar.Divider = !toolBar.Divider;
			toolBar.Divider = !toolBar.Divider;
		}
        
		#endregion Public Methods

		#region Protected Methods

        #region HookCollapseEvent

        internal void HookCollapseEvent( bool hook ) 
		{
			// Both branches use the same method group, so the delegate removed compares equal to
			// the one added.
			if ( hook )
				this.contextMenu.Collapse += this.OnCollapse;
			else
				this.contextMenu.Collapse -= this.OnCollapse;
			
		}

        #endregion //HookCollapseEvent

        #region HookPopupEvent

        internal override void HookPopupEvent( bool hook ) 
		{
			if ( hook )
                this.contextMenu.Popup += this.OnPopup;
			else
                this.contextMenu.Popup -= this.OnPopup;
				
		}

        #endregion //HookPopupEvent

        #region HookResolveOwnerStyledMenuAppearanceEvent

        internal void HookResolveOwnerStyledMenuAppearanceEvent(bool hook)
        {
            // Delegates built from the same instance method compare equal, so the -= branch
            // removes what the += branch added.
            if (hook)
                this.contextMenu.ResolveOwnerStyledMenuAppearance += new EventHandler<IGMenuResolveAppearanceEventArgs>(this.OnResolveOwnerStyledMenuAppearance);
            else
                this.contextMenu.ResolveOwnerStyledMenuAppearance -= new EventHandler<IGMenuResolveAppearanceEventArgs>(this.OnResolveOwnerStyledMenuAppearance);
        }

        #endregion //HookResolveOwnerStyledMenuAppearanceEvent

        #region HookResolveOwnerStyledMenuItemAppearanceEvent

        internal void HookResolveOwnerStyledMenuItemAppearanceEvent(bool hook)
        {
            if (hook)
                this.contextMenu.ResolveOwnerStyledMenuItemAppearance += new EventHandler<IGMenuItemResolveAppearanceEventArgs>(this.OnResolveOwnerStyledMenuItemAppearance);
            else
                this.contextMenu.ResolveOwnerStyledMenuItemAppearance -= new EventHandler<IGMenuItemResolveAppearanceEventArgs>(this.OnResolveOwnerStyledMenuItemAppearance);
        }

        #endregion //HookResolveOwnerStyledMenuItemAppearanceEvent
        
        #region OnDispose

        protected override void OnDispose()
		{
			// Detaches from the inner menu before base cleanup, so no further Collapse or Popup
			// reaches a disposed manager.
			this.HookCollapseEvent( false );
			this.HookPopupEvent( false );
			base.OnDispose();
		}

		#endregion //OnDispose
        	
		#endregion Protected Methods

		#region Private Methods

        #region DisplayStyleToMenuStyle

		internal static MenuStyle DisplayStyleToMenuStyle( EmbeddableElementDisplayStyle displayStyle )
		{
			// Default and any unrecognized display style map to System. WindowsVista maps to
			// WindowsVistaToolbar, the only pair whose names differ.
			switch (displayStyle)
			{
                case EmbeddableElementDisplayStyle.Default:
                    return MenuStyle.System;
                case EmbeddableElementDisplayStyle.Office2000:
                    return MenuStyle.Office2000;
                case EmbeddableElementDisplayStyle.OfficeXP:
                    return MenuStyle.OfficeXP;
				case EmbeddableElementDisplayStyle.Office2003:
					return MenuStyle.Office2003;
				case EmbeddableElementDisplayStyle.VisualStudio2005:
					return MenuStyle.VisualStudio2005;
				case EmbeddableElementDisplayStyle.Standard:
					return MenuStyle.Standard;
				case EmbeddableElementDisplayStyle.Office2007:
					return MenuStyle.Office2007;
				case EmbeddableElementDisplayStyle.WindowsVista:
					return MenuStyle.WindowsVistaToolbar;
                case EmbeddableElementDisplayStyle.ScenicRibbon:
                    return MenuStyle.ScenicRibbon;
                case EmbeddableElementDisplayStyle.Office2010:
                    return MenuStyle.Office2010;
                case EmbeddableElementDisplayStyle.Office2013:
                    return MenuStyle.Office2013;
				default:
                    return MenuStyle.System;
			}
        }

        #endregion //DisplayStyleToMenuStyle

        #region FireResolveOwnerStyledMenuAppearanceEvent

        /// <summary>
        /// Starts from an empty AppearanceData that requests all render properties. Whatever the
        /// handlers leave in it is what the menu draws with.
        /// </summary>
        internal AppearanceData FireResolveOwnerStyledMenuAppearanceEvent()
        {
            IGMenuResolveAppearanceEventArgs eventArgs = new IGMenuResolveAppearanceEventArgs();
            this.OnResolveOwnerStyledMenuAppearance(this, eventArgs);
            return eventArgs.Appearance;
        }

        #endregion //FireResolveOwnerStyledMenuAppearanceEvent

        #region FireResolveOwnerStyledMenuItemAppearanceEvent

        internal AppearanceData FireResolveOwnerStyledMenuItemAppearanceEvent(DrawItemEventArgs args, MenuItem item, ref UIElementBorderStyle borderStyle)
        {
            // One args object carries the draw bounds, state and item through both events below.
            IGMenuItemResolveAppearanceEventArgs eventArgs = new IGMenuItemResolveAppearanceEventArgs(args, item);
            this.OnResolveOwnerStyledMenuItemAppearance(this, eventArgs);
            // After the item appearance is resolved, the menu appearance is also resolved and
            // merged with the item appearance since the items appearance resolution is mainly
            // intented to tweak things for the item specifically.
            //
            this.OnResolveOwnerStyledMenuAppearance(this, eventArgs);
            // BorderStyle is settable only on item arguments. It is copied out after both events
            // have run, so a menu-level handler's change is included.
            borderStyle = eventArgs.BorderStyle;
            return eventArgs.Appearance;
        }

        #endregion //FireResolveOwnerStyledMenuItemAppearanceEvent

        #region GetContextMenuItemFromToolStripItem

        /// <summary>
        /// Returns null for items that do not implement IProvideContextMenuItem, such as plain
        /// ToolStrip items.
        /// </summary>
        internal static ContextMenuItem GetContextMenuItemFromToolStripItem(System.Windows.Forms.ToolStripItem item)
		{
			IProvideContextMenuItem provider = item as IProvideContextMenuItem;

			if (provider == null)
				return null;

			return provider.ContextMenuItem;
		}

        #endregion //GetContextMenuItemFromToolStripItem
        
        #region GetImage

        internal Image GetImage(System.Windows.Forms.ToolStripItem item)
		{
			// An image set directly on the item takes priority over the image list.
			if (item.Image != null)
				return item.Image;

			ImageList imageList = this.ImageList;

			if (imageList != null)
			{
				int imageIndex = item.ImageIndex;

				// Indexes outside the list, including -1, give null instead of throwing. With 4
				// images, index 3 returns the last image and index 4 returns null.
				if (0 <= imageIndex && imageIndex < imageList.Images.Count)
					return imageList.Images[imageIndex];
			}

			return null;
		}
        #endregion //GetImage

        #region GetItemIndex

        internal static int GetItemIndex(System.Windows.Forms.ToolStripItem item)
		{
			// Expects an item that supplies a ContextMenuItem.
			ContextMenuItem ctxItem = GetContextMenuItemFromToolStripItem(item);

			// An item with no owner, or no parent collection, is reported as -1, the same value
			// IndexOf gives for not found.
			if (ctxItem.Owner == null)
				return -1;

			ContextMenuItemCollection parentCollection = ctxItem.ParentCollection;

			if (parentCollection == null)
				return -1;

			int index = parentCollection.IndexOf(ctxItem);
			return index;
		}

		#endregion //GetItemIndex

		#region GetMakeTransparent

		internal static bool GetMakeTransparent(System.Windows.Forms.ToolStripItem item)
		{
			ContextMenuItem ctxMenuItem = GetContextMenuItemFromToolStripItem(item);

			// An item without a ContextMenuItem is treated as having a transparent image.
			if (ctxMenuItem == null)
				return true;

			return ctxMenuItem.MakeImageTransparent;
		}

		#endregion //GetMakeTransparent

		#region GetShortcutKeyDisplayString

		internal static string GetShortcutKeyDisplayString(System.Windows.Forms.ToolStripItem item)
		{
			System.Windows.Forms.ToolStripMenuItem menuItem = item as System.Windows.Forms.ToolStripMenuItem;

			// Non-menu items give null, while menu items without a shortcut give the empty string,
			// so callers can tell the two cases apart.
			if (menuItem == null)
				return null;

			string keyString = menuItem.ShortcutKeyDisplayString;

			// A custom display string set on the item wins over text built from ShortcutKeys.
			if (!string.IsNullOrEmpty(keyString))
				return keyString;

			System.Windows.Forms.Keys shortcutKeys = menuItem.ShortcutKeys;

			if (shortcutKeys == System.Windows.Forms.Keys.None)
				return string.Empty;

			// The Keys type converter produces the display text, for example Ctrl+S for Control |
			// S.
			return System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Windows.Forms.Keys)).ConvertToString(shortcutKeys);
		}

		#endregion //GetShortcutKeyDisplayString

		#region GetWindowsFormsContextMenu

		private static object GetWindowsFormsContextMenu( Control control )
		{
			// Typed as object, so callers cast the result.
			return control.ContextMenu;
		}
        #endregion //GetWindowsFormsContextMenu

        #region GetShortcutKeys
        /// <summary>
        /// Works from the Shortcut value's name rather than its number. It splits off a modifier
        /// prefix, maps the rest to a Keys member, then ORs the modifiers back in. For example,
        /// CtrlShiftF5 gives F5 | Shift | Control, Alt3 gives D3 | Alt, and ShiftDel gives Delete |
        /// Shift.
        /// </summary>
        internal static Keys GetShortcutKeys(System.Windows.Forms.Shortcut shortCut)
		{
			bool isAlt = false;
			bool isCtrl = false;
			bool isShift = false;

			string value = shortCut.ToString();

			// The prefix order matters. CtrlShift must be tested before Ctrl; otherwise
			// CtrlShiftF5 would lose only Ctrl, leave ShiftF5, fail to parse and return None.
			if ( value.StartsWith("Alt") )
			{
				isAlt = true;
				value = value.Substring("Alt".Length);
			}
			else
			if ( value.StartsWith("CtrlShift") )
			{
				isCtrl = true;
				isShift = true;
				value = value.Substring("CtrlShift".Length);
			}
			else
			if ( value.StartsWith("Shift") )
			{
				isShift = true;
				value = value.Substring("Shift".Length);
			}
			else
			if ( value.StartsWith("Ctrl") )
			{
				isCtrl = true;
				value = value.Substring("Ctrl".Length);
			}
    
			// Digit keys are named D0 to D9 in Keys. A bare digit string would instead parse as
			// the numeric enum value, not the digit key.
			switch ( value )
			{
				case "0":
				case "1":
				case "2":
				case "3":
				case "4":
				case "5":
				case "6":
				case "7":
				case "8":
				case "9":
					value = "D" + value;
					break;
			}
    
			Keys shortCutKey;
    
			// Names that match Keys directly, such as F5 or Insert, parse here. Only the
			// abbreviations in the switch below need mapping by hand.
			if (!Enum.TryParse(value, out shortCutKey))
			{
				switch ( value )
				{
					case "UpArrow":
						shortCutKey = Keys.Up;
						break;
					case "DownArrow":
						shortCutKey = Keys.Down;
						break;
					case "RightArrow":
						shortCutKey = Keys.Right;
						break;
					case "LeftArrow":
						shortCutKey = Keys.Left;
						break;
					case "Ins":
						shortCutKey = Keys.Insert;
						break;
					case "Del":
						shortCutKey = Keys.Delete;
						break;
					case "Bksp":
						shortCutKey = Keys.Back;
						break;
					default:
						// An unrecognized name returns None, and any modifiers already found are
						// discarded.
						return Keys.None;
				}
			}

			// Modifiers are ORed onto the parsed key, because Keys keeps them as separate flag
			// bits.
			if ( isAlt )
				shortCutKey |= Keys.Alt;

			if ( isShift )
				shortCutKey |= Keys.Shift;

			if ( isCtrl )
				shortCutKey |= Keys.Control;
    
			return shortCutKey;
        }
    	#endregion //GetShortcutKeys

        #region GetToolStripDropDownDirection

        private static System.Windows.Forms.ToolStripDropDownDirection GetToolStripDropDownDirection(System.Windows.Forms.LeftRightAlignment leftRightAlignment)
		{
			// Any value other than Left, including an undefined one, gives Right.
			switch(leftRightAlignment)
			{
				case System.Windows.Forms.LeftRightAlignment.Left:
					return System.Windows.Forms.ToolStripDropDownDirection.Left;
				case System.Windows.Forms.LeftRightAlignment.Right:
					return System.Windows.Forms.ToolStripDropDownDirection.Right;
			}

			return System.Windows.Forms.ToolStripDropDownDirection.Right;
		}

        #endregion //GetToolStripDropDownDirection

        #region IsItemChecked

        internal static bool IsItemChecked(System.Windows.Forms.ToolStripItem item)
		{
			// Only ToolStripMenuItem has a check state; separators and other items are reported as
			// unchecked.
			System.Windows.Forms.ToolStripMenuItem menuItem = item as System.Windows.Forms.ToolStripMenuItem;

			if (menuItem == null)
				return false;
		
			return menuItem.Checked;
		}
        #endregion //IsItemChecked

        #region OnPopup

        private void OnPopup( object sender, System.EventArgs e )
		{
			// Adapter from the event signature to the inherited parameterless OnPopup.
			this.OnPopup();
		}
		#endregion //OnPopup
        	
		#endregion //Private Methods

		#endregion Methods
	}

    #region IGMenuResolveAppearanceEventArgs Class

    /// <summary>
    /// Event arguments for the IGMenu.ResolveOwnerStyledMenuAppearance event
    /// </summary>
    public class IGMenuResolveAppearanceEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructs a new event arg instance.
        /// </summary>
        public IGMenuResolveAppearanceEventArgs()
        {
            // Both are set up front, so handlers can change Appearance without creating it, and
            // all render properties are requested by default.
            this.Appearance = new AppearanceData();
            this.RequestedProps = AppearancePropFlags.AllRender;
        }

        /// <summary>
        /// Returns/sets the appearance that will be used to draw the menu or item whose appearance is being resolved.
        /// </summary>
        public AppearanceData Appearance { get; set; }

        /// <summary>
        /// Returns/sets specific properties whose value is needed by the presenter. This is an optimization to allow implementations to resolve a minimal set of properties.
        /// </summary>
        public AppearancePropFlags RequestedProps { get; set; }
    }
    #endregion IGMenuResolveAppearanceEventArgs Class

    #region IGMenuItemResolveAppearanceEventArgs Class

    /// <summary>
    /// Event arguments for the IGMenu.ResolveOwnerStyledMenuItemAppearance event
    /// </summary>
    public class IGMenuItemResolveAppearanceEventArgs : IGMenuResolveAppearanceEventArgs
    {
        /// <summary>
        /// Draw arguments of the item being resolved; Bounds, Index and State read through to them.
        /// </summary>
        System.Windows.Forms.DrawItemEventArgs principal;
        System.Windows.Forms.MenuItem item;

        /// <summary>
        /// Constructors a new event args instance with the drawing information and the menu item whose  appearance is being resolved.
        /// </summary>
        /// <param name="drawItemArgs"></param>
        /// <param name="item"></param>
        public IGMenuItemResolveAppearanceEventArgs(System.Windows.Forms.DrawItemEventArgs drawItemArgs, System.Windows.Forms.MenuItem item)
        {
            this.principal = drawItemArgs;
            this.item = item;
        }

        /// <summary>
        /// Returns/sets the drawing style for the border for the menu item whose appearance is being resolved. 
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> This property is only exposed by the ResolveOwnerStyledMenuItemAppearance event.</para>
        /// </remarks>
        public UIElementBorderStyle BorderStyle { get; set; }

        /// <summary>
        /// Returns the bounds of the item. See also <see cref="System.Windows.Forms.DrawItemEventArgs.Bounds"/>
        /// </summary>
        public System.Drawing.Rectangle Bounds { get { return this.principal.Bounds; } }

        /// <summary>
        /// Returns the index of the item whose appearance is being resolved.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> Use this value with the Items collection associated with the menu to get the menu item being drawn.</para>
        /// <para class="note"><b>Note:</b> May not be -1. If -1 then this instance the appearances for the base menu and not an item within the menu.</para>
        /// </remarks>
        public int Index { get { return this.principal.Index; } }

        /// <summary>
        /// Returns the underlying item whose appearance is being resolved if <see cref="Index"/> is not -1.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> May return null. If this property is null then this instance has the appearances for the base menu and not an item within the menu.</para>
        /// </remarks>
		public System.Windows.Forms.MenuItem Item { get { return this.item; } }

        /// <summary>
        /// Returns the state of the item. See also <see cref="System.Windows.Forms.DrawItemEventArgs.State"/>
        /// </summary>
        public System.Windows.Forms.DrawItemState State { get { return this.principal.State; } }            
    }
    #endregion IGMenuItemResolveAppearanceEventArgs Class

    #region IGToolStripMenuItem class

    /// <summary>
    /// Holds the ContextMenuItem it was built for, so GetContextMenuItemFromToolStripItem can map
    /// this ToolStrip item back to it.
    /// </summary>
    internal class IGToolStripMenuItem : System.Windows.Forms.ToolStripMenuItem, IProvideContextMenuItem
    {
        private ContextMenuItem contextMenuItem;

        public IGToolStripMenuItem(ContextMenuItem contextMenuItem)
        {
            this.contextMenuItem = contextMenuItem;
        }

        public ContextMenuItem ContextMenuItem
        {
            get { return this.contextMenuItem; }
        }
    }
    #endregion IGToolStripMenuItem class

    #region IGToolStripSeparator Class

    /// <summary>
    /// Separator version of IGToolStripMenuItem, used for the same mapping back to a
    /// ContextMenuItem.
    /// </summary>
    internal class IGToolStripSeparator : System.Windows.Forms.ToolStripSeparator, IProvideContextMenuItem
    {
        private ContextMenuItem contextMenuItem;

        public IGToolStripSeparator(ContextMenuItem contextMenuItem)
        {
            this.contextMenuItem = contextMenuItem;
        }

        public ContextMenuItem ContextMenuItem
        {
            get { return this.contextMenuItem; }
        }
    }
    #endregion IGToolStripSeparator Class
}
