using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using WeCantSpell.Hunspell;

namespace Infragistics.Win.UltraWinSpellChecker.FrameWorkSpecific
{
	/// <summary>
	/// The checking engine: finds the words of a text that are in neither the main nor the user
	/// dictionary, and suggests corrections. Lookups and suggestions go to Hunspell word lists.
	/// </summary>
	internal class SpellChecker : ICheckerEngine, IDisposable
	{
		#region Constants

		private const int DEFAULT_ConsiderationRange = 80;
		private const int DEFAULT_SplitWordThreshold = 2;

		#endregion //Constants

		#region Member Variables

		private DictFile dictFile;
		private string userDictionary;
		private List<string> userWords = new List<string>();
		private WordList userWordList = WordList.CreateFromWords( new string[0] );
		private AdvancedTextBoundary textBoundary = new AdvancedTextBoundary();
		private AdvancedTextBoundary checkBoundary = new AdvancedTextBoundary();
		private Queue<BadWord> badWords = new Queue<BadWord>();

		private bool allowCapitalizedWords = false;
		private bool allowCaseInsensitiveSuggestions = true;
		private bool allowMixedCase = false;
		private bool allowWordsWithDigits = false;
		private bool checkCompoundWords = false;
		private bool checkHyphenatedText = true;
		private int considerationRange = DEFAULT_ConsiderationRange;
		private bool includeUserDictionaryInSuggestions = true;
		private LanguageType languageParser = LanguageType.English;
		private int splitWordThreshold = DEFAULT_SplitWordThreshold;
		private SuggestionsMethod suggestionsMethod = SuggestionsMethod.HashingSuggestions;
		private bool suggestSplitWords = true;

		#endregion //Member Variables

		#region Properties

		#region DictFile

		/// <summary>
		/// The main dictionary; null when there is none, and then no word is flagged.
		/// </summary>
		public DictFile DictFile
		{
			get { return this.dictFile; }
			set { this.dictFile = value; }
		}

		#endregion //DictFile

		#region TextBoundary

		/// <summary>
		/// The word-break finder that follows the engine's options.
		/// </summary>
		public AdvancedTextBoundary TextBoundary
		{
			get { return this.textBoundary; }
		}

		#endregion //TextBoundary

		#region Options

		public bool AllowCaseInsensitiveSuggestions
		{
			get { return this.allowCaseInsensitiveSuggestions; }
			set { this.allowCaseInsensitiveSuggestions = value; }
		}

		public bool AllowMixedCase
		{
			get { return this.allowMixedCase; }
			set { this.allowMixedCase = value; }
		}

		public bool AllowWordsWithDigits
		{
			get { return this.allowWordsWithDigits; }
			set { this.allowWordsWithDigits = value; }
		}

		public bool AllowXML
		{
			get { return this.checkBoundary.AllowXml; }
			set
			{
				this.textBoundary.AllowXml = value;
				this.checkBoundary.AllowXml = value;
			}
		}

		public bool CheckCompoundWords
		{
			get { return this.checkCompoundWords; }
			set { this.checkCompoundWords = value; }
		}

		public bool CheckHyphenatedText
		{
			get { return this.checkHyphenatedText; }
			set { this.checkHyphenatedText = value; }
		}

		public LanguageType LanguageParser
		{
			get { return this.languageParser; }
			set { this.languageParser = value; }
		}

		public int SplitWordThreshold
		{
			get { return this.splitWordThreshold; }
			set { this.splitWordThreshold = value; }
		}

		public bool SuggestSplitWords
		{
			get { return this.suggestSplitWords; }
			set { this.suggestSplitWords = value; }
		}

		public void SetAllowCapitalizedWords( bool value )
		{
			this.allowCapitalizedWords = value;
		}

		public void SetConsiderationRange( int value )
		{
			this.considerationRange = value < 0 ? DEFAULT_ConsiderationRange : value;
		}

		public void SetIncludeUserDictionaryInSuggestions( bool value )
		{
			this.includeUserDictionaryInSuggestions = value;
		}

		public void SetSeparateHyphenWords( bool value )
		{
			this.textBoundary.SeparateHyphenWords = value;
			this.checkBoundary.SeparateHyphenWords = value;
		}

		public void SetSuggestionsMethod( SuggestionsMethod value )
		{
			this.suggestionsMethod = value;
		}

		#endregion //Options

		#endregion //Properties

		#region Methods

		#region User Dictionary

		/// <summary>
		/// Sets the user dictionary file; its words are read if it exists. Null clears it.
		/// </summary>
		public void SetUserDictionary( string fileName )
		{
			this.userDictionary = fileName;
			this.userWords = string.IsNullOrEmpty( fileName ) || !File.Exists( fileName )
				? new List<string>()
				: DictFile.ReadWords( fileName );
			this.userWordList = WordList.CreateFromWords( this.userWords );
		}

