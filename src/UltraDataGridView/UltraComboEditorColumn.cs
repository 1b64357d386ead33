using System.ComponentModel;

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// Represents a combo editor column within an UltraDataGridView: each cell shows the text of the value list item whose data value is the cell's value.
	/// </summary>
	[System.Drawing.ToolboxBitmap( typeof( UltraControlBase ), "ToolboxBitmaps.CLR2.UltraComboEditor.png" )]
	public class UltraComboEditorColumn : UltraColumnBase
	{
		#region Private Vars

		private ValueList valueList;

		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraComboEditorColumn"/> class
		/// </summary>
		public UltraComboEditorColumn()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraComboEditorColumn"/> class.
		/// </summary>
		/// <param name="container">The System.ComponentModel.IContainer to which the column will be added,</param>
		public UltraComboEditorColumn( IContainer container )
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
			return new EditorWithText( this.Owner );
		}
		#endregion // CreateEditor

		#region CreateOwner
		/// <summary>
		/// Creates a new column owner.
		/// </summary>
		/// <returns>A new column owner.</returns>
		protected override UltraColumnBase.ColumnOwner CreateOwner()
		{
			return new UltraComboEditorColumn.ColumnOwner( this );
		}
		#endregion // CreateOwner

		#region Dispose
		/// <summary>
		/// Unhooks the value list and releases the column.
		/// </summary>
		/// <param name="disposing">True to release managed resources as well as unmanaged; false only to release unmanaged.</param>
		protected override void Dispose( bool disposing )
		{
			if ( this.valueList != null )
				this.valueList.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;

			base.Dispose( disposing );
		}
		#endregion // Dispose

		#endregion // Base Class Overrides

		#region Properties

		#region ValueList
		/// <summary>
		/// Gets or sets the list of data values and the texts the cells show for them.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription( "LD_UltraComboEditorColumn_P_ValueList" )]
		[Infragistics.Shared.LocalizedCategory( "LC_Behavior" )]
		public virtual ValueList ValueList
		{
			get
			{
				if ( this.valueList == null )
				{
					this.valueList = new ValueList();
					this.valueList.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
				}
				return this.valueList;
			}
			set
			{
				if ( this.valueList == value )
					return;

				if ( this.valueList != null )
					this.valueList.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;

				this.valueList = value;

				if ( this.valueList != null )
					this.valueList.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;

				this.SafeDirtyChildElements();
			}
		}
		#endregion // ValueList

		#endregion // Properties

		#region ColumnOwner

		/// <summary>
		/// Describes the ColumnOwner implementation for this column
		/// </summary>
		public class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="UltraComboEditorColumn.ColumnOwner"/> class.
			/// </summary>
			/// <param name="column">The <see cref="UltraComboEditorColumn"/> instance.</param>
			public ColumnOwner( UltraComboEditorColumn column )
				: base( column )
			{
			}

			/// <summary>
			/// Returns the column's value list.
			/// </summary>
			/// <param name="ownerContext">The cell.</param>
			/// <returns>The column's value list.</returns>
			public override IValueList GetValueList( object ownerContext )
			{
				return ( (UltraComboEditorColumn)this.Column ).ValueList;
			}
		}
		#endregion // ColumnOwner
	}
}
