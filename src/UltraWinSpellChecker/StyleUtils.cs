using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Reads the spell checker's styled properties through its component role, with a cache slot
	/// for each of them.
	/// </summary>
	internal static class StyleUtils
	{
		#region Constants

		internal const string RoleName = "UltraSpellChecker";
		internal const int CustomPropertyCount = 2;

		#endregion //Constants

		#region CustomProperty

		internal enum CustomProperty : int
		{
			UnderlineSpellingErrorColor = 0,
			UnderlineSpellingErrorStyle = 1,
		}

		#endregion //CustomProperty

		#region GetResolutionOrder

		/// <summary>
		/// Returns the order in which style and control values apply; control values only without a role.
		/// </summary>
		internal static ResolutionOrderInfo GetResolutionOrder( UltraSpellChecker spellChecker )
		{
			ComponentRole role = spellChecker == null ? null : spellChecker.ComponentRole;
			return ComponentRole.GetResolutionOrderInfo( role );
		}

		#endregion //GetResolutionOrder

		#region GetCachedPropertyVal

		/// <summary>
		/// Returns the cached value of the property, resolving and caching it first if needed. The
		/// result is never null: an unset value gives resolveVal.
		/// </summary>
		internal static object GetCachedPropertyVal( UltraSpellChecker spellChecker, CustomProperty prop,
			object controlVal, object defVal, object resolveVal )
		{
			ComponentRole role = spellChecker == null ? null : spellChecker.ComponentRole;

			object val;
			if ( role != null && role.GetCachedProperty( (int)prop, out val ) && val != null )
				return val;

			if ( role == null )
				return ResolveValue( controlVal, defVal, resolveVal );

			string propertyName = prop.ToString();
			object styleValue = role.HasProperty( propertyName ) ? role.GetProperty( propertyName ) : null;

			val = role.CachePropertyValue( styleValue, controlVal, defVal, resolveVal, (int)prop );
			return val ?? ResolveValue( controlVal, defVal, resolveVal );
		}

		private static object ResolveValue( object val, object defVal, object resolveVal )
		{
			if ( val == null || object.Equals( val, defVal ) )
				return resolveVal;

			return val;
		}

		#endregion //GetCachedPropertyVal

		#region DirtyCachedPropertyVals

		/// <summary>
		/// Clears the cached values, so the next read resolves them again.
		/// </summary>
		internal static void DirtyCachedPropertyVals( UltraSpellChecker spellChecker )
		{
			ComponentRole role = spellChecker == null ? null : spellChecker.ComponentRole;
			if ( role != null )
				role.ClearCachedPropertyValues();
		}

		#endregion //DirtyCachedPropertyVals
	}
}
