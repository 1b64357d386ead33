namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// Represents an OptionSet editor column within an UltraDataGridView
	/// </summary>
	[System.Drawing.ToolboxBitmap( typeof( UltraControlBase ), "ToolboxBitmaps.CLR2.UltraOptionSet.png" )]
	public class UltraOptionSetEditorColumn : UltraColumnBase
	{
		#region Private Vars

		/// <summary>
		/// Created lazily by the ValueList getter, which also hooks SubObjectPropChanged on it;
		/// Dispose and the setter unhook it again.
		/// </summary>
		private ValueList valueList;

		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraOptionSetEditorColumn"/> class
		/// </summary>
		public UltraOptionSetEditorColumn()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraOptionSetEditorColumn"/> class.
		/// </summary>
		/// <param name="container">The System.ComponentModel.IContainer to which the column will be added,</param>
		public UltraOptionSetEditorColumn( System.ComponentModel.IContainer container )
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
			// The editor is an OptionSetEditor; the OptionSetEditor property casts Editor back to
			// that type, so the appearance properties depend on this choice.
			return this.CreateEditorInternal( );
		}

		#endregion // CreateEditor

		#region CreateOwner
		/// <summary>
		/// Creates a new column owner.
		/// </summary>
		/// <returns>A new column owner.</returns>
		protected override UltraColumnBase.ColumnOwner CreateOwner( )
		{
			// The owner supplies the column's ValueList to the editor through GetValueList.
			return new UltraOptionSetEditorColumn.ColumnOwner( this );
		}
		#endregion // CreateOwner

		#region Dispose

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="EmbeddableEditorBase"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">True to release managed resources as well as unmanaged; false only to release unmanaged.</param>
		protected override void Dispose( bool disposing )
		{
			// Only the property-change subscription is released here; the field itself is left
			// set.
			if ( this.valueList != null )
			{
				this.valueList.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
			}

			base.Dispose( disposing );
		}
		#endregion // Dispose

		#region KeyEntersEditMode

		/// <summary>
		/// Determines if the specified key should cause the editor to enter edit mode. 
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
		/// <returns>True if the specified key enters edit mode, otherwise false.</returns>
		/// <remarks>
		/// <para class="body">An editor overriding this method should allow for specific keys to enter edit mode and take various actions. For example in a combo-box editor, pressing the down arrow key should enter edit mode and display the drop-down.</para>
		/// </remarks>
		protected internal override bool KeyEntersEditMode( System.Windows.Forms.KeyEventArgs e )
		{
			// Letters, digits, the keys from NumPad0 through F24, OEM punctuation and an unshifted
			// Space all count as typing keys that start editing.
			if ( e.KeyCode >= System.Windows.Forms.Keys.A && e.KeyCode <= System.Windows.Forms.Keys.Z ||
				e.KeyCode >= System.Windows.Forms.Keys.D0 && e.KeyCode <= System.Windows.Forms.Keys.D9 ||
				e.KeyCode >= System.Windows.Forms.Keys.NumPad0 && e.KeyCode <= System.Windows.Forms.Keys.F24 ||
				e.KeyCode >= System.Windows.Forms.Keys.Oem1 && e.KeyCode <= System.Windows.Forms.Keys.OemBackslash ||
				e.KeyCode == System.Windows.Forms.Keys.Space && !e.Shift )
			{
				// F1 and F10 fall inside the NumPad0 to F24 range but are left to the base class,
				// as is any chord with Alt or Control.
				if ( e.KeyCode != System.Windows.Forms.Keys.F1 &&
					e.KeyCode != System.Windows.Forms.Keys.F10 &&
					!e.Alt &&
					!e.Control )
				{
					return true;
				}
			}
			return base.KeyEntersEditMode( e );
		}
		#endregion // KeyEntersEditMode
		
		#region OnCellKeyDown

		/// <summary>
		/// Gets called when a cell is in edit mode and the editor has not processed a key down event.
		/// </summary>
		/// <param name="e">Event object containing the key information.</param>
		/// <param name="rowIndex">The row containing the cell.</param>
		protected internal override void OnCellKeyDown( System.Windows.Forms.KeyEventArgs e, int rowIndex )
		{
			// Keys the editor did not handle are passed on to the owner as a KeyDown rather than
			// to the grid.
			this.Owner.RaiseKeyDown( e );
		}
		#endregion // OnCellKeyDown

		#region PrepareForEdit
		/// <summary>
		/// Prepares the cell for edit mode.
		/// </summary>
		/// <param name="selectAll">Indicates whether to select all the contents. True to select all contents.</param>
		/// <param name="cell">The cell associated with the editor.</param>
		protected internal override void PrepareForEdit( bool selectAll, UltraDataGridViewCell cell )
		{
			// Only acts when edit mode is wanted and the cell's editor is not already editing, so
			// repeated calls do nothing.
			if ( this.ShouldEnterEditModeResolved && !cell.EditorIsInEditMode )
			{
				if ( !cell.Selected )
				{
					// The cell is selected before the editor enters edit mode on that cell's UI
					// element.
					cell.Selected = true;
				}
				this.OptionSetEditor.EnterEditMode( ControlUIElement.GetElementFromCell( cell ) );
				// Sends a down and up to the editor right after entering edit mode, so the click
				// that started editing also acts on the option set.
				this.ProcessMouseDown( cell );
				this.ProcessMouseUp( cell );
				// Remembered so the column can tell which editor was last put into edit mode.
				this.lastEditorInEditMode = this.Editor;
			}
		}
		#endregion // PrepareForEdit
		#region IsInputKey

		/// <summary>
		/// Determines if the specified key is an input key. An input key requests the DataGridView handle the key instead of the cell handling it.
		/// </summary>
		/// <param name="keyData">The key to test.</param>
		/// <param name="dataGridViewWantsInputKey">If true the UltraDataGridView requested the key, otherwise false.</param>
		/// <returns>If true the key is an input key, otherwise false.</returns>
		protected internal override bool IsInputKey( System.Windows.Forms.Keys keyData, bool dataGridViewWantsInputKey )
		{
			// Delete is always claimed as an input key, in or out of edit mode.
			if ( keyData == System.Windows.Forms.Keys.Delete )
			{
				return true;
			}
			else if ( ( keyData == System.Windows.Forms.Keys.Left ) &&
				( this.Editor.IsInEditMode ) &&
				( this.Editor.SelectionStart == 0 ) )
			{
				return false;
			}
			else if ( ( keyData == System.Windows.Forms.Keys.Right ) &&
				( this.Editor.IsInEditMode ) &&
				( this.Editor.SelectionStart == this.Editor.Value.ToString( ).Length ) )
			{
				return false;
			}

			return base.IsInputKey( keyData, dataGridViewWantsInputKey );
		}
		#endregion // IsInputKey
		

		#region FormattedValueType

		/// <summary>
		/// Gets the type of the formatted value associated with the cell.
		/// </summary>
		protected internal override System.Type FormattedValueType
		{
			get
			{
				// The formatted value is reported as object, since the cell shows the value chosen
				// from the list rather than a string.
				return typeof ( object );
			}
		}
		#endregion // FormattedValueType

		#region OnCellMouseDown

		/// <summary>
		/// Handles the MouseDown event for a cell.
		/// </summary>
		/// <param name="e">Object with information specific to the event.</param>
		protected internal override void OnCellMouseDown( System.Windows.Forms.DataGridViewCellMouseEventArgs e )
		{
			// Marks that a click should put the cell into edit mode before the base handling runs.
			this.shouldEnterEditMode = true;
			base.OnCellMouseDown( e );
		}
		#endregion // OnCellMouseDown
		
		#region InitializeFrom

		/// <summary>
		/// Called to initialize this instance from another instance.
		/// </summary>
		/// <param name="source">The instance from which this instance should initialize itself from.</param>
		protected override void InitializeFrom( UltraColumnBase source )
		{
			base.InitializeFrom( source );

			UltraOptionSetEditorColumn from = source as UltraOptionSetEditorColumn;

			if ( from == null )
			{
				return;
			}

			// These four are forwarded to the editor, so they are copied only after
			// base.InitializeFrom has run.
			this.ItemOrigin = from.ItemOrigin;
			this.ItemSpacingHorizontal = from.ItemSpacingHorizontal;
			this.ItemSpacingVertical = from.ItemSpacingVertical;
			this.TextIndentation = from.TextIndentation;
			// The source's list instance is shared rather than copied; reading it also creates an
			// empty list on the source if it had none.
			this.ValueList = from.ValueList;
		}
		#endregion // InitializeFrom

		#region ResolveAppearancePhase

		/// <summary>
		/// Called to resolve an appearance during specific phases.
		/// </summary>
		/// <param name="ownerContext">The column owner context being requested.</param>
		/// <param name="appearance">The appearance data being resolved.</param>
		/// <param name="requestedProps">The appearance properties that still need to be resolved.</param>
		/// <param name="area">The area whose appearance is needed for the row.</param>
		/// <param name="hotTracking">True if the element is in hot tracking.</param>
		/// <param name="customArea">The area within the band whose appearance is needed if the specified area is custom.</param>
		/// <param name="phase">The appearance phase during which this call is being made. For example, the 
		/// ItemAppearance will be called during several phases such as RequestAppearance and DiscoverCurrentValues phases.</param>
		protected internal override void ResolveAppearancePhase( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea, UltraColumnBase.AppearancePhase phase )
		{
			// Item areas get a transparent back colour, but only when BackColor is still
			// requested, so a colour set earlier in resolution wins.
			if ( area == EmbeddableEditorArea.Custom || customArea == "ItemAppearance" )
			{
				if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = System.Drawing.Color.Transparent;
					// Clearing the flag marks BackColor as resolved so later phases leave it
					// alone.
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
				// Custom and item areas return here and never reach the base resolution.
				return;
			}

			base.ResolveAppearancePhase( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, phase );
		}
		#endregion // ResolveAppearancePhase

		#endregion // Base Class Overrides

		#region Methods

		#region CreateEditorInternal
		private OptionSetEditor CreateEditorInternal( )
		{
			OptionSetEditor editor = new OptionSetEditor( this.Owner );

			return editor;
		}
		#endregion // CreateEditorInternal

		#endregion // Methods

		#region Properties

		#region Private

		#region OptionSetEditor
		private OptionSetEditor OptionSetEditor
		{
			get
			{
				return this.Editor as OptionSetEditor;
			}
		}
		#endregion // OptionSetEditor

		#endregion // Private

		#region Public

		#region Behavior
		/// <summary>
		/// Gets or sets a object that implements <see cref="IValueList"/> and which provides the appropriate set of values for the ItemOptionSetEditor.
		/// </summary>
		/// <value>If set, a <see cref="IValueList"/> object.</value>
		[Infragistics.Shared.LocalizedDescription( "LD_UltraOptionSetEditorColumn_P_ValueList" )]
		[Infragistics.Shared.LocalizedCategory( "LC_Behavior" )]
		public virtual ValueList ValueList
		{
			get
			{
				// Reading the property never returns null; a first read creates and hooks an empty
				// list.
				if ( this.valueList == null )
				{
					this.valueList = new Infragistics.Win.ValueList();
					this.valueList.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
				}
				return this.valueList;
			}
			set
			{
				// The old list is unhooked, but the new value is not hooked here; only the
				// getter's lazily created list gets the handler.
				if ( this.valueList != null )
				{
					this.valueList.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				}
				this.valueList = value;
				// Child elements are dirtied so cells repaint with the new items.
				this.SafeDirtyChildElements( );
			}
		}
		#endregion // Behavior

		#region Appearance

		#region ItemOrigin

		/// <summary>
		/// The point from which the items are drawn, relative to the rect that is allocated to the combo editor.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription( "LD_UltraOptionSetEditorColumn_P_ItemOrigin" )]
		[Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
		public System.Drawing.Point ItemOrigin
		{
			get
			{
				return this.OptionSetEditor.ItemOrigin;
			}
			set
			{
				// ItemOrigin is kept on the editor, so it needs Editor to exist; it also dirties
				// child elements, which the spacing and indentation setters do not.
				this.OptionSetEditor.ItemOrigin = value;
				this.SafeDirtyChildElements( );
			}
		}

		#endregion // ItemOrigin
		
		#region ItemSpacingHorizontal

		/// <summary>
		/// The number of horizontal pixels between items in the editor.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription( "LD_UltraOptionSetEditorColumn_P_ItemSpacingHorizontal" )]
		[Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
		public int ItemSpacingHorizontal
		{
			get
			{
				return this.OptionSetEditor.HorizontalItemSpacing;
			}
			set
			{
				this.OptionSetEditor.HorizontalItemSpacing = value;
			}
		}
		#endregion // ItemSpacingHorizontal

		#region ItemSpacingVertical

		/// <summary>
		/// The number of vertical pixels between items in the editor.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription( "LD_UltraOptionSetEditorColumn_P_ItemSpacingVertical" )]
		[Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
		public int ItemSpacingVertical
		{
			get
			{
				return this.OptionSetEditor.VerticalItemSpacing;
			}
			set
			{
				this.OptionSetEditor.VerticalItemSpacing = value;
			}
		}
		#endregion // ItemSpacingVertical

		#region TextIndentation

		/// <summary>
		/// The horizontal indentation for the text that will be displayed next to the option sets.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription( "LD_UltraOptionSetEditorColumn_P_TextIndentation" )]
		[Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
		public int TextIndentation
		{
			get
			{
				return this.OptionSetEditor.TextIndentation;
			}
			set
			{
				this.OptionSetEditor.TextIndentation = value;
			}
		}
		#endregion // TextIndentation

		#endregion // Appearance

		#endregion // Public

		#endregion //Properties

		#region ColumnOwner

		/// <summary>
		/// Describes the ColumnOwner implementation for this column
		/// </summary>
		protected internal class ColumnOwner : Infragistics.Win.UltraDataGridView.UltraColumnBase.ColumnOwner
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="UltraColumnBase.ColumnOwner"/> class.
			/// </summary>
			/// <param name="column">The <see cref="UltraColumnBase"/> instance.</param>
			public ColumnOwner( UltraOptionSetEditorColumn column )
				: base( column )
			{
			}

			#region UltraOptionSetEditorColumn (private)

			private UltraOptionSetEditorColumn UltraOptionSetEditorColumn
			{
				get
				{
					return this.Column as UltraOptionSetEditorColumn;
				}
			}
			#endregion // UltraOptionSetEditorColumn (private)

			#region GetValueList
			/// <summary>
			/// Returns the IValueList for a given cell in this column.
			/// </summary>
			/// <param name="ownerContext">The owner context. For a column, this will be the cell associated with the editorownerbase.</param>
			/// <returns>An IValueList implementation.</returns>
			public override IValueList GetValueList( object ownerContext )
			{
				// Every cell in the column shares the one column-wide list; ownerContext is
				// ignored.
				return this.UltraOptionSetEditorColumn.ValueList;
			}
			#endregion // GetValueList
		}
		#endregion // ColumnOwner
	}
}
