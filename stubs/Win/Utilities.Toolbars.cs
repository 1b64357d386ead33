// Stand-in for the Win framework's static helpers: the member the toolbars' dialog calls.
using System.Windows.Forms;

namespace Infragistics.Win
{
	internal static partial class Utilities
	{
		/// <summary>
		/// Returns the parent of a control.
		/// </summary>
		internal static Control GetParent(Control control)
		{
			return control.Parent;
		}
	}
}
