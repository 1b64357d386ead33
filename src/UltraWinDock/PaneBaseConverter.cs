/*
 * Lets a designer persist a dockable pane as a constructor call. CanConvertTo reports
 * InstanceDescriptor support, and ConvertTo builds one from the pane's own constructor taking
 * (Guid, Guid, int, Guid, int), passing its internal id and its floating and docked parent ids and
 * indexes; other cases go to the expandable-object base.
 */
using System;
using System.Text;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Reflection;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	#region PaneBaseConverter

	public class PaneBaseConverter : ExpandableObjectConverter
    {
		#region CanConvertTo
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor))
				return true;
			
			return base.CanConvertTo(context, destinationType);
		}
		#endregion CanConvertTo

		#region ConvertTo
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
				throw new ArgumentNullException(SR.GetString("LE_V2_Exception_20"));
  
			if (destinationType == typeof(InstanceDescriptor) 
				&& value is DockablePaneBase)
            {
				DockablePaneBase pane = (DockablePaneBase)value;
				// The lookup uses the value's runtime type, so each pane subclass needs that exact
				// signature.
				ConstructorInfo ctorInfo = value.GetType().GetConstructor(
					new Type[] {
						typeof(Guid), 
						typeof(Guid), 
						typeof(int), 
						typeof(Guid), 
						typeof(int) 
					}
				);
                // Without such a constructor, conversion falls through to the base converter.
                if (ctorInfo != null)
                {
                    // Passing false marks the descriptor incomplete, so serializers still write
                    // the pane's other properties.
                    return new InstanceDescriptor(ctorInfo,
                        new object[] {
							pane.InternalId, 
							pane.ParentFloatingId,
							pane.ParentFloatingIndex,
							pane.ParentDockedId,
							pane.ParentDockedIndex
						},
                        false
                    );
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
		#endregion ConvertTo

	}

	#endregion PaneBaseConverter
}