		/// <summary>
		/// Adds a word to the user dictionary and writes the file back. Returns false if it was there.
		/// </summary>
		public bool AddWord( string word )
		{
			if ( this.userDictionary == null || word == null )
				return false;

			word = word.Trim();
			if ( word.Length == 0 || this.userWords.Contains( word ) )
				return false;

			this.userWords.Add( word );
			this.userWordList.Add( word );
			this.SaveUserDictionary();
			return true;
		}

		/// <summary>
		/// Removes a word from the user dictionary and writes the file back. Returns false if it was not there.
		/// </summary>
		public bool RemoveWord( string word )
		{
			if ( this.userDictionary == null || word == null )
				return false;

			word = word.Trim();
			if ( !this.userWords.Remove( word ) )
				return false;

			this.userWordList.Remove( word );
			this.SaveUserDictionary();
			return true;
		}

		// The word stays in memory when the file cannot be written; the failure is reported as an
		// ArgumentException, which the dialog's undo expects.
		private void SaveUserDictionary()
		{
			try
			{
				File.WriteAllLines( this.userDictionary, this.userWords.ToArray(), new UTF8Encoding( false ) );
			}
			catch ( IOException ex )
			{
				throw new ArgumentException( ex.Message, "word", ex );
			}
			catch ( UnauthorizedAccessException ex )
			{
				throw new ArgumentException( ex.Message, "word", ex );
			}
		}

		#endregion //User Dictionary

		#region Check

		/// <summary>
		/// Checks the text and queues its unknown words in order; NextBadWord hands them out.
		/// </summary>
		public void Check( string text )
		{
			this.badWords.Clear();

			if ( this.dictFile == null || string.IsNullOrEmpty( text ) )
				return;

			this.checkBoundary.SetText( text );

			int start, length;
			int offset = 0;
			while ( this.checkBoundary.NextWord( offset, out start, out length ) )
			{
				this.CheckToken( text.Substring( start, length ), start );
				offset = start + length;
			}
		}

		/// <summary>
		/// Returns the next unknown word of the last checked text, or null at the end.
		/// </summary>
		public BadWord NextBadWord()
		{
			return this.badWords.Count > 0 ? this.badWords.Dequeue() : null;
		}

		private void CheckToken( string word, int start )
		{
			bool hasLetter = false, hasDigit = false;
			foreach ( char c in word )
			{
				hasLetter |= Char.IsLetter( c );
				hasDigit |= Char.IsDigit( c );
			}

			if ( !hasLetter )
				return;

			if ( hasDigit && this.allowWordsWithDigits )
				return;

			if ( this.allowCapitalizedWords && Char.IsUpper( word[0] ) )
				return;

			if ( this.IsKnown( word ) )
				return;

			// An elided article or pronoun (French l'homme, Italian dell'anno) leaves only the
			// word after the apostrophe to check.
			int apostrophe = word.IndexOf( '\'' );
			if ( apostrophe > 0 && apostrophe <= 4 &&
				( this.languageParser == LanguageType.French || this.languageParser == LanguageType.Italian ) )
			{
				this.CheckToken( word.Substring( apostrophe + 1 ), start + apostrophe + 1 );
				return;
			}

			if ( word.IndexOf( '-' ) > 0 )
			{
				if ( !this.checkHyphenatedText )
					return;

				int partStart = 0;
				foreach ( string part in word.Split( '-' ) )
				{
					if ( part.Length > 0 )
						this.CheckToken( part, start + partStart );

					partStart += part.Length + 1;
				}
				return;
			}

			if ( this.checkCompoundWords )
			{
				List<int> parts = SplitCompound( word );
				if ( parts.Count > 1 )
				{
					for ( int i = 0; i < parts.Count; i++ )
					{
						int end = i + 1 < parts.Count ? parts[i + 1] : word.Length;
						string part = word.Substring( parts[i], end - parts[i] );
						if ( !this.IsKnown( part ) )
							this.badWords.Enqueue( new BadWord( part, start + parts[i] ) );
					}
					return;
				}
			}

			this.badWords.Enqueue( new BadWord( word, start ) );
		}

		// Returns the start of each part of a word like "BrowserCase": a new part begins at an
		// upper-case letter that follows a lower-case one.
		private static List<int> SplitCompound( string word )
		{
			List<int> starts = new List<int>();
			starts.Add( 0 );

			for ( int i = 1; i < word.Length; i++ )
			{
				if ( Char.IsUpper( word[i] ) && Char.IsLower( word[i - 1] ) )
					starts.Add( i );
			}

			return starts;
		}

		private bool IsKnown( string word )
		{
			if ( this.dictFile.WordList.Check( word ) || this.userWordList.Check( word ) )
				return true;

			if ( this.allowMixedCase )
			{
				if ( this.dictFile.ContainsIgnoringCase( word ) )
					return true;

				foreach ( string userWord in this.userWords )
				{
					if ( string.Equals( userWord, word, StringComparison.OrdinalIgnoreCase ) )
						return true;
				}
			}

			return false;
		}

		#endregion //Check

		#region FindSuggestions

