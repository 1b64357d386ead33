using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// <p class="body">A class that represents an error found through spell checking.</p>
	/// </summary>
	/// <remarks/>
	[DebuggerDisplay("Word: {checkedWord}, StartIndex: {startIndex}")]
	[ComVisible(false)]
	public class Error
	{
		#region Nested Data Member

		#region Error
		/// <summary>
		/// <p class="body">A <see cref="IComparer"/> implementation used to sort
		/// a <see cref="IList"/> of <see cref="Error"/> objects.</p>
		/// </summary>
		/// <remarks/>
		internal class ErrorComparer
			: System.Collections.IComparer
		{
			/// <summary>
			/// <p class="body">Compares the two errors passed in, to determine their values relative to one another.</p>
			/// </summary>
			/// <param name="x">The first object to compare.</param>
			/// <param name="y">The second object to compare.</param>
			/// <seealso cref="Error"/>
			int System.Collections.IComparer.Compare(
				object x,
				object y)
			{
				// The casts throw if either argument is a non-null object that is not an Error, so
				// only lists of Error (or null) entries can be sorted with this comparer.
				Error errorX = (Error)x,
					errorY = (Error)y;

				// A null entry sorts before any error, and two nulls compare equal.
				if (errorX == null)
				{
					if (errorY == null)
						return 0;
					return -1;
				}

				if (errorY == null)
					return 1;

				// Errors are ordered only by StartIndex, so two errors starting at the same
				// position compare equal whatever their word or type.
				return errorX.StartIndex.CompareTo(errorY.StartIndex);
			}
		}
		#endregion //Error

		#endregion //Nested Data Member

		#region Member Variables

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string checkedWord;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int endIndex;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SuggestionCollection suggestions;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ErrorType type;
		private UltraSpellChecker ultraSpellChecker;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int startIndex = -1;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// <p class="body">Initializes a new instance of Error.</p>
		/// </summary>
		/// <param name="checkedWord">
		/// <p class="body">The word checked for the cause of the error.</p>
		/// </param>
		/// <param name="startIndex">
		/// <p class="body">The zero-based starting position of the word in the original text.</p>
		/// </param>
		/// <param name="suggestions">
		/// <p class="body">A <see cref="SuggestionCollection"/> containing spelling suggestions for the error.</p>
		/// </param>
		/// <param name="type">
		/// <p class="body">A <see cref="ErrorType"/> identifying the type of Error.</p>
		/// </param>
		/// <remarks/>
		/// <seealso cref="Error"/>
		[Obsolete("This overload of the constructor is obsolete. Use the overload which takes in an UltraSpellChecker, insetad.")]
		public Error(
			string checkedWord,
			int startIndex,
			SuggestionCollection suggestions,
			ErrorType type)
		{
			this.checkedWord = checkedWord;
			this.suggestions = suggestions;
			// The word is assigned first because the StartIndex setter derives endIndex from it.
			// The field starts at -1, so passing -1 leaves endIndex at 0.
			this.StartIndex = startIndex;
			this.type = type;
		}

		/// <summary>
		/// <p class="body">Initializes a new instance of Error.</p>
		/// </summary>
		/// <param name="checkedWord">
		/// <p class="body">The word checked for the cause of the error.</p>
		/// </param>
		/// <param name="startIndex">
		/// <p class="body">The zero-based starting position of the word in the original text.</p>
		/// </param>
		/// <param name="ultraSpellChecker">
		/// <p class="body">The <see cref="UltraSpellChecker"/> which identified the suggestion.</p>
		/// </param>
		/// <param name="type">
		/// <p class="body">A <see cref="ErrorType"/> identifying the type of Error.</p>
		/// </param>
		public Error(
			string checkedWord,
			int startIndex,
			UltraSpellChecker ultraSpellChecker,
			ErrorType type)
		{
			this.checkedWord = checkedWord;
			// Null here makes the Suggestions getter fetch suggestions from the checker on first
			// access.
			this.suggestions = null;
			this.StartIndex = startIndex;
			this.type = type;
			this.ultraSpellChecker = ultraSpellChecker;
		}

		/// <summary>
		/// <p class="body">Initializes a new instance of the Error class copied from an existing instance.</p>
		/// </summary>
		/// <param name="error">
		/// <p class="body">The Error instance to be copied.</p>
		/// </param>
		/// <remarks/>
		/// <seealso cref="Error"/>
		internal Error(Error error)
		{
			this.checkedWord = error.checkedWord;
			// Fields are copied directly rather than through the StartIndex setter, so an end
			// index set with SetEndIndex is kept.
			this.suggestions = error.suggestions;
			this.startIndex = error.startIndex;
			this.endIndex = error.endIndex;
			this.type = error.type;
			this.ultraSpellChecker = error.ultraSpellChecker;
		}

		#endregion //Constructor

		#region PUBLIC

		#region ContainsIndex
		/// <summary>
		/// <p class="body">Returns a boolean that references whether the provided index
		/// falls within the boundaries of the error's word.</p>
		/// </summary>
		/// <param name="index">
		/// <p class="body">The index to evaluate.</p>
		/// </param>
		/// <remarks/>
		public bool ContainsIndex(int index)
		{
			// Both bounds are inclusive because endIndex is the position of the last character.
			// For "cat" at 4 the end is 6, so 6 is contained and 7 is not.
			return this.startIndex <= index &&
				index <= this.endIndex;
		}
		#endregion //ContainsIndex

		#endregion //PUBLIC

		#region INTERNAL

		#region SetEndIndex
		/// <summary>
		/// <p class="body">This method allows direct setting of the EndIndex.</p>
		/// </summary>
		/// <param name="index">
		/// <p class="body">Index to set this end to.</p>
		/// </param>
		/// <remarks/>
		internal void SetEndIndex(int index)
		{
			// This does not change startIndex. A later change to StartIndex recomputes endIndex
			// and overwrites this value.
			this.endIndex = index;
		}
		#endregion //SetEndIndex

		#endregion //INTERNAL

		#region PROPERTIES

		#region Public

		#region CheckedWord
		/// <summary>
		/// <p class="body">Returns a string containing the word checked to identify the error.</p>
		/// </summary>
		/// <remarks/>
		public string
			CheckedWord
		{
			get
			{
				return this.checkedWord;
			}
		}
		#endregion //CheckedWord

		#region EndIndex
		/// <summary>
		/// <p class="body">Returns an int specifying the end index of the <see cref="CheckedWord"/>.</p>
		/// </summary>
		/// <remarks/>
		public int
			EndIndex
		{
			get
			{
				return this.endIndex;
			}
		}
		#endregion //EndIndex

		#region StartIndex
		/// <summary>
		/// <p class="body">Returns or sets an int specifying the start index of the <see cref="CheckedWord"/>.</p>
		/// </summary>
		/// <remarks/>
		public int
			StartIndex
		{
			get
			{
				return this.startIndex;
			}
			set
			{
				// Assigning the current value does nothing, so an end index set with SetEndIndex
				// survives it.
				if (this.startIndex != value)
				{
					this.startIndex = value;

					// The end is the last character's index. For example "teh" at 10 gives 10 + 3
					// - 1 = 12. An empty word gives start - 1, which ContainsIndex never matches.
					if (this.checkedWord != null)
						this.endIndex = startIndex + this.checkedWord.Length - 1;
					else
						this.endIndex = startIndex;
				}
			}
		}
		#endregion StartIndex

		#region Suggestions
		/// <summary>
		/// <p class="body">Returns a <see cref="SuggestionCollection"/> containing the suggested spelling from the dictionary as correction for the error.</p>
		/// </summary>
		/// <remarks/>
		public SuggestionCollection
			Suggestions
		{
			get
			{
				// If we were initialized with an UltraSpellChecker, we need to find the
				// suggestions lazily.
				if (this.suggestions == null && this.ultraSpellChecker != null)
					this.suggestions = this.ultraSpellChecker.FindSuggestions(this);

				// If FindSuggestions returns null, it is called again on the next access. Without
				// a checker, this returns whatever the constructor was given, which may be null.
				return this.suggestions;
			}
		}
		#endregion //Suggestions

		#region Type
		/// <summary>
		/// <p class="body">Returns a <see cref="ErrorType"/> identifying the type of <b>Error</b>.</p>
		/// </summary>
		/// <remarks/>
		public ErrorType
			Type
		{
			get
			{
				return this.type;
			}
		}
		#endregion //Type

		#endregion //Public

		#endregion //PROPERTIES
	}
}
