using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// A cell of an <see cref="UltraColumnBase"/>: shows its value through the column's editor, painted by the editor's element, and is edited by that editor.
	/// </summary>
	public class UltraDataGridViewCell : DataGridViewCell, IDataGridViewEditingCell
	{
		#region Private Vars

		private bool editingCellValueChanged;

		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraDataGridViewCell"/> class
		/// </summary>
		public UltraDataGridViewCell()
		{
		}

		#endregion //Constructor

		#region Properties

		#region Column
		private UltraColumnBase Column
		{
			get
			{
				return this.OwningColumn as UltraColumnBase;
			}
		}
		#endregion // Column

		#region EditorIsInEditMode
		/// <summary>
		/// True when the column's editor is editing this cell.
		/// </summary>
		[Browsable( false )]
		public bool EditorIsInEditMode
		{
			get
			{
				UltraColumnBase column = this.Column;
				if ( column == null )
					return false;

				EmbeddableEditorBase editor = column.Editor;
				return editor.IsInEditMode && editor.ElementBeingEdited.OwnerContext == this;
			}
		}
		#endregion // EditorIsInEditMode

		#region EditType
		/// <summary>
		/// Null: the cell is edited by the column's editor rather than by an editing control.
		/// </summary>
		public override Type EditType
		{
			get
			{
				return null;
			}
		}
		#endregion // EditType

		#region FormattedValueType
		/// <summary>
		/// The type of the formatted value, given by the column.
		/// </summary>
		public override Type FormattedValueType
		{
			get
			{
				UltraColumnBase column = this.Column;
				return column != null ? column.FormattedValueType : typeof( string );
			}
		}
		#endregion // FormattedValueType

		#endregion // Properties

		#region Base Class Overrides

		#region GetFormattedValue
		/// <summary>
		/// Returns the text the column's editor shows the value with.
		/// </summary>
		protected override object GetFormattedValue( object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context )
		{
			UltraDataGridViewCell cell = this.GetCellOfRow( rowIndex );
			if ( cell == null )
				return base.GetFormattedValue( value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context );

			UltraColumnBase column = cell.Column;
			return column.Editor.GetDisplayText( column.Owner, cell, value );
		}
		#endregion // GetFormattedValue

		#region ParseFormattedValue
		/// <summary>
		/// Converts an edited value to the value type of the cell; the text of an item of the column's value list gives that item's data value.
		/// </summary>
		public override object ParseFormattedValue( object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter )
		{
			IValueList valueList = this.Column != null ? this.Column.Owner.GetValueList( this ) : null;
			for ( int i = 0; valueList != null && formattedValue is string && i < valueList.ValueListItems.Count; i++ )
			{
				if ( valueList.ValueListItems[i].DisplayString == (string)formattedValue )
					return valueList.ValueListItems[i].DataValue;
			}

			if ( formattedValue is string && this.FormattedValueType == typeof( string ) )
				return base.ParseFormattedValue( formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter );

			Type valueType = this.ValueType;
			if ( formattedValue == null || formattedValue is DBNull )
				return cellStyle.DataSourceNullValue;

			if ( valueType == null || valueType.IsInstanceOfType( formattedValue ) )
				return formattedValue;

			TypeConverter converter = valueTypeConverter != null ? valueTypeConverter : TypeDescriptor.GetConverter( valueType );
			if ( converter != null && converter.CanConvertFrom( formattedValue.GetType() ) )
				return converter.ConvertFrom( null, cellStyle.FormatProvider as System.Globalization.CultureInfo, formattedValue );

			return Convert.ChangeType( formattedValue, Nullable.GetUnderlyingType( valueType ) ?? valueType, cellStyle.FormatProvider );
		}
		#endregion // ParseFormattedValue

		#region Paint
		/// <summary>
		/// Paints the cell's element and the border and focus of the cell.
		/// </summary>
		protected override void Paint( Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts )
		{
			if ( ( paintParts & DataGridViewPaintParts.Border ) != 0 )
				this.PaintBorder( graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle );

			Rectangle borders = this.BorderWidths( advancedBorderStyle );
			Rectangle rect = new Rectangle(
				cellBounds.X + borders.X,
				cellBounds.Y + borders.Y,
				cellBounds.Width - borders.X - borders.Width,
				cellBounds.Height - borders.Y - borders.Height );

			UltraDataGridViewCell cell = this.GetCellOfRow( rowIndex );
			if ( cell == null || rect.Width <= 0 || rect.Height <= 0 )
				return;

			UIElement element = cell.Column.ControlUIElement.GetElementFromCell( cell, rect );
			element.Draw( graphics, Rectangle.Intersect( clipBounds, rect ), false, AlphaBlendMode.Disabled );

			DataGridView grid = this.DataGridView;
			if ( ( paintParts & DataGridViewPaintParts.Focus ) != 0 &&
				grid.Focused &&
				grid.CurrentCellAddress.X == this.ColumnIndex && grid.CurrentCellAddress.Y == rowIndex )
			{
				Rectangle focusRect = rect;
				focusRect.Width -= 1;
				focusRect.Height -= 1;
				ControlPaint.DrawFocusRectangle( graphics, focusRect, Color.Empty, cellStyle.BackColor );
			}
		}
		#endregion // Paint

		#region KeyEntersEditMode
		/// <summary>
		/// Asks the column whether the key enters edit mode.
		/// </summary>
		public override bool KeyEntersEditMode( KeyEventArgs e )
		{
			UltraColumnBase column = this.Column;
			return column != null && column.KeyEntersEditMode( e );
		}
		#endregion // KeyEntersEditMode

		#region OnKeyDown
		/// <summary>
		/// Passes keys to the column while the editor edits this cell.
		/// </summary>
		protected override void OnKeyDown( KeyEventArgs e, int rowIndex )
		{
			UltraDataGridViewCell cell = this.GetCellOfRow( rowIndex );
			if ( cell != null && cell.EditorIsInEditMode )
				cell.Column.OnCellKeyDown( e, rowIndex );

			base.OnKeyDown( e, rowIndex );
		}
		#endregion // OnKeyDown

		#region OnMouseDown / OnMouseUp
		/// <summary>
		/// Passes the mouse down to the column.
		/// </summary>
		protected override void OnMouseDown( DataGridViewCellMouseEventArgs e )
		{
			UltraColumnBase column = this.Column;
			if ( column != null )
				column.OnCellMouseDown( e );

			base.OnMouseDown( e );
		}

		/// <summary>
		/// Passes the mouse up to the element of this cell while it is edited.
		/// </summary>
		protected override void OnMouseUp( DataGridViewCellMouseEventArgs e )
		{
			UltraDataGridViewCell cell = this.GetCellOfRow( e.RowIndex );
			if ( cell != null && cell.EditorIsInEditMode )
				cell.Column.ProcessMouseUp( cell );

			base.OnMouseUp( e );
		}
		#endregion // OnMouseDown / OnMouseUp

		#endregion // Base Class Overrides

		#region IDataGridViewEditingCell

		/// <summary>
		/// The value being edited, held by the column's editor.
		/// </summary>
		public object EditingCellFormattedValue
		{
			get
			{
				return this.GetEditingCellFormattedValue( DataGridViewDataErrorContexts.Formatting );
			}
			set
			{
				UltraColumnBase column = this.Column;
				if ( column != null && this.EditorIsInEditMode )
					column.Editor.Value = value;
			}
		}

		/// <summary>
		/// True when the edited value changed.
		/// </summary>
		public bool EditingCellValueChanged
		{
			get
			{
				return this.editingCellValueChanged;
			}
			set
			{
				this.editingCellValueChanged = value;
			}
		}

		/// <summary>
		/// Returns the value being edited.
		/// </summary>
		public object GetEditingCellFormattedValue( DataGridViewDataErrorContexts context )
		{
			UltraColumnBase column = this.Column;
			if ( column == null )
				return null;

			return this.EditorIsInEditMode ? column.Editor.Value : this.FormattedValue;
		}

		/// <summary>
		/// Puts the column's editor into edit mode on this cell.
		/// </summary>
		public void PrepareEditingCellForEdit( bool selectAll )
		{
			UltraColumnBase column = this.Column;
			if ( column == null )
				return;

			this.editingCellValueChanged = false;
			column.PrepareCellForEdit( selectAll, this );
		}

		#endregion // IDataGridViewEditingCell

		#region GetCellOfRow
		/// <summary>
		/// This cell when it belongs to the row, else the row's own (unshared) cell of the column; null when there is none.
		/// </summary>
		private UltraDataGridViewCell GetCellOfRow( int rowIndex )
		{
			DataGridView grid = this.DataGridView;
			if ( grid == null || rowIndex < 0 || this.Column == null )
				return null;

			if ( this.RowIndex == rowIndex )
				return this;

			return grid.Rows[ rowIndex ].Cells[ this.ColumnIndex ] as UltraDataGridViewCell;
		}
		#endregion // GetCellOfRow
	}
}
