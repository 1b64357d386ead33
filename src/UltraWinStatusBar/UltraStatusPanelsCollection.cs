using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// The panels of an UltraStatusBar, from left to right.
	/// </summary>
	public class UltraStatusPanelsCollection : KeyedSubObjectsCollectionBase
	{
		#region Private Members

		private UltraStatusBar statusBar;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates the collection of the status bar.
		/// </summary>
		internal UltraStatusPanelsCollection(UltraStatusBar statusBar)
		{
			this.statusBar = statusBar;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// False: panels can be added and removed.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// The panel at the index.
		/// </summary>
		public UltraStatusPanel this[int index]
		{
			get { return (UltraStatusPanel)this.GetItem(index); }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Adds a new text panel.
		/// </summary>
		public UltraStatusPanel Add()
		{
			return this.Add((string)null);
		}

		/// <summary>
		/// Adds a new text panel with the key.
		/// </summary>
		public UltraStatusPanel Add(string key)
		{
			UltraStatusPanel panel = new UltraStatusPanel(key);
			this.Add(panel);
			return panel;
		}

		/// <summary>
		/// Adds the panel at the end.
		/// </summary>
		public int Add(UltraStatusPanel panel)
		{
			if (panel == null)
				throw new ArgumentNullException("panel");

			int index = this.InternalAdd(panel);
			this.Attach(panel);
			return index;
		}

		/// <summary>
		/// Returns an enumerator of the panels.
		/// </summary>
		public new PanelsEnumerator GetEnumerator()
		{
			return new PanelsEnumerator(this);
		}

		private void Attach(UltraStatusPanel panel)
		{
			panel.InitStatusBar(this.statusBar);
			panel.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange(PropertyIds.Panels);
		}

		private void Detach(UltraStatusPanel panel)
		{
			panel.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			panel.InitStatusBar(null);
		}

		#endregion //Methods

		#region Base Class Overrides

		/// <summary>
		/// Room for a few panels.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 5; }
		}

		/// <summary>
		/// An array of panels.
		/// </summary>
		protected override object[] CreateArray()
		{
			return new UltraStatusPanel[this.Count];
		}

		/// <summary>
		/// Hands the change of a panel on.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(PropertyIds.Panels, propChange);
		}

		/// <summary>
		/// Releases the panels.
		/// </summary>
		protected override void OnDispose()
		{
			foreach (UltraStatusPanel panel in this.All)
			{
				this.Detach(panel);
				panel.Dispose();
			}

			this.InternalClear();
			base.OnDispose();
		}

		#endregion //Base Class Overrides
	}
}
