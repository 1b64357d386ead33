/*
 * Static entry point for the toolbar assembly's localized strings and objects, which cannot be
 * instantiated. Every member passes straight through: the lookups go to Shared.eb and Customizer
 * goes to ds. All lookup and formatting behavior therefore comes from those members.
 */
using System.Resources;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Gets the resource string for the passed in name and formats it using the 
	/// passed in args if any are passed in.
	/// </summary>
	[ComVisibleAttribute(false)]
    public sealed class Resources
	{
		/// <summary>
		/// The private constructor means the class is used only through its static members.
		/// </summary>
		private Resources()
		{
		}

		/// <summary>
		/// The ResourceCustomizer instance associated with the Resources class.
		/// </summary>
		public static Infragistics.Shared.ResourceCustomizer Customizer
		{
			get
			{
				return ds.Customizer;
			}
		}

		/// <summary>
		/// Gets the resource string for the passed in name and formats it using the passed in args
		/// if any are passed in.
		/// </summary>
		/// <param name="name">Name of the string to retrieve.</param>
		/// <param name="args">An array of objects to format passed into a string.Format().</param>
		/// <returns>The formatted resource string.</returns>
		public static string GetString( string name, params object[] args )
		{
			// The name and arguments are passed on unchanged, so formatting and missing-name
			// handling are decided by Shared.eb.
			return Shared.eb.GetString( name, args );
		}

        /// <summary>
        /// Returns the specified resource string.
        /// </summary>
        public static string GetString(string name)
        {
            // This overload passes no format arguments, so the text comes back exactly as looked
            // up.
            return Shared.eb.GetString(name);
        }

        /// <summary>
        /// Returns the specified resource object.
        /// </summary>
        public static object GetObject(string name)
        {
            // Returns the resource as an object; the caller casts it to the expected type.
            return Shared.eb.GetObject(name);
        }
	}
}
