using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSpellChecker
{
	#region NoErrorsFoundEventArgs
	/// <summary>
	/// Arguments for the <see cref="UltraSpellChecker.NoErrorsFound"/> event.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class NoErrorsFoundEventArgs : SpellCheckTargetEventArgs
	{
		/// <summary>
		/// Initializes a new instance of <see cref="NoErrorsFoundEventArgs"/> class.
		/// </summary>
		/// <param name="spellCheckTarget">Control or component that was spell checked.</param>
		public NoErrorsFoundEventArgs(object spellCheckTarget)
			: base(spellCheckTarget)
		{ }
	}
	#endregion //NoErrorsFoundEventArgs

	#region SpellCheckDialogClosedEventArgs
	/// <summary>
	/// Arguments for the <see cref="UltraSpellChecker.SpellCheckDialogClosed"/> event.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SpellCheckDialogClosedEventArgs : SpellCheckTargetEventArgs
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DialogResult dialogResult;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SpellCheckDialogBase spellCheckDialog;

		/// <summary>
		/// Initializes a new instance of the <see cref="SpellCheckDialogClosedEventArgs"/> class.
		/// </summary>
		/// <param name="dialogResult">Result of the dialog.</param>
		/// <param name="spellCheckDialog">Spellcheck dialog.</param>
		/// <param name="spellCheckTarget">Control or component that was spell checked.</param>
		public SpellCheckDialogClosedEventArgs(DialogResult dialogResult, SpellCheckDialogBase spellCheckDialog, object spellCheckTarget)
					: base(spellCheckTarget)
        {
			// The closed dialog is only referenced here, and nothing in this class disposes it.
			this.dialogResult = dialogResult;
            this.spellCheckDialog = spellCheckDialog;
        }

		/// <summary>
		/// Gets the result of the dialog.
		/// </summary>
		public DialogResult DialogResult { get { return this.dialogResult; } }

		/// <summary>
		/// Gets the spellcheck dialog that was closed.
		/// </summary>
        public SpellCheckDialogBase SpellCheckDialog { get { return spellCheckDialog; } }
    }
	#endregion //SpellCheckDialogClosedEventArgs

	#region SpellCheckDialogOpeningEventArgs
	/// <summary>
	/// Arguments for the <see cref="UltraSpellChecker.SpellCheckDialogOpening"/> event.
	/// </summary>
    [System.Diagnostics.DebuggerDisplay("Cancel = {cancel}")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SpellCheckDialogOpeningEventArgs : SpellCheckTargetEventArgs
    {
        /// <summary>
        /// The DebuggerDisplay string on this class names the field "cancel" directly, so renaming
        /// that field breaks the debugger display. The fields are hidden from the debugger because
        /// the public properties already show their values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool cancel;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private UltraSpellChecker spellChecker;

        /// <summary>
        /// This field is internal, so code in the same assembly can reach the dialog without going
        /// through the getter. Reading it this way never triggers the lazy creation, and null means
        /// no dialog has been created or assigned yet.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SpellCheckDialogBase spellCheckDialog;

		/// <summary>
		/// Initializes a new instance of the <see cref="SpellCheckDialogOpeningEventArgs"/> class.
		/// </summary>
		/// <param name="spellChecker">UltraSpellChecker that originated the request.</param>
		/// <param name="spellCheckTarget">Control or component that will be spell checked.</param>
        public SpellCheckDialogOpeningEventArgs(UltraSpellChecker spellChecker, object spellCheckTarget)
					: base(spellCheckTarget)
        {
            // The checker is kept only so the getter can create the default dialog on demand.
            this.spellChecker = spellChecker;
        }

		/// <summary>
		/// Determines if the dialog will be opened.
		/// </summary>
		/// <seealso cref="SpellCheckDialog"/>
        public bool Cancel
        {
            // True means the dialog is not opened.
            get { return this.cancel; }
            set { this.cancel = value; }
        }

        /// <summary>
		/// Dialog to be displayed. Set to a new dialog if a custom dialog is desired.
		/// </summary>
		/// <remarks>
		/// Setting this property to a dialog other than <see cref="SpellCheckForm"/> will allow the dialog to persist
		/// after the spell checking completes and will therefore need to be manually disposed of.
		/// </remarks>
        public SpellCheckDialogBase SpellCheckDialog
        {
            get
            {
                // The first read asks the checker for a dialog, so even a handler that only
                // inspects this property causes a dialog to be built. Later reads return that same
                // instance until the setter replaces it.
                if ( this.spellCheckDialog == null )
                    this.spellCheckDialog = spellChecker.CreateSpellCheckDialog( SpellCheckTarget );

                return this.spellCheckDialog;
            }
            set
            {
                // The comparison is by reference, so assigning the current dialog again does
                // nothing and does not dispose it.
                if ( this.spellCheckDialog != value )
                {
                    // we don't want to leak memory for the buil-in dialog
                    // otherwise the user is responsible for the dialog
                    if ( this.spellCheckDialog != null && this.spellCheckDialog is SpellCheckForm )
                        this.spellCheckDialog.Dispose();

                    // Disposal happens before this assignment. Any reference a handler read
                    // earlier to a replaced built-in form now points to a disposed form. Assigning
                    // null clears the field, so the next read creates a fresh dialog.
                    this.spellCheckDialog = value;
                }
            }
        }
    }
    #endregion //SpellCheckDialogOpeningEventArgs

	#region SpellCheckTargetEventArgs
	/// <summary>
	/// Arguments for all the <see cref="UltraSpellChecker"/> events ehat include the target being spell checked.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public abstract class SpellCheckTargetEventArgs : EventArgs
	{
		/// <summary>
		/// The target is any object the caller passes. The constructor does not check it for null.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private object spellCheckTarget;

		/// <summary>
		/// Initializes a new instance of the <see cref="SpellCheckTargetEventArgs"/> class.
		/// </summary>
		/// <param name="spellCheckTarget">Control or component that will be spell checked.</param>
		protected SpellCheckTargetEventArgs(object spellCheckTarget)
		{
			this.spellCheckTarget = spellCheckTarget;
		}

		/// <summary>
		/// Control or component that was spell checked.
		/// </summary>
		public object SpellCheckTarget { get { return this.spellCheckTarget; } }
	}
	#endregion //SpellCheckTargetEventArgs

	#region SpellCheckedEventArgs
	/// <summary>
	/// Arguments for the <see cref="UltraSpellChecker.SpellChecked"/> event.
	/// </summary>
    [System.Diagnostics.DebuggerDisplay("Errors found: {errors.Count}")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SpellCheckedEventArgs : SpellCheckTextEventArgs
    {
        /// <summary>
        /// The DebuggerDisplay on this class reads "errors.Count". Renaming this field, or leaving
        /// it null, breaks that display.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ErrorCollection errors;

		/// <summary>
		/// Initializes a new instance of the <see cref="SpellCheckedEventArgs"/> class.
		/// </summary>
		/// <param name="text">Text to be spell checked.</param>
		/// <param name="offset">The character offset to the position of text being spell checked.</param>
		/// <param name="length">The length of text being spell checked.</param>
		/// <param name="errors">Spelling errors that were found.</param>
		/// <param name="spellCheckTarget">Control or component that was spell checked.</param>
        public SpellCheckedEventArgs( string text, 
                                        int offset, 
                                        int length, 
                                        ErrorCollection errors, object spellCheckTarget )
			: base(text, offset, length, spellCheckTarget)
        {
            // This stores the collection reference the caller passes, and Errors returns that same
            // object.
            this.errors = errors;
        }

		/// <summary>
		/// Returns the collection of spelling errors that were found.
		/// </summary>
        public ErrorCollection Errors { get { return this.errors; } }
    }
	#endregion //SpellCheckedEventArgs

	#region SpellCheckTextEventArgs
	/// <summary>
	/// Arguments for all the <see cref="UltraSpellChecker"/> events that include individual text being spell checked.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public abstract class SpellCheckTextEventArgs : SpellCheckTargetEventArgs
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int length;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int offset;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string text;

		/// <summary>
		/// Initializes a new instance of the <see cref="SpellCheckTextEventArgs"/> class.
		/// </summary>
		/// <param name="text">Text to be spell checked.</param>
		/// <param name="offset">The character offset to the position of text being spell checked.</param>
		/// <param name="length">The length of text being spell checked.</param>
		/// <param name="spellCheckTarget">Control or component that was spell checked.</param>
		protected SpellCheckTextEventArgs(string text, int offset, int length, object spellCheckTarget)
			: base(spellCheckTarget)
		{
			// Offset and length are stored as given and are not checked against the text. For
			// example, offset 10 and length 5 describe characters 10 through 14.
			this.text = text;
			this.offset = offset;
			this.length = length;
		}

		/// <summary>
		/// Gets the length of text being spell checked.
		/// </summary>
		public int Length { get { return this.length; } }

		/// <summary>
		/// Gets the character offset to the position of text being spell checked.
		/// </summary>
		public int Offset { get { return this.offset; } }

		/// <summary>
		/// Gets the text to be spell checked.
		/// </summary>
		public string Text { get { return this.text; } }
	}
	#endregion //SpellCheckTextEventArgs

	#region SpellCheckingEventArgs
	/// <summary>
	/// Provides data for the UltraSpellChecker.SpellChecking event.
	/// </summary>
    [System.Diagnostics.DebuggerDisplay("Cancel = {cancel}")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SpellCheckingEventArgs : SpellCheckTextEventArgs
    {
        /// <summary>
        /// The DebuggerDisplay on this class names this field, so it has to keep the name "cancel".
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool cancel = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="SpellCheckingEventArgs"/> class.
		/// </summary>
		/// <param name="text">Text to be spell checked.</param>
		/// <param name="offset">The character offset to the position of text being spell checked.</param>
		/// <param name="length">The length of text being spell checked.</param>
		/// <param name="spellCheckTarget">Control or component to be spell checked.</param>
        public SpellCheckingEventArgs(
            string text, int offset, int length, object spellCheckTarget)
			: base(text, offset, length, spellCheckTarget)
        {
        }

		/// <summary>
		/// Determines if the spell check should be canceled.
		/// </summary>
		public bool Cancel
        {
            get
            {
                return this.cancel;
            }
            set
            {
                // Setting this to true asks the checker to skip this text.
                this.cancel = value;
            }
        }
    }
    #endregion //SpellCheckingEventArgs

    #region SpellErrorEventArgs
    /// <summary>
    /// Arguments for the <see cref="UltraSpellChecker.SpellError"/> event that is raised when a spelling error is encountered in the text being spell-checked.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("SpellingError.CheckWord = {spellingError.CheckedWord}, Action = {action}")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SpellErrorEventArgs : SpellCheckTargetEventArgs
    {
        /// <summary>
        /// The DebuggerDisplay on this class reads "spellingError.CheckedWord" and "action". Those
        /// field and member names have to stay as they are.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SpellErrorAction action;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Error spellingError;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string replaceWord;

		/// <summary>
		/// Initializes a new instance of the <see cref="SpellErrorEventArgs"/> class.
		/// </summary>
		/// <param name="spellingError">Error that was encountered.</param>
		/// <param name="action">Suggested action.</param>
		/// <param name="spellCheckTarget">Control or component that was spell checked.</param>
        public SpellErrorEventArgs(Error spellingError, SpellErrorAction action, object spellCheckTarget)
					: base(spellCheckTarget)
        {
            // The null check comes before the line that reads CheckedWord, so a null error fails
            // here with the parameter name rather than later.
            if (spellingError == null)
                throw new ArgumentNullException("spellingError");

            this.spellingError = spellingError;
            // ReplaceWord starts as the checked word. A handler that sets Action to Replace
            // without setting ReplaceWord therefore replaces the word with itself.
            this.replaceWord = this.spellingError.CheckedWord;
            // The action passed in is only a suggestion; handlers may overwrite it through Action.
            this.action = action;
        }

		/// <summary>
		/// Determines the action to take for the spelling error. 
		/// </summary>
		/// <remarks>
		/// Return SpellErrorAction.Replace and set the ReplaceWord property to the text to replace with.
		/// </remarks>
		/// <seealso cref="ReplaceWord"/>
		public SpellErrorAction Action { get { return this.action; } set { this.action = value; } }

		/// <summary>
		/// Return the word to replace the spelling error with provided the Action property is set to SpellErrorAction.Replace.
		/// </summary>
		/// <seealso cref="Action"/>
		public string ReplaceWord { get { return this.replaceWord; } set { this.replaceWord = value; } }

		/// <summary>
		/// Properties of the spelling error that was encountered.
		/// </summary>
		public Error SpellingError { get { return this.spellingError; } }
    }
    #endregion //SpellErrorEventArgs

    #region WordCorrectedEventArgs
    /// <summary>
    /// Arguments for the <see cref="UltraSpellChecker.WordCorrected"/> event that is raised when a word is corrected automatically as part of the 
    /// AutoCorrect feature that is triggered via the progressive spell check functionality.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("OriginalWord = {originalWord} CorrectedWord = {correctedWord}")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class WordCorrectedEventArgs : SpellCheckTargetEventArgs
    {
        /// <summary>
        /// The DebuggerDisplay on this class reads "originalWord" and "correctedWord", so those
        /// field names have to stay fixed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string originalWord;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string correctedWord;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private WordCorrectionSource source;

        ///<summary>
        ///Initializes a new instance of the <see cref="WordCorrectedEventArgs"/> class.
        ///</summary>
        public WordCorrectedEventArgs(string originalWord, string correctedWord, WordCorrectionSource source, object spellCheckTarget)
					: base(spellCheckTarget)
        {
            // The words are stored as given. No check is made that they differ or are non-null.
            this.originalWord = originalWord;
            this.correctedWord = correctedWord;
            this.source = source;
        }

        /// <summary>
        /// Returns the spelling-corrected word.
        /// </summary>
        public string CorrectedWord { get { return this.correctedWord; } }

        /// <summary>
        /// Returns the original word that was typed in.
        /// </summary>
        public string OriginalWord { get { return this.originalWord; } }

        /// <summary>
        /// Returns a <see cref="WordCorrectionSource"/> that describes the source of correction for the current word.
        /// </summary>
        public WordCorrectionSource Source { get { return this.source; } }
    }
    #endregion //WordCorrectedEventArgs
}
