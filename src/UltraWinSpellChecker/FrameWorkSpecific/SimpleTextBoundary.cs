using System;

namespace Infragistics.Win.UltraWinSpellChecker.FrameWorkSpecific
{
	/// <summary>
	/// Finds the word breaks in a text. A word is a run of letters and digits, with an apostrophe
	/// or a hyphen allowed between two of them.
	/// </summary>
	internal class SimpleTextBoundary
	{
		#region Member Variables

		/// <summary>
		/// The text whose breaks are found; never null.
		/// </summary>
		protected string text = string.Empty;

		#endregion //Member Variables

		#region Methods

		#region IsWordChar

		/// <summary>
		/// Returns true if the character at the index belongs to a word.
		/// </summary>
		protected virtual bool IsWordChar( int index )
		{
			if ( index < 0 || index >= this.text.Length )
				return false;

			char c = this.text[index];

			if ( Char.IsLetterOrDigit( c ) )
				return true;

			if ( c == '\'' || c == '-' )
			{
				return index > 0 && index < this.text.Length - 1 &&
					Char.IsLetterOrDigit( this.text[index - 1] ) &&
					Char.IsLetterOrDigit( this.text[index + 1] );
			}

			return false;
		}

		#endregion //IsWordChar

		#region IsBreak

		private bool IsBreak( int index )
		{
			if ( index <= 0 || index >= this.text.Length )
				return true;

			return this.IsWordChar( index - 1 ) != this.IsWordChar( index );
		}

		#endregion //IsBreak

		#region Following

		/// <summary>
		/// Returns the first break after the offset, or -1 when the offset is at or past the end.
		/// </summary>
		public int Following( int offset )
		{
			if ( offset >= this.text.Length )
				return -1;

			for ( int i = Math.Max( offset + 1, 0 ); i < this.text.Length; i++ )
			{
				if ( this.IsBreak( i ) )
					return i;
			}

			return this.text.Length;
		}

		#endregion //Following

		#region Preceding

		/// <summary>
		/// Returns the last break before the offset, or -1 when the offset is at or before the start.
		/// </summary>
		public int Preceding( int offset )
		{
			if ( offset <= 0 )
				return -1;

			for ( int i = Math.Min( offset - 1, this.text.Length ); i > 0; i-- )
			{
				if ( this.IsBreak( i ) )
					return i;
			}

			return 0;
		}

		#endregion //Preceding

		#region IsBoundaryLeft

		/// <summary>
		/// Returns true if the index starts a word or is not inside one.
		/// </summary>
		public bool IsBoundaryLeft( int index )
		{
			return !this.IsInsideWord( index );
		}

		#endregion //IsBoundaryLeft

		#region IsBoundaryRight

		/// <summary>
		/// Returns true if a word ends just before the index or the index is not inside one.
		/// </summary>
		public bool IsBoundaryRight( int index )
		{
			return !this.IsInsideWord( index );
		}

		#endregion //IsBoundaryRight

		#region IsInsideWord

		private bool IsInsideWord( int index )
		{
			return this.IsWordChar( index - 1 ) && this.IsWordChar( index );
		}

		#endregion //IsInsideWord

		#region NextWord

		/// <summary>
		/// Finds the first word that starts at or after the offset. Returns false when there is none.
		/// </summary>
		internal bool NextWord( int offset, out int start, out int length )
		{
			start = Math.Max( offset, 0 );
			length = 0;

			while ( start < this.text.Length && !this.IsWordChar( start ) )
				start++;

			if ( start >= this.text.Length )
				return false;

			int end = start;
			while ( end < this.text.Length && this.IsWordChar( end ) )
				end++;

			length = end - start;
			return true;
		}

		#endregion //NextWord

		#endregion //Methods
	}
}
