// Stand-in for the Win framework's embeddable editors: the editor and owner bases, the element an editor shows a value with, and the text, option-set and time-zone editors.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	#region EmbeddableEditorArea

	/// <summary>
	/// The area of an embeddable element whose appearance is resolved.
	/// </summary>
	public enum EmbeddableEditorArea
	{
		/// <summary>The element as a whole.</summary>
		Default = 0,
		/// <summary>The filled part (a progress bar's fill).</summary>
		Fill,
		/// <summary>An area named by the custom area string.</summary>
		Custom,
	}

	#endregion //EmbeddableEditorArea

	#region IValueList

	/// <summary>
	/// A list of data values with their display texts.
	/// </summary>
	public interface IValueList
	{
		/// <summary>The items of the list.</summary>
		ValueListItemsCollection ValueListItems { get; }

		/// <summary>Returns the text of the item whose data value matches, or null; index gets its position or -1.</summary>
		string GetText(object dataValue, ref int index);
	}

	#endregion //IValueList

	#region EmbeddableEditorOwnerBase

	/// <summary>
	/// Gives an embeddable editor the value and settings of each place (owner context) it shows a value in.
	/// </summary>
	public abstract class EmbeddableEditorOwnerBase
	{
		/// <summary>Returns the value of the owner context.</summary>
		public abstract object GetValue(object ownerContext);

		/// <summary>Returns the control the owner context is shown in.</summary>
		public virtual Control GetControl(object ownerContext)
		{
			return null;
		}

		/// <summary>Returns the format and format provider of the owner context.</summary>
		public virtual void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
		{
			format = null;
			provider = null;
		}

		/// <summary>Returns the value list of the owner context, or null.</summary>
		public virtual IValueList GetValueList(object ownerContext)
		{
			return null;
		}

		/// <summary>Returns true when the owner context is drawn vertically.</summary>
		public virtual bool IsVertical(object ownerContext)
		{
			return false;
		}

		/// <summary>Returns true when the owner supplies the password character of the owner context.</summary>
		public virtual bool GetPasswordChar(object ownerContext, out char passwordChar)
		{
			passwordChar = '\0';
			return false;
		}

		/// <summary>Returns the scroll bars of the owner context's text box.</summary>
		public virtual ScrollBars GetTextBoxScrollBars(object ownerContext)
		{
			return ScrollBars.None;
		}

		/// <summary>Returns true when the owner context's text spans lines.</summary>
		public virtual bool IsMultiLine(object ownerContext)
		{
			return false;
		}

		/// <summary>Resolves the appearance of an area of the owner context; returns true when it resolved something.</summary>
		public virtual bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			return false;
		}

		/// <summary>Raised by RaiseKeyDown.</summary>
		public event KeyEventHandler KeyDown;

		/// <summary>Raises the KeyDown event.</summary>
		public virtual void RaiseKeyDown(KeyEventArgs e)
		{
			KeyEventHandler handler = this.KeyDown;
			if (handler != null)
				handler(this, e);
		}
	}

	#endregion //EmbeddableEditorOwnerBase

	#region EmbeddableEditorBase

	/// <summary>
	/// An editor that shows the values of its owner's contexts through elements and edits one of them at a time.
	/// </summary>
	public abstract class EmbeddableEditorBase : IDisposable
	{
		private EmbeddableUIElementBase elementBeingEdited;
		private object value;
		private bool disposed;

		/// <summary>Creates the editor with its default owner.</summary>
		protected EmbeddableEditorBase(EmbeddableEditorOwnerBase defaultOwner)
		{
		}

		/// <summary>The element in edit mode, or null.</summary>
		public EmbeddableUIElementBase ElementBeingEdited
		{
			get { return this.elementBeingEdited; }
		}

		/// <summary>True while an element is being edited.</summary>
		public bool IsInEditMode
		{
			get { return this.elementBeingEdited != null; }
		}

		/// <summary>The value being edited.</summary>
		public virtual object Value
		{
			get { return this.value; }
			set
			{
				if (object.Equals(this.value, value))
					return;

				this.value = value;
				this.OnValueChanged();
			}
		}

		/// <summary>The caret position of the edited text.</summary>
		public virtual int SelectionStart
		{
			get { return 0; }
			set { }
		}

		/// <summary>True when the edited text can be spell checked.</summary>
		public virtual bool SupportsSpellChecking
		{
			get { return false; }
		}

		/// <summary>Returns what a spell checker checks while editing, or null.</summary>
		public virtual object GetSpellCheckTarget()
		{
			return null;
		}

		/// <summary>Raised after edit mode is left.</summary>
		public event EventHandler AfterExitEditMode;

		/// <summary>Raised when the edited value changes.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Returns the element that shows the owner context's value, reusing the previous element where it fits.</summary>
		public abstract EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement);

		/// <summary>Returns the text the value is shown with in the owner context.</summary>
		public virtual string GetDisplayText(EmbeddableEditorOwnerBase owner, object ownerContext, object value)
		{
			if (value == null || value is DBNull)
				return string.Empty;

			string format;
			IFormatProvider provider;
			owner.GetFormatInfo(ownerContext, out format, out provider);

			IFormattable formattable = value as IFormattable;
			if (formattable != null && !string.IsNullOrEmpty(format))
				return formattable.ToString(format, provider != null ? provider : CultureInfo.CurrentCulture);

			return Convert.ToString(value, provider != null ? provider : CultureInfo.CurrentCulture);
		}

		/// <summary>Puts the element into edit mode; returns true when it is being edited.</summary>
		public bool EnterEditMode(UIElement element)
		{
			EmbeddableUIElementBase embeddable = element as EmbeddableUIElementBase;
			if (embeddable == null || embeddable.Editor != this)
				return false;

			if (this.elementBeingEdited == embeddable)
				return true;

			if (this.elementBeingEdited != null && !this.ExitEditMode(true, false))
				return false;

			this.elementBeingEdited = embeddable;
			this.value = embeddable.Owner.GetValue(embeddable.OwnerContext);
			this.OnEnterEditMode();
			embeddable.Invalidate();

			return true;
		}

		/// <summary>Leaves edit mode; returns true when the editor is out of edit mode.</summary>
		public bool ExitEditMode(bool forceExit, bool applyChanges)
		{
			if (this.elementBeingEdited == null)
				return true;

			EmbeddableUIElementBase element = this.elementBeingEdited;
			this.OnExitEditMode(applyChanges);
			this.elementBeingEdited = null;
			element.Invalidate();

			EventHandler handler = this.AfterExitEditMode;
			if (handler != null)
				handler(this, EventArgs.Empty);

			return true;
		}

		/// <summary>Called when edit mode has been entered on ElementBeingEdited.</summary>
		protected virtual void OnEnterEditMode()
		{
		}

		/// <summary>Called before ElementBeingEdited leaves edit mode.</summary>
		protected virtual void OnExitEditMode(bool applyChanges)
		{
		}

		/// <summary>Raises ValueChanged.</summary>
		protected virtual void OnValueChanged()
		{
			EventHandler handler = this.ValueChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>Leaves edit mode and releases the editor.</summary>
		public void Dispose()
		{
			if (this.disposed)
				return;

			this.ExitEditMode(true, false);
			this.disposed = true;
			this.OnDispose();
		}

		/// <summary>Releases what the editor holds.</summary>
		protected virtual void OnDispose()
		{
		}
	}

	#endregion //EmbeddableEditorBase

	#region EmbeddableUIElementBase

	/// <summary>
	/// The element through which an editor shows the value of one owner context.
	/// </summary>
	public abstract class EmbeddableUIElementBase : UIElement
	{
		private EmbeddableEditorOwnerBase owner;
		private EmbeddableEditorBase editor;
		private object ownerContext;

		/// <summary>Creates the element for the owner context.</summary>
		protected EmbeddableUIElementBase(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext)
			: base(parent)
		{
			this.editor = editor;
			this.Initialize(owner, ownerContext);
		}

		/// <summary>Points the element at another owner context.</summary>
		public void Initialize(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			this.owner = owner;
			this.ownerContext = ownerContext;
			this.DirtyChildElements(false);
		}

		/// <summary>The editor.</summary>
		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
		}

		/// <summary>The owner.</summary>
		public EmbeddableEditorOwnerBase Owner
		{
			get { return this.owner; }
		}

		/// <summary>The owner context.</summary>
		public object OwnerContext
		{
			get { return this.ownerContext; }
		}

		/// <summary>True when the element is always in edit mode.</summary>
		public virtual bool IsEditorAlwaysInEditMode
		{
			get { return false; }
		}

		/// <summary>True when this element is the one being edited.</summary>
		public bool IsInEditMode
		{
			get { return this.editor.ElementBeingEdited == this; }
		}

		/// <summary>The value shown: the edited value in edit mode, else the owner's.</summary>
		public object Value
		{
			get { return this.IsInEditMode ? this.editor.Value : this.owner.GetValue(this.ownerContext); }
		}

		/// <summary>The text the value is shown with.</summary>
		public virtual string Text
		{
			get { return this.editor.GetDisplayText(this.owner, this.ownerContext, this.Value); }
		}

		/// <summary>The owner's control.</summary>
		public override Control Control
		{
			get
			{
				Control control = this.owner != null ? this.owner.GetControl(this.ownerContext) : null;
				return control != null ? control : base.Control;
			}
		}

		/// <summary>Resolves the appearance through the owner.</summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveArea(ref appearance, ref requestedProps, EmbeddableEditorArea.Default, null);
		}

		/// <summary>Resolves the appearance of an area through the owner.</summary>
		protected internal void ResolveArea(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, string customArea)
		{
			if (this.owner != null)
				this.owner.ResolveAppearance(this.ownerContext, ref appearance, ref requestedProps, area, false, customArea);
		}

		/// <summary>Draws a text in the rectangle with the resolved appearance.</summary>
		protected internal void DrawText(ref UIElementDrawParams drawParams, string text, Rectangle rect, bool multiLine)
		{
			if (string.IsNullOrEmpty(text) || rect.Width <= 0 || rect.Height <= 0)
				return;

			Control control = this.Control;
			Font baseFont = control != null ? control.Font : Control.DefaultFont;
			Font font = drawParams.AppearanceData.CreateFont(baseFont);

			Color color = drawParams.AppearanceData.HasPropertyBeenSet(AppearancePropFlags.ForeColor)
				? drawParams.AppearanceData.GetForeColor(this.Enabled)
				: SystemColors.ControlText;

			TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter;
			flags |= multiLine ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;

			switch (drawParams.AppearanceData.TextHAlign)
			{
				case HAlign.Center:
					flags |= TextFormatFlags.HorizontalCenter;
					break;
				case HAlign.Right:
					flags |= TextFormatFlags.Right;
					break;
			}

			TextRenderer.DrawText(drawParams.Graphics, text, font != null ? font : baseFont, rect, color, flags);

			if (font != null)
				font.Dispose();
		}
	}

	#endregion //EmbeddableUIElementBase

	#region EmbeddableTextBox

	/// <summary>
	/// A control placed inside an embeddable element while it is edited.
	/// </summary>
	public interface IEmbeddedControl
	{
		/// <summary>The element the control edits.</summary>
		UIElement OwningElement { get; }
	}

	/// <summary>
	/// The text box an editor edits text in.
	/// </summary>
	public class EmbeddableTextBox : TextBox, IEmbeddedControl
	{
		private UIElement owningElement;

		/// <summary>Creates the text box for the element.</summary>
		public EmbeddableTextBox(UIElement owningElement)
		{
			this.owningElement = owningElement;
		}

		UIElement IEmbeddedControl.OwningElement
		{
			get { return this.owningElement; }
		}
	}

	#endregion //EmbeddableTextBox

	#region EditorWithText

	/// <summary>
	/// An editor that shows a value as text and edits it in a text box.
	/// </summary>
	public class EditorWithText : EmbeddableEditorBase
	{
		private ScrollBars scrollBars = ScrollBars.None;
		private EmbeddableTextBox textBox;

		/// <summary>Creates the editor with its default owner.</summary>
		public EditorWithText(EmbeddableEditorOwnerBase defaultOwner)
			: base(defaultOwner)
		{
		}

		/// <summary>The scroll bars of the text box of a multi-line editor.</summary>
		public ScrollBars ScrollBars
		{
			get { return this.scrollBars; }
			set { this.scrollBars = value; }
		}

		/// <summary>The text box while editing, or null.</summary>
		public EmbeddableTextBox TextBox
		{
			get { return this.textBox; }
		}

		/// <summary>The caret position in the text box.</summary>
		public override int SelectionStart
		{
			get { return this.textBox != null ? this.textBox.SelectionStart : 0; }
			set
			{
				if (this.textBox != null)
					this.textBox.SelectionStart = value;
			}
		}

		/// <summary>True: the text box can be spell checked.</summary>
		public override bool SupportsSpellChecking
		{
			get { return true; }
		}

		/// <summary>The text box while editing.</summary>
		public override object GetSpellCheckTarget()
		{
			return this.textBox;
		}

		/// <summary>The value list the owner context's values are shown from, or null.</summary>
		protected virtual IValueList GetValueList(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return owner.GetValueList(ownerContext);
		}

		/// <summary>The text of the value: the value list item's text, the formatted value, or password characters.</summary>
		public override string GetDisplayText(EmbeddableEditorOwnerBase owner, object ownerContext, object value)
		{
			IValueList valueList = this.GetValueList(owner, ownerContext);
			if (valueList != null)
			{
				int index = -1;
				string itemText = valueList.GetText(value, ref index);
				if (itemText != null)
					return itemText;
			}

			string text = base.GetDisplayText(owner, ownerContext, value);

			char passwordChar;
			if (owner.GetPasswordChar(ownerContext, out passwordChar) && passwordChar != '\0' && !owner.IsMultiLine(ownerContext))
				return new string(passwordChar, text.Length);

			return text;
		}

		/// <summary>Returns a text element for the owner context.</summary>
		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement)
		{
			EditorWithTextUIElement element = previousElement as EditorWithTextUIElement;
			if (element == null || element.Editor != this)
				return new EditorWithTextUIElement(parent, owner, this, ownerContext);

			element.Initialize(owner, ownerContext);
			return element;
		}

		/// <summary>Places a text box with the value over the edited element.</summary>
		protected override void OnEnterEditMode()
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			Control control = element.Control;
			if (control == null)
				return;

			EmbeddableEditorOwnerBase owner = element.Owner;
			object ownerContext = element.OwnerContext;

			this.textBox = new EmbeddableTextBox(element);
			this.textBox.BorderStyle = BorderStyle.None;
			this.textBox.Multiline = owner.IsMultiLine(ownerContext);
			this.textBox.ScrollBars = this.textBox.Multiline ? this.scrollBars : ScrollBars.None;

			char passwordChar;
			if (owner.GetPasswordChar(ownerContext, out passwordChar))
				this.textBox.PasswordChar = passwordChar;

			this.textBox.Text = base.GetDisplayText(owner, ownerContext, this.Value);
			this.Value = this.textBox.Text;
			this.textBox.Bounds = element.RectInsideBorders;
			this.textBox.TextChanged += new EventHandler(this.OnTextBoxTextChanged);

			control.Controls.Add(this.textBox);
			this.textBox.Focus();
			this.textBox.SelectAll();
		}

		/// <summary>Removes the text box.</summary>
		protected override void OnExitEditMode(bool applyChanges)
		{
			if (this.textBox == null)
				return;

			EmbeddableTextBox box = this.textBox;
			this.textBox = null;
			box.TextChanged -= new EventHandler(this.OnTextBoxTextChanged);

			Control parent = box.Parent;
			if (parent != null)
			{
				parent.Controls.Remove(box);
				if (box.Focused || parent.ContainsFocus)
					parent.Focus();
			}
			box.Dispose();
		}

		private void OnTextBoxTextChanged(object sender, EventArgs e)
		{
			this.Value = this.textBox.Text;
		}
	}

	/// <summary>
	/// The element of an EditorWithText: draws the value's text.
	/// </summary>
	public class EditorWithTextUIElement : EmbeddableUIElementBase
	{
		private const int TextPadding = 2;

		/// <summary>Creates the element.</summary>
		public EditorWithTextUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext)
			: base(parent, owner, editor, ownerContext)
		{
		}

		/// <summary>Draws the text unless the text box covers it.</summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if (this.IsInEditMode && ((EditorWithText)this.Editor).TextBox != null)
				return;

			Rectangle rect = this.RectInsideBorders;
			rect.Inflate(-TextPadding, 0);
			this.DrawText(ref drawParams, this.Text, rect, this.Owner.IsMultiLine(this.OwnerContext));
		}
	}

	#endregion //EditorWithText

	#region OptionSetEditor

	/// <summary>
	/// An editor that shows the items of the owner's value list as option buttons, the one matching the value checked.
	/// </summary>
	public class OptionSetEditor : EmbeddableEditorBase
	{
		internal const int GlyphSize = 13;

		private Point itemOrigin = Point.Empty;
		private int horizontalItemSpacing;
		private int verticalItemSpacing;
		private int textIndentation = 2;

		/// <summary>Creates the editor with its default owner.</summary>
		public OptionSetEditor(EmbeddableEditorOwnerBase defaultOwner)
			: base(defaultOwner)
		{
		}

		/// <summary>Where the first item is placed, relative to the element.</summary>
		public Point ItemOrigin
		{
			get { return this.itemOrigin; }
			set { this.itemOrigin = value; }
		}

		/// <summary>The horizontal space between items.</summary>
		public int HorizontalItemSpacing
		{
			get { return this.horizontalItemSpacing; }
			set { this.horizontalItemSpacing = value; }
		}

		/// <summary>The vertical space between items.</summary>
		public int VerticalItemSpacing
		{
			get { return this.verticalItemSpacing; }
			set { this.verticalItemSpacing = value; }
		}

		/// <summary>The space between an option button and its text.</summary>
		public int TextIndentation
		{
			get { return this.textIndentation; }
			set { this.textIndentation = value; }
		}

		/// <summary>The text of the item whose data value is the value.</summary>
		public override string GetDisplayText(EmbeddableEditorOwnerBase owner, object ownerContext, object value)
		{
			IValueList valueList = owner.GetValueList(ownerContext);
			if (valueList != null)
			{
				int index = -1;
				string text = valueList.GetText(value, ref index);
				if (text != null)
					return text;
			}

			return base.GetDisplayText(owner, ownerContext, value);
		}

		/// <summary>Returns an option-set element for the owner context.</summary>
		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement)
		{
			OptionSetEmbeddableUIElement element = previousElement as OptionSetEmbeddableUIElement;
			if (element == null || element.Editor != this)
				return new OptionSetEmbeddableUIElement(parent, owner, this, ownerContext);

			element.Initialize(owner, ownerContext);
			return element;
		}
	}

	/// <summary>
	/// The element of an OptionSetEditor: an item element for each value list item.
	/// </summary>
	public class OptionSetEmbeddableUIElement : EmbeddableUIElementBase
	{
		/// <summary>Creates the element.</summary>
		public OptionSetEmbeddableUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, OptionSetEditor editor, object ownerContext)
			: base(parent, owner, editor, ownerContext)
		{
		}

		/// <summary>Places the items in a row from ItemOrigin, wrapping to a new row where the width ends.</summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.childElementsCollection;
			this.childElementsCollection = null;

			IValueList valueList = this.Owner.GetValueList(this.OwnerContext);
			if (valueList == null)
				return;

			OptionSetEditor editor = (OptionSetEditor)this.Editor;
			Rectangle bounds = this.RectInsideBorders;
			Control control = this.Control;
			Font font = control != null ? control.Font : Control.DefaultFont;
			int itemHeight = Math.Max(OptionSetEditor.GlyphSize, font.Height);

			int x = bounds.X + editor.ItemOrigin.X;
			int y = bounds.Y + editor.ItemOrigin.Y + Math.Max(0, (bounds.Height - editor.ItemOrigin.Y - itemHeight) / 2);

			ValueListItemsCollection items = valueList.ValueListItems;
			for (int i = 0; i < items.Count; i++)
			{
				ValueListItem item = items[i];
				int width = OptionSetEditor.GlyphSize + editor.TextIndentation + TextRenderer.MeasureText(item.DisplayString, font).Width;

				if (x > bounds.X + editor.ItemOrigin.X && x + width > bounds.Right)
				{
					x = bounds.X + editor.ItemOrigin.X;
					y += itemHeight + editor.VerticalItemSpacing;
				}

				OptionSetItemUIElement itemElement = null;
				if (oldElements != null)
				{
					itemElement = UIElement.ExtractExistingElement(oldElements, typeof(OptionSetItemUIElement), true) as OptionSetItemUIElement;
				}
				if (itemElement == null)
					itemElement = new OptionSetItemUIElement(this);

				itemElement.Item = item;
				itemElement.Rect = new Rectangle(x, y, width, itemHeight);

				if (this.childElementsCollection == null)
					this.childElementsCollection = new UIElementsCollection(this);
				this.childElementsCollection.Add(itemElement);

				x += width + editor.HorizontalItemSpacing;
			}
		}
	}

	/// <summary>
	/// One option of an option set: a button, checked when its item's data value is the value, and the item's text.
	/// </summary>
	public class OptionSetItemUIElement : UIElement
	{
		private ValueListItem item;

		/// <summary>Creates the element.</summary>
		public OptionSetItemUIElement(OptionSetEmbeddableUIElement parent)
			: base(parent)
		{
		}

		/// <summary>The value list item shown.</summary>
		public ValueListItem Item
		{
			get { return this.item; }
			set { this.item = value; }
		}

		private OptionSetEmbeddableUIElement OptionSetElement
		{
			get { return (OptionSetEmbeddableUIElement)this.Parent; }
		}

		/// <summary>True when the item's data value is the value shown.</summary>
		public bool IsChecked
		{
			get { return this.item != null && ValueListItem.DataValuesEqual(this.item.DataValue, this.OptionSetElement.Value); }
		}

		/// <summary>Resolves the item area's appearance through the owner.</summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.OptionSetElement.ResolveArea(ref appearance, ref requestedProps, EmbeddableEditorArea.Custom, "ItemAppearance");
		}

		/// <summary>Draws the option button and the text.</summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle rect = this.Rect;
			Rectangle glyph = new Rectangle(rect.X, rect.Y + (rect.Height - OptionSetEditor.GlyphSize) / 2, OptionSetEditor.GlyphSize, OptionSetEditor.GlyphSize);
			ControlPaint.DrawRadioButton(drawParams.Graphics, glyph, this.IsChecked ? ButtonState.Checked : ButtonState.Normal);

			int textX = glyph.Right + ((OptionSetEditor)this.OptionSetElement.Editor).TextIndentation;
			Rectangle textRect = new Rectangle(textX, rect.Y, Math.Max(0, rect.Right - textX), rect.Height);
			this.OptionSetElement.DrawText(ref drawParams, this.item != null ? this.item.DisplayString : null, textRect, false);
		}

		/// <summary>Checks the item when its element is being edited.</summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			OptionSetEmbeddableUIElement parent = this.OptionSetElement;
			if (this.item == null || !parent.IsInEditMode || e.Button != MouseButtons.Left)
				return false;

			parent.Editor.Value = this.item.DataValue;
			parent.Invalidate();
			return true;
		}
	}

	#endregion //OptionSetEditor

	#region TimeZoneEditor

	/// <summary>
	/// A text editor whose values are time zones (a TimeZoneInfo or its id), shown by their display names from its own list of the system's time zones.
	/// </summary>
	public class TimeZoneEditor : EditorWithText
	{
		private ValueList timeZones;

		/// <summary>Creates the editor with its default owner.</summary>
		public TimeZoneEditor(EmbeddableEditorOwnerBase defaultOwner)
			: base(defaultOwner)
		{
		}

		/// <summary>The system's time zones, by id.</summary>
		public ValueList TimeZones
		{
			get
			{
				if (this.timeZones == null)
				{
					this.timeZones = new ValueList();
					foreach (TimeZoneInfo zone in TimeZoneInfo.GetSystemTimeZones())
						this.timeZones.ValueListItems.Add(zone.Id, zone.DisplayName);
				}
				return this.timeZones;
			}
		}

		/// <summary>The editor's own list of time zones.</summary>
		protected override IValueList GetValueList(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return this.TimeZones;
		}

		/// <summary>The display name of the time zone.</summary>
		public override string GetDisplayText(EmbeddableEditorOwnerBase owner, object ownerContext, object value)
		{
			TimeZoneInfo zone = value as TimeZoneInfo;
			return base.GetDisplayText(owner, ownerContext, zone != null ? zone.Id : value);
		}
	}

	#endregion //TimeZoneEditor
}
