namespace Infragistics.Win.UltraWinSpellChecker
{
	#region Using directives

	using System;
	using System.Threading;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Collections;
	using System.Diagnostics.CodeAnalysis;

	using Infragistics.Shared;
	using Infragistics.Win;

	#endregion

	/// <summary>
	/// Underlines the spelling errors of a spell check target while the user types.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]	
	public class AsYouTypeManager : IDisposable
	{
		/// <summary>
		/// The pause in milliseconds after the last request before the text is checked.
		/// </summary>
		private const int DelayTickCount = 250;
		
		private bool enabled;
		private UltraSpellChecker spellChecker;
		private object spellCheckTarget;
		private ISpellCheckTarget spellCheckTargetImplementation;
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private UnderlinedErrorCollection underlinedErrors;
		private object pollingSynchLock = new object();
		/// <summary>
		/// The text at the last spell check. New errors are found by comparing against it.
		/// </summary>
		private string lastSpellCheckedText;
		/// <summary>
		/// The text at the last underline shift. It can be newer than lastSpellCheckedText while a
		/// check is pending.
		/// </summary>
		private string lastReevaluateText;

		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private bool isDisposed;

		private bool inScroll;
		private bool isUpdating;
		private bool middleScroll;
		[System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
		private bool createdInternally;
		private bool pollingForSpellCheckingDelayEllapsed;
		private int lastPostTickCount;
		/// <summary>
		/// The error under the caret whose underline is held back until the user leaves the word.
		/// </summary>
		private Error excludedError;
		private bool handleCreatedHooked;
		private bool invalidateOnMouseDrag;
		private int originalKeyDownFirstCharIndex = -1;
		private Point originalKeyDownFirstCharPosition;
		private int originalMouseDownFirstCharIndex = -1;
		private Point originalMouseDownFirstCharPosition;
		/// <summary>
		/// -1 means no scroll is in progress.
		/// </summary>
		private int originalScrolledValue = -1;
		/// <summary>
		/// -1 in both fields means no change is waiting for a check.
		/// </summary>
		private int minChangeStartIndexBeforeRecheck = -1;
		private int maxChangeEndIndexBeforeRecheck = -1;

		/// <summary>
		/// AsYouTypeManger constructor for spell checking the spell checkee.
		/// </summary>
		/// <param name="spellChecker">Spell Checker object</param>
		/// <param name="spellCheckTarget">The spell checkee</param>
		/// <param name="createdInternally">Whether or not the AsYouTypeManger was created internally by the SpellChecker</param>
		internal AsYouTypeManager(UltraSpellChecker spellChecker, object spellCheckTarget, bool createdInternally)
			: this( spellChecker, spellCheckTarget ) 
		{
			this.createdInternally = createdInternally;
		}

		/// <summary>
		/// AsYouTypeManger constructor for spell checking the spell checkee.
		/// </summary>
		/// <param name="spellChecker">Spell Checker</param>
		/// <param name="spellCheckTarget">The spell checkee</param>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public AsYouTypeManager( UltraSpellChecker spellChecker, object spellCheckTarget )
		{
			if ( spellChecker == null )
				throw new ArgumentNullException( "spellChecker" );
			if ( spellCheckTarget == null )
				throw new ArgumentNullException( "spellCheckTarget" );

			this.spellChecker = spellChecker;
			this.spellCheckTarget = spellCheckTarget;
			// The manager starts disabled. Nothing is watched or checked until Enabled is set to
			// true.
			this.spellCheckTargetImplementation = this.spellChecker.ResolveSpellCheckTargetImplementation( spellCheckTarget );

			this.underlinedErrors = new UnderlinedErrorCollection();
		}

		public virtual UnderlinedError AddUnderlinedError( Error error )
		{
			UnderlinedError underlinedError = new UnderlinedError( this.spellChecker, error, this );

			this.AddUnderlinedError( underlinedError );

			return underlinedError;
		}

		public virtual void AddUnderlinedError( UnderlinedError underlinedError )
		{
			this.underlinedErrors.Add( underlinedError );
			this.Refresh();
		}

		/// <summary>
		/// Suspends any updating caused by the spell checkee changing or the spell checker spell checking.
		/// </summary>
		public void BeginUpdate()
		{
			// Calls do not nest. One EndUpdate resumes painting no matter how many BeginUpdate
			// calls came before it.
			this.isUpdating = true;
		}

		public virtual void ClearUnderlinedErrors()
		{
			this.underlinedErrors.Clear();
			this.Refresh();
		}

		public void Dispose()
		{
			this.Dispose( true );
		}

		/// <summary>
		/// Resumes the updating of the spell checkee after it was suspended by BeginUpdate.
		/// </summary>
		public void EndUpdate()
		{
			this.isUpdating = false;
			this.Refresh();
		}

		/// <summary>
		/// Gets the error at a text index
		/// </summary>
		/// <param name="index">The text index</param>
		/// <returns>The error at the index</returns>
		public UnderlinedError GetErrorAtCharIndex( int index )
		{
			IEnumerator errorEnumerator = this.underlinedErrors.GetEnumerator();

			// Check each error
			UnderlinedError previousError;
			while ( errorEnumerator.MoveNext() )
			{
				previousError = (UnderlinedError)errorEnumerator.Current;

				if ( index < previousError.Error.StartIndex )
				{
					// If the index is not contained by the error and we are before the start index, there is no
					// more errors that the index could be contained by because they are all added in
					// a sorted manner.
					return null;
				}

				if ( previousError.Error.ContainsIndex( index ) )
					// We have found the error, return it.
					return previousError;
			}

			return null;
		}

		/// <summary>
		/// Gets the error at a point
		/// </summary>
		/// <param name="location">Location data in pixels</param>
		/// <returns>The error at the location</returns>
		public UnderlinedError GetErrorAtPoint( Point location )
		{
			return this.GetErrorAtCharIndex( this.spellCheckTargetImplementation.GetCharIndexFromPoint( location ) );
		}

		/// <summary>
		/// Ignores the error, stopping it from being underlined.
		/// </summary>
		/// <param name="error">The error to ignore</param>
		public void IgnoreError( Error error )
		{
			int errorIndex = this.underlinedErrors.IndexOf( error );

			// If the error exists in the list, remove it.
			if ( errorIndex >= 0 )
				this.underlinedErrors.RemoveAt( errorIndex );
		}

		/// <summary>
		/// Posts a asynchronous request to spell check the text
		/// </summary>
		public void PostSpellCheckRequest()
		{
			// Lock on a dedicated sync object rather than the spell check target.
			lock( this.pollingSynchLock )
			{
				// Update the tick count; a running polling thread will wait for the delay again.
				this.lastPostTickCount = Environment.TickCount;

				// A polling thread is already waiting. The tick count written above restarts its
				// 250 ms pause.
				if ( this.pollingForSpellCheckingDelayEllapsed )
					return;
			}

			// The polling thread ends in Control.BeginInvoke, which needs a window handle. Without
			// one, the thread is started from OnControlHandleCreated instead.
			if ( spellCheckTargetImplementation.Control.IsHandleCreated )
			{
				Thread spellCheckPollingThread = new Thread( new ThreadStart( this.PollForSpellCheckingDelayEllapsed ) );
				spellCheckPollingThread.Start();
			}
			else if ( this.handleCreatedHooked == false )
			{
				// The flag keeps repeated posts before the handle exists from subscribing
				// HandleCreated more than once. OnControlHandleCreated clears it and unsubscribes.
				this.handleCreatedHooked = true;
				spellCheckTargetImplementation.Control.HandleCreated += new EventHandler( this.OnControlHandleCreated );
			}
		}

		/// <summary>
		/// Invalidates the display of the spell checkee if not updating.
		/// </summary>
		public virtual void Refresh()
		{
			if ( isUpdating == false )
			{
				// Lock the target before invalidating it so the redraw does not interleave
				// with a spell check that works on the same target.
				// 
				lock ( this.spellCheckTargetImplementation )
					spellCheckTargetImplementation.Control.Invalidate();
			}
		}

		[SuppressMessage( "Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors" )]
		public void RecheckAllText()
		{
			this.BeginUpdate();

			string allText = this.spellCheckTargetImplementation.Text;
			// Both baselines are set to this text so the next delayed check finds no change and
			// does not report these errors twice.
			this.lastSpellCheckedText = this.lastReevaluateText = allText;

			this.UnderlinedErrors.Clear();
			// The end index is the last character, so for empty text it is -1. The magnitude
			// equals the full length, as if all the text were new.
			this.SpellCheckText( allText, new TextChangeInfo( 0, allText.Length - 1, allText.Length ), -1 );

			this.EndUpdate();
		}

		/// <summary>
		/// Removes the underlined error from the collection.
		/// </summary>
		public virtual bool RemoveUnderlinedError( UnderlinedError underlinedError )
		{
			bool result = this.underlinedErrors.Remove( underlinedError );
			this.Refresh();
			return result;
		}

		internal void DrawErrors( ref UIElementDrawParams drawParams )
		{
			// Check for Enabled before painting since we could be drawn
			// before the ControlPaint has a chance to run.
			//
			if ( !this.Enabled )
				return;
			
			this.PaintUnderlines( drawParams.Graphics );
		}

		internal void RecheckText( int startIndex, int endIndex )
		{
			// A zero magnitude marks text whose length is unchanged, so existing positions stay
			// valid.
			this.SpellCheckText( this.spellCheckTargetImplementation.Text, new TextChangeInfo( startIndex, endIndex, 0 ), -1 );
		}

		protected virtual void Dispose( bool cleanManagedResources )
		{
			if ( !isDisposed )
			{
				this.isDisposed = true;

				if ( cleanManagedResources )
				{
					this.DisableWatching();
				}
			}
		}

		protected virtual void FullPaint( Graphics grfx )
		{
			if ( this.isUpdating == false )
			{
				lock ( this.spellCheckTargetImplementation )
				{
					bool disposeGraphics = false;
					if ( grfx == null )
					{
						// A Graphics is created only when the caller passed none, and only that
						// one is disposed here.
						grfx = spellCheckTargetImplementation.Control.CreateGraphics();
						disposeGraphics = true;
					}

					try
					{
						this.PaintUnderlines( grfx );
					}
					finally 
					{
						if ( disposeGraphics )
							grfx.Dispose();
					}
				}
			}
		}

		private bool AddExcludedErrorIfUserHasLeftIt()
		{
			// Get the selection start
			int selectionStart = spellCheckTargetImplementation.SelectionStart;

			// The event fires when the control has lost focus, or when the caret is neither inside
			// the error nor just after its last character (EndIndex + 1).
			if ( excludedError != null )
				if ( this.spellCheckTargetImplementation.Control.Focused == false ||
					excludedError.ContainsIndex( spellCheckTargetImplementation.SelectionStart ) == false &&
					excludedError.EndIndex + 1 != selectionStart )
				{
					int replacementDifference;
					// The host decides here whether the held-back word is underlined, replaced or
					// left alone. The shift in length is not needed because no later errors are
					// pending.
					this.FireSpellErrorEvent( excludedError, out replacementDifference );
					excludedError = null;
					return true;
				}

			return false;
		}

		/// <summary>
		/// Attach watching events.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		private void EnableWatching()
		{
			// Enable double buffering for textbox and richtextbox
			TextBoxWrapper textbox = this.spellCheckTargetImplementation as TextBoxWrapper;
			if ( null != textbox )
				textbox.EnabledDoubleBuffering = true;

			// Hook up to all the events that we need it for
			spellCheckTargetImplementation.TextChanged += new EventHandler( spellCheckee_TextChanged );
			spellCheckTargetImplementation.Control.MouseDown += new MouseEventHandler( spellCheckee_MouseDown );
			spellCheckTargetImplementation.Control.MouseMove += new MouseEventHandler( spellCheckee_MouseMove );
			spellCheckTargetImplementation.Control.MouseUp += new MouseEventHandler( spellCheckee_MouseUp );
			spellCheckTargetImplementation.ControlPaint += new EventHandler( spellCheckee_ControlPaint );
			spellCheckTargetImplementation.Scrolled += new ScrolledEventHandler( this.spellCheckee_Scrolled );
			spellCheckTargetImplementation.Control.MouseWheel += new MouseEventHandler( spellCheckee_MouseWheel );
			spellCheckTargetImplementation.Control.KeyDown += new KeyEventHandler( spellCheckee_KeyDown );
			spellCheckTargetImplementation.Control.KeyUp += new KeyEventHandler( spellCheckee_KeyUp );
			spellCheckTargetImplementation.Control.Leave += new EventHandler( spellCheckee_Leave );
			spellCheckTargetImplementation.Control.FontChanged += new EventHandler( spellCheckee_FormatChanged );
			spellCheckTargetImplementation.Control.Resize += new EventHandler( spellCheckee_Resize );

			// Initialize the fields
			this.lastSpellCheckedText = string.Empty;
			// Both baselines start empty, so the first update and the first check treat all
			// existing text as a change.
			this.lastReevaluateText = string.Empty;
			this.excludedError = null;

			// first let's mark up any existing text if there is any.
			this.UpdateUnderlinesWithChanges();

			// Post an asynchronous spell check request
			PostSpellCheckRequest();
		}

		/// <summary>
		/// All bounds are inclusive. A region 5..7 meets an error at 7..9 through its end point.
		/// </summary>
		private static bool ErrorIntersectsWithRegion( int startIndex, int endIndex, Error error )
		{
			// First check if the starting point is in the error
			if ( error.StartIndex <= startIndex &&
				startIndex <= error.EndIndex )
				return true;

			// Now check if the region contains the error
			if ( startIndex <= error.StartIndex &&
				error.EndIndex <= endIndex )
				return true;

			// Now check if the ending point is in the error
			if ( error.StartIndex <= endIndex &&
				endIndex <= error.EndIndex )
				return true;

			return false;
		}

		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		private void DisableWatching()
		{
			// Turn off double buffering
			TextBoxWrapper textbox = this.spellCheckTargetImplementation as TextBoxWrapper;
			if ( null != textbox )
				textbox.EnabledDoubleBuffering = false;

			// Clear the underline errors
			this.underlinedErrors.Clear();

			spellCheckTargetImplementation.TextChanged -= new EventHandler( spellCheckee_TextChanged );
			spellCheckTargetImplementation.Control.MouseDown -= new MouseEventHandler( spellCheckee_MouseDown );
			spellCheckTargetImplementation.Control.MouseMove -= new MouseEventHandler( spellCheckee_MouseMove );
			spellCheckTargetImplementation.Control.MouseUp -= new MouseEventHandler( spellCheckee_MouseUp );
			spellCheckTargetImplementation.Control.MouseWheel -= new MouseEventHandler( spellCheckee_MouseWheel );
			spellCheckTargetImplementation.ControlPaint -= new EventHandler( spellCheckee_ControlPaint );
			spellCheckTargetImplementation.Scrolled -= new ScrolledEventHandler( this.spellCheckee_Scrolled );
			spellCheckTargetImplementation.Control.KeyDown -= new KeyEventHandler( spellCheckee_KeyDown );
			spellCheckTargetImplementation.Control.KeyUp -= new KeyEventHandler( spellCheckee_KeyUp );
			spellCheckTargetImplementation.Control.Leave -= new EventHandler( spellCheckee_Leave );
			spellCheckTargetImplementation.Control.FontChanged -= new EventHandler( spellCheckee_FormatChanged );
			spellCheckTargetImplementation.Control.Resize -= new EventHandler( spellCheckee_Resize );

			this.spellCheckTargetImplementation.Control.Invalidate();
		}

		private void FireSpellErrorEvent( Error error, out int replacementDifference )
		{
			replacementDifference = 0;

			// MarkAsError is the default, so a host that does not handle SpellError gets the word
			// underlined.
			SpellErrorEventArgs e = new SpellErrorEventArgs( error, SpellErrorAction.MarkAsError, this.spellCheckTarget );
			this.spellChecker.FireEvent( SpellCheckerEventIds.SpellError, e );

			switch ( e.Action )
			{
				case SpellErrorAction.None:
					break;
				case SpellErrorAction.Replace:
					// A "replacement" with the same word changes nothing in the text, so it is
					// treated like MarkAsError.
					if ( error.CheckedWord != e.ReplaceWord )
					{
						spellCheckTargetImplementation.Replace( error.StartIndex, error.CheckedWord.Length, e.ReplaceWord );
						replacementDifference = e.ReplaceWord.Length - error.CheckedWord.Length;
						break;
					}
					this.AddUnderlinedError( new UnderlinedError( spellChecker, error, this ) );
					break;
				case SpellErrorAction.MarkAsError:
					this.AddUnderlinedError( new UnderlinedError( spellChecker, error, this ) );
					break;
			}
		}

		private int GetFirstVisibleUnderlineIndex()
		{
			int firstVisibleCharIndex = this.spellCheckTargetImplementation.GetFirstVisibleCharIndex();

			return this.GetUnderlinedErrorIndexOnOrAfterCharIndex( firstVisibleCharIndex );
		}

		/// <summary>
		/// Gets the index of the first error that is on or after the specified charIndex
		/// </summary>
		/// <param name="charIndex">The char index to find an error after or on</param>
		/// <returns>The index of the first error that is on or after the specified charIndex</returns>
		private int GetUnderlinedErrorIndexOnOrAfterCharIndex( int charIndex )
		{
			// See if the underlined error at the first visible char index exists
			int firstVisibleErrorIndex = this.underlinedErrors.GetUnderlinedErrorStartingAt( charIndex );
				
			// If it doesn't, then just find the error that is closest to visibility
			if ( firstVisibleErrorIndex < 0 )
				// The ~ is because the negative result will map to the one after the visible one
				return ~firstVisibleErrorIndex;

			return firstVisibleErrorIndex;
		}

		private static bool HasDeleteOccurred( TextChangeInfo changeInfo, string newText, string oldText )
		{
			// When the change range has equal start and end, a shorter text is still treated as a
			// change that needs a recheck.
			return ( changeInfo.StartChangeIndex == changeInfo.EndChangeIndex && newText.Length < oldText.Length );
		}

		private void PaintUnderlines( Graphics grfx )
		{
			RichTextBoxWrapper wrapper = this.spellCheckTargetImplementation as RichTextBoxWrapper;
			if ( wrapper != null )
				wrapper.OpenCache();

			try
			{
				// The drawing bounds use the target's offset and size, not the control's client
				// rectangle.
				Rectangle targetBounds = new Rectangle( spellCheckTargetImplementation.Offset, spellCheckTargetImplementation.Size );

				// Errors are kept sorted by start index, so the search starts at the first visible
				// one and stops at the first one below the target.
				for ( int i = GetFirstVisibleUnderlineIndex(); i < underlinedErrors.Count; i++ )
				{
					UnderlinedError currentUnderlinedError = underlinedErrors[i];

					// Get the location that the underline is supposed to begin drawing at
					Point errorStartLocation = spellCheckTargetImplementation.GetPointFromCharIndex( currentUnderlinedError.Error.StartIndex );

					// Use the baseline offset at the error's own start index
					int baselineOffsetAtErrorStart = spellCheckTargetImplementation.GetBaselineOffsetAtCharIndex( currentUnderlinedError.Error.StartIndex );

					// Paint errors whose underline can fall within the bounds of the target.
					//
					if ( errorStartLocation.Y <= targetBounds.Bottom && errorStartLocation.Y >= -baselineOffsetAtErrorStart )
					{
						// Get the end location of the error
						Point errorEndLocation = spellCheckTargetImplementation.GetPointFromCharIndex( currentUnderlinedError.Error.EndIndex );
						// GetPointFromCharIndex gives the left edge of the last character, so its
						// width is added to underline the whole character.
						errorEndLocation.X += spellCheckTargetImplementation.GetCharWidth( currentUnderlinedError.Error.EndIndex );
						int baselineOffsetAtErrorEnd = spellCheckTargetImplementation.GetBaselineOffsetAtCharIndex( currentUnderlinedError.Error.EndIndex );

						// If the error is not all on the same line...
						if ( errorStartLocation.Y + baselineOffsetAtErrorStart != errorEndLocation.Y + baselineOffsetAtErrorEnd )
						{
							// For an error broken across lines, the first segment runs to the
							// character before the line break. Drawing then goes on from the first
							// character found on another row.
							Point startOfNextLine = errorEndLocation;
							Point endOfLineBeforeEnd = errorEndLocation;

							for ( int j = currentUnderlinedError.Error.StartIndex; j <= currentUnderlinedError.Error.EndIndex; j++ )
							{
								startOfNextLine = spellCheckTargetImplementation.GetPointFromCharIndex( j );

								if ( startOfNextLine.Y != errorStartLocation.Y )
								{
									startOfNextLine.Y += spellCheckTargetImplementation.GetBaselineOffsetAtCharIndex( j );

									// When the start character itself already reports a different
									// row, only the final segment is drawn.
									if ( j <= currentUnderlinedError.Error.StartIndex )
										break;

									endOfLineBeforeEnd = spellCheckTargetImplementation.GetPointFromCharIndex( j - 1 );
									endOfLineBeforeEnd.Y += spellCheckTargetImplementation.GetBaselineOffsetAtCharIndex( j - 1 );
									break;
								}
							}

							errorStartLocation.Y += baselineOffsetAtErrorStart;

							currentUnderlinedError.Paint( grfx, errorStartLocation, endOfLineBeforeEnd );

							errorStartLocation = startOfNextLine;
						}
						else
						{
							errorStartLocation.Y += baselineOffsetAtErrorStart;
						}

						// The end point takes the start's Y so each segment is drawn level along
						// the baseline.
						errorEndLocation.Y = errorStartLocation.Y;

						// Paint
						currentUnderlinedError.Paint( grfx, errorStartLocation, errorEndLocation );
					}
					else if ( targetBounds.Bottom < errorStartLocation.Y )
					{
						// All later errors start even lower, so none of them can be visible.
						break;
					}
				}
			}
			finally
			{
				if ( wrapper != null )
					wrapper.CloseCache();
			}
		}

		private void PollForSpellCheckingDelayEllapsed()
		{
			// While this flag is true, PostSpellCheckRequest only moves lastPostTickCount forward,
			// so repeated typing pushes back this thread's deadline instead of queuing more
			// checks.
			this.pollingForSpellCheckingDelayEllapsed = true;

			do
			{
				// The tick count is modified under the same lock.
				//
				lock( this.pollingSynchLock )
				{
					// Environment.TickCount is in milliseconds and this difference stays correct
					// when the counter wraps. With a post at 1000, a poll at 1200 sees 200 and
					// sleeps again, and a poll at 1250 ends the wait.
					if ( Environment.TickCount - this.lastPostTickCount >= DelayTickCount )
					{
						this.pollingForSpellCheckingDelayEllapsed = false;
						break;
					}
				}
				
				// This number was just a wild guess, considering how often a user would type in something.
				Thread.Sleep( 50 );
			} while ( true );

			try
			{
				if ( !spellCheckTargetImplementation.Control.IsDisposed )
					spellCheckTargetImplementation.Control.BeginInvoke( new MethodInvoker( this.SpellCheckNewText ) );
			}
			catch
			{
				// The handle is destroyed or something, don't sweat it, the user probably closed out
			}
		}

		private void RemoveUnderlinesInRegion( int startIndex, int endIndex )
		{
			bool internalUpdatingSet = false;

			// Only an update started here is ended here, so an outer BeginUpdate is not cut short.
			if ( !this.isUpdating )
			{
				BeginUpdate();
				internalUpdatingSet = true;
			}

			ArrayList errorsToRemove = new ArrayList();

			IEnumerator errorEnumerator = this.underlinedErrors.GetEnumerator();

			while ( errorEnumerator.MoveNext() )
			{
				// If the current error is after the end region of the text change, don't remove this error and the rest of the errors,
				// because they all come after it.
				UnderlinedError thisError = (UnderlinedError)errorEnumerator.Current;
				// Sorted order means no later error can start inside the region.
				if ( endIndex < thisError.Error.StartIndex )
					break;

				// The collection can't be changed while enumerating it, so collect
				// the errors first and remove them afterwards.
				if ( ErrorIntersectsWithRegion( startIndex, endIndex, thisError.Error ) )
				{
					errorsToRemove.Add( thisError );
				}
			}

			IEnumerator errorEnumerator2 = errorsToRemove.GetEnumerator();
			while ( errorEnumerator2.MoveNext() )
			{
				UnderlinedError thisError = (UnderlinedError)errorEnumerator2.Current;
				this.underlinedErrors.Remove( thisError );
			}

			// The held-back word overlaps the change, so it is dropped and the recheck decides
			// again.
			if ( ( this.excludedError != null ) && ErrorIntersectsWithRegion( startIndex, endIndex, excludedError ) )
				this.excludedError = null;

			if ( internalUpdatingSet )
				EndUpdate();
		}

		private void SpellCheckNewText()
		{
			this.SpellCheckNewText( false );
		}

		/// <param name="allowErrorAtCursor">if true, when we finish checking the untouched text, we allow an error at the cursor position to stay, otherwise it gets ignored</param>
		internal void SpellCheckNewText( bool allowErrorAtCursor )
		{
			// This runs later on the UI thread through BeginInvoke. By then the manager may have
			// been disabled or disposed, or the control destroyed.
			if ( this.spellCheckTargetImplementation.Control.IsDisposed || this.isDisposed || this.enabled == false )
				return;

			string currentText = this.spellCheckTargetImplementation.Text;

			try
			{
				this.BeginUpdate();

				// With no text there is nothing to check, so all underlines are dropped.
				if ( currentText.Length == 0 )
				{
					underlinedErrors.Clear();
				}
				else
				{
					// The text boundary must hold the current text before AdjustForWordBoundaries
					// uses it.
					this.spellChecker.TextBoundary.SetText( currentText );

					TextChangeInfo changeInfo = TextChangeInfo.GetChange( currentText, this.lastSpellCheckedText );

					// The tracking of change indexes is not reliable particularly with
					// paste since it replaces the same text with other text and if the
					// character count is the same, we will not find a change.
					//
					// Where this is a problem is if we queue up the request (i.e. don't
					// drop) and then make a change before the spell checking occurs.
					//
					if ( this.minChangeStartIndexBeforeRecheck >= 0 &&
						this.minChangeStartIndexBeforeRecheck < changeInfo.StartChangeIndex )
						changeInfo.StartChangeIndex = this.minChangeStartIndexBeforeRecheck;

					if ( this.maxChangeEndIndexBeforeRecheck >= 0 &&
						changeInfo.EndChangeIndex < this.maxChangeEndIndexBeforeRecheck )
						changeInfo.EndChangeIndex = this.maxChangeEndIndexBeforeRecheck;

					// Get the current selection start of the spell checkee
					int selectionStart = this.spellCheckTargetImplementation.SelectionStart;

					// check if there is an error there
					UnderlinedError currentUnderlinedError = this.GetErrorAtCharIndex( selectionStart );
					// or at the character before the cursor
					if ( null == currentUnderlinedError )
						currentUnderlinedError = this.GetErrorAtCharIndex( selectionStart - 1 );

					changeInfo.AdjustForWordBoundaries( this.spellChecker.TextBoundary, currentText.Length );

					// check if the user has left the excluded error
					this.AddExcludedErrorIfUserHasLeftIt();

					// This runs after the excluded-error check. Clearing the region first could
					// drop an excluded error that the user has left without ever firing its event.
					this.RemoveUnderlinesInRegion( changeInfo.StartChangeIndex, changeInfo.EndChangeIndex );

					// Check if any real change has occurred. Even if no real change has
					// occurred, some properties changes on the text box may cause where
					// the text wraps to change (such as Multiline and Autosize properties).
					// We should check that too.
					//
					// Also note that some client code in such property changes may call the
					// SpellChecker.SpellCheckText() method manually which would cause us to
					// end up in a loop. Because of that, user has to explicitly set the Enabled
					// property to false before setting these properties.
					//
					if ( changeInfo.StartChangeIndex < changeInfo.EndChangeIndex ||
						HasDeleteOccurred( changeInfo, currentText, this.lastSpellCheckedText ) )
					{
						// The word at the caret is held back as excludedError while the user is
						// still typing it. When the caret is on or just after an error that is
						// already underlined, it stays -1, so that error is reported again and
						// stays underlined.
						int indexInExcludedWord = -1;
						if ( allowErrorAtCursor == false )
							if ( currentUnderlinedError == null )
								if ( this.spellCheckTargetImplementation.Control.Focused )
									indexInExcludedWord = selectionStart;

						this.SpellCheckText( currentText, changeInfo, indexInExcludedWord );
					}
				}
			}
			finally
			{
				// This runs even if checking throws, so pending change bounds never carry over.
				// The next check then compares against this text.
				this.maxChangeEndIndexBeforeRecheck = -1;
				this.minChangeStartIndexBeforeRecheck = -1;

				this.lastSpellCheckedText = currentText;
				this.EndUpdate();
			}
		}

		private void SpellCheckText( string newText, TextChangeInfo changeInfo, int indexInExcludedWord )
		{
			ErrorCollection newErrors = spellChecker.CheckNewText( newText, changeInfo, this.spellCheckTarget );

			// The errors in newErrors have positions in the text as it was before any replacement
			// made below. currentMagnitude holds the total length change so far and moves each
			// later error and the excluded index by it. For example, after "colour" becomes
			// "color", every later error moves left by 1.
			int currentMagnitude = 0;
			foreach ( Error currentError in newErrors )
			{
				currentError.StartIndex += currentMagnitude;

				// See if the currentError is one of the ones that we want
				// to exclude
				if ( currentError.ContainsIndex( indexInExcludedWord + currentMagnitude ) ||
					currentError.ContainsIndex( indexInExcludedWord + currentMagnitude - 1 ) )
					// Initialize the excluded error since we don't want to display an error
					// for the word at the cursor
					this.excludedError = currentError;
				else
				{
					// When the host replaces the word, replacementDifference is the new length
					// minus the old one. It is 0 when the error was only marked.
					int replacementDifference;
					FireSpellErrorEvent( currentError, out replacementDifference );
					currentMagnitude += replacementDifference;
				}
			}
		}

		/// <summary>
		/// The error is shifted in place by one text change. A false result means the error no
		/// longer fits the text and must be dropped. An error that ends two or more characters
		/// before the change is left alone.
		/// </summary>
		private static bool UpdateErrorWithChanges( string currentText, TextChangeInfo change, Error error )
		{
			// If the text changed before this error, update it.
			if ( change.StartChangeIndex < error.StartIndex )
			{
				// Adjust the error to reflect the changes
				error.StartIndex += change.Magnitude;

				// Can't fall off the valid part of the text
				if ( error.StartIndex < change.StartChangeIndex || error.StartIndex >= currentText.Length )
					return false;
			}
			else
			// If the error is partially or inside of the update area then update the errors end index
			if ( change.StartChangeIndex - 1 <= error.EndIndex )
			{
				// An error that touches or overlaps the change has its end moved by the change's
				// magnitude, limited to the range from the change start to the last character. For
				// example, with an error at 5..8 and one character typed at 9, the end becomes
				// max(9, 8 + 1) = 9, so the underline grows over the typed letter.
				error.SetEndIndex( Math.Min( Math.Max( change.StartChangeIndex, error.EndIndex + change.Magnitude ), currentText.Length - 1 ) );

				// If the error start index becomes greater than or equal to the end index,
				// then kill it
				if ( error.EndIndex <= error.StartIndex )
					return false;
			}
			return true;
		}

		private void UpdateUnderlinesWithChanges()
		{
			string currentText = this.spellCheckTargetImplementation.Text;
			// Changes are measured against the text seen at the last underline update, not the
			// last spell check, because several edits can arrive before the delayed check runs.
			TextChangeInfo currentChange = TextChangeInfo.GetChange( currentText, this.lastReevaluateText );

			// We may have refreshed the errors without actually spell checking
			// so track what the user has typed using the last re-evaluate text.
			//

			if ( minChangeStartIndexBeforeRecheck < 0 || currentChange.StartChangeIndex < minChangeStartIndexBeforeRecheck )
				minChangeStartIndexBeforeRecheck = currentChange.StartChangeIndex;

			// The min/max fields keep the union of all changes since the last check. When a new
			// change ends before the stored end, that end moves by the change's magnitude so it
			// still marks the same text. For example, a stored end of 20 followed by deleting 3
			// characters at 5 gives 17.
			if ( maxChangeEndIndexBeforeRecheck < 0 )
				maxChangeEndIndexBeforeRecheck = currentChange.EndChangeIndex;
			else if ( maxChangeEndIndexBeforeRecheck < currentChange.EndChangeIndex )
				maxChangeEndIndexBeforeRecheck = currentChange.EndChangeIndex;
			else
				maxChangeEndIndexBeforeRecheck += currentChange.Magnitude;

			bool internalUpdatingSet = false;

			if ( !this.isUpdating )
			{
				BeginUpdate();
				internalUpdatingSet = true;
			}

			this.lastReevaluateText = currentText;

			// RemoveAt(i--) steps back one place so the element that moves into slot i is not
			// skipped.
			for ( int i = 0; i < underlinedErrors.Count && i >= 0; i++ )
			{
				UnderlinedError currentError = underlinedErrors[i];

				if ( false == UpdateErrorWithChanges( currentText, currentChange, currentError.Error ) )
					underlinedErrors.RemoveAt( i-- );
			}

			if ( this.excludedError != null )
			{
				if ( false == UpdateErrorWithChanges( currentText, currentChange, this.excludedError ) )
					this.excludedError = null;
			}

			if ( internalUpdatingSet )
				EndUpdate();
		}

		private void OnControlHandleCreated(object sender, EventArgs e)
		{
			this.handleCreatedHooked = false;

			spellCheckTargetImplementation.Control.HandleCreated -= new EventHandler( this.OnControlHandleCreated );

			Thread spellCheckPollingThread = new Thread( new ThreadStart( this.PollForSpellCheckingDelayEllapsed ) );
			spellCheckPollingThread.Start();
		}

		private void spellCheckee_ControlPaint( object sender, System.EventArgs e )
		{
			Graphics passedInGraphics = null;

			PaintEventArgs pe = e as PaintEventArgs;

			if ( pe != null )
				passedInGraphics = pe.Graphics;

			bool disposeGraphics = false;

			if ( passedInGraphics == null )
			{
				passedInGraphics = spellCheckTargetImplementation.Control.CreateGraphics();
				disposeGraphics = true;
			}

			if ( !this.Enabled )
				return;

			// During a key or drag scroll, underlines are not redrawn until KeyUp, MouseUp or the
			// scroll end calls Refresh. Middle-button mode toggles this off.
			if ( inScroll == false || middleScroll == true )
				this.FullPaint( passedInGraphics );

			if ( disposeGraphics )
				passedInGraphics.Dispose();
		}

		private void spellCheckee_FormatChanged(object sender, System.EventArgs e)
		{
			if ( !this.Enabled )
				return;

			this.Refresh();
		}

		private void spellCheckee_Leave(object sender, System.EventArgs e)
		{
			if ( !this.Enabled )
				return;

			if ( this.AddExcludedErrorIfUserHasLeftIt() )
			{
				// Update paints at once so the underline for the word just left shows before focus
				// moves on.
				spellCheckTargetImplementation.Control.Update();
			}
		}

		private void spellCheckee_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			if ( !this.Enabled )
				return;

			// Keys.Next is the same value as Keys.PageDown. Return is included because a new line
			// can scroll the view.
			if ( e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.Next || e.KeyCode == Keys.Return )
			{
				// Get the first visible char index and the position of it
				int firstCharIndex = this.spellCheckTargetImplementation.GetFirstVisibleCharIndex();
				Point firstCharPosition = this.spellCheckTargetImplementation.GetPointFromCharIndex( firstCharIndex );

				// Yes we are scrolling - that's why we pressed the key
				if ( this.inScroll == false )
				{
					// Save the current first char index info for later use
					this.originalKeyDownFirstCharIndex = firstCharIndex;
					this.originalKeyDownFirstCharPosition = firstCharPosition;
				}
				// Check if we hit the edge and the first char position hasn't changed
				else if ( this.originalKeyDownFirstCharIndex != firstCharIndex || this.originalKeyDownFirstCharPosition != firstCharPosition )
				{
					// Auto-repeat keeps firing KeyDown, so the control is only repainted after the
					// view has actually moved from where the key press started.
					this.Refresh();
				}

				// Set the scroll flag after doing these checks
				this.inScroll = true;
			}
			else
				this.inScroll = false;
		}

