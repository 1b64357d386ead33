// Stand-in for the Win framework's static helpers (Infragistics.Win.Utilities): the members the context menus and the colour palette call.
using System;

namespace Infragistics.Win
{
	internal static partial class Utilities
	{
		/// <summary>
		/// Returns the string resource of the key.
		/// </summary>
		internal static string GetString(string name)
		{
			return Infragistics.Shared.SR.GetString(name);
		}
	}
}
