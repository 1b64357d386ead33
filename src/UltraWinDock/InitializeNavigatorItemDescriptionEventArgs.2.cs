using System;
using System.Linq;

namespace Infragistics.Win.UltraWinDock
{
    #region InitializeNavigatorItemDescriptionEventArgs Class

    /// <summary>
    /// The event arguments that are passed into the InitializeNavigatorItemDescription event.
    /// </summary>
    public class InitializeNavigatorItemDescriptionEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="item">A copy of the ValueListItem for the item being initialized.</param>
        /// <param name="isMdiChild">True if the item is for an MdiChild forms, false if a pane.  The Form can be retrieved from the Item for the MdiChild, and the Pane for a Pane.</param>
        internal InitializeNavigatorItemDescriptionEventArgs( ValueListItem item, bool isMdiChild )
        {
            // item must not be null, because Tag is read from it a few lines below.
            this.item = item;
            this.isMdiChild = isMdiChild;

            // Tag is read once here, and the three description texts go through this object rather
            // than the item. If Tag is not a NavigatorItemDescriptionInfo, the field stays null
            // and BodyText, BodyText2 and HeaderText throw NullReferenceException.
            this.navigatorItemDescriptionInfo = item.Tag as NavigatorItemDescriptionInfo;
        }

        /// <summary>
        /// Retrieves the settings that apply to the Item Description (HeaderText, BodyText, BodyText2).
        /// </summary>
        private NavigatorItemDescriptionInfo navigatorItemDescriptionInfo;

        /// <summary>
        /// A ValueListItem containing a copy of the information for the item being initialized.
        /// </summary>
        private ValueListItem item;

        /// <summary>
        /// True if the item is for an MdiChild forms, false if a pane.  The Form can be retrieved from the Item for the MdiChild, and the Pane for a Pane.
        /// </summary>
        private bool isMdiChild;

        #region Properties 

        #region BodyText

        /// <summary>
        /// Gets/Sets the BodyText to be shown for the item.
        /// </summary>
        /// <remarks>if UltraNavigator.NavigatorType is ExplorerBar and the TreeLayout.MaxBodyTextRows is set to a greater than 1, the BodyText text should be seperated by newline (vbCrLf).  Each row must be a seperate string in a String collection, however Item Description formatting does not include splitting the strings.</remarks>
        public string BodyText
        {
            get
            {
                return navigatorItemDescriptionInfo.BodyText;
            }
            set
            {
                // The value is written into the object that item.Tag refers to, so the item sees
                // the change. Newlines are stored as given and are not split into rows here.
                navigatorItemDescriptionInfo.BodyText = value;
            }
        }

        #endregion //BodyText

        #region BodyText2

        /// <summary>
        /// Gets/Sets the BodyText2 to be shown for the item.
        /// </summary>
        /// <remarks>if UltraNavigator.NavigatorType is ExplorerBar and the TreeLayout.MaxBodyTextRows is set to a greater than 1, the BodyText2 text should be seperated by newline (vbCrLf).  Each row must be a seperate string in a String collection, however Item Description formatting does not include splitting the strings.</remarks>
        public string BodyText2
        {
            get
            {
                return navigatorItemDescriptionInfo.BodyText2;
            }
            set
            {
                // This writes to the same shared object as BodyText and changes only BodyText2.
                navigatorItemDescriptionInfo.BodyText2 = value;
            }
        }

        #endregion //BodyText2

        #region HeaderText

        /// <summary>
        /// Gets/Sets the HeaderText to be shown for the item.
        /// </summary>
        public string HeaderText
        {
            get
            {
                return navigatorItemDescriptionInfo.HeaderText;
            }
            set
            {
                // This is stored on the same object from Tag as the body texts, so the header
                // stays with the item after this instance is gone.
                navigatorItemDescriptionInfo.HeaderText = value;
            }
        }

        #endregion //HeaderText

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

        #region MdiChild

        /// <summary>
        /// The Form associated with the item.  Only available if IsMdiChild is true.
        /// </summary>
        public System.Windows.Forms.Form MdiChild
        {
            get
            {
                // This is null when DataValue is not a Form. IsMdiChild is not consulted, so the
                // flag and this result are independent.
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
                // This is null when DataValue is not a DockablePaneBase, whatever IsMdiChild says.
                return item.DataValue as DockablePaneBase;
            }
        }

        #endregion //Pane

        #endregion //Properties
    }

    #endregion //InitializeNavigatorItemDescriptionEventArgs Class
}
