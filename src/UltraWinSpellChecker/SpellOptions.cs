using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// ExpandableObjectConverter lets a property grid show these settings as an expandable nested
    /// list, and the collapsed entry shows what ToString returns. Every setting follows one
    /// pattern: a DEFAULT_ constant, a field set from it in the constructor, a setter that notifies
    /// only on a real change, and ShouldSerialize and Reset methods that compare against the same
    /// constant. Keep all of them in step when a setting is added or renamed.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SpellOptions : Infragistics.Shared.SubObjectBase
    {
        #region Public
        // DEFAULT_ConsiderationRange is the maximum edit distance between the original word as 
        // entered and the suggested words
        //
        private const bool DEFAULT_AllowCapitalizedWords = false;
        /// <summary>
        /// The Windows Forms designer leaves a value out of generated code when its ShouldSerialize
        /// method returns false, which happens exactly when the value equals its default. Changing
        /// a default here therefore also changes the value that previously saved forms load for any
        /// setting left at the old default.
        /// </summary>
        private const bool DEFAULT_AllowCaseInsensitiveSuggestions = true;
        private const bool DEFAULT_AllowMixedCase = false;
        private const bool DEFAULT_AllowWordsWithDigits = false;
        private const bool DEFAULT_AllowXml = true;
        private const bool DEFAULT_CheckCompoundWords = false;
        private const bool DEFAULT_CheckHyphenatedText = true;
        /// <summary>
        /// This is also the value that a negative ConsiderationRange is replaced with in the
        /// setter.
        /// </summary>
        private const int DEFAULT_ConsiderationRange = 80;
        private const bool DEFAULT_IncludeUserDictionaryInSuggestions = true;
        private const Infragistics.Win.UltraWinSpellChecker.LanguageType DEFAULT_LanguageParser = LanguageType.English;
        private const bool DEFAULT_SeparateHyphenWords = false;
        private const int DEFAULT_SplitWordThreshold = 2;
        private const SuggestionsMethod DEFAULT_SuggestionMethod = SuggestionsMethod.HashingSuggestions;
        private const bool DEFAULT_SuggestSplitWords = true;

        /// <summary>
        /// Hiding the fields from debugger views lets each setting appear once, through its
        /// property.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool allowCapitalizedWords;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool allowCaseInsensitiveSuggestions;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool allowMixedCase;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool allowWordsWithDigits;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool allowXml;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool checkCompoundWords;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool checkHyphenatedText;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int considerationRange;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool includeUserDictionaryInSuggestions;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Infragistics.Win.UltraWinSpellChecker.LanguageType languageParser;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool separateHyphenWords;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int splitWordThreshold;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private SuggestionsMethod suggestionMethod;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool suggestSplitWords;

        /// <summary>
        /// Fields are assigned straight from the DEFAULT_ constants rather than through the
        /// setters. Construction therefore raises no change notifications, and a new instance
        /// reports zero modified settings.
        /// </summary>
        public SpellOptions( ) : base( )
        {
			this.allowCapitalizedWords = DEFAULT_AllowCapitalizedWords;
			this.allowCaseInsensitiveSuggestions = DEFAULT_AllowCaseInsensitiveSuggestions;
			this.allowMixedCase = DEFAULT_AllowMixedCase;
			this.allowWordsWithDigits = DEFAULT_AllowWordsWithDigits;
			this.allowXml = DEFAULT_AllowXml;
			this.checkCompoundWords = DEFAULT_CheckCompoundWords;
			this.checkHyphenatedText = DEFAULT_CheckHyphenatedText;
			this.considerationRange = DEFAULT_ConsiderationRange;
			this.includeUserDictionaryInSuggestions = DEFAULT_IncludeUserDictionaryInSuggestions;
			this.languageParser = DEFAULT_LanguageParser;
			this.separateHyphenWords = DEFAULT_SeparateHyphenWords;
			this.splitWordThreshold = DEFAULT_SplitWordThreshold;
			this.suggestionMethod = DEFAULT_SuggestionMethod;
			this.suggestSplitWords = DEFAULT_SuggestSplitWords;
        }

        #endregion  // Public

        #region Private

        /// <summary>
        /// Counts the settings whose value differs from their default, from 0 to 14.
        /// ShouldSerialize() and ToString() both rely on this list. A newly added setting needs its
        /// own line here. Otherwise ShouldSerialize() returns false when only that setting has
        /// changed, and the text form undercounts.
        /// </summary>
        private int GetPropertyModifiedCount()
        {
			int count = 0;

            if (this.ShouldSerializeAllowCapitalizedWords()) count++;

            if (this.ShouldSerializeAllowCaseInsensitiveSuggestions()) count++;

            if (this.ShouldSerializeAllowMixedCase()) count++;

            if (this.ShouldSerializeAllowWordsWithDigits()) count++;

            if (this.ShouldSerializeAllowXml()) count++;

            if (this.ShouldSerializeCheckCompoundWords()) count++;

            if (this.ShouldSerializeCheckHyphenatedText()) count++;

            if (this.ShouldSerializeConsiderationRange()) count++;

            if (this.ShouldSerializeIncludeUserDictionaryInSuggestions()) count++;

            // LanguageParser is compared by enum value. A value equal to DEFAULT_LanguageParser is
            // treated as unchanged however it was assigned.
            if (this.ShouldSerializeLanguageParser()) count++;

            if (this.ShouldSerializeSeparateHyphenWords()) count++;

            if (this.ShouldSerializeSplitWordThreshold()) count++;

            if (this.ShouldSerializeSuggestionMethod()) count++;

            if (this.ShouldSerializeSuggestSplitWords()) count++;

            // Each setting adds at most one, so the result never exceeds the number of checks
            // above.
            return count;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual void Reset()
        {
            // Each Reset method goes through its public setter. Every setting that actually
            // differs from its default raises its own change notification, and settings already at
            // their default raise none. An override that adds settings needs to reset them itself
            // and still call this method, or the settings declared here stay changed.
            this.ResetAllowCapitalizedWords();

            this.ResetAllowCaseInsensitiveSuggestions();
            
            this.ResetAllowMixedCase();
            
            this.ResetAllowWordsWithDigits();
            
            this.ResetAllowXml();
            
            this.ResetCheckCompoundWords();
            
            this.ResetCheckHyphenatedText();
            
            this.ResetConsiderationRange();
            
            this.ResetIncludeUserDictionaryInSuggestions();
            
            this.ResetLanguageParser();
            
            this.ResetSeparateHyphenWords();
            
            this.ResetSplitWordThreshold();
            
            this.ResetSuggestionMethod();
            
            // Reset order does not matter here, because no setter in this class reads or changes
            // another setting.
            this.ResetSuggestSplitWords();
            
        }

        /// <summary>
		/// Used by the TypeConverter to determine if any of the properties contain non-default values.
		/// </summary>
		/// <returns>True, if any property contains a non-default value.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual bool ShouldSerialize()
		{
            // Returns true as soon as one setting is off its default. It uses the same count as
            // ToString, so the text form is empty exactly when this returns false.
            return 0 != this.GetPropertyModifiedCount();
		}

        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        /// <returns>A string that describes how many properties of the <see cref="Infragistics.Win.UltraWinSpellChecker.SpellOptions"/> have been modified.</returns>
        public override string ToString()
        {
			int modifiedCount = GetPropertyModifiedCount();

            switch ( modifiedCount )
            {
                // An unchanged object yields an empty string rather than text with a zero in it. A
                // property grid then shows nothing beside the collapsed entry.
                case 0:
                    return string.Empty;
                // One change uses a resource string that takes no count. Two or more pass the
                // count as a format argument, so three changed settings format the second resource
                // with 3.
                case 1:
                    return SR.GetString( "SpellOptionsToStringLiteral_1" );
                default:
                    return SR.GetString( "SpellOptionsToStringLiteral_2", modifiedCount );
            }
        }
		#endregion  //Private
        
		#region Properties
		#region AllowCapitalizedWords
		/// <summary>
		/// Specifies whether words that begin with a capital letter (i.e. "This") are checked for spelling errors.
		/// </summary>
		[SRDescription("LD_SpellOptions_P_AllowCapitalizedWords")]
		[SRCategory("LC_Behavior")]
		public bool AllowCapitalizedWords
		{
			get
			{
				return this.allowCapitalizedWords;
			}
			set
			{
				if (this.allowCapitalizedWords != value)
				{
					this.allowCapitalizedWords = value;
					// The notification is raised only when the stored value actually changes.
					// Assigning the current value again raises nothing, and the same rule holds in
					// every setter of this class.
					this.NotifyPropChange( PropertyIds.AllowCapitalizedWords );
				}
			}
		}

		/// <summary>
		/// Determines if the properties has been changed since they were created or last reset
		/// </summary>
		/// <returns>True if the properties value is other than the default</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeAllowCapitalizedWords( )
		{
			// The designer finds this method and ResetAllowCapitalizedWords by name:
			// ShouldSerialize or Reset followed by the property name. Renaming the property
			// without renaming both breaks default detection and the grid's reset command, and
			// nothing reports an error.
			return this.allowCapitalizedWords != DEFAULT_AllowCapitalizedWords;
		}

		/// <summary>
		/// Resets the properties to their default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAllowCapitalizedWords( )
		{
			// The assignment goes through the property rather than the field, so NotifyPropChange
			// still fires when a reset really changes the value.
			if ( this.allowCapitalizedWords != DEFAULT_AllowCapitalizedWords )
				this.AllowCapitalizedWords = DEFAULT_AllowCapitalizedWords;
		}

		#endregion //AllowCapitalizedWords
		#region AllowCaseInsensitiveSuggestions
		/// <summary>
		/// Specifies whether case insensitive suggestions are to be added to the suggestion word list.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// <b>Note: </b>For example, for word "CApital", case insensitive suggestions will contain "cApiTaL" 
		/// since "cApiTaL" is equivalent to "CApital" when ignoring the case.
		/// </p>
		/// </remarks>
		[SRDescription("LD_SpellOptions_P_AllowCaseInsensitiveSuggestions")]
		[SRCategory("LC_Behavior")]
		public bool AllowCaseInsensitiveSuggestions
		{
			get
			{
				return this.allowCaseInsensitiveSuggestions;
			}
			set
			{
				if (this.allowCaseInsensitiveSuggestions != value)
				{
					this.allowCaseInsensitiveSuggestions = value;
					this.NotifyPropChange( PropertyIds.AllowCaseInsensitiveSuggestions );
				}
			}
		}

		/// <summary>
		/// Determines if the properties has been changed since they were created or last reset
		/// </summary>
		/// <returns>True if the properties value is other than the default</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeAllowCaseInsensitiveSuggestions( )
		{
			// This default is true, so switching this option off counts as a change, while
			// switching it on does not.
			return this.allowCaseInsensitiveSuggestions != DEFAULT_AllowCaseInsensitiveSuggestions;
		}

		/// <summary>
		/// Resets the properties to their default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAllowCaseInsensitiveSuggestions( )
		{
			if ( this.allowCaseInsensitiveSuggestions != DEFAULT_AllowCaseInsensitiveSuggestions )
				this.AllowCaseInsensitiveSuggestions = DEFAULT_AllowCaseInsensitiveSuggestions;
		}
		#endregion AllowCaseInsensitiveSuggestions
		#region AllowMixedCase
		/// <summary>
		/// Specifies whether words that begin with a capital letter are case sensitive.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// <b>Note:</b> If set to true, words like "iPod", "PowerBuilder", and "VBMultiUse" would be considered valid 
		/// words.  However, it would allow the same word to be capitalized in different ways.  For example, 
		/// "powerbuilder" would also be considered a valid word.
		/// </p>
		/// </remarks>
		[SRDescription("LD_SpellOptions_P_AllowMixedCase")]
		[SRCategory("LC_Behavior")]
		public bool AllowMixedCase
		{
			get
			{
				return this.allowMixedCase;
			}
			set
			{
				if (this.allowMixedCase != value)
				{
					this.allowMixedCase = value;
					this.NotifyPropChange( PropertyIds.AllowMixedCase );
				}
			}
		}

		/// <summary>
		/// Determines if the properties has been changed since they were created or last reset
		/// </summary>
		/// <returns>True if the properties value is other than the default</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeAllowMixedCase( )
		{
			return this.allowMixedCase != DEFAULT_AllowMixedCase;
		}

		/// <summary>
		/// Resets the properties to their default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAllowMixedCase( )
		{
			if ( this.allowMixedCase != DEFAULT_AllowMixedCase )
				this.AllowMixedCase = DEFAULT_AllowMixedCase;
		}
		#endregion //AllowMixedCase
		#region AllowWordsWithDigits
		/// <summary>
		/// Specifies whether words that contain numbers are checked for spelling errors.
		/// </summary>
		[SRDescription("LD_SpellOptions_P_AllowWordsWithDigits")]
		[SRCategory("LC_Behavior")]
		public bool AllowWordsWithDigits
		{
			get
			{
				return this.allowWordsWithDigits;
			}
			set
			{
				if (this.allowWordsWithDigits != value)
				{
					this.allowWordsWithDigits = value;
					this.NotifyPropChange( PropertyIds.AllowWordsWithDigits );
				}
			}
		}

		/// <summary>
		/// Determines if the properties has been changed since they were created or last reset
		/// </summary>
		/// <returns>True if the properties value is other than the default</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeAllowWordsWithDigits( )
		{
			return this.allowWordsWithDigits != DEFAULT_AllowWordsWithDigits;
		}

		/// <summary>
		/// Resets the properties to their default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAllowWordsWithDigits( )
		{
			if ( this.allowWordsWithDigits != DEFAULT_AllowWordsWithDigits )
				this.AllowWordsWithDigits = DEFAULT_AllowWordsWithDigits;
		}
		#endregion AllowWordsWithDigits
		#region AllowXml
		[SRDescription("LD_SpellOptions_P_AllowXml")]
		[SRCategory("LC_Behavior")]
		public bool AllowXml
		{
			get
			{
				return this.allowXml;
			}
			set
			{
				if (this.allowXml != value)
				{
					this.allowXml = value;
					this.NotifyPropChange( PropertyIds.AllowXml );
				}
			}
		}

		/// <summary>
		/// Determines if the properties has been changed since they were created or last reset
		/// </summary>
		/// <returns>True if the properties value is other than the default</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeAllowXml( )
		{
			// AllowXml defaults to true, so only false is written by the designer and counted as
			// modified.
			return this.allowXml != DEFAULT_AllowXml;
		}

		/// <summary>
		/// Resets the properties to their default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAllowXml( )
		{
			if ( this.allowXml != DEFAULT_AllowXml )
				this.AllowXml = DEFAULT_AllowXml;
		}

		#endregion AllowXml
        #region CheckCompoundWords
        /// <summary>
		/// Specifies whether text contained in compound words (i.e. BrowserCase) are checked for spelling errors.
		/// </summary>
        [SRDescription("LD_SpellOptions_P_CheckCompoundWords")]
        [SRCategory("LC_Behavior")]
		public bool CheckCompoundWords
		{
			get
			{
                return this.checkCompoundWords;
			}
			set
			{
                if (this.checkCompoundWords != value)
				{
                    this.checkCompoundWords = value;
					this.NotifyPropChange( PropertyIds.CheckCompoundWords );
				}
			}
		}

		/// <summary>
		/// Determines if the properties has been changed since they were created or last reset
		/// </summary>
		/// <returns>True if the properties value is other than the default</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeCheckCompoundWords( )
		{
            return this.checkCompoundWords != DEFAULT_CheckCompoundWords;
		}

		/// <summary>
		/// Resets the properties to their default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetCheckCompoundWords( )
		{
            if (this.checkCompoundWords != DEFAULT_CheckCompoundWords)
                this.CheckCompoundWords = DEFAULT_CheckCompoundWords;
		}
        #endregion CheckCompoundWords
        #region CheckHyphenatedText
        /// <summary>
		/// Specifies whether text contained within hyphenated words is checked for spelling errors.
		/// </summary>
        [SRDescription("LD_SpellOptions_P_CheckHyphenatedText")]
        [SRCategory("LC_Behavior")]
		public bool CheckHyphenatedText
		{
			get
			{
                return this.checkHyphenatedText;
			}
			set
			{
                if (this.checkHyphenatedText != value)
				{
                    this.checkHyphenatedText = value;
					this.NotifyPropChange( PropertyIds.CheckHyphenatedText );
				}
			}
		}

		/// <summary>
		/// Determines if the properties has been changed since they were created or last reset
		/// </summary>
		/// <returns>True if the properties value is other than the default</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeCheckHyphenatedText( )
		{
            // CheckHyphenatedText defaults to true, so only false counts as a change here.
            return this.checkHyphenatedText != DEFAULT_CheckHyphenatedText;
		}

		/// <summary>
		/// Resets the properties to their default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetCheckHyphenatedText( )
		{
            if (this.checkHyphenatedText != DEFAULT_CheckHyphenatedText)
                this.CheckHyphenatedText = DEFAULT_CheckHyphenatedText;
		}
        #endregion CheckHyphenatedText
		#region ConsiderationRange
		/// <summary>
		/// Specifies the word to be considered in suggestions from the main dictionary.  
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// <b>Note:</b> A lower number will allow fewer words that a misspelled word could 
		/// possibily be confused with.  I.e. a range value of 10 would allow a misspelled word "ltter" to suggest 
		/// "letter" since the misspelled word is within an edit distance of 10% from the correct word.
		/// </p>
		/// </remarks>
		[SRDescription("LD_SpellOptions_P_ConsiderationRange")]
		[SRCategory("LC_Behavior")]
		public int ConsiderationRange
		{
			get
			{
				return this.considerationRange;
			}
			set
			{
				// A negative range is not rejected. It is replaced by the default, so setting -5
				// stores 80. If the range is already 80, no change is reported. Zero and large
				// values such as 150 are kept as given, because this setter enforces no upper
				// bound.
				if ( value < 0 )
					value = DEFAULT_ConsiderationRange;

				// This comparison runs after the negative value has been replaced, so it tests the
				// value that will actually be stored.
				if (this.considerationRange != value)
				{
					this.considerationRange = value;
					// Listeners receive this notification with the replaced value already stored,
					// so reading ConsiderationRange after setting -5 gives 80.
					this.NotifyPropChange( PropertyIds.ConsiderationRange );
				}
			}
		}

		/// <summary>
		/// Determines if the properties has been changed since they were created or last reset
		/// </summary>
		/// <returns>True if the properties value is other than the default</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeConsiderationRange( )
		{
			// This compares against the constant, not the value the constructor assigned. Both
			// must keep using DEFAULT_ConsiderationRange, or a fresh instance would already count
			// as modified.
			return this.considerationRange != DEFAULT_ConsiderationRange;
		}

		/// <summary>
		/// Resets the properties to their default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetConsiderationRange( )
		{
			// Setting the default through the property never triggers the negative-value
			// replacement, because the default itself is not negative.
			if ( this.considerationRange != DEFAULT_ConsiderationRange )
				this.ConsiderationRange = DEFAULT_ConsiderationRange;
		}
		#endregion ConsiderationRange
		#region IncludeUserDictionaryInSuggestions
		/// <summary>
		/// Specifies whether words in the user dictionary are included in the list of 
		/// suggestions to correct a misspelled word.
		/// </summary>
		[SRDescription("LD_SpellOptions_P_IncludeUserDictionaryInSuggestions")]
		[SRCategory("LC_Behavior")]
		public bool IncludeUserDictionaryInSuggestions
		{
			get
			{
				return this.includeUserDictionaryInSuggestions;
			}
			set
			{
				if (this.includeUserDictionaryInSuggestions != value)
				{
					this.includeUserDictionaryInSuggestions = value;
					this.NotifyPropChange( PropertyIds.IncludeUserDictionaryInSuggestions );
				}
			}
		}

		/// <summary>
		/// Determines if the properties has been changed since they were created or last reset
		/// </summary>
		/// <returns>True if the properties value is other than the default</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeIncludeUserDictionaryInSuggestions( )
		{
			// IncludeUserDictionaryInSuggestions defaults to true, so only false counts as a
			// change here.
			return this.includeUserDictionaryInSuggestions != DEFAULT_IncludeUserDictionaryInSuggestions;
		}

		/// <summary>
		/// Resets the properties to their default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetIncludeUserDictionaryInSuggestions( )
		{
			if ( this.includeUserDictionaryInSuggestions != DEFAULT_IncludeUserDictionaryInSuggestions )
				this.IncludeUserDictionaryInSuggestions = DEFAULT_IncludeUserDictionaryInSuggestions;
		}
		#endregion IncludeUserDictionaryInSuggestions
		#region LanguageParser
		/// <summary>
		/// Specifies method by which words are identified as acceptable words that do not require checking for spelling 
		/// errors.
		/// </summary>
		/// <remarks>
		/// <p class="body">An appropriate parser ensures that the <see cref="Infragistics.Win.UltraWinSpellChecker.UltraSpellChecker"/> does not notify the user 
		/// about any misspellages for words in the text being checked that adhere to the specified word-formation rule 
		/// and instead bypass the contents to a further point in the text.  This prevents words that may be spelled correctly but are 
		/// identified incorrectly from further inclusion in the text being examined.</p>
		/// </remarks>
		[SRDescription("LD_SpellOptions_P_LanguageParser")]
		[SRCategory("LC_Behavior")]
		public LanguageType LanguageParser
		{
			get
			{
				return this.languageParser;
			}
			set
			{
				// Any LanguageType value is stored, including an integer cast to the enum that
				// matches none of its members. This setter does no range check.
				if (this.languageParser != value)
				{
					this.languageParser = value;
					this.NotifyPropChange( PropertyIds.LanguageParser );
				}
			}
		}

		/// <summary>
		/// Determines if the properties has been changed since they were created or last reset
		/// </summary>
		/// <returns>True if the properties value is other than the default</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeLanguageParser( )
		{
			return this.languageParser != DEFAULT_LanguageParser;
		}

		/// <summary>
		/// Resets the properties to their default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetLanguageParser( )
		{
			if ( this.languageParser != DEFAULT_LanguageParser )
				this.LanguageParser = DEFAULT_LanguageParser;
		}
		#endregion LanguageParser

        #region SeparateHyphenWords
        /// <summary>
		/// Specifies whether hyphens are separated from the word.
        /// </summary>
        [SRDescription("LD_SpellOptions_P_SeparateHyphenWords")]
        [SRCategory("LC_Behavior")]
		public bool SeparateHyphenWords
		{
			get
			{
                return this.separateHyphenWords;
			}
			set
			{
                if (this.separateHyphenWords != value)
				{
                    this.separateHyphenWords = value;
					this.NotifyPropChange( PropertyIds.SeparateHyphenWords );
				}
			}
		}

		/// <summary>
		/// Determines if the properties has been changed since they were created or last reset
		/// </summary>
		/// <returns>True if the properties value is other than the default</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSeparateHyphenWords()
		{
            return this.separateHyphenWords != DEFAULT_SeparateHyphenWords;
		}

		/// <summary>
		/// Resets the properties to their default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSeparateHyphenWords()
		{
            if (this.separateHyphenWords != DEFAULT_SeparateHyphenWords)
                this.SeparateHyphenWords = DEFAULT_SeparateHyphenWords;
		}
        #endregion SeparateHyphenWords

        #region SplitWordThreshold
        /// <summary>
        /// Specifies the maximum edit distance used when generating split word suggestions.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// <b>Note: </b>For example, if word "thisiscool" is not found in main or user dictionary 
		/// and SplitWordThreshold is 2, "this is cool" will be suggested because "this is" is 
		/// 2 edits away ("this" word in the original word is missing a "s" and "is" is missing a "space"). 
		/// If SplitWordThreshold were 1, "this is cool" wouldn't have been suggeted since "thisiscool" is 2 edits 
		/// away from it.
		/// </p>
		/// </remarks>
		[SRDescription("LD_SpellOptions_P_SplitWordThreshold")]
		[SRCategory("LC_Behavior")]
        public int SplitWordThreshold
		{
			get
			{
				return this.splitWordThreshold;
			}
			set
			{
				// Unlike ConsiderationRange, this setter stores any value it is given, including
				// zero and negative numbers. No range is enforced here.
				if (this.splitWordThreshold != value)
				{
					this.splitWordThreshold = value;
					this.NotifyPropChange( PropertyIds.SplitWordThreshold );
				}
			}
		}

		/// <summary>
		/// Determines if the properties has been changed since they were created or last reset
		/// </summary>
		/// <returns>True if the properties value is other than the default</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeSplitWordThreshold( )
		{
			// Because the setter stores any value, a threshold of 0 or -1 counts as modified here
			// just like any other value other than 2.
			return this.splitWordThreshold != DEFAULT_SplitWordThreshold;
		}

		/// <summary>
		/// Resets the properties to their default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetSplitWordThreshold( )
		{
			if ( this.splitWordThreshold != DEFAULT_SplitWordThreshold )
				this.SplitWordThreshold = DEFAULT_SplitWordThreshold;
		}
		#endregion SplitWordThreshold
		#region SuggestionMethod
		/// <summary>
		/// Specifies method by which list of spelling suggestions for a particular misspelled word are generated.
		/// </summary>
		[SRDescription("LD_SpellOptions_P_SuggestionMethod")]
		[SRCategory("LC_Behavior")]
		public SuggestionsMethod SuggestionMethod
		{
			get
			{
				return this.suggestionMethod;
			}
			set
			{
				// As with LanguageParser, any SuggestionsMethod value is stored, including one
				// outside the declared members.
				if (this.suggestionMethod != value)
				{
					this.suggestionMethod = value;
					this.NotifyPropChange( PropertyIds.SuggestionMethod );
				}
			}
		}

		/// <summary>
		/// Determines if the properties has been changed since they were created or last reset
		/// </summary>
		/// <returns>True if the properties value is other than the default</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeSuggestionMethod( )
		{
			// The default is HashingSuggestions, and any other method counts as one modified
			// setting.
			return this.suggestionMethod != DEFAULT_SuggestionMethod;
		}

		/// <summary>
		/// Resets the properties to their default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetSuggestionMethod( )
		{
			if ( this.suggestionMethod != DEFAULT_SuggestionMethod )
				this.SuggestionMethod = DEFAULT_SuggestionMethod;
		}
		#endregion SuggestionMethod
		#region SuggestSplitWords
		/// <summary>
		/// Specifies whether split word suggestions are suggested from the main dictionary and the user dictionary.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// <b>Note:</b> When a correct word was not contained in the primary and user dictionary, two words will 
		/// be suggested.  The suggestions from the main dictionary will feature suggestions like "record a", "powerbuilder", 
		/// and "browser case".  Each suggestion features single words.  If a suggestion from the user dictionary 
		/// includes the word, "switch board", then the user dictionary suggestion will consist of half of itself and half 
		/// of the suggestion from the main dictionary, like "switchboard".
		/// </p>
		/// </remarks>
		[SRDescription("LD_SpellOptions_P_SuggestSplitWords")]
		[SRCategory("LC_Behavior")]
		public bool SuggestSplitWords
		{
			get
			{
				return this.suggestSplitWords;
			}
			set
			{
				if (this.suggestSplitWords != value)
				{
					this.suggestSplitWords = value;
					this.NotifyPropChange( PropertyIds.SuggestSplitWords );
				}
			}
		}

		/// <summary>
		/// Determines if the properties has been changed since they were created or last reset
		/// </summary>
		/// <returns>True if the properties value is other than the default</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeSuggestSplitWords( )
		{
			// SuggestSplitWords defaults to true, so only false counts as a change here.
			return this.suggestSplitWords != DEFAULT_SuggestSplitWords;
		}

		/// <summary>
		/// Resets the properties to their default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetSuggestSplitWords( )
		{
			if ( this.suggestSplitWords != DEFAULT_SuggestSplitWords )
				this.SuggestSplitWords = DEFAULT_SuggestSplitWords;
		}
		#endregion SuggestSplitWords
		#endregion Properties
    }
}
