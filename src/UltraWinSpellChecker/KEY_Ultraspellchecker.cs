/*
 * Defines the value sets the spell checker uses for its settings, events, modes and outcomes, all
 * hidden from COM. Members without explicit values are numbered from zero in declaration order, so
 * reordering them changes their integer values.
 */
namespace Infragistics.Win.UltraWinSpellChecker
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public enum ErrorType
    {
        Spelling
    }

    [ComVisible(false)]
    public enum LanguageType
    {
        English,
        Dutch,
        French,
        German,
        Italian,
        Portuguese,
        Spanish
    }

    [ComVisible(false)]
    public enum PropertyIds
    {
        Dictionary,
        Mode,
        ShowDialogsModal,
        UnderlineSpellingErrorColor,
        UnderlineSpellingErrorStyle,
        UserDictionary,
        AllowCapitalizedWords,
        AllowCaseInsensitiveSuggestions,
        AllowMixedCase,
        AllowWordsWithDigits,
        AllowXml,
        CheckCompoundWords,
        CheckHyphenatedText,
        ConsiderationRange,
        IncludeUserDictionaryInSuggestions,
        LanguageParser,
        SeparateHyphenWords,
        SplitWordThreshold,
        SuggestionMethod,
        SuggestSplitWords,
        UnderlineVerticalOffset
    }

    [ComVisible(false)]
    public enum SpellCheckerEventGroups
    {
        AllEvents,
        ErrorEvents
    }

    [ComVisible(false)]
    public enum SpellCheckerEventIds
    {
        NoErrorsFound,
        SpellCheckDialogClosed,
        SpellCheckDialogOpening,
        SpellChecked,
        SpellChecking,
        SpellError,
        WordCorrected,
        /// <summary>
        /// LastEventId gets the value 7, one past WordCorrected at 6, so it equals the number of
        /// events declared before it. It is hidden from editor listings.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        LastEventId
    }

    [ComVisible(false)]
    public enum SpellCheckingMode
    {
        None,
        AsYouType,
        DialogOnValidating,
        /// <summary>
        /// The combined mode has its own value, 3. The enum carries no Flags attribute, so it is a
        /// plain value and not a flag set.
        /// </summary>
        DialogOnValidatingAndAsYouType
    }

    [ComVisible(false)]
    public enum SpellErrorAction
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This value has been deprecated. Use SpellErrorAction.Ignore instead.")]
        None,
        Replace,
        Ignore = 0,
        MarkAsError = 2
    }

    [ComVisible(false)]
    public enum SuggestionsMethod
    {
        HashingSuggestions,
        PhoneticSuggestions
    }

    [ComVisible(false)]
    public enum UnderlineErrorsStyle
    {
        Default,
        None,
        SingleLine,
        DoubleLine,
        Squiggle
    }

    [ComVisible(false)]
    public enum WordCorrectionSource
    {
        SpellCheckDialog,
        SpellErrorEvent,
        ContextMenu
    }
}
