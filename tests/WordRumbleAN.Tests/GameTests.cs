/*
 * Plays whole games through the Phone harness and checks scoring, the move and time counters,
 * sounds, level endings and the result screen. Each test starts a level with Phone.Play, reads the
 * letters off the screen into a Board, finds word paths with Board.Words against that level's tile
 * map, and drags them. Phone.Do clears the cached screen, so a new Board built after each move
 * sees the settled board. Expected recomputes a word's score from the same tile map, so a test can
 * compare it with the score the app shows.
 */
using System.Collections.Generic;
using System.Linq;
using WordRumble.Classes;
using WordRumbleAN.Objects;
using Xunit;

namespace WordRumbleAN.Tests
{
	public class GameTests
	{
		/// <summary>
		/// The first launch stores the levels fetched from the server. UnlockAll then edits that
		/// store, and the second launch restarts the app over the edited store.
		/// </summary>
		static Phone Unlocked() { return new Phone().Launch().UnlockAll().Launch(); }

		/// <summary>
		/// Throws FormatException when the view is missing or its text is not a number, because
		/// Text returns an empty string then.
		/// </summary>
		static int Number(Phone phone, string id) { return int.Parse(phone.Text(id)); }

		/// <summary>Letter points times the letter tiles (4 double, 5 triple), times 1 plus the word tiles (3 adds 1, 6 adds 2).</summary>
		static int Expected(Board board, List<int[]> path, int[,] map)
		{
			// Code 4 doubles a letter and code 5 triples it. For example, letters worth 3, 1 and 1
			// on codes 4, 0 and 6 give 3*2 + 1 + 1 = 8.
			int points = path.Sum(c => Words.GetPoints(board.Letters[c[0], c[1]]) * (map[c[0], c[1]] == 4 ? 2 : map[c[0], c[1]] == 5 ? 3 : 1));
			// Word tiles add to one shared multiplier: code 3 adds 1 and code 6 adds 2. In the
			// example, the code 6 cell makes the factor 1 + 2 = 3, so the word scores 8 * 3 = 24.
			return points * (1 + path.Sum(c => map[c[0], c[1]] == 3 ? 1 : map[c[0], c[1]] == 6 ? 2 : 0));
		}

		/// <summary>Three cells in a row, on plain tiles, that spell no word.</summary>
		static List<int[]> NonWord(Board board, int[,] map)
		{
			// Scans rows from the top, trying windows that start at x 0 to 5 so three cells fit in
			// the eight columns. The first window that qualifies is returned.
			for (int y = 0; y < 8; y++)
				for (int x = 0; x < 6; x++)
				{
					var path = Enumerable.Range(x, 3).Select(i => new[] { i, y }).ToList();
					// Only plain tiles (code 0) that hold a letter count, and the spelled string
					// must be missing from the dictionary.
					if (path.All(c => map[c[0], c[1]] == 0 && board.Letters[c[0], c[1]] != null) && !Board.IsWord(board.Spell(path))) return path;
				}
			// Null when no row has such a window.
			return null;
		}

		/// <summary>Drags the path and runs the frames that clear and refill the board; returns what they printed.</summary>
		static string Play(Phone phone, List<int[]> path)
		{
			Board.Drag(phone, path);
			// 240 frames give the board time to clear, drop and refill before the caller reads the
			// screen again.
			return phone.Do("frames 240");
		}

		[Fact]
		public void DictionaryWordScoresTakesAMoveAndPlaysASoundAndANonWordScoresNothing()
		{
			using (Phone phone = Unlocked())
			{
				phone.Play(5);
				int[,] map = Phone.TileMap(5);
				var board = new Board(phone.Screen);
				// Takes the three-letter word with the highest expected score. First throws if the
				// board has no three-letter word.
				List<int[]> word = board.Words(map).OrderByDescending(p => Expected(board, p, map)).First(p => p.Count == 3);
				// The word's drag must print this sound cue.
				Assert.Contains("sound Sounds\\nocash", Play(phone, word));
				Assert.Equal(Expected(board, word, map), Number(phone, "Layout1_ScoreText"));
				// 14 is the move counter after one scoring word on level 5.
				Assert.Equal(14, Number(phone, "Layout1_GameLetterCountText"));
				int score = Number(phone, "Layout1_ScoreText");
				// The board is read again because the scored word changed the letters.
				Play(phone, NonWord(new Board(phone.Screen), map));
				// A non-word changes neither the score nor the move counter.
				Assert.Equal(new[] { score, 14 }, new[] { Number(phone, "Layout1_ScoreText"), Number(phone, "Layout1_GameLetterCountText") });
			}
		}

