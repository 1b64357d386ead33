/*
 * Lets a handler read and override the three texts shown for one navigator item in the description
 * area: a header and two body blocks. The texts do not live on the ValueListItem itself but on a
 * NavigatorItemDescriptionInfo kept in the item's Tag, which the constructor looks up once. Every
 * text getter and setter goes through that info object, so edits are stored there for the
 * description box to draw later. MdiChild and Pane work as in the item event data: each casts the
 * item's DataValue, so at most one is non-null.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Provides data for the InitializeNavigatorItemDescription event.
	/// </summary>
	public class InitializeNavigatorItemDescriptionEventArgs : EventArgs
	{
		// Private members.
		private ValueListItem item;
		private bool isMdiChild;
		/// <summary>
		/// Taken from the item's Tag at construction; all three text properties depend on it being
		/// non-null.
		/// </summary>
		private NavigatorItemDescriptionInfo navigatorItemDescriptionInfo;

		// Prevent outsiders from constructing an InitializeNavigatorItemDescriptionEventArgs.
		internal InitializeNavigatorItemDescriptionEventArgs(ValueListItem item, bool isMdiChild)
		{
			this.item = item;
			this.isMdiChild = isMdiChild;
			// Precondition: the item's Tag must already hold a NavigatorItemDescriptionInfo. If it
			// does not, the cast gives null and any text property access throws a
			// NullReferenceException.
			this.navigatorItemDescriptionInfo = item.Tag as NavigatorItemDescriptionInfo;
		}

		/// <summary>
		/// Gets/Sets the BodyText applied to the description of the item.
		/// </summary>
		/// <remarks>
		/// Setting the value of the property will override the body text of the item created
		/// by the <see cref="UltraDockManager"/>. Reading the value will enable the 
		/// code to know what the value is that is going to be displayed in the description
		/// </remarks>
		/// <value>
		/// The body text assigned to the description of the item by the <see cref="UltraDockManager"/>. Designers need
		/// to assign the value based on the state/behavior needs of the application.
		/// </value>
		public string BodyText
		{
			get
			{
				// Reads the stored body text, which may already have been changed by another
				// handler.
				return this.navigatorItemDescriptionInfo.BodyText;
			}
			set
			{
				// Stores the text on the shared info object, not on the event args, so the change
				// outlives this event.
				this.navigatorItemDescriptionInfo.BodyText = value;
			}
		}

		/// <summary>
		/// Gets/Sets the SecondBodyText applied to the description of the item.
		/// </summary>
		/// <remarks>
		/// Setting the value of the property will override the second body text of the item created
		/// by the <see cref="UltraDockManager"/>. Reading the value will enable the 
		/// code to know what the value is that is going to be displayed in the description
		/// </remarks>
		/// <value>
		/// The body text assigned to the description of the item by the <see cref="UltraDockManager"/>. Designers need
		/// to assign the value based on the state/behavior needs of the application.
		/// </value>
		public string BodyText2
		{
			get
			{
				return this.navigatorItemDescriptionInfo.BodyText2;
			}
			set
			{
				// Second body text is kept apart from BodyText; the description box lays it out in
				// its own block below the first.
				this.navigatorItemDescriptionInfo.BodyText2 = value;
			}
		}

		/// <summary>
		/// Gets/Sets the HeaderText applied to the description of the item.
		/// </summary>
		/// <remarks>
		/// Setting the value of the property will override the header text of the item created
		/// by the <see cref="UltraDockManager"/>. Reading the value will enable the 
		/// code to know what the value is that is going to be displayed in the description
		/// </remarks>
		/// <value>
		/// The header text assigned to the description of the item by the <see cref="UltraDockManager"/>. Designers need
		/// to assign the value based on the state/behavior needs of the application.
		/// </value>
		public string HeaderText
		{
			get
			{
				return this.navigatorItemDescriptionInfo.HeaderText;
			}
			set
			{
				// Header text is drawn in the top block of the description box, beside the
				// navigator form's header image.
				this.navigatorItemDescriptionInfo.HeaderText = value;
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
				// Null unless DataValue is a Form; does not consult isMdiChild.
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
				// Null unless DataValue derives from DockablePaneBase.
				DockablePaneBase result = this.item.DataValue as DockablePaneBase;
				return result;
			}
		}

	}
}
