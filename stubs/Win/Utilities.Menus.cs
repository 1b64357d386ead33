// Stand-in for the Win framework's static helpers (Infragistics.Win.Utilities): the members the context menus and the colour palette call.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win
{
	internal static partial class Utilities
	{
		/// <summary>
		/// Throws when the value is not a member of its enum.
		/// </summary>
		internal static void VerifyEnumIsValid(Enum value, string argumentName)
		{
			if (!Enum.IsDefined(value.GetType(), value))
				throw new InvalidEnumArgumentException(argumentName, Convert.ToInt32(value), value.GetType());
		}

		/// <summary>
		/// Returns the string resource of the key.
		/// </summary>
		internal static string GetString(string name)
		{
			return Infragistics.Shared.SR.GetString(name);
		}

		/// <summary>
		/// Adds a filter of the application's messages.
		/// </summary>
		internal static void AddMessageFilter(IMessageFilter filter)
		{
			Application.AddMessageFilter(filter);
		}

		/// <summary>
		/// Removes a filter of the application's messages.
		/// </summary>
		internal static void RemoveMessageFilter(IMessageFilter filter)
		{
			Application.RemoveMessageFilter(filter);
		}
	}
}
