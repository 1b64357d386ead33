using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using WeCantSpell.Hunspell;

namespace Infragistics.Win.UltraWinSpellChecker.FrameWorkSpecific
{
	/// <summary>
	/// A main dictionary: a UTF-8 word list (.lex) with one word a line.
	/// </summary>
	internal class DictFile
	{
		#region Member Variables

		private string[] words;
		private WordList wordList;
		private HashSet<string> caseInsensitiveWords;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Loads the word list in the specified file.
		/// </summary>
		public DictFile( string fileName )
		{
			if ( fileName == null )
				throw new ArgumentNullException( "fileName" );

			this.words = ReadWords( fileName ).ToArray();
			this.wordList = WordList.CreateFromWords( this.words );
		}

		#endregion //Constructor

		#region Properties

		internal string[] Words
		{
			get { return this.words; }
		}

		internal WordList WordList
		{
			get { return this.wordList; }
		}

		#endregion //Properties

		#region Methods

		#region ContainsIgnoringCase

		internal bool ContainsIgnoringCase( string word )
		{
			if ( this.caseInsensitiveWords == null )
				this.caseInsensitiveWords = new HashSet<string>( this.words, StringComparer.OrdinalIgnoreCase );

			return this.caseInsensitiveWords.Contains( word );
		}

		#endregion //ContainsIgnoringCase

		#region ReadWords

		/// <summary>
		/// Reads a word list: one word a line, blank lines skipped.
		/// </summary>
		internal static List<string> ReadWords( string fileName )
		{
			List<string> list = new List<string>();

			foreach ( string line in File.ReadAllLines( fileName, Encoding.UTF8 ) )
			{
				string word = line.Trim();
				if ( word.Length > 0 )
					list.Add( word );
			}

			return list;
		}

		#endregion //ReadWords

		#endregion //Methods
	}
}
