/*
 * A ContextMenu subclass that owner-draws its IGMenuItems. On each popup it sets OwnerDraw on
 * every IGMenuItem in the tree, unless the style is System. The items send their MeasureItem and
 * DrawItem events back to MeasureItem and DrawItem here. An item is laid out as an image band
 * ImageMarginWidth wide, the text DEFAULT_TextPadding after it, an optional right-aligned shortcut
 * and a submenu arrow column at the right edge. Before drawing, the item and menu resolve events
 * may change colours and the border, and every measure and draw builds a font from the system menu
 * font scaled by ZoomFactor.
 */
namespace Infragistics.Win
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using Infragistics.Win.IGControls;

	/// <summary>
	/// A context menu that measures and draws its <see cref="IGMenuItem"/>s itself, by its style, image and shortcut settings.
	/// </summary>
	public class IGContextMenu : ContextMenu
	{
		#region Constants

		/// <summary>
		/// Pixels around an item's content and at the ends of separator lines; touch metrics use
		/// DEFAULT_TouchItemPadding for the height instead.
		/// </summary>
		internal const int DEFAULT_ItemPadding = 3;
		internal const int DEFAULT_TouchItemPadding = 8;
		internal const int DEFAULT_TextPadding = 8;
		/// <summary>
		/// Space kept in the width between the text and the shortcut.
		/// </summary>
		internal const int DEFAULT_ShortcutGap = 24;
		/// <summary>
		/// The column at the right edge kept for the submenu arrow; text never runs into it.
		/// </summary>
		internal const int DEFAULT_SubMenuArrowWidth = 16;
		internal const int DEFAULT_SeparatorHeight = 5;

		#endregion //Constants

		#region Private Members

		private DefaultableBoolean highlightDisableItems = DefaultableBoolean.Default;
		/// <summary>
		/// When set, its resolved HighlightDisableItems value is used in DrawItem in place of this
		/// menu's own property.
		/// </summary>
		internal ContextMenuManager manager;
		private ImageList imageList;
		private Size imageSize = ContextMenuManager.ImageSizeDefault;
		private bool showShortcuts;
		private MenuStyle style = MenuStyle.OfficeXP;
		private bool touchMetricsEnabled;
		/// <summary>
		/// Null or a value of zero or less is read as 1 by CreateFont.
		/// </summary>
		private float? zoomFactor = 1.0f;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates a new <see cref="IGContextMenu"/>.
		/// </summary>
		public IGContextMenu()
		{
		}

		#endregion //Constructor

		#region Events

		/// <summary>
		/// Occurs when the appearance of the menu is resolved, before an item is drawn.
		/// </summary>
		public event EventHandler<IGMenuResolveAppearanceEventArgs> ResolveOwnerStyledMenuAppearance;

		/// <summary>
		/// Occurs when the appearance of an item is resolved, before it is drawn.
		/// </summary>
		public event EventHandler<IGMenuItemResolveAppearanceEventArgs> ResolveOwnerStyledMenuItemAppearance;

		#endregion //Events

		#region Properties

		#region HighlightDisableItems

		/// <summary>
		/// Returns/sets whether disabled items are highlighted when the mouse is over them.
		/// </summary>
		public DefaultableBoolean HighlightDisableItems
		{
			get { return this.highlightDisableItems; }
			set { this.highlightDisableItems = value; }
		}

		#endregion //HighlightDisableItems

		#region ImageList

		/// <summary>
		/// The images that items name by index or key.
		/// </summary>
		public ImageList ImageList
		{
			get { return this.imageList; }
			set { this.imageList = value; }
		}

		#endregion //ImageList

		#region ImageSize

		/// <summary>
		/// The size at which item images are drawn.
		/// </summary>
		public Size ImageSize
		{
			get { return this.imageSize; }
			set { this.imageSize = value; }
		}

		#endregion //ImageSize

		#region ShowShortcuts

		/// <summary>
		/// Returns/sets whether the shortcut keys of the items are shown.
		/// </summary>
		public bool ShowShortcuts
		{
			get { return this.showShortcuts; }
			set { this.showShortcuts = value; }
		}

		#endregion //ShowShortcuts

		#region Style

		/// <summary>
		/// The style in which the items are drawn; with <b>System</b> the items are left to Windows.
		/// </summary>
		public MenuStyle Style
		{
			get { return this.style; }
			set { this.style = value; }
		}

		#endregion //Style

		#region TouchMetricsEnabled

		/// <summary>
		/// Returns/sets whether the items are measured taller, for touch.
		/// </summary>
		public bool TouchMetricsEnabled
		{
			get { return this.touchMetricsEnabled; }
			set { this.touchMetricsEnabled = value; }
		}

		#endregion //TouchMetricsEnabled

		#region ZoomFactor

		/// <summary>
		/// Returns/sets the amount by which the font of the items is zoomed.
		/// </summary>
		public float? ZoomFactor
		{
			get { return this.zoomFactor; }
			set { this.zoomFactor = value; }
		}

		#endregion //ZoomFactor

		#region HasImageMargin

		/// <summary>
		/// Whether the style draws a band behind the images and check marks.
		/// </summary>
		private bool HasImageMargin
		{
			get
			{
				// Standard, StandardMenu and Office2000 have no band; every other style, including
				// the default OfficeXP, has one.
				switch (this.style)
				{
					case MenuStyle.Standard:
					case MenuStyle.StandardMenu:
					case MenuStyle.Office2000:
						return false;
					default:
						return true;
				}
			}
		}

		#endregion //HasImageMargin

		#region ItemPadding

		private int ItemPadding
		{
			// Only heights use this; ImageMarginWidth keeps the normal padding even with touch
			// metrics.
			get { return this.touchMetricsEnabled ? DEFAULT_TouchItemPadding : DEFAULT_ItemPadding; }
		}

		#endregion //ItemPadding

		#region ImageMarginWidth

		private int ImageMarginWidth
		{
			// With a 16 pixel wide image this is 16 + 2 * 3 + 2 = 24.
			get { return this.imageSize.Width + 2 * DEFAULT_ItemPadding + 2; }
		}

		#endregion //ImageMarginWidth

		#endregion //Properties

		#region Base Class Overrides

		#region OnPopup

		/// <summary>
		/// Makes the items owner drawn, unless the style is <b>System</b>, then raises the Popup event.
		/// </summary>
		protected override void OnPopup(EventArgs e)
		{
			// The flag is set again on every popup, so a change of Style takes effect the next
			// time the menu opens.
			this.InitializeOwnerDraw(this.MenuItems, this.style != MenuStyle.System);

			base.OnPopup(e);
		}

		#endregion //OnPopup

		#endregion //Base Class Overrides

		#region Methods

		#region CreateFont

		private Font CreateFont()
		{
			Font menuFont = SystemInformation.MenuFont;
			// A 9 point menu font with a zoom of 1.5 gives 13.5 points.
			float zoom = this.zoomFactor.HasValue && this.zoomFactor.Value > 0 ? this.zoomFactor.Value : 1.0f;

			// The caller owns the new font; MeasureItem and DrawItem both dispose it with using.
			return new Font(menuFont.FontFamily, menuFont.SizeInPoints * zoom, menuFont.Style);
		}

		#endregion //CreateFont

		#region DrawItem

		/// <summary>
		/// Draws the item with the appearance that the two resolve events leave.
		/// </summary>
		internal void DrawItem(IGMenuItem item, DrawItemEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle bounds = e.Bounds;
			bool selected = (e.State & DrawItemState.Selected) != 0;
			DefaultableBoolean highlightDisabled = this.manager != null ? this.manager.HighlightDisableItemsResolved : this.highlightDisableItems;
			// A selected item is highlighted when it is enabled, or when it is disabled and the
			// resolved setting is True.
			bool highlight = selected && (item.Enabled || highlightDisabled == DefaultableBoolean.True);

			IGMenuItemResolveAppearanceEventArgs args = new IGMenuItemResolveAppearanceEventArgs(e, item);
			// Styles with an image band start with a solid border around the highlight; handlers
			// may change this, and a border is drawn only when they leave a style other than None
			// or Default.
			args.BorderStyle = highlight && this.HasImageMargin ? UIElementBorderStyle.Solid : UIElementBorderStyle.None;
			// The item event is raised before the menu event with the same args, so menu handlers
			// see what item handlers set.
			this.OnResolveOwnerStyledMenuItemAppearance(args);
			this.OnResolveOwnerStyledMenuAppearance(args);
			AppearanceData appearance = args.Appearance;

			Color backColor = appearance.BackColor.IsEmpty ? SystemColors.Menu : appearance.BackColor;
			Color foreColor = appearance.ForeColor;
			// The fallback fore colour is gray text for disabled items and highlight text on a
			// solid highlight, which is used only without a band; otherwise menu text.
			if (foreColor.IsEmpty)
				foreColor = !item.Enabled ? SystemColors.GrayText : highlight && !this.HasImageMargin ? SystemColors.HighlightText : SystemColors.MenuText;

			using (SolidBrush brush = new SolidBrush(backColor))
				g.FillRectangle(brush, bounds);

			// Computed even without a band, because the image and text positions are measured from
			// it.
			Rectangle marginRect = new Rectangle(bounds.X, bounds.Y, this.ImageMarginWidth, bounds.Height);
			if (this.HasImageMargin)
				g.FillRectangle(SystemBrushes.Control, marginRect);

			// A separator is recognised only by its text; it is drawn as a line across the middle,
			// starting after the band, and nothing else is drawn for it.
			if (item.Text == ContextMenuManager.CONTEXTMENUITEM_SEPARATOR_TEXT)
			{
				int left = this.HasImageMargin ? marginRect.Right + DEFAULT_ItemPadding : bounds.X + DEFAULT_ItemPadding;
				int y = bounds.Y + bounds.Height / 2;
				g.DrawLine(SystemPens.ControlDark, left, y, bounds.Right - DEFAULT_ItemPadding, y);
				return;
			}

			if (highlight)
			{
				Rectangle highlightRect = bounds;
				// DrawRectangle paints one pixel beyond the width and height, so the rectangle is
				// shrunk to keep the border inside the bounds.
				highlightRect.Width--;
				highlightRect.Height--;

				Color borderColor = appearance.BorderColor.IsEmpty ? SystemColors.Highlight : appearance.BorderColor;

				if (this.HasImageMargin)
				{
					// An alpha of 64 gives a translucent highlight over the band.
					using (SolidBrush brush = new SolidBrush(Color.FromArgb(64, SystemColors.Highlight)))
						g.FillRectangle(brush, highlightRect);
				}
				else
					g.FillRectangle(SystemBrushes.Highlight, bounds);

				if (args.BorderStyle != UIElementBorderStyle.None && args.BorderStyle != UIElementBorderStyle.Default)
				{
					using (Pen pen = new Pen(borderColor))
						g.DrawRectangle(pen, highlightRect);
				}
			}

			// The image is centred in the band: with a 24 pixel band and a 16 pixel image it
			// starts 4 pixels in.
			Rectangle imageRect = new Rectangle(
				marginRect.X + (marginRect.Width - this.imageSize.Width) / 2,
				marginRect.Y + (marginRect.Height - this.imageSize.Height) / 2,
				this.imageSize.Width,
				this.imageSize.Height);

			Image image = this.GetImage(item);
			if (image != null)
				this.DrawImage(g, image, imageRect, item);

			if (item.Checked)
			{
				// A checked item with an image gets a frame one pixel outside the image instead of
				// a check mark.
				if (image != null)
				{
					Rectangle checkRect = Rectangle.Inflate(imageRect, 1, 1);
					g.DrawRectangle(SystemPens.Highlight, checkRect);
				}
				else
					this.DrawCheckMark(g, imageRect, foreColor, item.RadioCheck);
			}

			using (Font font = this.CreateFont())
			{
				int textLeft = marginRect.Right + DEFAULT_TextPadding;
				// The width stops before the arrow column; Math.Max keeps it at zero on a very
				// narrow item.
				Rectangle textRect = new Rectangle(textLeft, bounds.Y, Math.Max(0, bounds.Right - textLeft - DEFAULT_SubMenuArrowWidth), bounds.Height);
				TextFormatFlags flags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;

				// Without NoPrefix an ampersand in the text underlines the next letter, as in
				// "&Open".
				TextRenderer.DrawText(g, item.Text, font, textRect, foreColor, flags);

				string shortcut = this.GetShortcutText(item);
				// Drawn right-aligned in the same rectangle, so the shortcut ends just before the
				// arrow column.
				if (shortcut.Length > 0)
					TextRenderer.DrawText(g, shortcut, font, textRect, foreColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
			}

			if (item.IsParent)
			{
				// The arrow is centred in its column, 10 pixels in from the right edge, as a
				// right-pointing triangle 8 pixels tall.
				int x = bounds.Right - DEFAULT_SubMenuArrowWidth / 2 - 2;
				int y = bounds.Y + bounds.Height / 2;
				using (SolidBrush brush = new SolidBrush(foreColor))
					g.FillPolygon(brush, new Point[] { new Point(x, y - 4), new Point(x + 4, y), new Point(x, y + 4) });
			}
		}

		#endregion //DrawItem

		#region DrawCheckMark

		private void DrawCheckMark(Graphics g, Rectangle rect, Color color, bool radioCheck)
		{
			using (Pen pen = new Pen(color, 2))
			using (SolidBrush brush = new SolidBrush(color))
			{
				if (radioCheck)
				{
					// A radio check is a 6 by 6 dot centred in the image rectangle.
					Rectangle dot = new Rectangle(rect.X + rect.Width / 2 - 3, rect.Y + rect.Height / 2 - 3, 6, 6);
					g.FillEllipse(brush, dot);
					return;
				}

				// For a 16 by 16 rectangle at (0, 0) the tick runs through (4, 8), (7, 12) and
				// (12, 4).
				Point[] points = new Point[]
				{
					new Point(rect.X + rect.Width / 4, rect.Y + rect.Height / 2),
					new Point(rect.X + rect.Width / 2 - 1, rect.Y + rect.Height * 3 / 4),
					new Point(rect.Right - rect.Width / 4, rect.Y + rect.Height / 4)
				};
				g.DrawLines(pen, points);
			}
		}

		#endregion //DrawCheckMark

		#region DrawImage

		private void DrawImage(Graphics g, Image image, Rectangle rect, IGMenuItem item)
		{
			using (ImageAttributes attributes = new ImageAttributes())
			{
				Bitmap bitmap = image as Bitmap;
				// The colour of the bottom left pixel is made transparent, only for a Bitmap that
				// has at least one pixel.
				if (item.MakeImageTransparent && bitmap != null && bitmap.Width > 0 && bitmap.Height > 0)
				{
					Color key = bitmap.GetPixel(0, bitmap.Height - 1);
					attributes.SetColorKey(key, key);
				}

				if (!item.Enabled)
				{
					// Every output colour channel gets 0.3 R + 0.59 G + 0.11 B of the source,
					// which turns the image gray, and alpha is halved.
					ColorMatrix gray = new ColorMatrix(new float[][]
					{
						new float[] { 0.3f, 0.3f, 0.3f, 0, 0 },
						new float[] { 0.59f, 0.59f, 0.59f, 0, 0 },
						new float[] { 0.11f, 0.11f, 0.11f, 0, 0 },
						new float[] { 0, 0, 0, 0.5f, 0 },
						new float[] { 0, 0, 0, 0, 1 }
					});
					attributes.SetColorMatrix(gray);
				}

				// The whole source image is scaled into the image rectangle.
				g.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			}
		}

		#endregion //DrawImage

		#region GetImage

		/// <summary>
		/// Returns the item's image: the image itself, or the image list's entry at its index or key.
		/// </summary>
		internal Image GetImage(IGMenuItem item)
		{
			object image = item.Image;

			// An Image is returned even when there is no image list.
			if (image is Image)
				return (Image)image;

			if (this.imageList == null || image == null)
				return null;

			if (image is int)
			{
				int index = (int)image;
				// An index outside the list gives null rather than an exception.
				if (0 <= index && index < this.imageList.Images.Count)
					return this.imageList.Images[index];

				return null;
			}

			string key = image as string;
			// A key must be in the list; any other kind of value gives null.
			if (key != null && this.imageList.Images.ContainsKey(key))
				return this.imageList.Images[key];

			return null;
		}

		#endregion //GetImage

		#region GetShortcutText

		private string GetShortcutText(IGMenuItem item)
		{
			// Empty when the menu hides shortcuts, the item hides its own, or the item has none.
			if (!this.showShortcuts || !item.ShowShortcut || item.Shortcut == Shortcut.None)
				return string.Empty;

			Keys keys = ContextMenuManager.GetShortcutKeys(item.Shortcut);
			if (keys == Keys.None)
				return string.Empty;

			// The Keys converter gives text such as "Ctrl+O".
			return System.ComponentModel.TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString(keys);
		}

		#endregion //GetShortcutText

		#region InitializeOwnerDraw

		/// <summary>
		/// Recurses through submenus; items that are not IGMenuItems keep their OwnerDraw, but
		/// their children are still visited.
		/// </summary>
		private void InitializeOwnerDraw(Menu.MenuItemCollection items, bool ownerDraw)
		{
			foreach (MenuItem item in items)
			{
				if (item is IGMenuItem)
					item.OwnerDraw = ownerDraw;

				this.InitializeOwnerDraw(item.MenuItems, ownerDraw);
			}
		}

		#endregion //InitializeOwnerDraw

		#region MeasureItem

		/// <summary>
		/// Measures the item by its text, shortcut, image size, zoom and touch metrics.
		/// </summary>
		internal void MeasureItem(IGMenuItem item, MeasureItemEventArgs e)
		{
			if (item.Text == ContextMenuManager.CONTEXTMENUITEM_SEPARATOR_TEXT)
			{
				// A separator's width is just the band, so it never widens the menu; its height is
				// 5, or 13 with touch metrics.
				e.ItemWidth = this.ImageMarginWidth;
				e.ItemHeight = DEFAULT_SeparatorHeight + (this.touchMetricsEnabled ? DEFAULT_TouchItemPadding : 0);
				return;
			}

			using (Font font = this.CreateFont())
			{
				// A null text is measured as empty.
				Size textSize = TextRenderer.MeasureText(e.Graphics, item.Text ?? string.Empty, font, Size.Empty, TextFormatFlags.SingleLine);
				// Band, padding, text and arrow column: with a 24 pixel band and 60 pixel text, 24
				// + 8 + 60 + 16 = 108, plus 24 and the shortcut width when one is shown.
				int width = this.ImageMarginWidth + DEFAULT_TextPadding + textSize.Width + DEFAULT_SubMenuArrowWidth;

				string shortcut = this.GetShortcutText(item);
				if (shortcut.Length > 0)
					width += DEFAULT_ShortcutGap + TextRenderer.MeasureText(e.Graphics, shortcut, font, Size.Empty, TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix).Width;

				e.ItemWidth = width;
				// The taller of text and image plus padding on both sides: text 15 and image 16
				// give 16 + 6 = 22, or 32 with touch metrics.
				e.ItemHeight = Math.Max(textSize.Height, this.imageSize.Height) + 2 * this.ItemPadding;
			}
		}

		#endregion //MeasureItem

		#region OnResolveOwnerStyledMenuAppearance

		/// <summary>
		/// Raises the <see cref="ResolveOwnerStyledMenuAppearance"/> event.
		/// </summary>
		protected virtual void OnResolveOwnerStyledMenuAppearance(IGMenuResolveAppearanceEventArgs e)
		{
			// Raised only when a handler is attached.
			if (this.ResolveOwnerStyledMenuAppearance != null)
				this.ResolveOwnerStyledMenuAppearance(this, e);
		}

		#endregion //OnResolveOwnerStyledMenuAppearance

		#region OnResolveOwnerStyledMenuItemAppearance

		/// <summary>
		/// Raises the <see cref="ResolveOwnerStyledMenuItemAppearance"/> event.
		/// </summary>
		protected virtual void OnResolveOwnerStyledMenuItemAppearance(IGMenuItemResolveAppearanceEventArgs e)
		{
			// Raised only when a handler is attached.
			if (this.ResolveOwnerStyledMenuItemAppearance != null)
				this.ResolveOwnerStyledMenuItemAppearance(this, e);
		}

		#endregion //OnResolveOwnerStyledMenuItemAppearance

		#endregion //Methods
	}
}
