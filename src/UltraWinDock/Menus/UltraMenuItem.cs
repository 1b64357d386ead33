/*
 * Owner-drawn context menu item that measures and paints itself from settings on the
 * UltraContextMenuManager that owns its context menu, or from fixed defaults when there is no
 * manager. OnMeasureItem and OnDrawItem use the same layout helpers (ResolvePadding,
 * GetImageColumnSize and GetShortcutText), so the measured width matches where things are drawn.
 * From left to right that is the left padding, the image column, an 8-pixel gap, the text, another
 * gap with the shortcut, then the right padding. Drawing first resolves colors and image through
 * ResolveAppearance. It then fills the background and draws either the separator line or the image
 * or check glyph, followed by the selection border, the text and the shortcut.
 */
namespace Infragistics.Win.UltraWinDock.Menus
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// A menu item drawn by the <see cref="UltraContextMenuManager"/> of the context menu it is in:
	/// its style, appearances, paddings, image size and shortcuts.
	/// </summary>
	[ToolboxItem(false)]
	public class UltraMenuItem : MenuItem
	{
		#region Private Members

		/// <summary>
		/// Fallback padding for any side whose manager value is negative; it is also the fixed
		/// inset on every side of the image inside the image column.
		/// </summary>
		private const int DEFAULT_Padding = 2;
		/// <summary>
		/// Horizontal gap between the image column and the text, and between the text and the
		/// shortcut.
		/// </summary>
		private const int DEFAULT_TextGap = 8;
		/// <summary>
		/// Height of a separator before the top and bottom paddings are added.
		/// </summary>
		private const int DEFAULT_SeparatorHeight = 3;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraMenuItem"/> class.
		/// </summary>
		public UltraMenuItem()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraMenuItem"/> class with the specified text.
		/// </summary>
		public UltraMenuItem(string text) : base(text)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraMenuItem"/> class with the specified text and click handler.
		/// </summary>
		public UltraMenuItem(string text, EventHandler onClick) : base(text, onClick)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraMenuItem"/> class with the specified text, click handler and shortcut.
		/// </summary>
		public UltraMenuItem(string text, EventHandler onClick, Shortcut shortcut) : base(text, onClick, shortcut)
		{
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Returns the manager of the context menu the item is in, or null.
		/// </summary>
		[Browsable(false)]
		public UltraContextMenuManager Manager
		{
			get
			{
				// GetContextMenu walks up to the item's top-level ContextMenu. An item under any
				// other kind of menu, or not in a menu at all, gets no manager, and callers then
				// use the defaults.
				UltraContextMenuManager.UltraContextMenu menu = this.GetContextMenu() as UltraContextMenuManager.UltraContextMenu;

				return menu != null ? menu.Owner : null;
			}
		}

		private bool IsSeparator
		{
			// A text of a single hyphen is the Windows Forms separator convention; such items are
			// measured and drawn as a line.
			get { return this.Text == "-"; }
		}

		#endregion Properties

		#region Layout

		internal static int ResolvePadding(int padding)
		{
			// Negative means unset, so -1 gives 2, while 0 is kept and gives no padding.
			return padding < 0 ? DEFAULT_Padding : padding;
		}

		internal Size GetImageColumnSize(UltraContextMenuManager manager)
		{
			Size imageSize = manager != null ? manager.ImageSize : UltraContextMenuManager.ImageSizeDefault;

			// The column is the image size plus the fixed 2-pixel inset on both sides, whatever
			// the manager's paddings are: a 16 by 16 image size gives a 20 by 20 column.
			return new Size(imageSize.Width + 2 * DEFAULT_Padding, imageSize.Height + 2 * DEFAULT_Padding);
		}

		internal string GetShortcutText(UltraContextMenuManager manager)
		{
			// Any one of four cases removes the shortcut: no manager, the manager hiding
			// shortcuts, the item hiding its own, or no shortcut assigned. Null then makes both
			// measuring and drawing leave out the shortcut gap.
			if (manager == null || !manager.ShowShortcuts || !this.ShowShortcut || this.Shortcut == Shortcut.None)
				return null;

			// Shortcut values are Keys combinations, so the Keys converter turns them into display
			// text.
			return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)this.Shortcut);
		}

		/// <summary>
		/// Measures the item: the image column, the text and the shortcut, with the manager's paddings.
		/// </summary>
		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			UltraContextMenuManager manager = this.Manager;

			int paddingLeft = ResolvePadding(manager != null ? manager.PaddingLeft : -1);
			int paddingRight = ResolvePadding(manager != null ? manager.PaddingRight : -1);
			int paddingTop = ResolvePadding(manager != null ? manager.PaddingTop : -1);
			int paddingBottom = ResolvePadding(manager != null ? manager.PaddingBottom : -1);

			if (this.IsSeparator)
			{
				// Zero width lets the other items set the menu width; with default paddings the
				// height is 3 + 2 + 2 = 7.
				e.ItemWidth = 0;
				e.ItemHeight = DEFAULT_SeparatorHeight + paddingTop + paddingBottom;
				return;
			}

			Size imageColumn = this.GetImageColumnSize(manager);
			Font font = SystemInformation.MenuFont;
			Size textSize = TextRenderer.MeasureText(e.Graphics, this.Text ?? string.Empty, font);
			// With default paddings, a 20-pixel image column and 50-pixel text give 2 + 20 + 8 +
			// 50 + 2 = 82.
			int width = paddingLeft + imageColumn.Width + DEFAULT_TextGap + textSize.Width + paddingRight;

			string shortcut = this.GetShortcutText(manager);

			// A 40-pixel shortcut adds 8 + 40, making 130 in the example above.
			if (shortcut != null)
				width += DEFAULT_TextGap + TextRenderer.MeasureText(e.Graphics, shortcut, font).Width;

			e.ItemWidth = width;
			// The taller of the image column and the text sets the row height: a 20-pixel column
			// and 15-pixel text with default paddings give 20 + 2 + 2 = 24.
			e.ItemHeight = Math.Max(imageColumn.Height, textSize.Height) + paddingTop + paddingBottom;
		}

		#endregion Layout

		#region Drawing

		internal void ResolveAppearance(UltraContextMenuManager manager, bool selected, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (manager == null)
				return;

			// A disabled item is highlighted when selected only if the manager's resolved setting
			// is True.
			bool highlight = selected && (this.Enabled || manager.HighlightDisableItemsResolved == DefaultableBoolean.True);

			// Each source fills only the properties still flagged in requestedProps, so the order
			// sets precedence: selected, then checked, then default item, then the general item
			// appearance.
			if (highlight && manager.HasSelectedAppearance)
				manager.SelectedAppearance.MergeData(ref appearance, ref requestedProps);

			if (this.Checked && manager.HasCheckedAppearance)
				manager.CheckedAppearance.MergeData(ref appearance, ref requestedProps);

			if (this.DefaultItem && manager.HasDefaultItemAppearance)
				manager.DefaultItemAppearance.MergeData(ref appearance, ref requestedProps);

			if (manager.HasItemAppearance)
				manager.ItemAppearance.MergeData(ref appearance, ref requestedProps);

			// Properties that no appearance supplied fall back to system colors, highlight colors
			// first and then menu or gray text by enabled state. Clearing each flag keeps later
			// steps from overriding it.
			if (highlight && (requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = SystemColors.Highlight;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if (highlight && (requestedProps & AppearancePropFlags.ForeColor) != 0)
			{
				appearance.ForeColor = SystemColors.HighlightText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
			{
				appearance.ForeColor = this.Enabled ? SystemColors.MenuText : SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			// Whatever is still requested, such as the border color or the image, is left to the
			// manager.
			manager.ResolveAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Draws the item in the manager's style with its appearances.
		/// </summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			UltraContextMenuManager manager = this.Manager;
			Graphics g = e.Graphics;
			Rectangle bounds = e.Bounds;
			bool selected = (e.State & DrawItemState.Selected) != 0;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.BorderColor | AppearancePropFlags.Image;

			this.ResolveAppearance(manager, selected, ref appearance, ref requestedProps);

			using (Brush back = new SolidBrush(appearance.BackColor))
				g.FillRectangle(back, bounds);

			int paddingLeft = ResolvePadding(manager != null ? manager.PaddingLeft : -1);
			int paddingRight = ResolvePadding(manager != null ? manager.PaddingRight : -1);

			if (this.IsSeparator)
			{
				// The separator line runs across the vertical middle, inset by the left and right
				// paddings.
				int y = bounds.Top + bounds.Height / 2;

				using (Pen pen = new Pen(SystemColors.ControlDark))
					g.DrawLine(pen, bounds.Left + paddingLeft, y, bounds.Right - paddingRight, y);

				return;
			}

			Size imageColumn = this.GetImageColumnSize(manager);
			// The image column is centered vertically: a 24-pixel row and a 20-pixel column put
			// its top 2 pixels down.
			Rectangle imageRect = new Rectangle(bounds.Left + paddingLeft, bounds.Top + (bounds.Height - imageColumn.Height) / 2, imageColumn.Width, imageColumn.Height);

			Image itemImage = appearance.Image as Image;

			if (itemImage != null)
			{
				Size imageSize = manager != null ? manager.ImageSize : UltraContextMenuManager.ImageSizeDefault;
				// The image is drawn at the image size, inset by the fixed padding, so it fills
				// the room the measurement reserved.
				Rectangle drawRect = new Rectangle(imageRect.Left + DEFAULT_Padding, imageRect.Top + DEFAULT_Padding, imageSize.Width, imageSize.Height);

				if (this.Enabled)
					g.DrawImage(itemImage, drawRect);
				else
					ControlPaint.DrawImageDisabled(g, itemImage, drawRect.X, drawRect.Y, appearance.BackColor);
			}
			else if (this.Checked)
			{
				// A checked item with no image gets a bullet for a radio check and a checkmark
				// otherwise, in the same column.
				ControlPaint.DrawMenuGlyph(g, imageRect, this.RadioCheck ? MenuGlyph.Bullet : MenuGlyph.Checkmark, appearance.ForeColor, appearance.BackColor);
			}

			if (selected && manager != null && manager.Style != MenuStyle.StandardMenu)
			{
				Rectangle border = bounds;
				// Width and height each lose one pixel because DrawRectangle covers one pixel past
				// the right and bottom edges.
				border.Width--;
				border.Height--;

				using (Pen pen = new Pen(appearance.BorderColor))
					g.DrawRectangle(pen, border);
			}

			// Default items use a bold copy of the menu font, and only that created copy is
			// disposed in the finally block.
			Font font = this.DefaultItem ? new Font(SystemInformation.MenuFont, FontStyle.Bold) : SystemInformation.MenuFont;

			try
			{
				Rectangle textRect = Rectangle.FromLTRB(imageRect.Right + DEFAULT_TextGap, bounds.Top, bounds.Right - paddingRight, bounds.Bottom);
				TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;

				if ((e.State & DrawItemState.NoAccelerator) != 0)
					flags |= TextFormatFlags.HidePrefix;

				TextRenderer.DrawText(g, this.Text ?? string.Empty, font, textRect, appearance.ForeColor, flags);

				// The shortcut is drawn right-aligned in the same rectangle as the text, ending at
				// the right padding.
				string shortcut = this.GetShortcutText(manager);

				if (shortcut != null)
					TextRenderer.DrawText(g, shortcut, font, textRect, appearance.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.Right);
			}
			finally
			{
				if (this.DefaultItem)
					font.Dispose();
			}
		}

		#endregion Drawing
	}
}
