// Stand-in for the Win framework's static helpers (Infragistics.Win.Utilities): the members the project calls.
using System;

namespace Infragistics.Win
{
	/// <summary>
	/// Static helpers of the Win framework.
	/// </summary>
	internal static partial class Utilities
	{
		/// <summary>
		/// Returns a readable name for an automation property id.
		/// </summary>
		internal static object GetPropertyName(int propertyId)
		{
			return propertyId.ToString();
		}
	}
}
