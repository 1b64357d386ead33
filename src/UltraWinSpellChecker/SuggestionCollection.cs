using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// A read-only list of suggested corrections for an error, best first.
	/// </summary>
	[ComVisible(false)]
	public class SuggestionCollection : IEnumerable
	{
		#region Member Variables

		private ArrayList list;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="SuggestionCollection"/> with the specified words; null gives an empty one.
		/// </summary>
		public SuggestionCollection( ArrayList suggestions )
		{
			this.list = suggestions == null ? new ArrayList() : new ArrayList( suggestions );
		}

		#endregion //Constructor

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator over the suggested words.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		#endregion //GetEnumerator
	}
}
