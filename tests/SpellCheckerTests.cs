/*
 * Tests the spell-check engine and its supporting types. The engine checks text against a lexicon
 * file copied beside the test assembly, applies word and suggestion options, and keeps a user
 * dictionary file. The tests also cover text change detection, sorted word and error collections,
 * designer serialization of settings, and text box wrappers that read, replace and undo text in
 * shown controls. BadWords is the common path for engine tests: it runs Check and drains
 * NextBadWord into "word@position" strings, checking each position against the text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSpellChecker;
using Infragistics.Win.UltraWinSpellChecker.FrameWorkSpecific;
using Xunit;

namespace Tests
{
	public class SpellCheckerTests
	{
		/// <summary>
		/// Resolved from the assembly location rather than the working directory, so the lexicon is
		/// found wherever the tests run from.
		/// </summary>
		private static readonly string Lex = Path.Combine(Path.GetDirectoryName(typeof(SpellCheckerTests).Assembly.Location), "SpellCheckerTests.lex");

		private static SpellChecker Engine()
		{
			SpellChecker engine = new SpellChecker();
			// Each call builds a new engine, so options changed by one test never carry into
			// another.
			engine.DictFile = new DictFile(Lex);
			return engine;
		}

		// The bad words of a check, as "word@position".
		private static List<string> BadWords(SpellChecker engine, string text)
		{
			engine.Check(text);
			List<string> found = new List<string>();
			BadWord bad;
			while ((bad = engine.NextBadWord()) != null)
			{
				// Confirms that StartPosition indexes the flagged word in the original text.
				Assert.Equal(bad.Word, text.Substring(bad.StartPosition, bad.Word.Length));
				found.Add(bad.Word + "@" + bad.StartPosition);
			}
			return found;
		}

		[Fact]
		public void EngineFlagsUnknownWordsAtTheirPositionsAndSuggestsCorrections()
		{
			SpellChecker engine = Engine();

			// "quikc" starts after "the ", at 4, and "fxo" after "the quikc brown ", at 16.
			// "don't", "jumps" and the punctuation pass.
			Assert.Equal(new[] { "quikc@4", "fxo@16" }, BadWords(engine, "the quikc brown fxo, don't jumps!"));
			Assert.Equal("quick", engine.FindSuggestions("quikc")[0]);
			Assert.Empty(engine.FindSuggestions("zzzzzzzz"));
		}

		[Fact]
		public void WithoutAMainDictionaryNothingIsFlagged()
		{
			Assert.Empty(BadWords(new SpellChecker(), "qwxz zzq"));
		}

		[Fact]
		public void OptionsDecideWhichWordsAreFlagged()
		{
			SpellChecker engine = Engine();

			// Capitalized words: checked by default, accepted when allowed.
			Assert.Equal(new[] { "Smith@6" }, BadWords(engine, "Hello Smith"));
			engine.SetAllowCapitalizedWords(true);
			Assert.Empty(BadWords(engine, "Hello Smith"));
			engine.SetAllowCapitalizedWords(false);

			// Mixed case: "ipod" matches "iPod" only when case is ignored.
			Assert.Equal(new[] { "ipod@0", "hELLo@5" }, BadWords(engine, "ipod hELLo"));
			engine.AllowMixedCase = true;
			Assert.Empty(BadWords(engine, "ipod hELLo"));

			// Words with digits; plain numbers are never flagged.
			Assert.Equal(new[] { "box2@4" }, BadWords(engine, "the box2 2026"));
			engine.AllowWordsWithDigits = true;
			Assert.Empty(BadWords(engine, "the box2 2026"));

			// Hyphenated words: the parts are checked, or the whole word is let through.
			Assert.Equal(new[] { "knwn@5" }, BadWords(engine, "well-knwn"));
			engine.CheckHyphenatedText = false;
			Assert.Empty(BadWords(engine, "well-knwn"));
			engine.SetSeparateHyphenWords(true);
			Assert.Equal(new[] { "knwn@5" }, BadWords(engine, "well-knwn"));

			// Markup is skipped unless XML is not allowed.
			Assert.Equal(new[] { "wrld@13" }, BadWords(engine, "<b class=x>a wrld</b>"));
			engine.AllowXML = false;
			Assert.Contains("class@3", BadWords(engine, "<b class=x>a wrld</b>"));

			// Compound words are checked part by part.
			Assert.Equal(new[] { "HelloWorld@0" }, BadWords(engine, "HelloWorld"));
			engine.CheckCompoundWords = true;
			Assert.Empty(BadWords(engine, "HelloWorld"));
			Assert.Equal(new[] { "Wrld@5" }, BadWords(engine, "HelloWrld"));

			// French and Italian elisions: only the word after the apostrophe is checked.
			Assert.Equal(new[] { "l'hello@0" }, BadWords(engine, "l'hello"));
			engine.LanguageParser = LanguageType.French;
			// In "l'wrld", "wrld" starts after "l'" at 2, and "l'hello" passes as "hello".
			Assert.Equal(new[] { "wrld@2" }, BadWords(engine, "l'wrld l'hello"));
		}

		[Fact]
		public void SuggestionOptionsShapeTheList()
		{
			SpellChecker engine = Engine();

			// Phonetic suggestions bring in words that sound alike but are spelled far apart.
			Assert.DoesNotContain("colour", engine.FindSuggestions("cullr").Cast<string>());
			engine.SetSuggestionsMethod(SuggestionsMethod.PhoneticSuggestions);
			Assert.Equal("colour", engine.FindSuggestions("cullr")[0]);
			engine.SetSuggestionsMethod(SuggestionsMethod.HashingSuggestions);

			Assert.Contains("this is cool", engine.FindSuggestions("thisiscool").Cast<string>());
			engine.SplitWordThreshold = 1;
			// A threshold of 1 removes the three-word split, and turning split suggestions off
			// removes two-word splits as well.
			Assert.DoesNotContain("this is cool", engine.FindSuggestions("thisiscool").Cast<string>());
			engine.SuggestSplitWords = false;
			Assert.DoesNotContain("hello world", engine.FindSuggestions("helloworld").Cast<string>());

			// One edit is always in range; two are out of a 10% range for a short word.
			engine.SetConsiderationRange(10);
			Assert.Contains("letter", engine.FindSuggestions("ltter").Cast<string>());
			Assert.DoesNotContain("letter", engine.FindSuggestions("ltr").Cast<string>());

			Assert.Contains("Hello", engine.FindSuggestions("HELLo").Cast<string>());
			engine.AllowCaseInsensitiveSuggestions = false;
			// Without case-insensitive suggestions, "HELLo" no longer yields "Hello".
			Assert.DoesNotContain("Hello", engine.FindSuggestions("HELLo").Cast<string>());
		}

		[Fact]
		public void UserDictionaryAddsRemovesAndPersistsWords()
		{
			string path = Path.GetTempFileName();
			// Only a unique name is wanted, so the file is deleted again. The user dictionary
			// starts from a missing file, and finally removes whatever it wrote.
			File.Delete(path);
			try
			{
				SpellChecker engine = Engine();
				engine.SetUserDictionary(path);
				Assert.Equal(new[] { "Frobnitz@4" }, BadWords(engine, "the Frobnitz"));

				Assert.True(engine.AddWord("Frobnitz"));
				// Adding a word already present returns false and writes nothing.
				Assert.False(engine.AddWord("Frobnitz"));
				Assert.True(engine.AddWord("zork"));
				Assert.Empty(BadWords(engine, "the Frobnitz zork"));
				// The file holds one word per line, in the order the words were added.
				Assert.Equal(new[] { "Frobnitz", "zork" }, File.ReadAllLines(path));
				Assert.Contains("zork", engine.FindSuggestions("zorkk").Cast<string>());
				engine.SetIncludeUserDictionaryInSuggestions(false);
				Assert.DoesNotContain("zork", engine.FindSuggestions("zorkk").Cast<string>());

				Assert.True(engine.RemoveWord("Frobnitz"));
				Assert.False(engine.RemoveWord("Frobnitz"));
				// The first removal returns true and rewrites the file without the word. The
				// second finds nothing and returns false.
				Assert.Equal(new[] { "zork" }, File.ReadAllLines(path));

				SpellChecker reloaded = Engine();
				reloaded.SetUserDictionary(path);
				// A new engine reads the file, so only "zork" persists and "Frobnitz" is flagged
				// at 0.
				Assert.Equal(new[] { "Frobnitz@0" }, BadWords(reloaded, "Frobnitz zork"));
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void TextChangeInfoFindsTheChangedRegionAndWidensItToWords()
		{
			TextChangeInfo change = TextChangeInfo.GetChange("the cart", "the cat");
			// Deleting "r" from "the cart" changes index 6 only, with magnitude 1. The reverse
			// edit gives -1, so the sign follows which text is longer.
			Assert.Equal(new[] { 6, 6, 1 }, new[] { change.StartChangeIndex, change.EndChangeIndex, change.Magnitude });
			change = TextChangeInfo.GetChange("the cat", "the cart");
			Assert.Equal(new[] { 6, 6, -1 }, new[] { change.StartChangeIndex, change.EndChangeIndex, change.Magnitude });
			change = TextChangeInfo.GetChange("abc", "");
			// Clearing "abc" spans indexes 0 to 2 with magnitude 3.
			Assert.Equal(new[] { 0, 2, 3 }, new[] { change.StartChangeIndex, change.EndChangeIndex, change.Magnitude });
			Assert.Throws<ArgumentNullException>(() => TextChangeInfo.GetChange(null, "x"));

			AdvancedTextBoundary boundary = new AdvancedTextBoundary();
			boundary.SetText("the quick fox");
			change = TextChangeInfo.GetChange("the quick fox", "the quack fox");
			// The change at index 6 in "quick" is widened to that word's bounds, 4 to 9, with 13
			// the text length.
			change.AdjustForWordBoundaries(boundary, 13);
			Assert.Equal(new[] { 4, 9 }, new[] { change.StartChangeIndex, change.EndChangeIndex });
		}
		[Fact]
		public void ConstructingTheSpellCheckerIsRefusedByTheLicenceCheck()
		{
			LicenseException refused = Assert.Throws<LicenseException>(() => new UltraSpellChecker());
			Assert.Equal(typeof(UltraSpellChecker), refused.LicensedType);

			Container container = new Container();
			Assert.Throws<LicenseException>(() => new UltraSpellChecker(container));
			// The refused constructor leaves no component registered in the container.
			Assert.Empty(container.Components);
		}

		[Fact]
		public void IgnoredWordsAreSortedSingleWords()
		{
			IgnoredWordsCollection words = new IgnoredWordsCollection();
			Assert.True(words.Add("pear"));
			Assert.True(words.Add("apple"));
			Assert.True(words.Add("well-known"));
			Assert.True(words.Add("don't"));
			Assert.False(words.Add("pear"));
			// Enumeration is sorted. Hyphens and apostrophes count as part of a single word, and a
			// duplicate add returns false.
			Assert.Equal(new[] { "apple", "don't", "pear", "well-known" }, words.Cast<string>());
			Assert.True(words.Contains("apple"));
			Assert.True(words.Remove("apple"));
			Assert.False(words.Contains("apple"));
			Assert.False(words.Remove("apple"));

			foreach (string bad in new[] { "two words", "a,b", "", null })
				Assert.Throws<ArgumentException>(() => words.Add(bad));
			UltraSpellChecker.EnsureTextIsSingleWord(" padded ", "word");
			// The rejected adds left the count at three: "don't", "pear" and "well-known".
			Assert.Equal(3, words.Count);
		}

		[Fact]
		public void ErrorCollectionsKeepAscendingStartIndex()
		{
			ErrorCollection errors = new ErrorCollection();
			errors.Add(new Error("cc", 20, (UltraSpellChecker)null, ErrorType.Spelling));
			errors.Add(new Error("aa", 2, (UltraSpellChecker)null, ErrorType.Spelling));
			errors.Add(new Error("bb", 10, (UltraSpellChecker)null, ErrorType.Spelling));
			// Errors added out of order are kept sorted by StartIndex.
			Assert.Equal(new[] { 2, 10, 20 }, errors.Cast<Error>().Select(e => e.StartIndex));

			UnderlinedErrorCollection underlined = new UnderlinedErrorCollection();
			foreach (Error error in errors.Cast<Error>().Reverse())
				underlined.Add(new UnderlinedError(null, error, null));
			Assert.Equal(new[] { 2, 10, 20 }, underlined.Cast<UnderlinedError>().Select(u => u.Error.StartIndex));

			Assert.Equal(1, underlined.GetUnderlinedErrorStartingAt(10));
			// A missing start gives the complement of its insertion index. 11 belongs before index
			// 2, giving ~2, and 99 belongs at the end, giving ~3.
			Assert.Equal(~2, underlined.GetUnderlinedErrorStartingAt(11));
			Assert.Equal(~3, underlined.GetUnderlinedErrorStartingAt(99));

			// A copy of an error finds its underline: the match is by start and word.
			Assert.Equal(1, underlined.IndexOf(new Error(errors[1])));
			// The same word at a different start matches no underline.
			Assert.Equal(-1, underlined.IndexOf(new Error("bb", 11, (UltraSpellChecker)null, ErrorType.Spelling)));
		}

		[Fact]
		public void SettingsAreWrittenToDesignerCodeThroughTheirConstructor()
		{
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(SpellCheckerSettings));
			Assert.True(converter.CanConvertTo(typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)));

			System.ComponentModel.Design.Serialization.InstanceDescriptor descriptor = (System.ComponentModel.Design.Serialization.InstanceDescriptor)
				converter.ConvertTo(new SpellCheckerSettings(true), typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor));
			// Invoking the descriptor rebuilds the settings through their constructor, carrying
			// Enabled = true.
			SpellCheckerSettings copy = (SpellCheckerSettings)descriptor.Invoke();
			Assert.True(copy.Enabled);
			Assert.True(converter.GetPropertiesSupported());
		}

		/// <summary>
		/// Sizes the control, shows it on a form, and pumps messages so its handle exists before
		/// test runs. The form is disposed afterwards.
		/// </summary>
		private static void WithShownForm(Control box, Action test)
		{
			using (Form form = new Form())
			{
				box.Size = new Size(300, 100);
				form.Controls.Add(box);
				form.Show();
				Application.DoEvents();
				test();
			}
		}

		[Fact]
		public void TextBoxWrapperReadsReplacesAndUndoesText()
		{
			TextBox box = new TextBox();
			box.Multiline = true;
			box.Text = "the quikc brown fxo";
			WithShownForm(box, () =>
			{
				TextBoxWrapper wrapper = new TextBoxWrapper();
				wrapper.AssignTextBox(box);
				int changes = 0, paints = 0;
				wrapper.TextChanged += (s, e) => changes++;
				wrapper.ControlPaint += (s, e) => { if (e is PaintEventArgs) paints++; };

				Assert.Same(box, wrapper.Control);
				Assert.Equal("the quikc brown fxo", wrapper.Text);
				Assert.False(wrapper.CanUndo);

				wrapper.Replace(4, 5, "quick");
				Assert.Equal("the quick brown fxo", box.Text);
				Assert.True(changes > 0);
				// Replace takes a start and a length. Replacing 5 characters at 4 leaves the caret
				// at 4 + 5 = 9.
				Assert.Equal(9, wrapper.SelectionStart);

				// A batch is undone as one step, and the single replacement before it as another.
				wrapper.BeginUpdate();
				Assert.True(wrapper.IsUpdating);
				wrapper.Replace(16, 3, "fox");
				wrapper.Replace(0, 3, "The");
				wrapper.EndUpdate();
				Assert.Equal("The quick brown fox", box.Text);
				wrapper.Undo();
				Assert.Equal("the quick brown fxo", box.Text);
				wrapper.Undo();
				Assert.Equal("the quikc brown fxo", box.Text);
				Assert.False(wrapper.CanUndo);

				Point at = wrapper.GetPointFromCharIndex(4);
				// One pixel into character 4 maps back to index 4, so the point and index lookups
				// agree.
				Assert.Equal(4, wrapper.GetCharIndexFromPoint(new Point(at.X + 1, at.Y + 1)));
				Assert.True(wrapper.GetCharWidth(4) > 0);
				Assert.True(wrapper.GetBaselineOffsetAtCharIndex(4) > 0);

				// The double-buffered paint is Windows-only; elsewhere painting still reports.
				wrapper.EnabledDoubleBuffering = true;
				box.Refresh();
				Application.DoEvents();
				Assert.True(paints > 0);
			});
		}

		[Fact]
		public void RichTextBoxWrapperReadsReplacesAndUndoesText()
		{
			RichTextBox box = new RichTextBox();
			box.Text = "a wrld apart";
			WithShownForm(box, () =>
			{
				RichTextBoxWrapper wrapper = new RichTextBoxWrapper();
				wrapper.AssignRichTextBox(box);
				ISpellCheckTarget target = wrapper;

				Assert.Equal("a wrld apart", target.Text);
				target.Replace(2, 4, "world");
				Assert.Equal("a world apart", box.Text);
				Assert.True(target.CanUndo);
				target.Undo();
				Assert.Equal("a wrld apart", box.Text);

				wrapper.OpenCache();
				Point cached = target.GetPointFromCharIndex(2);
				box.Text = "xx" + box.Text;
				// With the cache open, index 2 keeps its cached point even though two characters
				// were inserted before it.
				Assert.Equal(cached, target.GetPointFromCharIndex(2));
				wrapper.CloseCache();
			});
		}
	}
}
