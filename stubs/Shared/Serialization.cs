// Stand-in for the shared framework's serialization helpers (Infragistics.Shared.Serialization.Utils).
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// Writes and reads property values of ISerializable objects.
	/// </summary>
	public static partial class Utils
	{
		/// <summary>
		/// Adds the value to the serialization info under the name.
		/// </summary>
		public static void SerializeProperty(SerializationInfo info, string name, object value)
		{
			info.AddValue(name, value);
		}

		/// <summary>
		/// Returns the value of the entry converted to the type, or the default when it cannot be converted.
		/// </summary>
		public static object DeserializeProperty(SerializationEntry entry, Type type, object defaultValue)
		{
			object value = entry.Value;
			if (value == null)
				return defaultValue;

			if (type == null || type.IsInstanceOfType(value))
				return value;

			try
			{
				if (type.IsEnum)
				{
					if (value is string)
						return Enum.Parse(type, (string)value);

					return Enum.ToObject(type, value);
				}

				if (value is string)
				{
					TypeConverter converter = TypeDescriptor.GetConverter(type);
					if (converter != null && converter.CanConvertFrom(typeof(string)))
						return converter.ConvertFromInvariantString((string)value);
				}

				if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
					return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
			}

			return defaultValue;
		}
	}
}
