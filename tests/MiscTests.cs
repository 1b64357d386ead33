/*
 * Tests an assortment of controls through their UI element trees and public properties: the
 * navigation bar, button, desktop alert, tile, validation results, splitter, calculator drop-down
 * and tab control. Three helpers do the shared work. KeyNavigationBar feeds keys into the
 * protected key handler. Click sends a left press and release at an element's centre through its
 * main element. Child finds a single child element of a given type after making the parent rebuild
 * its children. Most tests change a setting, fetch the element again with Child, and compare
 * rectangles or state.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

namespace Tests
{
	public class MiscTests
	{
		/// <summary>
		/// Subclasses the bar only to reach the protected OnKeyDown. Press reports whether a key
		/// mapping handled the key.
		/// </summary>
		private class KeyNavigationBar : UltraNavigationBar
		{
			public bool Press(Keys keyData)
			{
				KeyEventArgs e = new KeyEventArgs(keyData);
				this.OnKeyDown(e);
				return e.Handled;
			}
		}

		private static void Click(ControlUIElementBase main, UIElement element)
		{
			// Integer centre of the element. For example, a rect at (10, 5) sized 40 by 20 gives
			// (30, 15).
			Point center = new Point(element.Rect.X + element.Rect.Width / 2, element.Rect.Y + element.Rect.Height / 2);
			main.ProcessMouseDown(new MouseEventArgs(MouseButtons.Left, 1, center.X, center.Y, 0));
			main.ProcessMouseUp(new MouseEventArgs(MouseButtons.Left, 1, center.X, center.Y, 0));
		}

		private static T Child<T>(UIElement parent) where T : UIElement
		{
			// Rebuilding the children first makes the lookup see layout changes made since the
			// last pass. SingleOrDefault gives null when no such child exists and throws if there
			// are several.
			parent.VerifyChildElements();
			return parent.ChildElements.OfType<T>().SingleOrDefault();
		}

		[Fact]
		public void NavigationBarRootLocationIsSelectedRootAndRefusesToBeHidden()
		{
			UltraNavigationBar bar = new UltraNavigationBar();
			UltraNavigationBarRootLocation root = bar.RootLocation;
			UltraNavigationBarLocation child = root.Locations.Add("docs", "Documents");
			bar.SelectedLocation = child;

			Assert.True(root.IsRootLocation);
			// The root reports IsSelected even while a child location is the selected one.
			Assert.True(root.IsSelected);
			Assert.False(child.IsRootLocation);
			Assert.Same(bar, child.GetNavigationBar());

			root.Visible = true;
			// The message is the resource key itself. The failed hide leaves the root visible.
			Exception e = Assert.Throws<Exception>(() => root.Visible = false);
			Assert.Equal("UltraNavigationBarLocation_Exception_CannotHideRootLocation", e.Message);
			Assert.True(root.Visible);
		}

		[Fact]
		public void NavigationBarOnlyRootKeyMayStartWithNetworkPrefix()
		{
			UltraNavigationBar bar = new UltraNavigationBar();
			// Only the root accepts a key with a leading double backslash. The child rejects one
			// and keeps "share".
			bar.RootLocation.Key = @"\\server";
			Assert.Equal(@"\\server", bar.RootLocation.Key);

			UltraNavigationBarLocation child = bar.RootLocation.Locations.Add("share", "Share");
			Assert.Throws<ArgumentException>(() => child.Key = @"\\other");
			Assert.Equal("share", child.Key);
		}

		[Fact]
		public void NavigationBarKeyMappingsRouteKeysToActionsByState()
		{
			KeyNavigationBar bar = new KeyNavigationBar();
			UltraNavigationBarLocation child = bar.RootLocation.Locations.Add("a", "A");
			UltraNavigationBarLocation grandChild = child.Locations.Add("b", "B");
			bar.SelectedLocation = grandChild;
			// With a grandchild selected, none of the state flags apply.
			Assert.Equal(UltraNavigationBarStates.None, bar.CurrentState);

			// A modifier the mapping disallows leaves the key unmapped.
			Assert.False(bar.Press(Keys.Back | Keys.Shift));
			Assert.Same(grandChild, bar.SelectedLocation);

			// Each Back moves one level up: grandchild to child, then child to root, which sets
			// RootLocationSelected.
			Assert.True(bar.Press(Keys.Back));
			Assert.Same(child, bar.SelectedLocation);
			Assert.True(bar.Press(Keys.Back));
			Assert.Same(bar.RootLocation, bar.SelectedLocation);
			Assert.Equal(UltraNavigationBarStates.RootLocationSelected, bar.CurrentState);

			// In the root-selected state the mapping is disallowed.
			Assert.False(bar.Press(Keys.Back));

			bar.SelectedLocation = grandChild;
			// Home alone is not mapped, while Alt+Home jumps straight to the root from two levels
			// down.
			Assert.False(bar.Press(Keys.Home));
			Assert.True(bar.Press(Keys.Home | Keys.Alt));
			Assert.Same(bar.RootLocation, bar.SelectedLocation);
		}

		[Fact]
		public void NavigationBarKeyMappingRejectsUndefinedAction()
		{
			UltraNavigationBarKeyActionMapping mapping = new UltraNavigationBar().KeyActionMappings[0];

			// 99 is not a defined action, so the setter throws and the mapping keeps
			// NavigateToParentLocation, the first default mapping's action.
			Assert.Throws<ArgumentException>(() => mapping.ActionCode = (UltraNavigationBarAction)99);
			Assert.Equal(UltraNavigationBarAction.NavigateToParentLocation, mapping.ActionCode);

			mapping.StateRequired = UltraNavigationBarStates.RootLocationSelected;
			Assert.Equal(UltraNavigationBarStates.RootLocationSelected, mapping.StateRequired);
		}

		[Fact]
		public void NavigationBarImageAreaHoldsSelectedLocationImageAligned()
		{
			UltraNavigationBar bar = new UltraNavigationBar();
			bar.Size = new Size(200, 30);
			bar.Appearance.ImageHAlign = HAlign.Left;
			UltraNavigationBarLocation child = bar.RootLocation.Locations.Add("a", "A");
			child.Image = new Bitmap(16, 16);
			bar.SelectedLocation = child;

			UltraNavigationBarUIElement main = bar.MainUIElement;
			SelectedLocationImageAreaUIElement area = Child<SelectedLocationImageAreaUIElement>(main);
			NavigationBarImageUIElement image = Child<NavigationBarImageUIElement>(area);

			Assert.NotNull(image);
			Assert.Same(child.Image, image.Image);
			// The element is 20 by 20 around a 16 by 16 bitmap, and left alignment puts it at the
			// area's inner left edge.
			Assert.Equal(new Size(20, 20), image.Rect.Size);
			Assert.Equal(area.RectInsideBorders.X, image.Rect.X);

			bar.SelectedLocation = bar.RootLocation;
			area = Child<SelectedLocationImageAreaUIElement>(main);
			// The root has no image, so selecting it leaves the image area without an image child.
			Assert.Null(Child<NavigationBarImageUIElement>(area));
		}

		[Fact]
		public void ButtonElementFillsControlAndClickClicksButton()
		{
			UltraButton button = new UltraButton();
			button.Text = "OK";
			button.Size = new Size(100, 30);
			int clicks = 0;
			button.Click += delegate { clicks++; };

			UltraButtonControlUIElement main = button.MainUIElement;
			UltraButtonUIElement face = Child<UltraButtonUIElement>(main);
			// The button face covers the whole 100 by 30 control.
			Assert.Equal(new Rectangle(0, 0, 100, 30), face.Rect);

			Click(main, face);
			Assert.Equal(1, clicks);

			button.Enabled = false;
			// PerformClick on a disabled button raises no Click, so the count stays at one.
			button.PerformClick();
			Assert.Equal(1, clicks);
		}

		[Fact]
		public void ButtonClickGivesFormItsDialogResult()
		{
			using (Form form = new Form())
			{
				UltraButton button = new UltraButton();
				button.DialogResult = DialogResult.Cancel;
				form.Controls.Add(button);
				form.CancelButton = button;

				button.PerformClick();
				// The form need not be shown for the button's DialogResult to be passed to it.
				Assert.Equal(DialogResult.Cancel, form.DialogResult);
			}
		}

		[Fact]
		public void DesktopAlertTextAreaLaysOutLinkElementInsideMargins()
		{
			using (UltraDesktopAlert alert = new UltraDesktopAlert())
			{
				alert.AutoCloseDelay = 0;
				UltraDesktopAlertWindow window = alert.Show("Mail has arrived");
				try
				{
					TextAreaUIElement textArea = Child<TextAreaUIElement>(window.MainUIElement);
					LinkUIElement link = Child<LinkUIElement>(textArea);

					Rectangle expected = textArea.RectInsideBorders;
					expected.Inflate(-6, -6);
					// The link sits 6 pixels in from each inner edge. For example, inner bounds
					// (10, 10, 200, 60) give (16, 16, 188, 48).
					Assert.Equal(expected, link.Rect);
					Assert.Equal(DesktopAlertLinkType.Text, link.LinkType);
					Assert.Equal("Mail has arrived", link.Text);

					ImageUIElement close = Child<ImageUIElement>(window.MainUIElement);
					Assert.NotNull(close.Image);
				}
				finally
				{
					// Closed in finally so the alert window does not outlive a failed assertion.
					window.Close();
				}
			}
		}

		[Fact]
		public void DesktopAlertImageManagerLoadsBitmapsAndIcons()
		{
			using (UltraDesktopAlert alert = new UltraDesktopAlert())
			{
				Bitmap button = alert.ImageManager.GetBitmap(Infragistics.Win.Misc.UltraWinDesktopAlert.ImageName.AlertButton);
				Assert.NotNull(button);
				// A second request returns the same Bitmap instance, so bitmaps are loaded once
				// and reused.
				Assert.Same(button, alert.ImageManager.GetBitmap(Infragistics.Win.Misc.UltraWinDesktopAlert.ImageName.AlertButton));
				Assert.NotNull(alert.ImageManager.GetBitmap(Infragistics.Win.Misc.UltraWinDesktopAlert.ImageName.CloseButton));
			}
		}

		[Fact]
		public void TileHeaderSitsAtTopOrBottomBySettings()
		{
			UltraTile tile = new UltraTile();
			tile.Text = "Tile";
			tile.Size = new Size(100, 100);
			tile.Settings.HeaderExtent = 20;
			UltraTileControlUIElement main = tile.MainUIElement;
			Rectangle inside = main.RectInsideBorders;

			TileHeaderUIElement header = Child<TileHeaderUIElement>(main);
			// A top header spans the inner width at HeaderExtent high.
			Assert.Equal(new Rectangle(inside.X, inside.Y, inside.Width, 20), header.Rect);

			tile.Settings.HeaderPosition = TileHeaderPosition.Bottom;
			header = Child<TileHeaderUIElement>(main);
			// At the bottom it ends at the inner bottom. For example, inner bounds (2, 2, 96, 96)
			// give y = 98 - 20 = 78.
			Assert.Equal(new Rectangle(inside.X, inside.Bottom - 20, inside.Width, 20), header.Rect);

			tile.Settings.HeaderPosition = TileHeaderPosition.Hidden;
			Assert.Null(Child<TileHeaderUIElement>(main));
		}

		[Fact]
		public void ValidationIsValidOnlyWhenAllResultsPassAndListsFailures()
		{
			ValidationResultsCollection results = new ValidationResultsCollection();
			ValidationResult pass = new ValidationResult(ValidationResultStatus.Pass);
			ValidationResult fail = new ValidationResult(ValidationResultStatus.Fail);
			results.Add(pass);
			results.Add(fail);

			Validation validation = new Validation(results, ValidationTrigger.Default);
			// One failing result out of two makes the validation invalid, and Errors lists only
			// the failing result.
			Assert.False(validation.IsValid);
			Assert.Equal(1, validation.Errors.Count);
			Assert.Same(fail, validation.Errors[0]);

			Assert.True(Validation.FromValidationResult(pass, ValidationTrigger.Default).IsValid);
			Assert.Throws<ArgumentNullException>(() => Validation.FromValidationResult(null, ValidationTrigger.Default));
		}

		[Fact]
		public void SharedValidValidationHasNoResultsAndRefusesNewOnes()
		{
			Validation valid = Validation.Valid;
			Assert.True(valid.IsValid);
			Assert.Equal(0, valid.Errors.Count);
			// The shared Valid instance has a read-only result list, so it cannot be made invalid.
			Assert.Throws<NotSupportedException>(() => valid.Results.Add(new ValidationResult(ValidationResultStatus.Fail)));
		}

		[Fact]
		public void SplitterButtonTogglesItsOwner()
		{
			using (Form form = new Form())
			{
				Panel panel = new Panel();
				panel.Dock = DockStyle.Left;
				UltraSplitter splitter = new UltraSplitter();
				splitter.Size = new Size(8, 200);
				form.Controls.Add(splitter);
				form.Controls.Add(panel);
				form.Show();

				UltraSplitterUIElement main = splitter.MainUIElement;
				// Clicking the splitter's button collapses it and hides the panel, and a second
				// click restores both.
				SplitterButtonUIElement button = Child<SplitterButtonUIElement>(main);

				Click(main, button);
				Assert.True(splitter.Collapsed);
				Assert.False(panel.Visible);

				// Fetched again after the first click, since the collapse changes the splitter's
				// layout.
				button = Child<SplitterButtonUIElement>(main);
				Click(main, button);
				Assert.False(splitter.Collapsed);
				Assert.True(panel.Visible);
			}
		}

		[Fact]
		public void SplitterButtonDrawsDefaultImageForEachSideAndState()
		{
			using (Form form = new Form())
			{
				form.Controls.Add(new Panel { Dock = DockStyle.Top });
				UltraSplitter splitter = new UltraSplitter();
				form.Controls.Add(splitter);
				// Moves the splitter to the front of the z-order.
				form.Controls.SetChildIndex(splitter, 0);

				// Draws all four sides in both states, eight passes in all. The test passes if
				// none of them throws.
				foreach (DockStyle dock in new[] { DockStyle.Left, DockStyle.Right, DockStyle.Top, DockStyle.Bottom })
				{
					splitter.Dock = dock;
					splitter.Size = new Size(60, 60);
					foreach (bool collapsed in new[] { false, true })
					{
						splitter.Collapsed = collapsed;
						using (Bitmap bitmap = new Bitmap(60, 60))
						using (Graphics g = Graphics.FromImage(bitmap))
							splitter.MainUIElement.Draw(g, new Rectangle(0, 0, 60, 60), false, AlphaBlendMode.Disabled);
					}
				}
			}
		}

		[Fact]
		public void CalculatorDropDownFormatsNumbersWithItsSymbols()
		{
			CultureInfo saved = System.Threading.Thread.CurrentThread.CurrentCulture;
			// Pins the culture so "." and "," have known roles, and restores the caller's culture
			// in finally.
			System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			try
			{
				UltraCalculatorDropDown calc = new UltraCalculatorDropDown();
				calc.Value = 1234.5;
				// Without explicit symbols the value shows with the culture's "." and no group
				// separator.
				Assert.Equal("1234.5", calc.Text);

				string format;
				IFormatProvider provider;
				calc.OwnerInfo.GetFormatInfo(null, out format, out provider);
				Assert.Null(format);
				// While both symbols are auto-detected, no format and no provider are supplied.
				Assert.Null(provider);

				// Symbols that match the culture give the culture itself.
				calc.AutoDetectGroupSymbol = false;
				calc.OwnerInfo.GetFormatInfo(null, out format, out provider);
				Assert.Same(CultureInfo.CurrentCulture, provider);

				calc.DecimalSymbol = ",";
				calc.AutoDetectDecimalSymbol = false;
				// The decimal symbol is now ",", and the group symbol, no longer detected, is the
				// culture's "," as well. So the provider carries "," for both.
				Assert.Equal("1234,5", calc.Text);
				calc.OwnerInfo.GetFormatInfo(null, out format, out provider);
				NumberFormatInfo nfi = (NumberFormatInfo)provider.GetFormat(typeof(NumberFormatInfo));
				Assert.Equal(",", nfi.NumberDecimalSeparator);
				Assert.Equal(",", nfi.NumberGroupSeparator);
				// The provider is separate from the thread's culture, which keeps "." unchanged.
				Assert.Equal(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = saved;
			}
		}

		[Fact]
		public void TabControlKeyMappingsCheckTheirActionAndStates()
		{
			UltraTabControl tabControl = new UltraTabControl();
			UltraTabControlKeyActionMapping mapping = tabControl.KeyActionMappings[0];

			// 42 is not a defined action, so the setter throws and the first mapping keeps
			// SelectNextTab.
			Assert.Throws<ArgumentException>(() => mapping.ActionCode = (UltraTabControlAction)42);
			Assert.Equal(UltraTabControlAction.SelectNextTab, mapping.ActionCode);
			mapping.ActionCode = UltraTabControlAction.SelectPreviousTab;
			Assert.Equal(UltraTabControlAction.SelectPreviousTab, mapping.ActionCode);

			Assert.Equal(UltraTabControlStates.LastTabSelected, mapping.StateDisallowed);
			mapping.StateRequired = UltraTabControlStates.FirstTabSelected;
			Assert.Equal(UltraTabControlStates.FirstTabSelected, mapping.StateRequired);
			// Once FirstTabSelected is required, Ctrl+Tab matches only in that state. State None
			// fails and FirstTabSelected passes, since only LastTabSelected is disallowed.
			Assert.False(mapping.IsMatch(Keys.Tab, (long)UltraTabControlStates.None, SpecialKeys.Ctrl));
			Assert.True(mapping.IsMatch(Keys.Tab, (long)UltraTabControlStates.FirstTabSelected, SpecialKeys.Ctrl));
		}

		[Fact]
		public void TabControlStyleInfoAndRoleDescribeBothTabControls()
		{
			ComponentRoleDefinition[] components = new WinTabAssemblyStyleInfo().GetComponents();
			// The style info lists exactly the two tab controls, in this order.
			Assert.Equal(new[] { typeof(UltraTabControl), typeof(UltraTabStripControl) }, components.Select(c => c.ComponentType).ToArray());
			Assert.Contains("TabItem", components[1].RelatedRoles);
			Assert.DoesNotContain("TabClientArea", components[1].RelatedRoles);

			UltraTabStripControl strip = new UltraTabStripControl();
			// The strip's role is a WinTabRole named after the control's type and bound to that
			// control.
			WinTabRole role = Assert.IsType<WinTabRole>(strip.ComponentRole);
			Assert.Equal("UltraTabStripControl", role.Name);
			Assert.Same(strip, role.Component);
		}
	}
}
