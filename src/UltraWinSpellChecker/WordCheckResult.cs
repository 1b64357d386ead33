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
		#region Member Variables

		private bool isCorrect;
		private Error error;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="WordCheckResult"/>.
		/// </summary>
		public WordCheckResult( bool isCorrect, Error error )
		{
			this.isCorrect = isCorrect;
			this.error = error;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// True if the word is spelled correctly.
		/// </summary>
		public bool IsCorrect
		{
			get { return this.isCorrect; }
		}

		/// <summary>
		/// The error for a misspelled word; null for a correct one.
		/// </summary>
		public Error Error
		{
			get { return this.error; }
		}

		#endregion //Properties
	}
}
