// Stand-in for the framework's menu item definition: the text, sub-items and click of a context menu item.
namespace Infragistics.Win
{
	/// <summary>
	/// Describes a context menu item that a host turns into a real menu item.
	/// </summary>
	public class MenuItemDefinition
	{
		private string displayText;
		private MenuItemDefinition[] subMenuItems;

		/// <summary>
		/// The text of the item.
		/// </summary>
		public string DisplayText
		{
			get { return this.displayText; }
			set { this.displayText = value; }
		}

		/// <summary>
		/// The items of its sub-menu, or null.
		/// </summary>
		public MenuItemDefinition[] SubMenuItems
		{
			get { return this.subMenuItems; }
			set { this.subMenuItems = value; }
		}

		/// <summary>
		/// Called when the item is clicked.
		/// </summary>
		public virtual void OnClick()
		{
		}
	}
}
