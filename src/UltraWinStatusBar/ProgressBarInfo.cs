/*
 * Stores the settings of a progress-bar status panel and exposes them to the progress bar drawing
 * code through IProgressBarInfo. Each setter ignores a value equal to the current one, validates,
 * stores, and then raises a change notification tagged with a ProgressBarPropertyIds id. Minimum,
 * Value and Maximum stay ordered, and a change to the range pulls Value back inside it. The two
 * appearances live in lazily created holders bound to the collection passed to InitAppearances,
 * and their change notifications are raised again under the matching id. ShouldSerialize and Reset
 * compare against the same defaults, and the styling roles are cached until ComponentRole changes.
 */
using System;
using Infragistics.Win;
using System.ComponentModel;
using Infragistics.Shared;
using System.Text;
using System.Security.Permissions;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinProgressBar;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Contains information about the progressbar panel style. The members of this object control the appearance of the progressbar.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ProgressBarInfo : SubObjectBase, IProgressBarInfo
	{
		// min and max constants
		//
		private const int MinimumDefault = 0;
		/// <summary>
		/// Starts at the same value as MinimumDefault.
		/// </summary>
		private int minimum = 0;
		private const int MaximumDefault = 100;
		/// <summary>
		/// Starts at MaximumDefault (100), so a new instance has the range 0..100 with Value 0.
		/// </summary>
		private int maximum = MaximumDefault;

		// appearances
		//
		private AppearanceHolder appearanceHolder = null;
		/// <summary>
		/// Both holders stay null until Appearance or FillAppearance is first read or assigned.
		/// While a holder is null, the matching Has... property returns false.
		/// </summary>
		private AppearanceHolder fillAppearanceHolder = null;

		// value
		//
		private int progressValue = 0;
		private const int ValueDefault = 0;

		// style
		//
		private ProgressBarStyle style = ProgressBarStyle.Default;
		private const ProgressBarStyle StyleDefault = ProgressBarStyle.Default;

		/// <summary>
		/// Set only through InitAppearances. It is given to each holder as its Collection, and the
		/// holders may receive null before InitAppearances has been called.
		/// </summary>
		private AppearancesCollection appearances;

		/// <summary>
		/// The same "[Formatted]" literal appears in the DefaultValue attribute, in ShouldSerialize
		/// and in Reset, so all of them must change together.
		/// </summary>
		private string label = "[Formatted]";

		/// <summary>
		/// "P0" is the .NET percent format with no decimal places.
		/// </summary>
		private string percentFormat = "P0";

		private bool showLabel = true;
		private const bool ShowLabelDefault = true;

		/// <summary>
		/// -1 is the default value that ShouldSerialize checks and Reset restores.
		/// </summary>
		private int segmentWidth = -1;

		/// <summary>
		/// Not validated, serialized or reset, and assigning it raises no notification. It reaches
		/// the drawing code only through IProgressBarInfo.FormatInfo.
		/// </summary>
		private IFormatProvider formatInfo;

		private ComponentRole componentRole;
		/// <summary>
		/// Both caches are filled on the first read of the matching IProgressBarInfo role property
		/// and cleared when ComponentRole changes.
		/// </summary>
		private UIRoleCache roleCache;
		private UIRoleCache roleFillCache;

		/// <summary>
		/// Constructor, initializing to default values
		/// </summary>
		public ProgressBarInfo() :base()
		{
		}

		/// <summary>
		/// Gets or sets the minimum value for the UltraProgressBar's range.
		/// </summary>
		[LocalizedDescription("LD_ProgressBarInfo_P_Minimum")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(MinimumDefault)]
		public int Minimum
		{
			get { return minimum; }
			set
			{
				if ( minimum != value )
				{
					// To move the range above the current maximum, set Maximum first. For example,
					// with range 0..100, setting Minimum to 150 throws, while setting Maximum to
					// 200 and then Minimum to 150 works.
					if (value > this.Maximum)
						// "The specified value is invalid. It must be less than or equal to the
						// maximum value."
						//
						throw new System.ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_21"));

					minimum = value;

					// Pulls Value up into the new range. For example, Value 10 with a new Minimum
					// of 20 becomes 20, and the Value notification is raised before the Minimum
					// notification.
					if ( this.progressValue < value )
						this.Value = value;

					NotifyPropChange( ProgressBarPropertyIds.Minimum );
				}
			}
		}

		/// <summary>
		/// Gets or sets the maximum value for the UltraProgressBar's range.
		/// </summary>
		[LocalizedDescription("LD_ProgressBarInfo_P_Maximum")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(MaximumDefault)]
		public int Maximum
		{
			get	{ return maximum; }

			set
			{
				if ( maximum != value )
				{
					// The mirror of the Minimum rule: to lower the range below the current
					// minimum, set Minimum first.
					if (value < this.Minimum)
						// "The specified value is invalid. It must be greater than or equal to the
						// minimum value."
						//
						throw new System.ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_22"));

					maximum = value;

					// Pulls Value down into the new range. For example, Value 90 with a new
					// Maximum of 50 becomes 50.
					if ( this.progressValue > value )
						this.Value = value;

					NotifyPropChange( ProgressBarPropertyIds.Maximum );
				}
			}
		}

		/// <summary>
		/// Controls the appearance of the Unfilled Area of the ProgressBar.
		/// </summary>
		[LocalizedDescription("LD_ProgressBarInfo_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance 
		{
			get
			{
				// Reading the property creates the holder if needed and subscribes to it, so
				// changes made through the returned appearance reach OnSubObjectPropChanged.
				if (this.appearanceHolder == null) 
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
		
				// The collection is assigned again on every read, so the holder always points at
				// the collection most recently given to InitAppearances.
				appearanceHolder.Collection = appearances;
				return this.appearanceHolder.Appearance;
			}
			set
			{
				// The assignment is skipped only when the holder exists, already has an
				// appearance, and that appearance is the object being assigned.
				if (this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance)
				{
					if (this.appearanceHolder == null)
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Collection = this.appearances;
					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange( ProgressBarPropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether an Appearance object has been assigned.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )] 
		public bool HasAppearance
		{
			get
			{ 
				if (this.appearanceHolder != null)
				{
					return this.appearanceHolder.HasAppearance;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns true if contents need to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAppearance()
		{
			// Returns false when no appearance has been assigned; otherwise the holder decides.
			return this.HasAppearance ? this.appearanceHolder.ShouldSerialize() : false;
		}							

		/// <summary>
		/// Resets the 'Appearance' to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			// When no appearance is assigned this does nothing and raises no notification.
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();

				this.NotifyPropChange( ProgressBarPropertyIds.Appearance );
			}
		}
	
		/// <summary>
		/// Controls the appearance of the Filled Area of the ProgressBar.
		/// </summary>
		[LocalizedDescription("LD_ProgressBarInfo_P_FillAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase FillAppearance 
		{
			get
			{
				// Same lazy creation and subscription as Appearance, but for the filled area.
				if (this.fillAppearanceHolder == null) 
				{
					this.fillAppearanceHolder = new AppearanceHolder();
					this.fillAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
		
				fillAppearanceHolder.Collection = appearances;
				return this.fillAppearanceHolder.Appearance;
			}
			set
			{
				// Same skip rule as the Appearance setter.
				if (this.fillAppearanceHolder == null || !this.fillAppearanceHolder.HasAppearance || value != this.fillAppearanceHolder.Appearance)
				{
					if (this.fillAppearanceHolder == null)
					{
						this.fillAppearanceHolder = new AppearanceHolder();
						this.fillAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.fillAppearanceHolder.Collection = this.appearances;
					this.fillAppearanceHolder.Appearance = value;
					this.NotifyPropChange( ProgressBarPropertyIds.FillAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether a FillAppearance object has been assigned.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )] 
		public bool HasFillAppearance
		{
			get
			{ 
				if (this.fillAppearanceHolder != null)
				{
					return this.fillAppearanceHolder.HasAppearance;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns true if contents need to be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeFillAppearance()
		{
			return this.HasFillAppearance ? this.fillAppearanceHolder.ShouldSerialize() : false;
		}							

		/// <summary>
		/// Resets the 'FillAppearance' to its default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetFillAppearance()
		{
			// When no fill appearance is assigned this does nothing and raises no notification.
			if (this.HasFillAppearance)
			{
				this.fillAppearanceHolder.Reset();
				this.NotifyPropChange( ProgressBarPropertyIds.FillAppearance );
			}
		}

		/// <summary>
		/// Gets or Set a value that represents the current position of the ProgressBar.
		/// </summary>
		[LocalizedDescription("LD_ProgressBarInfo_P_Value")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(ValueDefault)]
		public int Value
		{
			get	{ return progressValue; }

			set
			{
				if ( progressValue != value )
				{
					// The bounds are inclusive. For example, with range 0..100, both 0 and 100 are
					// accepted and 101 throws. An assignment equal to the current Value is never
					// checked.
					if ( value < this.Minimum || value > this.Maximum)
						// "The specified value is invalid. It must be in the range of minimum and maximum values."
						throw new System.ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_23"));

					progressValue = value;
					NotifyPropChange( ProgressBarPropertyIds.Value );
				}
			}
		}

		/// <summary>
		/// Controls the appearance of a progress bar
		/// </summary>
		[LocalizedDescription("LD_ProgressBarInfo_P_Style")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(StyleDefault)]
		public ProgressBarStyle Style
		{
			get	{ return style; }

			set
			{
				if ( value != style )
				{
					// Guards against integers cast to ProgressBarStyle that are not defined
					// members of the enum.
					if (!System.Enum.IsDefined(typeof(ProgressBarStyle), value)) throw new InvalidEnumArgumentException("value", (int)value, typeof(ProgressBarStyle));

					style = value;
					NotifyPropChange(ProgressBarPropertyIds.Style); 
				}
			}
		}

		/// <summary>
		/// Gets or Sets the text of the progress bar
		/// </summary>
		[LocalizedDescription("LD_ProgressBarInfo_P_Label")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( "[Formatted]" )]
		[Localizable( true )]
		public string Label
		{
			get	{ return label; }

			set
			{
				if ( label != value )
				{
					// Null is stored as an empty string, so Label never returns null.
					if (value == null) 
						label = System.String.Empty;
					else
					{
						label = value;
					}
					// The change is reported under the Text id, not under a Label id.
					NotifyPropChange( ProgressBarPropertyIds.Text );
				}
			}
		}

		/// <summary>
		/// Gets or Sets the format applied to the percentage,
		/// if the label contains the [Formatted] value.
		/// </summary>
		[LocalizedDescription("LD_ProgressBarInfo_P_PercentFormat")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("P0")]
		[Localizable(true)]
		public string PercentFormat
		{
			get	{ return percentFormat; }

			set
			{
				// No validation is done; any string, including null, is stored and reported.
				if ( percentFormat != value )
				{
					percentFormat = value;
					NotifyPropChange( ProgressBarPropertyIds.PercentFormat );
				}
			}
		}

		/// <summary>
		/// Gets or Sets the flag, controlling the show\hide of the progress bar label.
		/// </summary>
		[LocalizedDescription("LD_ProgressBarInfo_P_ShowLabel")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ShowLabelDefault)]
		public bool ShowLabel
		{
			get	{ return showLabel; }

			set
			{
				if ( showLabel != value )
				{
					showLabel = value;
					NotifyPropChange( ProgressBarPropertyIds.TextVisible );
				}
			}
		}

		/// <summary>
		/// Gets or Sets progress bar segment width.
		/// </summary>
		[DefaultValue(-1), LocalizedDescription("LD_ProgressBarInfo_P_SegmentWidth")]
		[LocalizedCategory("LC_Appearance")]
		public int SegmentWidth
		{
			get { return segmentWidth; }

			set
			{
				// No range check is done; any integer is stored.
				if ( segmentWidth != value )
				{
					segmentWidth = value;

					NotifyPropChange( ProgressBarPropertyIds.SegmentWidth );
				}
			}
		}

		internal IFormatProvider FormatInfo
		{
			get { return this.formatInfo; }
			set { this.formatInfo = value; }
		}

		/// <summary>
		/// Used to set the component role.
		/// </summary>
		protected internal Infragistics.Win.AppStyling.ComponentRole ComponentRole
		{
			get { return this.componentRole; }
			set
			{
				// Clearing both caches makes the next role read build its role from the new
				// ComponentRole.
				if (value != this.componentRole)
				{
					this.componentRole = value;
					this.roleCache.Reset();
					this.roleFillCache.Reset();
				}
			}
		}

		/// <summary>
		/// initializes our collection of appearances
		/// </summary>
		/// <param name="appearances"></param>
		protected internal void InitAppearances(AppearancesCollection appearances)
		{
			// Holders that already exist are moved to the new collection here. Holders created
			// later pick it up in the Appearance and FillAppearance accessors.
			this.appearances = appearances;

			if (this.fillAppearanceHolder != null)
			{
				this.fillAppearanceHolder.Collection = appearances;
			}

			if (this.appearanceHolder != null)
			{
				this.appearanceHolder.Collection = appearances;
			}

		}

		/// <summary>
		/// called when we are getting disposed
		/// </summary>
		protected override void OnDispose() 
		{
			// The appearance holder is unsubscribed and dropped whenever it exists; the fill
			// holder only when it has an appearance assigned.
			if ( this.appearanceHolder != null )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder = null;
			}

			if ( this.HasFillAppearance )
			{
				this.fillAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.fillAppearanceHolder = null;
			}

			base.OnDispose ();
		}

		/// <summary>
		/// Change notifications from child subobjects.
		/// </summary>
		/// <param name="propChangeInfo"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{	
			// Check each appearance holder separately so that the appropriate
			// property id is sent.
			//
			if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
				this.NotifyPropChange( ProgressBarPropertyIds.Appearance, propChangeInfo );
			else if ( this.HasFillAppearance && propChangeInfo.Source == this.fillAppearanceHolder.RootAppearance )
				this.NotifyPropChange( ProgressBarPropertyIds.FillAppearance, propChangeInfo );

			// The base runs for every change, including those already raised again above.
			base.OnSubObjectPropChanged (propChangeInfo);
		}
			
		/// <summary>
		/// Returns true if the object contains customized settings.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerialize()
		{
			// True as soon as any setting differs from its default. The appearances count only
			// when their holders report something to serialize.
			return !( this.Minimum == ProgressBarInfo.MinimumDefault
				&& this.Maximum == ProgressBarInfo.MaximumDefault
				&& !this.ShouldSerializeAppearance()
				&& !this.ShouldSerializeFillAppearance()
				&& this.Value == ProgressBarInfo.ValueDefault
				&& this.Style == ProgressBarInfo.StyleDefault
				&& "[Formatted]".Equals( this.Label )
				&& "P0".Equals( this.PercentFormat )
				&& this.ShowLabel == ProgressBarInfo.ShowLabelDefault
				&& this.SegmentWidth == -1 );
		}


		/// <summary>
		/// Resets the object to its default values.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void Reset()
		{
			// Minimum is reset before Maximum (unless Maximum lies below the default minimum), and
			// both before Value, so that Value 0 falls inside the restored range 0..100 when it is
			// assigned.
			if (this.Maximum < ProgressBarInfo.MinimumDefault)
				this.Maximum = ProgressBarInfo.MaximumDefault;
			this.Minimum = ProgressBarInfo.MinimumDefault;
			this.Maximum = ProgressBarInfo.MaximumDefault;
			// The appearances are reset only if they were assigned; they are never created here.
			this.ResetAppearance();
			this.ResetFillAppearance();
			this.Value = ProgressBarInfo.ValueDefault;
			this.Style = ProgressBarInfo.StyleDefault;
			this.Label = "[Formatted]";
			this.PercentFormat = "P0";
			this.ShowLabel = ProgressBarInfo.ShowLabelDefault;
			this.SegmentWidth = -1;
		}

		/// <summary>
		/// Returns object as string.
		/// </summary>
		public override string ToString()
		{
			// Shows only style, minimum and maximum, for example "ProgressBarInfo [Default], Min =
			// 0, Max = 100".
			return string.Format( "ProgressBarInfo [{0}], Min = {1}, Max = {2}", this.Style, this.Minimum, this.Maximum );
		}

		#region IProgressBarInfo Interface Implementation

		/// <summary>
		/// A status panel progress bar is always horizontal and always drawn without its own
		/// border, whatever the other settings are.
		/// </summary>
		System.Windows.Forms.Orientation IProgressBarInfo.Orientation 
		{
			get { return System.Windows.Forms.Orientation.Horizontal; }
		}

		UIElementBorderStyle UltraWinProgressBar.IProgressBarInfo.BorderStyle
		{ 
			get { return UIElementBorderStyle.None; }
		}

		void IProgressBarInfo.ResolveAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			// Both resolve methods hand this object to the UltraProgressBar resolution helpers, so
			// panel progress bars and the standalone control share one resolution path.
			UltraProgressBar.ResolveAppearance( this, ref appearance, ref requestedProps );
		}

		void IProgressBarInfo.ResolveFillAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			UltraProgressBar.ResolveFillAppearance( this, ref appearance, ref requestedProps );
		}

		IFormatProvider IProgressBarInfo.FormatInfo
		{
			get { return this.FormatInfo; }
		}

		int IProgressBarInfo.SegmentWidth
		{
			get { return this.SegmentWidth; }
		}

		AppearanceBase IProgressBarInfo.Appearance { get { return this.Appearance; } }
		AppearanceBase IProgressBarInfo.FillAppearance { get { return this.FillAppearance; } }
		string IProgressBarInfo.Label { get { return this.Label; } }
		int IProgressBarInfo.Maximum { get { return this.Maximum; } }
		int IProgressBarInfo.Minimum { get { return this.Minimum; } }
		string IProgressBarInfo.PercentFormat { get { return this.PercentFormat; } }
		bool IProgressBarInfo.ShowLabel { get { return this.ShowLabel; } }
		ProgressBarStyle IProgressBarInfo.Style { get { return this.Style; } }
		int IProgressBarInfo.Value { get { return this.Value; } }

		Infragistics.Win.AppStyling.UIRole IProgressBarInfo.UIRole
		{
			get
			{
				// Built against the ComponentRole in effect at the first read. It is rebuilt only
				// after a ComponentRole change has cleared the cache.
				if (this.roleCache.IsEmpty)
					this.roleCache = new Infragistics.Win.AppStyling.UIRoleCache(this.componentRole, "StatusBarProgressBar");
	
				return this.roleCache.Role;
			}
		}

		Infragistics.Win.AppStyling.UIRole IProgressBarInfo.UIRoleFillArea
		{
			get
			{
				// The fill role is cached the same way, under its own role name.
				if (this.roleFillCache.IsEmpty)
					this.roleFillCache = new Infragistics.Win.AppStyling.UIRoleCache(this.componentRole, "ProgressBarFill");
	
				return this.roleFillCache.Role;
			}
		}
		Infragistics.Win.AppStyling.ResolutionOrder Infragistics.Win.UltraWinProgressBar.IProgressBarInfo.ResolutionOrder
		{
			get
			{
				// Without a component role, only the control's own settings are used for
				// resolution.
				if ( null == this.componentRole )
					return Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly;

				return this.componentRole.ResolutionOrder;
			}
		}
		#endregion // IProgressBarInfo Interface Implementation
	}

}
