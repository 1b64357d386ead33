/*
 * Builds a serializable snapshot of an unpinned tab area from a live one. It records the side the
 * area is docked on and one UnpinnedTabGroupInfo per tab group, in the current group order.
 * Lookups compare pane InternalId values, so a restored snapshot can match groups by id rather
 * than by object reference.
 */
using System;
using Infragistics.Shared;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Stores properties of a tab area to allow for persistent.
	/// </summary>
	[Serializable()]
    
	internal class UnpinnedTabAreaInfo
	{
		#region Private Vars
		
		private UnpinnedTabGroupInfo[] tabGroups;
		private DockedSide tabAreaSide;
		
		#endregion //Private Vars
		
		#region Constructor
		
		internal UnpinnedTabAreaInfo(UnpinnedTabArea tabArea)
		{
			// The side is taken from the tab area's Dock style at the moment the snapshot is made.
			this.tabAreaSide = UltraDockManager.DockStyleToDockedSide(tabArea.Dock);
			this.tabGroups = new UnpinnedTabGroupInfo[tabArea.TabGroups.Count];
			
			for(int i = 0; i < this.tabGroups.Length; ++i)
			{
				this.tabGroups[i] = new UnpinnedTabGroupInfo(tabArea.TabGroups[i]);
			}
		}
		#endregion //Constructor

		#region Properties

		#region TabAreaSide

		internal DockedSide TabAreaSide
		{
			get
			{
				return this.tabAreaSide;
			}
		}
		#endregion //TabAreaSide	

		#endregion //Properties

		#region Methods

		#region GetGroupIndex

		internal int GetGroupIndex(DockableGroupPane group)
		{
			for (int i = 0; i < this.tabGroups.Length; i++)
			{
				if (group.InternalId == this.tabGroups[i].GroupId)
					return i;
			}
				
			// A group not found in the snapshot reports index 0, the same as the first saved
			// group. The group sort comparer relies on this value.
			return 0;
		}
		#endregion //GetGroupIndex	
    
		#region GetGroup
		
		internal UnpinnedTabGroupInfo GetGroup(DockableGroupPane group)
		{
			for (int i = 0; i < this.tabGroups.Length; i++)
			{
				if (group.InternalId == this.tabGroups[i].GroupId)
					return this.tabGroups[i];
			}
				
			// Returns null when no saved group has this id, and SortGroupsAndItems then skips that
			// group.
			return null;
		}
		#endregion //GetGroup
    
		#endregion //Methods
	}
}
