/*
 * Checks the menus: the first download of levels, merging levels added later, a server that is
 * down, the sound toggle, the level grid, the level intro and the result screen buttons. Each test
 * uses a fresh Phone with its own config directory and its own copy of the server's level file, so
 * stored levels and settings never pass from one test to another. Tests that edit the stored
 * levels through LevelFile do so before the next Launch or menu step reads them.
 */
using System.Linq;
using System.Text.RegularExpressions;
using WordRumbleAN.Objects;
using Xunit;

namespace WordRumbleAN.Tests
{
	public class MenuTests
	{
		[Fact]
		public void FirstRunDownloadsEveryLevelAndUnlocksOnlyTheFirst()
		{
			using (Phone phone = new Phone().Launch())
			{
				Assert.Equal("MainPage", phone.Activity);
				Assert.Equal("Stars: 0", phone.Text("lbltitlestars"));
				Assert.Equal("Sound: On", phone.Text("btnsound"));
				var levels = new LevelFile().levels;
				// The six levels come from the server's file, in ID order.
				Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, levels.Select(l => l.ID));
				// Only level 1 is unlocked.
				Assert.Equal(new[] { "1" }, levels.Where(l => !l.Locked).Select(l => l.ID));
				var settings = phone.Settings;
				// Stored settings start with no stars, sound on and every tool count at zero.
				Assert.Equal(new object[] { 0, true, 0, 0, 0, 0, 0 }, new[] { "Stars", "Sound", "ToolHammer", "ToolVert", "ToolHorz", "ToolBomb", "ToolMagic" }.Select(k => settings[k]));
			}
		}

		[Fact]
		public void LaterRunAppendsNewLevelsUnlockingOnlyTheOneAfterTheLastStarredLevel()
		{
			using (Phone phone = new Phone().Launch())
			{
				var lf = new LevelFile();
				// Marks level 6 as starred in the store before the server gains more levels.
				lf.levels.Single(l => l.ID == "6").StarsEarned = 1;
				lf.Save();
				// Levels 7 and 8 exist only on the server until the next launch.
				phone.AddLevels(7, 8);
				phone.Launch();
				// The menu counts 6 of the 8 levels as completed.
				Assert.Equal("Levels Completed: 6/8", phone.Text("txtlevels"));
				var levels = new LevelFile().levels;
				Assert.Equal(8, levels.Count);
				// Of the new levels, only 7 is unlocked, the one after level 6, which is the last
				// level with a star. Level 1 stays unlocked and 8 stays locked.
				Assert.Equal(new[] { "1", "7" }, levels.Where(l => !l.Locked).Select(l => l.ID));
			}
		}

		[Fact]
		public void FirstRunWithTheServerDownStoresNothingAndTheNextLaunchTriesAgain()
		{
			using (Phone phone = new Phone(serverUp: false).Launch())
			{
				Assert.Equal("Stars: 0", phone.Text("lbltitlestars"));
				// A failed download leaves the level store empty.
				Assert.Empty(new LevelFile().levels);
				// Starts the server on the same level file.
				phone.StartServer();
				phone.Launch();
				// The relaunch tries the download again and stores all six levels.
				Assert.Equal(6, new LevelFile().levels.Count);
			}
		}

		[Fact]
		public void SoundSettingFlipsAndIsKept()
		{
			using (Phone phone = new Phone().Launch())
			{
				phone.Do("click btnsound");
				Assert.Equal("Sound: Off", phone.Text("btnsound"));
				// The Off setting survives a relaunch.
				phone.Launch();
				Assert.Equal("Sound: Off", phone.Text("btnsound"));
				phone.Do("click btnsound");
				Assert.Equal("Sound: On", phone.Text("btnsound"));
				// The setting is stored as a bool, not as text.
				Assert.Equal(true, phone.Settings["Sound"]);
			}
		}

