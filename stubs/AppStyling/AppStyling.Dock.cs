// Stand-ins for the AppStyling pieces only the dock manager calls: resolution of a value by resolution order, value constraint bounds.
using System;

namespace Infragistics.Win.AppStyling
{
	/// <summary>Resolves values from the style and the control by resolution order.</summary>
	public static partial class StyleUtilities
	{
		/// <summary>
		/// Returns the first value that is not the default: control then style, or style then control, as the order says;
		/// the fallback when neither is set.
		/// </summary>
		public static object CalculateResolvedValue(ResolutionOrder order, object styleValue, object controlValue, object defaultValue, object fallbackValue)
		{
			bool styleSet = styleValue != null && !object.Equals(styleValue, defaultValue);
			bool controlSet = controlValue != null && !object.Equals(controlValue, defaultValue);

			switch (order)
			{
				case ResolutionOrder.ControlOnly:
					return controlSet ? controlValue : fallbackValue;
				case ResolutionOrder.StyleOnly:
					return styleSet ? styleValue : fallbackValue;
				case ResolutionOrder.StyleThenControl:
					return styleSet ? styleValue : controlSet ? controlValue : fallbackValue;
				default:
					return controlSet ? controlValue : styleSet ? styleValue : fallbackValue;
			}
		}
	}

}
