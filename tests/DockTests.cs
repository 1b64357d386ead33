/*
 * Tests the docking layer's pane model and helpers without a dock manager instance, since every
 * dock manager constructor tried here is refused by the licence provider. The pane tests build
 * trees of dock areas, groups and control panes. They check parent links, docked state, tab
 * selection, collection rules and binary round trips; a copy's DeserializationCallback is run
 * before its links are checked. Other tests cover settings resolution, unpinned tab order from
 * saved info, form resize arithmetic, owner-drawn menu items, drag cancellation and docking
 * indicator geometry. Several reach private members by reflection, so renaming those members
 * breaks the tests at run time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Xunit;

namespace Tests
{
	public class DockTests
	{
		/// <summary>
		/// Serializes the graph to memory with BinaryFormatter and reads it back, giving a deep
		/// copy built by the types' own serialization code.
		/// </summary>
		private static T RoundTrip<T>(T graph)
		{
			BinaryFormatter formatter = new BinaryFormatter();

			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, graph);
				stream.Position = 0;
				return (T)formatter.Deserialize(stream);
			}
		}

		/// <summary>
		/// Calls GetObjectData directly and lists the names of the written entries, so a test can
		/// see which values an object stores without deserializing it.
		/// </summary>
		private static List<string> WrittenNames(ISerializable value)
		{
			SerializationInfo info = new SerializationInfo(value.GetType(), new FormatterConverter());
			value.GetObjectData(info, new StreamingContext(StreamingContextStates.All));

			List<string> names = new List<string>();
			foreach (SerializationEntry entry in info)
				names.Add(entry.Name);

			return names;
		}

		[Fact]
		public void DockManagerIsRefusedByTheLicenceProvider()
		{
			// Both public constructors throw LicenseException directly. The nonpublic
			// serialization constructor is reached by reflection, so its LicenseException arrives
			// wrapped in TargetInvocationException.
			Assert.Throws<LicenseException>(() => new UltraDockManager());
			Assert.Throws<LicenseException>(() => new UltraDockManager(new Container()));

			ConstructorInfo fromLayout = typeof(UltraDockManager).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic,
				null, new Type[] { typeof(SerializationInfo), typeof(StreamingContext) }, null);
			// The layout info is empty, and the call still ends in the LicenseException.
			SerializationInfo layout = new SerializationInfo(typeof(UltraDockManager), new FormatterConverter());
			TargetInvocationException refused = Assert.Throws<TargetInvocationException>(() => fromLayout.Invoke(new object[] { layout, new StreamingContext() }));
			Assert.IsType<LicenseException>(refused.InnerException);
		}

		[Fact]
		public void PanesAddedToGroupsGetTheirParentsAndDockArea()
		{
			DockAreaPane area = new DockAreaPane(DockedLocation.DockedLeft);
			DockableGroupPane group = new DockableGroupPane("group");
			DockableControlPane first = new DockableControlPane("first", "First");
			DockableControlPane second = new DockableControlPane("second", "Second");

			// The group is the area's child, so each control pane reaches the area through
			// DockAreaPane while its Parent and ParentDocked stay the group.
			area.Panes.Add(group);
			group.ChildPaneStyle = ChildPaneStyle.TabGroup;
			group.Panes.Add(first);
			group.Panes.Add(second);

			Assert.Same(group, first.Parent);
			Assert.Same(group, first.ParentDocked);
			Assert.Null(first.ParentFloating);
			Assert.Same(area, first.DockAreaPane);
			Assert.Same(area, group.Parent);
			Assert.Equal(DockedState.Docked, first.DockedState);
			// A child's PaneStyle comes from its parent group's ChildPaneStyle.
			Assert.Equal(ChildPaneStyle.TabGroup, first.PaneStyle);

			// Contains with true searches nested panes; with false it checks only direct children,
			// and first sits one level down, under the group.
			Assert.True(area.Contains(first, true));
			Assert.False(area.Contains(first, false));
			Assert.True(group.HasChildPanes());
			Assert.False(new DockableGroupPane().HasChildPanes());

			// A tab group selects a pane as soon as it has one; selecting another moves the selection.
			Assert.Same(first, group.SelectedTabPane);
			// Only a pane of this group can be selected; a pane from outside gives
			// ArgumentException.
			group.SelectedTabPane = second;
			Assert.Same(second, group.SelectedTabPane);
			Assert.Throws<ArgumentException>(() => group.SelectedTabPane = new DockableControlPane("other"));

			// Removing the selected pane clears its parent and falls back to the remaining pane.
			group.Panes.Remove(second);
			Assert.Null(second.Parent);
			Assert.Same(first, group.SelectedTabPane);

			// In a floating area a pane gets ParentFloating instead of ParentDocked, and its
			// DockedState is Floating.
			DockAreaPane floating = new DockAreaPane(DockedLocation.Floating);
			DockableControlPane floater = new DockableControlPane("floater");
			floating.Panes.Add(floater);
			Assert.Same(floating, floater.ParentFloating);
			Assert.Null(floater.ParentDocked);
			Assert.Equal(DockedState.Floating, floater.DockedState);

			// Static mappings from DockedLocation to DockStyle and from DockedSide to
			// DockedLocation.
			Assert.Equal(DockStyle.Left, DockAreaPane.DockedLocationToDockStyle(DockedLocation.DockedLeft));
			Assert.Equal(DockedLocation.DockedBottom, DockAreaPane.DockedSideToDockedLocation(DockedSide.Bottom));
		}

		[Fact]
		public void PanesCollectionRejectsWhatItCannotHold()
		{
			DockableGroupPane group = new DockableGroupPane();
			DockableControlPane pane = new DockableControlPane("pane");
			group.Panes.Add(new DockableControlPane("before"));

			// Null, a dock area, and removing a pane that is not a member are each rejected, each
			// with a different exception type.
			Assert.Throws<ArgumentNullException>(() => group.Panes.Add(null));
			Assert.Throws<NotSupportedException>(() => group.Panes.Add(new DockAreaPane(DockedLocation.DockedTop)));
			Assert.Throws<ArgumentException>(() => group.Panes.Remove(pane));

			// Add returns the pane's index; adding a pane already in the group returns its
			// existing index 1, and Count stays 2.
			Assert.Equal(1, group.Panes.Add(pane));
			Assert.Equal(1, group.Panes.Add(pane));
			Assert.Equal(2, group.Panes.Count);

			// A pane that already has a parent cannot join another group, and a group cannot hold itself.
			DockableGroupPane other = new DockableGroupPane();
			Assert.Throws<NotSupportedException>(() => other.Panes.Add(pane));
			Assert.Throws<NotSupportedException>(() => group.Panes.Add(group));

			// Out of range indexes are clamped.
			DockableControlPane last = new DockableControlPane("last");
			// Index 7 in a two-item collection is clamped to the end, so last lands at index 2.
			group.Panes.Insert(last, 7);
			Assert.Same(last, group.Panes[2]);
			// Lookup by key ignores case: "PANE" finds the pane keyed "pane".
			Assert.Same(pane, group.Panes["PANE"]);

			// ChildPaneStyle rejects a value outside the enum with InvalidEnumArgumentException.
			Assert.Throws<InvalidEnumArgumentException>(() => group.ChildPaneStyle = (ChildPaneStyle)42);

			// Clearing lets the panes go, so they can join another group.
			group.Panes.Clear();
			Assert.Null(pane.Parent);
			other.Panes.Add(pane);
			Assert.Same(other, pane.Parent);
		}

		[Fact]
		public void PaneTreeRoundTripsThroughSerialization()
		{
			DockAreaPane area = new DockAreaPane(DockedLocation.DockedRight);
			DockableGroupPane group = new DockableGroupPane("group", "Group");
			DockableControlPane first = new DockableControlPane("first", "First");
			DockableControlPane second = new DockableControlPane("second", "Second");

			area.Panes.Add(group);
			group.ChildPaneStyle = ChildPaneStyle.VerticalSplit;
			group.Panes.Add(first);
			group.Panes.Add(second);
			// Non-default values are set so that each must survive the round trip: a size, the
			// closed and unpinned flags, a settings value and the floating location.
			first.Size = new Size(120, 80);
			second.Closed = true;
			second.Pinned = false;
			second.Settings.AllowClose = DefaultableBoolean.False;
			area.FloatingLocation = new Point(10, 20);

			DockAreaPane copy = RoundTrip(area);
			// DeserializationCallback is run with null on the copy before any parent link or
			// resolved setting is checked.
			copy.DeserializationCallback(null);

			Assert.Equal(DockedLocation.DockedRight, copy.DockedLocation);
			Assert.Equal(new Point(10, 20), copy.FloatingLocation);
			// InternalId survives the round trip, so a copy keeps the identity of the pane it came
			// from.
			Assert.Equal(area.InternalId, copy.InternalId);

			DockableGroupPane groupCopy = (DockableGroupPane)copy.Panes["group"];
			Assert.Equal("Group", groupCopy.Text);
			Assert.Equal(ChildPaneStyle.VerticalSplit, groupCopy.ChildPaneStyle);
			Assert.Same(copy, groupCopy.Parent);

			DockableControlPane firstCopy = (DockableControlPane)groupCopy.Panes[0];
			DockableControlPane secondCopy = (DockableControlPane)groupCopy.Panes[1];
			Assert.Equal("First", firstCopy.Text);
			Assert.Equal(new Size(120, 80), firstCopy.Size);
			// Pinned was never changed on first, and its copy reads true.
			Assert.True(firstCopy.Pinned);
			Assert.False(secondCopy.Pinned);
			Assert.True(secondCopy.Closed);
			Assert.Equal(DefaultableBoolean.False, secondCopy.SettingsResolved.AllowClose);
			Assert.Same(groupCopy, secondCopy.Parent);
			Assert.Same(groupCopy, secondCopy.ParentDocked);
			Assert.Equal(second.InternalId, secondCopy.InternalId);
		}

		[Fact]
		public void PanesWriteOnlyTheirNonDefaultValues()
		{
			DockableControlPane pane = new DockableControlPane();
			// A fresh pane writes only its InternalId entry; every other value is at its default.
			Assert.Equal(new[] { "InternalId" }, WrittenNames(pane));

			pane.Pinned = false;
			pane.Text = "Text";
			pane.IsMdiChild = true;
			List<string> names = WrittenNames(pane);
			Assert.Contains("Pinned", names);
			Assert.Contains("Text", names);
			Assert.Contains("IsMdiChild", names);
			// Size and Settings, still at their defaults, are not written.
			Assert.DoesNotContain("Size", names);
			Assert.DoesNotContain("Settings", names);

			// The saved count raises the initial capacity of a collection to at least 5.
			PropertyInfo capacity = typeof(DockablePanesCollection).GetProperty("InitialCapacity", BindingFlags.Instance | BindingFlags.NonPublic);
			DockableGroupPane small = new DockableGroupPane();
			DockableGroupPane large = new DockableGroupPane();
			for (int i = 0; i < 3; i++)
				small.Panes.Add(new DockableControlPane());
			for (int i = 0; i < 12; i++)
				large.Panes.Add(new DockableControlPane());

			// The small group saves 3 panes and reads back a capacity of 5, the floor; the large
			// group saves 12 and reads back 12.
			Assert.Equal(5, capacity.GetValue(RoundTrip(small).Panes));
			Assert.Equal(12, capacity.GetValue(RoundTrip(large).Panes));
		}

		[Fact]
		public void PaneBaseConverterRebuildsThePaneFromItsIds()
		{
			DockAreaPane area = new DockAreaPane(DockedLocation.DockedTop);
			DockableControlPane pane = new DockableControlPane("pane");
			area.Panes.Add(pane);

			PaneBaseConverter converter = new PaneBaseConverter();
			// The converter can produce an InstanceDescriptor, the form a designer uses to write
			// code that recreates the pane.
			Assert.True(converter.CanConvertTo(null, typeof(InstanceDescriptor)));
			// Converting with a null destination type throws ArgumentNullException.
			Assert.Throws<ArgumentNullException>(() => converter.ConvertTo(null, null, pane, null));

			InstanceDescriptor descriptor = (InstanceDescriptor)converter.ConvertTo(null, null, pane, typeof(InstanceDescriptor));
			// The descriptor is not complete, so it does not fully describe the pane on its own;
			// its constructor takes five parameters.
			Assert.False(descriptor.IsComplete);
			Assert.Equal(5, ((ConstructorInfo)descriptor.MemberInfo).GetParameters().Length);

			// Invoking the descriptor builds a new pane with the ids: its own InternalId, the
			// area's id as ParentDockedId at index 0, and an empty floating parent id.
			DockableControlPane rebuilt = (DockableControlPane)descriptor.Invoke();
			Assert.Equal(pane.InternalId, rebuilt.InternalId);
			Assert.Equal(area.InternalId, rebuilt.ParentDockedId);
			Assert.Equal(0, rebuilt.ParentDockedIndex);
			Assert.Equal(Guid.Empty, rebuilt.ParentFloatingId);
		}

		[Fact]
		public void SettingsResolveFromThePaneThenTheDefaults()
		{
			DockableControlPane pane = new DockableControlPane("pane");
			// The resolved object is taken once and read again after Settings change, so it
			// reflects the pane's current values rather than a snapshot.
			PaneSettingsResolved resolved = pane.SettingsResolved;

			// With nothing set, the fallback values apply: close allowed, maximize not allowed, no
			// left padding, tab width -1 and double-click toggling the docked state.
			Assert.Equal(DefaultableBoolean.True, resolved.AllowClose);
			Assert.Equal(DefaultableBoolean.False, resolved.AllowMaximize);
			Assert.Equal(0, resolved.PaddingLeft);
			Assert.Equal(-1, resolved.TabWidth);
			Assert.Equal(PaneDoubleClickAction.ToggleDockedState, resolved.DoubleClickAction);

			pane.Settings.AllowClose = DefaultableBoolean.False;
			pane.Settings.PaddingLeft = 3;
			Assert.Equal(DefaultableBoolean.False, resolved.AllowClose);
			Assert.Equal(3, resolved.PaddingLeft);
			// IsButtonEnabled for Close follows the resolved AllowClose.
			Assert.False(pane.IsButtonEnabled(PaneButton.Close));

			((Infragistics.Win.Appearance)pane.Settings.CaptionAppearance).BackColor = Color.Red;
			AppearanceData caption = new AppearanceData();
			AppearancePropFlags requested = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;
			// Resolution fills only the requested properties that the caption appearance sets and
			// clears each filled flag; ForeColor stays requested because only BackColor was set.
			resolved.ResolveCaptionAppearance(ref caption, ref requested);
			Assert.Equal(Color.Red, caption.BackColor);
			Assert.Equal(AppearancePropFlags.ForeColor, requested);

			// Group settings: the group's value, else a value from the dock area, else the constant.
			Assert.Equal(UIElementButtonStyle.Button3D, new GroupSettingsResolved(null).SlidingGroupButtonStyle);
			// With a null group, both the button style and the close button location come from the
			// constants.
			Assert.Equal(CloseButtonLocation.Caption, new GroupSettingsResolved(null).CloseButtonLocation);

			DockAreaPane left = new DockAreaPane(DockedLocation.DockedLeft);
			DockableGroupPane group = new DockableGroupPane();
			left.Panes.Add(group);
			// A group in a left dock area resolves its sliding orientation to Vertical from the
			// area.
			Assert.Equal(DefaultableOrientation.Vertical, group.GroupSettingsResolved.SlidingGroupOrientation);

			group.GroupSettings.SlidingGroupOrientation = DefaultableOrientation.Horizontal;
			group.GroupSettings.CloseButtonLocation = CloseButtonLocation.Tab;
			// Values set on the group take precedence over those from the area.
			Assert.Equal(DefaultableOrientation.Horizontal, group.GroupSettingsResolved.SlidingGroupOrientation);
			Assert.Equal(CloseButtonLocation.Tab, group.GroupSettingsResolved.CloseButtonLocation);
		}

		[Fact]
		public void UnpinnedTabOrderIsRestoredFromTheSavedInfo()
		{
			DockableGroupPane firstGroup = new DockableGroupPane("first");
			DockableGroupPane secondGroup = new DockableGroupPane("second");
			DockableControlPane a = new DockableControlPane("a");
			DockableControlPane b = new DockableControlPane("b");
			DockableControlPane c = new DockableControlPane("c");
			DockableControlPane d = new DockableControlPane("d");
			// Tabs a, b and c are saved in that order with b selected, and the first group's
			// manager is saved before the second's.
			firstGroup.Panes.AddRange(new DockablePaneBase[] { a, b, c });
			secondGroup.Panes.Add(d);

			UnpinnedTabManager firstTabs = new UnpinnedTabManager(firstGroup);
			firstTabs.Tabs.AddRange(new object[] { a, b, c });
			firstTabs.SelectedTabItem = b;
			UnpinnedTabManager secondTabs = new UnpinnedTabManager(secondGroup);
			secondTabs.Tabs.Add(d);

			UnpinnedTabArea saved = new UnpinnedTabArea();
			saved.Dock = DockStyle.Bottom;
			saved.TabGroups.Add(firstTabs);
			saved.TabGroups.Add(secondTabs);

			// The saved info records the tab area's side and each group's tab order and selection,
			// and it is round-tripped to show it survives serialization.
			UnpinnedTabAreaInfo info = RoundTrip(new UnpinnedTabAreaInfo(saved));
			Assert.Equal(DockedSide.Bottom, info.TabAreaSide);

			// The same groups, now in another order with other tabs selected.
			UnpinnedTabManager firstAgain = new UnpinnedTabManager(firstGroup);
			firstAgain.Tabs.AddRange(new object[] { c, a, b });
			firstAgain.SelectedTabItem = c;
			UnpinnedTabManager secondAgain = new UnpinnedTabManager(secondGroup);
			secondAgain.Tabs.Add(d);

			UnpinnedTabArea loaded = new UnpinnedTabArea();
			loaded.TabGroups.Add(secondAgain);
			loaded.TabGroups.Add(firstAgain);
			// Sorting against the saved info restores the order first then second, the tab order
			// a, b, c, and b as the selection, replacing c.
			loaded.TabGroups.SortGroupsAndItems(info);

			Assert.Same(firstAgain, loaded.TabGroups[0]);
			Assert.Same(secondAgain, loaded.TabGroups[1]);
			Assert.Equal(new object[] { a, b, c }, firstAgain.Tabs.ToArray());
			Assert.Same(b, firstAgain.SelectedTabItem);
		}

		[Fact]
		public void FormResizeDataMovesTheDraggedEdgesWithinTheLimits()
		{
			using (Form form = new Form())
			{
				form.StartPosition = FormStartPosition.Manual;
				form.Bounds = new Rectangle(100, 100, 300, 200);

				// The form is 300 by 200 at 100,100, so its bottom right corner is at 400,300.
				FormResizeData resize = new FormResizeData(form);
				// BorderEdge.None starts no resize and returns false; BottomRight starts one.
				Assert.False(resize.StartResize(new Point(400, 300), BorderEdge.None, new Size(100, 100), new Size(1000, 1000)));
				Assert.True(resize.StartResize(new Point(400, 300), BorderEdge.BottomRight, new Size(100, 100), new Size(1000, 1000)));
				// Ending at 450,330 moves the bottom right corner by 50,30, giving 350 by 230.
				resize.EndResize(new Point(450, 330), false);
				Assert.Equal(new Rectangle(100, 100, 350, 230), form.Bounds);

				// Dragging the top left edge past the minimum keeps the bottom right corner fixed.
				resize.StartResize(new Point(100, 100), BorderEdge.TopLeft, new Size(150, 150), new Size(1000, 1000));
				// The bottom right stays at 450,330 and the size is held at the 150 by 150
				// minimum, so the left edge is 450 - 150 = 300 and the top is 330 - 150 = 180.
				resize.EndResize(new Point(500, 500), false);
				Assert.Equal(new Rectangle(300, 180, 150, 150), form.Bounds);

				// A cancelled resize restores the bounds it started from.
				resize.StartResize(new Point(450, 330), BorderEdge.Right, new Size(150, 150), new Size(1000, 1000));
				// The end point 600,330 would widen the form by 150, but cancel is true, so the
				// bounds stay at 300,180, 150 by 150.
				resize.EndResize(new Point(600, 330), true);
				Assert.Equal(new Rectangle(300, 180, 150, 150), form.Bounds);

				// A drag that comes back to where it started ends there.
				Assert.NotEqual(IntPtr.Zero, form.Handle);
				resize.StartResize(new Point(450, 330), BorderEdge.Right, new Size(100, 100), new Size(1000, 1000));
				resize.ProcessMouseMove(new Point(500, 330));
				// The move to 500 would widen the form, but the end point back at 450 leaves it
				// 150 wide.
				resize.EndResize(new Point(450, 330), false);
				Assert.Equal(new Rectangle(300, 180, 150, 150), form.Bounds);

				Assert.Throws<ArgumentNullException>(() => new FormResizeData(null));
			}
		}

		/// <summary>
		/// Looks the nonpublic method up on MenuItem; reflection Invoke still dispatches to the
		/// target's override, so the owner-draw handlers run without a menu being shown.
		/// </summary>
		private static void Invoke(object target, string method, params object[] args)
		{
			typeof(MenuItem).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
		}

		[Fact]
		public void ContextMenuItemsAreOwnerDrawnByTheirManager()
		{
			Infragistics.Win.UltraWinDock.Menus.UltraContextMenuManager manager = new Infragistics.Win.UltraWinDock.Menus.UltraContextMenuManager();
			List<object> clicked = new List<object>();
			Infragistics.Win.UltraWinDock.Menus.UltraMenuItem open = new Infragistics.Win.UltraWinDock.Menus.UltraMenuItem("Open", delegate(object sender, EventArgs e) { clicked.Add(sender); }, Shortcut.CtrlO);
			MenuItem plain = new MenuItem("Plain");
			manager.ContextMenu.MenuItems.Add(open);
			manager.ContextMenu.MenuItems.Add(plain);

			Control owner = new Control();
			// Once the menu is given to a control, its Owner is still the manager, and setting
			// Owner on the managed menu throws NotSupportedException.
			owner.ContextMenu = manager.ContextMenu;
			Assert.Same(manager, manager.ContextMenu.Owner);
			Assert.Throws<NotSupportedException>(() => manager.ContextMenu.Owner = null);

			// Showing the menu turns owner draw on for the manager's items only.
			MenusTests.RaisePopup(manager.ContextMenu);
			Assert.True(open.OwnerDraw);
			Assert.False(plain.OwnerDraw);

			using (Bitmap bitmap = new Bitmap(200, 40))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				MeasureItemEventArgs measure = new MeasureItemEventArgs(g, 0);
				Invoke(open, "OnMeasureItem", measure);
				// The width under default settings is the baseline for the comparisons that
				// follow.
				int plainWidth = measure.ItemWidth;

				// Shortcuts, paddings and the image size widen the item.
				manager.ShowShortcuts = true;
				measure = new MeasureItemEventArgs(g, 0);
				Invoke(open, "OnMeasureItem", measure);
				Assert.True(measure.ItemWidth > plainWidth);

				manager.PaddingLeft = 20;
				manager.ImageSize = new Size(32, 32);
				MeasureItemEventArgs padded = new MeasureItemEventArgs(g, 0);
				Invoke(open, "OnMeasureItem", padded);
				// With PaddingLeft 20 and a 32 pixel image, the item must be exactly 18 + 16 = 34
				// pixels wider than with shortcuts alone, and at least 36 pixels high.
				Assert.Equal(measure.ItemWidth + 18 + 16, padded.ItemWidth);
				Assert.True(padded.ItemHeight >= 36);

				// A selected item is drawn with the selected appearance, an unselected one with the item appearance.
				((Infragistics.Win.Appearance)manager.SelectedAppearance).BackColor = Color.Red;
				((Infragistics.Win.Appearance)manager.ItemAppearance).BackColor = Color.Blue;
				Rectangle bounds = new Rectangle(0, 0, 200, 40);
				Invoke(open, "OnDrawItem", new DrawItemEventArgs(g, SystemFonts.MenuFont, bounds, 0, DrawItemState.Selected));
				// Pixel 100,2, inside the item bounds near the top, is sampled to check which back
				// color was painted.
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(100, 2).ToArgb());
				Invoke(open, "OnDrawItem", new DrawItemEventArgs(g, SystemFonts.MenuFont, bounds, 0, DrawItemState.None));
				Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(100, 2).ToArgb());
			}

			// The click handler receives the menu item itself as sender, and only once.
			open.PerformClick();
			Assert.Equal(new object[] { open }, clicked.ToArray());

			// A menu of its own that the manager draws has its own items re-measured after a change.
			Infragistics.Win.UltraWinDock.Menus.UltraContextMenuManager.UltraContextMenu other = new Infragistics.Win.UltraWinDock.Menus.UltraContextMenuManager.UltraContextMenu();
			// This menu gets the manager as its Owner directly, without being given to a control.
			other.Owner = manager;
			Infragistics.Win.UltraWinDock.Menus.UltraMenuItem save = new Infragistics.Win.UltraWinDock.Menus.UltraMenuItem("Save");
			other.MenuItems.Add(save);
			manager.PaddingLeft = 4;
			// Raising its popup turns owner draw on for the newly added item.
			MenusTests.RaisePopup(other);
			Assert.True(save.OwnerDraw);
		}

		[Fact]
		public void MouseMessagesDuringAPendingDragReachTheDragManager()
		{
			using (DockableWindow window = new DockableWindow())
			{
				// Each of the two mouse handlers is checked with a new drag manager.
				foreach (string message in new string[] { "OnMouseMove", "OnMouseUp" })
				{
					DragManager drag = new DragManager();
					// The private dragState and dragPaneControl fields are set by reflection to
					// make a pending drag from this window; PotentialStartDrag then ties the
					// manager to the window.
					typeof(DragManager).GetField("dragState", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(drag, DragState.Pending);
					typeof(DragManager).GetField("dragPaneControl", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(drag, window);
					Assert.True(window.PotentialStartDrag(drag));

					// With the left button up, the drag manager cancels the pending drag and lets the control go.
					typeof(Control).GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
					// The handler is invoked through reflection on Control, so the window's
					// override runs; afterwards the manager has no pending drag.
					Assert.False(drag.IsDragPending);
					// The window's private dragManager field is cleared once the pending drag
					// ends.
					Assert.Null(typeof(DockControlBase).GetField("dragManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window));
				}
			}
		}

		[Fact]
		public void ContextMenuManagerRefusesANegativeImageSizeAndHasItemsAtRunTime()
		{
			Infragistics.Win.UltraWinDock.Menus.UltraContextMenuManager manager = new Infragistics.Win.UltraWinDock.Menus.UltraContextMenuManager();
			manager.MenuItems.Add(new MenuItem("Open"));
			// Items added through MenuItems appear on the underlying ContextMenu.
			Assert.Equal(1, manager.ContextMenu.MenuItems.Count);

			// A negative width is rejected with ArgumentOutOfRangeException; a valid size is
			// stored as given.
			Assert.Throws<ArgumentOutOfRangeException>(() => manager.ImageSize = new Size(-4, 16));
			manager.ImageSize = new Size(24, 24);
			Assert.Equal(new Size(24, 24), manager.ImageSize);

			// At design time there is no menu, and so no items for the designer to write.
			Infragistics.Win.UltraWinDock.Menus.UltraContextMenuManager designed = new Infragistics.Win.UltraWinDock.Menus.UltraContextMenuManager();
			// A site whose DesignMode is true puts the manager in design-time behavior.
			designed.Site = new DesignTimeSite(designed);
			Assert.Null(designed.MenuItems);
			// The private ShouldSerializeMenuItems returns false here, matching the null
			// MenuItems.
			Assert.False((bool)designed.GetType().GetMethod("ShouldSerializeMenuItems", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(designed, null));
		}

		/// <summary>
		/// A minimal ISite that reports design mode and returns null for its container and for
		/// every service.
		/// </summary>
		private class DesignTimeSite : ISite
		{
			private readonly IComponent component;

			public DesignTimeSite(IComponent component)
			{
				this.component = component;
			}

			public IComponent Component { get { return this.component; } }
			public IContainer Container { get { return null; } }
			public bool DesignMode { get { return true; } }
			public string Name { get; set; }

			public object GetService(Type serviceType)
			{
				return null;
			}
		}

		[Fact]
		public void DockingIndicatorDefinitionsSplitTheCenterIndicatorIntoTargets()
		{
			// The VS2008 XP definition is used through its VS2005 base type.
			DockingIndicatorVS2005Definition definition = DockingIndicatorVS2008XPDefinition.Instance;

			// The 89 by 89 center indicator is cut at 30 and 59 on each axis: right-middle spans x
			// 59 to 89 and y 30 to 59, and center-top spans x 30 to 59 and y 0 to 30.
			Assert.Equal(Rectangle.FromLTRB(59, 30, 89, 59), definition.GetCenterIndictorPortionRect(CenterIndicatorHPortion.Right, CenterIndicatorVPortion.Middle));
			Assert.Equal(Rectangle.FromLTRB(30, 0, 59, 30), definition.GetCenterIndictorPortionRect(CenterIndicatorHPortion.Center, CenterIndicatorVPortion.Top));
			Assert.Equal(new Size(89, 89), definition.GetIndicatorSize(DockingIndicatorPosition.Center));

			// A point maps to the cell it falls in: 70,40 is right-middle, 40,5 is center-top,
			// 40,40 is the middle cell, and the corner 5,5 has no target.
			Assert.Equal(DockTarget.DockRight, definition.GetDockTarget(DockingIndicatorPosition.Center, new Point(70, 40)));
			Assert.Equal(DockTarget.DockTop, definition.GetDockTarget(DockingIndicatorPosition.Center, new Point(40, 5)));
			Assert.Equal(DockTarget.TabbedOrMdiChildren, definition.GetDockTarget(DockingIndicatorPosition.Center, new Point(40, 40)));
			Assert.Equal(DockTarget.None, definition.GetDockTarget(DockingIndicatorPosition.Center, new Point(5, 5)));
			// On the left indicator, 3,3 is inside and gives Left, while 300,3 is outside and
			// gives None.
			Assert.Equal(DockTarget.Left, definition.GetDockTarget(DockingIndicatorPosition.Left, new Point(3, 3)));
			Assert.Equal(DockTarget.None, definition.GetDockTarget(DockingIndicatorPosition.Left, new Point(300, 3)));
			Assert.True(definition.SupportsTransparency);

			// Only the centre guide shows the centre image; an outer guide with no image of its own is drawn.
			Assert.NotNull(definition.GetDisplayImage(DockingIndicatorPosition.Center));
			// The top indicator returns no display image of its own.
			Assert.Null(definition.GetDisplayImage(DockingIndicatorPosition.Top));
		}
	}
}
