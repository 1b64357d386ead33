using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinDock.Serialization
{
	/// <summary>
	/// Binds the types of a saved layout to the types of this assembly, whatever assembly version wrote the layout.
	/// </summary>
	public class Binder : SerializationBinder
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Binder"/> class.
		/// </summary>
		public Binder()
		{
		}

		/// <summary>
		/// Returns the type of this assembly with the given name, or the type as named in the stream.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			Assembly assembly = typeof(Binder).Assembly;
			Type type = assembly.GetType(typeName, false);

			if (type != null)
				return type;

			return Type.GetType(string.Format("{0}, {1}", typeName, assemblyName), false);
		}
	}
}