		/// <summary>
		/// Returns the suggestions for a word, best first; never null.
		/// </summary>
		public ArrayList FindSuggestions( string word )
		{
			ArrayList result = new ArrayList();

			if ( string.IsNullOrEmpty( word ) )
				return result;

			List<string> candidates = new List<string>();

			if ( this.dictFile != null )
			{
				candidates.AddRange( this.dictFile.WordList.Suggest( word ) );

				if ( this.suggestionsMethod == SuggestionsMethod.PhoneticSuggestions )
				{
					// Words that sound like the misspelling come first, the closest first.
					string key = Soundex( word );
					string lowerWord = word.ToLowerInvariant();
					List<string> soundAlikes = new List<string>();
					foreach ( string dictWord in this.dictFile.Words )
					{
						if ( Soundex( dictWord ) == key )
							soundAlikes.Add( dictWord );
					}

					soundAlikes = soundAlikes.OrderBy( w => EditDistance( lowerWord, w.ToLowerInvariant() ) ).ToList();
					candidates.InsertRange( 0, soundAlikes );
				}
			}

			if ( this.includeUserDictionaryInSuggestions )
				candidates.AddRange( this.userWordList.Suggest( word ) );

			if ( this.suggestSplitWords )
			{
				string split = this.FindSplitWords( word );
				if ( split != null )
					candidates.Add( split );
			}

			// The consideration range is the largest edit distance allowed, as a percentage of
			// the word's length; one edit is always allowed.
			int maxDistance = Math.Max( 1, this.considerationRange * word.Length / 100 );

			foreach ( string candidate in candidates )
			{
				if ( result.Contains( candidate ) || candidate == word )
					continue;

				bool isSplit = candidate.IndexOf( ' ' ) >= 0;

				if ( isSplit && !this.suggestSplitWords )
					continue;

				if ( !this.allowCaseInsensitiveSuggestions &&
					string.Equals( candidate, word, StringComparison.OrdinalIgnoreCase ) )
					continue;

				if ( !isSplit && EditDistance( word.ToLowerInvariant(), candidate.ToLowerInvariant() ) > maxDistance )
					continue;

				result.Add( candidate );
			}

			return result;
		}

		// Splits a run-together word into known words, with at most SplitWordThreshold spaces
		// inserted, e.g. "thisiscool" into "this is cool". Returns null when there is no such split.
		private string FindSplitWords( string word )
		{
			if ( this.dictFile == null || this.splitWordThreshold < 1 )
				return null;

			// parts[i] holds the fewest words that make up word.Substring(0, i), and from[i] the
			// start of the last of them.
			int n = word.Length;
			int[] parts = new int[n + 1];
			int[] from = new int[n + 1];
			for ( int i = 1; i <= n; i++ )
				parts[i] = int.MaxValue;

			for ( int end = 1; end <= n; end++ )
			{
				for ( int begin = 0; begin < end; begin++ )
				{
					if ( parts[begin] == int.MaxValue || parts[begin] + 1 >= parts[end] )
						continue;

					if ( this.IsKnown( word.Substring( begin, end - begin ) ) )
					{
						parts[end] = parts[begin] + 1;
						from[end] = begin;
					}
				}
			}

			if ( parts[n] < 2 || parts[n] == int.MaxValue || parts[n] - 1 > this.splitWordThreshold )
				return null;

			List<string> words = new List<string>();
			for ( int end = n; end > 0; end = from[end] )
				words.Insert( 0, word.Substring( from[end], end - from[end] ) );

			return string.Join( " ", words.ToArray() );
		}

		private static int EditDistance( string a, string b )
		{
			int[] previous = new int[b.Length + 1];
			int[] current = new int[b.Length + 1];

			for ( int j = 0; j <= b.Length; j++ )
				previous[j] = j;

			for ( int i = 1; i <= a.Length; i++ )
			{
				current[0] = i;
				for ( int j = 1; j <= b.Length; j++ )
				{
					int cost = a[i - 1] == b[j - 1] ? 0 : 1;
					current[j] = Math.Min( Math.Min( current[j - 1] + 1, previous[j] + 1 ), previous[j - 1] + cost );
				}

				int[] swap = previous;
				previous = current;
				current = swap;
			}

			return previous[b.Length];
		}

		// The classic four-character Soundex key.
		private static string Soundex( string word )
		{
			const string codes = "01230120022455012623010202";
			StringBuilder key = new StringBuilder();
			char last = '\0';

			foreach ( char ch in word.ToUpperInvariant() )
			{
				if ( ch < 'A' || ch > 'Z' )
					continue;

				char code = codes[ch - 'A'];
				if ( key.Length == 0 )
					key.Append( ch );
				else if ( code != '0' && code != last )
					key.Append( code );

				if ( ch != 'H' && ch != 'W' )
					last = code;

				if ( key.Length == 4 )
					break;
			}

			return key.ToString().PadRight( 4, '0' );
		}

		#endregion //FindSuggestions

		#region Dispose

		/// <summary>
		/// Lets go of the dictionaries.
		/// </summary>
		public void Dispose()
		{
			this.dictFile = null;
			this.userWords.Clear();
			this.badWords.Clear();
		}

		#endregion //Dispose

		#endregion //Methods
	}
}
