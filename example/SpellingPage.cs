using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSpellChecker;
using Infragistics.Win.UltraWinSpellChecker.FrameWorkSpecific;

namespace Example
{
	internal partial class MainForm
	{
		partial void AddSpelling(TabPage page)
		{
			TextBox text = new TextBox { Multiline = true, Dock = DockStyle.Top, Height = 80,
				Text = "Type text heer and the spellng checker finds each misspelled wrd with its suggestions." };
			ListBox found = new ListBox { Dock = DockStyle.Fill };
			Label licence = new Label { Dock = DockStyle.Bottom, Height = 40 };

			try
			{
				new UltraSpellChecker();
			}
			catch (LicenseException ex)
			{
				licence.Text = "new UltraSpellChecker(): " + ex.Message;
			}

			SpellChecker engine = new SpellChecker();
			engine.DictFile = new DictFile(Path.Combine(Application.StartupPath, "Spelling.lex"));

			EventHandler check = (s, e) =>
			{
				found.Items.Clear();
				engine.Check(text.Text);
				BadWord bad;
				while ((bad = engine.NextBadWord()) != null)
					found.Items.Add(string.Format("{0} at {1}: {2}", bad.Word, bad.StartPosition,
						string.Join(", ", (string[])engine.FindSuggestions(bad.Word).ToArray(typeof(string)))));
			};
			text.TextChanged += check;
			check(null, EventArgs.Empty);

			page.Controls.Add(found);
			page.Controls.Add(text);
			page.Controls.Add(licence);
		}
	}
}
