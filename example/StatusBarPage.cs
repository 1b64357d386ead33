/*
 * Builds an UltraStatusBar with six panels: a springing text panel, a progress panel at 60, a
 * Cancel button, a caret position panel that follows a RichTextBox, a NumLock indicator and the
 * date. A click on the button panel is reported in the text panel.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;

namespace Example
{
	internal partial class MainForm
	{
		partial void AddStatusBar(TabPage page)
		{
			UltraStatusBar statusBar = new UltraStatusBar();

			UltraStatusPanel text = statusBar.Panels.Add("Text");
			text.Text = "Ready";
			// Spring gives this panel the width that the other panels leave.
			text.SizingMode = PanelSizingMode.Spring;

			UltraStatusPanel progress = statusBar.Panels.Add("Progress");
			progress.Style = PanelStyle.Progress;
			progress.SizingMode = PanelSizingMode.Adjustable;
			progress.Width = 200;
			progress.ProgressBarInfo.Value = 60;

			UltraStatusPanel button = statusBar.Panels.Add("Button");
			button.Style = PanelStyle.Button;
			button.Text = "Cancel";
			button.SizingMode = PanelSizingMode.Automatic;

			RichTextBox editor = new RichTextBox();
			editor.Dock = DockStyle.Fill;
			editor.Text = "Type here: the status bar shows the caret's line and column.";

			UltraStatusPanel caret = statusBar.Panels.Add("Caret");
			caret.Style = PanelStyle.CharacterPosition;
			// The caret panel reads its line and column from this editor, which fills the rest of
			// the page.
			caret.Control = editor;
			caret.Width = 60;

			UltraStatusPanel keyState = statusBar.Panels.Add("NumLock");
			keyState.Style = PanelStyle.KeyState;
			keyState.StateKey = StateKey.NumLock;
			keyState.Width = 60;

			UltraStatusPanel date = statusBar.Panels.Add("Date");
			date.Style = PanelStyle.Date;
			date.SizingMode = PanelSizingMode.Automatic;

			// The handler writes the clicked panel's own text, so pressing Cancel shows "Cancel
			// clicked" in the first panel.
			statusBar.ButtonClick += delegate(object sender, PanelEventArgs e) { text.Text = e.Panel.Text + " clicked"; };

			page.Controls.Add(editor);
			page.Controls.Add(statusBar);
		}
	}
}
