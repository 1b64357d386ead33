/*
 * Static access point for the status bar's string and object resources. GetString and GetObject
 * pass the resource name, and any format arguments, straight to SR. Customizer returns the
 * customizer held by StatusBarSR.
 */
using System;
using System.Resources;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Helper class for storing string resources.
	/// </summary>
	public class Resources
	{
	    /// <summary>
	    /// The private constructor means the class is never instantiated and is used only through
	    /// its static members.
	    /// </summary>
	    private Resources() {}
		public static Infragistics.Shared.ResourceCustomizer Customizer
		{
			get
			{
				return StatusBarSR.Customizer;
			}
		}


		/// <summary>
		/// Returns a String resource for the specified key and optional formatting arguments.
		/// </summary>
		/// <param name="name">Name of the resource </param>
		/// <param name="args">Formatting arguments</param>
		/// <returns>Returns a String resource for the specified key.</returns>
		public static string GetString(string name, params object[] args)
		{
			// The arguments are passed on to SR for formatting into the looked-up string.
			return SR.GetString(name, args);
		}

		/// <summary>
		/// Returns a String resource for the specified key.
		/// </summary>
		/// <param name="name">Name of the resource </param>
		/// <returns>Returns a String resource for the specified key.</returns>
		public static string GetString( string name )
		{
			return SR.GetString( name );
		}

		/// <summary>
		/// Returns the specified resource
		/// </summary>
		/// <param name="name">Name of the resource</param>
		/// <returns></returns>
		public static object GetObject( string name )
		{
			return SR.GetObject( name );
		}
	}
}
