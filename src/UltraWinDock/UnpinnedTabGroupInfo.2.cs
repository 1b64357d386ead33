/*
 * Captures a snapshot of one unpinned tab group: its group pane id, its pane ids in tab order and
 * its selected pane id, which are later read back to re-sort and reselect the live tabs.
 */
using System;

namespace Infragistics.Win.UltraWinDock
{
    [Serializable]
    [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "UltraDock has many dependancies.")]
    internal class UnpinnedTabGroupInfo
    {
        private Guid groupPaneId;
        private Guid[] controlPaneOrder;
        private Guid selectedPaneId;

        internal UnpinnedTabGroupInfo(UnpinnedTabManager tabGroup)
        {
            this.groupPaneId = tabGroup.Group.InternalId;

            this.controlPaneOrder = new Guid[ tabGroup.Tabs.Count ];

            for (int i = 0; i < this.controlPaneOrder.Length; i++)
            {
                DockablePaneBase controlPane = (DockablePaneBase)tabGroup.Tabs[i];

                this.controlPaneOrder[i] = controlPane.InternalId;
            }

            // The selected tab is stored if there is one; otherwise the first tab counts as
            // selected, and a group with no tabs keeps the field's default value.
            if (null != tabGroup.SelectedTabItem)
            {
                this.selectedPaneId = ((DockablePaneBase)tabGroup.SelectedTabItem).InternalId;
            }
            else if (tabGroup.Tabs.Count > 0)
            {
                this.selectedPaneId = ((DockablePaneBase)tabGroup.Tabs[0]).InternalId;
            }
        }

        private UnpinnedTabGroupInfo() { }

        internal Guid GroupId
        {
            get { return this.groupPaneId; }
        }

        internal Guid SelectedPaneId
        {
            get { return this.selectedPaneId; }
        }

        /// <summary>
        /// This is a linear search over the stored order. A pane not in it gets 0, so it sorts
        /// level with the first stored pane.
        /// </summary>
        internal int GetPaneIndex(DockablePaneBase pane)
        {
            for (int i = 0; i < this.controlPaneOrder.Length; i++)
            {
                if (pane.InternalId == this.controlPaneOrder[i])
                    return i;
            }

            return 0;
        }
    }
}
