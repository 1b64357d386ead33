// Stand-in for the shared framework's serialization helpers (Infragistics.Shared.Serialization.Utils): the typed reader the colour palette calls.
using System;
using System.Runtime.Serialization;

namespace Infragistics.Shared.Serialization
{
	public static partial class Utils
	{
		/// <summary>
		/// Returns the value of the entry as T, or the default when it cannot be read.
		/// </summary>
		public static T DeserializeProperty<T>(SerializationEntry entry, T defaultValue)
		{
			return (T)DeserializeProperty(entry, typeof(T), defaultValue);
		}
	}
}
