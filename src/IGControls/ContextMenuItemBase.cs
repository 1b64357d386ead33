namespace Infragistics.Win.IGControls
{
	using System;
	using System.Windows.Forms;

	using Infragistics.Shared;

	/// <summary>
	/// Serves as the base class of the <see cref="ContextMenuItem"/> class. The <see cref="ContextMenuItemBase"/> is the lowest level in the containment hierarchy that exposes properties that control the menu.
	/// </summary>
	public abstract class ContextMenuItemBase : SubObjectBase
	{
		#region Private members
        private ContextMenuItemCollection menuItems;
		private EventHandler popupHandler;
		#endregion Private members

		#region Abstract methods

		internal abstract void HookPopupEvent( bool hook );

		#endregion Abstract methods

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        internal ContextMenuItemBase()
		{
            // Every item owns a child collection from construction, so MenuItems is never null.
            this.menuItems   = new ContextMenuItemCollection( this );
		}
		#endregion Constructor

		#region Base Class Overrides
		/// <summary>
		/// Raises the Popup event. Occurs when a menu is about to show its contents.
		/// </summary>
		protected virtual void OnPopup()
		{
			// A popup with no subscribers does nothing.
			if ( null != this.popupHandler )
				this.popupHandler( this, EventArgs.Empty );
		}
		#endregion Base Class Overrides

        #region Public

        #region Events
        /// <summary>
        /// Occurs when a menu is about to show its contents.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The Popup event occurs immediately before the shortcuts in the menu are displayed. The Popup event enables an application to modify the menu before it is shown. For instance, an application can change the MenuItem.Checked or MenuItem.Enabled property, or change the appearance of the menu to show which is selected.
        /// </para>
        /// </remarks>
		public new event EventHandler Popup
		{
			add
			{
				// The underlying popup is hooked when the first handler is added and unhooked when
				// the last is removed.
				if ( null == this.popupHandler )
					this.HookPopupEvent( true );

				this.popupHandler = (EventHandler)Delegate.Combine( this.popupHandler, value );
			}
			remove
			{
				this.popupHandler = (EventHandler)Delegate.Remove( this.popupHandler, value );
				if ( null == this.popupHandler )
					this.HookPopupEvent( false );
			}
		}
		#endregion Events

		#region MenuItems
		/// <summary>
		/// Contains the collection of objects of type <see cref="ContextMenuItem"/>.
		/// </summary>
		public ContextMenuItemCollection MenuItems
		{
			get { return this.menuItems; }
		}
		#endregion //MenuItems

		#region Manager

		/// <summary>
		/// Reference to the parent <see cref="ContextMenuManager"/> object.
		/// </summary>
		public abstract ContextMenuManager Manager { get; }
		#endregion // Manager

        #region ViewItems
        /// <summary>
        /// Used internally to return the MenuItems of the underlying menu item object.
        /// </summary>
        /// <value>The MenuItemCollection of the underlying menu item instance.</value>
        internal abstract System.Windows.Forms.Menu.MenuItemCollection ViewItems { get; }
        #endregion // ViewItems
		#endregion Public
	}
}
