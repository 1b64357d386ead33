/*
 * Exposes static string and object resource lookups, each forwarding to a shared helper, with the
 * customizer read from a provider on every access.
 */
namespace Infragistics.Win.UltraWinStatusBar
{
    public class Resources
    {
        /// <summary>
        /// The private constructor stops instances, so the class is used only through its static
        /// members.
        /// </summary>
        private Resources(){}
		
		public static Infragistics.Shared.ResourceCustomizer Customizer
		{
            get { return ResourceCustomizerProvider.Customizer; }
		}

		public static string GetString( string name, params object[] args )
		{
			return Infragistics.Shared.ResourceHelper.GetString(name, args);
		}

		public static string GetString( string name )
		{
            return Infragistics.Shared.ResourceHelper.GetString(name);
		}

		public static object GetObject( string name )
		{
            return Infragistics.Shared.ResourceHelper.GetObject(name);
		}
    }
}
