// Stand-in for the Win framework's static helpers: the members the toolbars' tool and dialog call.
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	internal static partial class Utilities
	{
		/// <summary>
		/// Returns true if the code runs with full trust and so may assert permissions.
		/// </summary>
		internal static bool CanAssert
		{
			get { return AppDomain.CurrentDomain.IsFullyTrusted; }
		}

		/// <summary>
		/// Returns the parent of a control.
		/// </summary>
		internal static Control GetParent(Control control)
		{
			return control.Parent;
		}
	}
}
