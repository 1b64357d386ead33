/*
 * Builds a serializable snapshot of one unpinned tab group from a live UnpinnedTabManager. It
 * records the group pane's id, the ids of its tabs in their current order, and the id of the
 * selected tab. GetPaneIndex then maps a pane back to its saved position, which is what
 * UnpinnedTabItemSortComparer sorts by.
 */
using System;
using Infragistics.Shared;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Stores properties of a tab group to allow for persistent.
	/// </summary>
	[Serializable()]
    
	internal class UnpinnedTabGroupInfo
	{
		#region Private Vars
		
		private Guid groupPaneId;
		private Guid[] controlPaneOrder;
		private Guid selectedPaneId;


		#endregion //Private Vars
		
		#region Constructors
		
		internal UnpinnedTabGroupInfo(UnpinnedTabManager tabGroup)
		{
			this.groupPaneId = tabGroup.Group.InternalId;
			this.controlPaneOrder = new Guid[tabGroup.Tabs.Count];
			
			for (int i = 0; i < this.controlPaneOrder.Length; i++)
			{
				// Every tab is cast to DockablePaneBase, so a tab of another type throws
				// InvalidCastException here.
				DockablePaneBase pane = (DockablePaneBase)tabGroup.Tabs[i];
				this.controlPaneOrder[i] = pane.InternalId;
			}

			// With no selected tab the first tab's id is saved instead. With no tabs at all the
			// field keeps its default value.
			if (tabGroup.SelectedTabItem != null)
			{
				this.selectedPaneId = ((DockablePaneBase)tabGroup.SelectedTabItem).InternalId;
			}
			else if (tabGroup.Tabs.Count > 0)
			{
				this.selectedPaneId = ((DockablePaneBase)tabGroup.Tabs[0]).InternalId;
			}
		}
		
		private UnpinnedTabGroupInfo()
		{
		}
		#endregion //Constructors
        
		#region Properties

		#region GroupId
		
		internal Guid GroupId
		{
			get
			{
				return this.groupPaneId;
			}
		}
		#endregion //GroupId

		#region SelectedPaneId

		internal Guid SelectedPaneId
		{
			get
			{
				return this.selectedPaneId;
			}
		}
		#endregion //SelectedPaneId        
    
		#endregion //Properties

		#region Methods

		#region GetPaneIndex

		internal int GetPaneIndex(DockablePaneBase pane)
		{
			for (int i = 0; i < this.controlPaneOrder.Length; i++)
			{
				if (pane.InternalId == this.controlPaneOrder[i])
					return i;
			}
			// A pane that is not in the saved order reports index 0, so it ties with the first
			// saved pane when sorting.
			return 0;
		}
		#endregion //GetPaneIndex	
    
		#endregion //Methods
	}
}
