using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// A read-only list of spelling errors in ascending order of their start index.
	/// </summary>
	[ComVisible(false)]
	public class ErrorCollection : IEnumerable
	{
		#region Member Variables

		private List<Error> list = new List<Error>();

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new, empty <see cref="ErrorCollection"/>.
		/// </summary>
		public ErrorCollection()
		{
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The number of errors in the collection.
		/// </summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>
		/// The error at the specified index.
		/// </summary>
		public Error this[int index]
		{
			get { return this.list[index]; }
		}

		#endregion //Properties

		#region Methods

		#region Add

		// An error goes after every error that starts at or before it, so the order stays
		// ascending and errors at equal indices keep the order they were added in.
		internal void Add( Error error )
		{
			IComparer comparer = new Error.ErrorComparer();
			int index = this.list.Count;
			while ( index > 0 && comparer.Compare( this.list[index - 1], error ) > 0 )
				index--;

			this.list.Insert( index, error );
		}

		#endregion //Add

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator over the errors.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		#endregion //GetEnumerator

		#endregion //Methods
	}
}
