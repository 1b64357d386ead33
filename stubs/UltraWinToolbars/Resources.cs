// Stand-ins for the toolbars' resource helpers: the string table is not part of this project, so a string is its key.
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Holds the customizer of the toolbars' resources.
	/// </summary>
	internal static class ToolbarResources
	{
		private static ResourceCustomizer customizer = new ResourceCustomizer();

		internal static ResourceCustomizer Customizer
		{
			get { return customizer; }
		}
	}

	/// <summary>
	/// Looks up the toolbars' string and object resources by key.
	/// </summary>
	internal static class SharedResources
	{
		internal static string GetString(string name, params object[] args)
		{
			return SR.GetString(name, args);
		}

		internal static string GetString(string name)
		{
			return SR.GetString(name);
		}

		internal static object GetObject(string name)
		{
			return SR.GetObject(name);
		}
	}

	/// <summary>
	/// A description given by a resource key.
	/// </summary>
	internal class LocalizedDescriptionAttribute : Infragistics.Shared.LocalizedDescriptionAttribute
	{
		internal LocalizedDescriptionAttribute(string key) : base(key)
		{
		}
	}

	/// <summary>
	/// A category given by a resource key.
	/// </summary>
	internal class LocalizedCategoryAttribute : Infragistics.Shared.LocalizedCategoryAttribute
	{
		internal LocalizedCategoryAttribute(string key) : base(key)
		{
		}
	}
}
