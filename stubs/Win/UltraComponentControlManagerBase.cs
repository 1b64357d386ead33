// Stand-in for the Win framework's base of components that manage controls (UltraComponentControlManagerBase).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// A component that creates and manages controls: update batching, enabled and visible state, appearances,
	/// styling and change notification.
	/// </summary>
	public abstract partial class UltraComponentControlManagerBase : Component, ISupportAppStyling, IUltraControl
	{
		private int updateCount;
		private bool enabled = true;
		private bool visible = true;
		private AppearancesCollection appearances;
		private ComponentRole componentRole;
		private DefaultableBoolean useOsThemes = DefaultableBoolean.Default;
		private DefaultableBoolean useFlatMode = DefaultableBoolean.Default;
		private AlphaBlendMode alphaBlendMode = AlphaBlendMode.Optimized;
		private Cursor cursor;
		private DrawUtility drawUtility;

		/// <summary>Raised after a property changed.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>Raised after a property of a sub-object changed.</summary>
		public event SubObjectPropChangeEventHandler SubObjectPropChanged;

		#region Update batching

		/// <summary>Starts a batch of changes.</summary>
		public void BeginUpdate()
		{
			this.updateCount++;
		}

		/// <summary>Ends a batch of changes and refreshes the controls.</summary>
		public void EndUpdate()
		{
			if (this.updateCount > 0)
				this.updateCount--;

			if (this.updateCount == 0)
			{
				this.DirtyChildElements();
				this.InvalidateControls();
			}
		}

		/// <summary>True during a batch of changes.</summary>
		public bool IsUpdating
		{
			get { return this.updateCount > 0; }
		}

		#endregion //Update batching

		#region Enabled / Visible

		/// <summary>True when the managed controls are enabled.</summary>
		[DefaultValue(true)]
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if (this.enabled == value)
					return;

				this.enabled = value;
				this.ChangeControlsEnabledState();
			}
		}

		/// <summary>True when the managed controls are visible.</summary>
		[DefaultValue(true)]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if (this.visible == value)
					return;

				this.visible = value;
				this.ChangeControlsVisibleState();
			}
		}

		/// <summary>Applies Visible to the managed controls.</summary>
		protected virtual void ChangeControlsVisibleState()
		{
		}

		/// <summary>Applies Enabled to the managed controls.</summary>
		protected virtual void ChangeControlsEnabledState()
		{
		}

		/// <summary>Marks the elements of the managed controls to be positioned again.</summary>
		protected virtual void DirtyChildElements()
		{
		}

		/// <summary>Repaints the managed controls.</summary>
		protected virtual void InvalidateControls()
		{
		}

		/// <summary>Called when a managed control was created.</summary>
		protected internal virtual void ManagedControlInitialized(Control control)
		{
		}

		#endregion //Enabled / Visible

		#region Appearance and styling

		/// <summary>The shared appearances.</summary>
		public AppearancesCollection Appearances
		{
			get
			{
				if (this.appearances == null)
				{
					this.appearances = new AppearancesCollection(this);
					this.appearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnAppearancesChanged);
				}
				return this.appearances;
			}
		}

		/// <summary>True when appearances were added.</summary>
		public bool ShouldSerializeAppearances()
		{
			return this.appearances != null && this.appearances.Count > 0;
		}

		private void OnAppearancesChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(AppearancePropIds.Appearance, propChange);
		}

		/// <summary>Whether the operating system's themes are used.</summary>
		public DefaultableBoolean UseOsThemes
		{
			get { return this.useOsThemes; }
			set { this.useOsThemes = value; this.InvalidateControls(); }
		}

		/// <summary>True when themes are used.</summary>
		public bool UseOsThemesResolved
		{
			get { return this.useOsThemes != DefaultableBoolean.False && XPThemes.ThemesSupported; }
		}

		/// <summary>Whether elements are drawn flat.</summary>
		public DefaultableBoolean UseFlatMode
		{
			get { return this.useFlatMode; }
			set { this.useFlatMode = value; this.InvalidateControls(); }
		}

		/// <summary>True when elements are drawn flat.</summary>
		public bool UseFlatModeResolved
		{
			get { return this.useFlatMode == DefaultableBoolean.True; }
		}

		/// <summary>How alpha blending is done.</summary>
		public AlphaBlendMode AlphaBlendMode
		{
			get { return this.alphaBlendMode; }
			set { this.alphaBlendMode = value; this.InvalidateControls(); }
		}

		/// <summary>The cursor over the managed controls.</summary>
		public Cursor Cursor
		{
			get { return this.cursor; }
			set { this.cursor = value; }
		}

		/// <summary>True when a cursor is set.</summary>
		public bool ShouldSerializeCursor()
		{
			return this.cursor != null;
		}

		/// <summary>The drawing helper of the component.</summary>
		public DrawUtility DrawUtility
		{
			get
			{
				if (this.drawUtility == null)
					this.drawUtility = new DrawUtility();
				return this.drawUtility;
			}
		}

		/// <summary>The component's styling role; made on first use.</summary>
		public ComponentRole ComponentRole
		{
			get
			{
				if (this.componentRole == null)
					this.componentRole = this.CreateComponentRole();
				return this.componentRole;
			}
		}

		/// <summary>Makes the component's styling role.</summary>
		protected virtual ComponentRole CreateComponentRole()
		{
			return new ComponentRole(this, this.GetType().Name);
		}

		#endregion //Appearance and styling

		#region Notifications

		/// <summary>Raises the change of the property.</summary>
		protected void NotifyPropChange(object propId)
		{
			this.NotifyPropChange(propId, null);
		}

		/// <summary>Raises the change of the property with the change that triggered it.</summary>
		protected void NotifyPropChange(object propId, PropChangeInfo trigger)
		{
			PropChangeInfo info = new PropChangeInfo(this, propId, trigger);

			SubObjectPropChangeEventHandler handler = this.SubObjectPropChanged;
			if (handler != null)
				handler(info);

			this.OnPropertyChanged(new PropertyChangedEventArgs(info));
		}

		/// <summary>Raises PropertyChanged.</summary>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Called when the mouse enters an element of a managed control.</summary>
		protected virtual void OnMouseEnterElement(UIElementEventArgs e)
		{
		}

		/// <summary>Called when the mouse leaves an element of a managed control.</summary>
		protected virtual void OnMouseLeaveElement(UIElementEventArgs e)
		{
		}

		/// <summary>Tells the designer that the component changed.</summary>
		protected void NotifyDesignEnvironmentOfChange()
		{
			if (this.Site == null || !this.Site.DesignMode)
				return;

			System.ComponentModel.Design.IComponentChangeService service =
				this.Site.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
			if (service != null)
				service.OnComponentChanged(this, null, null, null);
		}

		/// <summary>Saves the component's settings.</summary>
		public virtual void SaveComponentSettings()
		{
		}

		#endregion //Notifications

		/// <summary>Releases the appearances.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.appearances != null)
				this.appearances.Dispose();

			base.Dispose(disposing);
		}
	}
}