		[Fact]
		public void LevelSelectShowsTheLevelsInNumberOrderAndOpensOnlyUnlockedOnes()
		{
			using (var phone = new Phone())
			{
				// The levels are added before the first launch, so the first download brings all
				// ten.
				phone.AddLevels(7, 8, 9, 10);
				phone.Launch();
				var lf = new LevelFile();
				// The stars are written after the launch has stored the levels and before the grid
				// reads them.
				lf.levels.Single(l => l.ID == "1").StarsEarned = 2;
				lf.Save();
				phone.Do("click btnplay");
				Assert.Equal("LevelSelect", phone.Activity);
				// Splits the screen at each "item N" line into one block per grid cell. Skip(1)
				// drops the text before the first item.
				string[] cells = Regex.Split(phone.Screen, "^item \\d+", RegexOptions.Multiline).Skip(1).ToArray();
				// Numeric order is required: 10 must come last, not right after 1.
				Assert.Equal(Enumerable.Range(1, 10).Select(i => "\"" + i + "\""), cells.Select(c => Regex.Match(c, "\"\\d+\"").Value));
				Assert.Contains("txtlevel TextView Visible", cells[0]);
				// Level 10 is locked.
				Assert.Contains("imgLock ImageView Visible", cells[9]);
				// Level 1 with 2 stars shows two star views, and the third is Gone, not just
				// hidden.
				Assert.Matches("star1 ImageView Visible[^\n]*\nstar2 ImageView Visible[^\n]*\nstar3 ImageView Gone", cells[0]);
				// Level 2 has no stars, so its first star is invisible.
				Assert.Contains("star1 ImageView Invisible", cells[1]);
				// Tapping a locked level stays on the grid.
				phone.Do("item gridView 9");
				Assert.Equal("LevelSelect", phone.Activity);
				phone.Do("item gridView 0");
				Assert.Equal("LevelAbout", phone.Activity);
			}
		}

		[Fact]
		public void LevelIntroShowsTheLevelsGoalAndNoteAndPlayStartsTheGame()
		{
			using (Phone phone = new Phone().Launch().UnlockAll())
			{
				string[][] expected =
				{
					new[] { "Game Type: Move Limit", "Get a score of 5 or higher before using all of your moves!", "Note: Spell words by dragging across letters." },
					new[] { "Game Type: Time Limit", "Get a score of 5 or higher before time runs out!", "" },
					new[] { "Game Type: Clear The Board", "Remove the black tiles!", "Note: Use the black tile in a word." },
					new[] { "Game Type: Eliminate", "Remove red tiles by moving them to the bottom of the board!", "" },
				};
				// Grid index i opens level i + 1 for the first four levels.
				for (int i = 0; i < expected.Length; i++)
				{
					phone.Do("click btnplay");
					phone.Do("item gridView " + i);
					Assert.Equal(new[] { "Level: " + (i + 1), "Best Score: 0", "Stars Earned: 0" }.Concat(expected[i]),
						new[] { "txtlevel", "txttitlehighscore", "txttitlestars", "txttiletype", "Textview4", "txtnotes" }.Select(phone.Text));
					// The relaunch returns to the main menu for the next level. After the last
					// one, the intro is left open for the Play check.
					if (i < expected.Length - 1) phone.Launch();
				}
				// Play on level 4's intro starts the game itself.
				phone.Do("click btnplay");
				Assert.Equal("Activity1", phone.Activity);
				Assert.Equal("Get 1 Red Tiles to bottom row!", phone.Text("layout1_HelpTutorial"));
				// Level 4 starts with 30 on its counter.
				Assert.Equal("30", phone.Text("Layout1_GameLetterCountText"));
			}
		}

		[Fact]
		public void ResultScreenShowsTheOutcomeAndItsButtonsLeadOn()
		{
			using (Phone phone = new Phone().Launch())
			{
				// A loss on level 1 with score 3.
				phone.Open(typeof(GameOver), "id", "1", "Win", "False", "Score", "3");
				Assert.Equal(new[] { "Score: 3", "Level: 1" }, new[] { phone.Text("txtscore"), phone.Text("txtlevel") });
				Assert.Contains("image=Sadsmilie", phone.View("imgresult"));
				phone.Do("click btnmenu");
				// The menu button leads to the main menu.
				Assert.Equal("MainPage", phone.Activity);

				phone.Open(typeof(GameOver), "id", "1", "Win", "True", "Score", "3");
				// The Win extra decides the face, even with a score below 5.
				Assert.Contains("image=smilie", phone.View("imgresult"));
				phone.Do("click btnreplay");
				Assert.Equal("Activity1", phone.Activity);
				// Replay restarts level 1 with its own goal.
				Assert.Equal("Get 5 in 5 Moves!", phone.Text("layout1_HelpTutorial"));

				phone.Open(typeof(GameOver), "id", "1", "Win", "True", "Score", "3");
				phone.Do("click btncontinue");
				// Continue after level 1 opens the intro of level 2.
				Assert.Equal("Level: 2", phone.Text("txtlevel"));

				phone.Open(typeof(GameOver), "id", "6", "Win", "True", "Score", "3");
				phone.Do("click btncontinue");
				// Level 6 is the last stored level, so Continue leads to the level grid.
				Assert.Equal("LevelSelect", phone.Activity);
			}
		}
	}
}
