using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Keeps the states of a text box before each replacement, so that each replacement, or each
	/// batch of them between BeginUpdate and EndUpdate, can be undone as one.
	/// </summary>
	internal abstract class UndoManager
	{
		#region Member Variables

		private Stack<object> states = new Stack<object>();
		private int updateCount;
		private object batchState;
		private bool batchChanged;

		#endregion //Member Variables

		#region Properties

		internal bool CanUndo
		{
			get { return this.states.Count > 0; }
		}

		internal bool IsUpdating
		{
			get { return this.updateCount > 0; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Returns the current state of the text box.
		/// </summary>
		protected abstract object SaveState();

		/// <summary>
		/// Puts the text box back into a saved state.
		/// </summary>
		protected abstract void RestoreState( object state );

		// Called before each replacement; inside a batch only the batch's first state is kept.
		internal void RecordChange()
		{
			if ( this.updateCount > 0 )
				this.batchChanged = true;
			else
				this.states.Push( this.SaveState() );
		}

		internal void BeginUpdate()
		{
			if ( this.updateCount++ == 0 )
			{
				this.batchState = this.SaveState();
				this.batchChanged = false;
			}
		}

		internal void EndUpdate()
		{
			if ( this.updateCount == 0 )
				return;

			if ( --this.updateCount == 0 )
			{
				if ( this.batchChanged )
					this.states.Push( this.batchState );

				this.batchState = null;
			}
		}

		internal void Undo()
		{
			if ( this.states.Count > 0 )
				this.RestoreState( this.states.Pop() );
		}

		#endregion //Methods
	}

	/// <summary>
	/// Undo states of a TextBox: its text and selection.
	/// </summary>
	internal class TextBoxUndoManager : UndoManager
	{
		private TextBox textBox;

		internal TextBoxUndoManager( TextBox textBox )
		{
			this.textBox = textBox;
		}

		protected override object SaveState()
		{
			return new object[] { this.textBox.Text, this.textBox.SelectionStart, this.textBox.SelectionLength };
		}

		protected override void RestoreState( object state )
		{
			object[] values = (object[])state;
			this.textBox.Text = (string)values[0];
			this.textBox.Select( (int)values[1], (int)values[2] );
		}
	}

	/// <summary>
	/// Undo states of a RichTextBox: its formatted text and selection.
	/// </summary>
	internal class RichTextBoxUndoManager : UndoManager
	{
		private RichTextBox richTextBox;

		internal RichTextBoxUndoManager( RichTextBox richTextBox )
		{
			this.richTextBox = richTextBox;
		}

		protected override object SaveState()
		{
			return new object[] { this.richTextBox.Rtf, this.richTextBox.SelectionStart, this.richTextBox.SelectionLength, this.richTextBox.Text };
		}

		protected override void RestoreState( object state )
		{
			object[] values = (object[])state;
			this.richTextBox.Rtf = (string)values[0];

			// Where the RTF round trip does not give back the same text, the plain text wins.
			if ( this.richTextBox.Text != (string)values[3] )
				this.richTextBox.Text = (string)values[3];

			this.richTextBox.Select( (int)values[1], (int)values[2] );
		}
	}
}
