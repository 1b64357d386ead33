// Stand-in for the shared framework's localized attributes: the string table is not part of this project, so the
// key itself is the description or category.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// A description given by a resource key.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		/// <summary>
		/// Creates the attribute for the key.
		/// </summary>
		public LocalizedDescriptionAttribute(string key) : base(key)
		{
		}
	}

	/// <summary>
	/// A category given by a resource key.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// Creates the attribute for the key.
		/// </summary>
		public LocalizedCategoryAttribute(string key) : base(key)
		{
		}
	}
}
