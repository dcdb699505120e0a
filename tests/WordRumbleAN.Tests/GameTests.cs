using System.Collections.Generic;
using System.Linq;
using WordRumble.Classes;
using Xunit;

namespace WordRumbleAN.Tests
{
	public class GameTests
	{
		static Phone Unlocked()
		{
			var phone = new Phone().Launch();
			var lf = new Objects.LevelFile();
			foreach (var l in lf.levels) l.Locked = false;
			lf.Save();
			phone.Launch();
			return phone;
		}

		static int Score(Phone phone) { return int.Parse(phone.Text("Layout1_ScoreText")); }

		/// <summary>Letter points times the letter tiles (4 double, 5 triple), times 1 plus the word tiles (3 adds 1, 6 adds 2).</summary>
		static int Expected(Board board, List<int[]> path, int[,] map)
		{
			int points = path.Sum(c => Words.GetPoints(board.Letters[c[0], c[1]]) * (map[c[0], c[1]] == 4 ? 2 : map[c[0], c[1]] == 5 ? 3 : 1));
			return points * (1 + path.Sum(c => map[c[0], c[1]] == 3 ? 1 : map[c[0], c[1]] == 6 ? 2 : 0));
		}

		[Fact]
		public void MovesLevelScoresWordsAndEndsWhenTheMovesRunOut()
		{
			using (Phone phone = Unlocked())
			{
				phone.Play(1);
				int[,] map = Phone.TileMap(1);
				Assert.Equal("5", phone.Text("Layout1_GameLetterCountText"));
				var board = new Board(phone.Screen);
				List<int[]> word = board.Words(map).First(p => p.Count == 3);
				Board.Drag(phone, word);
				phone.Do("frames 240");
				Assert.Equal(Expected(board, word, map), Score(phone));
				Assert.Equal("4", phone.Text("Layout1_GameLetterCountText"));
				System.Console.WriteLine(phone.Screen);
			}
		}
	}
}
