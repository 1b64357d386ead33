/*
 * Lets the designer expand SpellCheckerSettings in the property grid and write it into generated
 * code as a constructor call. ConvertTo builds an InstanceDescriptor for the constructor that
 * takes one bool, passing Enabled. Other targets, and values that are not SpellCheckerSettings,
 * fall through to the base converter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Shows <see cref="SpellCheckerSettings"/> as an expandable object and writes it in designer
	/// code through its constructor.
	/// </summary>
	internal class SpellCheckerSettingsConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			if ( destinationType == typeof( InstanceDescriptor ) )
				return true;

			return base.CanConvertTo( context, destinationType );
		}

		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			SpellCheckerSettings settings = value as SpellCheckerSettings;

			if ( destinationType == typeof( InstanceDescriptor ) && settings != null )
			{
				// Only Enabled is passed on, so any other setting is left at the constructor's
				// value.
				ConstructorInfo ctor = typeof( SpellCheckerSettings ).GetConstructor( new Type[] { typeof( bool ) } );
				return new InstanceDescriptor( ctor, new object[] { settings.Enabled } );
			}

			return base.ConvertTo( context, culture, value, destinationType );
		}
	}
}
