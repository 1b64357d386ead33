#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;

#endregion //Using directives

namespace Infragistics.Win.Misc
{
	#region UltraButton

	/// <summary>
	/// A push button drawn by its main element, <see cref="UltraButtonControlUIElement"/>.
	/// </summary>
	public class UltraButton : UltraControlBase, IButtonControl, IUltraControl
	{
		#region Private Members

		private UltraButtonControlUIElement controlElement;
		private Appearance appearance;
		private DialogResult dialogResult = DialogResult.None;
		private UIRole buttonUIRole;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates a button.
		/// </summary>
		public UltraButton()
		{
			// The click comes from the main element, so the control does not raise one of its own
			// for the same mouse click.
			this.SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false);
			this.SetStyle(ControlStyles.Selectable, true);
		}

		#endregion //Constructor

		#region Properties

		#region Appearance

		/// <summary>
		/// Gets or sets the appearance of the button.
		/// </summary>
		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();
				return this.appearance;
			}
			set
			{
				this.appearance = value;
				this.Invalidate();
			}
		}

		internal bool HasAppearance
		{
			get { return this.appearance != null; }
		}

		#endregion //Appearance

		#region DialogResult

		/// <summary>
		/// Gets or sets the result given to the parent form when the button is clicked.
		/// </summary>
		public DialogResult DialogResult
		{
			get { return this.dialogResult; }
			set { this.dialogResult = value; }
		}

		#endregion //DialogResult

		#region ButtonUIRole

		internal UIRole ButtonUIRole
		{
			get
			{
				if (this.buttonUIRole == null)
					this.buttonUIRole = new UIRole("Button");
				return this.buttonUIRole;
			}
		}

		#endregion //ButtonUIRole

		#region ControlUIElement

		/// <summary>
		/// Returns the main element of the button.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (this.controlElement == null)
					this.controlElement = new UltraButtonControlUIElement(this);
				return this.controlElement;
			}
		}

		internal UltraButtonControlUIElement MainUIElement
		{
			get { return (UltraButtonControlUIElement)this.ControlUIElement; }
		}

		#endregion //ControlUIElement

		#endregion //Properties

		#region Methods

		#region NotifyDefault

		/// <summary>
		/// Tells the button whether it is the default button of its form; the button draws no mark of it.
		/// </summary>
		public void NotifyDefault(bool value)
		{
		}

		#endregion //NotifyDefault

		#region PerformClick

		/// <summary>
		/// Clicks the button when it is enabled.
		/// </summary>
		public void PerformClick()
		{
			if (!this.Enabled)
				return;

			this.OnClick(EventArgs.Empty);
		}

		#endregion //PerformClick

		#region OnClick

		/// <summary>
		/// Gives the parent form the button's dialog result and raises Click.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			Form form = this.FindForm();
			if (form != null && this.dialogResult != DialogResult.None)
				form.DialogResult = this.dialogResult;

			base.OnClick(e);
		}

		#endregion //OnClick

		#region OnKeyUp

		/// <summary>
		/// The space key clicks the button.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);

			if (!e.Handled && e.KeyCode == Keys.Space)
			{
				this.PerformClick();
				e.Handled = true;
			}
		}

		#endregion //OnKeyUp

		#region OnTextChanged

		/// <summary>
		/// Lays the main element out again for the new text.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);

			if (this.controlElement != null)
				this.controlElement.DirtyChildElements();
			this.Invalidate();
		}

		#endregion //OnTextChanged

		#endregion //Methods
	}

	#endregion //UltraButton

	#region UltraButtonUIElement

	/// <summary>
	/// The button face of an <see cref="UltraButton"/>: draws the button and its text, and clicks the button.
	/// </summary>
	public class UltraButtonUIElement : ButtonUIElementBase
	{
		/// <summary>
		/// Creates the button face within the parent element.
		/// </summary>
		public UltraButtonUIElement(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>
		/// Returns the button the element belongs to.
		/// </summary>
		public UltraButton Button
		{
			get { return this.Control as UltraButton; }
		}

		/// <summary>
		/// Draws the button's text inside the borders by the resolved alignment.
		/// </summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			UltraButton button = this.Button;
			if (button == null || string.IsNullOrEmpty(button.Text))
				return;

			TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
			if (drawParams.AppearanceData.TextHAlign == HAlign.Center)
				flags |= TextFormatFlags.HorizontalCenter;
			else if (drawParams.AppearanceData.TextHAlign == HAlign.Right)
				flags |= TextFormatFlags.Right;
			if (drawParams.AppearanceData.TextVAlign == VAlign.Middle)
				flags |= TextFormatFlags.VerticalCenter;
			else if (drawParams.AppearanceData.TextVAlign == VAlign.Bottom)
				flags |= TextFormatFlags.Bottom;

			Color color = drawParams.AppearanceData.HasPropertyBeenSet(AppearancePropFlags.ForeColor)
				? drawParams.AppearanceData.GetForeColor(this.Enabled)
				: (this.Enabled ? button.ForeColor : SystemColors.GrayText);

			Font font = drawParams.AppearanceData.CreateFont(button.Font);
			try
			{
				TextRenderer.DrawText(drawParams.Graphics, button.Text, font != null ? font : button.Font, this.RectInsideBorders, color, flags);
			}
			finally
			{
				if (font != null)
					font.Dispose();
			}
		}

		/// <summary>
		/// Resolves the button's appearance, then centred text.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraButton button = this.Button;
			if (button != null && button.HasAppearance)
				button.Appearance.MergeData(ref appearance, ref requestedProps);

			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0)
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0)
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Clicks the button.
		/// </summary>
		protected internal override void OnClick()
		{
			base.OnClick();

			UltraButton button = this.Button;
			if (button != null)
				button.PerformClick();
		}
	}

	#endregion //UltraButtonUIElement
}
