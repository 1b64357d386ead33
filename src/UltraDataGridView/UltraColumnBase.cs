using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// Base class of the DataGridView columns whose cells show and edit their values through an embeddable editor.
	/// </summary>
	[ToolboxItem( false )]
	public abstract class UltraColumnBase : DataGridViewColumn
	{
		#region Private Vars

		private ColumnOwner owner;
		private EmbeddableEditorBase editor;
		private ColumnControlUIElement controlUIElement;
		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeEventHandler;
		private DataGridView hookedDataGridView;
		private bool preparingForEdit;

		#endregion // Private Vars

		#region Protected Vars

		/// <summary>
		/// Set when a click on a cell should put it into edit mode.
		/// </summary>
		protected bool shouldEnterEditMode;

		/// <summary>
		/// The editor that was last put into edit mode.
		/// </summary>
		protected EmbeddableEditorBase lastEditorInEditMode;

		#endregion // Protected Vars

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraColumnBase"/> class
		/// </summary>
		protected UltraColumnBase()
			: base( new UltraDataGridViewCell() )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraColumnBase"/> class.
		/// </summary>
		/// <param name="container">The System.ComponentModel.IContainer to which the column will be added,</param>
		protected UltraColumnBase( IContainer container )
			: this()
		{
			if ( container != null )
				container.Add( this );
		}
		#endregion //Constructor

		#region Abstract / Virtual Methods

		#region CreateEditor
		/// <summary>
		/// Creates an instance of an embeddable editor to be used for this column.
		/// </summary>
		/// <returns>The instance of an embeddable editor.</returns>
		protected abstract EmbeddableEditorBase CreateEditor();
		#endregion // CreateEditor

		#region CreateOwner
		/// <summary>
		/// Creates a new column owner.
		/// </summary>
		/// <returns>A new column owner.</returns>
		protected virtual ColumnOwner CreateOwner()
		{
			return new ColumnOwner( this );
		}
		#endregion // CreateOwner

		#region InitializeFrom
		/// <summary>
		/// Called to initialize this instance from another instance.
		/// </summary>
		/// <param name="source">The instance from which this instance should initialize itself from.</param>
		protected virtual void InitializeFrom( UltraColumnBase source )
		{
		}
		#endregion // InitializeFrom

		#region KeyEntersEditMode
		/// <summary>
		/// Determines if the specified key should cause the editor to enter edit mode.
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
		/// <returns>True if the specified key enters edit mode, otherwise false.</returns>
		protected internal virtual bool KeyEntersEditMode( KeyEventArgs e )
		{
			return false;
		}
		#endregion // KeyEntersEditMode

		#region OnCellKeyDown
		/// <summary>
		/// Gets called when a cell is in edit mode and the editor has not processed a key down event.
		/// </summary>
		/// <param name="e">Event object containing the key information.</param>
		/// <param name="rowIndex">The row containing the cell.</param>
		protected internal virtual void OnCellKeyDown( KeyEventArgs e, int rowIndex )
		{
		}
		#endregion // OnCellKeyDown

		#region PrepareForEdit
		/// <summary>
		/// Prepares the cell for edit mode.
		/// </summary>
		/// <param name="selectAll">Indicates whether to select all the contents. True to select all contents.</param>
		/// <param name="cell">The cell associated with the editor.</param>
		protected internal virtual void PrepareForEdit( bool selectAll, UltraDataGridViewCell cell )
		{
			if ( !this.ShouldEnterEditModeResolved || cell.EditorIsInEditMode )
				return;

			if ( this.Editor.EnterEditMode( this.GetElementFromCell( cell ) ) )
			{
				EditorWithText editorWithText = this.Editor as EditorWithText;
				if ( editorWithText != null && editorWithText.TextBox != null && !selectAll )
					editorWithText.TextBox.Select( editorWithText.TextBox.TextLength, 0 );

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
		protected internal virtual bool IsInputKey( Keys keyData, bool dataGridViewWantsInputKey )
		{
			return dataGridViewWantsInputKey;
		}
		#endregion // IsInputKey

		#region FormattedValueType
		/// <summary>
		/// Gets the type of the formatted value associated with the cell.
		/// </summary>
		protected internal virtual Type FormattedValueType
		{
			get
			{
				return typeof( string );
			}
		}
		#endregion // FormattedValueType

		#region OnCellMouseDown
		/// <summary>
		/// Handles the MouseDown event for a cell.
		/// </summary>
		/// <param name="e">Object with information specific to the event.</param>
		protected internal virtual void OnCellMouseDown( DataGridViewCellMouseEventArgs e )
		{
			DataGridView grid = this.DataGridView;
			bool enterEditMode = this.shouldEnterEditMode;
			this.shouldEnterEditMode = false;

			if ( grid == null || e.RowIndex < 0 || e.Button != MouseButtons.Left )
				return;

			UltraDataGridViewCell cell = grid.Rows[ e.RowIndex ].Cells[ this.Index ] as UltraDataGridViewCell;
			if ( cell == null )
				return;

			if ( cell.EditorIsInEditMode )
			{
				this.ProcessMouseDown( cell );
				return;
			}

			if ( enterEditMode && this.ShouldEnterEditModeResolved )
			{
				if ( grid.CurrentCell != cell )
					grid.CurrentCell = cell;

				if ( grid.CurrentCell == cell )
					grid.BeginEdit( false );
			}
		}
		#endregion // OnCellMouseDown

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
		/// <param name="phase">The appearance phase during which this call is being made.</param>
		protected internal virtual void ResolveAppearancePhase( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea, AppearancePhase phase )
		{
			UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
			if ( cell == null || cell.RowIndex < 0 || cell.DataGridView == null )
				return;

			DataGridViewCellStyle style = cell.InheritedStyle;
			bool selected = phase == AppearancePhase.RequestAppearance && cell.Selected;

			if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = selected ? style.SelectionBackColor : style.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = selected ? style.SelectionForeColor : style.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( UltraColumnBase.ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.TextHAlign ) )
			{
				switch ( style.Alignment )
				{
					case DataGridViewContentAlignment.TopCenter:
					case DataGridViewContentAlignment.MiddleCenter:
					case DataGridViewContentAlignment.BottomCenter:
						appearance.TextHAlign = HAlign.Center;
						break;
					case DataGridViewContentAlignment.TopRight:
					case DataGridViewContentAlignment.MiddleRight:
					case DataGridViewContentAlignment.BottomRight:
						appearance.TextHAlign = HAlign.Right;
						break;
					default:
						appearance.TextHAlign = HAlign.Left;
						break;
				}
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}
		}
		#endregion // ResolveAppearancePhase

		#endregion // Abstract / Virtual Methods

		#region Methods

		#region ShouldSetAppearanceProp
		/// <summary>
		/// Returns true if the property is still requested.
		/// </summary>
		/// <param name="appearance">The appearance data being resolved.</param>
		/// <param name="requestedProps">The appearance properties that still need to be resolved.</param>
		/// <param name="prop">The property to test.</param>
		/// <returns>True if the property should be set.</returns>
		protected static bool ShouldSetAppearanceProp( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags prop )
		{
			return ( requestedProps & prop ) == prop;
		}
		#endregion // ShouldSetAppearanceProp

		#region SafeDirtyChildElements
		/// <summary>
		/// Rebuilds the elements of the cells and repaints the column, if it is in a grid.
		/// </summary>
		protected void SafeDirtyChildElements()
		{
			if ( this.controlUIElement != null )
				this.controlUIElement.DirtyCellElements();

			DataGridView grid = this.DataGridView;
			if ( grid != null && this.Index >= 0 && !grid.IsDisposed )
				grid.InvalidateColumn( this.Index );
		}
		#endregion // SafeDirtyChildElements

		#region GetElementFromCell
		/// <summary>
		/// Returns the element that shows the cell's value.
		/// </summary>
		/// <param name="cell">The cell.</param>
		/// <returns>The cell's element, or null.</returns>
		protected UIElement GetElementFromCell( UltraDataGridViewCell cell )
		{
			return this.ControlUIElement.GetElementFromCell( cell );
		}
		#endregion // GetElementFromCell

		#region ProcessMouseDown / ProcessMouseUp
		/// <summary>
		/// Passes a mouse down at the current mouse position to the cell's element.
		/// </summary>
		/// <param name="cell">The cell.</param>
		protected internal void ProcessMouseDown( UltraDataGridViewCell cell )
		{
			MouseEventArgs e;
			UIElement element = this.GetElementAtMouse( cell, out e );
			if ( element == null )
				return;

			UIElement captureMouseForElement = null;
			element.OnMouseDown( e, false, ref captureMouseForElement );
		}

		/// <summary>
		/// Passes a mouse up at the current mouse position to the cell's element.
		/// </summary>
		/// <param name="cell">The cell.</param>
		protected internal void ProcessMouseUp( UltraDataGridViewCell cell )
		{
			MouseEventArgs e;
			UIElement element = this.GetElementAtMouse( cell, out e );
			if ( element != null )
				element.OnMouseUp( e );
		}

		private UIElement GetElementAtMouse( UltraDataGridViewCell cell, out MouseEventArgs e )
		{
			e = null;
			DataGridView grid = this.DataGridView;
			UIElement cellElement = this.GetElementFromCell( cell );
			if ( grid == null || cellElement == null )
				return null;

			Point point = grid.PointToClient( Control.MousePosition );
			e = new MouseEventArgs( MouseButtons.Left, 1, point.X, point.Y, 0 );
			return cellElement.ElementFromPoint( point );
		}
		#endregion // ProcessMouseDown / ProcessMouseUp

		#region Clone
		/// <summary>
		/// Creates a copy of the column.
		/// </summary>
		/// <returns>The copy.</returns>
		public override object Clone()
		{
			UltraColumnBase clone = (UltraColumnBase)base.Clone();
			clone.InitializeFrom( this );
			return clone;
		}
		#endregion // Clone

		#region OnDataGridViewChanged
		/// <summary>
		/// Follows the grid the column is in, to leave edit mode when the grid ends an edit or scrolls.
		/// </summary>
		protected override void OnDataGridViewChanged()
		{
			base.OnDataGridViewChanged();

			if ( this.hookedDataGridView != null )
			{
				this.hookedDataGridView.CellEndEdit -= new DataGridViewCellEventHandler( this.OnGridCellEndEdit );
				this.hookedDataGridView.Scroll -= new ScrollEventHandler( this.OnGridScroll );
			}

			if ( this.editor != null )
				this.editor.ExitEditMode( true, false );

			if ( this.controlUIElement != null )
				this.controlUIElement.ClearCellElements();

			this.hookedDataGridView = this.DataGridView;

			if ( this.hookedDataGridView != null )
			{
				this.hookedDataGridView.CellEndEdit += new DataGridViewCellEventHandler( this.OnGridCellEndEdit );
				this.hookedDataGridView.Scroll += new ScrollEventHandler( this.OnGridScroll );
			}
		}

		private void OnGridCellEndEdit( object sender, DataGridViewCellEventArgs e )
		{
			if ( e.ColumnIndex != this.Index || this.editor == null || !this.editor.IsInEditMode )
				return;

			this.editor.ExitEditMode( true, false );
			this.hookedDataGridView.InvalidateCell( e.ColumnIndex, e.RowIndex );
		}

		private void OnGridScroll( object sender, ScrollEventArgs e )
		{
			if ( this.editor != null && this.editor.IsInEditMode && this.hookedDataGridView.IsCurrentCellInEditMode )
				this.hookedDataGridView.EndEdit();
		}
		#endregion // OnDataGridViewChanged

		#region OnEditorValueChanged
		private void OnEditorValueChanged( object sender, EventArgs e )
		{
			if ( this.preparingForEdit || !this.editor.IsInEditMode )
				return;

			UltraDataGridViewCell cell = this.editor.ElementBeingEdited.OwnerContext as UltraDataGridViewCell;
			DataGridView grid = this.DataGridView;
			if ( cell == null || grid == null || grid.CurrentCell != cell )
				return;

			cell.EditingCellValueChanged = true;
			grid.NotifyCurrentCellDirty( true );
		}

		internal void PrepareCellForEdit( bool selectAll, UltraDataGridViewCell cell )
		{
			this.preparingForEdit = true;
			try
			{
				this.PrepareForEdit( selectAll, cell );
			}
			finally
			{
				this.preparingForEdit = false;
			}
		}
		#endregion // OnEditorValueChanged

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a sub object of the column changes; repaints the cells.
		/// </summary>
		/// <param name="propChange">The change.</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.SafeDirtyChildElements();
		}
		#endregion // OnSubObjectPropChanged

		#region Dispose
		/// <summary>
		/// Releases the editor and the grid's events.
		/// </summary>
		/// <param name="disposing">True to release managed resources as well as unmanaged; false only to release unmanaged.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( this.hookedDataGridView != null )
				{
					this.hookedDataGridView.CellEndEdit -= new DataGridViewCellEventHandler( this.OnGridCellEndEdit );
					this.hookedDataGridView.Scroll -= new ScrollEventHandler( this.OnGridScroll );
					this.hookedDataGridView = null;
				}

				if ( this.editor != null )
				{
					this.editor.ValueChanged -= new EventHandler( this.OnEditorValueChanged );
					this.editor.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		#endregion // Dispose

		#endregion // Methods

		#region Properties

		#region Owner
		/// <summary>
		/// The owner through which the editor gets the values and settings of the cells.
		/// </summary>
		protected internal ColumnOwner Owner
		{
			get
			{
				if ( this.owner == null )
					this.owner = this.CreateOwner();
				return this.owner;
			}
		}
		#endregion // Owner

		#region Editor
		/// <summary>
		/// The embeddable editor that shows and edits the values of the column's cells.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public EmbeddableEditorBase Editor
		{
			get
			{
				if ( this.editor == null )
				{
					this.editor = this.CreateEditor();
					this.editor.ValueChanged += new EventHandler( this.OnEditorValueChanged );
				}
				return this.editor;
			}
		}
		#endregion // Editor

		#region ControlUIElement
		/// <summary>
		/// The element that keeps an element for each cell of the column.
		/// </summary>
		protected internal ColumnControlUIElement ControlUIElement
		{
			get
			{
				if ( this.controlUIElement == null )
					this.controlUIElement = new ColumnControlUIElement( this );
				return this.controlUIElement;
			}
		}
		#endregion // ControlUIElement

		#region ShouldEnterEditModeResolved
		/// <summary>
		/// True when the cells of the column may enter edit mode.
		/// </summary>
		protected bool ShouldEnterEditModeResolved
		{
			get
			{
				DataGridView grid = this.DataGridView;
				return grid != null && !grid.ReadOnly && !this.ReadOnly;
			}
		}
		#endregion // ShouldEnterEditModeResolved

		#region SubObjectPropChangeEventHandler
		/// <summary>
		/// The handler the column hooks to the property changes of its sub objects.
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeEventHandler
		{
			get
			{
				if ( this.subObjectPropChangeEventHandler == null )
					this.subObjectPropChangeEventHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
				return this.subObjectPropChangeEventHandler;
			}
		}
		#endregion // SubObjectPropChangeEventHandler

		#endregion // Properties

		#region AppearancePhase
		/// <summary>
		/// The phases in which an appearance is resolved.
		/// </summary>
		protected internal enum AppearancePhase
		{
			/// <summary>
			/// The appearance a cell asks for, with its selection.
			/// </summary>
			RequestAppearance,
		}
		#endregion // AppearancePhase

		#region ColumnOwner

		/// <summary>
		/// The editor owner of a column: the owner context is a cell of the column.
		/// </summary>
		public class ColumnOwner : EmbeddableEditorOwnerBase
		{
			private UltraColumnBase column;

			/// <summary>
			/// Initializes a new instance of the <see cref="UltraColumnBase.ColumnOwner"/> class.
			/// </summary>
			/// <param name="column">The <see cref="UltraColumnBase"/> instance.</param>
			public ColumnOwner( UltraColumnBase column )
			{
				this.column = column;
			}

			/// <summary>
			/// The column.
			/// </summary>
			public UltraColumnBase Column
			{
				get
				{
					return this.column;
				}
			}

			/// <summary>
			/// Returns the value of the cell.
			/// </summary>
			/// <param name="ownerContext">The cell.</param>
			/// <returns>The cell's value.</returns>
			public override object GetValue( object ownerContext )
			{
				UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
				if ( cell == null || cell.RowIndex < 0 || cell.DataGridView == null )
					return null;

				return cell.Value;
			}

			/// <summary>
			/// Returns the grid.
			/// </summary>
			/// <param name="ownerContext">The cell.</param>
			/// <returns>The grid of the column.</returns>
			public override Control GetControl( object ownerContext )
			{
				return this.column.DataGridView;
			}

			/// <summary>
			/// Returns the format and format provider of the cell's style.
			/// </summary>
			/// <param name="ownerContext">The cell.</param>
			/// <param name="format">The format to be used when formatting the cell value.</param>
			/// <param name="provider">Provides information about parsing and formatting cell values based on specific cultures.</param>
			public override void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
			{
				UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
				if ( cell == null || cell.RowIndex < 0 || cell.DataGridView == null )
				{
					base.GetFormatInfo( ownerContext, out format, out provider );
					return;
				}

				format = cell.InheritedStyle.Format;
				provider = cell.InheritedStyle.FormatProvider;
			}

			/// <summary>
			/// Resolves the appearance of an area of the cell through the column.
			/// </summary>
			/// <returns>True.</returns>
			public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
			{
				this.column.ResolveAppearancePhase( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, AppearancePhase.RequestAppearance );
				return true;
			}
		}

		#endregion // ColumnOwner

		#region ColumnControlUIElement

		/// <summary>
		/// The root element of a column: keeps the element of each cell, placed over the cell in the grid.
		/// </summary>
		protected internal class ColumnControlUIElement : UIElement
		{
			private UltraColumnBase column;
			private Dictionary<UltraDataGridViewCell, EmbeddableUIElementBase> cellElements = new Dictionary<UltraDataGridViewCell, EmbeddableUIElementBase>();

			/// <summary>
			/// Creates the element of the column.
			/// </summary>
			/// <param name="column">The column.</param>
			public ColumnControlUIElement( UltraColumnBase column )
				: base( null, column )
			{
				this.column = column;
			}

			/// <summary>
			/// The grid.
			/// </summary>
			public override Control Control
			{
				get
				{
					return this.column.DataGridView;
				}
			}

			/// <summary>
			/// Returns the cell's element, placed over the cell's displayed rectangle.
			/// </summary>
			/// <param name="cell">The cell.</param>
			/// <returns>The cell's element, or null when the cell is not in a row.</returns>
			public UIElement GetElementFromCell( UltraDataGridViewCell cell )
			{
				DataGridView grid = this.column.DataGridView;
				if ( cell == null || grid == null || cell.RowIndex < 0 )
					return null;

				Rectangle rect = grid.GetCellDisplayRectangle( cell.ColumnIndex, cell.RowIndex, false );
				rect.Width -= 1;
				rect.Height -= 1;
				return this.GetElementFromCell( cell, rect );
			}

			internal EmbeddableUIElementBase GetElementFromCell( UltraDataGridViewCell cell, Rectangle rect )
			{
				EmbeddableUIElementBase previous;
				this.cellElements.TryGetValue( cell, out previous );

				EmbeddableUIElementBase element = previous;
				if ( element == null || !element.IsInEditMode )
					element = this.column.Editor.GetEmbeddableElement( this, this.column.Owner, cell, previous );

				if ( element != previous )
					this.cellElements[ cell ] = element;

				element.Rect = rect;
				return element;
			}

			internal void DirtyCellElements()
			{
				foreach ( EmbeddableUIElementBase element in this.cellElements.Values )
					element.DirtyChildElements( false );
			}

			internal void ClearCellElements()
			{
				this.cellElements.Clear();
			}
		}

		#endregion // ColumnControlUIElement
	}
}
