// Stand-ins for small pieces of the Win framework that the project's files name.
using System;

namespace Infragistics.Win
{
	/// <summary>
	/// Event data of a key action.
	/// </summary>
	internal class dz : EventArgs
	{
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Why the text of a time span editor was rejected.
	/// </summary>
	public enum TimeSpanEditorInvalidValueReason
	{
	}
}
