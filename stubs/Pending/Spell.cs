// Stand-ins, pending their owners' versions, for the editor pieces and editor controls that the spell checker only names.
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An object that edits through a text box.
	/// </summary>
	public interface IProvideTextBox
	{
		/// <summary>
		/// The text box.
		/// </summary>
		TextBoxBase TextBox { get; }
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A control that edits its value through an embeddable editor.
	/// </summary>
	public abstract class TextEditorControlBase : Control
	{
		/// <summary>
		/// The control's editor.
		/// </summary>
		public abstract EmbeddableEditorBase Editor { get; }

		/// <summary>
		/// True while the editor is in edit mode.
		/// </summary>
		public bool IsInEditMode
		{
			get { return this.Editor != null && this.Editor.IsInEditMode; }
		}
	}
}

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// An editor control for formatted text.
	/// </summary>
	public class UltraFormattedTextEditor : Control
	{
		private FormattedTextEditInfo editInfo = new FormattedTextEditInfo();

		/// <summary>
		/// The editing state.
		/// </summary>
		public FormattedTextEditInfo EditInfo
		{
			get { return this.editInfo; }
		}

		/// <summary>
		/// True while the editor is in edit mode.
		/// </summary>
		public bool IsInEditMode
		{
			get { return this.editInfo.Editor != null && this.editInfo.Editor.IsInEditMode; }
		}
	}

	/// <summary>
	/// The editing state of an <see cref="UltraFormattedTextEditor"/>.
	/// </summary>
	public class FormattedTextEditInfo
	{
		/// <summary>
		/// The editor, or null.
		/// </summary>
		public EmbeddableEditorBase Editor
		{
			get { return null; }
		}
	}
}

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// Helpers for the application styling of controls.
	/// </summary>
	public static partial class StyleUtilities
	{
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
