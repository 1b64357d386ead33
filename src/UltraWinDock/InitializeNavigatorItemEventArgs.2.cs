using System;
using System.Linq;

namespace Infragistics.Win.UltraWinDock
{
    #region InitializeNavigatorItemEventArgs Class

    /// <summary>
    /// The event arguments that are passed into the InitializeNavigatorItem event.
    /// </summary>
    public class InitializeNavigatorItemEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="item">A copy of the ValueListItem for the item being initialized.</param>
        /// <param name="isMdiChild">True if the item is for an MdiChild forms, false if a pane.  The Form can be retrieved from the Item for the MdiChild, and the Pane for a Pane.</param>
        internal InitializeNavigatorItemEventArgs( ValueListItem item, bool isMdiChild )
        {
            // There is no null check, so a null item only shows up when DisplayText,
            // ItemAppearance, MdiChild or Pane is first used.
            this.item = item;
            // This is kept exactly as passed and is never checked against the type of
            // item.DataValue.
            this.isMdiChild = isMdiChild;
        }

        /// <summary>
        /// A ValueListItem containing a copy of the information for the item being initialized.
        /// </summary>
        private ValueListItem item;

        /// <summary>
        /// True if the item is for an MdiChild forms, false if a pane.  The Form can be retrieved from the Item for the MdiChild, and the Pane for a Pane.
        /// </summary>
        private bool isMdiChild;

        #region Properties 

        #region DisplayText

        /// <summary>
        /// Gets/Sets the display text to be shown for the item.
        /// </summary>
        public string DisplayText
        {
            get
            {
                return item.DisplayText;
            }
            set
            {
                // This writes straight into the item given to the constructor. No separate text is
                // held by these arguments.
                item.DisplayText = value;
            }
        }

        #endregion //DisplayText

        #region IsMdiChild

        /// <summary>
        /// True if the item is for an MdiChild forms, false if a pane.  The Form can be retrieved from the Item for the MdiChild, and the Pane for a Pane.
        /// </summary>
        public bool IsMdiChild
        {
            get
            {
                return isMdiChild;
            }
        }

        #endregion //IsMdiChild

        #region ItemAppearance

        /// <summary>
        /// The AppearanceBase object used to control the appearance of the item in the UltraNavigator.  This AppearanceBase is actually the object associated to ValueListItem.Appearance, and can be changed.
        /// </summary>
        public AppearanceBase ItemAppearance
        {
            get
            {
                // This returns the item's own appearance object, so changes made through it apply
                // to the item.
                return item.Appearance;
            }
        }

        #endregion //ItemAppearance

        #region MdiChild

        /// <summary>
        /// The Form associated with the item.  Only available if IsMdiChild is true.
        /// </summary>
        public System.Windows.Forms.Form MdiChild
        {
            get
            {
                // This is null when DataValue is not a Form, regardless of IsMdiChild.
                return item.DataValue as System.Windows.Forms.Form;
            }
        }

        #endregion //MdiChild

        #region Pane

        /// <summary>
        /// The pane associated with the item.  Only available if IsMdiChild is false.
        /// </summary>
        public DockablePaneBase Pane
        {
            get
            {
                // This is null when DataValue is not a DockablePaneBase, regardless of IsMdiChild.
                return item.DataValue as DockablePaneBase;
            }
        }

        #endregion //Pane

        #endregion //Properties
    }

    #endregion //InitializeNavigatorItemEventArgs Class
}
