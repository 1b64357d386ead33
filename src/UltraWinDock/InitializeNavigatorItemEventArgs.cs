/*
 * Wraps one ValueListItem of the navigator list so a handler can inspect and change it while it is
 * being initialized. DisplayText and ItemAppearance read and write the wrapped item directly, so
 * changes land on the same object the caller passed in and no copy is made. MdiChild and Pane both
 * cast the item's DataValue, so at most one of them is non-null, and both are null when DataValue
 * is neither type. IsMdiChild is fixed by the caller at construction and is not derived from
 * DataValue.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Provides data for the InitializeNavigatorItem event.
	/// </summary>
	public class InitializeNavigatorItemEventArgs : EventArgs
	{
		// Private members.
		private ValueListItem item;
		/// <summary>
		/// Supplied by the creator rather than computed from DataValue, so it reports what the
		/// caller decided even if the casts below disagree.
		/// </summary>
		private bool isMdiChild;

		// Prevent outsiders from constructing an InitializeNavigatorItemEventArgs.
		internal InitializeNavigatorItemEventArgs(ValueListItem item, bool isMdiChild)
		{
			this.item = item;
			this.isMdiChild = isMdiChild;
		}

		/// <summary>
		/// Gets/Sets the text applied to the item.
		/// </summary>
		/// <remarks>
		/// Setting the value of the property will override the text of the item created
		/// by the <see cref="UltraDockManager"/>. Reading the value will enable the 
		/// code to know what the value is that is going to be displayed for the item.
		/// </remarks>
		/// <value>
		/// The value assigned to the item by the <see cref="UltraDockManager"/>. Designers need
		/// to assign the value based on the state/behavior needs of the application.
		/// </value>
		public string DisplayText
		{
			get
			{
				// Reads the live item text, so it reflects any change an earlier handler made.
				return this.item.DisplayText;
			}
			set
			{
				// Writes through to the item itself; there is no separate override value to reset.
				this.item.DisplayText = value;
			}
		}

		/// <summary>
		/// Gets a value that indicates whether the item being initialized is associated with an <b>MdiChild</b>
		/// or <b>Control</b> associated with the <b>DockableWindow</b>.
		/// </summary>
		/// <value>
		/// True when the item is dockable and is associated with a MdiChild, False when
		/// the item is associated with the Control of the DockableWindow.
		/// </value>
		public bool IsMdiChild
		{
			get
			{
				return this.isMdiChild;
			}
		}

		/// <summary>
		/// Gets the appearance for the item.
		/// </summary>
		/// <value>
		/// The <see cref="AppearanceBase"/> instance used by the item.
		/// </value>
		public AppearanceBase ItemAppearance
		{
			get
			{
				// Returns the item's own appearance object, so setting its properties restyles the
				// item even though the property has no setter.
				return this.item.Appearance;
			}
		}

		/// <summary>
		/// Gets the System.Windows.Forms.Form associated with the item.
		/// </summary>
		/// <value>
		/// The <see cref="Form"/> associated with the item, or null if
		/// the item is associated with either a <see cref="DockableControlPane"/>.
		/// </value>
		public Form MdiChild
		{
			get
			{
				// The "as" cast yields null instead of throwing when DataValue holds a pane or
				// anything else.
				Form result = this.item.DataValue as Form;
				return result;
			}
		}

		/// <summary>
		/// Gets the <see cref="DockableControlPane"/> associated with the item.
		/// </summary>
		/// <value>
		/// The DockablePaneBase associated with the item, or null if the item
		/// is associated with a System.Windows.Forms.Form.
		/// </value>
		public DockablePaneBase Pane
		{
			get
			{
				// Null when DataValue is a Form or any other type, so a null check tells the two
				// cases apart.
				DockablePaneBase result = this.item.DataValue as DockablePaneBase;
				return result;
			}
		}

	}
}
