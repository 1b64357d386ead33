using System;
namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Object that manages events for instances of UltraDockManager class
	/// </summary>
	public class DockEventManager : Infragistics.Shared.EventManagerBase
	{
		UltraDockManager manager;

		// private static data
		static int[]			beforeEventIndexes = null;
		static int[]			afterEventIndexes  = null;
        

        #region Constructor

		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="manager"></param>
		public DockEventManager(UltraDockManager manager) : base (Enum.GetValues(typeof(DockManagerEventIds)).Length)
		{
			// The resource key is passed as the exception's parameter name. A null manager is
			// rejected because the DockManager property returns this field as it is.
			if (manager == null)
			{
				throw new ArgumentNullException(Infragistics.Shared.SR.GetString("LE_V2_Exception_29"));
			}

			this.manager = manager;
		}

		#endregion Constructor

		#region Public Methods and Properties

		/// <summary>
		/// DockManager that this DockEventManager is associated with
		/// </summary>
		public UltraDockManager DockManager
		{
			get { return this.manager; }
		}

		/// <summary>
		/// Returns true if the current event is now being processed. Events are no
		/// fired recursively unless their Enabled property is set to true.
		/// </summary>
        /// <param name="eventid">ID of the event being checked for processing</param>
		/// <returns>Returns true if the event is currently being processed.</returns>
		public bool InProgress( DockManagerEventIds eventid )
		{
			// The enum value cast to int is the slot index in the base, which is sized to the
			// count of DockManagerEventIds values. A new id must keep its value inside that count.
			return base.InProgress( (int)eventid );
		}

		/// <summary>
		/// Gets or sets whether a specific event can occur. If a event can't occur it means
		/// that the code that would normally be executed before/after that event occurs 
		/// won't be executed.
		/// <seealso cref="DockEventManager.SetEnabled( DockManagerEventIds, bool )"/>
		/// </summary>
		/// <param name="eventid">ID of the event to test</param>
		/// <returns>Returns True if the event can occur, otherwise False</returns>
		public bool IsEnabled( DockManagerEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );
		}

		/// <summary>
		/// Gets or sets whether a specific event can occur. If a event can't occur it means
		/// that the code that would normally be executed before/after that event occurs 
		/// won't be executed.
		/// </summary>
		/// <param name="eventid">ID of the event to enable/disable</param>
		/// <param name="enabled">True to enable the event, False to disable the event</param>
		public void SetEnabled( DockManagerEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}

		/// <summary>
		/// Gets or sets whether a specific group of events can occur. Some event groups
		/// are a superset of other event groups.
		/// <seealso cref="DockManagerEventGroups"/>
		/// </summary>
		/// <param name="group">Event group to test</param>
		/// <returns>Returns True if any of the events in this event group can occur. If a specific group
		/// returns False, then all of the events in that group are guaranteed to be disabled.</returns>
		public bool IsEnabled( DockManagerEventGroups group )
		{
			// AllEvents reads the base's own flag. Before and After check only the ids listed in
			// their index arrays. Any other group reports false.
			switch ( group )
			{
				case DockManagerEventGroups.AllEvents:
					return this.AllEventsEnabled;
				case DockManagerEventGroups.BeforeEvents:
					return this.IsEnabled( this.BeforeEventIndexes );
				case DockManagerEventGroups.AfterEvents:
					return this.IsEnabled( this.AfterEventIndexes );
				default:
					return false;
			}
		}

		/// <summary>
		/// Gets or sets whether a specific group of events can occur. Some event groups
		/// are a superset of other event groups.
		/// </summary>
		/// <param name="group">Event group to test</param>
		/// <param name="enabled">True to enable the event, False to disable the event</param>
		public void SetEnabled( DockManagerEventGroups group, bool enabled )
		{
			// Groups that are not handled here are ignored without an error.
			switch ( group )
			{
				case DockManagerEventGroups.AllEvents:
					this.AllEventsEnabled = enabled;
					break;
				case DockManagerEventGroups.BeforeEvents:
					this.SetEnabled( BeforeEventIndexes, enabled );
					break;
				case DockManagerEventGroups.AfterEvents:
					this.SetEnabled( AfterEventIndexes, enabled );
					break;
			}
		}


		#endregion Public Methods and Properties 

		#region Protected Methods and Properties

		/// <summary>
		/// Indexes of events grouped as 'AfterXXX' events
		/// </summary>
		protected int[]	AfterEventIndexes
		{
			get
			{
				if ( afterEventIndexes == null ) 
				{
					// Built on first use and shared by every instance. This list has no
					// counterpart to BeforePaneSerialized, so it is shorter than the Before list.
					afterEventIndexes = new int[]{(int)DockManagerEventIds.AfterCaptionActivated,
														  (int)DockManagerEventIds.AfterAutoHideChanged, 
														  (int)DockManagerEventIds.AfterPaneDocked,
														  (int)DockManagerEventIds.AfterPaneFloating,
														  (int)DockManagerEventIds.AfterPaneMaximized};
				}

				return afterEventIndexes;
			}
		}

		/// <summary>
		/// Indexes of events grouped as 'BeforeXXX' events
		/// </summary>
		protected int[]	BeforeEventIndexes
		{
			get
			{
				if( beforeEventIndexes == null )
				{
					beforeEventIndexes = new int[]{(int)DockManagerEventIds.BeforeCaptionActivated,
														   (int)DockManagerEventIds.BeforeAutoHideChanged,
														   (int)DockManagerEventIds.BeforePaneDocking, 
														   (int)DockManagerEventIds.BeforePaneFloating,
														   (int)DockManagerEventIds.BeforePaneMaximized,
														   (int)DockManagerEventIds.BeforePaneSerialized,
														   };
				}

				return beforeEventIndexes;
			}
		}

		#endregion Protected Methods and Properties


		#region Private Methods and Properties
	        
		/// <summary>
		/// Every increment needs a matching DecrementInProgress for the same id. Otherwise
		/// InProgress keeps returning true for that event.
		/// </summary>
		internal void IncrementInProgress( DockManagerEventIds eventid )
		{
			base.IncrementInProgress( (int)eventid );
		}

		internal void DecrementInProgress( DockManagerEventIds eventid )
		{
			base.DecrementInProgress( (int)eventid );
		}


		/// <summary>
		/// Only the enabled state is checked here. InProgress is not consulted, so re-entry is not
		/// blocked at this point.
		/// </summary>
		internal bool CanFireEvent( DockManagerEventIds eventid )
		{
			// for now events can be fired just because they are enabled.
			return this.IsEnabled(eventid);
		}

		#endregion Private Methods and Properties
	}
}
