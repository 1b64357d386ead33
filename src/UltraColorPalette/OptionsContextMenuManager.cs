using Infragistics.Win.IGControls;
using System;

namespace Infragistics.Win.UltraColorPalette
{
    /// <summary>
    /// Manages options context menu for an <see cref="UltraColorPalette"/> control.
    /// </summary>
    internal class OptionsContextMenuManager : ContextMenuManager
    {
        private EventHandler contextMenuItemClickHandler;
        private UltraColorPalette colorPalette;
        /// <summary>
        /// At most one item is checked at a time. CheckItem keeps this reference in step with the
        /// Checked flags.
        /// </summary>
        private ContextMenuItem checkedItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionsContextMenuManager"/> class.
        /// </summary>
        /// <param name="colorPalette">An <see cref="UltraColorPalette"/> instance.</param>
        internal OptionsContextMenuManager(UltraColorPalette colorPalette)
        {
            if (null == colorPalette)
            {
                // Clicks and popup sync read colorPalette without checking for null, so a null
                // palette is rejected here.
                throw new ArgumentNullException();
            }

            this.colorPalette = colorPalette;

            this.CreateMenuItems();

            this.Popup += new EventHandler(OptionsContextMenuManager_Popup);
        }

        /// <summary>
        /// Checks specified menu item.
        /// </summary>
        /// <param name="menuItem">Menu item to be checked.</param>
        private void CheckItem(ContextMenuItem menuItem)
        {
            // Do nothing if item is already checked.
            if (menuItem == this.checkedItem)
                return;

            if (null != this.checkedItem)
                this.checkedItem.Checked = false;

            menuItem.Checked = true;
            this.checkedItem = menuItem;
        }

        /// <summary>
        /// Clears all menu items.
        /// </summary>
        private void ClearMenuItems()
        {
            foreach (ContextMenuItem menuItem in this.MenuItems)
            {
                // Removing a newly created delegate works because delegates with the same target
                // and method compare equal.
                menuItem.Click -= new EventHandler(this.OnContextMenuItemClicked);
            }

            this.MenuItems.Clear();
        }

        /// <summary>
        /// Creates menu items.
        /// </summary>
        private void CreateMenuItems()
        {
            // Clear existing menu items.
            this.ClearMenuItems();

            ContextMenuItem menuItem = null;

            menuItem = this.MenuItems.Add(Utilities.GetString("PaletteRGB"));
            // Each Tag holds the ColorComponents value that the click and popup handlers read back
            // by casting.
            menuItem.Tag = ColorComponents.RGB;
            menuItem.Click += new EventHandler(this.OnContextMenuItemClicked);

            menuItem = this.MenuItems.Add("HSL");
            menuItem.Tag = ColorComponents.HSL;
            menuItem.Click += new EventHandler(this.OnContextMenuItemClicked);

            menuItem = this.MenuItems.Add(Utilities.GetString("PaletteCMYK"));
            menuItem.Tag = ColorComponents.CMYK;
            menuItem.Click += new EventHandler(this.OnContextMenuItemClicked);
        }

        /// <summary>
        /// Disposes this instance of the <see cref="OptionsContextMenuManager"/> class.
        /// </summary>
        protected override void OnDispose()
        {
            this.ClearMenuItems();

            base.OnDispose();
        }

        /// <summary>
        /// Called when one of the context menu items is clicked.
        /// </summary>
        private void OnContextMenuItemClicked(object sender, EventArgs e)
        {
            ContextMenuItem menuItem = (ContextMenuItem)sender;

            // Do nothing if it is a separator item.
            if (menuItem.IsSeparator)
                return;

            ColorComponents colorComponents = (ColorComponents)menuItem.Tag;

            // Sets the palette's mode, then moves the check mark to the clicked item.
            this.colorPalette.PaletteInfo.ColorComponents = colorComponents;

            this.CheckItem(menuItem);
        }

        /// <summary>
        /// Called before opening a context menu.
        /// </summary>
        private void OptionsContextMenuManager_Popup(object sender, EventArgs e)
		{
            // Syncs the check mark with the resolved mode each time the menu opens, since the mode
            // can be changed outside this menu. If no Tag matches, the previous check stays.
            ColorComponents colorComponents = this.colorPalette.ColorComponentsResolved;

            foreach (ContextMenuItem menuItem in this.MenuItems)
            {
                // Every item here has a ColorComponents Tag. An added item without one would make
                // this cast throw.
                ColorComponents currentTag = (ColorComponents)menuItem.Tag;
                if (currentTag == colorComponents)
                {
                    this.CheckItem(menuItem);
                    break;
                }
            }
        }
    }
}
