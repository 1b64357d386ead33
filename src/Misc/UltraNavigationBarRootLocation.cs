#region Using directives
using System; 
using System.ComponentModel;
#endregion //Using directives

namespace Infragistics.Win.Misc
{
	#region UltraNavigationBarRootLocation
	/// <summary>
	/// Specifies a location within a navigation bar object model.
	/// </summary>
	[TypeConverter( typeof(System.ComponentModel.ExpandableObjectConverter) )]
	public class UltraNavigationBarRootLocation : UltraNavigationBarLocation 
	{
		#region Private Members

		private UltraNavigationBar	navigationBar;

		#endregion //Private Members 

		#region Constructor

		internal UltraNavigationBarRootLocation( UltraNavigationBar navigationBar ) : base()
		{
			// The owning bar is stored here rather than inherited, because GetNavigationBar
			// returns this field directly.
			this.InitNavigationBar( navigationBar );
		} 

		#endregion // Constructor

		#region Methods

		/// <summary>
		/// May be called again later to rebind the root to another bar; passing null leaves
		/// GetNavigationBar returning null.
		/// </summary>
		internal void InitNavigationBar( UltraNavigationBar navigationBar )
		{
			this.navigationBar = navigationBar;
		}

		#endregion // Methods

		#region Base class overrides

		internal override bool IsRootLocation			{ get { return true; } }

		#region IsSelected

		/// <summary>
		/// Gets a value that indicates whether the associated object is selected within the navigation bar.
		/// (Read-Only)
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IsSelected
		{
			// The root is always reported as selected regardless of which location is active, so
			// callers cannot deselect it; it has no setter to override.
			get { return true; }
		}

		#endregion // IsSelected

		#region Visible

		/// <summary>
		/// Gets or sets a value that indicates whether the associated object is visible within the navigation bar.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Visible 
		{
			get { return true; }
			// Assigning true is silently accepted and assigning false throws, so designer or
			// serialized code that writes Visible = true still loads.
			set 
			{
				// always make sure the root is visible here
				if ( ! value )
					throw new Exception( Shared.SR.GetString("UltraNavigationBarLocation_Exception_CannotHideRootLocation") );
			}
		}
		#endregion // Visible
		#region Key

		/// <summary>
		/// Gets or sets a value that identifies this location.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Key		{ get { return base.Key; } set { base.Key = value; } }
		#endregion Key

		#region CanStartWithNetworkPrefix

		/// <summary>
		/// Only the root may begin with a network path prefix; other locations keep the base
		/// behavior.
		/// </summary>
		internal override bool CanStartWithNetworkPrefix { get { return true; } }

		#endregion // CanStartWithNetworkPrefix
		internal override UltraNavigationBar GetNavigationBar() { return this.navigationBar; }




		#endregion Base class overrides
	}
	#endregion //UltraNavigationBarRootLocation
}
