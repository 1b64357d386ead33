using System.Drawing;

namespace Infragistics.Win.UltraWinDock
{
	#region Refactor

	#region struct DropInfo

	/// <summary>
	/// Used for reporting results of methods that check if a drag operation is valid at the given point.
	/// </summary>
	internal struct DropInfo
	{
		/// <summary>
		/// Floating location maps to Floating state; every other location counts as Docked.
		/// </summary>
		private DockedLocation dockLocation;
		public bool IsValidLocation;
		public DockChangeType DockType;
		public DockableGroupPane NewParent;
		public DockablePaneBase NewSibling;
		public Point Location;
		public int PaneIndex;
		public ChildPaneStyle PaneStyle;

		/// <summary>
		/// Default is an invalid drop that would float the pane into a new dock area.
		/// </summary>
		public void Reset( )
		{
			this.DockLocation = DockedLocation.Floating;
			this.IsValidLocation = false;
			this.DockType = DockChangeType.NewDockArea;
			this.NewParent = null;
			this.NewSibling = null;
			this.PaneIndex = 0;
			this.PaneStyle = ChildPaneStyle.HorizontalSplit;
		}

		/// <summary>
		/// Docked state of the drop location.
		/// </summary>
		public DockedState DockState
		{
			get
			{
				return DockedLocation.Floating == this.dockLocation ? DockedState.Floating : DockedState.Docked;
			}
		}

		/// <summary>
		/// Docked location of the drop location.
		/// </summary>
		public DockedLocation DockLocation
		{
			get
			{
				return this.dockLocation;
			}
			set
			{
				this.dockLocation = value;
			}
		}
	}

	#endregion // DropInfo

	#endregion // Refactor
}
