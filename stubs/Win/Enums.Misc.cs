// Stand-in for the Win framework's state enums of controls and formatted text that the misc controls resolve appearances by.
namespace Infragistics.Win
{
	/// <summary>
	/// The state of a control that its appearance is resolved for.
	/// </summary>
	public enum ControlUIState
	{
		/// <summary>Normal.</summary>
		Normal = 0,
	}

	/// <summary>
	/// The state of a piece of formatted text that its appearance is resolved for.
	/// </summary>
	public enum FormattedTextUIState
	{
		/// <summary>Normal.</summary>
		Normal = 0,
	}
}
