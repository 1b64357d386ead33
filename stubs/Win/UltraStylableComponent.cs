// Stand-in for the framework's stylable component base: a Component with a component role and change notification.
using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// A component that takes part in application styling through its component role.
	/// </summary>
	public abstract class UltraStylableComponent : Component, ISupportAppStyling
	{
		private ComponentRole componentRole;

		/// <summary>
		/// Occurs when a property of the component changed.
		/// </summary>
		public event PropChangeEventHandler PropertyChanged;

		/// <summary>
		/// The component role, created on first use.
		/// </summary>
		[Browsable(false)]
		public ComponentRole ComponentRole
		{
			get
			{
				if (this.componentRole == null)
					this.componentRole = this.CreateComponentRole();

				return this.componentRole;
			}
		}

		/// <summary>
		/// Creates the component role.
		/// </summary>
		protected virtual ComponentRole CreateComponentRole()
		{
			return null;
		}

		/// <summary>
		/// Raises PropertyChanged for the property.
		/// </summary>
		protected void NotifyPropChange(object propId)
		{
			this.NotifyPropChange(propId, null);
		}

		/// <summary>
		/// Raises PropertyChanged for the property with the change that triggered it.
		/// </summary>
		protected void NotifyPropChange(object propId, PropChangeInfo trigger)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(new PropChangeInfo(this, propId, trigger));
		}
	}
}
