using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Infragistics.Win.UltraWinSpellChecker.FrameWorkSpecific;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Describes the range of a change between two versions of a text.
	/// </summary>
	[ComVisible(false)]
	[DebuggerDisplay("Start: {startChangeIndex}, End: {endChangeIndex}, Magnitude: {magnitude}")]
	public class TextChangeInfo
	{
		#region Members

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int endChangeIndex;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int startChangeIndex;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int magnitude;

        #endregion Members

        #region Constructor
        /// <summary>
        /// The start and end are inclusive positions in the new text. magnitude is the new length
        /// minus the old length.
        /// </summary>
        internal TextChangeInfo( int startChangeIndex, int endChangeIndex, int magnitude )
		{
			this.startChangeIndex	   = startChangeIndex;
			this.endChangeIndex		   = endChangeIndex;
			this.magnitude			   = magnitude;
		}

		#endregion Constructor

		
#region Infragistics Source Cleanup (Region)

#region Methods

		
#region Internal Methods

		// This takes the change start and end indices to word boudaries (changes it's indices
		// such that they will be on the word boundaries).
		// 
		internal void AdjustForWordBoundaries( SimpleTextBoundary textBoundary, 
			int textLength )
		{
			// If the changes start offset is in the middle of a word, then extend it
			// to the beginning of the word.
			//
			if ( ! textBoundary.IsBoundaryLeft( this.startChangeIndex ) )
			{
				this.startChangeIndex = FindWordStart( 
					textBoundary, this.startChangeIndex );
			}

			// If the changes end offset is in the middle of a word, then extend it
			// to the end of the word.
			//
			if ( ! textBoundary.IsBoundaryRight( this.endChangeIndex + 1 ) )
			{
				// The end index is inclusive, so the boundary to test lies after it, at
				// endChangeIndex + 1. FindWordEnd can return textLength, one past the last
				// character, and the Min pulls it back to the last index.
				this.endChangeIndex = Math.Min( textLength - 1, 					
					FindWordEnd( textBoundary, this.endChangeIndex, textLength ) );
			}
		}

		#endregion // Internal Methods				
        
#region Private/Internal Methods

		//  Finds the end of the word at the specified position or the end of the
		//  text (whichever comes first).
		//
		private static int FindWordEnd( SimpleTextBoundary textBoundary, 
			int pos, int textLength )
		{
			// A position at or past the end of the text ends the search at textLength.
			if ( textLength <= pos )
				return textLength;

			// A negative result from Following means there is no later break, so the word ends at
			// textLength. Otherwise the search repeats from each break that is not the right side of a word.
			int end = textBoundary.Following( pos );
			if ( end < 0 )
				end = textLength;
			else if ( ! textBoundary.IsBoundaryRight( end ) )
			{
				// If not RHS of word boundary then try the next one.
				//
				return FindWordEnd( textBoundary, end, textLength );
			}

			return end;
		}

		//  Goes back from the specified index to the beginning of the word. Useful
		//  for extending dirty ranges.
		//
		private static int FindWordStart( SimpleTextBoundary textBoundary, int pos )
		{
			if ( pos < 0 )
				return 0;

			// A negative result from Preceding means there is no earlier break, so the word starts
			// at 0.
			int start = textBoundary.Preceding( pos );
			if ( start < 0 )
				start = 0;
			else if ( ! textBoundary.IsBoundaryLeft( start ) )
			{
				// If not of LHS of word boundary then try the next one.
				//
				return FindWordStart( textBoundary, start );
			}

			return start;
		}

		// Compares the most recent text with the previous text and returns the range
		// that changed.
		//
		/// <summary>
		/// Computes the changes in the text between the newText given the oldText.
		/// </summary>
		/// <param name="newText">Most recent text.</param>
		/// <param name="oldText">Text previous to the newText.</param>
		/// <returns>The range of the change and the difference in length.</returns>
		public static TextChangeInfo GetChange( string newText, string oldText )
		{
			if ( newText == null )
				throw new ArgumentNullException( "newText" );

			if ( oldText == null )
				throw new ArgumentNullException( "oldText" );

			// If they are the same then don't bother comparing.
			//
			if ( newText == oldText )
				return new TextChangeInfo( 0, 0, 0 );

			// Both scans below stop at the shorter length. If either text is empty, the range runs
			// from 0 to the last index of newText.
			int minLen = Math.Min( newText.Length, oldText.Length );

			// If one of them is empty, then set the appropriate change.
			//
			if ( 0 == minLen )
				return new TextChangeInfo( 0, Math.Max( 0, newText.Length - 1 ), newText.Length - oldText.Length );

			int end = -1, start;

			// Find the last non-matching part of our two strings
			//
			for ( start = 0; start < minLen; start++ )
			{
				// end counts back from the end of the new text, so shared trailing text is
				// skipped. For old "cat" and new "cart", the t's match, then new 'r' differs from
				// old 'a', which gives end 2.
				if ( newText[newText.Length - 1 - start] != oldText[oldText.Length - 1 - start] )
				{
					// We go backwards so the index is relative to the end
					//
					end = ( newText.Length - 1 ) - start;

					// Break out as soon as we find a mismatch
					//
					break;
				}
			}

			// If no mismatch was found from the end then use the first item.
			//
			if ( -1 == end )
				end = 0;

			// In the same example, c and a match, so start becomes 2.
			int firstMismatch = 0;

			for ( ; firstMismatch < minLen; firstMismatch++ )
			{
				// Find the first mismatch of our two strings
				//
				if ( newText[firstMismatch] != oldText[firstMismatch] )
				{
					// Break out as soon as we find a mismatch
					//
					break;
				}
			}

			// Set the start to the first mismatch
			//
			start = firstMismatch;

			// With diff 1, end is raised to at least start + diff - 1 = 2, giving (2, 2, 1): the
			// inserted 'r'. From old "aa" to new "aaa" neither scan finds a mismatch, so end falls
			// back to 0, start is 2, and the Max gives end 2. From old "cart" to new "cat", start
			// is 2 and end is 1, and the Max raises end to 2.
			int diff = newText.Length - oldText.Length;

			// If diff is greater than zero then handle the case.
			// 
			// --------------------------------------------------------------------------
			if ( diff > 0 )
				end = Math.Max( end, ( start + diff ) - 1 );

			// If diff is zero then we've covered all.
			//

			// If diff is less than 0 then the end index must not be less than the
			// start index.
			//
			else if ( diff < 0 )
				end = Math.Max( end, start );
			// --------------------------------------------------------------------------

			return new TextChangeInfo( start, end, diff );
		}

		#endregion // Private/Internal Methods				
        
#endregion Methods
		
#region Properties

		/// <summary>
		/// The Ending index of where the change took place.
		/// </summary>
		public int EndChangeIndex
		{
			get { return this.endChangeIndex; }
			set { this.endChangeIndex = value; }
		}

		/// <summary>
		/// The difference between old text and new text (in characters).
		/// </summary>
		public int Magnitude
		{
			get { return this.magnitude; }
		}

		/// <summary>
		/// The starting index of where the change took place.
		/// </summary>
		public int StartChangeIndex
		{
			get { return this.startChangeIndex; }
			set { this.startChangeIndex = value; }
		}


		#endregion Properties
		
#endregion Infragistics Source Cleanup (Region)
		

	}
}
