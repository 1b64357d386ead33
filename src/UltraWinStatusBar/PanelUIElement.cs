/*
 * Draws one status panel and lays out its contents. The panel is stored as the element's primary
 * context, and the border, styling role and enabled state are all read from it.
 * PositionChildElements rebuilds the children on each layout pass according to the panel's style,
 * reusing an existing button or image-and-text element when one is found. Progress and Marquee
 * panels get no child elements; DrawForeground paints their bar or scrolling text directly, and
 * the status bar's timer advances MarqueeOffset to move that text.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinProgressBar;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// The element of one status panel: draws its border and holds its text, button, progress bar or control.
	/// </summary>
	public class PanelUIElement : UIElement
	{
		#region Constants

		/// <summary>
		/// Placeholder in a progress label that is replaced by the fill fraction, formatted with
		/// the bar's PercentFormat.
		/// </summary>
		private const string FormattedLabel = "[Formatted]";

		#endregion //Constants

		#region Constructor

		/// <summary>
		/// Creates the element of the panel.
		/// </summary>
		public PanelUIElement(UIElement parent, UltraStatusPanel panel)
			: base(parent)
		{
			// Initialize throws on a null panel, so a constructed element always has a panel as
			// its context.
			this.Initialize(panel);
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The panel.
		/// </summary>
		public UltraStatusPanel Panel
		{
			// The "as" cast yields null when the context is not a panel, which is why every member
			// below checks for null.
			get { return this.PrimaryContext as UltraStatusPanel; }
		}

		/// <summary>
		/// The panel's border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraStatusPanel panel = this.Panel;
				return panel != null ? panel.BorderStyleResolved : UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// The styling role of the panel's style.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraStatusPanel panel = this.Panel;
				if (panel == null || panel.UltraStatusBar == null)
					return null;

				// Returns null while the panel is not attached to a status bar; otherwise the role
				// is chosen by the panel's style through GetRole.
				return StyleUtils.GetRole(panel, PanelUIElement.GetRole(panel.Style));
			}
		}

		/// <summary>
		/// A KeyState panel is drawn disabled while its key is off.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				UltraStatusPanel panel = this.Panel;
				// Only KeyState panels depend on IsKeyOn; for every other style the result is
				// simply the base value.
				return base.Enabled && (panel == null || panel.Style != PanelStyle.KeyState || panel.IsKeyOn);
			}
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Binds the element to the panel.
		/// </summary>
		internal void Initialize(UltraStatusPanel panel)
		{
			if (panel == null)
				throw new ArgumentNullException("panel");

			// The context is set before the children are dirtied, so the next layout pass builds
			// children for this panel.
			this.PrimaryContext = panel;
			this.DirtyChildElements(false);
		}

		private static StyleUtils.Role GetRole(PanelStyle style)
		{
			switch (style)
			{
				case PanelStyle.AutoStatusText:
					return StyleUtils.Role.PanelAutoStatusText;
				case PanelStyle.Button:
					return StyleUtils.Role.PanelButton;
				case PanelStyle.StateButton:
					return StyleUtils.Role.PanelStateButton;
				case PanelStyle.CharacterPosition:
					return StyleUtils.Role.PanelCharacterPosition;
				case PanelStyle.CursorPosition:
					return StyleUtils.Role.PanelCursorPosition;
				case PanelStyle.ControlContainer:
					return StyleUtils.Role.PanelControlContainer;
				case PanelStyle.Date:
					return StyleUtils.Role.PanelDate;
				case PanelStyle.KeyState:
					return StyleUtils.Role.PanelKeyState;
				case PanelStyle.Marquee:
					return StyleUtils.Role.PanelMarquee;
				case PanelStyle.MdiList:
					return StyleUtils.Role.PanelMdiList;
				case PanelStyle.Progress:
					return StyleUtils.Role.PanelProgress;
				case PanelStyle.Time:
					return StyleUtils.Role.PanelTime;
				// Text, and any style not listed above, uses the plain text role.
				default:
					return StyleUtils.Role.PanelText;
			}
		}

		#endregion //Methods

		#region Base Class Overrides

		/// <summary>
		/// Resolves the panel's appearance.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraStatusPanel panel = this.Panel;
			if (panel != null)
				panel.ResolveAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Places the button, the hosted control or the image and text inside the borders.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Keeps the old children aside and clears the field, so only elements added during
			// this pass remain; a matching old element can still be reused.
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			UltraStatusPanel panel = this.Panel;
			if (panel == null)
				return;

			Rectangle workRect = this.RectInsideBorders;
			Form form = panel.UltraStatusBar != null ? panel.UltraStatusBar.ParentForm : null;
			// An MdiList panel is laid out as plain Text when there is no form or the form is not
			// an MDI container.
			PanelStyle style = panel.Style == PanelStyle.MdiList && (form == null || !form.IsMdiContainer) ? PanelStyle.Text : panel.Style;

			switch (style)
			{
				case PanelStyle.Button:
				case PanelStyle.StateButton:
				case PanelStyle.MdiList:
				{
					PanelButtonUIElement button = UIElement.ExtractExistingElement(oldElements, typeof(PanelButtonUIElement), true) as PanelButtonUIElement;
					if (button == null)
						button = new PanelButtonUIElement(panel, this);
					else
						button.InitProvider(panel);

					// This tests the panel's own style, so an MdiList panel always gets a normal
					// button.
					if (panel.Style == PanelStyle.StateButton)
					{
						button.ButtonType = UIElementButtonType.Toggle;
						button.IsChecked = panel.Checked;
					}
					else
						button.ButtonType = UIElementButtonType.Normal;

					button.Rect = workRect;
					this.ChildElements.Add(button);
					break;
				}

				// These styles have no children; DrawForeground paints them.
				case PanelStyle.Progress:
				case PanelStyle.Marquee:
					break;

				case PanelStyle.ControlContainer:
					// The hosted control is moved to fill the area inside the borders instead of
					// adding a child element.
					if (panel.Control != null)
						panel.Control.Bounds = workRect;
					break;

				default:
				{
					ImageAndTextUIElement imageAndText = UIElement.ExtractExistingElement(oldElements, typeof(ImageAndTextUIElement), true) as ImageAndTextUIElement;
					if (imageAndText == null)
						imageAndText = new ImageAndTextUIElement(panel, this);
					else
						imageAndText.InitProvider(panel);

					UltraStatusBar statusBar = panel.UltraStatusBar;
					if (statusBar != null)
						imageAndText.ImageElement.ColorMaps = statusBar.GetTransparentColorMap(null);

					imageAndText.Rect = workRect;
					this.ChildElements.Add(imageAndText);
					break;
				}
			}
		}

		/// <summary>
		/// Draws the scrolling text of a Marquee panel and the progress bar of a Progress panel.
		/// </summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			UltraStatusPanel panel = this.Panel;
			if (panel != null && panel.Style == PanelStyle.Marquee)
				this.DrawMarquee(ref drawParams, panel.Text);

			if (panel == null || panel.Style != PanelStyle.Progress)
				return;

			IProgressBarInfo info = panel.ProgressBarInfo;
			Rectangle barRect = this.RectInsideBorders;
			// Shrinks the bar by one pixel on each side; nothing is drawn when that leaves no
			// area.
			barRect.Inflate(-1, -1);
			if (barRect.Width <= 0 || barRect.Height <= 0)
				return;

			AppearanceData barAppearance = new AppearanceData();
			AppearancePropFlags requested = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.BorderColor;
			info.ResolveAppearance(ref barAppearance, ref requested);

			AppearanceData fillAppearance = new AppearanceData();
			requested = AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.ForeColor;
			info.ResolveFillAppearance(ref fillAppearance, ref requested);

			drawParams.DrawBackColor(ref barAppearance, barRect, drawParams.InvalidRect, this.Enabled);

			int range = info.Maximum - info.Minimum;
			// Example: Minimum 0, Maximum 200, Value 50 gives 0.25, so on a bar 100 pixels wide
			// the fill is 25 pixels. A range of zero or less gives 0 and no fill.
			double fraction = range > 0 ? (double)(info.Value - info.Minimum) / range : 0d;

			Rectangle fillRect = barRect;
			fillRect.Width = (int)Math.Round(barRect.Width * fraction);
			if (fillRect.Width > 0)
				drawParams.DrawBackColor(ref fillAppearance, fillRect, drawParams.InvalidRect, this.Enabled);

			if (!info.ShowLabel)
				return;

			string label = info.Label;
			if (label == null)
				return;

			// Every occurrence of the placeholder is replaced, using FormatInfo when it is set and
			// the current culture otherwise.
			if (label.IndexOf(FormattedLabel, StringComparison.Ordinal) >= 0)
			{
				IFormatProvider provider = info.FormatInfo != null ? info.FormatInfo : CultureInfo.CurrentCulture;
				label = label.Replace(FormattedLabel, fraction.ToString(info.PercentFormat, provider));
			}

			Control control = this.Control;
			// Uses the default control font when the element has no control.
			Font font = control != null ? control.Font : Control.DefaultFont;
			TextRenderer.DrawText(drawParams.Graphics, label, font, barRect, barAppearance.ForeColor,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
		}

		private void DrawMarquee(ref UIElementDrawParams drawParams, string text)
		{
			Rectangle rect = this.RectInsideBorders;
			Control control = this.Control;
			if (string.IsNullOrEmpty(text) || rect.Width <= 0 || control == null)
				return;

			int textWidth = TextRenderer.MeasureText(text, control.Font).Width;
			// The text starts just past the right edge and moves left as MarqueeOffset grows, with
			// a cycle of rect.Width + textWidth. Example: rect.X 10, width 100, text 50 wide:
			// offset 0 puts x at 110, offset 75 at 35, and offset 150 wraps back to 110.
			Rectangle textRect = new Rectangle(rect.Right - this.Panel.MarqueeOffset % (rect.Width + textWidth), rect.Y, textWidth, rect.Height);
			// Falls back to the control's fore colour when the resolved appearance has none.
			Color color = drawParams.AppearanceData.ForeColor.IsEmpty ? control.ForeColor : drawParams.AppearanceData.ForeColor;
			// The clip is saved so that text cut off at the panel's edge does not narrow later
			// drawing; it is restored after the text is drawn.
			Region clip = drawParams.Graphics.Clip;
			drawParams.Graphics.SetClip(rect, System.Drawing.Drawing2D.CombineMode.Intersect);
			TextRenderer.DrawText(drawParams.Graphics, text, control.Font, textRect, color,
				TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
			drawParams.Graphics.Clip = clip;
		}

		#endregion //Base Class Overrides
	}
}
