/*
 * Builds trace text for UI Automation calls from the caller's type name and method name, adds
 * whether invoke is required for proxy calls, then reads the arguments as name/value pairs.
 */
using System;
using System.Diagnostics;

namespace Infragistics.Win.UIAutomation {
	internal class DebugOutput {
		/// <summary>
		/// Calls are removed at compile time unless DEBUG_OUTPUT_UIA_ON is defined, so their
		/// argument expressions are not evaluated either.
		/// </summary>
		[Conditional("DEBUG_OUTPUT_UIA_ON")]
		internal static void ProxyMethod(
			object caller, 
			string methodName, 
			bool invokeRequired,
			params object[] args) {
				string parms = string.Format("{0}.{1}",
					caller.GetType().Name, 
					methodName);
				if (invokeRequired) {
					parms = parms + "(INVOKEREQUIRED)";
				} else {
					parms = parms + "(NO INVOKE REQUIRED)";
				} // if-else

				if (args != null && args.Length > 0) {
					// Names and values alternate in args, so its length must be even; i steps by
					// two.
					for (int i = 0; i < args.Length; i=i+2) {
						string name = args[i].ToString();
						object val = args[i+1];
						Int32 propid;
						string text;
						// An Int32 named propertyId becomes the name from
						// Utilities.GetPropertyName followed by the number in parentheses.
						if ((name == "propertyId") && (val is Int32)) {
							propid = (int)args[i + 1];
							text = string.Format("{0} ({1})",
								Utilities.GetPropertyName(propid),
								propid);
						} else {
							text = val.ToString();
						}
					} // for (i...)
				} // if (...)
		} // ProxyMethod(...)

		/// <summary>
		/// Same formatting as ProxyMethod, without the invoke-required marker.
		/// </summary>
		[Conditional("DEBUG_OUTPUT_UIA_ON")]
		internal static void StubMethod(
			object caller, 
			string methodName,
			params object[] args) {
				string parms = string.Format("{0}.{1}",
					caller.GetType().Name, 
					methodName);

				if (args != null && args.Length > 0) {
					for (int i = 0; i < args.Length; i=i+2) {
						string name = args[i].ToString();
						object val = args[i+1];
						Int32 propid;
						string text;
						if ((name == "propertyId") && (val is Int32)) {
							propid = (int)args[i + 1];
							text = string.Format("{0} ({1})",
								Utilities.GetPropertyName(propid),
								propid);
						} else {
							text = val.ToString();
						}
					} // for (i...)
				} // if (...)
		} // StubMethod(...)
	} // class DebugOutput
} // namespace
