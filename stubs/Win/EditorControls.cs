// Stand-ins for the editor pieces and editor controls that the spell checker only names.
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
