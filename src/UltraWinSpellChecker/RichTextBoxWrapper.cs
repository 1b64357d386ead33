using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Wraps one RichTextBox. Between OpenCache and CloseCache, character positions are looked up
	/// once each.
	/// </summary>
	internal class RichTextBoxWrapper : TextBoxBaseWrapper
	{
		#region Member Variables

		private RichTextBox richTextBox;
		private Dictionary<int, Point> positionCache;

		#endregion //Member Variables

		#region Methods

		public void AssignRichTextBox( RichTextBox richTextBox )
		{
			this.richTextBox = richTextBox;
			this.AssignTextBoxBase( richTextBox );
		}

		protected override UndoManager CreateUndoManger()
		{
			return new RichTextBoxUndoManager( this.richTextBox );
		}

		/// <summary>
		/// Starts caching character positions, for one paint pass.
		/// </summary>
		public void OpenCache()
		{
			this.positionCache = new Dictionary<int, Point>();
		}

		/// <summary>
		/// Stops caching character positions.
		/// </summary>
		public void CloseCache()
		{
			this.positionCache = null;
		}

		public override Point GetPointFromCharIndex( int index )
		{
			if ( this.positionCache == null )
				return base.GetPointFromCharIndex( index );

			Point point;
			if ( !this.positionCache.TryGetValue( index, out point ) )
			{
				point = base.GetPointFromCharIndex( index );
				this.positionCache[index] = point;
			}

			return point;
		}

		#endregion //Methods
	}

	/// <summary>
	/// Wraps one TextBox without subclassing its window; ControlPaint comes from its Paint event.
	/// </summary>
	internal class SafeTextBoxWrapper : TextBoxBaseWrapper
	{
		private TextBox textBox;

		public SafeTextBoxWrapper( TextBox textBox )
		{
			this.textBox = textBox;
			this.AttachTextBoxBase( textBox );
			textBox.Paint += new PaintEventHandler( this.OnPaint );
		}

		protected override UndoManager CreateUndoManger()
		{
			return new TextBoxUndoManager( this.textBox );
		}

		private void OnPaint( object sender, PaintEventArgs e )
		{
			this.FireControlPaint( e );
		}
	}

	/// <summary>
	/// Wraps one RichTextBox without subclassing its window; ControlPaint comes from its Paint event.
	/// </summary>
	internal class SafeRichTextBoxWrapper : TextBoxBaseWrapper
	{
		private RichTextBox richTextBox;

		public SafeRichTextBoxWrapper( RichTextBox richTextBox )
		{
			this.richTextBox = richTextBox;
			this.AttachTextBoxBase( richTextBox );
			richTextBox.Paint += new PaintEventHandler( this.OnPaint );
		}

		protected override UndoManager CreateUndoManger()
		{
			return new RichTextBoxUndoManager( this.richTextBox );
		}

		private void OnPaint( object sender, PaintEventArgs e )
		{
			this.FireControlPaint( e );
		}
	}
}
