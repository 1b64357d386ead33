// Stand-in for the AppStyling property cache: a fixed number of slots holding resolved style values.
using System;

namespace Infragistics.Win.AppStyling
{
	/// <summary>Holds resolved style property values by index.</summary>
	public class StylePropertyCache
	{
		private object[] values;
		private bool[] cached;

		/// <summary>Creates a cache with the given number of slots.</summary>
		public StylePropertyCache(int count)
		{
			this.values = new object[count];
			this.cached = new bool[count];
		}

		/// <summary>Stores a value.</summary>
		public void CachePropertyValue(int index, object value)
		{
			if (index < 0 || index >= this.values.Length)
				return;

			this.values[index] = value;
			this.cached[index] = true;
		}

		/// <summary>Returns true and the value if one is stored.</summary>
		public bool GetCachedProperty(int index, out object value)
		{
			if (index < 0 || index >= this.values.Length || !this.cached[index])
			{
				value = null;
				return false;
			}

			value = this.values[index];
			return true;
		}

		/// <summary>Drops all stored values.</summary>
		public void ClearCachedPropertyValues()
		{
			Array.Clear(this.values, 0, this.values.Length);
			Array.Clear(this.cached, 0, this.cached.Length);
		}
	}
}
