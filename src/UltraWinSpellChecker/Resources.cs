#region Using directives

using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// A helper class for getting the localized strings for the <see cref="UltraSpellChecker"/> and related classes.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class Resources
	{
		/// <summary>
		/// The private constructor stops callers from creating instances, so the class is used only
		/// through its static members.
		/// </summary>
		private Resources() {}

		/// <summary>
		/// Returns the ResourceCustomizer instance which allows 
		/// changing the default string resources. The ResourceCustomizer 
		/// instance is the same ResourceCustomizer instance for all UI 
		/// components for a specific app domain.
		/// </summary>
		public static ResourceCustomizer Customizer
		{
			get
			{
				// Every access returns the shared customizer, so changes made through it are not
				// limited to this component.
				return SR.Customizer;
			}
		}

		/// <summary>
		/// Returns a formatted localized string resource.
		/// </summary>
		/// <param name="name">The Name of the resource to look up</param>
		/// <param name="args">Format string parameters</param>
		/// <returns>A string resource</returns>
		public static string GetString( string name , params object[] args )
		{ 
			// The name and args are passed straight through, so formatting and missing-name
			// behaviour are those of SR.
			return Infragistics.Shared.SR.GetString( name , args );
		}

		/// <summary>
		/// Returns a localized string resource.
		/// </summary>
		/// <param name="name">The Name of the resource to look up</param>
		/// <returns>A string resource</returns>
		public static string GetString( string name )
		{ 
			return Infragistics.Shared.SR.GetString( name ); 
		}

		/// <summary>
		/// Returns a localized object resource.
		/// </summary>
		/// <param name="name">The Name of the resource to look up</param>
		/// <returns>A string resource</returns>
		public static object GetObject( string name )
		{ 
			// Use this method for resources that are not strings. The caller casts the result to
			// the expected type.
			return Infragistics.Shared.SR.GetObject( name ); 
		}
	}
}
