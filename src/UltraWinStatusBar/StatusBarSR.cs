using Infragistics.Shared;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Holds the customizer of the status bar's resources.
	/// </summary>
	internal static class StatusBarSR
	{
		private static ResourceCustomizer customizer = new ResourceCustomizer();

		/// <summary>
		/// The customizer of the status bar's resources.
		/// </summary>
		internal static ResourceCustomizer Customizer
		{
			get { return customizer; }
		}
	}
}
