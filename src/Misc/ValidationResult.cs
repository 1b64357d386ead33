#region Using directives

using System;
using System.Collections;

#endregion //Using directives

namespace Infragistics.Win.Misc
{
	#region ValidationResultStatus

	/// <summary>
	/// The outcome of checking a value against one validation criterion.
	/// </summary>
	public enum ValidationResultStatus
	{
		/// <summary>The value meets the criterion.</summary>
		Pass = 0,

		/// <summary>The value does not meet the criterion.</summary>
		Fail = 1,
	}

	#endregion //ValidationResultStatus

	#region ValidationTrigger

	/// <summary>
	/// What caused a validation.
	/// </summary>
	public enum ValidationTrigger
	{
		/// <summary>No particular cause.</summary>
		Default = 0,
	}

	#endregion //ValidationTrigger

	#region ValidationResult

	/// <summary>
	/// The result of checking a value against one validation criterion.
	/// </summary>
	public class ValidationResult
	{
		private ValidationResultStatus status;

		/// <summary>
		/// Creates a result with the status.
		/// </summary>
		public ValidationResult( ValidationResultStatus status )
		{
			this.status = status;
		}

		/// <summary>
		/// Returns the outcome of the check.
		/// </summary>
		public ValidationResultStatus Status
		{
			get { return this.status; }
		}

		/// <summary>
		/// Returns whether the value passed the check.
		/// </summary>
		public bool IsValid
		{
			get { return this.status == ValidationResultStatus.Pass; }
		}
	}

	#endregion //ValidationResult

	#region ValidationResultsCollection

	/// <summary>
	/// The results of checking a value against a set of validation criteria.
	/// </summary>
	public class ValidationResultsCollection : IEnumerable
	{
		#region Private Members

		private ArrayList list = new ArrayList();
		private bool allowModifications;

		#endregion //Private Members

		#region Constructors

		/// <summary>
		/// Creates an empty collection that results can be added to.
		/// </summary>
		public ValidationResultsCollection() : this( true )
		{
		}

		internal ValidationResultsCollection( bool allowModifications )
		{
			this.allowModifications = allowModifications;
		}

		#endregion //Constructors

		#region Properties

		/// <summary>
		/// Returns the number of results.
		/// </summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>
		/// Returns the result at the index.
		/// </summary>
		public ValidationResult this[int index]
		{
			get { return (ValidationResult)this.list[index]; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Adds a result; a collection made read-only refuses it.
		/// </summary>
		public void Add( ValidationResult result )
		{
			if ( result == null )
				throw new ArgumentNullException( "result" );

			if ( !this.allowModifications )
				throw new NotSupportedException( Shared.SR.GetString( "ValidationResultsCollection_Exception_ReadOnly" ) );

			this.list.Add( result );
		}

		/// <summary>
		/// Enumerates the results.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		#endregion //Methods
	}

	#endregion //ValidationResultsCollection
}