		[Fact]
		public void NoSoundPlaysWhenSoundIsOff()
		{
			using (Phone phone = Unlocked())
			{
				// Sound is switched off on the main menu before the level starts.
				phone.Do("click btnsound");
				phone.Play(1);
				var board = new Board(phone.Screen);
				Assert.DoesNotContain("sound", Play(phone, board.Words(Phone.TileMap(1)).First()));
				// Level 1 starts with 5 moves ("Get 5 in 5 Moves!"), so 4 shows that the silent
				// word still used one move.
				Assert.Equal(4, Number(phone, "Layout1_GameLetterCountText"));
			}
		}

		[Fact]
		public void SixMissesOrTheReshuffleButtonDealNewLettersForAMove()
		{
			using (Phone phone = Unlocked())
			{
				phone.Play(1);
				int[,] map = Phone.TileMap(1);
				string letters = phone.Screen;
				// Each miss reads a fresh board, because the letters can change between drags.
				for (int i = 0; i < 6; i++) Play(phone, NonWord(new Board(phone.Screen), map));
				// Six misses together cost one move, 5 to 4.
				Assert.Equal(4, Number(phone, "Layout1_GameLetterCountText"));
				// Both boards are compared cell by cell, so the letters must have been dealt
				// again.
				Assert.NotEqual(new Board(letters).Letters, new Board(phone.Screen).Letters);
				letters = phone.Screen;
				phone.Do("click Layout1_StartButton");
				phone.Do("frames 10");
				// The reshuffle button costs another move, 4 to 3, and also deals new letters.
				Assert.Equal(3, Number(phone, "Layout1_GameLetterCountText"));
				Assert.NotEqual(new Board(letters).Letters, new Board(phone.Screen).Letters);
			}
		}

		[Fact]
		public void MovesLevelIsWonWhenTheMovesRunOutAtTheFirstStarTarget()
		{
			using (Phone phone = Unlocked())
			{
				phone.Play(1);
				int[,] map = Phone.TileMap(1);
				// Plays the first word it finds until the score reaches 5 or the game ends.
				while (phone.Activity == "Activity1" && Number(phone, "Layout1_ScoreText") < 5)
					Play(phone, new Board(phone.Screen).Words(map).First());
				// Uses up the remaining moves with the reshuffle button, giving each one 60
				// frames.
				while (phone.Activity == "Activity1")
				{
					phone.Do("click Layout1_StartButton");
					phone.Do("frames 60");
				}
				Assert.Equal("GameOver", phone.Activity);
				// The smiling face marks a win. Level 1 is won once the moves run out with the
				// score at the target.
				Assert.Contains("image=smilie", phone.View("imgresult"));
			}
		}

		[Fact]
		public void TimeLevelEndsWhenItsTimerReachesZero()
		{
			using (Phone phone = Unlocked())
			{
				phone.Play(2);
				// Level 2 counts time instead of moves.
				Assert.Equal("Time", phone.Text("Layout1_GameTimeMovesText"));
				phone.Do("wait 5.5");
				// After 5.5 s without a move, the counter reads 5.
				Assert.Equal("5", phone.Text("Layout1_GameLetterCountText"));
				phone.Do("frames 60");
				// The game is still running at this point.
				Assert.Equal("Activity1", phone.Activity);
				phone.Do("wait 5");
				phone.Do("frames 60");
				// Another 5 s brings the timer to zero, and the game ends in a loss, shown by the
				// sad face, because no word was scored.
				Assert.Equal("GameOver", phone.Activity);
				Assert.Contains("image=Sadsmilie", phone.View("imgresult"));
			}
		}

