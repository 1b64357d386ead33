// Stand-in for the AppStyling helpers (StyleUtilities): resolution of a value by resolution order, and the styling
// settings handed on to child controls.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling
{
	/// <summary>Resolves values from the style and the control by resolution order.</summary>
	public static class StyleUtilities
	{
		/// <summary>
		/// Returns the first value that is not the default from the sources the order names; the fallback when none is set.
		/// </summary>
		public static object CalculateResolvedValue(ResolutionOrder order, object styleValue, object controlValue, object defaultValue, object fallbackValue)
		{
			bool styleSet = styleValue != null && !object.Equals(styleValue, defaultValue);
			bool controlSet = controlValue != null && !object.Equals(controlValue, defaultValue);

			switch (order)
			{
				case ResolutionOrder.StyleOnly:
					return styleSet ? styleValue : fallbackValue;
				case ResolutionOrder.StyleThenControl:
					return styleSet ? styleValue : controlSet ? controlValue : fallbackValue;
				default:
					return controlSet ? controlValue : fallbackValue;
			}
		}

		/// <summary>
		/// Hands the styling settings to the component roles of the parent's child controls, except
		/// the excluded ones; with recursive set, to all descendants.
		/// </summary>
		public static void SynchronizeComponentRoleSettingsOnChildren(Control parent, bool useAppStyling, string styleSetName,
			bool recursive, string styleLibraryName, Control[] exclude)
		{
			foreach (Control control in parent.Controls)
			{
				if (exclude != null && Array.IndexOf(exclude, control) >= 0)
					continue;

				ISupportAppStyling stylable = control as ISupportAppStyling;
				if (stylable != null && stylable.ComponentRole != null)
				{
					stylable.ComponentRole.Enabled = useAppStyling;
					stylable.ComponentRole.StyleSetName = styleSetName;
					stylable.ComponentRole.StyleLibraryName = styleLibraryName;
				}

				if (recursive)
					SynchronizeComponentRoleSettingsOnChildren(control, useAppStyling, styleSetName, true, styleLibraryName, exclude);
			}
		}
	}
}
