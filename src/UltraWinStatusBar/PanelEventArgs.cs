using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinStatusBar
{
	#region PanelEventArgs

	/// <summary>
	/// Event data naming a status panel.
	/// </summary>
	public class PanelEventArgs : EventArgs
	{
		private UltraStatusPanel panel;

		/// <summary>
		/// Creates the event data for the panel.
		/// </summary>
		public PanelEventArgs(UltraStatusPanel panel)
		{
			this.panel = panel;
		}

		/// <summary>
		/// The panel.
		/// </summary>
		public UltraStatusPanel Panel
		{
			get { return this.panel; }
		}
	}

	/// <summary>
	/// Handles an event about a status panel.
	/// </summary>
	public delegate void PanelEventHandler(object sender, PanelEventArgs e);

	#endregion //PanelEventArgs

	#region CancelablePanelEventArgs

	/// <summary>
	/// Event data of an action on a status panel that can be canceled.
	/// </summary>
	public class CancelablePanelEventArgs : CancelEventArgs
	{
		private UltraStatusPanel panel;

		/// <summary>
		/// Creates the event data for the panel.
		/// </summary>
		public CancelablePanelEventArgs(UltraStatusPanel panel)
		{
			this.panel = panel;
		}

		/// <summary>
		/// The panel.
		/// </summary>
		public UltraStatusPanel Panel
		{
			get { return this.panel; }
		}
	}

	/// <summary>
	/// Handles a cancelable event about a status panel.
	/// </summary>
	public delegate void CancelablePanelEventHandler(object sender, CancelablePanelEventArgs e);

	#endregion //CancelablePanelEventArgs
}
