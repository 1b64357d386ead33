using System;
using System.ComponentModel;
using Infragistics.Shared;
using UITypeEditor = System.Drawing.Design.UITypeEditor;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// Settings for the spell checker.
    /// </summary>
    [TypeConverter( typeof( SpellCheckerSettingsConverter ) )]
    [DebuggerDisplay( "{ToString(),nq}" )]
    [ComVisible(false)]
    public class SpellCheckerSettings : SubObjectBase
    {
        #region Private Members

        /// <summary>
        /// The default is false, so ShouldSerialize can return Enabled directly.
        /// </summary>
        private const bool DEFAULT_enabled = false;

		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
		private bool enabled;

        /// <summary>
        /// Set only by the internal constructors. Instances made with the public constructors send
        /// no change notification.
        /// </summary>
        internal UltraSpellChecker	spellChecker;

        #endregion  // Private Members

        #region  Constructor

        /// <summary>
        /// Constructor. Initializes a new <b>SpellCheckerSettings</b> instance.
        /// </summary>
        public SpellCheckerSettings()
            : this( SpellCheckerSettings.DEFAULT_enabled )
        {
        }

		internal SpellCheckerSettings( UltraSpellChecker spellChecker )
			: this( SpellCheckerSettings.DEFAULT_enabled, spellChecker )
		{
		}

        /// <summary>
        /// Constructor. Initializes a new <b>SpellCheckerSettings</b> instance.
        /// </summary>
        public SpellCheckerSettings( bool enabled )
        {
            this.enabled = enabled;
        }

		internal SpellCheckerSettings( bool enabled, UltraSpellChecker spellChecker )
			: this( enabled )
		{
			this.spellChecker = spellChecker;
		}

        #endregion  // Constructor

        #region  Base Class Overrides

		#region ToString		


		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns>String representation of the object.</returns>
		public override string ToString( )
		{
			return SR.GetString( "SpellCheckerSettingsToStringLiteral", enabled );
		}
		#endregion ToString

        #endregion  // Base Class Overrides

        #region Public Methods
        #region ShouldSerialize

		/// <summary>Returns true if the Enabled property is set to a non-default value.</summary>
		public bool ShouldSerialize()
		{
			// A non-default value can only be true, because the default is false.
			return this.Enabled;
		}

		#endregion ShouldSerialize

		#region Reset

		/// <summary>Resets the Enabled property to its default value.</summary>
        public void Reset()
        {
            // Goes through the setter, so the owning checker is notified when the value actually
            // changes.
            this.Enabled = SpellCheckerSettings.DEFAULT_enabled;
        }

		#endregion Reset

        #endregion  // Public Methods

        #region  Properties

        #region Enabled

		/// <summary>
		/// Determines if Spell Checking is enabled or disabled.
		/// </summary>
		[LocalizedDescription("LD_SpellCheckerSettings_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(SpellCheckerSettings.DEFAULT_enabled)]
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				// Notifies only on a real change, and only when a checker owns these settings.
				if ( this.enabled != value )
				{
					this.enabled = value;

					// Notify of IsEnabled property changed.
					//
					if ( null != this.spellChecker )
						this.spellChecker.NotifyEnabledChanged(	this );
				}
			}
		}
		#endregion // Enabled

        #endregion  // Properties
    }

	#region SpellCheckerEventManager

	/// <summary>
	/// SpellCheckerEventManager class that implements the logic for managing events for Spell Checker objects.
	/// </summary>
	[ComVisible(false)]
	public class SpellCheckerEventManager : EventManagerBase
	{
		private UltraSpellChecker ultraSpellChecker;

		/// <summary>
		/// Constructor.
		/// </summary>
		public SpellCheckerEventManager( UltraSpellChecker ultraSpellChecker )
			: base( 8 )
		{
			this.ultraSpellChecker = ultraSpellChecker;
		}

		internal UltraSpellChecker SpellChecker
		{
			get
			{
				return this.ultraSpellChecker;
			}
		}

		#region InProgress

		/// <summary>
		/// Returns true if the SpellCheckerEvent is in progress  
		/// </summary>
		public bool InProgress( SpellCheckerEventIds eventid )
		{
			return this.InProgress( (int)eventid );
		}

		#endregion //InProgress InProgress

		#region IsEnabled

		/// <summary>
		/// Returns whether the event with the specified event id is enabled or not.
		/// </summary>
		public bool IsEnabled( SpellCheckerEventIds eventid )
		{
			return this.IsEnabled( (int)eventid );
		}

		#endregion //IsEnabled

		#region SetEnabled

		/// <summary>
		/// Enables/disables the event with the specified event id.
		/// </summary>
		public void SetEnabled( SpellCheckerEventIds eventid, bool enabled )
		{
			this.SetEnabled( (int)eventid, enabled );
		}

		#endregion //SetEnabled

		#region IsEnabled

		/// <summary>
		/// Returns wheather the events in the specified group are enabled or not.
		/// </summary>
		public bool IsEnabled( SpellCheckerEventGroups group )
		{
			// AllEvents is the only group handled. Any other group reads as disabled.
			if ( SpellCheckerEventGroups.AllEvents == group )
				return this.AllEventsEnabled;
			else
				return false;
		}

		#endregion //IsEnabled

		#region SetEnabled

		/// <summary>
		/// Enables/disables events in the specific group.
		/// </summary>
		public void SetEnabled( SpellCheckerEventGroups group, bool enabled )
		{
			// Groups other than AllEvents are ignored.
			if ( SpellCheckerEventGroups.AllEvents != group )
				return;

			this.AllEventsEnabled = enabled;
		}

		#endregion //SetEnabled


		#region Private/Internal Methods

		#region IncrementInProgress

		/// <summary>
		/// Increases the counter that keeps track of the in progress state of this event.
		/// </summary>
		internal void IncrementInProgress( SpellCheckerEventIds eventid )
		{
			// Each call must be matched by DecrementInProgress, or InProgress keeps reporting the
			// event as running.
			this.IncrementInProgress( (int)eventid );
		}

		#endregion //IncrementInProgress

		#region DecrementInProgress

		/// <summary>
		/// Decreases the counter that keeps track of the in progress state of this event.
		/// </summary>
		internal void DecrementInProgress( SpellCheckerEventIds eventid )
		{
			this.DecrementInProgress( (int)eventid );
		}
		#endregion //DecrementInProgress

		#region CanFireEvent

		/// <summary>
		/// Determines if the specified event can be fired.
		/// </summary>
		internal bool CanFireEvent( SpellCheckerEventIds eventid )
		{
			// Firing depends only on the enabled flag, not on whether the event is already in
			// progress.
			return this.IsEnabled( eventid );
		}


		#endregion //CanFireEvent 

		#endregion //Private/Internal Methods 

	}

	#endregion // SpellCheckerEventManager
}
