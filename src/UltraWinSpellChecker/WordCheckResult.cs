using System;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// The result of checking a single word.
	/// </summary>
	[ComVisible(false)]
	public class WordCheckResult
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="WordCheckResult"/>.
		/// </summary>
		public WordCheckResult( bool isCorrect, Error error )
		{
		}

		#endregion //Constructor
	}
}
