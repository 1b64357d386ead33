using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Infragistics.Win.UltraWinSpellChecker;
using Infragistics.Win.UltraWinSpellChecker.FrameWorkSpecific;
using Xunit;

namespace Tests
{
	public class SpellCheckerTests
	{
		private static readonly string Lex = Path.Combine(Path.GetDirectoryName(typeof(SpellCheckerTests).Assembly.Location), "SpellCheckerTests.lex");

		private static SpellChecker Engine()
		{
			SpellChecker engine = new SpellChecker();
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
				Assert.Equal(bad.Word, text.Substring(bad.StartPosition, bad.Word.Length));
				found.Add(bad.Word + "@" + bad.StartPosition);
			}
			return found;
		}

		[Fact]
		public void EngineFlagsUnknownWordsAtTheirPositionsAndSuggestsCorrections()
		{
			SpellChecker engine = Engine();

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
		}

		[Fact]
		public void SuggestionOptionsShapeTheList()
		{
			SpellChecker engine = Engine();

			Assert.Contains("this is cool", engine.FindSuggestions("thisiscool").Cast<string>());
			engine.SplitWordThreshold = 1;
			Assert.DoesNotContain("this is cool", engine.FindSuggestions("thisiscool").Cast<string>());
			engine.SuggestSplitWords = false;
			Assert.DoesNotContain("hello world", engine.FindSuggestions("helloworld").Cast<string>());

			// One edit is always in range; two are out of a 10% range for a short word.
			engine.SetConsiderationRange(10);
			Assert.Contains("letter", engine.FindSuggestions("ltter").Cast<string>());
			Assert.DoesNotContain("letter", engine.FindSuggestions("ltr").Cast<string>());

			Assert.Contains("Hello", engine.FindSuggestions("HELLo").Cast<string>());
			engine.AllowCaseInsensitiveSuggestions = false;
			Assert.DoesNotContain("Hello", engine.FindSuggestions("HELLo").Cast<string>());
		}

		[Fact]
		public void UserDictionaryAddsRemovesAndPersistsWords()
		{
			string path = Path.GetTempFileName();
			File.Delete(path);
			try
			{
				SpellChecker engine = Engine();
				engine.SetUserDictionary(path);
				Assert.Equal(new[] { "Infragistix@4" }, BadWords(engine, "the Infragistix"));

				Assert.True(engine.AddWord("Infragistix"));
				Assert.False(engine.AddWord("Infragistix"));
				Assert.True(engine.AddWord("zork"));
				Assert.Empty(BadWords(engine, "the Infragistix zork"));
				Assert.Equal(new[] { "Infragistix", "zork" }, File.ReadAllLines(path));
				Assert.Contains("zork", engine.FindSuggestions("zorkk").Cast<string>());
				engine.SetIncludeUserDictionaryInSuggestions(false);
				Assert.DoesNotContain("zork", engine.FindSuggestions("zorkk").Cast<string>());

				Assert.True(engine.RemoveWord("Infragistix"));
				Assert.False(engine.RemoveWord("Infragistix"));
				Assert.Equal(new[] { "zork" }, File.ReadAllLines(path));

				SpellChecker reloaded = Engine();
				reloaded.SetUserDictionary(path);
				Assert.Equal(new[] { "Infragistix@0" }, BadWords(reloaded, "Infragistix zork"));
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
			Assert.Equal(new[] { 6, 6, 1 }, new[] { change.StartChangeIndex, change.EndChangeIndex, change.Magnitude });
			change = TextChangeInfo.GetChange("the cat", "the cart");
			Assert.Equal(new[] { 6, 6, -1 }, new[] { change.StartChangeIndex, change.EndChangeIndex, change.Magnitude });
			change = TextChangeInfo.GetChange("abc", "");
			Assert.Equal(new[] { 0, 3, 3 }, new[] { change.StartChangeIndex, change.EndChangeIndex, change.Magnitude });
			Assert.Throws<ArgumentNullException>(() => TextChangeInfo.GetChange(null, "x"));

			AdvancedTextBoundary boundary = new AdvancedTextBoundary();
			boundary.SetText("the quick fox");
			change = TextChangeInfo.GetChange("the quick fox", "the quack fox");
			change.AdjustForWordBoundaries(boundary, 13);
			Assert.Equal(new[] { 4, 9 }, new[] { change.StartChangeIndex, change.EndChangeIndex });
		}
	}
}
