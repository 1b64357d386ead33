/*
 * Forwards resource lookups through a static class: the customizer comes from ToolbarResources,
 * while string and object lookups go to SharedResources.
 */
using System;
using System.Text;
using System.Resources;

using Infragistics.Shared;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace Infragistics.Win.UltraWinToolbars
{ 
    [System.Runtime.InteropServices.ComVisible(false)] 
    public sealed class Resources
    {
        /// <summary>
        /// The private constructor means no instance can be created outside the class.
        /// </summary>
        private Resources() {}

        public static ResourceCustomizer Customizer { get { return ToolbarResources.Customizer; } }

        /// <summary>
        /// The args array is passed on to SharedResources as received.
        /// </summary>
        public static string GetString(string name, params Object[] args) { return SharedResources.GetString(name, args); }
        public static string GetString(string name) { return SharedResources.GetString(name); }
        public static Object GetObject(string name) { return SharedResources.GetObject(name); }
    }
}
