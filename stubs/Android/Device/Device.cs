// The device: the host's part of Android and no more. It loads the app, starts the activity
// marked MainLauncher and runs typed commands on its one UI thread (see the README).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

public class Device
{
	static TextWriter output = TextWriter.Null;

	static Device()
	{
		SoundEffect.Played += name => output.WriteLine("sound " + name);
	}

	public Device(Assembly app)
	{
		Activity.Launch(app);
		Looper.Main.Loop(TimeSpan.Zero);
	}

	/// <summary>Runs one command and returns what it printed.</summary>
	public string Run(string command)
	{
		output = new StringWriter();
		string[] words = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		Activity activity = Activity.Stack.LastOrDefault();
		switch (words.Length == 0 ? "" : words[0])
		{
			case "screen":
				if (activity == null) { output.WriteLine("no activity"); break; }
				output.WriteLine("activity " + activity.GetType().Name);
				Print(activity.ContentView, AppResources.For(activity.GetType()));
				break;
			case "click":
				View view = FindView(activity, words[1]);
				if (view != null) view.PerformClick();
				break;
			case "item":
				var grid = FindView(activity, words[1]) as AdapterView;
				if (grid == null) break;
				int position = int.Parse(words[2]);
				if (position >= 0 && position < grid.Adapter.Count) grid.PerformItemClick(position);
				else output.WriteLine("no item " + position);
				break;
			case "press":
			case "move":
			case "release":
				var state = words[0] == "press" ? TouchLocationState.Pressed : words[0] == "move" ? TouchLocationState.Moved : TouchLocationState.Released;
				TouchPanel.Add(new TouchLocation(state, new Vector2(float.Parse(words[1]), float.Parse(words[2]))));
				break;
			case "frames":
				for (int i = 0; i < int.Parse(words[1]); i++)
				{
					GameWindow window = Activity.Stack.Count == 0 ? null : Windows(Activity.Stack.Last().ContentView).FirstOrDefault();
					if (window == null || !window.Game.IsRunning) break;
					window.Game.Tick();
					Looper.Main.Loop(TimeSpan.Zero);
				}
				break;
			case "wait":
				Looper.Main.Loop(TimeSpan.FromSeconds(double.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture)));
				break;
			default:
				output.WriteLine("commands: screen, click <id>, item <id> <position>, press|move|release <x> <y>, frames <n>, wait <seconds>");
				break;
		}
		Looper.Main.Loop(TimeSpan.Zero);
		return output.ToString();
	}

	static View FindView(Activity activity, string id)
	{
		View view = null;
		try { view = activity == null ? null : activity.FindViewById(AppResources.For(activity.GetType()).Id("id", id)); }
		catch (System.Collections.Generic.KeyNotFoundException) { }
		if (view == null) output.WriteLine("no view " + id);
		return view;
	}

	static System.Collections.Generic.IEnumerable<GameWindow> Windows(View view)
	{
		if (view is GameWindow) return new[] { (GameWindow)view };
		var group = view as ViewGroup;
		return group == null ? Enumerable.Empty<GameWindow>() : group.Children.SelectMany(Windows);
	}

	static void Print(View view, AppResources res)
	{
		string name = view.Id == 0 ? null : res.Name("id", view.Id);
		if (name != null)
		{
			string line = name + " " + view.GetType().Name + " " + view.Visibility;
			var text = view as TextView;
			if (text != null) line += " \"" + text.Text + "\"";
			var image = view as ImageView;
			if (image != null && image.Image != 0) line += " image=" + res.Name("drawable", image.Image);
			output.WriteLine(line);
		}
		var adapterView = view as AdapterView;
		if (adapterView != null && adapterView.Adapter != null)
			for (int i = 0; i < adapterView.Adapter.Count; i++)
			{
				output.WriteLine("item " + i);
				Print(adapterView.Adapter.GetView(i, null, (ViewGroup)view), res);
			}
		var window = view as GameWindow;
		if (window != null)
			foreach (Drawn d in window.Game.GraphicsDevice.Frame.Where(d => d.Text != null))
				output.WriteLine("text \"" + d.Text + "\" " + (int)d.Position.X + "," + (int)d.Position.Y + " " + d.Color);
		var group = view as ViewGroup;
		if (group != null)
			foreach (View child in group.Children) Print(child, res);
	}

	public static int Main(string[] args)
	{
		var device = new Device(Assembly.LoadFrom(args[0]));
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.Write(device.Run(line));
		return 0;
	}
}
