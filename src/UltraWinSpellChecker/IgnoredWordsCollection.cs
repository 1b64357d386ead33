using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// <p class="body">A collection containing words that should be ignored by an <see cref="UltraSpellChecker"/>.</p>
	/// <seealso cref="UltraSpellChecker"/>
	/// </summary>
	/// <remarks/>
	[DebuggerDisplay( "Count = {ignoredWords.Count}")]
	[ComVisible(false)]
	public sealed class IgnoredWordsCollection
		: ICollection
	{
		#region Nested Data Member

		#region CurrentCultureStringComparer
		/// <summary>
		/// Provides string comparison using the current culture.
		/// </summary>
		private class CurrentCultureStringComparer
			: IComparer
		{
			/// <summary>
			/// Returns the sort order of two objects relative to one another using the current culture.
			/// </summary>
			/// <param name="x">The first object to compare.</param>
			/// <param name="y">The second object to compare.</param>
			/// <returns>An int indicating the sort order of two objects relative to one another.</returns>
			public int Compare(object x, object y)
			{
				// Reference equality is checked first, so two nulls or the same string compare
				// equal without a culture lookup.
				if (x == y)
					return 0;

				if (x == null)
					return -1;

				if (y == null)
					return +1;

				// The order depends on the thread's culture at call time. If the culture changes
				// after words are added, the list may no longer be sorted for later binary
				// searches. Non-string items make the cast throw.
				return CultureInfo.CurrentCulture.CompareInfo.Compare((string) x, (string) y, CompareOptions.None);
			}
		}
		#endregion //CurrentCultureStringComparer

		#endregion //Nested Data Member

		#region Member Variables
		/// <summary>
		/// This list is kept sorted by binarySearchComparer and free of duplicates. Add, Contains
		/// and Remove all rely on that order for BinarySearch.
		/// </summary>
		private ArrayList ignoredWords;
		// A shared comparer is cached instead of creating a new one for each search.
		private static readonly IComparer binarySearchComparer = new CurrentCultureStringComparer( );
		#endregion //Member Variables

		#region Constructor
		/// <summary>
		/// <p class="body">Initializes an instance of the <b>IgnoredWordsCollection</b> class.</p>
		/// </summary>
		/// <remarks/>
		/// <seealso cref="UltraSpellChecker"/>
		/// <seealso cref="IgnoredWordsCollection"/>
		public
			IgnoredWordsCollection( )
		{
			this.ignoredWords = new ArrayList( );
		}
		#endregion //Constructor

		#region PUBLIC

		#region Add
		/// <summary>
		/// <p class="body">Adds the specified word to the <b>IgnoredWordsCollection</b>.</p>
		/// </summary>
		/// <param name="word">
		/// <p class="body">The word to add to the <b>IgnoredWordsCollection</b>.</p>
		/// </param>
		/// <remarks/>
		public bool
			Add(string word)
		{
			UltraSpellChecker.EnsureTextIsSingleWord(word, "word");

			// A negative result is the bitwise complement of the insertion point. For example,
			// with "apple" and "pear" stored, "mango" returns -2 and ~(-2) = 1 inserts it between
			// them.
			int index = this.ignoredWords.BinarySearch( word, binarySearchComparer );
			if ( index < 0 )
			{
				this.ignoredWords.Insert( ~index, word );
				return true;
			}

			// A word already present is not inserted again.
			return false;
		}
		#endregion //Add 

		#region Clear
		/// <summary>
		/// <p class="body">Removes all words from the <b>IgnoredWordsCollection</b>.</p>
		/// </summary>
		/// <remarks/>
		public void
			Clear()
		{
			this.ignoredWords.Clear();
		}
		#endregion //Clear

		#region Contains
		/// <summary>
		/// <p class="body">Checks whether the <b>IgnoredWordsCollection</b> contains the specified word.</p>
		/// </summary>
		/// <param name="word">
		/// <p class="body">The word to check the <b>IgnoredWordsCollection</b> for.</p>
		/// </param>
		/// <returns>
		/// <p class="body">True if the word was contained in the <b>IgnoredWordsCollection</b>; otherwise, false.</p>
		/// </returns>
		/// <remarks/>
		public bool
			Contains(string word)
		{
			return this.ignoredWords.BinarySearch( word, binarySearchComparer ) >= 0;
		}
		#endregion //Contains

		#region Remove
		/// <summary>
		/// <p class="body">Deletes the specified word from the <b>IgnoredWordsCollection</b>.</p>
		/// </summary>
		/// <param name="word">
		/// <p class="body">The word to remove from the <b>IgnoredWordsCollection</b>.</p>
		/// </param>
		/// <remarks/>
		public bool
			Remove(string word)
		{
			int index = this.ignoredWords.BinarySearch( word, binarySearchComparer );
			if ( index >= 0 )
			{
				// Removing by index keeps the remaining words in sorted order.
				this.ignoredWords.RemoveAt( index );

				return true;
			}

			return false;
		}
		#endregion //Remove

		#endregion //PUBLIC

		#region PROPERTIES

		#region Public

		#region Count
		/// <summary>
		/// <p class="body">Returns an int specifying the number of elements contained in the <b>IgnoredWordsCollection</b>.</p>
		/// </summary>
		/// <remarks/>
		public int
			Count
		{
			get
			{
				return this.ignoredWords.Count;
			}
		}
		#endregion //Count

		#endregion //Public

		#endregion //PROPERTIES

		#region ICollection Members
		void System.Collections.ICollection.CopyTo(Array array, int index)
		{
			ignoredWords.CopyTo(array, index);
		}

		bool System.Collections.ICollection.IsSynchronized
		{
			get
			{
				return ignoredWords.IsSynchronized;
			}
		}

		object System.Collections.ICollection.SyncRoot
		{
			get
			{
				return ignoredWords.SyncRoot;
			}
		}
		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// The ArrayList enumerator throws if the collection is modified during enumeration.
			// Words come out in sorted order.
			return ignoredWords.GetEnumerator();
		}

		#endregion
	}
}
