/*
 * Tests the status bar's panel layout, splitter dragging, panel styles, progress-bar range rules
 * and the design-time control filter. Each test builds a bar of a given width with MakeBar and
 * AddPanel, then calls Layout, which fits the main UI element to the client rectangle and rebuilds
 * its child elements. PanelRect, SplitterOf and ShownText then read back what that pass produced.
 * Mouse input goes straight into the main element, so the drag and click tests act on the element
 * tree from the latest Layout call. The converter test reaches a protected filter through
 * ProbeConverter and the minimal PanelContext.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinStatusBar.Design;
using Xunit;

namespace Tests
{
	public class StatusBarTests
	{
		/// <summary>
		/// Height is fixed at 23, which is why every panel and splitter rectangle asserted below is
		/// 23 tall.
		/// </summary>
		private static UltraStatusBar MakeBar(int width)
		{
			UltraStatusBar bar = new UltraStatusBar();
			bar.Size = new Size(width, 23);
			return bar;
		}

		/// <summary>
		/// Rect is set before VerifyChildElements(true) so the layout pass places the panels
		/// against the bar's real client width; every rectangle asserted later comes from this
		/// pass.
		/// </summary>
		private static ControlUIElementBase Layout(UltraStatusBar bar)
		{
			ControlUIElementBase element = ((IUltraControlElement)bar).MainUIElement;
			element.Rect = bar.ClientRectangle;
			element.VerifyChildElements(true);
			return element;
		}

		/// <summary>
		/// Looks up the panel's element by the panel itself. An empty rectangle means the panel got
		/// no element, which is how a panel pushed off the end of the bar shows up.
		/// </summary>
		private static Rectangle PanelRect(ControlUIElementBase element, UltraStatusPanel panel)
		{
			UIElement panelElement = element.GetDescendant(typeof(PanelUIElement), panel);
			return panelElement == null ? Rectangle.Empty : panelElement.Rect;
		}

		private static UltraStatusPanel AddPanel(UltraStatusBar bar, PanelSizingMode mode, int width, int minWidth)
		{
			UltraStatusPanel panel = bar.Panels.Add();
			panel.SizingMode = mode;
			panel.Width = width;
			panel.MinWidth = minWidth;
			return panel;
		}

		/// <summary>
		/// A single left-button press with no wheel delta, in the bar's client coordinates.
		/// </summary>
		private static MouseEventArgs Mouse(int x, int y)
		{
			return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
		}

		[Fact]
		public void PanelsAreLaidOutBySizingMode()
		{
			// Worked layout: the fixed panel takes 0..100, and each boundary costs a 2-pixel gap,
			// so 301 - 100 - 2 - 2 = 197 pixels are left for the springs. They split as 98 and 99,
			// with the odd pixel going to the last spring. Neither MinWidth (20, 50) is reached.
			UltraStatusBar bar = MakeBar(301);
			UltraStatusPanel fixedPanel = AddPanel(bar, PanelSizingMode.Fixed, 100, 20);
			UltraStatusPanel spring1 = AddPanel(bar, PanelSizingMode.Spring, 10, 20);
			UltraStatusPanel spring2 = AddPanel(bar, PanelSizingMode.Spring, 10, 50);

			ControlUIElementBase element = Layout(bar);

			Assert.Equal(new Rectangle(0, 0, 100, 23), PanelRect(element, fixedPanel));
			Assert.Equal(new Rectangle(102, 0, 98, 23), PanelRect(element, spring1));
			Assert.Equal(new Rectangle(202, 0, 99, 23), PanelRect(element, spring2));
		}

		[Fact]
		public void SpringPanelKeepsMinWidthAboveItsShareAndAutomaticPanelFitsItsText()
		{
			// The wide spring's MinWidth of 250 is more than an even share would give it, so it is
			// held at 250. The narrow spring takes what is left: 400 minus the automatic panel's
			// width, minus 250, minus two 2-pixel gaps.
			UltraStatusBar bar = MakeBar(400);
			UltraStatusPanel auto = AddPanel(bar, PanelSizingMode.Automatic, 10, 0);
			auto.Text = "Automatic text";
			UltraStatusPanel wide = AddPanel(bar, PanelSizingMode.Spring, 10, 250);
			UltraStatusPanel narrow = AddPanel(bar, PanelSizingMode.Spring, 10, 5);

			ControlUIElementBase element = Layout(bar);

			// The automatic panel's rectangle must match AutoSizeWidth exactly, and that width
			// must be positive because the panel has text.
			int autoWidth = auto.AutoSizeWidth;
			Assert.True(autoWidth > 0);
			Assert.Equal(autoWidth, PanelRect(element, auto).Width);
			Assert.Equal(250, PanelRect(element, wide).Width);
			Assert.Equal(400 - autoWidth - 250 - 4, PanelRect(element, narrow).Width);
		}

		[Fact]
		public void OverflowingPanelsAreClippedAndHidden()
		{
			// With 150 pixels, the first panel keeps 100 and the second starts at 102, so it is
			// cut to 150 - 102 = 48. The third has no room at all, so it gets no element and its
			// hosted TextBox is hidden.
			UltraStatusBar bar = MakeBar(150);
			UltraStatusPanel first = AddPanel(bar, PanelSizingMode.Fixed, 100, 0);
			UltraStatusPanel second = AddPanel(bar, PanelSizingMode.Fixed, 100, 0);
			UltraStatusPanel third = AddPanel(bar, PanelSizingMode.Fixed, 100, 0);
			TextBox hosted = new TextBox();
			third.Style = PanelStyle.ControlContainer;
			third.Control = hosted;

			ControlUIElementBase element = Layout(bar);

			Assert.Equal(100, PanelRect(element, first).Width);
			Assert.Equal(48, PanelRect(element, second).Width);
			Assert.Equal(Rectangle.Empty, PanelRect(element, third));
			Assert.False(hosted.Visible);
		}

		/// <summary>
		/// Finds the splitter element that sits on the right edge of the given panel.
		/// </summary>
		private static UIElement SplitterOf(ControlUIElementBase element, UltraStatusPanel panel)
		{
			return element.GetDescendant(typeof(PanelSplitterUIElement), panel);
		}

		[Fact]
		public void DraggingSplitterResizesPanelImmediatelyAndRaisesEvents()
		{
			// The splitter starts at x 100 and is 2 wide. Pressing at 101 and moving to x gives a
			// width of 100 + (x - 101): a move to 100 gives 99 and a move to 131 gives 130. In
			// Immediate mode the width follows each move, and BeforeDragResize and AfterDragResize
			// fire once each for the whole drag, not once per move.
			UltraStatusBar bar = MakeBar(400);
			UltraStatusPanel panel = AddPanel(bar, PanelSizingMode.Adjustable, 100, 20);
			bar.ResizeStyle = ResizeStyle.Immediate;
			int before = 0, after = 0;
			bar.BeforeDragResize += delegate { before++; };
			bar.AfterDragResize += delegate { after++; };

			ControlUIElementBase element = Layout(bar);
			Assert.Equal(new Rectangle(100, 0, 2, 23), SplitterOf(element, panel).Rect);

			element.ProcessMouseDown(Mouse(101, 10));
			element.ProcessMouseMove(Mouse(106, 10));
			element.ProcessMouseMove(Mouse(100, 10));
			Assert.Equal(99, panel.Width);
			element.ProcessMouseMove(Mouse(131, 10));
			Assert.Equal(130, panel.Width);
			element.ProcessMouseUp(Mouse(131, 10));

			Assert.Equal(130, panel.Width);
			Assert.Equal(1, before);
			Assert.Equal(1, after);
		}

		[Fact]
		public void DeferredDragResizesOnReleaseAndStopsAtMinWidth()
		{
			// Dragging to 21 would ask for 100 + (21 - 101) = 20. In Deferred mode the width stays
			// 100 until release, and is then clamped to the MinWidth of 40.
			UltraStatusBar bar = MakeBar(400);
			UltraStatusPanel panel = AddPanel(bar, PanelSizingMode.Adjustable, 100, 40);
			bar.ResizeStyle = ResizeStyle.Deferred;

			ControlUIElementBase element = Layout(bar);
			element.ProcessMouseDown(Mouse(101, 10));
			element.ProcessMouseMove(Mouse(21, 10));
			Assert.Equal(100, panel.Width);
			element.ProcessMouseUp(Mouse(21, 10));

			Assert.Equal(40, panel.Width);
		}

		[Fact]
		public void CanceledBeforeDragResizeLeavesPanelAlone()
		{
			// Cancelling BeforeDragResize makes the later move and release leave the width at 100,
			// and AfterDragResize is never raised.
			UltraStatusBar bar = MakeBar(400);
			UltraStatusPanel panel = AddPanel(bar, PanelSizingMode.Adjustable, 100, 20);
			int after = 0;
			bar.BeforeDragResize += delegate(object sender, CancelablePanelEventArgs e) { e.Cancel = true; };
			bar.AfterDragResize += delegate { after++; };

			ControlUIElementBase element = Layout(bar);
			element.ProcessMouseDown(Mouse(101, 10));
			element.ProcessMouseMove(Mouse(151, 10));
			element.ProcessMouseUp(Mouse(151, 10));

			Assert.Equal(100, panel.Width);
			Assert.Equal(0, after);
		}

		[Fact]
		public void DoubleClickOnSplitterAutoSizesPanelUnlessCanceled()
		{
			// The handler reads cancel through the closure, so flipping it between the two
			// double-clicks changes the outcome without resubscribing. The first double-click on
			// the splitter is cancelled. The second sets Width to AutoSizeWidth for the text "Hi",
			// which differs from 100, and raises AfterAutoSizePanel once.
			UltraStatusBar bar = MakeBar(400);
			UltraStatusPanel panel = AddPanel(bar, PanelSizingMode.Adjustable, 100, 20);
			panel.Text = "Hi";
			bool cancel = true;
			int after = 0;
			bar.BeforeAutoSizePanel += delegate(object sender, CancelablePanelEventArgs e) { e.Cancel = cancel; };
			bar.AfterAutoSizePanel += delegate { after++; };

			ControlUIElementBase element = Layout(bar);
			element.ProcessDoubleClick(new Point(101, 10));
			Assert.Equal(100, panel.Width);
			Assert.Equal(0, after);

			cancel = false;
			element.ProcessDoubleClick(new Point(101, 10));
			Assert.Equal(panel.AutoSizeWidth, panel.Width);
			Assert.NotEqual(100, panel.Width);
			Assert.Equal(1, after);
		}

		[Fact]
		public void CancelablePanelEventsNameTheirPanel()
		{
			// A press and release with no movement is enough to raise BeforeDragResize, and a
			// double-click raises BeforeAutoSizePanel. Both report the panel to the left of the
			// splitter.
			UltraStatusBar bar = MakeBar(400);
			UltraStatusPanel panel = AddPanel(bar, PanelSizingMode.Adjustable, 100, 20);
			UltraStatusPanel dragged = null, autoSized = null;
			bar.BeforeDragResize += delegate(object sender, CancelablePanelEventArgs e) { dragged = e.Panel; };
			bar.BeforeAutoSizePanel += delegate(object sender, CancelablePanelEventArgs e) { autoSized = e.Panel; };

			ControlUIElementBase element = Layout(bar);
			element.ProcessMouseDown(Mouse(101, 10));
			element.ProcessMouseUp(Mouse(101, 10));
			element.ProcessDoubleClick(new Point(101, 10));

			Assert.Same(panel, dragged);
			Assert.Same(panel, autoSized);
		}

		/// <summary>
		/// Descends from the panel's element to its first text element; null means the panel shows
		/// no text element.
		/// </summary>
		private static string ShownText(ControlUIElementBase element, UltraStatusPanel panel)
		{
			UIElement text = element.GetDescendant(typeof(PanelUIElement), panel).GetDescendant(typeof(TextUIElement));
			return text == null ? null : ((TextUIElement)text).Text;
		}

		[Fact]
		public void PanelStylesShowTheirContent()
		{
			// The form is made an MDI container with one child so the MdiList panel has a window
			// to show as a button element.
			Form form = new Form();
			form.ClientSize = new Size(500, 100);
			form.IsMdiContainer = true;
			new Form().MdiParent = form;
			UltraStatusBar bar = MakeBar(500);
			form.Controls.Add(bar);
			RichTextBox box = new RichTextBox();
			box.Text = "ab\ncde";
			box.Select(4, 0);
			UltraStatusPanel[] panels = new UltraStatusPanel[4];
			PanelStyle[] styles = { PanelStyle.Date, PanelStyle.KeyState, PanelStyle.CharacterPosition, PanelStyle.MdiList };
			for (int i = 0; i < panels.Length; i++)
				(panels[i] = AddPanel(bar, PanelSizingMode.Fixed, 100, 0)).Style = styles[i];
			// The KeyState panel shows the key's name, and its element's Enabled state mirrors
			// whether NumLock is currently locked.
			panels[1].StateKey = StateKey.NumLock;
			// The CharacterPosition panel reads from the RichTextBox without hosting it, so the
			// box keeps no parent and stays visible.
			panels[2].Control = box;

			ControlUIElementBase element = Layout(bar);

			Assert.Equal(DateTime.Now.ToShortDateString(), ShownText(element, panels[0]));
			Assert.Equal("NumLock", ShownText(element, panels[1]));
			Assert.Equal(Control.IsKeyLocked(Keys.NumLock), element.GetDescendant(typeof(PanelUIElement), panels[1]).Enabled);
			Assert.Equal("2, 2", ShownText(element, panels[2]));
			Assert.Null(box.Parent);
			Assert.True(box.Visible);
			Assert.NotNull(element.GetDescendant(typeof(PanelUIElement), panels[3]).GetDescendant(typeof(PanelButtonUIElement)));
		}

		[Fact]
		public void ButtonPanelClickRaisesButtonClickAndStateButtonTogglesChecked()
		{
			// The button panel spans 0..100 and the state button spans 102..202, so the clicks at
			// x 50 and x 150 land on each in turn.
			UltraStatusBar bar = MakeBar(400);
			UltraStatusPanel button = AddPanel(bar, PanelSizingMode.Fixed, 100, 0);
			button.Style = PanelStyle.Button;
			button.Text = "Go";
			UltraStatusPanel state = AddPanel(bar, PanelSizingMode.Fixed, 100, 0);
			state.Style = PanelStyle.StateButton;
			UltraStatusPanel clicked = null;
			bar.ButtonClick += delegate(object sender, PanelEventArgs e) { clicked = e.Panel; };

			ControlUIElementBase element = Layout(bar);
			element.ProcessMouseDown(Mouse(50, 10));
			element.ProcessMouseUp(Mouse(50, 10));
			Assert.Same(button, clicked);

			clicked = null;
			element.ProcessMouseDown(Mouse(150, 10));
			element.ProcessMouseUp(Mouse(150, 10));
			// The state button toggles Checked and does not raise ButtonClick.
			Assert.True(state.Checked);
			Assert.Null(clicked);

			// Child elements are verified again before the second press, after which the same
			// click toggles Checked back to false.
			element.VerifyChildElements(true);
			element.ProcessMouseDown(Mouse(150, 10));
			element.ProcessMouseUp(Mouse(150, 10));
			Assert.False(state.Checked);
		}

		[Fact]
		public void ProgressBarInfoKeepsMinimumValueMaximumOrdered()
		{
			// Worked range rules: lowering Maximum to 50 pulls Value 90 down to 50, and raising
			// Minimum to 30 pushes Value 20 up to 30. Setting Minimum above Maximum, Maximum below
			// Minimum, or Value outside the range throws, and the failed sets leave the range at
			// 30..50.
			ProgressBarInfo info = new UltraStatusPanel().ProgressBarInfo;
			info.Value = 90;

			info.Maximum = 50;
			Assert.Equal(50, info.Value);

			info.Minimum = 20;
			info.Value = 20;
			info.Minimum = 30;
			Assert.Equal(30, info.Value);

			Assert.Throws<ArgumentOutOfRangeException>(() => info.Minimum = 60);
			Assert.Throws<ArgumentOutOfRangeException>(() => info.Maximum = 10);
			Assert.Throws<ArgumentOutOfRangeException>(() => info.Value = 51);
			Assert.Equal(30, info.Minimum);
			Assert.Equal(50, info.Maximum);

			// Reset restores the defaults from a range that lies below zero.
			info.Minimum = -50;
			// Minimum is lowered first; setting Maximum to -10 while Minimum is still 30 would
			// throw.
			info.Maximum = -10;
			info.Reset();
			Assert.Equal(new[] { 0, 0, 100 }, new[] { info.Minimum, info.Value, info.Maximum });
		}

		/// <summary>
		/// A minimal design-time context. Only Instance is set; the other members return null or do
		/// nothing.
		/// </summary>
		private class PanelContext : ITypeDescriptorContext
		{
			private readonly object instance;

			public PanelContext(object instance)
			{
				this.instance = instance;
			}

			public object Instance { get { return this.instance; } }
			public IContainer Container { get { return null; } }
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public void OnComponentChanged() { }
			public bool OnComponentChanging() { return true; }
			public object GetService(Type serviceType) { return null; }
		}

		/// <summary>
		/// Exposes the protected IsValueAllowed, passing the panel as the context's instance.
		/// </summary>
		private class ProbeConverter : PanelControlConverter
		{
			public ProbeConverter() : base(typeof(Control)) { }

			public bool Allows(object instance, object value)
			{
				return this.IsValueAllowed(new PanelContext(instance), value);
			}
		}

		[Fact]
		public void PanelControlConverterFiltersByPanelStyle()
		{
			// CharacterPosition accepts only a RichTextBox. ControlContainer accepts an ordinary
			// control and null, but refuses a Form, the bar itself and the bar's own parent. A
			// panel that belongs to no bar refuses even a TextBox.
			ProbeConverter converter = new ProbeConverter();
			Form form = new Form();
			Panel host = new Panel();
			form.Controls.Add(host);
			UltraStatusBar bar = new UltraStatusBar();
			host.Controls.Add(bar);
			UltraStatusPanel panel = bar.Panels.Add();

			panel.Style = PanelStyle.CharacterPosition;
			Assert.True(converter.Allows(panel, new RichTextBox()));
			Assert.False(converter.Allows(panel, new TextBox()));

			panel.Style = PanelStyle.ControlContainer;
			Assert.True(converter.Allows(panel, new TextBox()));
			Assert.False(converter.Allows(panel, new Form()));
			Assert.False(converter.Allows(panel, bar));
			Assert.False(converter.Allows(panel, host));
			Assert.True(converter.Allows(panel, null));

			Assert.False(converter.Allows(new UltraStatusPanel(), new TextBox()));
		}
	}
}
