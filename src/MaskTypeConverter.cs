using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Type converter of input mask properties: offers the standard masks.
	/// </summary>
	public class MaskTypeConverter : StringConverter
	{
		#region Constants

		/// <summary>
		/// The standard masks with the resource keys of their descriptions.
		/// </summary>
		private static readonly string[,] StandardMasks = new string[,]
		{
			{ "###-###-####", "MaskTypeConverter_PhoneNumber" },
			{ "(###) ###-####", "MaskTypeConverter_PhoneNumberWithAreaCode" },
			{ "###-##-####", "MaskTypeConverter_SocialSecurityNumber" },
			{ "#####", "MaskTypeConverter_ZipCode" },
			{ "#####-####", "MaskTypeConverter_ZipCodePlus4" },
			{ "##/##/####", "MaskTypeConverter_Date" },
			{ "##:##", "MaskTypeConverter_Time" },
			{ "##/##/#### ##:##", "MaskTypeConverter_DateTime" },
			{ "#########", "MaskTypeConverter_Numeric" },
		};

		#endregion // Constants

		#region GetStandardMasks
		/// <summary>
		/// Returns a <see cref="MaskDescPair"/> for each standard mask.
		/// </summary>
		/// <param name="context">The context of the property.</param>
		/// <returns>The standard masks.</returns>
		public static object[] GetStandardMasks( ITypeDescriptorContext context )
		{
			int count = StandardMasks.GetLength( 0 );
			object[] masks = new object[ count ];

			for ( int i = 0; i < count; i++ )
				masks[ i ] = new MaskDescPair( StandardMasks[ i, 0 ], SR.GetString( StandardMasks[ i, 1 ] ) );

			return masks;
		}
		#endregion // GetStandardMasks

		#region Base Class Overrides

		/// <summary>
		/// True: the property has standard values.
		/// </summary>
		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		/// <summary>
		/// False: any mask may be typed.
		/// </summary>
		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return false;
		}

		/// <summary>
		/// The standard mask strings.
		/// </summary>
		public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			object[] pairs = MaskTypeConverter.GetStandardMasks( context );
			string[] masks = new string[ pairs.Length ];

			for ( int i = 0; i < pairs.Length; i++ )
				masks[ i ] = ( (MaskDescPair)pairs[ i ] ).mask;

			return new StandardValuesCollection( masks );
		}

		#endregion // Base Class Overrides

		#region MaskDescPair

		/// <summary>
		/// A mask with its description.
		/// </summary>
		public class MaskDescPair
		{
			/// <summary>
			/// The mask.
			/// </summary>
			public string mask;

			/// <summary>
			/// The description of the mask.
			/// </summary>
			public string description;

			/// <summary>
			/// Initializes a new instance of the <see cref="MaskDescPair"/> class.
			/// </summary>
			/// <param name="mask">The mask.</param>
			/// <param name="description">The description of the mask.</param>
			public MaskDescPair( string mask, string description )
			{
				this.mask = mask;
				this.description = description;
			}

			/// <summary>
			/// The description followed by the mask.
			/// </summary>
			public override string ToString()
			{
				return this.description + " (" + this.mask + ")";
			}
		}

		#endregion // MaskDescPair
	}
}
