/*
 * Walks a DockablePanesCollection lazily and returns only the panes that ShouldSerialize accepts.
 * The filter applies only while the manager is in design mode and serializing; inherited control
 * panes are then skipped.
 */
using System;
using System.Collections;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Enumerates the panes of a <see cref="DockablePanesCollection"/> that are written when the manager serializes.
	/// </summary>
	public class SerializablePaneEnumerator : IEnumerator
	{
		private DockablePanesCollection collection;
		private UltraDockManager manager;
		/// <summary>
		/// -1 means positioned before the first pane; Reset returns here.
		/// </summary>
		private int index = -1;

		/// <exception cref="ArgumentNullException"><paramref name="collection"/> is null</exception>
		public SerializablePaneEnumerator(DockablePanesCollection collection, UltraDockManager manager)
		{
			if (null == collection)
				throw new ArgumentNullException();

			this.collection = collection;
			this.manager = manager;
		}

		bool IEnumerator.MoveNext()
		{
			// The scan starts after the current match, and index moves only when a pane passes the
			// filter.
			int i = this.index;

			while (++i < this.collection.Count)
			{
				DockablePaneBase pane = this.collection[i];

				if (this.ShouldSerialize(pane))
				{
					this.index = i;
					return true;
				}
			}

			return false;
		}

		object IEnumerator.Current
		{
			get { return this.collection[this.index]; }
		}

		void IEnumerator.Reset()
		{
			this.index = -1;
		}

		private bool ShouldSerialize(DockablePaneBase pane)
		{
			// With no manager, or outside design-time serialization, every pane is enumerated.
			if (this.manager == null || !this.manager.IsDesignMode || !this.manager.IsSerializing)
				return true;

			DockableControlPane controlPane = pane as DockableControlPane;

			// Panes other than control panes are always included.
			return controlPane == null || !this.manager.IsInheritedPane(controlPane);
		}
	}
}
