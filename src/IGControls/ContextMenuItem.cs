namespace Infragistics.Win.IGControls
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Design;

	/// <summary>
	/// Represents an item in the <see cref="ContextMenu"/> object.
	/// </summary>
	public class ContextMenuItem : ContextMenuItemBase
	{
		#region Private Members

        /// <summary>
        /// Null until the item is added to a collection; Manager then returns null, and
        /// ParentCollection throws.
        /// </summary>
        private ContextMenuItemBase owner;
		/// <summary>
		/// The Windows menu item that actually shows on screen; most properties here read and write
		/// through it.
		/// </summary>
		private IGMenuItem view;
        private object image;
		private Shortcut shortCut;
		private int mergeOrder;
		private bool makeImageTransparent = true;
		private EventHandler menuItemClickHandler;

		#endregion // Private Members

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
        public ContextMenuItem()
            : this((string)null)
        {
        }

		/// <summary>
		/// Initializes a instance of the <see cref="ContextMenuItem"/> class.
		/// </summary>
		/// <param name="text">The <see cref="Text"/> to display for the item.</param>
		public ContextMenuItem( string text )
            : this( text, null )
		{
		}

		/// <summary>
		/// Initializes a instance of the <see cref="ContextMenuItem"/> class.
		/// </summary>
		/// <param name="text">The <see cref="Text"/> to display for the item.</param>
		/// <param name="menuItemClickHandler">The event hander instance for the <see cref="Click"/> event.</param>
		public ContextMenuItem( string text, EventHandler menuItemClickHandler )
		{
			// The view must exist before Text is set, since Text is stored on the view.
			this.view = this.CreateNewMenuItemView();

            this.Text   = text;

			if (null != menuItemClickHandler)
				this.Click += menuItemClickHandler;
        }

		internal ContextMenuItem( ContextMenuItemBase owner )
		{
			this.owner = owner;
			this.view  = this.CreateNewMenuItemView();
		}

		internal ContextMenuItem( ContextMenuItemBase owner, bool isSeparator )
		{
            this.owner  = owner;
			this.view   = this.CreateNewMenuItemView( isSeparator );
			// The caption "-" is what marks the item as a separator; IsSeparator checks exactly
			// this text.
			this.Text	= "-";
		}

		/// <summary>
		/// Chains to the (owner, isSeparator) constructor with a null owner, so the item starts
		/// unowned.
		/// </summary>
		internal ContextMenuItem( bool isSeparator ) : this( null, isSeparator )
		{}
		#endregion Constructor

        #region Click
        
		/// <summary>
		/// Occurs when a menu item is selected. For submenu items, the Click event is not raised if the submenu expands.
		/// </summary>
		public event EventHandler Click
		{
            add
            {
                // The view's Click is hooked only when the first handler is added, so OnClick is
                // attached at most once.
                if ( null == this.menuItemClickHandler )
				{
					view.Click += new EventHandler( this.OnClick );
				}
				this.menuItemClickHandler = (EventHandler)Delegate.Combine( this.menuItemClickHandler, value );
			}
            remove
            {
				this.menuItemClickHandler = (EventHandler)Delegate.Remove( this.menuItemClickHandler, value );
				// When the last handler is removed the view's Click is unhooked again, so OnClick
				// is never called with a null delegate.
				if ( null == this.menuItemClickHandler )
				{
					view.Click -= new EventHandler( this.OnClick );
				}
			}
		}
		#endregion Click

		#region Base Class Overrides

		#region HookPopupEvent
		/// <summary>
		/// Called by the base Popup accessors only as handlers go from none to some and back, so
		/// the view's Popup is hooked at most once.
		/// </summary>
		internal override void HookPopupEvent( bool hook )
		{
			if ( hook )
				this.view.Popup += new EventHandler( OnPopup );
			else
				this.view.Popup -= new EventHandler( OnPopup );
		}
		#endregion HookPopupEvent

		#endregion Base Class Overrides

		#region Methods

		/// <summary>
		/// Handlers do not run for an item with child items; clicking such an item opens its
		/// submenu.
		/// </summary>
		private void OnClick(object sender, EventArgs e)
		{
			// If there are sub-menu items, then don't invoke the event handlers.
			// 
			if ( this.MenuItems.Count > 0 )
				return;

			this.menuItemClickHandler( this, e );
		}

		/// <summary>
		/// Creates a <see cref="IGMenuItem"/> instance on which this <see cref="ContextMenuItem"/> instance is based on.
		/// </summary>
		private IGMenuItem CreateNewMenuItemView( bool isSeparator = false )
		{
			return new IGMenuItem( );
		}
		#endregion // Methods

        #region Methods
        private void OnPopup(object sender, System.EventArgs e)
		{
			this.OnPopup( );
		}

		internal void InitializeOwner( ContextMenuItemBase owner )
		{
            // An item may be re-added under its current owner, but moving it needs RemoveAt or
            // Clear first, which reset the owner.
            if (this.owner != null && this.owner != owner)
			{
                throw new ArgumentOutOfRangeException( "The Item being added already belongs to another collection." );
			}					

            this.owner = owner;
		}

		internal void ResetOwner( )
		{
			this.owner = null;
		}
		#endregion // Methods

		#region Properties

		#region Public

		#region Behavior

        /// <summary>
        /// Determines whether a check mark appears beside the caption text of the ContextMenuItem.
        /// </summary>
        /// <value>True if a check mark appears beside the text; otherwise, False. The default is false.</value>
        public bool Checked
        {
            get { return this.view.Checked; }
            set { this.view.Checked = value; }
        }

        /// <summary>
        /// Indicates whether the <see cref="ContextMenuItem"/> instance is enabled (responds to user clicks).
        /// </summary>
        /// <value>True if the menu item is enabled; otherwise, False. The default is True.</value>
        public bool Enabled
        {
            get { return this.view.Enabled; }
            set { this.view.Enabled = value; }
        }

        /// <summary>
        /// The <see cref="Image"/> object to draw when the item appears. For best results on most system configurations, images should be 16 x 15 pixels. 
        /// </summary>
        /// <value>An <see cref="Image"/> object to appear when the item renders.</value>
        public object Image
        {
			get { return this.view.Image; }
            set 
			{ 
				// Kept in a field as well, but the getter reads the view.
				this.image = value;
				view.Image = value; 
			}
        }

        /// <summary>
        /// Indicates whether image transparent
        /// </summary>
		internal bool MakeImageTransparent
        {
			get { return this.makeImageTransparent; }
			set 
			{ 
				this.makeImageTransparent = value;
				view.MakeImageTransparent = value;
			}
        }

        /// <summary>
        /// Reference to the parent <see cref="ContextMenuManager"/> object that manages
        /// this <see cref="ContextMenuItem"/> and the <see cref="ContextMenu"/> objects this
        /// menu item belongs to.
        /// </summary>
        /// <value>Reference to the parent <see cref="ContextMenuManager"/> object.</value>
        public override ContextMenuManager Manager
        {
            get
            {
                return this.owner != null ? this.owner.Manager : null;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating the relative position of the <see cref="ContextMenuItem" /> when its parent object is merging its menu items with another parent menu. 
        /// </summary>
        /// <value>An <see cref="int"/> representing merge behavior. The default is 0.</value>
        /// <remarks>
        /// <para class="body">The MergeOrder property of an menu item is relative to the parent object when menus merge. This means that a mergeable menu item on a ContextMenu will not display the same MergeOrder value when the ContextMenu is merged with another ContextMenu unless the two parent ContextMenu objects have the same parent. 
        /// <p class="note">Note: When two ContextMenuItemss have the same MergeOrder value, the new ContextMenuItem is inserted after the existing ContextMenuItem.</p>
        /// </para>
        /// </remarks>
        public int MergeOrder
        {
            get { return this.mergeOrder;}
            set
            {              
                this.mergeOrder = value;
				view.MergeOrder = value;
            }
        }

        /// <summary>
        /// Returns the parent ContextMenuItems collection.
        /// </summary>
        /// <value>Returns the parent ContextMenuItems collection.</value>
        public ContextMenuItemCollection ParentCollection
        {
            get
            {
                // Throws when the item has no owner.
                return this.owner.MenuItems;
            }
        }

        /// <summary>
        /// Returns the parent ContextMenuItemBase instance.
        /// </summary>
        /// <value>Returns the parent ContextMenuItemBase instance.</value>
        public ContextMenuItemBase Owner
        {
            get
            {
                return this.owner;
            }
        }

		/// <summary>
		/// Gets or sets a value that specifies any shortcut key associated with the menu item.
		/// </summary>
		/// <value>One of the Shortcut values. The default is Shortcut.None, meaning no keys are assigned to this menu item.</value>
        public Shortcut Shortcut
        {
            get{ return this.view.Shortcut; }
			set
			{ 
				// Kept in a field as well, but the getter reads the view.
				this.shortCut = value;
				view.Shortcut = value; 
			}
        }

        /// <summary>
        /// Indicates whether the shortcut key that is associated with the ContextMenuItem is displayed next to the ContextMenuItem caption.
        /// </summary>
        /// <value>True if the shortcut is displayed; otherwise, False. The default is True.</value>
        public bool ShowShortcut
        {
			get{ return this.view.ShowShortcut; }
            set { this.view.ShowShortcut = value; }
        }

        /// <summary>
        /// The caption for the <see cref="ContextMenuItem"/>.
        /// </summary>
        /// <value>Caption of the ContextMenuItem.</value>
        public string Text
        {
            get { return this.view.Text ; }
            set { this.view.Text = value; }
        }

		/// <summary>
		/// Indicates whether the <see cref="ContextMenuItem"/> instance is visible to the user.
		/// </summary>
        /// <value>True if the item is viewable; otherwise False.</value>
        public bool Visible
        {
			get { return this.view.Visible; }
			set { this.view.Visible = value; }
        }

		#endregion // Behavior

		#endregion // Public

		#region Internal
		internal bool IsSeparator
		{
			get
			{
				// A normal item whose caption is set to "-" also counts as a separator.
				return this.Text == "-";
			}
		}
		#endregion // Internal
        #region ViewItems

        /// <summary>
        /// Child items of this item are added to its view's native collection.
        /// </summary>
        internal override System.Windows.Forms.Menu.MenuItemCollection ViewItems
        {
            get { return this.view.MenuItems; }
        }
        #endregion // ViewItems
		
		/// <summary>
		/// Gets the <see cref="IGMenuItem"/> base instance for this <see cref="ContextMenuItem"/> instance.
		/// </summary>
		public IGMenuItem View
		{
			get{ return this.view; }
		}
		#endregion // Properties
    }
}
