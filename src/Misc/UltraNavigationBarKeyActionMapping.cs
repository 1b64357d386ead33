#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing.Design;

#endregion Using directives

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Represents a key-to-action association for the UltraNavigationBar control.
	/// </summary>
	public class UltraNavigationBarKeyActionMapping : KeyActionMappingBase
    {
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraNavigationBarKeyActionMapping"/> class.
		/// </summary>
        public UltraNavigationBarKeyActionMapping( Keys keyCode, 
			UltraNavigationBarAction actionCode, 
			UltraNavigationBarStates stateDisallowed, 
			UltraNavigationBarStates stateRequired, 
			SpecialKeys specialKeysDisallowed, 
			SpecialKeys specialKeysRequired ) : base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}

		#endregion Constructor

		#region ActionCode

        /// <summary>
        /// Gets or sets the enumerated value used to determine which action is performed.
        /// </summary>
        /// <remarks>
        /// <para class="body">Use one or a combination of the <see cref="UltraNavigationBarAction"/> constants to specify the action associated with this mapping.</para>
        /// </remarks>
        public new UltraNavigationBarAction ActionCode
        {
            get
            {
                // This cast returns whatever the base holds, including a value given to the
                // constructor that IsDefined would reject.
                return ( UltraNavigationBarAction ) base.ActionCode;
            }
            set
            {
                // Only defined members pass this check, so the base never stores an unknown
                // action. Enum.IsDefined does not accept OR-ed combinations unless that exact
                // value is itself declared as a member.
                if ( !Enum.IsDefined( typeof( UltraNavigationBarAction ), value ) )
                {
                    throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_13" ) );
				}

				// The enum value is passed to the base as it is, while the constructor hands the
				// same value to the base without running this check.
				base.ActionCode = value;
			}
		}

		#endregion ActionCode

		#region StateDisallowed

        /// <summary>
        /// Gets or sets the enumerated value which describes the conditions under which this mapping cannot occur.
        /// <br/><br/><b>Note</b> This property takes a bitwise combination of <see cref="UltraNavigationBarStates"/> members.
        /// </summary>
        public new UltraNavigationBarStates StateDisallowed
        {
            get
            {
                // No validation is done on states, so any combination of bits is kept as it is.
                return (UltraNavigationBarStates)base.StateDisallowed;
            }
            set
            {
				// The states are narrowed to int here, while the constructor widens them to long.
				// Any state bits above the low 32 are dropped when this setter is used.
				base.StateDisallowed = (int)value;
			}
		}

		#endregion StateDisallowed

		#region StateRequired

        /// <summary>
        /// Gets or sets the enumerated value which describes the conditions under which this mapping can occur.
        /// <br/><br/><b>Note</b> This property takes a bitwise combination of <see cref="UltraNavigationBarStates"/> members.
        /// </summary>
        public new UltraNavigationBarStates StateRequired
        {
            get
            {
                return (UltraNavigationBarStates)base.StateRequired;
            }
            set
            {
				base.StateRequired = (int)value;
			}
		}

		#endregion StateRequired
	}
}
