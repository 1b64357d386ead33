using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// Indicates an association between a key or key combination and a <see cref="UltraTabControl"/> action/command.
    /// </summary>
    public class UltraTabControlKeyActionMapping : KeyActionMappingBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="UltraTabControlKeyActionMapping"/>
        /// </summary>    
        public UltraTabControlKeyActionMapping(Keys keyCode, UltraTabControlAction actionCode, UltraTabControlStates statesDisallowed, UltraTabControlStates statesRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
            : base(keyCode, actionCode, (long)statesDisallowed, (long)statesRequired, specialKeysDisallowed, specialKeysRequired)
        {
        }

        #endregion //Constructor

        #region Public Properties

        /// <summary>
        /// Gets/Sets the action code associated with a specified key or key+state combination.
        /// </summary>
        public new UltraTabControlAction ActionCode
        {
            get
            {
                return (UltraTabControlAction)base.ActionCode; 
            }

            set
            {
                // Enum.IsDefined checks for an exact declared member, so undefined numeric values
                // are rejected with an ArgumentException before the base action code changes.
                if (false == Enum.IsDefined(typeof(UltraTabControlAction), value))
                    throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_12"));

                // The value reaches the base as an untyped action code; the getter casts it back
                // to UltraTabControlAction, so only values that passed the check above are stored
                // through this setter.
                base.ActionCode = value;
            }
        }

        /// <summary>
        /// Gets/Sets the state disallowed for the associated action to be performed. 
        /// </summary>
        public new UltraTabControlStates StateDisallowed
        {
            get { return (UltraTabControlStates)base.StateDisallowed; }
            // The base stores states as a number; the enum is cast to int here, while the
            // constructor passes a long.
            set { base.StateDisallowed = (int)value; }
        }

        /// <summary>
        /// Gets/Sets the state required to cause the associated action to be performed. Default is Normal.
        /// </summary>
        public new UltraTabControlStates StateRequired
        {
            get { return (UltraTabControlStates)base.StateRequired; }
            // Same numeric storage as StateDisallowed, so a state that is both required and
            // disallowed can be set without any error.
            set { base.StateRequired = (int)value; }
        }

        #endregion //Public Properties
    }
}
