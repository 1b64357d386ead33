namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// Represents a text editor column within an UltraDataGridView
	/// </summary>
	[System.Drawing.ToolboxBitmap( typeof( UltraControlBase ), "ToolboxBitmaps.CLR2.UltraTextEditor.png" )]
	public class UltraTextEditorColumn : UltraTextEditorColumnBase
	{
		#region Private Vars
		/// <summary>
		/// '\0' means no masking character.
		/// </summary>
		private char passwordChar = '\0';
		/// <summary>
		/// Multi-line is on by default, matching the DefaultValue attribute.
		/// </summary>
		private bool multiLine = true;

		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTextEditorColumn"/> class
		/// </summary>
		public UltraTextEditorColumn()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTextEditorColumn"/> class.
		/// </summary>
		/// <param name="container">The System.ComponentModel.IContainer to which the column will be added,</param>
		public UltraTextEditorColumn( System.ComponentModel.IContainer container )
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
			// A plain text editor; multi-line, password and scroll settings come through the
			// ColumnOwner overrides.
			EditorWithText editor = new EditorWithText( this.Owner );

			return editor;
		}
		#endregion // CreateEditor

		#region CreateOwner
		/// <summary>
		/// Creates a new column owner.
		/// </summary>
		/// <returns>A new column owner.</returns>
		protected override UltraColumnBase.ColumnOwner CreateOwner( )
		{
			return new UltraTextEditorColumn.ColumnOwner( this );
		}
		#endregion // CreateOwner

		#region InitializeFrom

		/// <summary>
		/// Called to initialize this instance from another instance.
		/// </summary>
		/// <param name="source">The instance from which this instance should initialize itself from.</param>
		protected override void InitializeFrom( UltraColumnBase source )
		{
			base.InitializeFrom( source );

			UltraTextEditorColumn from = source as UltraTextEditorColumn;

			if ( from == null )
			{
				return;
			}

			// The fields are copied directly, so the setters' repaint is skipped; ScrollBars goes
			// through the editor's property.
			this.multiLine = from.multiLine;
			this.passwordChar = from.passwordChar;
			this.ScrollBars = from.ScrollBars;
		}
		#endregion // InitializeFrom

		#endregion // Base Class Overrides

		#region Properties

		#region Private
		private EditorWithText EditorWithText
		{
			get
			{
				return this.Editor as EditorWithText;
			}
		}

		#endregion // Private

		#region Public

		#region Appearance

		#region MultiLine
		/// <summary>
		/// Gets or sets a value indicating whether the editor should be MultiLine. True to have multiple lines, otherwise false.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraTextEditorColumn_P_MultiLine")]
		[Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
		[System.ComponentModel.DefaultValue( true )]
		public bool MultiLine
		{
			get
			{
				return this.multiLine;
			}
			set
			{

				this.multiLine = value;

				// Child elements are dirtied so open cells rebuild with the new line mode.
				this.SafeDirtyChildElements();
			}
		}
		#endregion // MultiLine

		#region PasswordChar
		/// <summary>
		/// Gets or sets a value indicating what character to use to hide the text. Only valid for single-lined editors.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraTextEditorColumn_P_PasswordChar")]
		[Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
		[System.ComponentModel.DefaultValue( '\0' )]
		public char PasswordChar
		{
			get
			{
				return this.passwordChar;
			}
			set
			{
				this.passwordChar = value;

				// Takes effect through GetPasswordChar, which hands this value to every cell.
				this.SafeDirtyChildElements();
			}
		}
		#endregion // PasswordChar

		#region ScrollBars

		/// <summary>
		/// Gets or sets a value indicating the type of scrolling to use in a multiline editor. The default value is ScrollBars.None, which indicates that the editor should not display any scrollbars.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraTextEditorColumn_P_ScrollBars")]
		[Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
		[System.ComponentModel.DefaultValue( System.Windows.Forms.ScrollBars.None )]
		public System.Windows.Forms.ScrollBars ScrollBars
		{
			get
			{
				return this.EditorWithText.ScrollBars;
			}
			set
			{
				// Kept on the editor rather than on the column, so it depends on Editor existing.
				this.EditorWithText.ScrollBars = value;
			}
		}
		#endregion // ScrollBars

		#endregion // Appearance

		#endregion // Public

		#endregion //Properties

		#region ColumnOwner

		/// <summary>
		/// Describes the ColumnOwner implementation for this column
		/// </summary>
		protected class ColumnOwner : Infragistics.Win.UltraDataGridView.UltraTextEditorColumnBase.ColumnOwner
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="UltraTextEditorColumnBase.ColumnOwner"/> class.
			/// </summary>
			/// <param name="column">The <see cref="UltraColumnBase"/> instance.</param>
			public ColumnOwner( UltraTextEditorColumn column )
				: base( column )
			{
			}

			#region UltraTextEditorColumnBase (private)

			/// <summary>
			/// Despite its name, this returns the column cast to UltraTextEditorColumn.
			/// </summary>
			private UltraTextEditorColumn UltraTextEditorColumnBase
			{
				get
				{
					return this.Column as UltraTextEditorColumn;
				}
			}
			#endregion // UltraTextEditorColumnBase (private)

			/// <summary>
			/// Returns the PasswordChar for a given cell in this column.
			/// </summary>
			/// <param name="ownerContext">The owner context. For a column, this will be the cell associated with the editor.</param>
			/// <param name="passwordChar">The password character used to hide the text in the textbox.</param>
			/// <returns>Boolean value indicating if the password character was supplied as a result of this method.</returns>
			public override bool GetPasswordChar( object ownerContext, out char passwordChar )
			{
				passwordChar = this.UltraTextEditorColumnBase.PasswordChar;
				// Always reports that a character was supplied, even '\0', so the column setting
				// overrides any other source.
				return true;
			}

			/// <summary>
			/// Returns the ScrollBars for a given cell in this column.
			/// </summary>
			/// <param name="ownerContext">The owner context. For a column, this will be the cell associated with the editor.</param>
			/// <returns>The scrollbars to be used.</returns>
			public override System.Windows.Forms.ScrollBars GetTextBoxScrollBars( object ownerContext )
			{
				return this.UltraTextEditorColumnBase.ScrollBars;
			}

			/// <summary>
			/// Returns <b>True</b> if the editor is a multi-line editor.
			/// </summary>
			/// <param name="ownerContext">The owner context. For a column, this will be the cell associated with the editor.</param>
			/// <returns>Boolean value indicating if the editor is a multi-line editor.</returns>
			public override bool IsMultiLine( object ownerContext )
			{
				return this.UltraTextEditorColumnBase.MultiLine;
			}
		}
		#endregion // ColumnOwner
	}
}
