namespace Infragistics.Win.IGControls
{
	/// <summary>
	/// Implemented by an item that was built for a <see cref="ContextMenuItem"/> and can hand it back.
	/// </summary>
	internal interface IProvideContextMenuItem
	{
		/// <summary>
		/// The <see cref="ContextMenuItem"/> the item was built for.
		/// </summary>
		ContextMenuItem ContextMenuItem { get; }
	}
}
