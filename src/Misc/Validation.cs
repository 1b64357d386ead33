using System;
namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A type that summarizes the result of validating a value against a set
	/// of validation criteria.
	/// </summary>
	public class Validation
	{
		#region Private/Internal Vars

		private DefaultableBoolean		isValid;
		private ValidationResultsCollection results;
		private ValidationResultsCollection errors;
		private ValidationTrigger trigger;

		private static Validation validInstance;

		#endregion // Private/Internal Vars

		#region Constructor

		internal Validation( ValidationResultsCollection results, ValidationTrigger trigger )
		{
			if ( results == null )
				throw new ArgumentNullException( "results" );

			this.results = results;
			this.trigger = trigger;
		}

		#endregion // Constructor

		#region Public Properties

		/// <summary>
		/// Indicates whether the subject is valid, i.e. has passed validation.
		/// </summary>
		public bool IsValid
		{
			get 
			{ 
				// Computed once and cached on the first read, so later changes to the results
				// collection are not reflected. An empty collection yields true.
				if ( DefaultableBoolean.Default == this.isValid )
				{
					this.isValid = DefaultableBoolean.True;
					int count = this.results.Count;

					for ( int i = 0; i < count; ++i )
					{
						ValidationResult result = this.results[i];
						// Any status other than Pass, not just an outright failure, makes the
						// whole validation invalid.
						if ( result.Status != ValidationResultStatus.Pass )
						{
							this.isValid = DefaultableBoolean.False;
							break;
						}
					}

				}

				return DefaultableBoolean.True == this.isValid;
			}
		}

		/// <summary>
		/// Returns the collection of validation results.
		/// </summary>
		public ValidationResultsCollection Results
		{
			get { return this.results; }
		}

		/// <summary>
		/// Returns the collection of validation results where the <see cref="ValidationResult.IsValid"/> is <b>false</b>.
		/// </summary>
		public ValidationResultsCollection Errors
		{
			get 
			{ 
				// Built lazily and cached, so the same instance is returned on every read, even if
				// the results change later.
				if ( this.errors == null )
				{
					this.errors = new ValidationResultsCollection();
					int count = this.results.Count;

					for ( int i = 0; i < count; ++i )
					{
						ValidationResult result = this.results[i];
						// The filter uses the result's IsValid rather than Status, so it can
						// differ from the test used by IsValid above.
						if ( !result.IsValid )
							this.errors.Add( result );
					}
				}

				return this.errors; 
			}
		}

		/// <summary>
		/// Returns the trigger that caused the validation.
		/// </summary>
		public ValidationTrigger Trigger
		{
			get { return this.trigger; }
		}

		internal static Validation Valid
		{
			get 
			{ 
				// The shared instance is created lazily without locking, so concurrent first calls
				// may each build their own.
				if ( Validation.validInstance == null )
				{
					// Passes false to the collection constructor, unlike the other collections
					// here. No results means IsValid is true.
					ValidationResultsCollection list = new ValidationResultsCollection( false );
					Validation.validInstance = new Validation( list, ValidationTrigger.Default );
				}

				return Validation.validInstance; 
			}
		}

		#endregion // Public Properties

		#region Methods
		
		internal static Validation FromValidationResult( ValidationResult result, ValidationTrigger trigger )
		{
			if ( result == null )
				throw new ArgumentNullException();

			// Wraps a single result so callers can treat it like a full validation.
			ValidationResultsCollection list = new ValidationResultsCollection();
			list.Add( result );
			return new Validation( list, trigger);
		}

		#endregion // Methods
    }
}
