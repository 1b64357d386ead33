using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// Base class of the columns whose cells are edited as text.
	/// </summary>
	[ToolboxItem( false )]
	public abstract class UltraTextEditorColumnBase : UltraColumnBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTextEditorColumnBase"/> class
		/// </summary>
		protected UltraTextEditorColumnBase()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTextEditorColumnBase"/> class.
		/// </summary>
		/// <param name="container">The System.ComponentModel.IContainer to which the column will be added,</param>
		protected UltraTextEditorColumnBase( IContainer container )
			: base( container )
		{
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region KeyEntersEditMode
		/// <summary>
		/// Typing keys (letters, digits, punctuation, Space) without Alt or Control start editing the text.
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
		/// <returns>True if the specified key enters edit mode, otherwise false.</returns>
		protected internal override bool KeyEntersEditMode( KeyEventArgs e )
		{
			if ( e.Alt || e.Control )
				return false;

			if ( e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z ||
				e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9 ||
				e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.Divide ||
				e.KeyCode >= Keys.Oem1 && e.KeyCode <= Keys.OemBackslash ||
				e.KeyCode == Keys.Space )
			{
				return true;
			}

			return base.KeyEntersEditMode( e );
		}
		#endregion // KeyEntersEditMode

		#endregion // Base Class Overrides

		#region ColumnOwner

		/// <summary>
		/// Describes the ColumnOwner implementation for this column
		/// </summary>
		public class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="UltraTextEditorColumnBase.ColumnOwner"/> class.
			/// </summary>
			/// <param name="column">The <see cref="UltraTextEditorColumnBase"/> instance.</param>
			public ColumnOwner( UltraTextEditorColumnBase column )
				: base( column )
			{
			}
		}
		#endregion // ColumnOwner
	}
}
