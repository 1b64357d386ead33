using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Makes a TextBoxBase a spell check target. It subclasses the text box's window to raise
	/// ControlPaint after each paint and Scrolled on each scroll message.
	/// </summary>
	internal abstract class TextBoxBaseWrapper : NativeWindow, ISpellCheckTarget
	{
		#region Constants

		private const int WM_PAINT = 0x000F;
		private const int WM_HSCROLL = 0x0114;
		private const int WM_VSCROLL = 0x0115;
		private const int SB_THUMBPOSITION = 4;
		private const int SB_THUMBTRACK = 5;
		private const int SB_ENDSCROLL = 8;

		#endregion //Constants

		#region Member Variables

		private TextBoxBase textBoxBase;
		private UndoManager undoManager;

		#endregion //Member Variables

		#region Events

		public event EventHandler TextChanged;
		public event EventHandler ControlPaint;
		public event ScrolledEventHandler Scrolled;

		#endregion //Events

		#region Constructor

		protected TextBoxBaseWrapper()
		{
		}

		#endregion //Constructor

		#region Methods

		#region AssignTextBoxBase

		/// <summary>
		/// Wraps the text box and subclasses its window whenever it has one.
		/// </summary>
		protected void AssignTextBoxBase( TextBoxBase textBox )
		{
			this.AttachTextBoxBase( textBox );

			textBox.HandleCreated += new EventHandler( this.OnTextBoxHandleCreated );
			textBox.HandleDestroyed += new EventHandler( this.OnTextBoxHandleDestroyed );

			if ( textBox.IsHandleCreated )
				this.AssignHandle( textBox.Handle );
		}

		/// <summary>
		/// Wraps the text box without subclassing its window.
		/// </summary>
		protected void AttachTextBoxBase( TextBoxBase textBox )
		{
			this.textBoxBase = textBox;
			textBox.TextChanged += new EventHandler( this.OnTextBoxTextChanged );
		}

		private void OnTextBoxHandleCreated( object sender, EventArgs e )
		{
			this.AssignHandle( this.textBoxBase.Handle );
		}

		private void OnTextBoxHandleDestroyed( object sender, EventArgs e )
		{
			this.ReleaseHandle();
		}

		private void OnTextBoxTextChanged( object sender, EventArgs e )
		{
			if ( this.TextChanged != null )
				this.TextChanged( this, e );
		}

		#endregion //AssignTextBoxBase

		#region CreateUndoManger

		/// <summary>
		/// Creates the undo manager for the wrapped text box.
		/// </summary>
		protected abstract UndoManager CreateUndoManger();

		private UndoManager UndoManager
		{
			get
			{
				if ( this.undoManager == null )
					this.undoManager = this.CreateUndoManger();

				return this.undoManager;
			}
		}

		#endregion //CreateUndoManger

		#region FireControlPaint

		/// <summary>
		/// Raises ControlPaint.
		/// </summary>
		protected void FireControlPaint( PaintEventArgs e )
		{
			if ( this.ControlPaint != null )
				this.ControlPaint( this, e );
		}

		#endregion //FireControlPaint

		#region ProcessWmPaint

		/// <summary>
		/// Lets the text box paint, then raises ControlPaint. An override returns false when the
		/// text box is to paint by itself.
		/// </summary>
		protected virtual bool ProcessWmPaint( ref Message m )
		{
			return this.PaintAndFireControlPaint( ref m );
		}

		private bool PaintAndFireControlPaint( ref Message m )
		{
			base.WndProc( ref m );

			using ( Graphics graphics = this.textBoxBase.CreateGraphics() )
			{
				this.FireControlPaint( new PaintEventArgs( graphics, this.textBoxBase.ClientRectangle ) );
			}

			return true;
		}

		#endregion //ProcessWmPaint

		#region WndProc

		protected override void WndProc( ref Message m )
		{
			switch ( m.Msg )
			{
				case WM_PAINT:
				{
					// A subclass may paint through a GDI back buffer, which exists only on
					// Windows; elsewhere the plain paint runs.
					bool handled = NativeMethods.IsWindows
						? this.ProcessWmPaint( ref m )
						: this.PaintAndFireControlPaint( ref m );

					if ( !handled )
						base.WndProc( ref m );
					return;
				}
				case WM_HSCROLL:
				case WM_VSCROLL:
				{
					base.WndProc( ref m );

					int request = (int)( m.WParam.ToInt64() & 0xFFFF );
					int thumb = request == SB_THUMBPOSITION || request == SB_THUMBTRACK
						? (int)( ( m.WParam.ToInt64() >> 16 ) & 0xFFFF )
						: -1;

					if ( this.Scrolled != null )
						this.Scrolled( this, new ScrolledEventArgs( thumb, request == SB_ENDSCROLL ) );
					return;
				}
			}

			base.WndProc( ref m );
		}

		#endregion //WndProc

		#endregion //Methods

		#region ISpellCheckTarget

		public Control Control
		{
			get { return this.textBoxBase; }
		}

		public string Text
		{
			get { return this.textBoxBase.Text; }
		}

		public int SelectionStart
		{
			get { return this.textBoxBase.SelectionStart; }
		}

		public Point Offset
		{
			get { return Point.Empty; }
		}

		public Size Size
		{
			get { return this.textBoxBase.ClientSize; }
		}

		public bool IsUpdating
		{
			get { return this.UndoManager.IsUpdating; }
		}

		public bool CanUndo
		{
			get { return this.UndoManager.CanUndo; }
		}

		/// <summary>
		/// Replaces a range of the text; the caret ends after the new text.
		/// </summary>
		public void Replace( int start, int length, string text )
		{
			this.UndoManager.RecordChange();
			this.textBoxBase.Select( start, length );
			this.textBoxBase.SelectedText = text;
		}

		public virtual Point GetPointFromCharIndex( int index )
		{
			return this.textBoxBase.GetPositionFromCharIndex( index );
		}

		public int GetCharIndexFromPoint( Point point )
		{
			return this.textBoxBase.GetCharIndexFromPosition( point );
		}

		public int GetFirstVisibleCharIndex()
		{
			return this.textBoxBase.GetCharIndexFromPosition( new Point( 1, 1 ) );
		}

		/// <summary>
		/// The font's ascent in pixels.
		/// </summary>
		public int GetBaselineOffsetAtCharIndex( int index )
		{
			Font font = this.textBoxBase.Font;
			FontFamily family = font.FontFamily;
			float ascent = font.GetHeight() * family.GetCellAscent( font.Style ) / family.GetLineSpacing( font.Style );

			return (int)Math.Ceiling( ascent );
		}

		public int GetCharWidth( int index )
		{
			string text = this.textBoxBase.Text;
			if ( index < 0 || index >= text.Length )
				return 0;

			if ( index + 1 < text.Length )
			{
				Point start = this.GetPointFromCharIndex( index );
				Point next = this.GetPointFromCharIndex( index + 1 );
				if ( next.Y == start.Y && next.X > start.X )
					return next.X - start.X;
			}

			return TextRenderer.MeasureText( text[index].ToString(), this.textBoxBase.Font, Size.Empty, TextFormatFlags.NoPadding ).Width;
		}

		public void EnsureCharacterInView( int index )
		{
			if ( index < 0 || index > this.textBoxBase.TextLength )
				return;

			this.textBoxBase.Select( index, 0 );
			this.textBoxBase.ScrollToCaret();
		}

		public void BeginUpdate()
		{
			this.UndoManager.BeginUpdate();
		}

		public void EndUpdate()
		{
			this.UndoManager.EndUpdate();

			if ( !this.UndoManager.IsUpdating )
				this.textBoxBase.Invalidate();
		}

		public void Undo()
		{
			this.UndoManager.Undo();
		}

		#endregion //ISpellCheckTarget
	}
}
