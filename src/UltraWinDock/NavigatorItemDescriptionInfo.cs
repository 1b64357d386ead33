namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Description of an item in the navigator
    /// </summary>
    internal class NavigatorItemDescriptionInfo
    {
        private string headerText;
        private string bodyText;
        private string bodyText2;
        /// <summary>
        /// Latches to true: once set, assigning false leaves it true.
        /// </summary>
        private bool hasFinalValues = false;

        /// <summary>
        /// BodyText2 starts null and is set separately only when a second line is needed.
        /// </summary>
        public NavigatorItemDescriptionInfo(string headerText, string bodyText)
        {
            this.headerText = headerText;
            this.bodyText = bodyText;
        }

        /// <summary>
        /// The 1st line of the description text
        /// </summary>
        public string BodyText
        {
            get { return this.bodyText; }
            set { this.bodyText = value; }
        }

        /// <summary>
        /// The optional 2nd line of the description text.
        /// </summary>
        public string BodyText2
        {
            get { return this.bodyText2; }
            set { this.bodyText2 = value; }
        }

        /// <summary>
        /// The description's header text.
        /// </summary>
        public string HeaderText
        {
            get { return this.headerText; }
            set { this.headerText = value; }
        }

        internal bool HasFinalValues
        {
            get { return this.hasFinalValues; }
            set
            {
                // The OR keeps the flag true once set, so a later false assignment cannot reset
                // it.
                this.hasFinalValues = this.hasFinalValues ||
                    value;
            }
        }
    }
}
