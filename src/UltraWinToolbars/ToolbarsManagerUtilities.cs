namespace Infragistics.Win.UltraWinToolbars
{
	using System.Windows.Forms;

	#region ToolbarsManagerUtilities

	/// <summary>
	/// Static helpers of the toolbars manager.
	/// </summary>
	internal static class ToolbarsManagerUtilities
	{
		#region ActivateForm

		/// <summary>
		/// Activates a form; an mdi child becomes the active child of its container.
		/// </summary>
		internal static void ActivateForm(Form form)
		{
			form.Activate();
		}

		#endregion //ActivateForm
	}

	#endregion //ToolbarsManagerUtilities
}
