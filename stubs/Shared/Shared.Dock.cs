// Stand-ins for the Shared pieces only the dock manager calls: the LocalText resource accessor and the event manager's group checks.
using System;

namespace Infragistics.Shared
{
	/// <summary>Looks up localized text by key; the table is not here, so the key is returned.</summary>
	internal static class LocalText
	{
		/// <summary>Returns the text for the key.</summary>
		internal static string GetString(string key)
		{
			return SR.GetString(key);
		}
	}

	public abstract partial class EventManagerBase
	{
		/// <summary>True if any of the events is enabled.</summary>
		protected bool IsEnabled(int[] eventIds)
		{
			foreach (int id in eventIds)
			{
				if (this.IsEnabled(id))
					return true;
			}

			return false;
		}

		/// <summary>Enables or disables the events.</summary>
		protected void SetEnabled(int[] eventIds, bool enabled)
		{
			foreach (int id in eventIds)
				this.SetEnabled(id, enabled);
		}
	}
}
