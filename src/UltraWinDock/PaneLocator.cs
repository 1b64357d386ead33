using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Locates a <see cref="DockablePaneBase">pane</see> that contains the specified point.
	/// </summary>
	internal class PaneLocator
	{
		#region Member Vars

		/// <summary>
		/// Set only by a successful search; null otherwise.
		/// </summary>
		private DockablePaneBase locatedPane;
		private UIElement locatedElement;
		private Control controlToIgnore;
		private DockablePaneBase paneToIgnore;
		private UltraDockManager manager;
		private UltraDockManager.FindElementHandler findPaneHandler;
		private bool isCursorOverSplitterBar;

		private bool includeFloating = true;
		private bool includeAutoHide = true;
		private bool includeControlPanes = true;
		private bool includeUnpinnedTabAreas = true;
		private bool includeSplitterBars = true;

		#endregion //Member Vars

		#region Constructor
		
		internal PaneLocator(UltraDockManager manager)
		{
			this.manager = manager;
		}

		#endregion //Constructor	
	
		#region Properties

		#region IncludeFloatingPanes
		internal bool IncludeFloatingPanes
		{
			get { return this.includeFloating;}
			set { this.includeFloating = value;}
		}
		#endregion //IncludeFloatingPanes

		#region IncludeAutoHideControl
		internal bool IncludeAutoHideControl
		{
			get { return this.includeAutoHide;}
			set { this.includeAutoHide = value;}
		}
		#endregion //IncludeAutoHideControl

		#region IncludeControlPanes
		internal bool IncludeControlPanes
		{
			get { return this.includeControlPanes;}
			set { this.includeControlPanes = value; }
		}
		#endregion IncludeControlPanes

		#region IncludeUnpinnedTabAreas
		internal bool IncludeUnpinnedTabAreas
		{
			get { return this.includeUnpinnedTabAreas; }
			set { this.includeUnpinnedTabAreas = value; }
		}
		#endregion IncludeUnpinnedTabAreas

		#region IncludeSplitterBars
		internal bool IncludeSplitterBars
		{
			get { return this.includeSplitterBars; }
			set { this.includeSplitterBars = value; }
		}
		#endregion IncludeSplitterBars

		#region IsCursorOverSplitterBar
		internal bool IsCursorOverSplitterBar
		{
			get { return this.isCursorOverSplitterBar; }
		}
		#endregion IsCursorOverSplitterBar

		#region Pane
		internal DockablePaneBase Pane
		{
			get { return this.locatedPane;}
		} 
		#endregion Pane

		#region Element
		internal UIElement Element
		{
			get { return this.locatedElement;}
		}
		#endregion Element

		#endregion Properties

		#region Methods

		#region FindPaneElement
		/// <summary>
		/// Clears the previous result first, so Pane and Element are null when nothing matches. The
		/// ignore arguments apply only to this search.
		/// </summary>
		internal void FindPaneElement(Point pt, Control controlToIgnore, DockablePaneBase paneToIgnore)
		{
			this.locatedPane = null;
			this.locatedElement = null;
			this.isCursorOverSplitterBar = false;
			this.controlToIgnore = controlToIgnore;
			this.paneToIgnore = paneToIgnore;			

			this.manager.ElementFromPoint(pt, this.FindPaneHandler);
		}
		#endregion FindPaneElement
  
		#endregion Methods

		#region Event Handlers

		#region FindPaneHandler
		/// <summary>
		/// The delegate is created once and reused for every search.
		/// </summary>
		private UltraDockManager.FindElementHandler FindPaneHandler
		{
			get
			{
				if (this.findPaneHandler == null)
					this.findPaneHandler = new UltraDockManager.FindElementHandler(this.FindPaneElement);

				return this.findPaneHandler;
			}
		} 
		#endregion FindPaneHandler

		#region FindPaneElement
		/// <summary>
		/// Callback for each element hit by the manager's hit test. Returning true stops the
		/// search; returning false lets the search go on to the next candidate. A match is recorded
		/// only when every exclusion check below passes.
		/// </summary>
		private bool FindPaneElement(Control control, UIElement element, Point pt)
		{
			// When splitter bars are excluded, hitting one still ends the search, but only the
			// splitter flag is set and no pane is recorded. The flag is cleared at the start of
			// each search.
			if (!this.IncludeSplitterBars && element is PaneSplitterUIElementBase)
			{
				this.isCursorOverSplitterBar = true;
				return true;
			}

			// Controls are checked before the pane lookup, so whole windows can be skipped
			// cheaply.
			if (control == this.controlToIgnore)
				return false;

			if (!this.includeAutoHide && control is AutoHideControl)
				return false;

			if (!this.includeFloating && control is FloatingWindowContainer)
				return false;

			if (!this.includeControlPanes && control is DockableWindow)
				return false;

			if (!this.IncludeUnpinnedTabAreas && control is UnpinnedTabArea)
				return false;

			// The pane is found by walking up the element's context. An element with no owning
			// pane does not stop the search.
			DockablePaneBase pane = element.GetContext(typeof(DockablePaneBase), true) as DockablePaneBase;
			if (pane == null)
				return false;

			// The pane being ignored is still accepted when the hit lies inside one of its tab
			// items or tab item buttons. This lets its own tab strip be a target.
			if (pane == this.paneToIgnore)
			{
				if (null == element.GetAncestor(typeof(TabItemUIElement)) &&
					null == element.GetAncestor(typeof(TabItemButtonUIElement)))
					return false;
			}

			// Unpinned panes count as auto-hide content even when the hit control is not an
			// AutoHideControl.
			if (pane.IsUnpinned && !this.includeAutoHide )
				return false;

			// A dock area with just one visible control pane is rejected when it contains the
			// ignored pane. Accepting it would target the same area the ignored pane already
			// fills.
			if (pane is DockAreaPane && pane.DockAreaPane.GetVisibleControlPaneCount() == 1 && pane.DockAreaPane.Contains(this.paneToIgnore,true))
				return false;

			// Panes nested inside an ignored group pane are rejected, so a group can never be
			// matched against its own descendants.
			if (paneToIgnore is DockableGroupPane && ((DockableGroupPane)paneToIgnore).Contains(pane,true))
				return false;

			// A floating pane is rejected by its docked state as well as by its container control.
			if (!this.includeFloating && pane.DockedState == DockedState.Floating)
				return false;

			if (!this.includeControlPanes && pane is DockableControlPane)
				return false;
								
			this.locatedElement = element;
			this.locatedPane = pane;			
			return true;
		}
		#endregion FindPaneElement

		#endregion Event Handlers
	}

	#region PaneEventArgs Class
	/// <summary>
	/// Event arguments containing a <see cref="DockablePaneBase"/> object.
	/// </summary>
	public class PaneEventArgs : EventArgs
	{		
		private DockablePaneBase pane;

		/// <summary>
		/// Initializes a new <see cref="PaneEventArgs"/>.
		/// </summary>
		/// <param name="pane">The affected <see cref="DockablePaneBase"/>.</param>
		public PaneEventArgs(DockablePaneBase pane)
		{
			this.pane = pane;
		}

		#region Pane
		/// <summary>
		/// Returns the <see cref="DockablePaneBase"/> object associated with the event.
		/// </summary>
		public DockablePaneBase Pane 
		{
			get { return this.pane;} 
		}
		#endregion //Pane
	
	}
	#endregion //PaneEventArgs Class
    
	#region ControlPaneEventArgs Class
	/// <summary>
	/// Event arguments containing a <see cref="DockableControlPane"/> object.
	/// </summary>
	public class ControlPaneEventArgs : EventArgs
	{		
		private DockableControlPane pane;

		/// <summary>
		/// Initializes a new <see cref="ControlPaneEventArgs"/>.
		/// </summary>
		/// <param name="pane">The affected <see cref="DockableControlPane"/>.</param>
		public ControlPaneEventArgs(DockableControlPane pane)
		{
			this.pane = pane;
		}

		#region Pane
		/// <summary>
		/// Returns the <see cref="DockableControlPane"/> object associated with the event.
		/// </summary>
		public DockableControlPane Pane 
		{
			get { return this.pane;} 
		}
		#endregion //Pane
	
	}
	#endregion //ControlPaneEventArgs Class

	#region CancelablePaneEventArgs Class
	/// <summary>
	/// Event arguments containing a <see cref="DockablePaneBase"/> object and <see cref="CancelEventArgs.Cancel"/> property.
	/// </summary>
	public class CancelablePaneEventArgs : CancelEventArgs
	{		
		private DockablePaneBase pane;

		/// <summary>
		/// Initializes a new <see cref="CancelablePaneEventArgs"/>.
		/// </summary>
		/// <param name="pane">The affected <see cref="DockablePaneBase"/>.</param>
		public CancelablePaneEventArgs(DockablePaneBase pane)
		{
			this.pane = pane;
		}

		#region Pane
		/// <summary>
		/// Returns the <see cref="DockablePaneBase"/> object associated with the event.
		/// </summary>
		public DockablePaneBase Pane 
		{
			get { return this.pane;} 
		}
		#endregion //Pane
	
	}
	#endregion //CancelablePaneEventArgs Class
	
	#region PaneButtonEventArgs Class
	/// <summary>
	/// Event arguments containing a <see cref="DockablePaneBase"/> object and one of its
	/// <see cref="UltraDockManager.PaneButtons"/>.
	/// </summary>
	public class PaneButtonEventArgs : EventArgs
	{
		#region Members
		
		private PaneButton button;
		private DockablePaneBase pane;
		
		#endregion //Members
		
		#region Constructor
		
		/// <summary>
		/// Initializes a new <see cref="PaneButtonEventArgs"/>.
		/// </summary>
		/// <param name="pane">The affected <see cref="DockablePaneBase"/>.</param>
		/// <param name="button">The affected <see cref="PaneButton"/>.</param>
		public PaneButtonEventArgs(DockablePaneBase pane, PaneButton button)
		{			
			this.pane = pane;
			this.button = button;
		}
		#endregion //Constructor
		
		#region Properties
		/// <summary>
		/// Returns the <see cref="PaneButton"/> object associated with the event.
		/// </summary>
		public PaneButton Button 
		{
			get { return this.button;} 
		}
		/// <summary>
		/// Returns the <see cref="DockablePaneBase"/> object associated with the event.
		/// </summary>
		public DockablePaneBase Pane 
		{
			get { return this.pane;} 
		}
		#endregion //Properties
	}
	#endregion //PaneButtonEventArgs Class

	#region CancelablePaneButtonEventArgs Class
	/// <summary>
	/// Event arguments containing a <see cref="DockablePaneBase"/> object, one of its
	/// <see cref="UltraDockManager.PaneButtons"/>, and a <see cref="CancelEventArgs.Cancel"/> property.
	/// </summary>
	public class CancelablePaneButtonEventArgs : CancelEventArgs
	{
		#region Members
		
		private PaneButton button;
		private DockablePaneBase pane;
		
		#endregion //Members
		
		#region Constructor
		
		/// <summary>
		/// Initializes a new <see cref="CancelablePaneButtonEventArgs"/>.
		/// </summary>
		/// <param name="pane">The affected <see cref="DockablePaneBase"/>.</param>
		/// <param name="button">The affected <see cref="PaneButton"/>.</param>
		public CancelablePaneButtonEventArgs(DockablePaneBase pane, PaneButton button)
		{			
			this.pane = pane;
			this.button = button;
		}
		#endregion //Constructor
		
		#region Properties
		/// <summary>
		/// Returns the <see cref="PaneButton"/> object associated with the event.
		/// </summary>
		public PaneButton Button 
		{
			get { return this.button;} 
		}
		/// <summary>
		/// Returns the <see cref="DockablePaneBase"/> object associated with the event.
		/// </summary>
		public DockablePaneBase Pane 
		{
			get { return this.pane;} 
		}
		#endregion //Properties
	}
	#endregion //CancelablePaneButtonEventArgs Class

	#region PanesEventArgs Class
	/// <summary>
	/// Event arguments containing an array of <see cref="DockablePaneBase"/> objects.
	/// </summary>
	public class PanesEventArgs : EventArgs
	{		
		private DockablePaneBase[] panes;

		/// <summary>
		/// Initializes a new <see cref="PanesEventArgs"/>.
		/// </summary>
		/// <param name="panes">The affected array of <see cref="DockablePaneBase"/> objects.</param>
		public PanesEventArgs(DockablePaneBase [] panes)
		{
			this.panes = panes;
		}

		#region Panes
		/// <summary>
		/// Returns the array of <see cref="DockablePaneBase"/> object associated with the event.
		/// </summary>
		public DockablePaneBase [] Panes 
		{
			get { return this.panes;} 
		}
		#endregion //Panes
	
	}
	#endregion //PanesEventArgs Class

	#region CancelablePanesEventArgs Class
	/// <summary>
	/// Event arguments containing an array of <see cref="DockablePaneBase"/> objects and a
	/// <see cref="CancelEventArgs.Cancel"/> property.
	/// </summary>
	public class CancelablePanesEventArgs : CancelEventArgs
	{		
		private DockablePaneBase[] panes;

		/// <summary>
		/// Initializes a new <see cref="CancelablePanesEventArgs"/>.
		/// </summary>
		/// <param name="panes">The affected array of <see cref="DockablePaneBase"/> objects.</param>
		public CancelablePanesEventArgs(DockablePaneBase [] panes)
		{
			this.panes = panes;
		}

		#region Panes
		/// <summary>
		/// Returns the array of <see cref="DockablePaneBase" /> objects associated with the event.
		/// </summary>
		public DockablePaneBase [] Panes 
		{
			get { return this.panes;} 
		}
		#endregion //Panes
	
	}
	#endregion //CancelablePanesEventArgs Class

	#region InitializePaneEventArgs Class
	/// <summary>
	/// Event arguments for a <see cref="UltraDockManager.InitializePane"/> event.
	/// </summary>
	public class InitializePaneEventArgs : EventArgs
	{
		#region Members
		
		private DockablePaneBase pane;
		private bool createdAutomatically;

		#endregion //Members

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="InitializePaneEventArgs"/>.
		/// </summary>
		/// <param name="pane">The <see cref="DockablePaneBase"/> being initialized.</param>
		/// <param name="createdAutomatically">Indicates whether the Pane was created automatically or by user code.</param>
		public InitializePaneEventArgs(DockablePaneBase pane, bool createdAutomatically)
		{
    		this.pane = pane;
			this.createdAutomatically = createdAutomatically;
		}
		#endregion //Constructor

		#region Properties
		#region Pane
		/// <summary>
		/// Returns the initialized <see cref="DockablePaneBase"/> object.
		/// </summary>
		public DockablePaneBase Pane 
		{
			get { return this.pane;} 
		}
		#endregion //Pane
		#region CreatedAutomatically
		/// <summary>
		/// Indicates whether the Pane was created automatically or by user code.
		/// </summary>
		public bool CreatedAutomatically 
		{
			get { return this.createdAutomatically;} 
		}
		#endregion //CreatedAutomatically
		#endregion //Properties
	}
	#endregion //InitializePaneEventArgs Class
	
	#region BeforeDockChangeEventArgs Class
	/// <summary>
	/// Arguments for the <see cref="UltraDockManager.BeforeDockChange"/> event.
	/// </summary>
	public class BeforeDockChangeEventArgs : CancelablePaneEventArgs
	{
		#region Members
		
		private DockedLocation newLocation;
		private DockChangeType changeType;
		private DockableGroupPane parent;
		private int newIndex;

		#endregion //Members

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="BeforeDockChangeEventArgs"/>.
		/// </summary>
		/// <param name="newLocation">The new <see cref="DockedLocation"/> of the <see cref="DockablePaneBase"/>.</param>
		/// <param name="changeType">Indicates the type of change..</param>
		/// <param name="parent">The new parent of the <see cref="DockablePaneBase"/>.</param>
		/// <param name="newIndex">The new index of the <see cref="DockablePaneBase"/>.</param>
		/// <param name="pane">The affected pane. <see cref="CancelablePaneEventArgs.Pane"/></param>
		public BeforeDockChangeEventArgs(DockedLocation newLocation, DockChangeType changeType, DockableGroupPane parent, int newIndex, DockablePaneBase pane) : base(pane)
		{			
			this.newLocation = newLocation;
			this.changeType = changeType;
			this.parent = parent;
			this.newIndex = newIndex;
		}
		#endregion //Constructor

		#region Properties
		#region NewDockedLocation
		/// <summary>
		/// Returns indication of the new <see cref="DockedLocation"/> of the <see cref="DockablePaneBase"/>.
		/// </summary>
		public DockedLocation NewDockedLocation 
		{
			get { return this.newLocation;} 
		}
		#endregion //NewDockedLocation
		#region ChangeType
		/// <summary>
		/// Returns indication of the type of change.
		/// </summary>
		public DockChangeType ChangeType 
		{
			get { return this.changeType;} 
		}
		#endregion //ChangeType
		#region Parent
		/// <summary>
		/// Returns the parent <see cref="DockableGroupPane"/> of the <see cref="DockablePaneBase"/>.
		/// </summary>
		public DockableGroupPane Parent 
		{
			get { return this.parent;} 
		}
		#endregion //Parent
		#region NewIndex
		/// <summary>
		/// Returns the new index of the <see cref="DockablePaneBase"/>.
		/// </summary>
		public int NewIndex 
		{ 
			get { return this.newIndex;} 
		}
		#endregion //NewIndex
		#endregion //Properties
	}
	#endregion //BeforeDockChangeEventArgs Class
	
	#region CancelableControlPaneEventArgs Class
	/// <summary>
	/// Event arguments containing a <see cref="DockableControlPane"/> object and <see cref="CancelEventArgs.Cancel"/> property.
	/// </summary>
	public class CancelableControlPaneEventArgs : CancelEventArgs
	{		
		private DockableControlPane pane;

		/// <summary>
		/// Initializes a new <see cref="CancelableControlPaneEventArgs"/>.
		/// </summary>
		/// <param name="pane">The affected <see cref="DockableControlPane"/>.</param>
		public CancelableControlPaneEventArgs(DockableControlPane pane)
		{
			this.pane = pane;
		}

		#region Pane
		/// <summary>
		/// Returns the <see cref="DockableControlPane"/> object associated with the event.
		/// </summary>
		public DockableControlPane Pane 
		{
			get { return this.pane;} 
		}
		#endregion //Pane
	
	}
	#endregion //CancelableControlPaneEventArgs Class

	#region PaneDisplayedEventArgs Class
	/// <summary>
	/// Event arguments containing the displayed <see cref="DockableControlPane"/>.
	/// </summary>
	public class PaneDisplayedEventArgs :  ControlPaneEventArgs
	{
		/// <summary>
		/// Creates a new <see cref="PaneDisplayedEventArgs"/>.
		/// <param name="pane">Displayed <see cref="DockableControlPane"/>.</param>
		/// </summary>
		public PaneDisplayedEventArgs( DockableControlPane pane )
			: base( pane )
		{
		}
	}
	#endregion //PaneDisplayedEventArgs Class

	#region PaneHiddenEventArgs Class
	/// <summary>
	/// Event arguments containing the hidden <see cref="DockableControlPane"/>.
	/// </summary>
	public class PaneHiddenEventArgs : ControlPaneEventArgs
	{
		/// <summary>
		/// Creates a new <see cref="PaneHiddenEventArgs"/>.
		/// <param name="pane">Hidden <see cref="DockableControlPane"/>.</param>
		/// </summary>
		public PaneHiddenEventArgs( DockableControlPane pane )
			: base( pane )
		{
		}
	}
	#endregion //PaneHiddenEventArgs Class
}