		[Fact]
		public void BreakLevelIsWonWhenNoBlackTileIsLeftAndRunsTheBonusRounds()
		{
			using (Phone phone = Unlocked())
			{
				phone.Play(3);
				int[,] map = Phone.TileMap(3);
				string played = "";
				// Loops until the output of a move mentions the frenzy, which follows the win, or
				// until the activity changes.
				while (phone.Activity == "Activity1" && !played.Contains("frenzy"))
				{
					var board = new Board(phone.Screen);
					// Only words that use a black cell bring the level closer to being won.
					List<int[]> word = board.Words(map).FirstOrDefault(p => p.Any(c => board.Black[c[0], c[1]]));
					// With no such word, the reshuffle button deals new letters.
					if (word == null) phone.Do("click Layout1_StartButton");
					// Everything printed is gathered so the loop can spot the frenzy.
					played += word == null ? phone.Do("frames 60") : Play(phone, word);
				}
				int score = Number(phone, "Layout1_ScoreText");
				// Gives the bonus rounds up to 20 × 100 frames to finish.
				for (int i = 0; i < 20 && phone.Activity == "Activity1"; i++) phone.Do("frames 100");
				Assert.Equal("GameOver", phone.Activity);
				Assert.Contains("image=smilie", phone.View("imgresult"));
				// Substring(7) drops "Score: ". The bonus rounds must have raised the final score
				// above the score at the win.
				Assert.True(int.Parse(phone.Text("txtscore").Substring(7)) > score);
			}
		}

		[Fact]
		public void ToBottomLevelIsWonWhenTheCarrotReachesTheBottomRow()
		{
			using (Phone phone = Unlocked())
			{
				phone.Play(4);
				int[,] map = Phone.TileMap(4);
				// 60 turns cap the loop if the carrot never gets down.
				for (int turn = 0; turn < 60 && phone.Activity == "Activity1"; turn++)
				{
					var board = new Board(phone.Screen);
					// The carrot is taken to be the first cell without a letter, in row-major
					// order (x = i % 8, y = i / 8). It is null when every cell holds a letter.
					int[] carrot = Enumerable.Range(0, 64).Where(i => board.Letters[i % 8, i / 8] == null).Select(i => new[] { i % 8, i / 8 }).FirstOrDefault();
					// A word that takes cells below the carrot lets it fall; with none, new letters.
					List<int[]> word = board.Words(map).FirstOrDefault(p => carrot == null || p.Any(c => c[0] == carrot[0] && c[1] > carrot[1]));
					// The reshuffle needs 60 frames to settle before the next read.
					if (word == null) { phone.Do("click Layout1_StartButton"); phone.Do("frames 60"); }
					else Play(phone, word);
				}
				for (int i = 0; i < 20 && phone.Activity == "Activity1"; i++) phone.Do("frames 100");
				Assert.Equal("GameOver", phone.Activity);
				Assert.Contains("image=smilie", phone.View("imgresult"));
			}
		}
	

		[Fact]
		public void AWinSavesTheStarsGainedByStrictThresholdsAndUnlocksTheNextLevelAndALossSavesNothing()
		{
			// A launch without UnlockAll, so only level 1 starts unlocked.
			using (Phone phone = new Phone().Launch())
			{
				// Opens the result screen directly, as a win on level 1 with score 30.
				phone.Open(typeof(GameOver), "id", "1", "Win", "True", "Score", "30");
				// The star views start hidden and are shown after a delay.
				Assert.Contains("imgstar2 ImageView Invisible", phone.Screen);
				phone.Do("wait 2.5");
				// With score 30, only the middle star is visible.
				Assert.Equal(new[] { "Invisible", "Visible", "Invisible" }, new[] { "imgstar1", "imgstar2", "imgstar3" }.Select(id => phone.View(id).Split(' ')[1]));
				Assert.Equal("Best Score: 30", phone.Text("txtbestscore"));
				phone.Open(typeof(GameOver), "id", "1", "Win", "True", "Score", "31");
				// A later, lower score does not replace the best score of 31.
				phone.Open(typeof(GameOver), "id", "1", "Win", "True", "Score", "6");
				Assert.Equal("Best Score: 31", phone.Text("txtbestscore"));
				phone.Open(typeof(GameOver), "id", "2", "Win", "False", "Score", "100");
				var levels = new LevelFile().levels;
				// The best result on level 1 is kept: 3 stars and 31. Level 2 is unlocked by the
				// win, but its loss with 100 saves no stars or score. Level 3 stays locked.
				Assert.Equal(new object[] { 3, 31, false, 0, 0, true }, new object[] { levels[0].StarsEarned, levels[0].HighScore, levels[1].Locked, levels[1].StarsEarned, levels[1].HighScore, levels[2].Locked });
				phone.Launch();
				// The relaunched main menu shows the saved star total and one of six levels
				// completed.
				Assert.Equal("Stars: 3", phone.Text("lbltitlestars"));
				Assert.Equal("Levels Completed: 1/6", phone.Text("txtlevels"));
			}
		}
	}
}