		private void spellCheckee_KeyUp( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			this.originalKeyDownFirstCharIndex = -1;
			this.originalKeyDownFirstCharPosition = Point.Empty;

			if ( !this.Enabled )
				return;

			// Scroll keys
			if ( e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right ||
				e.KeyCode == Keys.PageUp || e.KeyCode == Keys.Next || e.KeyCode == Keys.End || e.KeyCode == Keys.Home )
			{
				this.AddExcludedErrorIfUserHasLeftIt();
			}

			this.inScroll = false;
			this.Refresh();
		}

		private void spellCheckee_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			if ( !this.Enabled )
				return;

			if ( sender == this.spellCheckTargetImplementation.Control )
			{
				// Check for a middle button click that toggles this mode
				if ( e.Button == MouseButtons.Middle )
				{
					// Each middle click flips the mode, so painting during scrolls is turned on
					// and off in turn.
					this.middleScroll = !this.middleScroll;
					return;
				}

				// Check for a left button press
				if ( e.Button == MouseButtons.Left )
				{
					this.invalidateOnMouseDrag = true;
					this.originalMouseDownFirstCharIndex = this.spellCheckTargetImplementation.GetFirstVisibleCharIndex();
					this.originalMouseDownFirstCharPosition = this.spellCheckTargetImplementation.GetPointFromCharIndex( this.originalMouseDownFirstCharIndex );
				}
			}
		}

