using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace WordRumbleAN.Tests
{
	/// <summary>The game board as a player reads it off the screen: the letter on each cell at rest.</summary>
	public class Board
	{
		static HashSet<string> dictionary;
		public readonly string[,] Letters = new string[8, 8];
		public readonly bool[,] Black = new bool[8, 8];

		public Board(string screen)
		{
			foreach (Match m in Regex.Matches(screen, "^text \"([A-Z])\" (\\d+),(\\d+) (\\S+)", RegexOptions.Multiline))
			{
				int px = int.Parse(m.Groups[2].Value) - 20, py = int.Parse(m.Groups[3].Value) - 240;
				if (px % 60 != 0 || py % 60 != 0 || py < 0) continue;
				Letters[px / 60, py / 60] = m.Groups[1].Value.ToLower();
				Black[px / 60, py / 60] = m.Groups[4].Value == "255,255,255";
			}
		}

		public static bool IsWord(string word)
		{
			if (dictionary == null)
				dictionary = new HashSet<string>(Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets", "Data"))
					.SelectMany(f => File.ReadAllText(f).Split(new[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries)));
			return dictionary.Contains(word);
		}

		/// <summary>Every path of 3 or 4 neighbouring letters that spells a word; after the first
		/// cell, a drag takes no cell whose tile code is 1 or 2.</summary>
		public List<List<int[]>> Words(int[,] map)
		{
			var found = new List<List<int[]>>();
			for (int x = 0; x < 8; x++)
				for (int y = 0; y < 8; y++)
					if (Letters[x, y] != null) Extend(new List<int[]> { new[] { x, y } }, Letters[x, y], map, found);
			return found;
		}

		void Extend(List<int[]> path, string word, int[,] map, List<List<int[]>> found)
		{
			if (word.Length >= 3 && IsWord(word)) found.Add(path);
			if (word.Length == 4) return;
			int[] last = path[path.Count - 1];
			for (int dx = -1; dx <= 1; dx++)
				for (int dy = -1; dy <= 1; dy++)
				{
					int x = last[0] + dx, y = last[1] + dy;
					if (x < 0 || y < 0 || x > 7 || y > 7 || Letters[x, y] == null || map[x, y] == 1 || map[x, y] == 2 || path.Any(c => c[0] == x && c[1] == y)) continue;
					Extend(new List<int[]>(path) { new[] { x, y } }, word + Letters[x, y], map, found);
				}
		}

		public string Spell(List<int[]> path) { return string.Concat(path.Select(c => Letters[c[0], c[1]])); }

		/// <summary>Drags across the path's cells, releases on the last and lets the board settle.</summary>
		public static void Drag(Phone phone, List<int[]> path)
		{
			for (int i = 0; i < path.Count; i++)
				phone.Do((i == 0 ? "press " : "move ") + (path[i][0] * 60 + 30) + " " + (path[i][1] * 60 + 260));
			int[] end = path[path.Count - 1];
			phone.Do("release " + (end[0] * 60 + 30) + " " + (end[1] * 60 + 260));
		}
	}
}
