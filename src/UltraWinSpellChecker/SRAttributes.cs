using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// A description given by a resource key; the key stands for the text.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class SRDescriptionAttribute : DescriptionAttribute
	{
		public SRDescriptionAttribute( string key ) : base( key )
		{
		}
	}

	/// <summary>
	/// A category given by a resource key; the key stands for the text.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class SRCategoryAttribute : CategoryAttribute
	{
		public SRCategoryAttribute( string key ) : base( key )
		{
		}
	}
}
