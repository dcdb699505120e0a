/*
 * Tests the game's rule classes directly, without driving the device: letter points, scrambling,
 * word lookup and random picks, tile map parsing, and storing levels and settings. Words holds its
 * word list in static state, so each test loads the list it needs first. Tests that touch storage
 * run inside a Phone with the server off, which gives them a private config directory that is
 * deleted when the Phone is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Threading.Tasks;
using WordRumble.Classes;
using WordRumble.Objects;
using WordRumbleAN.FFWS;
using WordRumbleAN.Objects;
using Xunit;

namespace WordRumbleAN.Tests
{
	public class RulesTests
	{
		[Fact]
		public void LettersScoreByTheirTable()
		{
			// Each letter's value comes from the scoring table: a 1, b 3, q 10, k 5, z 10.
			Assert.Equal(new[] { 1, 3, 10, 5, 10 }, new[] { "a", "b", "q", "k", "z" }.Select(Words.GetPoints));
		}

		[Fact]
		public void ScrambleReordersTheSameLettersAndEndsOnRepeatedLetters()
		{
			string word = Words.Scramble("letters");
			Assert.NotEqual("letters", word);
			// Sorting both strings shows the scramble keeps exactly the same letters.
			Assert.Equal("eelrstt", string.Concat(word.OrderBy(c => c)));
			// "aaa" has only one arrangement, so the scramble must still return it.
			Assert.Equal("aaa", Words.Scramble("aaa"));
		}

		[Fact]
		public void CheckWordFindsOnlyLoadedWords()
		{
			// Replaces the loaded list, so only these two words exist.
			Words.LoadWords(new List<Word> { new Word { word = "cat" }, new Word { word = "dog" } });
			Assert.True(Words.CheckWord("dog"));
			Assert.False(Words.CheckWord("cow"));
		}

		[Fact]
		public async Task RandomPicksEndOnAOneWordListAndAnEmptyListDealsA()
		{
			Words.LoadWords(new List<Word> { new Word { word = "cat" } });
			// The picks run on a task so that a picker that never returns fails the test after 5 s
			// instead of hanging it.
			Task<string> picks = Task.Run(() => Words.GetRandomWord(false) + Words.GetRandomWord(false));
			Assert.Same(picks, await Task.WhenAny(picks, Task.Delay(5000)));
			// With one word loaded, both picks are "cat".
			Assert.Equal("catcat", await picks);
			Words.LoadWords(new List<Word>());
			// The letters a game left queued come first, then "a".
			string letter = null;
			for (int i = 0; i < 10000; i++) letter = Words.getRandomLetter();
			Assert.Equal("a", letter);
		}

		[Fact]
		public void MapReadsTheTileStringRowByRowIntoColumnRowOrder()
		{
			using (new Phone(serverUp: false))
			{
				// Index 1 (row 0, column 1) holds 3, index 8 (row 1, column 0) holds 4, and every
				// other tile is 0.
				string codes = string.Join(",", Enumerable.Range(0, 64).Select(i => i == 1 ? 3 : i == 8 ? 4 : 0));
				new LevelFile { levels = { new Level { ID = "7", tileMap = codes, GameType = "Moves", Remaining = 12 } } }.Save();
				var map = new Map("7", null);
				// The string is read row by row, so index 1 lands at [1, 0] and index 8 at [0, 1].
				Assert.Equal(3, map.tileMap[1, 0]);
				Assert.Equal(4, map.tileMap[0, 1]);
				Assert.Equal(12, map.Remaining);
				// An ID missing from the store throws NullReferenceException.
				Assert.Throws<NullReferenceException>(() => new Map("8", null));
			}
		}

		[Fact]
		public void LevelFileKeepsTheLevelsAcrossASave()
		{
			using (new Phone(serverUp: false))
			{
				// A new config directory has no stored levels.
				Assert.Empty(new LevelFile().levels);
				new LevelFile { levels = { new Level { ID = "1", Locked = true, StarsEarned = 2, HighScore = 40, Instructions = "" } } }.Save();
				Level level = new LevelFile().levels.Single();
				// Every field, including an empty Instructions string, survives a save and reload.
				Assert.Equal(new object[] { "1", true, 2, 40, "" }, new object[] { level.ID, level.Locked, level.StarsEarned, level.HighScore, level.Instructions });
			}
		}

		[Fact]
		public void SettingsKeepTheirTypesAndAMissingKeyThrows()
		{
			using (new Phone(serverUp: false))
			{
				var settings = new IsolatedStorageSettings(IsolatedStorageFile.GetUserStoreForAssembly());
				// A key that was never saved throws instead of returning a default.
				Assert.Throws<KeyNotFoundException>(() => settings["Sound"]);
				settings["Sound"] = false;
				settings["Stars"] = 7;
				settings.Save();
				var reread = new IsolatedStorageSettings(IsolatedStorageFile.GetUserStoreForAssembly());
				// Values read back from a new settings object keep their bool and int types.
				Assert.False((bool)reread["Sound"]);
				Assert.Equal(7, (int)reread["Stars"]);
			}
		}
	}
}
