// Plain stand-in for Xamarin's Mono.Android: the views the app's layouts use, layout inflation
// from the app's Resources/layout/*.axml, typefaces, adapters and the grid's item clicks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;
using Android.Views;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
	public enum WindowFeatures { NoTitle = 1 }

	public class View
	{
		public int Id { get; set; }
		public ViewStates Visibility { get; set; }
		public ViewGroup Parent { get; internal set; }
		public event EventHandler Click;

		public bool PerformClick()
		{
			if (Click != null) Click(this, EventArgs.Empty);
			return Click != null;
		}

		public T FindViewById<T>(int id) where T : View { return Find(id) as T; }

		internal virtual View Find(int id) { return Id == id ? this : null; }
	}

	public class ViewGroup : View
	{
		public readonly List<View> Children = new List<View>();

		public int IndexOfChild(View child) { return Children.IndexOf(child); }

		public void RemoveView(View view) { Children.Remove(view); view.Parent = null; }

		/// <summary>
		/// Unlike Android, which throws when the child already has a parent, this stub does not
		/// check; it inserts the child and overwrites its Parent.
		/// </summary>
		public void AddView(View child, int index) { Children.Insert(index, child); child.Parent = this; }

		internal override View Find(int id)
		{
			return base.Find(id) ?? Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
		}
	}

	public class LayoutInflater
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		readonly AppResources res;

		public LayoutInflater(AppResources res) { this.res = res; }

		public View Inflate(int resource, ViewGroup root)
		{
			string file = System.IO.Path.Combine(res.Dir, "Resources", "layout", res.Name("layout", resource) + ".axml");
			View view = Create(XDocument.Load(file).Root);
			// Unlike Android, which returns the root when one is given, this stub always returns
			// the inflated view, even after adding it to root.
			if (root != null) root.AddView(view, root.Children.Count);
			return view;
		}

		View Create(XElement element)
		{
			Type type = typeof(View).Assembly.GetType("Android.Widget." + element.Name.LocalName) ?? typeof(View).Assembly.GetType("Android.Views." + element.Name.LocalName);
			var view = (View)Activator.CreateInstance(type);
			foreach (XAttribute a in element.Attributes().Where(a => a.Name.Namespace == android))
			{
				string value = a.Value;
				switch (a.Name.LocalName)
				{
					case "id": view.Id = res.Id("id", value.Substring(value.IndexOf('/') + 1)); break;
					case "text": ((Android.Widget.TextView)view).Text = value; break;
					case "src": ((Android.Widget.ImageView)view).SetImageResource(res.Id("drawable", value.Substring(value.IndexOf('/') + 1))); break;
					case "visibility": view.Visibility = (ViewStates)Enum.Parse(typeof(ViewStates), value, true); break;
				}
			}
			foreach (XElement child in element.Elements())
				((ViewGroup)view).AddView(Create(child), ((ViewGroup)view).Children.Count);
			return view;
		}
	}
}

namespace Android.Widget
{
	public class LinearLayout : ViewGroup { }

	public class TextView : View
	{
		readonly System.Threading.Thread uiThread = System.Threading.Thread.CurrentThread;
		string text;

		/// <summary>As on Android, only the thread that made the view may change it.</summary>
		public string Text
		{
			get { return text; }
			set
			{
				if (System.Threading.Thread.CurrentThread != uiThread) throw new InvalidOperationException("Only the original thread that created a view hierarchy can touch its views.");
				text = value;
			}
		}

		/// <summary>
		/// The empty body ignores the typeface and style. Android applies them to the text.
		/// </summary>
		public void SetTypeface(Android.Graphics.Typeface tf, Android.Graphics.TypefaceStyle style) { }
	}

	public class Button : TextView { }

	public class ImageView : View
	{
		/// <summary>The drawable's resource id, 0 for none.</summary>
		public int Image { get; private set; }

		public void SetImageResource(int resId) { Image = resId; }
	}

	public class ImageButton : ImageView { }

	public abstract class BaseAdapter
	{
		public abstract int Count { get; }
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this[int position] { get; }
	}

	public class AdapterView : ViewGroup
	{
		public BaseAdapter Adapter { get; set; }
		public event EventHandler<ItemClickEventArgs> ItemClick;

		public void PerformItemClick(int position)
		{
			if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(position, Adapter.GetItemId(position)));
		}

		public class ItemClickEventArgs : EventArgs
		{
			public int Position { get; private set; }
			public long Id { get; private set; }

			public ItemClickEventArgs(int position, long id) { Position = position; Id = id; }
		}
	}

	public class GridView : AdapterView { }
}

namespace Android.Graphics
{
	public enum TypefaceStyle { Normal = 0 }

	public class Typeface
	{
		/// <summary>Fails, as on Android, when the font file is not among the app's assets.</summary>
		public static Typeface CreateFromAsset(AssetManager mgr, string path)
		{
			if (!System.IO.File.Exists(mgr.PathOf(path))) throw new Exception("native typeface cannot be made: " + path);
			return new Typeface();
		}
	}
}
