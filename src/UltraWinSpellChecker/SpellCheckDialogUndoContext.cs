using System;
using System.Collections;
using System.Runtime.InteropServices;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>
    /// SpellCheckDialogUndoContext
    /// </summary>
    [ComVisible(false)]
    public class SpellCheckDialogUndoContext
    {
        /// <summary>
        /// One entry per completed step. Each entry is a Stack holding that step's actions.
        /// </summary>
        private Stack undoStack;
        /// <summary>
        /// Actions of the step that is currently open.
        /// </summary>
        private Stack undoActions;
        private bool isOpen = false;

        /// <summary>
        /// Occurs after an action has been closed.
        /// </summary>
        public event EventHandler UndoActionCompleted;

        /// <summary>
        /// Occurs after an undo action has been performed.
        /// </summary>
        public event EventHandler Undone;

		#region Base Code

		/// <summary>
		/// Initializes a new instance of <see cref="SpellCheckDialogUndoContext"/>.
		/// </summary>
        public SpellCheckDialogUndoContext()
        {
            undoStack = new Stack();
            undoActions = new Stack();
        }

		/// <summary>
		/// Adds the specified undo action to the stack.
		/// </summary>
		/// <param name="action">The undo action.</param>
		internal void AddAction( SpellCheckDialogBase.UndoAction action )
        {
            undoActions.Push( action );
        }

		/// <summary>
		/// Closes the context (i.e., ends the current action).
		/// </summary>
        internal void Close()
        {
            isOpen = false;
            // A step that recorded nothing does not become an undo entry, but UndoActionCompleted
            // is still raised.
            if ( undoActions.Count > 0 )
            {
                undoStack.Push( undoActions );
            }
            
            undoActions = new Stack();

            if ( this.UndoActionCompleted != null )
                this.UndoActionCompleted( this, EventArgs.Empty );
        }

		/// <summary>
		/// Opens the context (i.e., starts a new action).
		/// </summary>
        internal void Open()
        {
            // Discards actions added while no step was open.
            undoActions.Clear();
            isOpen = true;
        }

		/// <summary>
		/// Performs the last undo action.
		/// </summary>
		public void Undo()
		{
			// Throws InvalidOperationException when nothing is left to undo, so check CanUndo
			// first. Actions run last-recorded first.
			Stack currentAction = (Stack) undoStack.Pop();
			while ( currentAction.Count > 0 )
			{
				((SpellCheckDialogBase.UndoAction) currentAction.Pop()).Undo();
			}

			if ( this.Undone != null )
				this.Undone( this, EventArgs.Empty );
		}

		/// <summary>
		/// Indicates if an action is currently open.
		/// </summary>
		internal bool IsOpen
        {
            get { return this.isOpen; }
        }

		/// <summary>
		/// Indicates if <see cref="Undo"/> has an action that can be performed.
		/// </summary>
		public bool CanUndo
		{
			get { return this.undoStack.Count > 0; }
		}

		#endregion //Base Code
	}
}
