/*
 * Shows a text box with a sample sentence and a label that reports whether an UltraSpellChecker
 * could be created or gives the LicenseException message. The checker is not attached to the text
 * box.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSpellChecker;

namespace Example
{
	internal partial class MainForm
	{
		partial void AddSpelling(TabPage page)
		{
			TextBox text = new TextBox { Multiline = true, Dock = DockStyle.Top, Height = 80,
				Text = "The spell checker would underline the misspelled wrds in this text box." };
			Label licence = new Label { Dock = DockStyle.Fill };

			try
			{
				new UltraSpellChecker();
				licence.Text = "UltraSpellChecker created.";
			}
			catch (LicenseException ex)
			{
				licence.Text = "new UltraSpellChecker(): " + ex.Message;
			}

			// The Fill label goes in first, so the Top text box keeps its 80 pixels and the label
			// takes the rest.
			page.Controls.Add(licence);
			page.Controls.Add(text);
		}
	}
}
