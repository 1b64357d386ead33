/*
 * Collections of tools. A collection belongs to the toolbars manager (its root tools), to an area
 * of an application menu or to a popup menu tool, and gives its tools their toolbars manager.
 * Adding a tool initializes it with the collection; an application menu area hears of tools added
 * to its collection.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Collections;

	#region ToolsCollectionBase

	/// <summary>
	/// Base class of the collections of tools.
	/// </summary>
	public abstract class ToolsCollectionBase : IEnumerable
	{
		#region Member Variables

		private ArrayList tools = new ArrayList();

		#endregion //Member Variables

		#region Constructor

		internal ToolsCollectionBase()
		{
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The number of tools.
		/// </summary>
		public int Count
		{
			get { return this.tools.Count; }
		}

		/// <summary>
		/// The tool at the index.
		/// </summary>
		public ToolBase this[int index]
		{
			get { return (ToolBase)this.tools[index]; }
		}

		/// <summary>
		/// The toolbars manager the tools belong to, or null.
		/// </summary>
		public abstract UltraToolbarsManager ToolbarsManager { get; }

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Returns the index of the tool, or -1.
		/// </summary>
		public int IndexOf(ToolBase tool)
		{
			return this.tools.IndexOf(tool);
		}

		/// <summary>
		/// Returns an enumerator over the tools.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.tools.GetEnumerator();
		}

		internal int AddTool(ToolBase tool)
		{
			if (tool == null)
				throw new ArgumentNullException("tool");

			int index = this.tools.Add(tool);
			tool.Initialize(this);
			this.OnToolAdded(tool);
			return index;
		}

		/// <summary>
		/// Called after a tool was added.
		/// </summary>
		internal virtual void OnToolAdded(ToolBase tool)
		{
		}

		#endregion //Methods
	}

	#endregion //ToolsCollectionBase

	#region ToolsCollection

	/// <summary>
	/// A collection of tools owned by the toolbars manager, an application menu area or a popup menu tool.
	/// </summary>
	public class ToolsCollection : ToolsCollectionBase
	{
		#region Member Variables

		private object owner;

		#endregion //Member Variables

		#region Constructor

		internal ToolsCollection(object owner)
		{
			this.owner = owner;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The object that owns the collection.
		/// </summary>
		internal object Owner
		{
			get { return this.owner; }
		}

		/// <summary>
		/// The toolbars manager the tools belong to, or null.
		/// </summary>
		public override UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if (this.owner is UltraToolbarsManager)
					return (UltraToolbarsManager)this.owner;

				if (this.owner is ApplicationMenuAreaBase)
					return ((ApplicationMenuAreaBase)this.owner).ToolbarsManager;

				if (this.owner is ToolBase)
					return ((ToolBase)this.owner).ToolbarsManager;

				return null;
			}
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Adds a tool and returns its index.
		/// </summary>
		public int Add(ToolBase tool)
		{
			return this.AddTool(tool);
		}

		internal override void OnToolAdded(ToolBase tool)
		{
			ApplicationMenuAreaBase area = this.owner as ApplicationMenuAreaBase;

			if (area != null)
				area.OnToolAddedToCollectionInternal(tool, this);
		}

		#endregion //Methods
	}

	#endregion //ToolsCollection
}
