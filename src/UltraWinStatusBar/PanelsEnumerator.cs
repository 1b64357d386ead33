/*
 * A strongly typed enumerator over a panels collection. Current casts the base enumerator's
 * untyped item to UltraStatusPanel, so an item of any other type raises InvalidCastException.
 */
using System.Collections;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// A strongly typed enumerator for <see cref="Infragistics.Win.UltraWinStatusBar.UltraStatusPanel"/> objects.
	/// </summary>
	public class PanelsEnumerator : DisposableObjectEnumeratorBase
	{
		internal PanelsEnumerator( UltraStatusPanelsCollection panels ) : base( panels )
		{
		}

		/// <summary>
		/// The current <see cref="Infragistics.Win.UltraWinStatusBar.UltraStatusPanel"/> object within the enumeration.
		/// </summary>
		public UltraStatusPanel Current 
		{ 
			get{ return (UltraStatusPanel)( (IEnumerator)this ).Current; } 
		}
	}
}
