// Stand-ins, pending their owners' versions, for the editor framework and editor controls that the spell checker only names.
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An editor that can be embedded in a host element.
	/// </summary>
	public abstract class EmbeddableEditorBase
	{
		/// <summary>
		/// Occurs after the editor left edit mode.
		/// </summary>
		public event EventHandler AfterExitEditMode;

		/// <summary>
		/// The element being edited, or null.
		/// </summary>
		public virtual EmbeddableUIElementBase ElementBeingEdited
		{
			get { return null; }
		}

		/// <summary>
		/// True while the editor is in edit mode.
		/// </summary>
		public virtual bool IsInEditMode
		{
			get { return false; }
		}

		/// <summary>
		/// True if the editor's text can be spell checked.
		/// </summary>
		public virtual bool SupportsSpellChecking
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the object whose text is spell checked while editing.
		/// </summary>
		public virtual object GetSpellCheckTarget()
		{
			return null;
		}

		/// <summary>
		/// Raises AfterExitEditMode.
		/// </summary>
		protected virtual void OnAfterExitEditMode(EventArgs e)
		{
			if (this.AfterExitEditMode != null)
				this.AfterExitEditMode(this, e);
		}
	}

	/// <summary>
	/// The element that hosts an embeddable editor.
	/// </summary>
	public abstract class EmbeddableUIElementBase : UIElement
	{
		/// <summary>
		/// Creates the element under the parent.
		/// </summary>
		protected EmbeddableUIElementBase(UIElement parent) : base(parent)
		{
		}

		/// <summary>
		/// The editor of the element.
		/// </summary>
		public abstract EmbeddableEditorBase Editor { get; }

		/// <summary>
		/// True if the editor stays in edit mode.
		/// </summary>
		public virtual bool IsEditorAlwaysInEditMode
		{
			get { return false; }
		}
	}

	/// <summary>
	/// A control embedded in an element.
	/// </summary>
	public interface IEmbeddedControl
	{
		/// <summary>
		/// The element that owns the control.
		/// </summary>
		UIElement OwningElement { get; }
	}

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

	/// <summary>
	/// The text box an editor shows while editing.
	/// </summary>
	public class EmbeddableTextBox : TextBox, IEmbeddedControl
	{
		private UIElement owningElement;

		UIElement IEmbeddedControl.OwningElement
		{
			get { return this.owningElement; }
		}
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
