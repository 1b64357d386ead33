using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// An error that is underlined in a spell check target as the user types.
	/// </summary>
	[ComVisible(false)]
	public class UnderlinedError
	{
		#region Constants

		private const int SquiggleStep = 2;

		#endregion //Constants

		#region Member Variables

		private UltraSpellChecker spellChecker;
		private Error error;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UnderlinedError"/> for the specified error.
		/// </summary>
		public UnderlinedError( UltraSpellChecker spellChecker, Error error, AsYouTypeManager manager )
		{
			this.spellChecker = spellChecker;
			this.error = error;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The error that is underlined.
		/// </summary>
		public Error Error
		{
			get { return this.error; }
		}

		#endregion //Properties

		#region Paint

		/// <summary>
		/// Draws one segment of the underline on the baseline from start to end.
		/// </summary>
		public void Paint( Graphics graphics, Point start, Point end )
		{
			if ( graphics == null || this.spellChecker == null )
				return;

			UnderlineErrorsStyle style = this.spellChecker.UnderlineSpellingErrorStyleResolved;
			if ( style == UnderlineErrorsStyle.None || end.X <= start.X )
				return;

			int y = start.Y + this.spellChecker.UnderlineVerticalOffset;

			using ( Pen pen = new Pen( this.spellChecker.UnderlineSpellingErrorColorResolved ) )
			{
				switch ( style )
				{
					case UnderlineErrorsStyle.SingleLine:
						graphics.DrawLine( pen, start.X, y, end.X, y );
						break;

					case UnderlineErrorsStyle.DoubleLine:
						graphics.DrawLine( pen, start.X, y, end.X, y );
						graphics.DrawLine( pen, start.X, y + 2, end.X, y + 2 );
						break;

					default:
						// A zigzag one step high, from the start to the end of the segment.
						int count = Math.Max( 2, ( end.X - start.X ) / SquiggleStep + 1 );
						Point[] points = new Point[count];
						for ( int i = 0; i < count; i++ )
							points[i] = new Point( Math.Min( start.X + i * SquiggleStep, end.X ), y + ( i % 2 == 0 ? 1 : -1 ) );

						graphics.DrawLines( pen, points );
						break;
				}
			}
		}

		#endregion //Paint
	}
}
