// Stand-in for the Win framework's common elements: text, image, image-and-text, button and splitter elements.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region TextUIElementBase / TextUIElement

	/// <summary>
	/// An element that draws a text.
	/// </summary>
	public abstract class TextUIElementBase : UIElement
	{
		private string text;
		private bool multiLine;
		private bool wrapText;
		private HotkeyPrefix hotkeyPrefix = HotkeyPrefix.None;
		private bool trackCharactersRendered;
		private int charactersRendered = -1;

		/// <summary>Creates the element.</summary>
		protected TextUIElementBase(UIElement parent, string text)
			: base(parent)
		{
			this.text = text;
		}

		/// <summary>The text.</summary>
		public virtual string Text
		{
			get { return this.text; }
			set
			{
				if (this.text == value)
					return;

				this.text = value;
				this.Invalidate();
			}
		}

		/// <summary>True when the text may span lines.</summary>
		public bool MultiLine
		{
			get { return this.multiLine; }
			set { this.multiLine = value; }
		}

		/// <summary>True when long lines wrap.</summary>
		public bool WrapText
		{
			get { return this.wrapText; }
			set { this.wrapText = value; }
		}

		/// <summary>How the ampersand is shown.</summary>
		public HotkeyPrefix HotkeyPrefix
		{
			get { return this.hotkeyPrefix; }
			set { this.hotkeyPrefix = value; }
		}

		/// <summary>True when the number of characters drawn is kept.</summary>
		public bool TrackCharactersRendered
		{
			get { return this.trackCharactersRendered; }
			set { this.trackCharactersRendered = value; }
		}

		/// <summary>The number of characters that fitted the last time, or -1.</summary>
		public int CharactersRendered
		{
			get { return this.charactersRendered; }
		}

		/// <summary>Draws the text with the appearance's colour, font and alignment.</summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			string drawText = this.Text;
			if (string.IsNullOrEmpty(drawText))
				return;

			Control control = this.Control;
			Font baseFont = control != null ? control.Font : Control.DefaultFont;
			Font font = drawParams.AppearanceData.CreateFont(baseFont);

			Color color = drawParams.AppearanceData.HasPropertyBeenSet(AppearancePropFlags.ForeColor)
				? drawParams.AppearanceData.GetForeColor(this.Enabled)
				: (this.Enabled ? (control != null ? control.ForeColor : SystemColors.ControlText) : SystemColors.GrayText);

			TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPadding;
			if (this.multiLine || this.wrapText)
				flags |= TextFormatFlags.WordBreak;
			else
				flags |= TextFormatFlags.SingleLine;

			if (this.hotkeyPrefix == HotkeyPrefix.None)
				flags |= TextFormatFlags.NoPrefix;
			else if (this.hotkeyPrefix == HotkeyPrefix.Hide)
				flags |= TextFormatFlags.HidePrefix;

			switch (drawParams.AppearanceData.TextHAlign)
			{
				case HAlign.Center:
					flags |= TextFormatFlags.HorizontalCenter;
					break;
				case HAlign.Right:
					flags |= TextFormatFlags.Right;
					break;
			}

			switch (drawParams.AppearanceData.TextVAlign)
			{
				case VAlign.Top:
					break;
				case VAlign.Bottom:
					flags |= TextFormatFlags.Bottom;
					break;
				default:
					flags |= TextFormatFlags.VerticalCenter;
					break;
			}

			if (drawParams.RightToLeft)
				flags |= TextFormatFlags.RightToLeft;

			Font drawFont = font != null ? font : baseFont;
			Rectangle textRect = this.RectInsideBorders;
			TextRenderer.DrawText(drawParams.Graphics, drawText, drawFont, textRect, color, flags);

			if (this.trackCharactersRendered)
			{
				using (StringFormat format = new StringFormat())
				{
					format.Trimming = StringTrimming.Character;
					if ((flags & TextFormatFlags.SingleLine) != 0)
						format.FormatFlags |= StringFormatFlags.NoWrap;

					int fitted, lines;
					drawParams.Graphics.MeasureString(drawText, drawFont, textRect.Size, format, out fitted, out lines);
					this.charactersRendered = fitted;
				}
			}

			if (font != null)
				font.Dispose();
		}
	}

	/// <summary>
	/// An element that draws a text.
	/// </summary>
	public class TextUIElement : TextUIElementBase
	{
		/// <summary>Creates the element with the text.</summary>
		public TextUIElement(UIElement parent, string text)
			: base(parent, text)
		{
		}
	}

	#endregion //TextUIElementBase / TextUIElement

	#region ImageUIElementBase / ImageUIElement

	/// <summary>
	/// An element that draws an image.
	/// </summary>
	public abstract class ImageUIElementBase : UIElement
	{
		private ColorMap[] colorMaps;
		private bool scaled = true;

		/// <summary>Creates the element.</summary>
		protected ImageUIElementBase(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>The image.</summary>
		public abstract Image Image { get; set; }

		/// <summary>Colour maps applied when the image is drawn (e.g. a transparent colour).</summary>
		public ColorMap[] ColorMaps
		{
			get { return this.colorMaps; }
			set { this.colorMaps = value; }
		}

		/// <summary>True when the image is scaled down to fit.</summary>
		public bool Scaled
		{
			get { return this.scaled; }
			set { this.scaled = value; }
		}

		/// <summary>The attributes the image is drawn with.</summary>
		protected internal virtual ImageAttributes GetImageAttributes(ref UIElementDrawParams drawParams)
		{
			if (this.colorMaps == null || this.colorMaps.Length == 0)
				return null;

			ImageAttributes attributes = new ImageAttributes();
			attributes.SetRemapTable(this.colorMaps);
			return attributes;
		}

		/// <summary>True when the image is clipped to the element.</summary>
		protected virtual bool ClipSelf
		{
			get { return false; }
		}

		/// <summary>True when the image is drawn greyed when disabled.</summary>
		protected virtual bool CanRenderDisabled
		{
			get { return true; }
		}

		/// <summary>Adjusts the rectangle the image is drawn in.</summary>
		protected virtual void AdjustImageDisplayRect(ref Rectangle rect)
		{
		}

		/// <summary>Draws the image centered in the element, scaled down when it does not fit.</summary>
		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			Image image = this.Image;
			if (image == null)
				return;

			Rectangle bounds = this.RectInsideBorders;
			Size size = image.Size;
			if (this.scaled && (size.Width > bounds.Width || size.Height > bounds.Height) && size.Width > 0 && size.Height > 0)
			{
				double factor = Math.Min((double)bounds.Width / size.Width, (double)bounds.Height / size.Height);
				size = new Size(Math.Max(1, (int)(size.Width * factor)), Math.Max(1, (int)(size.Height * factor)));
			}

			Rectangle rect = new Rectangle(bounds.X + (bounds.Width - size.Width) / 2, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
			this.AdjustImageDisplayRect(ref rect);

			ImageAttributes attributes = this.GetImageAttributes(ref drawParams);
			drawParams.DrawImage(image, rect, this.Enabled || !this.CanRenderDisabled, attributes);
			if (attributes != null)
				attributes.Dispose();
		}
	}

	/// <summary>
	/// An element that draws an image.
	/// </summary>
	public class ImageUIElement : ImageUIElementBase
	{
		private Image image;

		/// <summary>Creates the element with the image.</summary>
		public ImageUIElement(UIElement parent, Image image)
			: base(parent)
		{
			this.image = image;
		}

		/// <summary>The image.</summary>
		public override Image Image
		{
			get { return this.image; }
			set { this.image = value; }
		}
	}

	#endregion //ImageUIElementBase / ImageUIElement

	#region IUIElementImageAndTextProvider

	/// <summary>
	/// Gives an image-and-text element its image, text and appearance.
	/// </summary>
	public interface IUIElementImageAndTextProvider
	{
		/// <summary>The text.</summary>
		string Text { get; }

		/// <summary>The image list images may come from.</summary>
		ImageList ImageList { get; }

		/// <summary>True when the text wraps.</summary>
		bool WrapText { get; }

		/// <summary>Resolves the appearance.</summary>
		void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
	}

	#endregion //IUIElementImageAndTextProvider

	#region ImageAndTextUIElement

	/// <summary>
	/// An element that draws an image and a text side by side.
	/// </summary>
	public partial class ImageAndTextUIElement : UIElement
	{
		private IUIElementImageAndTextProvider provider;
		private ImageUIElement imageElement;
		private TextUIElement textElement;
		private string text;
		private bool wrapText;

		/// <summary>Creates the element that shows the provider's image and text.</summary>
		public ImageAndTextUIElement(IUIElementImageAndTextProvider provider, UIElement parent)
			: base(parent)
		{
			this.provider = provider;
		}

		/// <summary>Makes the element show the provider's image and text.</summary>
		public void InitProvider(IUIElementImageAndTextProvider provider)
		{
			this.provider = provider;
			this.DirtyChildElements();
		}

		/// <summary>The text; the provider's when one is set.</summary>
		public string Text
		{
			get { return this.provider != null ? this.provider.Text : this.text; }
			set { this.text = value; this.DirtyChildElements(); }
		}

		/// <summary>True when the text wraps.</summary>
		public bool WrapText
		{
			get { return this.provider != null ? this.provider.WrapText : this.wrapText; }
			set { this.wrapText = value; }
		}

		/// <summary>The image part.</summary>
		public ImageUIElement ImageElement
		{
			get
			{
				if (this.imageElement == null)
					this.imageElement = new ImageUIElement(this, null);

				return this.imageElement;
			}
		}

		/// <summary>The text part.</summary>
		public TextUIElement TextElement
		{
			get
			{
				if (this.textElement == null)
					this.textElement = new TextUIElement(this, null);

				return this.textElement;
			}
		}

		/// <summary>Resolves the provider's appearance.</summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.provider != null)
				this.provider.ResolveAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>Places the image at the side given by its alignment and the text in the rest.</summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			Rectangle work = this.RectInsideBorders;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requested = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
			this.InitAppearance(ref appearance, ref requested);

			Image drawImage = appearance.GetImage(this.provider != null ? this.provider.ImageList : null);

			if (drawImage != null && work.Width > 0)
			{
				int width = Math.Min(work.Height > 0 ? Math.Min(drawImage.Width, work.Width) : drawImage.Width, work.Width);
				Rectangle imageRect = new Rectangle(work.X, work.Y, width, work.Height);

				if (appearance.ImageHAlign == HAlign.Right)
				{
					imageRect.X = work.Right - width;
					work.Width -= width;
				}
				else
				{
					work.X += width;
					work.Width -= width;
				}

				this.ImageElement.Image = drawImage;
				this.ImageElement.Rect = imageRect;
				this.ChildElements.Add(this.ImageElement);
			}

			string drawText = this.Text;
			if (!string.IsNullOrEmpty(drawText) && work.Width > 0)
			{
				this.TextElement.Text = drawText;
				this.TextElement.WrapText = this.WrapText;
				this.TextElement.Rect = work;
				this.ChildElements.Add(this.TextElement);
			}
		}
	}

	#endregion //ImageAndTextUIElement

	#region ImageAndTextUIElementEx

	/// <summary>
	/// An element that draws an image and a text, with settings for their placement.
	/// </summary>
	public class ImageAndTextUIElementEx : UIElement
	{
		private string text;
		private Image image;
		private bool wrapText;
		private bool multiLine;
		private bool vertical;
		private bool rotateText;
		private bool drawsBackColor = true;
		private bool translateAlignments;
		private bool useTextPlacement;
		private HotkeyPrefix hotkeyPrefix = HotkeyPrefix.None;
		private ScaleImage scaleImage = ScaleImage.OnlyWhenNeeded;
		private Size scaledImageSize = Size.Empty;
		private HAlign imageHAlign = HAlign.Left;
		private VAlign imageVAlign = VAlign.Middle;
		private HAlign textHAlign = HAlign.Left;
		private VAlign textVAlign = VAlign.Middle;
		private ImageUIElement imageElement;
		private TextUIElement textElement;

		/// <summary>Creates the element.</summary>
		public ImageAndTextUIElementEx(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>The text.</summary>
		public string Text
		{
			get { return this.text; }
			set { if (this.text != value) { this.text = value; this.DirtyChildElements(); } }
		}

		/// <summary>The image.</summary>
		public Image Image
		{
			get { return this.image; }
			set { if (this.image != value) { this.image = value; this.DirtyChildElements(); } }
		}

		/// <summary>True when the text wraps.</summary>
		public bool WrapText
		{
			get { return this.wrapText; }
			set { this.wrapText = value; }
		}

		/// <summary>True when the text may span lines.</summary>
		public bool MultiLine
		{
			get { return this.multiLine; }
			set { this.multiLine = value; }
		}

		/// <summary>True when image and text are stacked vertically.</summary>
		public bool Vertical
		{
			get { return this.vertical; }
			set { this.vertical = value; }
		}

		/// <summary>True when the text is rotated.</summary>
		public bool RotateText
		{
			get { return this.rotateText; }
			set { this.rotateText = value; }
		}

		/// <summary>True when the element fills its background.</summary>
		public bool DrawsBackColor
		{
			get { return this.drawsBackColor; }
			set { this.drawsBackColor = value; }
		}

		/// <summary>True when alignments follow the reading direction.</summary>
		public bool TranslateAlignments
		{
			get { return this.translateAlignments; }
			set { this.translateAlignments = value; }
		}

		/// <summary>True when the text placement setting is used.</summary>
		public bool UseTextPlacement
		{
			get { return this.useTextPlacement; }
			set { this.useTextPlacement = value; }
		}

		/// <summary>How the ampersand is shown.</summary>
		public HotkeyPrefix HotkeyPrefix
		{
			get { return this.hotkeyPrefix; }
			set { this.hotkeyPrefix = value; }
		}

		/// <summary>When the image is scaled.</summary>
		public ScaleImage ScaleImage
		{
			get { return this.scaleImage; }
			set { this.scaleImage = value; }
		}

		/// <summary>The size the image is scaled to, or empty.</summary>
		public Size ScaledImageSize
		{
			get { return this.scaledImageSize; }
			set { this.scaledImageSize = value; }
		}

		/// <summary>Horizontal alignment of the image.</summary>
		public HAlign ImageHAlign
		{
			get { return this.imageHAlign; }
			set { this.imageHAlign = value; }
		}

		/// <summary>Vertical alignment of the image.</summary>
		public VAlign ImageVAlign
		{
			get { return this.imageVAlign; }
			set { this.imageVAlign = value; }
		}

		/// <summary>Horizontal alignment of the text.</summary>
		public HAlign TextHAlign
		{
			get { return this.textHAlign; }
			set { this.textHAlign = value; }
		}

		/// <summary>Vertical alignment of the text.</summary>
		public VAlign TextVAlign
		{
			get { return this.textVAlign; }
			set { this.textVAlign = value; }
		}

		/// <summary>The image part.</summary>
		public ImageUIElement ImageElement
		{
			get
			{
				if (this.imageElement == null)
					this.imageElement = new ImageUIElement(this, null);
				return this.imageElement;
			}
		}

		/// <summary>The text part.</summary>
		public TextUIElementBase TextElement
		{
			get
			{
				if (this.textElement == null)
					this.textElement = new TextUIElement(this, null);
				return this.textElement;
			}
		}

		/// <summary>Fills the background when DrawsBackColor is set.</summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			if (this.drawsBackColor)
				base.DrawBackColor(ref drawParams);
		}

		/// <summary>Places the image and the text.</summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			Rectangle work = this.RectInsideBorders;

			if (this.image != null && work.Width > 0 && work.Height > 0)
			{
				Size size = this.scaledImageSize.IsEmpty ? this.image.Size : this.scaledImageSize;
				Rectangle imageRect = new Rectangle(Point.Empty, size);
				DrawUtility.AdjustHAlign(this.imageHAlign, ref imageRect, work);
				DrawUtility.AdjustVAlign(this.imageVAlign, ref imageRect, work);

				if (this.vertical)
				{
					if (this.imageVAlign == VAlign.Bottom)
						work.Height -= size.Height;
					else
					{
						work.Y += size.Height;
						work.Height -= size.Height;
					}
				}
				else if (this.imageHAlign == HAlign.Right)
					work.Width -= size.Width;
				else
				{
					work.X += size.Width;
					work.Width -= size.Width;
				}

				this.ImageElement.Image = this.image;
				this.ImageElement.Rect = imageRect;
				this.ChildElements.Add(this.ImageElement);
			}

			if (!string.IsNullOrEmpty(this.text) && work.Width > 0 && work.Height > 0)
			{
				TextUIElementBase textPart = this.TextElement;
				textPart.Text = this.text;
				textPart.WrapText = this.wrapText;
				textPart.MultiLine = this.multiLine;
				textPart.HotkeyPrefix = this.hotkeyPrefix;
				textPart.Rect = work;
				this.ChildElements.Add(textPart);
			}
		}
	}

	#endregion //ImageAndTextUIElementEx

	#region ButtonUIElementBase

	/// <summary>
	/// An element that acts as a button: tracks the mouse and clicks on release over it.
	/// </summary>
	public abstract class ButtonUIElementBase : UIElement
	{
		/// <summary>True while the left button is down after a press on this element.</summary>
		protected bool leftButtonDown;
		private bool mouseOver;
		private bool isChecked;
		private UIElementButtonType buttonType = UIElementButtonType.Normal;

		/// <summary>Creates the element.</summary>
		protected ButtonUIElementBase(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>The look of the button.</summary>
		public virtual UIElementButtonStyle ButtonStyle
		{
			get { return UIElementButtonStyle.Button3D; }
		}

		/// <summary>The kind of button.</summary>
		public UIElementButtonType ButtonType
		{
			get { return this.buttonType; }
			set { this.buttonType = value; }
		}

		/// <summary>True when a toggle button is checked.</summary>
		public bool IsChecked
		{
			get { return this.isChecked; }
			set
			{
				if (this.isChecked == value)
					return;

				this.isChecked = value;
				this.OnCheckStateChange();
				this.Invalidate();
			}
		}

		/// <summary>True while a toggle button is down.</summary>
		public bool IsStateButtonDown
		{
			get { return this.buttonType == UIElementButtonType.Toggle && this.isChecked; }
		}

		/// <summary>True while the left button is down over the button.</summary>
		public bool IsMouseDown
		{
			get { return this.leftButtonDown; }
		}

		/// <summary>True while the mouse is over the button.</summary>
		public bool IsMouseOver
		{
			get { return this.mouseOver; }
		}

		/// <summary>True while the button is drawn pressed.</summary>
		public bool IsPressed
		{
			get { return (this.leftButtonDown && this.mouseOver) || this.IsStateButtonDown; }
		}

		/// <summary>True while the mouse is over the button and no button is down.</summary>
		public bool IsHotTracked
		{
			get { return this.mouseOver && !this.leftButtonDown; }
		}

		/// <summary>True when the mouse state changes the look of the button style.</summary>
		protected virtual bool IsButtonStyleMouseActive
		{
			get { return true; }
		}

		/// <summary>True when a click may be performed.</summary>
		protected internal virtual bool CanClickButton
		{
			get { return this.Enabled; }
		}

		/// <summary>The state of the button.</summary>
		public UIElementButtonState ButtonState
		{
			get
			{
				if (this.IsPressed)
					return UIElementButtonState.Pressed;
				if (this.IsHotTracked)
					return UIElementButtonState.Hot;
				return UIElementButtonState.Normal;
			}
		}

		/// <summary>The rectangle inside the button's borders.</summary>
		public Rectangle RectInsideButtonBorders
		{
			get { return this.RectInsideBorders; }
		}

		/// <summary>Clears the mouse state.</summary>
		public void ResetButtonState()
		{
			this.leftButtonDown = false;
			this.mouseOver = false;
			this.Invalidate();
		}

		/// <summary>Called when a toggle button's checked state changed.</summary>
		protected virtual void OnCheckStateChange()
		{
		}

		/// <summary>The default appearance of the button.</summary>
		protected virtual void InitializeDefaultAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearanceData.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		/// <summary>Resolves the style's and the control's appearance of the button.</summary>
		protected internal virtual void ResolveStyleAndControlAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			this.InitializeDefaultAppearance(ref appearanceData, ref requestedProps);
		}

		/// <summary>Resolves the button's appearance.</summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveStyleAndControlAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>The border of the button style in its state.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				switch (this.ButtonStyle)
				{
					case UIElementButtonStyle.Borderless:
					case UIElementButtonStyle.FlatBorderless:
					case UIElementButtonStyle.PopupBorderless:
					case UIElementButtonStyle.PopupSoftBorderless:
						return UIElementBorderStyle.None;
					case UIElementButtonStyle.Flat:
						return UIElementBorderStyle.Solid;
					case UIElementButtonStyle.Popup:
					case UIElementButtonStyle.PopupSoft:
					case UIElementButtonStyle.Office2003ToolbarButton:
					case UIElementButtonStyle.VisualStudio2005Button:
						if (this.IsPressed)
							return UIElementBorderStyle.Solid;
						return this.mouseOver ? UIElementBorderStyle.Solid : UIElementBorderStyle.None;
					default:
						return this.IsPressed ? UIElementBorderStyle.Inset : UIElementBorderStyle.Raised;
				}
			}
		}

		/// <summary>Starts a press of the left button.</summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button != MouseButtons.Left || !this.Enabled)
				return false;

			this.leftButtonDown = true;
			this.mouseOver = true;
			captureMouseForElement = this;
			this.Invalidate();
			return true;
		}

		/// <summary>Tracks whether the mouse is over the pressed button.</summary>
		protected internal override void OnMouseMove(MouseEventArgs e)
		{
			bool over = this.Rect.Contains(e.X, e.Y);
			if (over != this.mouseOver)
			{
				this.mouseOver = over;
				this.Invalidate();
			}
		}

		/// <summary>Ends the press.</summary>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			this.Invalidate();
			return true;
		}

		/// <summary>Toggles a toggle button and ends the press.</summary>
		protected internal override void OnClick()
		{
			if (this.buttonType == UIElementButtonType.Toggle && this.leftButtonDown && this.CanClickButton)
				this.IsChecked = !this.isChecked;

			this.leftButtonDown = false;
			this.Invalidate();
		}

		/// <summary>Ends the press.</summary>
		protected internal override void OnCaptureAborted()
		{
			this.leftButtonDown = false;
			this.Invalidate();
		}

		/// <summary>Hot-tracks the button.</summary>
		protected internal override void OnMouseEnter()
		{
			this.mouseOver = true;
			this.Invalidate();
		}

		/// <summary>Ends the hot-tracking.</summary>
		protected internal override void OnMouseLeave()
		{
			this.mouseOver = false;
			this.Invalidate();
		}
	}

	#endregion //ButtonUIElementBase

	#region ImageAndTextButtonUIElement / DependentImageAndTextButtonUIElement

	/// <summary>
	/// A button that shows an image and a text.
	/// </summary>
	public partial class ImageAndTextButtonUIElement : ButtonUIElementBase
	{
		private ImageAndTextUIElementEx imageAndTextElement;

		/// <summary>Creates the button.</summary>
		public ImageAndTextButtonUIElement(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>The image-and-text part.</summary>
		public ImageAndTextUIElementEx ImageAndTextElement
		{
			get
			{
				if (this.imageAndTextElement == null)
					this.imageAndTextElement = new ImageAndTextUIElementEx(this);

				return this.imageAndTextElement;
			}
		}

		/// <summary>The text.</summary>
		public string Text
		{
			get { return this.ImageAndTextElement.Text; }
			set { this.ImageAndTextElement.Text = value; }
		}

		/// <summary>The image.</summary>
		public Image Image
		{
			get { return this.ImageAndTextElement.Image; }
			set { this.ImageAndTextElement.Image = value; }
		}

		/// <summary>True when image and text are stacked vertically.</summary>
		public bool Vertical
		{
			get { return this.ImageAndTextElement.Vertical; }
			set { this.ImageAndTextElement.Vertical = value; }
		}

		/// <summary>True when the text is rotated.</summary>
		public bool RotateText
		{
			get { return this.ImageAndTextElement.RotateText; }
			set { this.ImageAndTextElement.RotateText = value; }
		}

		/// <summary>When the image is scaled.</summary>
		public ScaleImage ScaleImage
		{
			get { return this.ImageAndTextElement.ScaleImage; }
			set { this.ImageAndTextElement.ScaleImage = value; }
		}

		/// <summary>The size the image is scaled to, or empty.</summary>
		public Size ScaledImageSize
		{
			get { return this.ImageAndTextElement.ScaledImageSize; }
			set { this.ImageAndTextElement.ScaledImageSize = value; }
		}

		/// <summary>True when the text placement setting is used.</summary>
		public bool UseTextPlacement
		{
			get { return this.ImageAndTextElement.UseTextPlacement; }
			set { this.ImageAndTextElement.UseTextPlacement = value; }
		}

		/// <summary>Places the image-and-text part inside the button's borders.</summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			Rectangle rect = this.RectInsideBorders;
			if (this.IsPressed)
				rect.Offset(1, 1);

			this.ImageAndTextElement.DrawsBackColor = false;
			this.ImageAndTextElement.Rect = rect;
			this.ChildElements.Add(this.ImageAndTextElement);
		}

		/// <summary>Repositions the content when the pressed state changes.</summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			bool handled = base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
			this.DirtyChildElements();
			return handled;
		}

		/// <summary>Repositions the content when the pressed state changes.</summary>
		protected internal override void OnClick()
		{
			base.OnClick();
			this.DirtyChildElements();
		}
	}

	/// <summary>
	/// A button whose image, text and appearance come from a provider.
	/// </summary>
	public class DependentImageAndTextButtonUIElement : ButtonUIElementBase
	{
		private IUIElementImageAndTextProvider provider;
		private ImageAndTextUIElement imageAndTextElement;

		/// <summary>Creates the button for the provider.</summary>
		public DependentImageAndTextButtonUIElement(IUIElementImageAndTextProvider provider, UIElement parent)
			: base(parent)
		{
			this.provider = provider;
		}

		/// <summary>The image-and-text part.</summary>
		public ImageAndTextUIElement ImageAndTextElement
		{
			get
			{
				if (this.imageAndTextElement == null)
					this.imageAndTextElement = new ImageAndTextUIElement(this.provider, this);

				return this.imageAndTextElement;
			}
		}

		/// <summary>Makes the button show the provider.</summary>
		public void InitProvider(IUIElementImageAndTextProvider provider)
		{
			this.provider = provider;
			this.ImageAndTextElement.InitProvider(provider);
		}

		/// <summary>Places the image-and-text part inside the button's borders.</summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			Rectangle rect = this.RectInsideBorders;
			if (this.IsPressed)
				rect.Offset(1, 1);

			this.ImageAndTextElement.Rect = rect;
			this.ChildElements.Add(this.ImageAndTextElement);
		}

		/// <summary>Repositions the content when the pressed state changes.</summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			bool handled = base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
			this.DirtyChildElements();
			return handled;
		}

		/// <summary>Repositions the content when the pressed state changes.</summary>
		protected internal override void OnClick()
		{
			base.OnClick();
			this.DirtyChildElements();
		}
	}

	#endregion //ImageAndTextButtonUIElement / DependentImageAndTextButtonUIElement

	#region SplitterUIElement

	/// <summary>
	/// An element dragged to resize something: reports its range, tracks the delta and applies it.
	/// </summary>
	public abstract class SplitterUIElement : UIElement
	{
		private bool verticalSplit;
		private bool adjusting;
		private Rectangle adjustmentBar = Rectangle.Empty;

		/// <summary>Creates the splitter; a vertical split moves left and right.</summary>
		protected SplitterUIElement(UIElement parent, bool verticalSplit)
			: base(parent)
		{
			this.verticalSplit = verticalSplit;
		}

		/// <summary>True when the splitter moves left and right.</summary>
		public bool SupportsLeftRightAdjustments
		{
			get { return this.verticalSplit; }
		}

		/// <summary>True: a splitter can be dragged.</summary>
		public override bool Adjustable
		{
			get { return true; }
		}

		/// <summary>The split cursor.</summary>
		public override Cursor GetAdjustableCursor(Point point)
		{
			return this.verticalSplit ? Cursors.VSplit : Cursors.HSplit;
		}

		/// <summary>True when a bar is drawn while dragging instead of resizing live.</summary>
		protected virtual bool DrawAdjustmentBarWhileSizing
		{
			get { return false; }
		}

		/// <summary>A range limited by the control's client area.</summary>
		public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
		{
			range = new UIElementAdjustmentRangeParams();
			Rectangle client = this.Control != null ? this.Control.ClientRectangle : this.Rect;
			Rectangle rect = this.Rect;

			if (this.verticalSplit)
			{
				range.maxDeltaLeft = client.Left - rect.Left;
				range.maxDeltaRight = client.Right - rect.Right;
				range.leftRightAdjustmentBar = rect;
			}
			else
			{
				range.maxDeltaUp = client.Top - rect.Top;
				range.maxDeltaDown = client.Bottom - rect.Bottom;
				range.upDownAdjustmentBar = rect;
			}
		}

		/// <summary>Returns true when a drag may start.</summary>
		protected virtual bool CanStartAdjustment(MouseEventArgs e)
		{
			return true;
		}

		/// <summary>Called when a drag starts.</summary>
		protected virtual void OnElementAdjustmentStart(bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder,
			bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder)
		{
		}

		/// <summary>Called while dragging left or right.</summary>
		protected virtual void OnNewDeltaX(int newDeltaX)
		{
		}

		/// <summary>Called while dragging up or down.</summary>
		protected virtual void OnNewDeltaY(int newDeltaY)
		{
		}

		/// <summary>Repaints after the drag was applied.</summary>
		public override void ApplyAdjustment(Point delta)
		{
			this.Invalidate();
		}

		/// <summary>Draws the line of the bar in reverse on the screen.</summary>
		protected virtual void InvertLine(Rectangle rect)
		{
			this.InvertRect(rect);
		}

		/// <summary>Draws the bar in reverse on the screen.</summary>
		protected virtual void InvertRect(Rectangle rect)
		{
			Control control = this.Control;
			if (control != null && !rect.IsEmpty)
				ControlPaint.FillReversibleRectangle(control.RectangleToScreen(rect), Color.Black);
		}

		internal bool StartAdjustment(MouseEventArgs e)
		{
			if (!this.CanStartAdjustment(e))
				return false;

			this.adjusting = true;
			this.adjustmentBar = Rectangle.Empty;
			this.OnElementAdjustmentStart(!this.verticalSplit, false, this.verticalSplit, false);
			return true;
		}

		internal void TrackAdjustment(Point delta)
		{
			if (!this.adjusting)
				return;

			if (this.DrawAdjustmentBarWhileSizing)
			{
				Rectangle bar = this.Rect;
				bar.Offset(this.verticalSplit ? delta.X : 0, this.verticalSplit ? 0 : delta.Y);
				this.InvertRect(this.adjustmentBar);
				this.adjustmentBar = bar;
				this.InvertRect(this.adjustmentBar);
			}

			if (this.verticalSplit)
				this.OnNewDeltaX(delta.X);
			else
				this.OnNewDeltaY(delta.Y);
		}

		internal void EndAdjustment()
		{
			if (this.adjusting && this.DrawAdjustmentBarWhileSizing)
				this.InvertRect(this.adjustmentBar);

			this.adjustmentBar = Rectangle.Empty;
			this.adjusting = false;
		}
	}

	#endregion //SplitterUIElement
}