		private void spellCheckee_MouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			if ( !this.Enabled )
				return;

			if ( e.Button == MouseButtons.Left && sender == this.spellCheckTargetImplementation.Control )
			{
				// Every drag move repaints until the view is seen to scroll. After that, painting
				// waits for MouseUp.
				if ( this.invalidateOnMouseDrag )
					this.Refresh();

				// Only set the inScroll flag if we really are scrolling
				if ( this.originalMouseDownFirstCharIndex != this.spellCheckTargetImplementation.GetFirstVisibleCharIndex() ||
					this.originalMouseDownFirstCharPosition != this.spellCheckTargetImplementation.GetPointFromCharIndex( this.originalMouseDownFirstCharIndex ) )
				{
					this.inScroll = true;
					this.invalidateOnMouseDrag = false;
				}
			}
		}

		private void spellCheckee_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			this.invalidateOnMouseDrag = false;
			this.originalMouseDownFirstCharIndex = -1;
			this.originalMouseDownFirstCharPosition = Point.Empty;

			if ( !this.Enabled )
				return;

			// Any click can move the caret away from the held-back word.
			this.AddExcludedErrorIfUserHasLeftIt();

			if ( e.Button == MouseButtons.Left && sender == this.spellCheckTargetImplementation.Control )
			{
				this.inScroll = false;
				this.Refresh();
			}
		}

		private void spellCheckee_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( !this.Enabled )
				return;

			this.Refresh();
		}

		private void spellCheckee_Resize(object sender, System.EventArgs e)
		{
			// This will fix a problem where the text is rechecked but the underlines didn't repaint
			// and the text doesn't wrap
			if ( !this.Enabled )
				return;

			// When the text has changed since the last underline update, the TextChanged path
			// handles the repaint.
			if ( this.spellCheckTargetImplementation.Text == this.lastReevaluateText )
				this.Refresh();
		}

		/// <summary>
		/// A scroll whose thumb still sits at its starting position, for example at an edge,
		/// returns without resetting originalScrolledValue. Only real movement or the scroll end
		/// sets inScroll and refreshes.
		/// </summary>
		private void spellCheckee_Scrolled( object sender, ScrolledEventArgs e )
		{
			if ( !this.Enabled )
				return;

			// We are not finished scrolling
			if ( e.IsScrollEnd == false )
			{
				// The mouse is down, the user is scrolling, no need to watch that
				if ( this.inScroll )
					return;

				// Initial scroll, save the starting value
				if ( this.originalScrolledValue == -1 )
					this.originalScrolledValue = e.ThumbPosition;

				// Check if we are at the edge
				if ( e.ThumbPosition >= 0 && e.ThumbPosition == this.originalScrolledValue )
					return;

				// We started a scroll, set the flag
				this.inScroll = true;
			}
			// Finished scrolling
			else
				this.inScroll = false;

			// Reset the original scrolled value
			this.originalScrolledValue = -1;
			this.Refresh();
		}

		void spellCheckee_TextChanged(object sender, System.EventArgs e)
		{
			if ( !this.Enabled )
				return;

			this.UpdateUnderlinesWithChanges();
			// Underlines are shifted at once so they follow the edit. The check itself waits for
			// the pause.
			this.PostSpellCheckRequest();
		}

		internal bool CreatedInternally
		{
			get { return this.createdInternally; }
		}

		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				// Watching is attached or detached only when the value really changes, so handlers
				// are never subscribed twice.
				if ( this.enabled != value )
				{
					this.enabled = value;

					if ( this.enabled )
						this.EnableWatching();
					else
						this.DisableWatching();
				}
			}
		}

		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool")]		
		public bool IsDipsosed { get { return this.isDisposed; } }

		/// <summary>
		/// Returns the collection of the underlined errors.
		/// </summary>
		public UnderlinedErrorCollection UnderlinedErrors
		{
			get
			{
				return this.underlinedErrors;
			}
		}
	}
}
