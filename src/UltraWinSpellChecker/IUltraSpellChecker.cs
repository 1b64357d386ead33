using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// What an embeddable editor asks of the spell checker that checks it.
	/// </summary>
	public interface IUltraSpellChecker
	{
		/// <summary>
		/// Called when the editor enters edit mode.
		/// </summary>
		void OnEnterEditMode( EmbeddableEditorBase editor );

		/// <summary>
		/// Called when the editor exits edit mode.
		/// </summary>
		void OnExitEditMode( EmbeddableEditorBase editor, bool forceExit, bool applyChanges );

		/// <summary>
		/// Returns the suggestion menu items for the error at the location in the target.
		/// </summary>
		MenuItemDefinition[] GetContextMenuItemsAt( object spellCheckTarget, Point location );

		/// <summary>
		/// Draws the underlines of the target's errors.
		/// </summary>
		void DrawErrors( object spellCheckTarget, ref UIElementDrawParams drawParams );
	}
}
