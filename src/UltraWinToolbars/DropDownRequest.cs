/*
 * Bundles the ten values of one dropdown display request into a single object, whose internal
 * fields are set once by the constructor and stay open to reading or reassignment by any code in
 * the same assembly.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Encapsulates a request to display a dropdown menu.
    /// </summary>
    internal class DropDownRequest
    {
        internal MenuAgentBase menuAgent;
        internal Control owningControl;
        /// <summary>
        /// Point and Rectangle are value types, so later changes to the caller's variables leave
        /// these stored copies unchanged.
        /// </summary>
        internal Point point;
        internal Rectangle exclusionRect;
        internal DropDownPosition dropDownPosition;
        internal bool closeIfAlreadyOpen;
        internal bool alignRight;
        internal bool autocloseDropdown;
        internal SplitMonitorAction splitMonitorAction;
        internal bool showMiniToolbar;

        internal DropDownRequest(
            MenuAgentBase menuAgent,
            Control owningControl,
            Point point,
            Rectangle exclusionRect,
            DropDownPosition dropDownPosition,
            bool closeIfAlreadyOpen,
            bool alignRight,
            bool autocloseDropdown,
            SplitMonitorAction splitMonitorAction,
            bool showMiniToolbar)
        {
            // Each argument goes unchanged into the field of the same name, with no validation or
            // defaults, so null references are kept as given.
            this.menuAgent = menuAgent;
            this.owningControl = owningControl;
            this.point = point;
            this.exclusionRect = exclusionRect;
            this.dropDownPosition = dropDownPosition;
            this.closeIfAlreadyOpen = closeIfAlreadyOpen;
            this.alignRight = alignRight;
            this.autocloseDropdown = autocloseDropdown;
            this.splitMonitorAction = splitMonitorAction;
            this.showMiniToolbar = showMiniToolbar;
        }
    }

}
