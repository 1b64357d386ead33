// Stand-in for the Win framework's static helpers (Infragistics.Win.Utilities): the members the project calls.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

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

		/// <summary>
		/// True when debug assertions may be shown.
		/// </summary>
		internal static bool CanAssert
		{
			get { return false; }
		}

		/// <summary>
		/// True on Windows 10 or later.
		/// </summary>
		internal static bool IsWin10OrLater
		{
			get
			{
				OperatingSystem os = Environment.OSVersion;
				return os.Platform == PlatformID.Win32NT && os.Version.Major >= 10;
			}
		}

		/// <summary>
		/// A new timer of the user interface thread.
		/// </summary>
		internal static Timer CreateTimer()
		{
			return new Timer();
		}

		/// <summary>
		/// Adds the message filter to the application.
		/// </summary>
		internal static void AddMessageFilter(IMessageFilter filter)
		{
			Application.AddMessageFilter(filter);
		}

		/// <summary>
		/// Removes the message filter from the application.
		/// </summary>
		internal static void RemoveMessageFilter(IMessageFilter filter)
		{
			Application.RemoveMessageFilter(filter);
		}

		/// <summary>
		/// The text without its mnemonic ampersands ("&amp;&amp;" stays one ampersand).
		/// </summary>
		internal static string StripMnemonics(string text)
		{
			if (string.IsNullOrEmpty(text) || text.IndexOf('&') < 0)
				return text;

			System.Text.StringBuilder sb = new System.Text.StringBuilder(text.Length);
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '&')
				{
					if (i + 1 < text.Length && text[i + 1] == '&')
					{
						sb.Append('&');
						i++;
					}
					continue;
				}
				sb.Append(text[i]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// The parent of the control.
		/// </summary>
		internal static Control GetParent(Control control)
		{
			return control != null ? control.Parent : null;
		}

		/// <summary>
		/// True when the form, or one of the forms it owns, is the active form.
		/// </summary>
		internal static bool IsFormOrOwnedFormActive(Form form, ArrayList ownedForms)
		{
			Form active = Form.ActiveForm;
			if (form == null || active == null)
				return false;

			if (active == form)
				return true;

			if (ownedForms != null && ownedForms.Contains(active))
				return true;

			return Array.IndexOf(form.OwnedForms, active) >= 0;
		}

		/// <summary>
		/// Throws when the value is not a member of its enum.
		/// </summary>
		internal static void VerifyEnumIsValid(Enum value, string argumentName)
		{
			if (!Enum.IsDefined(value.GetType(), value))
				throw new System.ComponentModel.InvalidEnumArgumentException(argumentName, Convert.ToInt32(value), value.GetType());
		}
	}
}
