using Infragistics;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// A utility for retrieving string and object resources.
	/// </summary>
	public class Resources
	{
		/// <summary>
		/// Private so the type cannot be instantiated; every member is static and forwards to
		/// ResourcesHelper.
		/// </summary>
		private Resources ()
		{
		}

		/// <summary>
		/// Gets the customized Resource Customizer for the library
		/// </summary>
		/// <value>The customized <see cref="Infragistics.Shared.ResourceCustomizer"/>.</value>
		public static ResourceCustomizer Customizer
		{
			get 
			{
				// Nothing is cached here; each get reads ResourcesHelper.Customizer again.
				return ResourcesHelper.Customizer;
			}
		}
  	
		/// <summary>
		/// Returns the resource string with the specified key.
		/// </summary>
		/// <param name="name">Resource key</param>
		/// <param name="args">Formatting arguments for string</param>
		/// <returns>The resource string</returns>
		public static string GetString( string name, params object[] args )
		{
			return Infragistics.Shared.ResourcesHelper.GetString( name, args );
		}

		/// <summary>
		/// Returns the resource string with the specified key.
		/// </summary>
		/// <param name="name">Resource key</param>
		/// <returns>The resource string</returns>
		public static string GetString( string name )
		{
			// A call with only a key binds to this overload rather than the params one, because C#
			// prefers the form that needs no array expansion.
			return Infragistics.Shared.ResourcesHelper.GetString( name );
		}
   
		/// <summary>
		/// Returns the object resource with the specified key.
		/// </summary>
		/// <param name="name">Resource key</param>
		/// <returns>The object resource</returns>
		public static object GetObject( string name )
		{
			return Infragistics.Shared.ResourcesHelper.GetObject( name );
		}
	}
}
