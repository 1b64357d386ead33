/*
 * Runs an interactive spell-check session over a target as an abstract form that subclasses give a
 * UI. The form keeps an error list, a parallel array of ignored flags, a current error index and
 * its own copy of the target text. Each user action (change, change all, ignore, ignore all, add
 * to dictionary) opens the undo context, records reversible steps, edits the target through
 * ISpellCheckTarget, and then moves on with NextError or re-checks with ReevaluateText. An edit to
 * the target made outside the dialog switches it to the inactive state. EnterActiveState then
 * reloads the text and errors and starts a fresh undo history.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSpellChecker
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public abstract class SpellCheckDialogBase : System.Windows.Forms.Form, IOwnedForm
    {
        /// <summary>
        /// Holds the start character of the current error, taken before the error list is rebuilt,
        /// so ApplyTempInfo can find the same spot in the new list.
        /// </summary>
        private class ReevaluateTempInfo
        {
            public int oldCharIndexOfCurrentError;
        }

        /// <summary>
        /// One reversible step. SpellCheckDialogUndoContext groups the steps added between Open and
        /// Close into one entry and undoes them in reverse order of addition.
        /// </summary>
        internal abstract class UndoAction
        {
            private SpellCheckDialogBase owner;

            protected UndoAction( SpellCheckDialogBase owner )
            {
                this.owner = owner;
            }

            public abstract void Undo();

            protected SpellCheckDialogBase Owner
            {
                get { return this.owner; }
            }
        }

        /// <summary>
        /// Puts back the index that NextError moved away from, then lets the subclass refresh its
        /// display.
        /// </summary>
        private class ChangedCurrentErrorIndex : SpellCheckDialogBase.UndoAction
        {
            private int oldErrorIndex;

            public ChangedCurrentErrorIndex( int oldErrorIndex, SpellCheckDialogBase owner )
                : base( owner )
            {
                this.oldErrorIndex = oldErrorIndex;
            }

            public override void Undo()
            {
                this.Owner.currentErrorIndex = oldErrorIndex;
                this.Owner.OnCurrentErrorIndexChanged();
            }
        }

        /// <summary>
        /// Restores only the dialog's cached text copy; the target's own text is restored
        /// separately by ReplacedTextOnTarget.
        /// </summary>
        private class ChangedSpellCheckText : SpellCheckDialogBase.UndoAction
        {
            private string originalText;

            public ChangedSpellCheckText( string originalText, SpellCheckDialogBase owner )
                : base( owner )
            {
                this.originalText = originalText;
            }

            public override void Undo()
            {
                this.Owner.spellCheckedText = originalText;
            }
        }

        /// <summary>
        /// Reverses the StartIndex shift that ReplaceError applied to the errors after the
        /// corrected one.
        /// </summary>
        private class ErrorCorrected : SpellCheckDialogBase.UndoAction
        {
            private string correctedWord;
            private int errorIndex;

            public ErrorCorrected( int errorIndex, string correctedWord, SpellCheckDialogBase owner )
                : base( owner )
            {
                this.correctedWord = correctedWord;
                this.errorIndex = errorIndex;
            }

            public override void Undo()
            {
                Error currentError = this.Owner.Errors[errorIndex];

                int errIndex = errorIndex + 1;
                while ( errIndex < this.Owner.Errors.Count )
                {
                    Error err = this.Owner.Errors[errIndex];
                    // ReplaceError added the length difference, so it is subtracted here:
                    // replacing "wrd" with "word" gives a difference of 1, so an error moved from
                    // 20 to 21 goes back to 20.
                    err.StartIndex -= correctedWord.Length - currentError.CheckedWord.Length;
                    ++errIndex;
                }
            }
        }

        /// <summary>
        /// Asks the target to undo its own last edit instead of rewriting the text from the dialog.
        /// </summary>
        private class ReplacedTextOnTarget : SpellCheckDialogBase.UndoAction
        {
            public ReplacedTextOnTarget( SpellCheckDialogBase owner )
                : base( owner )
            {
            }

            public override void Undo()
            {
                // Raising the flag keeps the TextChanged handler from treating this undo as an
                // outside edit and deactivating the dialog.
                Owner.isChangingTargetText = true;
                if ( Owner.SpellCheckTargetImplementation.CanUndo )
                    Owner.SpellCheckTargetImplementation.Undo();
                Owner.isChangingTargetText = false;
            }
        }

        /// <summary>
        /// Clears an error's ignored flag. If the spell checker was also told to ignore it, that
        /// span of the target is checked again.
        /// </summary>
        private class SetIgnoreErrorValueTrue : SpellCheckDialogBase.UndoAction
        {
            private int errorIndex;
            private bool ignoredInTarget;

            public SetIgnoreErrorValueTrue( int errorIndex, bool ignoredInTarget, SpellCheckDialogBase owner )
                : base( owner )
            {
                this.errorIndex = errorIndex;
                this.ignoredInTarget = ignoredInTarget;
            }

            public override void Undo()
            {
                Owner.IgnoredErrors[errorIndex] = false;

                if ( this.ignoredInTarget )
                {
                    Error currentError = Owner.Errors[errorIndex];
                    Owner.SpellChecker.RecheckText( Owner.SpellCheckTarget, currentError.StartIndex, currentError.EndIndex );
                }
            }
        }

        /// <summary>
        /// Keeps the index, ignored-flag array and error collection that were in use before
        /// ReevaluateText replaced them, and puts those references back on undo.
        /// </summary>
        private class TextReevaluated : SpellCheckDialogBase.UndoAction
        {
            private int currentErrorIndex;
            private ErrorCollection errors;
            private bool[] ignoredErrors;

            public TextReevaluated(SpellCheckDialogBase owner) : base(owner)
            {
                this.currentErrorIndex = owner.currentErrorIndex;
                this.ignoredErrors = owner.ignoredErrors;
                this.errors = owner.Errors;
            }

            public override void Undo()
            {
                Owner.currentErrorIndex = currentErrorIndex;
                Owner.ignoredErrors = ignoredErrors;
                Owner.errors = errors;
                Owner.OnCurrentErrorIndexChanged();
            }
        }

        /// <summary>
        /// Undoes an add to the dialog's session-only ignore list by removing the word from that
        /// list.
        /// </summary>
        private class WordAddedToIgnoreList : SpellCheckDialogBase.UndoAction
        {
            private string word;
            private IgnoredWordsCollection ignoreList;

            public WordAddedToIgnoreList( string word, IgnoredWordsCollection ignoreList, SpellCheckDialogBase owner )
                : base( owner )
            {
                this.word = word;
                this.ignoreList = ignoreList;
            }

            public override void Undo()
            {
                ignoreList.Remove( word );
            }
        }

        private class WordAddedToIgnoreAllList : SpellCheckDialogBase.UndoAction
        {

            private string word;

            public WordAddedToIgnoreAllList( string word, SpellCheckDialogBase owner )
                : base( owner )
            {
                this.word = word;
            }

            public override void Undo()
            {
                Owner.SpellChecker.UndoIgnoreAll( word );
            }
        }

        private class WordAddedToUserDictionary : SpellCheckDialogBase.UndoAction
        {

            private string word;

            public WordAddedToUserDictionary( string word, SpellCheckDialogBase owner )
                : base( owner )
            {
                this.word = word;
            }

            public override void Undo()
            {
                try
                {
                    Owner.SpellChecker.RemoveWordFromUserDictionary( word );
                }
                catch (System.ArgumentException)
                {
                    // This exception can be triggered if the security settings
                    // around the user dictionary file don't allow the user to write it back out.
                    // There's nothing we can do, but since the user is still able to spell check
                    // with the added word, just don't throw any exceptions.
                }
            }
        }

        /// <summary>
        /// Set at the end of OnLoad; until then the style property setters store values without
        /// pushing them to child controls.
        /// </summary>
        private bool loaded = false;
        /// <summary>
        /// Becomes false when the target text changes from outside; subclasses check it through
        /// IsActive.
        /// </summary>
        private bool active = true;
        /// <summary>
        /// Index into Errors, or -1 when there is no current error.
        /// </summary>
        private int currentErrorIndex;
        /// <summary>
        /// Parallel to Errors, one flag per error; it is created lazily and replaced by
        /// ReevaluateText.
        /// </summary>
        private bool[] ignoredErrors;
        /// <summary>
        /// True while the dialog itself edits the target, so the resulting TextChanged does not
        /// deactivate the dialog.
        /// </summary>
        private bool isChangingTargetText = false;
        /// <summary>
        /// The dialog's copy of the target text, updated by each replacement so it stays in step
        /// with the target.
        /// </summary>
        private string spellCheckedText;
        private object spellCheckTarget;
        private ISpellCheckTarget spellCheckTargetImplementation;
        private UltraSpellChecker spellChecker;
        private ErrorCollection errors;
        /// <summary>
        /// Words skipped for the rest of this session: NextError marks any error with one of these
        /// words as ignored when it passes it.
        /// </summary>
        private IgnoredWordsCollection temporaryIgnoredWords = new IgnoredWordsCollection();
        /// <summary>
        /// Replaced with a new instance in EnterActiveState, which discards earlier undo history.
        /// </summary>
        private SpellCheckDialogUndoContext undoContext;

        private string styleLibraryName = string.Empty;
        private string styleSetName = null;
        private bool useAppStyling = true;

        public event WordCorrectedEventHandler WordCorrected;

        protected SpellCheckDialogBase( object spellCheckTarget, UltraSpellChecker spellChecker )
        {
            this.spellChecker = spellChecker;
            this.spellCheckTarget = spellCheckTarget;
            // SpellCheckTargetImplementation is resolved through spellChecker, so spellChecker
            // must be assigned on the line above before this read.
            this.spellCheckedText = this.SpellCheckTargetImplementation.Text;
            this.undoContext = new SpellCheckDialogUndoContext();

            // Watches for edits to the target made outside the dialog; Dispose removes this
            // handler.
            this.SpellCheckTargetImplementation.Control.TextChanged += new System.EventHandler( this.SpellCheckTarget_TextChanged );
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                this.SpellCheckTargetImplementation.Control.TextChanged -= new System.EventHandler( this.SpellCheckTarget_TextChanged );
            }

            base.Dispose( disposing );
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            // Errors must already be set (through SetErrors) before load, because the Errors
            // getter throws while it is null.
            this.SetCurrentErrorOnOrAfterCharIndex( this.SpellCheckTargetImplementation.SelectionStart );

            this.SynchAppStyleSettingsOnChildControls();

            this.loaded = true;
        }

        /// <summary>
        /// Adds an undo step only when Add reports that the word was new, so a duplicate word
        /// leaves the history unchanged.
        /// </summary>
        private void AddTemporaryIgnoredWord( string ignoredWord )
        {
            try
            {
                if ( this.temporaryIgnoredWords.Add( ignoredWord ) )
                {
                    this.undoContext.AddAction( new SpellCheckDialogBase.WordAddedToIgnoreList( ignoredWord, this.temporaryIgnoredWords, this ) );
                }
            }
            catch ( ArgumentException )
            {
                // Ignore invalid arguments
            }
        }

        private void ApplyTempInfo( SpellCheckDialogBase.ReevaluateTempInfo tempInfo )
        {
            // This method attempts to find an error that represents the same
            // instance as the old error based on its character index.
            this.SetCurrentErrorOnOrAfterCharIndex( tempInfo.oldCharIndexOfCurrentError );

            // Looks for an error that still starts exactly where the old current error started.
            // The loop relies on errors being ordered by StartIndex, which is why it stops at the
            // first start past that point.
            foreach ( Error err in this.Errors )
            {
                if ( err.StartIndex == tempInfo.oldCharIndexOfCurrentError )
                {
                    this.OnCurrentErrorIndexChanged();
                    return;
                }
                if ( err.StartIndex > tempInfo.oldCharIndexOfCurrentError )
                {
                    break;
                }
            }

            // If there are no errors after the previous current error, go to the spell check end.
            // Set the current error index to -1 and then call NextError so it will set the dialog 
            // result and close the dialog if necessary
            if ( this.currentErrorIndex < 0 )
            {
                // The SetCurrentErrorOnOrAfterCharIndex set us at the end
                // of the list so we will make the next set wrap around the
                // discarded words until we find words that we will spell check.
                this.currentErrorIndex = this.Errors.Count - 1;
                // This branch runs when the list is empty, so the index becomes -1; NextError then
                // sees no errors, sets DialogResult to OK, and closes a modeless dialog.
                this.NextError();
            }
            else
            {
                this.OnCurrentErrorIndexChanged();
            }
        }

        private SpellCheckDialogBase.ReevaluateTempInfo GetTempInfo()
        {
            SpellCheckDialogBase.ReevaluateTempInfo temp = new SpellCheckDialogBase.ReevaluateTempInfo();
            // Reads the error at currentErrorIndex, so it can only be called while a current error
            // exists.
            temp.oldCharIndexOfCurrentError = Errors[currentErrorIndex].StartIndex;
            return temp;
        }

        private void IgnoreOnce( int errorIndex, bool ignoreInTarget )
        {
            // Records an undo step only inside an open action and only when the flag actually
            // changes, so ignoring an error twice adds no duplicate step.
            if ( this.undoContext.IsOpen && this.IgnoredErrors[errorIndex] == false )
            {
                this.undoContext.AddAction( new SpellCheckDialogBase.SetIgnoreErrorValueTrue( errorIndex, ignoreInTarget, this ) );
            }
            this.IgnoredErrors[ errorIndex ] = true;

            // When true, the spell checker is also told to ignore this error on the target, not
            // just this dialog.
            if ( ignoreInTarget )
            {
                this.spellChecker.IgnoreError( this.spellCheckTarget, this.Errors[ errorIndex ] );
            }
        }

        /// <summary>
        /// Searches forward, wrapping around, for the next error that is neither flagged nor in the
        /// temporary ignore list. For example, with 4 errors, current 2 and error 3 ignored, the
        /// search skips 3, wraps, and picks 0 if that one is not ignored. The starting error is
        /// never picked again; getting back to it means nothing is left.
        /// </summary>
        private void NextError()
        {
            if ( Errors.Count > 0 )
            {
                int startErrorIndex = this.currentErrorIndex;
                do
                {
                    ++this.currentErrorIndex;
                    if ( this.currentErrorIndex == Errors.Count )
                    {
                        this.currentErrorIndex = 0;
                    }

                    if ( this.currentErrorIndex == startErrorIndex )
                    {
                        this.currentErrorIndex = -1;
                        break;
                    }
                    else if ( this.IgnoredErrors[ this.currentErrorIndex ] == false )
                    {
                        if ( this.temporaryIgnoredWords.Contains( Errors[ this.currentErrorIndex ].CheckedWord ) )
                        {
                            // An error with a temporarily ignored word is flagged as it is passed,
                            // so later searches skip it without checking the list again.
                            this.IgnoreOnce( this.currentErrorIndex, false );
                        }
                        else
                        {
                            break;
                        }
                    }
                } while ( true );

                if ( this.currentErrorIndex >= 0 )
                {
                    if ( this.undoContext.IsOpen )
                    {
                        // Saves the starting index so that undo returns to the error the user was
                        // on.
                        this.undoContext.AddAction( new SpellCheckDialogBase.ChangedCurrentErrorIndex( startErrorIndex, this ) );
                    }

                    this.OnCurrentErrorIndexChanged();
                    return;
                }
            }

            // No error is left to show. Setting DialogResult ends a modal dialog, and a modeless
            // one is closed explicitly.
            this.DialogResult = DialogResult.OK;
            if ( !this.Modal )
            {
                this.Close();
            }
        }

        private void ReevaluateText( string originalText )
        {
            // The old position must be captured before the error list is replaced below.
            SpellCheckDialogBase.ReevaluateTempInfo tempInfo = GetTempInfo();

            if (this.undoContext.IsOpen)
                this.undoContext.AddAction(new SpellCheckDialogBase.TextReevaluated(this));

            this.spellCheckedText = this.SpellCheckTargetImplementation.Text;
            // Uses the errors the spell checker already holds for the target, and checks the fresh
            // text only when it returns none.
            this.errors = this.SpellChecker.GetErrors(spellCheckTarget);
            if (this.errors == null)
                this.errors = this.SpellChecker.CheckText(this.spellCheckedText);

            // The new list gets all-false ignored flags. Flags from the old list are not carried
            // over because its indexes no longer match.
            this.ignoredErrors = new bool[ Errors.Count ];

            if ( this.undoContext.IsOpen )
            {
                this.undoContext.AddAction( new SpellCheckDialogBase.ChangedSpellCheckText( originalText, this ) );
            }

            ApplyTempInfo( tempInfo );
        }

        /// <summary>
        /// Replaces one error's word in both the target and the cached text, then shifts the later
        /// errors to match.
        /// </summary>
        private void ReplaceError( int errorIndex, string correctedWord )
        {
            // Keeps the target's TextChanged, raised by Replace, from deactivating the dialog.
            this.isChangingTargetText = true;

            if ( this.undoContext.IsOpen )
            {
                this.undoContext.AddAction( new SpellCheckDialogBase.ChangedSpellCheckText( this.spellCheckedText, this ) );
                this.undoContext.AddAction( new SpellCheckDialogBase.ErrorCorrected( errorIndex, correctedWord, this ) );

                // If the target is synchronizing, we don't need this undo action. That
                // way we will not increment the change count on the document.
                //
                if (false == this.SpellCheckTargetImplementation.IsUpdating)
                    this.undoContext.AddAction( new SpellCheckDialogBase.ReplacedTextOnTarget( this ) );
            }

            Error currentError = Errors[errorIndex];
            // Replaces exactly the misspelled word's length starting at its StartIndex.
            SpellCheckTargetImplementation.Replace( currentError.StartIndex, currentError.CheckedWord.Length, correctedWord );
            this.spellCheckedText = ReplaceErrorInText( this.spellCheckedText, currentError, correctedWord );

            int errIndex = errorIndex + 1;
            while ( errIndex < this.Errors.Count )
            {
                Error err = this.Errors[errIndex];
                // Only errors after this one move, by the length difference: "wrd" replaced by
                // "word" moves each later error one character right. Earlier errors are
                // unaffected.
                err.StartIndex += correctedWord.Length - currentError.CheckedWord.Length;
                ++errIndex;
            }

            OnWordCorrected( new WordCorrectedEventArgs( currentError.CheckedWord, correctedWord, WordCorrectionSource.SpellCheckDialog, SpellCheckTarget ) );

            this.isChangingTargetText = false;
        }

        /// <summary>
        /// Treats EndIndex as inclusive. For "a wrd here" with an error at 2–4 and the correction
        /// "word", the result is "a " + "word" + " here", giving "a word here". The tail is
        /// appended only when characters remain after the error.
        /// </summary>
        private static string ReplaceErrorInText( string text, Error error, string correctedWord )
        {
            string spellCheckedText;
            spellCheckedText = text.Substring( 0, error.StartIndex ) + correctedWord;
            if ( text.Length > error.EndIndex + 1 )
            {
                spellCheckedText += text.Substring( error.EndIndex + 1 );
            }
            return spellCheckedText;
        }

        /// <summary>
        /// Picks the first error that ends at or after the index, so an error the caret is inside
        /// also counts. With errors at 3–5 and 10–12, index 4 gives the first error and index 20
        /// finds none, so it falls back to index 0. An empty list sets -1 and sends no change
        /// notification.
        /// </summary>
        private void SetCurrentErrorOnOrAfterCharIndex( int index )
        {
            if ( Errors.Count > 0 )
            {
                this.currentErrorIndex = 0;
                for ( int i = 0; i < Errors.Count; ++i )
                {
                    Error error = Errors[ i ];
                    if ( error.StartIndex >= index || error.EndIndex >= index )
                    {
                        this.currentErrorIndex = i;
                        break;
                    }
                }
                this.OnCurrentErrorIndexChanged();
            }
            else
            {
                this.currentErrorIndex = -1;
            }
        }

        /// <summary>
        /// Must be called before the form loads or before any member reads Errors.
        /// </summary>
        internal void SetErrors(ErrorCollection errorsCollection)
        {
            this.errors = errorsCollection;
        }

        private void SynchAppStyleSettingsOnChildControls()
        {
            // Controls returned here are left out of style-set-name syncing; below they receive
            // only the enabled state and the library name.
            Control[] specialControls = this.GetControlToNotSyncStyleSetName();

            StyleUtilities.SynchronizeComponentRoleSettingsOnChildren( this, this.useAppStyling, this.styleSetName, true, this.styleLibraryName, specialControls);
            if ( specialControls != null )
            {
                foreach (Control control in specialControls)
                {
                    if ((control is ISupportAppStyling)
                        && !(control is ContextMenu))
                    {
                        ((ISupportAppStyling)control).ComponentRole.Enabled = this.useAppStyling;
                        ((ISupportAppStyling)control).ComponentRole.StyleLibraryName = this.styleLibraryName;
                    }
                }
            }
        }

        /// <summary>
        /// The word is added to the user dictionary, ignored for the rest of the session, and this
        /// occurrence is flagged before moving on. All of this runs inside one undo action.
        /// </summary>
        protected void AddCurrentErrorToUserDictionary()
        {
            try
            {
                this.undoContext.Open();

                string errorWord = this.Errors[ this.currentErrorIndex ].CheckedWord;
                try
                {
                    // The undo step is recorded only when the add reports success, so a word that
                    // was already present is not removed on undo.
                    if ( this.SpellChecker.AddWordToUserDictionary( errorWord ) )
                    {
                        this.undoContext.AddAction( new SpellCheckDialogBase.WordAddedToUserDictionary( errorWord, this ) );
                    }
                }
                catch ( ArgumentException )
                {
                    // Ignore words that can't be added.
                }

                AddTemporaryIgnoredWord( errorWord );
                IgnoreOnce( this.currentErrorIndex, false );
                NextError();
            }
            finally
            {
                // The action is closed even when a step throws, so the context never stays open.
                this.undoContext.Close();
            }
        }

        /// <summary>
        /// Replaces every unignored error with the same word as the current one. The search starts
        /// at the current error, wraps around, and visits each index once. Target updates are
        /// batched between BeginUpdate and EndUpdate.
        /// </summary>
        protected void ChangeAllMatchingCurrentError( string changedWord, bool isNewWordKnownToBeCorrect )
        {
            bool madeReplacement = false;
            try
            {
                string originalText = this.spellCheckedText;
                this.undoContext.Open();
                this.SpellCheckTargetImplementation.BeginUpdate();

                string errorWord = Errors[ currentErrorIndex ].CheckedWord;
                int originalErrorIndex = currentErrorIndex;
                int i = currentErrorIndex;
                do
                {
                    // Errors at lower indexes come before the replaced ones in the text, so the
                    // shifts made by ReplaceError during the wrap never affect them.
                    if ( this.IgnoredErrors[ i ] == false && errorWord == Errors[i].CheckedWord )
                    {
                        ReplaceError( i, changedWord );
                        if ( isNewWordKnownToBeCorrect )
                        {
                            IgnoreOnce( i, false );
                        }

                        madeReplacement = true;
                    }

                    if ( ++i >= Errors.Count )
                    {
                        i = 0;
                    }
                } while ( i != originalErrorIndex );                

                // A word known to be correct is flagged at each replacement, so only moving on is
                // needed. Otherwise the text is checked again, because the new word may itself be
                // wrong.
                if ( isNewWordKnownToBeCorrect )
                {
                    NextError();
                }
                else
                {
                    ReevaluateText( originalText );
                }
            }
            finally
            {
                if ( madeReplacement )
                {
                    // One target-level undo step covers all the batched replacements; ReplaceError
                    // skipped its own while the target was updating.
                    this.undoContext.AddAction( new SpellCheckDialogBase.ReplacedTextOnTarget( this ) );
                }
                this.undoContext.Close();
                this.SpellCheckTargetImplementation.EndUpdate();
            }
        }
        
        protected void ChangeCurrentError( string changedWord, bool isNewWordKnownToBeCorrect )
        {
            try
            {
                // Taken before ReplaceError changes the cached text, so undo can restore it.
                string originalText = this.spellCheckedText;

                this.undoContext.Open();

                ReplaceError( currentErrorIndex, changedWord );

                if ( isNewWordKnownToBeCorrect == false )
                {
                    // ReevaluateText can still use the current error's StartIndex, because
                    // ReplaceError shifts only the errors after it.
                    ReevaluateText( originalText );
                }
                else
                {
                    IgnoreOnce( this.currentErrorIndex, false );
                    NextError();
                }
            }
            finally
            {
                this.undoContext.Close();
            }
        }

        /// <summary>
        /// Reloads the target's text and errors after outside edits, then moves to the first error
        /// at or after the caret.
        /// </summary>
        protected virtual void EnterActiveState()
        {
            this.active = true;

            ReevaluateText( this.spellCheckedText );

            this.SetCurrentErrorOnOrAfterCharIndex( this.SpellCheckTargetImplementation.SelectionStart );

            // Clear any undo actions that may exist from previous spell checking
            this.undoContext = new SpellCheckDialogUndoContext();
        }

        protected virtual void EnterDeactiveState()
        {
            this.active = false;
        }

        protected void IgnoreAllMatchingCurrentError()
        {
            try
            {
                this.undoContext.Open();

                string errorWord = this.Errors[ this.currentErrorIndex ].CheckedWord;

                try
                {
                    if ( this.SpellChecker.IgnoreAll( errorWord ) )
                    {
                        this.undoContext.AddAction( new SpellCheckDialogBase.WordAddedToIgnoreAllList( errorWord, this ) );
                    }
                }
                catch ( ArgumentException )
                {
                    // Ignore words that can't be added.
                }

                AddTemporaryIgnoredWord( errorWord );
                // Passes true so the spell checker also ignores this error on the target, not just
                // this dialog.
                IgnoreOnce( this.currentErrorIndex, true );
                NextError();
            }
            finally
            {
                this.undoContext.Close();
            }
        }

        protected void IgnoreCurrentError()
        {
            try
            {
                this.undoContext.Open();

                // Ignores only this occurrence, also on the target; other errors with the same
                // word are still shown.
                IgnoreOnce( currentErrorIndex, true );
                NextError();
            }
            finally
            {
                this.undoContext.Close();
            }
        }

        protected virtual void OnWordCorrected( WordCorrectedEventArgs e )
        {
            if ( this.WordCorrected != null )
            {
                this.WordCorrected( this, e );
            }
        }

		/// <summary>
		/// Returning null means every child control has all of its style settings synced.
		/// </summary>
		internal virtual System.Windows.Forms.Control[] GetControlToNotSyncStyleSetName()
		{
			return null;
		}

        /// <summary>
        /// Called whenever the current index is set or restored, including during undo, so the
        /// subclass can refresh the error it shows.
        /// </summary>
        protected abstract void OnCurrentErrorIndexChanged();

        protected int CurrentErrorIndex
        {
            get
            {
                return this.currentErrorIndex;
            }
        }

        protected ErrorCollection Errors
        {
            get
            {
                // Throws until SetErrors or ReevaluateText has supplied a list.
                if ( this.errors == null )
                {
                    throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_6" ) );
                }

                return this.errors;
            }
        }

        protected bool[] IgnoredErrors
        {
            get
            {
                if ( this.ignoredErrors == null )
                {
                    // Sized to the error count at first access; ReevaluateText installs a new
                    // array when the list changes.
                    this.ignoredErrors = new bool[ this.Errors.Count ];
                }
                return this.ignoredErrors;
            }
        }

        protected bool IsActive
        {
            get
            {
                return this.active;
            }
        }

        protected internal ISpellCheckTarget SpellCheckTargetImplementation
        {
            get
            {
                // Resolved once through the spell checker and then cached for the life of the
                // dialog.
                if (this.spellCheckTargetImplementation == null)
                    this.spellCheckTargetImplementation = this.spellChecker.ResolveSpellCheckTargetImplementation(this.spellCheckTarget);

                return this.spellCheckTargetImplementation;
            }
        }

        protected string SpellCheckedText
        {
            get
            {
                return this.spellCheckedText;
            }
        }

        protected SpellCheckDialogUndoContext UndoContext
        {
            get
            {
                return this.undoContext;
            }
        }

        public UltraSpellChecker SpellChecker
        {
            get
            {
                return this.spellChecker;
            }
        }

		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_P_StyleLibraryName" )]
		[DefaultValue("")]
        public virtual string StyleLibraryName
        {
            get { return this.styleLibraryName; }
            set
            {
                // Null is stored as an empty string, so the comparison below treats null and "" as
                // the same value.
                if (null == value)
                    value = string.Empty;

                if (value != this.styleLibraryName)
                {
                    this.styleLibraryName = value;

                    // Set the property regardless of whether we are loaded. Once we
                    // are loaded, then update the synchronized settings on our children.
                    //
					if (this.loaded)
						this.SynchAppStyleSettingsOnChildControls();
                }
            }
        }

		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_SpellCheckForm_P_StyleSetName" )]
		[DefaultValue(null)]
        public virtual string StyleSetName
        {
            get { return this.styleSetName; }
            set
            {
                if ( this.styleSetName != value)
                {
                    this.styleSetName = value;

                    // Set the property regardless of whether we are loaded. Once we
                    // are loaded, then update the synchronized settings on our children.
                    //
					if (this.loaded)
						this.SynchAppStyleSettingsOnChildControls();
                }
            }
        }

		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_SpellCheckForm_P_UseAppStyling" )]
		[DefaultValue(true)]
        public virtual bool UseAppStyling
        {
            get { return this.useAppStyling; }
            set
            {
                if ( this.useAppStyling != value )
                {
                    this.useAppStyling = value;

                    // Set the property regardless of whether we are loaded. Once we
                    // are loaded, then update the synchronized settings on our children.
                    //
					if (this.loaded)
						this.SynchAppStyleSettingsOnChildControls();
                }
            }
        }

        public object SpellCheckTarget
        {
            get
            {
                return this.spellCheckTarget;
            }
        }

        #region IOwnedForm Members

        Control IOwnedForm.Owner
        {
            get 
            { 
                // The spell checker's containing control acts as the owner of this form.
                return this.SpellChecker.ContainingControl;
            }
        }

        #endregion        

        private void SpellCheckTarget_TextChanged( object sender, System.EventArgs e )
        {
            // Only outside edits deactivate the dialog, because the dialog's own edits raise
            // isChangingTargetText; an inactive dialog is not deactivated again.
            if ( false == isChangingTargetText && this.IsActive )
            {
                this.EnterDeactiveState();
            }
        }
    }
}
