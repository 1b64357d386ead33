namespace Infragistics.Win.UltraWinSpellChecker.FrameWorkSpecific
{
	/// <summary>
	/// A word that the engine did not find, with its position in the checked text.
	/// </summary>
	internal class BadWord
	{
		#region Member Variables

		private string word;
		private int startPosition;

		#endregion //Member Variables

		#region Constructor

		internal BadWord( string word, int startPosition )
		{
			this.word = word;
			this.startPosition = startPosition;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The word as it stands in the checked text.
		/// </summary>
		public string Word
		{
			get { return this.word; }
		}

		/// <summary>
		/// The index of the word's first character in the checked text.
		/// </summary>
		public int StartPosition
		{
			get { return this.startPosition; }
		}

		#endregion //Properties
	}
}
