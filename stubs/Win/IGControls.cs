// Stand-in for the framework's description attribute that the context-menu files name.
using System;
using System.ComponentModel;

namespace Infragistics.Win.IGControls
{
	/// <summary>
	/// A description given by a resource key.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class SRDescriptionAttribute : DescriptionAttribute
	{
		/// <summary>
		/// Creates the attribute for the key.
		/// </summary>
		public SRDescriptionAttribute(string key) : base(key)
		{
		}
	}
}
