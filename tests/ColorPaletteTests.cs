/*
 * Exercises the color palette: change events, order and binary serialization of the custom colors
 * collection, the options context menu that picks the color components, and dragging color wells.
 * The drag test drives the palette's root UI element with synthetic mouse events rather than real
 * input. Element rectangles must be laid out before wells can be found, which CustomWell does on
 * every lookup. Cursor.Position is moved along with the synthetic moves. An Escape key message is
 * pushed through the application's message filters to cancel a drag.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.IGControls;
using Infragistics.Win.UltraColorPalette;
using Infragistics.Win.UltraColorPalette.UIElements;
using Xunit;

namespace Tests
{
	public class ColorPaletteTests
	{
		/// <summary>
		/// Copies the collection into an array so xUnit can compare it element by element with an
		/// expected sequence.
		/// </summary>
		private static Color[] ColorsOf(CustomColorsCollection colors)
		{
			Color[] result = new Color[colors.Count];
			for (int i = 0; i < colors.Count; i++)
				result[i] = colors[i];
			return result;
		}

		/// <summary>
		/// Builds a single left-button click at the given point, with a wheel delta of zero.
		/// </summary>
		private static MouseEventArgs Mouse(Point point)
		{
			return new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
		}

		private static Point Center(Rectangle rect)
		{
			return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
		}

		/// <summary>
		/// Sizes the root element to the client area and forces its children to be rebuilt so well
		/// rectangles are current. It then returns the custom palette's well whose Index matches,
		/// or null if none does. Callers look wells up again after each change to the colors.
		/// </summary>
		private static ColorWellUIElement CustomWell(UltraColorPalette palette, int index)
		{
			palette.UIElement.Rect = palette.ClientRectangle;
			palette.UIElement.VerifyChildElements(true);
			UIElement customPalette = palette.UIElement.GetDescendant(typeof(CustomPaletteUIElement));
			foreach (UIElement element in customPalette.ChildElements)
			{
				ColorWellUIElement well = element as ColorWellUIElement;
				if (well != null && well.Index == index)
					return well;
			}
			return null;
		}

		[Fact]
		public void CustomColorsKeepTheirOrderRaiseChangedAndRoundTrip()
		{
			CustomColorsCollection colors = new CustomColorsCollection();
			int changes = 0;
			// Add, Add, Insert and RemoveAt each raise CollectionChanged once, giving 4; Clear
			// later raises it a fifth time.
			colors.CollectionChanged += delegate { changes++; };

			colors.Add(Color.Red);
			colors.Add(Color.Blue);
			colors.Insert(1, Color.FromArgb(10, 20, 30));
			colors.RemoveAt(0);
			Assert.Equal(4, changes);
			Assert.Equal(new[] { Color.FromArgb(10, 20, 30), Color.Blue }, ColorsOf(colors));

			// The deserialized copy must hold the same colors in the same order as the source.
			BinaryFormatter formatter = new BinaryFormatter();
			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, colors);
				stream.Position = 0;
				CustomColorsCollection copy = (CustomColorsCollection)formatter.Deserialize(stream);
				Assert.Equal(ColorsOf(colors), ColorsOf(copy));
			}

			colors.Clear();
			Assert.Equal(5, changes);
		}

		[Fact]
		public void OptionsMenuChecksTheComponentsAndAClickSetsThem()
		{
			using (UltraColorPalette palette = new UltraColorPalette())
			{
				ContextMenuManager options = palette.OptionsContextMenuManager;
				// The palette's ContextMenu is the options manager's own menu, so raising its
				// popup refreshes the check marks shown below.
				Assert.Same(options.ContextMenu, palette.ContextMenu);

				palette.PaletteInfo.ColorComponents = ColorComponents.HSL;
				MenusTests.RaisePopup(palette.ContextMenu);
				// Item 1 is expected to be checked for HSL and item 2 for CMYK; exactly one item
				// is checked at a time.
				Assert.Equal(new[] { false, true, false }, new[] { options.MenuItems[0].Checked, options.MenuItems[1].Checked, options.MenuItems[2].Checked });

				// Clicking the third item sets the palette's resolved components to CMYK and moves
				// the check to that item.
				palette.ContextMenu.MenuItems[2].PerformClick();
				Assert.Equal(ColorComponents.CMYK, palette.ColorComponentsResolved);
				Assert.Equal(new[] { false, false, true }, new[] { options.MenuItems[0].Checked, options.MenuItems[1].Checked, options.MenuItems[2].Checked });
			}
		}

		[Fact]
		public void DraggingACustomWellReordersAndEscapeRestores()
		{
			using (Form form = new Form())
			{
				UltraColorPalette palette = new UltraColorPalette();
				form.Controls.Add(palette);
				form.Show();
				palette.PaletteInfo.CustomColors.Add(Color.Red);
				palette.PaletteInfo.CustomColors.Add(Color.Green);
				palette.PaletteInfo.CustomColors.Add(Color.Blue);

				// Red is dragged to the right half of Blue.
				Point start = Center(CustomWell(palette, 0).Rect);
				Rectangle blue = CustomWell(palette, 2).Rect;
				// The drop point is two pixels inside Blue's right edge, at its vertical middle.
				Point drop = new Point(blue.Right - 2, blue.Y + blue.Height / 2);
				palette.UIElement.ProcessMouseDown(Mouse(start));
				// The real cursor is moved to the drop point in screen coordinates as well as
				// being passed in the synthetic move.
				Cursor.Position = palette.PointToScreen(drop);
				palette.UIElement.ProcessMouseMove(Mouse(drop));
				Assert.True(palette.DragManager.IsDragging);
				palette.UIElement.ProcessMouseUp(Mouse(drop));

				Assert.False(palette.DragManager.IsDragging);
				// Dropping on the right half of the last well moves Red after Blue: Red, Green,
				// Blue becomes Green, Blue, Red.
				Assert.Equal(new[] { Color.Green, Color.Blue, Color.Red }, ColorsOf(palette.PaletteInfo.CustomColors));

				// Green is dragged away, then Escape puts it back.
				start = Center(CustomWell(palette, 0).Rect);
				palette.UIElement.ProcessMouseDown(Mouse(start));
				palette.UIElement.ProcessMouseMove(Mouse(drop));
				// Once the drag is under way, the dragged color is already taken out of the
				// collection, leaving Blue and Red.
				Assert.Equal(new[] { Color.Blue, Color.Red }, ColorsOf(palette.PaletteInfo.CustomColors));

				// Escape is sent as WM_KEYDOWN through Application.FilterMessage; true means a
				// filter consumed it, and the removed Green returns to its first position.
				Message escape = Message.Create(palette.Handle, NativeWindowMethods.WM_KEYDOWN, (IntPtr)(int)Keys.Escape, IntPtr.Zero);
				Assert.True(Application.FilterMessage(ref escape));

				Assert.False(palette.DragManager.IsDragging);
				Assert.Equal(new[] { Color.Green, Color.Blue, Color.Red }, ColorsOf(palette.PaletteInfo.CustomColors));

				// A standard well dropped left of the first custom well is copied in front.
				palette.UIElement.ProcessMouseUp(Mouse(drop));
				// After the button from the cancelled drag is released, the element at 12,12 is
				// relied on to be a color well holding black.
				ColorWellUIElement black = (ColorWellUIElement)palette.UIElement.ElementFromPoint(new Point(12, 12));
				Rectangle first = CustomWell(palette, 0).Rect;
				drop = new Point(first.X + 2, first.Y + first.Height / 2);
				palette.UIElement.ProcessMouseDown(Mouse(Center(black.Rect)));
				Cursor.Position = palette.PointToScreen(drop);
				palette.UIElement.ProcessMouseMove(Mouse(drop));
				palette.UIElement.ProcessMouseUp(Mouse(drop));
				// Dropping a standard well on the left edge of the first custom well inserts a
				// copy of its color at index 0, so the list grows to four.
				Assert.Equal(new[] { Color.Black, Color.Green, Color.Blue, Color.Red }, ColorsOf(palette.PaletteInfo.CustomColors));
			}
		}
	}
}
