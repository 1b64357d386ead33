/*
 * Tests the MDI window list tool, the 2010 application menu's navigation menu, content area
 * settings, and the dialog that picks where a toolbars manager docks. The MDI tests share
 * MdiSetup, which shows a parent and its children, pumps messages, then attaches a manager and
 * adds the tool as a root tool. Most steps that change window state are followed by
 * Application.DoEvents so the forms have settled before they are checked. The display-style tests
 * cover validation, serialization, and how settings are shared between a root tool and its
 * instances. The dialog tests build a design surface with SiteManager and drive the dialog through
 * controls found by name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Tests
{
	public class ToolbarsTests
	{
		// An MDI parent with visible children, whose tool is a root tool of the parent's manager.
		private sealed class MdiSetup : IDisposable
		{
			internal readonly Form Parent = new Form();
			internal readonly UltraToolbarsManager Manager = new UltraToolbarsManager();
			internal readonly MdiWindowListTool Tool = new MdiWindowListTool("windows");

			/// <summary>
			/// The tool is attached only after every child has been shown and messages have been
			/// pumped, so the parent already has its MDI children when the manager docks within it.
			/// </summary>
			internal MdiSetup(params string[] childTexts)
			{
				this.Parent.IsMdiContainer = true;
				this.Parent.ClientSize = new System.Drawing.Size(600, 400);
				this.Parent.Show();

				foreach (string text in childTexts)
				{
					Form child = new Form();
					child.Text = text;
					child.MdiParent = this.Parent;
					child.Show();
				}

				Application.DoEvents();
				this.Manager.DockWithinContainer = this.Parent;
				this.Manager.Tools.Add(this.Tool);
			}

			/// <summary>
			/// Single throws unless exactly one child has that text, so child texts within one
			/// setup must be unique.
			/// </summary>
			internal Form Child(string text)
			{
				return this.Parent.MdiChildren.Single(f => f.Text == text);
			}

			/// <summary>
			/// The manager is disposed before the parent form is closed and disposed.
			/// </summary>
			public void Dispose()
			{
				this.Manager.Dispose();
				this.Parent.Close();
				this.Parent.Dispose();
			}
		}

		[Fact]
		public void RefreshWindowListListsVisibleChildrenNumberedWithTheActiveOneSelected()
		{
			using (MdiSetup mdi = new MdiSetup("Alpha", "R&D", "Hidden"))
			{
				// The third child is hidden after setup, so the refreshed list has to leave it
				// out.
				mdi.Child("Hidden").Hide();
				Form alpha = mdi.Child("Alpha");
				alpha.Activate();
				Application.DoEvents();

				mdi.Tool.RefreshWindowList();

				Form[] children = mdi.Parent.MdiChildren;
				// Expected item text is "&", the child's 1-based position in MdiChildren, a space,
				// and the title with each "&" doubled, so "R&D" shows as "R&&D" instead of forming
				// a mnemonic. Numbering uses the position in the full array, so hidden children
				// still take up a number.
				string[] expected = children.Where(f => f.Visible)
					.Select(f => string.Format("&{0} {1}", Array.IndexOf(children, f) + 1, f.Text.Replace("&", "&&")))
					.ToArray();
				string[] texts = mdi.Tool.ListToolItems.Cast<ListToolItem>().Select(i => i.Text).ToArray();
				Assert.Equal(expected, texts);
				Assert.Contains("R&&D", texts.Single(t => t.Contains("R&")));

				// SelectedItemIndex points at the item whose Value is the active child.
				int selected = mdi.Tool.SelectedItemIndex;
				Assert.Same(alpha, mdi.Tool.ListToolItems[selected].Value);
				Assert.Same(mdi.Parent, mdi.Tool.MdiContainerForm);
			}
		}

		[Fact]
		public void PickingAnItemActivatesItsChildOrRestoresItWhenMinimized()
		{
			using (MdiSetup mdi = new MdiSetup("Alpha", "Beta"))
			{
				Form alpha = mdi.Child("Alpha");
				Form beta = mdi.Child("Beta");
				beta.Activate();
				Application.DoEvents();

				mdi.Tool.RefreshWindowList();
				// Each item holds its child form in Value, so Alpha's item is found by that rather
				// than by its position.
				int alphaIndex = mdi.Tool.ListToolItems.Cast<ListToolItem>().Single(i => i.Value == alpha).Index;
				mdi.Tool.DoDefaultActionForItem(alphaIndex);
				Application.DoEvents();
				Assert.Same(alpha, mdi.Parent.ActiveMdiChild);

				// An empty list is built for the pick and emptied again afterwards.
				beta.WindowState = FormWindowState.Minimized;
				mdi.Tool.ListToolItems.ClearHelper(false);
				// With the list emptied, the index passed in is taken as the child's position in
				// MdiChildren.
				int betaIndex = Array.IndexOf(mdi.Parent.MdiChildren, beta);
				mdi.Tool.DoDefaultActionForItem(betaIndex);
				Assert.Equal(FormWindowState.Normal, beta.WindowState);
				Assert.Equal(0, mdi.Tool.ListToolItems.Count);

				// Beside a maximized active child, a minimized child comes back maximized.
				alpha.Activate();
				alpha.WindowState = FormWindowState.Maximized;
				beta.WindowState = FormWindowState.Minimized;
				Application.DoEvents();
				// Alpha is maximized and active here, so restoring Beta from minimized must bring
				// it back maximized.
				mdi.Tool.DoDefaultActionForItem(betaIndex);
				Assert.Equal(FormWindowState.Maximized, beta.WindowState);
			}
		}

		[Fact]
		public void SettingSelectedItemIndexActivatesItsChildAndTheListRefusesPublicAdds()
		{
			using (MdiSetup mdi = new MdiSetup("Alpha", "Beta", "Gamma"))
			{
				mdi.Tool.RefreshWindowList();
				((Form)mdi.Tool.ListToolItems[0].Value).Activate();
				Application.DoEvents();

				// Index 2 is the third of three items and activates that child; 3 is past the end
				// and throws. Only the tool fills its list: a public Add throws
				// NotSupportedException and the count stays 3.
				mdi.Tool.SelectedItemIndex = 2;
				Assert.Same(mdi.Tool.ListToolItems[2].Value, mdi.Parent.ActiveMdiChild);
				Assert.Throws<ArgumentOutOfRangeException>(() => mdi.Tool.SelectedItemIndex = 3);

				Assert.Throws<NotSupportedException>(() => mdi.Tool.ListToolItems.Add(new ListToolItem()));
				Assert.Equal(3, mdi.Tool.ListToolItems.Count);
			}
		}

		[Fact]
		public void LayoutCommandsActOnTheVisibleChildren()
		{
			using (MdiSetup mdi = new MdiSetup("Alpha", "Beta", "Gamma"))
			{
				Form[] children = mdi.Parent.MdiChildren;

				// After horizontal tiling every child has its own Top and all share one Left.
				// Vertical tiling is the mirror image, and cascading only needs distinct Tops.
				mdi.Tool.TileWindowsHorizontally();
				Application.DoEvents();
				Assert.Equal(children.Length, children.Select(f => f.Top).Distinct().Count());
				Assert.Single(children.Select(f => f.Left).Distinct());

				mdi.Tool.TileWindowsVertically();
				Application.DoEvents();
				Assert.Equal(children.Length, children.Select(f => f.Left).Distinct().Count());
				Assert.Single(children.Select(f => f.Top).Distinct());

				mdi.Tool.CascadeWindows();
				Application.DoEvents();
				Assert.Equal(children.Length, children.Select(f => f.Top).Distinct().Count());

				// WindowState is checked right after MinimizeAllWindows with no message pump.
				// ArrangeIcons is only run, not checked.
				mdi.Tool.MinimizeAllWindows();
				Assert.All(children, f => Assert.Equal(FormWindowState.Minimized, f.WindowState));
				mdi.Tool.ArrangeIcons();

				// The list is refreshed first so the final empty count shows that CloseAllWindows
				// also cleared it; every child ends up disposed.
				mdi.Tool.RefreshWindowList();
				mdi.Tool.CloseAllWindows();
				Application.DoEvents();
				Assert.All(children, f => Assert.True(f.IsDisposed));
				Assert.Equal(0, mdi.Tool.ListToolItems.Count);
			}
		}

		[Fact]
		public void DisplayStylesRejectUndefinedValuesAndKeepTheOldOne()
		{
			// The undefined values 99 and -1 throw and leave the old value in place. The minimize
			// style, never set successfully, keeps its default of DisplayOnMenuAndDialog. After
			// Dispose, the setters throw ObjectDisposedException.
			MdiWindowListTool tool = new MdiWindowListTool("windows");
			tool.DisplayCascadeCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenu;

			Assert.Throws<InvalidEnumArgumentException>(() => tool.DisplayCascadeCommand = (MdiWindowListCommandDisplayStyle)99);
			Assert.Throws<InvalidEnumArgumentException>(() => tool.DisplayMinimizeCommand = (MdiWindowListCommandDisplayStyle)(-1));
			Assert.Equal(MdiWindowListCommandDisplayStyle.DisplayOnMenu, tool.DisplayCascadeCommand);
			Assert.Equal(MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog, tool.DisplayMinimizeCommand);

			tool.Dispose();
			Assert.Throws<ObjectDisposedException>(() => tool.DisplayTileVerticalCommand = MdiWindowListCommandDisplayStyle.DisplayOnDialog);
		}

		[Fact]
		public void DisplayStylesRoundTripThroughSerializationAndOnlyChangedOnesAreWritten()
		{
			// GetObjectData writes only the two styles changed from their default; unchanged
			// styles and the item list are left out. A BinaryFormatter round trip restores the key
			// and both changed styles, and the unchanged TileHorizontal style comes back as the
			// default.
			MdiWindowListTool tool = new MdiWindowListTool("windows");
			tool.DisplayCascadeCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenu;
			tool.DisplayCloseWindowsCommand = MdiWindowListCommandDisplayStyle.DisplayOnDialog;

			SerializationInfo info = new SerializationInfo(typeof(MdiWindowListTool), new FormatterConverter());
			((ISerializable)tool).GetObjectData(info, new StreamingContext());
			var names = new System.Collections.Generic.List<string>();
			foreach (SerializationEntry entry in info)
				names.Add(entry.Name);
			Assert.Contains("DisplayCascadeCommand", names);
			Assert.Contains("DisplayCloseWindowsCommand", names);
			Assert.DoesNotContain("DisplayMinimizeCommand", names);
			Assert.DoesNotContain("ListToolItems", names);

			BinaryFormatter formatter = new BinaryFormatter();
			MdiWindowListTool copy;
			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, tool);
				stream.Position = 0;
				copy = (MdiWindowListTool)formatter.Deserialize(stream);
			}

			new UltraToolbarsManager().Tools.Add(copy);
			Assert.Equal("windows", copy.Key);
			Assert.Equal(MdiWindowListCommandDisplayStyle.DisplayOnMenu, copy.DisplayCascadeCommand);
			Assert.Equal(MdiWindowListCommandDisplayStyle.DisplayOnDialog, copy.DisplayCloseWindowsCommand);
			Assert.Equal(MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog, copy.DisplayTileHorizontalCommand);
		}

		[Fact]
		public void DisplayStylesAreSharedWithInstancesAndCopiedToNewTools()
		{
			// Clone(true) gives an instance that shares its display styles with the root, so a
			// change made on either one shows on the other. Clone(false) copies the values as they
			// stand when it is called. The copy made before the ArrangeIcons change keeps the
			// default, while the copy made after the TileVertical change carries it. Instances are
			// not root tools; copies are.
			MdiWindowListTool root = new MdiWindowListTool("windows");
			MdiWindowListTool instance = (MdiWindowListTool)root.Clone(true);
			MdiWindowListTool copy = (MdiWindowListTool)root.Clone(false);

			root.DisplayArrangeIconsCommand = MdiWindowListCommandDisplayStyle.DisplayOnDialog;
			Assert.Equal(MdiWindowListCommandDisplayStyle.DisplayOnDialog, instance.DisplayArrangeIconsCommand);
			Assert.False(instance.IsRootTool);
			Assert.Equal(MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog, copy.DisplayArrangeIconsCommand);

			instance.DisplayTileVerticalCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenu;
			Assert.Equal(MdiWindowListCommandDisplayStyle.DisplayOnMenu, root.DisplayTileVerticalCommand);
			MdiWindowListTool copyOfChanged = (MdiWindowListTool)root.Clone(false);
			Assert.Equal(MdiWindowListCommandDisplayStyle.DisplayOnMenu, copyOfChanged.DisplayTileVerticalCommand);
			Assert.True(copyOfChanged.IsRootTool);
		}

		[Fact]
		public void MenuCommandsCountAsVisibleUnlessDialogOnlyAndOnlyCloseCountsInTabbedMdi()
		{
			// Outside tabbed MDI, any command not set to DisplayOnDialog counts as a visible menu
			// command, so it takes all six commands here set to DisplayOnDialog to make the result
			// false. In tabbed MDI only the close command counts, so making it dialog-only is
			// enough.
			UltraToolbarsManager manager = new UltraToolbarsManager();
			MdiWindowListTool tool = new MdiWindowListTool("windows");
			manager.Tools.Add(tool);
			Assert.True(tool.HasVisibleMenuCommands);

			tool.DisplayCloseWindowsCommand = MdiWindowListCommandDisplayStyle.DisplayOnDialog;
			manager.IsTabbedMdi = true;
			Assert.False(tool.HasVisibleMenuCommands);

			manager.IsTabbedMdi = false;
			Assert.True(tool.HasVisibleMenuCommands);
			tool.DisplayArrangeIconsCommand = MdiWindowListCommandDisplayStyle.DisplayOnDialog;
			tool.DisplayCascadeCommand = MdiWindowListCommandDisplayStyle.DisplayOnDialog;
			tool.DisplayMinimizeCommand = MdiWindowListCommandDisplayStyle.DisplayOnDialog;
			tool.DisplayTileHorizontalCommand = MdiWindowListCommandDisplayStyle.DisplayOnDialog;
			Assert.True(tool.HasVisibleMenuCommands);
			tool.DisplayTileVerticalCommand = MdiWindowListCommandDisplayStyle.DisplayOnDialog;
			Assert.False(tool.HasVisibleMenuCommands);
		}

		[Fact]
		public void ConverterGivesAnInstanceDescriptorOfTheKeyConstructor()
		{
			// The descriptor calls the constructor that takes the key, with "windows" as its only
			// argument. IsComplete is false, so the remaining properties are not carried by the
			// descriptor itself.
			MdiWindowListTool tool = new MdiWindowListTool("windows");
			TypeConverter converter = TypeDescriptor.GetConverter(tool);

			Assert.True(converter.CanConvertTo(typeof(InstanceDescriptor)));
			InstanceDescriptor descriptor = (InstanceDescriptor)converter.ConvertTo(tool, typeof(InstanceDescriptor));
			Assert.False(descriptor.IsComplete);
			Assert.Equal(new object[] { "windows" }, descriptor.Arguments.Cast<object>().ToArray());
			MdiWindowListTool made = (MdiWindowListTool)descriptor.Invoke();
			Assert.Equal("windows", made.Key);
		}

		[Fact]
		public void ActiveContentToolTakesAnEnabledVisibleToolOnTheMenuOrASubmenu()
		{
			// Info and more sit directly on the navigation menu, and print sits inside more.
			// ActiveContentTool accepts tools at either level. It refuses a tool that is not on
			// the menu, a disabled tool and a hidden tool, and each refused set leaves print in
			// place. Setting null clears it.
			ApplicationMenu2010 menu = new ApplicationMenu2010(new UltraToolbarsManager());
			NavigationMenu navigation = menu.NavigationMenu;
			PopupMenuTool info = new PopupMenuTool("info");
			PopupMenuTool more = new PopupMenuTool("more");
			PopupMenuTool print = new PopupMenuTool("print");
			navigation.Tools.Add(info);
			navigation.Tools.Add(more);
			more.Tools.Add(print);
			Assert.Null(navigation.ActiveContentTool);

			navigation.ActiveContentTool = info;
			Assert.Same(info, navigation.ActiveContentTool);
			navigation.ActiveContentTool = print;
			Assert.Same(print, navigation.ActiveContentTool);

			Assert.Throws<ArgumentException>(() => navigation.ActiveContentTool = new PopupMenuTool("elsewhere"));
			info.SharedProps.Enabled = false;
			Assert.Throws<ArgumentException>(() => navigation.ActiveContentTool = info);
			more.SharedProps.Visible = false;
			Assert.Throws<ArgumentException>(() => navigation.ActiveContentTool = more);
			Assert.Same(print, navigation.ActiveContentTool);

			navigation.ActiveContentTool = null;
			Assert.Null(navigation.ActiveContentTool);
		}

		[Fact]
		public void NavigationMenuSavesReserveImageSpaceAndAppearanceOnlyWhenSetAndResolvesItsAppearanceOverTheDefaults()
		{
			ApplicationMenu2010 menu = new ApplicationMenu2010(new UltraToolbarsManager());
			NavigationMenu navigation = menu.NavigationMenu;
			// A fresh navigation menu has nothing to save. Setting ReserveImageSpace and an
			// appearance color makes ShouldSerialize true, both survive a BinaryFormatter round
			// trip, and Reset clears ReserveImageSpace.
			Assert.False(navigation.ShouldSerialize());

			navigation.ReserveImageSpace = true;
			((Infragistics.Win.Appearance)navigation.Settings.Appearance).ForeColor = System.Drawing.Color.Blue;
			Assert.True(navigation.ShouldSerialize());
			NavigationMenu copy;
			using (MemoryStream stream = new MemoryStream())
			{
				new BinaryFormatter().Serialize(stream, navigation);
				stream.Position = 0;
				copy = (NavigationMenu)new BinaryFormatter().Deserialize(stream);
			}
			Assert.True(copy.ReserveImageSpace);
			Assert.Equal(System.Drawing.Color.Blue, ((Infragistics.Win.Appearance)copy.Settings.Appearance).ForeColor);
			navigation.Reset();
			Assert.False(navigation.ReserveImageSpace);

			((Infragistics.Win.Appearance)navigation.Settings.Appearance).BackColor = System.Drawing.Color.Red;
			// The flags list what still needs resolving, and each resolved property's flag is
			// cleared. BackColor comes from the settings appearance, while the gradient and border
			// color come from the defaults, so all three flags end up cleared.
			AppearanceData data = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor | AppearancePropFlags.BackGradientStyle;
			navigation.ResolveAppearance(navigation.UIRole, ref data, ref flags);
			Assert.Equal(System.Drawing.Color.Red, data.BackColor);
			Assert.Equal(GradientStyle.Vertical, data.BackGradientStyle);
			Assert.NotEqual(System.Drawing.Color.Empty, data.BorderColor);
			Assert.Equal((AppearancePropFlags)0, flags);

			// With the Office2013 display style the default gradient is None and no border color
			// is filled in, so only the BorderColor flag is left set.
			menu.DisplayStyle = ApplicationMenu2010DisplayStyle.Office2013;
			data = new AppearanceData();
			flags = AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BorderColor;
			navigation.ResolveAppearance(navigation.UIRole, ref data, ref flags);
			Assert.Equal(GradientStyle.None, data.BackGradientStyle);
			Assert.Equal(AppearancePropFlags.BorderColor, flags);
		}

		[Fact]
		public void ContentAreaSettingsFallBackFromTheAreaToTheMenuSettingsToTheDefault()
		{
			UltraToolbarsManager manager = new UltraToolbarsManager();
			ContentArea area = new ContentArea(manager);
			// The resolved object is fetched once and still reflects later changes. Each value
			// comes from the area settings if set, otherwise from the manager's MenuSettings,
			// otherwise from a built-in default. For example, ShowToolTips goes false, then true
			// from the manager, then false from the area.
			ContentAreaSettingsResolved resolved = area.SettingsResolved;

			Assert.Equal(LabelMenuDisplayStyle.Header, resolved.LabelDisplayStyleResolved);
			Assert.False(resolved.ShowToolTipsResolved);
			Assert.Equal(ToolDisplayStyle.DefaultForToolType, resolved.ToolDisplayStyleResolved);
			Assert.True(resolved.UseLargeImagesResolved);

			manager.MenuSettings.LabelDisplayStyle = LabelMenuDisplayStyle.Text;
			manager.MenuSettings.ShowToolTips = DefaultableBoolean.True;
			manager.MenuSettings.ToolDisplayStyle = ToolDisplayStyle.TextOnly;
			manager.MenuSettings.UseLargeImages = DefaultableBoolean.False;
			Assert.Equal(LabelMenuDisplayStyle.Text, resolved.LabelDisplayStyleResolved);
			Assert.True(resolved.ShowToolTipsResolved);
			Assert.Equal(ToolDisplayStyle.TextOnly, resolved.ToolDisplayStyleResolved);
			Assert.False(resolved.UseLargeImagesResolved);

			area.Settings.LabelDisplayStyle = LabelMenuDisplayStyle.Description;
			area.Settings.ShowToolTips = DefaultableBoolean.False;
			area.Settings.ToolDisplayStyle = ToolDisplayStyle.ImageAndText;
			area.Settings.UseLargeImages = DefaultableBoolean.True;
			Assert.Equal(LabelMenuDisplayStyle.Description, resolved.LabelDisplayStyleResolved);
			Assert.False(resolved.ShowToolTipsResolved);
			Assert.Equal(ToolDisplayStyle.ImageAndText, resolved.ToolDisplayStyleResolved);
			Assert.True(resolved.UseLargeImagesResolved);
		}

		// A design surface whose container holds a form, two panels (one already used by another
		// manager), the manager the dialog is about and an UltraPanel.
		private static UltraToolbarsManager SiteManager(out IDesignerHost host, out Control free)
		{
			// The root form and usedPanel are each occupied by a manager created outside the host,
			// which is why neither appears among the eligible containers asserted below.
			DesignSurface surface = new DesignSurface(typeof(Form));
			host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
			Panel used = (Panel)host.CreateComponent(typeof(Panel), "usedPanel");
			free = (Panel)host.CreateComponent(typeof(Panel), "freePanel");
			UltraToolbarsManager other = new UltraToolbarsManager();
			other.DockWithinContainer = host.RootComponent as Form;
			UltraToolbarsManager second = new UltraToolbarsManager();
			second.DockWithinContainer = used;
			UltraToolbarsManager manager = (UltraToolbarsManager)host.CreateComponent(typeof(UltraToolbarsManager), "toolbarsManager1");
			host.CreateComponent(typeof(Infragistics.Win.Misc.UltraPanel), "ultraPanel1");
			return manager;
		}

		private static T Find<T>(Form form, string name) where T : Control
		{
			// Searches nested controls; Single throws unless exactly one control has that name.
			return (T)form.Controls.Find(name, true).Single();
		}

		[Fact]
		public void DockWithinContainerDialogListsTheFreeContainersAndSetsTheChosenOne()
		{
			IDesignerHost host;
			Control free;
			UltraToolbarsManager manager = SiteManager(out host, out free);

			using (ResolveDockWithinContainerDialog dialog = new ResolveDockWithinContainerDialog(manager))
			{
				dialog.Show();
				Application.DoEvents();

				ListBox list = Find<ListBox>(dialog, "lstEligibleControls");
				// Only the free panel and the UltraPanel's client area are offered. The cancel
				// option's text is asserted as the resource name itself.
				Assert.Equal(new[] { "freePanel", "ultraPanel1.ClientArea" }, list.Items.Cast<object>().Select(o => o.ToString()).ToArray());
				Assert.Equal("ResolveDockWithinContainer_CancelCreation", Find<RadioButton>(dialog, "opCancel").Text);

				// Choosing the set-property option enables the list. With no item picked
				// explicitly, OK returns freePanel, hides the dialog, and leaves the manager in
				// the design container.
				Find<RadioButton>(dialog, "opSetProperty").Checked = true;
				Assert.True(list.Enabled);
				Find<Button>(dialog, "cmdOK").PerformClick();

				Assert.Same(free, dialog.SelectedDockWithinContainer);
				Assert.False(dialog.Visible);
				Assert.Contains(manager, host.Container.Components.Cast<IComponent>());
			}
		}

		[Fact]
		public void DockWithinContainerDialogCancelRemovesTheManagerFromTheDesigner()
		{
			IDesignerHost host;
			Control free;
			UltraToolbarsManager manager = SiteManager(out host, out free);

			using (ResolveDockWithinContainerDialog dialog = new ResolveDockWithinContainerDialog(manager))
			{
				dialog.Show();
				Application.DoEvents();
				// Cancel returns no container and removes the manager from the design container,
				// even with the set-property option chosen.
				Find<RadioButton>(dialog, "opSetProperty").Checked = true;
				Find<Button>(dialog, "cmdCancel").PerformClick();

				Assert.Null(dialog.SelectedDockWithinContainer);
				Assert.DoesNotContain(manager, host.Container.Components.Cast<IComponent>());
			}
		}
	}
}
