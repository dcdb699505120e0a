// Plain stand-in for Xamarin's Mono.Android: activities, intents and bundles, only the members
// the app calls. Activities run on the device's one UI thread (see Looper).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Icon { get; set; }
		public bool MainLauncher { get; set; }
		public bool AlwaysRetainTaskState { get; set; }
		public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
		public Android.Content.PM.LaunchMode LaunchMode { get; set; }
		public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
	}

	public class Activity : Context
	{
		/// <summary>The started activities, the one on screen last.</summary>
		public static readonly List<Activity> Stack = new List<Activity>();
		static readonly Queue<Intent> started = new Queue<Intent>();

		public Intent Intent { get; private set; }
		public View ContentView { get; private set; }

		protected virtual void OnCreate(Bundle bundle) { }

		public bool RequestWindowFeature(WindowFeatures featureId) { return true; }

		public void SetContentView(int layoutResID)
		{
			ContentView = LayoutInflater.Inflate(layoutResID, null);
		}

		public T FindViewById<T>(int id) where T : View { return ContentView == null ? null : ContentView.FindViewById<T>(id); }

		public View FindViewById(int id) { return FindViewById<View>(id); }

		public void StartActivity(Type type) { StartActivity(new Intent(this, type)); }

		/// <summary>As on Android, the new activity is created after the current event returns.</summary>
		public void StartActivity(Intent intent) { started.Enqueue(intent); }

		public void Finish() { Stack.Remove(this); }

		public void RunOnUiThread(Action action) { Looper.Main.Post(_ => action(), null); }

		/// <summary>Creates the activities started since the last call (the device calls it between events).</summary>
		public static void CreateStarted()
		{
			while (started.Count > 0)
			{
				Intent intent = started.Dequeue();
				var activity = (Activity)Activator.CreateInstance(intent.Component);
				activity.Intent = intent;
				Stack.Add(activity);
				activity.OnCreate(null);
			}
		}

		/// <summary>Clears the stack and starts the app's launcher activity, as tapping its icon does;
		/// it is created with the other started activities.</summary>
		public static void Launch(System.Reflection.Assembly app)
		{
			Stack.Clear();
			started.Clear();
			Type main = app.GetTypes().First(t => t.GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().Any(a => a.MainLauncher));
			started.Enqueue(new Intent(null, main));
		}
	}
}

namespace Android.Content
{
	public class Context
	{
		public AssetManager Assets { get { return new AssetManager(AppResources.For(GetType()).Dir); } }
		public LayoutInflater LayoutInflater { get { return new LayoutInflater(AppResources.For(GetType())); } }
	}

	public class Intent
	{
		public Type Component { get; private set; }
		readonly Bundle extras = new Bundle();

		public Intent(Context packageContext, Type type) { Component = type; }

		public Intent PutExtra(string name, string value) { extras.PutString(name, value); return this; }

		public Intent PutExtras(Bundle bundle) { extras.PutAll(bundle); return this; }

		public string GetStringExtra(string name) { return extras.GetString(name); }
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation { Portrait = 1 }
	public enum LaunchMode { SingleInstance = 3 }
	[Flags]
	public enum ConfigChanges { Keyboard = 0x10, KeyboardHidden = 0x20, Orientation = 0x80 }
}

namespace Android.OS
{
	public class Bundle
	{
		readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public void PutString(string key, string value) { values[key] = value; }

		public string GetString(string key) { string value; return values.TryGetValue(key, out value) ? value : null; }

		internal void PutAll(Bundle other) { foreach (var pair in other.values) values[pair.Key] = pair.Value; }
	}

	/// <summary>
	/// The UI thread's message queue. Posted work (RunOnUiThread, completed events of
	/// asynchronous calls) runs on the device's thread between its commands.
	/// </summary>
	public class Looper : System.Threading.SynchronizationContext
	{
		public static readonly Looper Main = new Looper();
		readonly System.Collections.Concurrent.BlockingCollection<Action> queue = new System.Collections.Concurrent.BlockingCollection<Action>();

		public override void Post(System.Threading.SendOrPostCallback d, object state) { queue.Add(() => d(state)); }

		/// <summary>Runs what was posted until the time is up, starting the activities it starts.</summary>
		public void Loop(TimeSpan time)
		{
			SetSynchronizationContext(this);
			DateTime end = DateTime.UtcNow + time;
			do
			{
				Android.App.Activity.CreateStarted();
				Action action;
				TimeSpan left = end - DateTime.UtcNow;
				if (queue.TryTake(out action, left > TimeSpan.Zero ? left : TimeSpan.Zero))
					action();
			}
			while (DateTime.UtcNow < end || queue.Count > 0);
			Android.App.Activity.CreateStarted();
		}
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues() { }
	}
}

namespace Android.Content.Res
{
	public class AssetManager
	{
		readonly string root;

		public AssetManager(string appDir) { root = System.IO.Path.Combine(appDir, "Assets"); }

		internal string PathOf(string fileName) { return System.IO.Path.Combine(root, fileName); }

		public System.IO.Stream Open(string fileName) { return System.IO.File.OpenRead(PathOf(fileName)); }
	}

	/// <summary>
	/// The app's resources: the constants of its generated Resource class and the folder that
	/// holds its Resources/ and Assets/.
	/// </summary>
	public class AppResources
	{
		static readonly Dictionary<System.Reflection.Assembly, AppResources> loaded = new Dictionary<System.Reflection.Assembly, AppResources>();
		readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>();
		public string Dir { get; private set; }

		public static AppResources For(Type type)
		{
			AppResources res;
			if (!loaded.TryGetValue(type.Assembly, out res))
				loaded[type.Assembly] = res = new AppResources(type.Assembly);
			return res;
		}

		AppResources(System.Reflection.Assembly app)
		{
			Dir = System.IO.Path.GetDirectoryName(new Uri(app.CodeBase).LocalPath);
			Type resource = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Id") != null);
			foreach (Type kind in resource.GetNestedTypes())
				ids[kind.Name.ToLowerInvariant()] = kind.GetFields().Where(f => f.IsLiteral).ToDictionary(f => f.Name, f => (int)f.GetRawConstantValue());
		}

		public int Id(string kind, string name) { return ids[kind][name]; }

		public string Name(string kind, int id) { return ids[kind].FirstOrDefault(p => p.Value == id).Key; }
	}
}
