// Stand-in for the shared framework's resource accessors. The string tables are not part of this project:
// a string resource is its key (formatted with the arguments), and an object resource is absent.
using System;
using System.Globalization;

namespace Infragistics.Shared
{
	/// <summary>
	/// Lets an application change the text of resources at run time.
	/// </summary>
	public class ResourceCustomizer
	{
	}

	/// <summary>
	/// Looks up the shared string and object resources by key.
	/// </summary>
	public static class SR
	{
		private static ResourceCustomizer customizer = new ResourceCustomizer();

		/// <summary>
		/// The customizer of the shared resources.
		/// </summary>
		public static ResourceCustomizer Customizer
		{
			get { return customizer; }
		}

		/// <summary>
		/// Returns the string resource of the key.
		/// </summary>
		public static string GetString(string name)
		{
			return name;
		}

		/// <summary>
		/// Returns the string resource of the key, formatted with the arguments.
		/// </summary>
		public static string GetString(string name, params object[] args)
		{
			if (name == null || args == null || args.Length == 0)
				return name;

			return string.Format(CultureInfo.CurrentCulture, name, args);
		}

		/// <summary>
		/// Returns the object resource of the key.
		/// </summary>
		public static object GetObject(string name)
		{
			return null;
		}
	}

	/// <summary>
	/// Resource accessor of the shared assembly.
	/// </summary>
	public static class ResourcesHelper
	{
		/// <summary>
		/// The customizer of the resources.
		/// </summary>
		public static ResourceCustomizer Customizer
		{
			get { return SR.Customizer; }
		}

		/// <summary>
		/// Returns the string resource of the key.
		/// </summary>
		public static string GetString(string name)
		{
			return SR.GetString(name);
		}

		/// <summary>
		/// Returns the string resource of the key, formatted with the arguments.
		/// </summary>
		public static string GetString(string name, params object[] args)
		{
			return SR.GetString(name, args);
		}

		/// <summary>
		/// Returns the object resource of the key.
		/// </summary>
		public static object GetObject(string name)
		{
			return SR.GetObject(name);
		}
	}

	/// <summary>
	/// Resource accessor.
	/// </summary>
	internal static class an
	{
		internal static string GetString(string name)
		{
			return SR.GetString(name);
		}
	}

	/// <summary>
	/// Resource accessor.
	/// </summary>
	internal static class di
	{
		internal static ResourceCustomizer Customizer
		{
			get { return SR.Customizer; }
		}

		internal static string GetString(string name)
		{
			return SR.GetString(name);
		}

		internal static string GetString(string name, params object[] args)
		{
			return SR.GetString(name, args);
		}

		internal static object GetObject(string name)
		{
			return SR.GetObject(name);
		}
	}

	/// <summary>
	/// Resource accessor.
	/// </summary>
	internal static class eb
	{
		internal static string GetString(string name)
		{
			return SR.GetString(name);
		}

		internal static string GetString(string name, params object[] args)
		{
			return SR.GetString(name, args);
		}

		internal static object GetObject(string name)
		{
			return SR.GetObject(name);
		}
	}
}
