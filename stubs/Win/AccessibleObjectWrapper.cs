// Stand-in for the Win framework's accessible object base that names the control its calls are marshalled through.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An accessible object whose calls belong to the thread of a control.
	/// </summary>
	public abstract class AccessibleObjectWrapper : AccessibleObject
	{
		/// <summary>
		/// The control on whose thread the object is used, or null.
		/// </summary>
		protected virtual Control GetMarshallingControl()
		{
			return null;
		}
	}
}
