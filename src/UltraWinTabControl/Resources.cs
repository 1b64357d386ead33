namespace Infragistics.Win.UltraWinTabControl {
    using Infragistics.Shared;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// A class that facilitates access to the localized resources associated with this controls.
    /// This class has methods  that would allow users to customize resources and get specific resources.
    /// <seealso cref="Infragistics.Shared.ResourceCustomizer"/>
    /// <seealso cref="GetString(string)"/>
    /// <see cref="GetString(string)"/>
    /// <seealso cref="GetString(string, params object[])"/>
    /// <seealso cref="ResourceCustomizer"/>
    /// </summary>
    [ComVisible(false)]
    public sealed class Resources {
        
        /// <summary>
        /// The constructor is private so the class is never instantiated; every member is static
        /// and is reached through the type name.
        /// </summary>
        private Resources() {
        }

        /// <summary>
        /// Returns the managed string associated with the <paramref name="name"/> key.  Format arguments <paramref name="args"/> will be applied after the string is loaded. 
        /// </summary>
        /// <param name="name">The key to reference the string.</param>
        /// <param name="args">Optional arguments to apply formatting to the managed string.</param>
        public static string GetString(string name, params object[] args) {
            // An object[] passed as args becomes the argument list itself rather than a single
            // argument, and passing null for args hands null through rather than an empty array.
            return  global::Infragistics.Shared.di.GetString(name, args);
        }

        /// <summary>
        /// Returns the managed string associated with the <paramref name="name"/> key.
        /// </summary>
        /// <param name="name">The key to reference the string.</param>
        public static string GetString(string name) {
            // C# binds a call with only a key to this overload rather than to the params form with
            // an empty array.
            return  global::Infragistics.Shared.di.GetString(name);
        }

        /// <summary>
        /// Returns the managed object associated with the <paramref name="name"/> key.
        /// </summary>
        /// <param name="name">The key to reference the object.</param>
        public static object GetObject(string name) {
            return  global::Infragistics.Shared.di.GetObject(name);
        }

        /// <summary>
        /// Returns the ResourceCustomizer for this control which is used to customize the resources.  
        /// </summary>
        /// <seealso cref="Infragistics.Shared.ResourceCustomizer"/>
        public static ResourceCustomizer Customizer {
            get {
                // Nothing is cached here; each read returns whatever dg.Customizer returns at that
                // moment.
                return  dg.Customizer;
            }
        }
    }
}
