namespace Infragistics.Win.UltraWinSpellChecker.FrameWorkSpecific
{
	/// <summary>
	/// A checking engine, as created by the spell checker.
	/// </summary>
	internal interface ICheckerEngine
	{
	}
}
