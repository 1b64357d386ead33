/*
 * Exercises a manager that keeps its own item tree and mirrors it into a Windows Forms
 * ContextMenu. Each item has a View menu item that the manager adds, reorders and removes as the
 * tree changes. The tests attach the menu to a control and raise its Popup through reflection.
 * They also call DrawItem and MeasureItem directly on bitmap graphics to check owner drawing,
 * appearance events and sizing without showing a menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.IGControls;
using Xunit;

namespace Tests
{
	public class MenusTests
	{
		internal static void RaisePopup(ContextMenu menu)
		{
			// OnPopup is protected on ContextMenu, so it is found by reflection in the Windows
			// Forms assembly and invoked to raise Popup as an opening menu would.
			MethodInfo onPopup = typeof(Menu).Assembly.GetType("System.Windows.Forms.ContextMenu").GetMethod("OnPopup", BindingFlags.Instance | BindingFlags.NonPublic);
			onPopup.Invoke(menu, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void AttachedMenuFollowsTheItemTree()
		{
			List<object> clicked = new List<object>();
			// Records each sender, so the test can check which items raised Click and that the
			// sender is the manager's item rather than its View.
			EventHandler onClick = delegate(object sender, EventArgs e) { clicked.Add(sender); };

			ContextMenuManager manager = new ContextMenuManager();
			ContextMenuItem open = manager.MenuItems.Add("Open", onClick);
			ContextMenuItem save = manager.MenuItems.Add("Save", onClick);
			manager.MenuItems.AddSeparator();
			ContextMenuItem more = manager.MenuItems.Add("More", onClick);
			ContextMenuItem child = more.MenuItems.Add("Child", onClick);
			open.Checked = true;
			save.Enabled = false;

			Control control = new Control();
			manager.ApplyToControl(control);

			ContextMenu menu = control.ContextMenu;
			Assert.Same(manager.ContextMenu, menu);
			Assert.Equal(new[] { "Open", "Save", "-", "More" }, new[] { menu.MenuItems[0].Text, menu.MenuItems[1].Text, menu.MenuItems[2].Text, menu.MenuItems[3].Text });
			Assert.True(menu.MenuItems[0].Checked);
			Assert.False(menu.MenuItems[1].Enabled);
			Assert.Same(child.View, menu.MenuItems[3].MenuItems[0]);

			menu.MenuItems[0].PerformClick();
			menu.MenuItems[3].PerformClick();
			menu.MenuItems[3].MenuItems[0].PerformClick();
			// Open raises Click. Save is disabled and is never clicked. More has a submenu, so
			// clicking it raises nothing; only Child adds the second entry.
			Assert.Equal(new object[] { open, child }, clicked);

			manager.MenuItems.RemoveAt(0);
			Assert.Equal("Save", menu.MenuItems[0].Text);
			// Removing Open from the collection removes its View as well, leaving Save, the
			// separator and More.
			Assert.Equal(3, menu.MenuItems.Count);

			// Adding an item again moves it to the end, in the menu as in the collection.
			manager.MenuItems.Add(save);
			// Save was already present, so the count stays at three and the order becomes
			// separator, More, Save.
			Assert.Equal(3, manager.MenuItems.Count);
			Assert.Same(save, manager.MenuItems[2]);
			Assert.Same(save.View, menu.MenuItems[2]);

			manager.RemoveFromControlIfNeeded(control);
			Assert.Null(control.ContextMenu);
		}

		[Fact]
		public void PopupMakesItemsOwnerDrawnUnlessSystemStyle()
		{
			ContextMenuManager manager = new ContextMenuManager();
			ContextMenuItem item = manager.MenuItems.Add("Item");
			ContextMenuItem child = item.MenuItems.Add("Child");
			int popups = 0;
			manager.Popup += delegate { popups++; };

			RaisePopup(manager.ContextMenu);
			// Raising Popup switches owner drawing on at every level, the nested child included,
			// and fires the manager's Popup once.
			Assert.True(item.View.OwnerDraw);
			Assert.True(child.View.OwnerDraw);
			Assert.Equal(1, popups);

			// With the system style, the next popup turns owner drawing off again for the whole
			// tree.
			manager.Style = MenuStyle.System;
			RaisePopup(manager.ContextMenu);
			Assert.False(item.View.OwnerDraw);
			Assert.False(child.View.OwnerDraw);
		}

		[Fact]
		public void ShowRaisesPopupAndCollapseOnce()
		{
			ContextMenuManager manager = new ContextMenuManager();
			int popups = 0, collapses = 0;
			manager.Popup += delegate { popups++; };
			manager.Collapse += delegate { collapses++; };

			using (Form form = new Form())
			{
				form.Show();
				manager.Show(form, Point.Empty);
			}
			// Both counters are read after Show returns and the form is disposed, and the test
			// expects exactly one of each.
			Assert.Equal(1, popups);
			Assert.Equal(1, collapses);
		}

		[Fact]
		public void DisabledItemIsHighlightedByTheResolvedStyleAndImageSizeRefusesNegativeSides()
		{
			ContextMenuManager manager = new ContextMenuManager();
			ContextMenuItem item = manager.MenuItems.Add("Item");
			item.Enabled = false;

			using (Bitmap bitmap = new Bitmap(120, 24))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				Rectangle bounds = new Rectangle(0, 0, 120, 24);
				manager.ContextMenu.DrawItem(item.View, new DrawItemEventArgs(g, SystemFonts.MenuFont, bounds, 0, DrawItemState.None));
				Color plain = bitmap.GetPixel(100, 2);
				manager.ContextMenu.DrawItem(item.View, new DrawItemEventArgs(g, SystemFonts.MenuFont, bounds, 0, DrawItemState.Selected));
				// The same disabled item is drawn plain and then selected, and the pixel at (100,
				// 2) must change. So the selected state is highlighted even though the item is
				// disabled.
				Assert.NotEqual(plain.ToArgb(), bitmap.GetPixel(100, 2).ToArgb());
			}

			// A negative size is rejected, and ImageSize keeps its default value.
			Assert.Throws<ArgumentOutOfRangeException>(() => manager.ImageSize = new Size(-4, -4));
			Assert.Equal(ContextMenuManager.ImageSizeDefault, manager.ImageSize);
		}

		[Fact]
		public void DrawnItemTakesTheAppearanceOfTheManagersEvents()
		{
			ContextMenuManager manager = new ContextMenuManager();
			ContextMenuItem item = manager.MenuItems.Add("Item");
			object itemSender = null;
			manager.ResolveOwnerStyledMenuItemAppearance += delegate(object sender, IGMenuItemResolveAppearanceEventArgs e)
			{
				itemSender = sender;
				// The appearance is read, changed and assigned back, so the change reaches the
				// args whether AppearanceData is a value type or not.
				AppearanceData appearance = e.Appearance;
				appearance.BackColor = Color.Red;
				e.Appearance = appearance;
			};
			manager.ResolveOwnerStyledMenuAppearance += delegate(object sender, IGMenuResolveAppearanceEventArgs e)
			{
				AppearanceData appearance = e.Appearance;
				appearance.ForeColor = Color.Blue;
				e.Appearance = appearance;
			};

			using (Bitmap bitmap = new Bitmap(120, 24))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				manager.ContextMenu.DrawItem(item.View, new DrawItemEventArgs(g, SystemFonts.MenuFont, new Rectangle(0, 0, 120, 24), 0, DrawItemState.None));

				Assert.Same(manager.ContextMenu, itemSender);
				// The top-right pixel at (119, 1) is background, so it shows the red back colour
				// set by the item event.
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(119, 1).ToArgb());
				bool blueText = false;
				// Scans pixels until it finds one with blue above 200 and red below 100, which is
				// taken as text drawn in the blue fore colour from the menu event.
				for (int x = 0; x < 120 && !blueText; x++)
					for (int y = 0; y < 24 && !blueText; y++)
						blueText = bitmap.GetPixel(x, y).B > 200 && bitmap.GetPixel(x, y).R < 100;
				Assert.True(blueText);
			}
		}

		[Fact]
		public void MeasuredItemGrowsWithZoomTouchAndShortcut()
		{
			ContextMenuManager manager = new ContextMenuManager();
			ContextMenuItem item = manager.MenuItems.Add("Item");
			item.Shortcut = Shortcut.CtrlS;

			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				// Each call measures item index 0 with fresh args, so every result reflects only
				// the settings current at that moment.
				Func<MeasureItemEventArgs> measure = delegate
				{
					MeasureItemEventArgs e = new MeasureItemEventArgs(g, 0);
					manager.ContextMenu.MeasureItem(item.View, e);
					return e;
				};

				MeasureItemEventArgs plain = measure();
				manager.ShowShortcuts = true;
				// Showing shortcuts makes room for the Ctrl+S text, so the width grows.
				Assert.True(measure().ItemWidth > plain.ItemWidth);

				manager.ZoomFactor = 2.0f;
				MeasureItemEventArgs zoomed = measure();
				Assert.True(zoomed.ItemHeight > plain.ItemHeight);

				manager.TouchMetricsEnabled = true;
				// Touch metrics add height on top of the 2x zoom.
				Assert.True(measure().ItemHeight > zoomed.ItemHeight);
			}
		}

		[Fact]
		public void ShortcutsBecomeKeys()
		{
			// Each Shortcut becomes its key plus modifier flags, for example CtrlShiftF5 becomes
			// F5 | Shift | Control, and Shortcut.None becomes Keys.None.
			Assert.Equal(Keys.F5 | Keys.Shift | Keys.Control, ContextMenuManager.GetShortcutKeys(Shortcut.CtrlShiftF5));
			Assert.Equal(Keys.D3 | Keys.Alt, ContextMenuManager.GetShortcutKeys(Shortcut.Alt3));
			Assert.Equal(Keys.Delete | Keys.Shift, ContextMenuManager.GetShortcutKeys(Shortcut.ShiftDel));
			Assert.Equal(Keys.None, ContextMenuManager.GetShortcutKeys(Shortcut.None));
		}
	}
}
