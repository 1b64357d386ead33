// Stand-in for the tab control assembly's holder of its resource customizer (dg).
namespace Infragistics.Shared
{
	/// <summary>
	/// Holds the resource customizer of the tab control resources.
	/// </summary>
	internal static class dg
	{
		internal static ResourceCustomizer Customizer
		{
			get { return di.Customizer; }
		}
	}
}
