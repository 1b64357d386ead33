/*
 * Tools that drop down: the popup tool base and the popup menu tool, whose Tools are the items of
 * its submenu.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;

	#region PopupToolBase

	/// <summary>
	/// Abstract base class of the tools that drop down.
	/// </summary>
	[Serializable]
	public abstract class PopupToolBase : ToolBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new tool with the specified key.
		/// </summary>
		protected PopupToolBase(string key) : base(key)
		{
		}

		/// <summary>
		/// Constructor used when deserializing.
		/// </summary>
		protected PopupToolBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion //Constructors

		#region OwnerIsApplicationMenu2010NavigationMenu

		/// <summary>
		/// Returns true if the tool is on the Tools of an application menu's navigation menu.
		/// </summary>
		internal bool OwnerIsApplicationMenu2010NavigationMenu
		{
			get
			{
				ToolsCollection tools = this.ParentCollection as ToolsCollection;

				return tools != null && tools.Owner is NavigationMenu;
			}
		}

		#endregion //OwnerIsApplicationMenu2010NavigationMenu
	}

	#endregion //PopupToolBase

	#region PopupMenuTool

	/// <summary>
	/// A tool that drops down a menu of other tools.
	/// </summary>
	[Serializable]
	public class PopupMenuTool : PopupToolBase
	{
		#region Member Variables

		[NonSerialized]
		private ToolsCollection tools;

		#endregion //Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="PopupMenuTool"/> with a specified key.
		/// </summary>
		public PopupMenuTool(string key) : base(key)
		{
		}

		/// <summary>
		/// Constructor used when deserializing.
		/// </summary>
		protected PopupMenuTool(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion //Constructors

		#region Tools

		/// <summary>
		/// The tools on the menu.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolsCollection Tools
		{
			get
			{
				if (this.tools == null)
					this.tools = new ToolsCollection(this);

				return this.tools;
			}
		}

		#endregion //Tools

		#region Clone

		/// <summary>
		/// Creates a copy of the tool.
		/// </summary>
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			PopupMenuTool clone = new PopupMenuTool(this.Key);
			clone.InitializeFrom(this, cloneNewInstance);
			return clone;
		}

		#endregion //Clone
	}

	#endregion //PopupMenuTool
}
