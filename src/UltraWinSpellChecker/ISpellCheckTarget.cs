using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// An object whose text can be spell checked, underlined and corrected.
	/// </summary>
	[ComVisible(false)]
	public interface ISpellCheckTarget
	{
		/// <summary>
		/// The control that shows the text.
		/// </summary>
		Control Control { get; }

		/// <summary>
		/// The current text.
		/// </summary>
		string Text { get; }

		/// <summary>
		/// The caret position.
		/// </summary>
		int SelectionStart { get; }

		/// <summary>
		/// The offset of the text area within the control.
		/// </summary>
		Point Offset { get; }

		/// <summary>
		/// The size of the text area.
		/// </summary>
		Size Size { get; }

		/// <summary>
		/// True between BeginUpdate and EndUpdate.
		/// </summary>
		bool IsUpdating { get; }

		/// <summary>
		/// True if there is a change to undo.
		/// </summary>
		bool CanUndo { get; }

		/// <summary>
		/// Occurs when the text changes.
		/// </summary>
		event EventHandler TextChanged;

		/// <summary>
		/// Occurs after the control has painted itself; the arguments are PaintEventArgs where possible.
		/// </summary>
		event EventHandler ControlPaint;

		/// <summary>
		/// Occurs when the text is scrolled.
		/// </summary>
		event ScrolledEventHandler Scrolled;

		/// <summary>
		/// Replaces a range of the text.
		/// </summary>
		void Replace( int start, int length, string text );

		/// <summary>
		/// Returns the top left of the character, in client coordinates.
		/// </summary>
		Point GetPointFromCharIndex( int index );

		/// <summary>
		/// Returns the index of the character nearest the point.
		/// </summary>
		int GetCharIndexFromPoint( Point point );

		/// <summary>
		/// Returns the index of the first visible character.
		/// </summary>
		int GetFirstVisibleCharIndex();

		/// <summary>
		/// Returns the distance from the top of the character to its baseline.
		/// </summary>
		int GetBaselineOffsetAtCharIndex( int index );

		/// <summary>
		/// Returns the width of the character.
		/// </summary>
		int GetCharWidth( int index );

		/// <summary>
		/// Scrolls the character into view.
		/// </summary>
		void EnsureCharacterInView( int index );

		/// <summary>
		/// Starts a batch of replacements that is undone as one.
		/// </summary>
		void BeginUpdate();

		/// <summary>
		/// Ends a batch of replacements.
		/// </summary>
		void EndUpdate();

		/// <summary>
		/// Undoes the last replacement or batch.
		/// </summary>
		void Undo();
	}

	/// <summary>
	/// The handler of the <see cref="ISpellCheckTarget.Scrolled"/> event.
	/// </summary>
	public delegate void ScrolledEventHandler( object sender, ScrolledEventArgs e );

	/// <summary>
	/// The arguments of the <see cref="ISpellCheckTarget.Scrolled"/> event.
	/// </summary>
	[ComVisible(false)]
	public class ScrolledEventArgs : EventArgs
	{
		#region Member Variables

		private int thumbPosition;
		private bool isScrollEnd;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ScrolledEventArgs"/>.
		/// </summary>
		public ScrolledEventArgs( int thumbPosition, bool isScrollEnd )
		{
			this.thumbPosition = thumbPosition;
			this.isScrollEnd = isScrollEnd;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The position of the scroll thumb, or -1 when the message does not carry one.
		/// </summary>
		public int ThumbPosition
		{
			get { return this.thumbPosition; }
		}

		/// <summary>
		/// True when the scroll operation has ended.
		/// </summary>
		public bool IsScrollEnd
		{
			get { return this.isScrollEnd; }
		}

		#endregion //Properties
	}
}
