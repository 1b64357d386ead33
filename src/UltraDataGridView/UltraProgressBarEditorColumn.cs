namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// Represents an Progress Bar editor column within an UltraDataGridView
	/// </summary>
	[System.Drawing.ToolboxBitmap( typeof( UltraControlBase ), "ToolboxBitmaps.CLR2.UltraProgressBar.png" )]
	public class UltraProgressBarEditorColumn : UltraColumnBase
	{
		#region Private Vars

		/// <summary>
		/// Read by HasFillAppearance and the reset and serialize helpers; FillAppearance itself is
		/// read and written on the editor.
		/// </summary>
		private Infragistics.Win.AppearanceHolder					fillAppearanceHolder;
		/// <summary>
		/// Kept on the column, not on the editor; the owner reads it through IsVertical.
		/// </summary>
		private System.Windows.Forms.Orientation					orientation;

		#endregion // Private Vars

		#region Constructor
		
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraProgressBarEditorColumn"/> class
		/// </summary>
		public UltraProgressBarEditorColumn( )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraProgressBarEditorColumn"/> class.
		/// </summary>
		/// <param name="container">The System.ComponentModel.IContainer to which the column will be added,</param>
		public UltraProgressBarEditorColumn( System.ComponentModel.IContainer container )
			: base( container )
		{
		}

		#endregion //Constructor

		#region Base class overrides

		#region CreateEditor

		/// <summary>
		/// Creates an instance of an embeddable editor to be used for this column.
		/// </summary>
		/// <returns>The instance of an embeddable editor.</returns>
		protected override EmbeddableEditorBase CreateEditor( )
		{
			// The editor is a ProgressBarEditor, which most properties here read and write through
			// ProgressBarEditor.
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
			return new UltraProgressBarEditorColumn.ColumnOwner( this );
		}
		#endregion // CreateOwner

		#region FormattedValueType

		/// <summary>
		/// Gets the type of the formatted value associated with the cell.
		/// </summary>
		protected internal override System.Type FormattedValueType
		{
			get
			{
				return typeof ( object );
			}
		}
		#endregion // FormattedValueType

		#region InitializeFrom

		/// <summary>
		/// Called to initialize this instance from another instance.
		/// </summary>
		/// <param name="source">The instance from which this instance should initialize itself from.</param>
		protected override void InitializeFrom( UltraColumnBase source )
		{
			base.InitializeFrom( source );

			UltraProgressBarEditorColumn from = source as UltraProgressBarEditorColumn;

			if ( from == null )
			{
				return;
			}

			// A source without a fill appearance resets this one, so an old fill is not carried
			// over.
			if ( from.HasFillAppearance )
			{
				// The source appearance is cloned so the two columns do not share one appearance
				// object.
				this.FillAppearance = from.FillAppearance.Clone( ) as AppearanceBase;
			}
			else if ( this.HasFillAppearance )
			{
				this.ResetFillAppearance( );
			}
			// Maximum is set before Minimum; with a new minimum above the current maximum this
			// order can matter to the editor.
			this.Maximum = from.Maximum;
			this.Minimum = from.Minimum;
			// Copied to the field directly, so neither the enum check nor the repaint in the
			// setter runs.
			this.orientation = from.orientation;
			// Existing entries on this column are cleared first, then the source settings are
			// appended.
			this.PercentSettings.Clear( );
			this.PercentSettings.CloneAndAppendContents( from.PercentSettings );
			this.SegmentWidth = from.SegmentWidth;
			this.Style = from.Style;
			this.TextVisible = from.TextVisible;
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
			// The progress bar's own fill resolution runs for the Fill area, then base resolution
			// still runs for every area.
			if ( area == EmbeddableEditorArea.Fill )
			{
				UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
				
				// The cast gives null when the cell has no progress bar element or ownerContext is
				// not a cell; ResolveFillAppearance is handed that element either way.
				UltraWinProgressBar.ProgressBarEmbeddableUIElement uiElement = this.GetElementFromCell( cell ) as UltraWinProgressBar.ProgressBarEmbeddableUIElement;
				UltraWinProgressBar.UltraProgressBar.ResolveFillAppearance( uiElement, ref appearance, ref requestedProps );
			}

			base.ResolveAppearancePhase( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, phase );
		}
		#endregion // ResolveAppearancePhase

		#endregion // Base class overrides

		#region Methods

		#region Private

		#region CreateEditorInternal
		private UltraWinProgressBar.ProgressBarEditor CreateEditorInternal( )
		{
			UltraWinProgressBar.ProgressBarEditor editor = new Infragistics.Win.UltraWinProgressBar.ProgressBarEditor( this.Owner );

			return editor;
		}
		#endregion // CreateEditorInternal
		
		#endregion // Private

		#endregion // Methods

		#region Properties

		#region Private

		#region ProgressBarEditor
		private UltraWinProgressBar.ProgressBarEditor ProgressBarEditor
		{
			get
			{
				return this.Editor as UltraWinProgressBar.ProgressBarEditor;
			}
		}
		#endregion // ProgressBarEditor
		
		#endregion // Private

		#region Public


		/// <summary>
		/// Indicates whether the FillAppearance handle is currently Allocated.
		/// </summary>
		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Advanced )]
		public bool HasFillAppearance
		{
			get
			{
				// False until an appearance holder exists and holds an allocated appearance.
				if ( null != this.fillAppearanceHolder )
					return this.fillAppearanceHolder.HasAppearance;

				return false;
			}
		}

		/// <summary>
		/// Returns true it the FillAppearance should be serialized.
		/// </summary>
		/// <returns>True if the FillAppearance should be serialized, false otherwise.</returns>
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Advanced )]
		public bool ShouldSerializeFillAppearance( )
		{
			// Only serialized when an appearance is allocated and the holder reports changes.
			if ( this.HasFillAppearance )
				return this.fillAppearanceHolder.ShouldSerialize();
			return false;
		}

		/// <summary>
		/// Returns true if the PercentSettings property has been changed.
		/// </summary>
		/// <returns>True if the PercentSettings property has been changed and is not empty, false otherwise.</returns>
		protected bool ShouldSerializePercentSettings( )
		{
			// Serialized only when at least one percent setting exists; an empty collection counts
			// as the default.
			return this.PercentSettings.Count > 0;
		}

		/// <summary>
		/// Resets the FillAppearance property to its default state, which is the state it is in if no properties have been set.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// When all of the properties of an appearance are unallocated, the appearance's Inherit proeprty returns true, otherwise it returns false. By default, the Inherit property of AppearanceBase is true. 
		/// </para>
		/// 		<para class="note">
		/// 		<b>Note:</b> Just setting the Inherit property to true will not reset all of the properties of an appearance. Reset should be called to reset the appearance to its initial state.
		/// 		</para>
		/// </remarks>
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Advanced )]
		public void ResetFillAppearance( )
		{
			if ( this.HasFillAppearance )
				this.FillAppearance = null;
		}

		/// <summary>
		/// Resets the PercentSettings property to its default empty state.
		/// </summary>
		public void ResetPercentSettings( )
		{
			// Clears only when there is something to clear.
			if ( this.ShouldSerializePercentSettings( ) )
			{
				this.PercentSettings.Clear( );
			}
		}

		#region Appearance

		#region FillAppearance
		/// <summary>
		/// Used to modify the appearance for the filled region when the <see cref="Style"/> is set to ProgressBarStyle.Default
		/// </summary>
		[Infragistics.Shared.LocalizedDescription( "LD_UltraProgressBarEditorColumn_P_FillAppearance" )]
		[Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible )]
		public AppearanceBase FillAppearance
		{
			get
			{
				// The holder shares the editor's appearance, so HasFillAppearance and the reset
				// and serialize helpers see what the editor draws with.
				if ( null == this.fillAppearanceHolder )
					this.fillAppearanceHolder = new Infragistics.Win.AppearanceHolder( );

				if ( !this.fillAppearanceHolder.HasAppearance )
					this.fillAppearanceHolder.Appearance = this.ProgressBarEditor.FillAppearance;

				return this.ProgressBarEditor.FillAppearance;
			}
			set
			{
				this.ProgressBarEditor.FillAppearance = value;

				if ( null == this.fillAppearanceHolder )
					this.fillAppearanceHolder = new Infragistics.Win.AppearanceHolder( );

				this.fillAppearanceHolder.Appearance = value;
			}
		}
		#endregion // FillAppearance

		#region Orientation

		/// <summary>
		/// The orientation used when rendering the progress indicator.
		/// </summary>
		/// <value>Specified if the fill progress is vertical or horizontal..</value>
		[Infragistics.Shared.LocalizedDescription( "LD_UltraProgressBarEditorColumn_P_Orientation" )]
		[Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
		[System.ComponentModel.DefaultValue( typeof( System.Windows.Forms.Orientation), "Horizontal" )]
		public System.Windows.Forms.Orientation Orientation
		{
			get
			{
				return this.orientation;
			}
			set
			{
				// Returning early on an equal value avoids a needless repaint.
				if ( value == this.orientation )
					return;

				// Values outside the Orientation enum, such as a cast integer, are rejected before
				// being stored.
				if ( !System.Enum.IsDefined( typeof( System.Windows.Forms.Orientation ), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( System.Windows.Forms.Orientation ) );

				this.orientation = value;
				// The owner reads this value through IsVertical, so existing elements are dirtied
				// to redraw in the new direction.
				this.SafeDirtyChildElements( );
			}
		}
		#endregion // Orientation

		#region PercentSettings
		/// <summary>
		/// Collection of <see cref="Infragistics.Win.UltraWinProgressBar.PercentSettings"/> defined for the editor.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription( "LD_UltraProgressBarEditorColumn_P_PercentSettings" )]
		[Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Content )]
		public UltraWinProgressBar.PercentSettingsCollection PercentSettings
		{
			get
			{
				return this.ProgressBarEditor.PercentSettings;
			}
		}
		#endregion // PercentSettings

		#region SegmentWidth

		/// <summary>
		/// The width of the each segment used in segmented or blocks <see cref="UltraWinProgressBar.ProgressBarStyle"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The default value of -1 indicates that the segment width will be calculated automatically in segmented and blocks style. To hide the gaps between the segments, set the SegmentWidth to a large value such as Int32.MaxValue.
		/// </para>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription( "LD_UltraProgressBarEditorColumn_P_SegmentWidth" )]
		[Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
		[System.ComponentModel.DefaultValue( -1 )]
		public int SegmentWidth
		{
			get
			{
				return this.ProgressBarEditor.SegmentWidth;
			}
			set
			{
				// An unchanged value is not pushed to the editor again. The default of -1 means
				// the editor sizes segments itself.
				if ( this.SegmentWidth == value )
					return;

				this.ProgressBarEditor.SegmentWidth = value;
			}
		}
		#endregion // SegmentWidth

		#region Style

		/// <summary>
		/// The style of the progress bar. For versions of Windows XP and Vista when <see cref="UltraWinProgressBar.ProgressBarStyle.Default"/> is used and visual styles are enabled, the visual appearance of the progress bar will be dictated by the themes on the operating system and the current visual style. This behavior can be overridden by specifying one of the options for the ProgressBarStyle enumerator.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription( "LD_UltraProgressBarEditorColumn_P_Style" )]
		[Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
		[System.ComponentModel.DefaultValue( UltraWinProgressBar.ProgressBarStyle.Default )]
		public UltraWinProgressBar.ProgressBarStyle Style
		{
			get
			{
				return this.ProgressBarEditor.Style;
			}
			set
			{
				// The equality check comes before validation, so assigning the current value never
				// throws.
				if ( value == this.Style )
					return;

				if ( !System.Enum.IsDefined( typeof( UltraWinProgressBar.ProgressBarStyle ), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( UltraWinProgressBar.ProgressBarStyle ) );

				this.ProgressBarEditor.Style = value;
			}
		}
		#endregion // Style

		#region TextVisible

		/// <summary>
		/// Indicates if text should be displayed on the progress bar
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraProgressBarEditorColumn_P_TextVisible")]
		[Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
		[System.ComponentModel.DefaultValue(true)]
		public bool TextVisible
		{
			get
			{
				return this.ProgressBarEditor.LabelVisible;
			}
			set
			{
				if ( this.TextVisible == value )
					return;

				this.ProgressBarEditor.LabelVisible = value;
			}
		}
		#endregion // TextVisible

		#endregion // Appearance

		#region Behavior

		#region Maximum

		/// <summary>
		/// The maximum value of the progress bar.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraProgressBarEditorColumn_P_Maximum")]
		[Infragistics.Shared.LocalizedCategory( "LC_Behavior" )]
		[System.ComponentModel.DefaultValue( 100 )]
		[System.ComponentModel.RefreshPropertiesAttribute( System.ComponentModel.RefreshProperties.All )]
		public int Maximum
		{
			get
			{
				return this.ProgressBarEditor.Maximum;
			}
			set
			{
				// Maximum and Minimum are passed to the editor without checking each other;
				// keeping the range valid is left to the editor.
				if ( this.Maximum == value )
					return;

				this.ProgressBarEditor.Maximum = value;
			}
		}
		#endregion // Maximum

		#region Minimum

		/// <summary>
		/// The minimum value of the progress bar.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraProgressBarEditorColumn_P_Minimum")]
		[Infragistics.Shared.LocalizedCategory( "LC_Behavior" )]
		[System.ComponentModel.DefaultValue( 0 )]
		[System.ComponentModel.RefreshPropertiesAttribute( System.ComponentModel.RefreshProperties.All )]
		public int Minimum
		{
			get
			{
				return this.ProgressBarEditor.Minimum;
			}
			set
			{
				if ( this.Minimum == value )
					return;

				this.ProgressBarEditor.Minimum = value;
			}
		}
		#endregion // Minimum
		
		#endregion // Behavior
		#endregion // Public

		#endregion // Properties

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
			public ColumnOwner( UltraProgressBarEditorColumn column )
				: base( column )
			{
			}

			#region UltraProgressBarEditorColumn (private)

			private UltraProgressBarEditorColumn UltraProgressBarEditorColumn
			{
				get
				{
					return this.Column as UltraProgressBarEditorColumn;
				}
			}
			#endregion // UltraProgressBarEditorColumn (private)

			#region GetFormatInfo

			/// <summary>
			/// Returns the format information specific to the ownerContext
			/// </summary>
			/// <param name="ownerContext">The Owner Context.</param>
			/// <param name="format">The format to be used when formatting the cell value.</param>
			/// <param name="provider">Provides information about parsing and formatting cell values based on specific cultures.</param>
			public override void GetFormatInfo( object ownerContext, out string format, out System.IFormatProvider provider )
			{
				// ownerContext is assumed to be a cell; any other object gives null and the next
				// line throws.
				UltraDataGridViewCell cell = ownerContext as UltraDataGridViewCell;
				
				// Without a cell style format the value shows as a whole percent via "P0"; for
				// example 0.42 shows as "42 %" under the en-US culture.
				if ( string.IsNullOrEmpty( cell.InheritedStyle.Format ) )
				{
					format = "P0";
				}
				else
				{
					format = cell.InheritedStyle.Format;
				}

				provider = cell.InheritedStyle.FormatProvider;
			}
			#endregion // GetFormatInfo

			#region IsVertical

			/// <summary>
			/// Returns true if the owner context desires a vertical orientation when drawing the embeddable ui element.
			/// </summary>
			/// <param name="ownerContext">The desired context being requested.</param>
			/// <returns>True if a vertical orientation is desired, falsse otherwise.</returns>
			public override bool IsVertical( object ownerContext )
			{
				// One value for the whole column; ownerContext is ignored.
				return this.UltraProgressBarEditorColumn.Orientation == System.Windows.Forms.Orientation.Vertical;
			}
			#endregion // IsVertical
		}
		#endregion // ColumnOwner
	}
}
