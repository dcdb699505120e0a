using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WordRumbleAN.Tests
{
	/// <summary>
	/// A fresh phone: its own settings store, the level server stand-in on its own copy of the
	/// levels, and the device with the app, driven by the device's commands.
	/// </summary>
	public sealed class Phone : IDisposable
	{
		const string Url = "http://127.0.0.1:8732/Service1.asmx";
		public readonly string Levels;
		readonly string dir;
		LevelServer server;
		Device device;
		string screen;

		public Phone(bool serverUp = true)
		{
			dir = Path.Combine(Path.GetTempPath(), "wr-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
			Environment.SetEnvironmentVariable("LEVEL_SERVICE_URL", Url);
			Levels = Path.Combine(dir, "levels.xml");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "levels.xml"), Levels);
			if (serverUp) StartServer();
		}

		public void StartServer() { server = new LevelServer(Levels, Url); }

		/// <summary>Starts the app from its icon and lets the level service answer.</summary>
		public Phone Launch()
		{
			device = new Device(typeof(MainPage).Assembly);
			Do("wait 0.5");
			return this;
		}

		/// <summary>Unlocks every stored level, as winning them all would.</summary>
		public Phone UnlockAll()
		{
			var lf = new Objects.LevelFile();
			foreach (var l in lf.levels) l.Locked = false;
			lf.Save();
			return this;
		}

		public string Do(string command)
		{
			screen = null;
			return device.Run(command);
		}

		public string Screen { get { return screen ?? (screen = device.Run("screen")); } }

		public string Activity { get { return Screen.Split('\n')[0].Substring("activity ".Length).Trim(); } }

		/// <summary>The line the screen shows for a view, without its id.</summary>
		public string View(string id)
		{
			Match m = Regex.Match(Screen, "^" + id + " (.*)$", RegexOptions.Multiline);
			return m.Success ? m.Groups[1].Value.TrimEnd('\r') : null;
		}

		public string Text(string id) { return Regex.Match(View(id) ?? "", "\"(.*)\"").Groups[1].Value; }

		/// <summary>Plays a level from the main menu: grid, intro, Play, then a tap that starts the game.</summary>
		public void Play(int level)
		{
			Do("click btnplay");
			Do("item gridView " + (level - 1));
			Do("click btnplay");
			Do("frames 31");
			Do("press 240 100");
			Do("frames 2");
		}

		/// <summary>Opens an activity with string extras, as another activity of the app would.</summary>
		public void Open(System.Type activity, params string[] extras)
		{
			var intent = new Android.Content.Intent(null, activity);
			for (int i = 0; i < extras.Length; i += 2) intent.PutExtra(extras[i], extras[i + 1]);
			Android.App.Activity.Stack.Last().StartActivity(intent);
			Do("wait 0");
		}

		/// <summary>The app's saved settings, read from its store's file.</summary>
		public Dictionary<string, object> Settings
		{
			get
			{
				using (var file = File.OpenRead(Directory.GetFiles(dir, "__ApplicationSettings", SearchOption.AllDirectories).Single()))
					return (Dictionary<string, object>)new System.Runtime.Serialization.DataContractSerializer(typeof(Dictionary<string, object>)).ReadObject(file);
			}
		}

		/// <summary>Adds levels to the server's file, copies of level 1 with the given IDs.</summary>
		public void AddLevels(params int[] ids)
		{
			XDocument doc = XDocument.Load(Levels);
			foreach (int id in ids)
			{
				var level = new XElement(doc.Root.Element("Level"));
				level.Element("ID").Value = id.ToString();
				doc.Root.Add(level);
			}
			doc.Save(Levels);
		}

		public static int[,] TileMap(int level)
		{
			XElement l = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "levels.xml")).Root.Elements("Level").First(e => (int)e.Element("ID") == level);
			int[] codes = ((string)l.Element("tileMap")).Split(',').Select(int.Parse).ToArray();
			var map = new int[8, 8];
			for (int i = 0; i < 64; i++) map[i % 8, i / 8] = codes[i];
			return map;
		}

		public void Dispose()
		{
			if (server != null) server.Stop();
			Directory.Delete(dir, true);
		}
	}
}
