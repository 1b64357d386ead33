using Infragistics.Win;

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// Represents a time zone editor column within an UltraDataGridView
	/// </summary>
	[System.Drawing.ToolboxBitmap( typeof( UltraControlBase ), "ToolboxBitmaps.CLR2.UltraTimeZoneEditor.png" )]
	public class UltraTimeZoneEditorColumn : UltraComboEditorColumn
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTimeZoneEditorColumn"/> class
		/// </summary>
		public UltraTimeZoneEditorColumn()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTimeZoneEditorColumn"/> class.
		/// </summary>
		/// <param name="container">The System.ComponentModel.IContainer to which the column will be added,</param>
		public UltraTimeZoneEditorColumn( System.ComponentModel.IContainer container )
			: base( container )
		{
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region CreateEditor

		/// <summary>
		/// Creates an instance of an embeddable editor to be used for this column.
		/// </summary>
		/// <returns>The instance of an embeddable editor.</returns>
		protected override EmbeddableEditorBase CreateEditor()
		{
			// The time-zone editor fills its own list, which is why assigning ValueList is
			// refused.
			TimeZoneEditor editor = new TimeZoneEditor( this.Owner );

			return editor;
		}
		#endregion // CreateEditor

		#endregion // Base Class Overrides

		#region Properties

		#region ValueList
		/// <summary>
		/// Editor values cannot be set directly
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[System.ComponentModel.Browsable( false )]
		public override ValueList ValueList
		{
			get
			{
				// Read-only in practice: reading still works, and it is hidden from the designer
				// and not serialized.
				return base.ValueList;
			}
			set
			{
				// Any assignment throws, InitializeFrom included if the base copies ValueList
				// through this property.
				throw new System.NotSupportedException( );
			}
		}
		#endregion // ValueList

		#endregion // Properties

		#region ColumnOwner

		/// <summary>
		/// Describes the ColumnOwner implementation for this column
		/// </summary>
		protected class ColumnOwner : UltraComboEditorColumn.ColumnOwner
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="UltraTimeZoneEditorColumn.ColumnOwner"/> class.
			/// </summary>
			/// <param name="column">The <see cref="UltraColumnBase"/> instance.</param>
			public ColumnOwner( UltraTimeZoneEditorColumn column )
				: base( column )
			{
			}
		}
		#endregion // ColumnOwner
	}
}
