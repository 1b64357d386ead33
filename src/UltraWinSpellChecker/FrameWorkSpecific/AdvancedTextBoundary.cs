namespace Infragistics.Win.UltraWinSpellChecker.FrameWorkSpecific
{
	/// <summary>
	/// A text boundary that follows the engine's options: markup is left out of words when
	/// AllowXml is set, and a hyphen always breaks words when SeparateHyphenWords is set.
	/// </summary>
	internal class AdvancedTextBoundary : SimpleTextBoundary
	{
		#region Member Variables

		private bool allowXml = true;
		private bool separateHyphenWords = false;
		private bool[] inMarkup = new bool[0];

		#endregion //Member Variables

		#region Properties

		internal bool AllowXml
		{
			get { return this.allowXml; }
			set
			{
				if ( this.allowXml != value )
				{
					this.allowXml = value;
					this.SetText( this.text );
				}
			}
		}

		internal bool SeparateHyphenWords
		{
			get { return this.separateHyphenWords; }
			set { this.separateHyphenWords = value; }
		}

		#endregion //Properties

		#region Methods

		#region SetText

		/// <summary>
		/// Sets the text whose breaks are found.
		/// </summary>
		public void SetText( string text )
		{
			this.text = text == null ? string.Empty : text;
			this.inMarkup = new bool[this.text.Length];

			if ( !this.allowXml )
				return;

			// A tag runs from '<' to the next '>'. A '<' with no '>' after it is plain text.
			for ( int i = 0; i < this.text.Length; i++ )
			{
				if ( this.text[i] != '<' )
					continue;

				int close = this.text.IndexOf( '>', i + 1 );
				if ( close < 0 )
					break;

				for ( int j = i; j <= close; j++ )
					this.inMarkup[j] = true;

				i = close;
			}
		}

		#endregion //SetText

		#region IsWordChar

		protected override bool IsWordChar( int index )
		{
			if ( index < 0 || index >= this.text.Length )
				return false;

			if ( index < this.inMarkup.Length && this.inMarkup[index] )
				return false;

			if ( this.separateHyphenWords && this.text[index] == '-' )
				return false;

			return base.IsWordChar( index );
		}

		#endregion //IsWordChar

		#endregion //Methods
	}
}
