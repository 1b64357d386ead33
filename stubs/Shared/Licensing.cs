// Stand-in for the shared framework's licensing: the provider always refuses, so a licensed component cannot be made.
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Infragistics.Shared
{
	/// <summary>
	/// A licence of a component. None is ever granted here, so none can be made.
	/// </summary>
	public abstract class UltraLicense : License
	{
	}

	/// <summary>
	/// A component that holds a licence.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		/// <summary>
		/// The licence of the component.
		/// </summary>
		UltraLicense License { get; }
	}

	/// <summary>
	/// The licence provider of the components. No licence can be granted here: every request is refused.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Refuses the licence by throwing a LicenseException.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			throw new LicenseException(type, instance);
		}
	}

	/// <summary>
	/// Editor of the About property of a component.
	/// </summary>
	public class AboutDialogEditor : UITypeEditor
	{
	}

	/// <summary>
	/// Names the component for the designer.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ComponentNameAttribute : Attribute
	{
		/// <summary>
		/// Creates the attribute with the name.
		/// </summary>
		public ComponentNameAttribute(string name)
		{
		}
	}
}
