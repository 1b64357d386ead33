/*
 * Declares a delegate type for key-action event handlers and an enum that tells a key-down action
 * apart from a key-up action.
 */
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;


#pragma warning disable 1591

namespace Infragistics.Win
{
	internal delegate void KeyActionEventHandler (object sender, dz e);

	/// <summary>
	/// No values are assigned explicitly, so KeyDown is 0 and KeyUp is 1.
	/// </summary>
	internal enum KeyActionType
	{
		KeyDown,
		KeyUp,
	}
}

#pragma warning restore 1591
