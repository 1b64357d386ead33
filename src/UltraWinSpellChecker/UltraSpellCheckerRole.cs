using System;
using System.Runtime.InteropServices;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Binds one spell checker to the application styling system and forwards style changes to it.
	/// </summary>
	[ComVisible(false)]
	public class UltraSpellCheckerRole : ComponentRole
	{
		private UltraSpellChecker spellChecker;

		/// <summary>
		/// Initializes a new <see cref="UltraSpellCheckerRole"/> for the spell checker.
		/// </summary>
		public UltraSpellCheckerRole( UltraSpellChecker spellChecker )
			: base( spellChecker, StyleUtils.RoleName )
		{
			this.spellChecker = spellChecker;

			// One cache slot for each custom property.
			this.PropertiesCacheCount = StyleUtils.CustomPropertyCount;
		}

		protected override void OnStyleChanged()
		{
			this.spellChecker.DirtyStylableElements();
		}
	}
}
