// Plain stand-in for MonoGame for Android: the game, its window, graphics device and content,
// only the members the app calls. The device runs the frames (Tick) and reads what they drew.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
	public class AndroidGameActivity : Android.App.Activity { }

	public enum DisplayOrientation { PortraitDown = 8 }
	public enum PlayerIndex { One = 0 }

	/// <summary>The view the game draws into; the activity puts it in its layout.</summary>
	public class GameWindow : Android.Views.View
	{
		public Game Game { get; private set; }

		internal GameWindow(Game game) { Game = game; }
	}

	public class GameTime
	{
		public TimeSpan ElapsedGameTime { get; private set; }

		public GameTime(TimeSpan elapsed) { ElapsedGameTime = elapsed; }
	}

	public class Game
	{
		public static AndroidGameActivity Activity { get; set; }
		public GameWindow Window { get; private set; }
		public ContentManager Content { get; private set; }
		public GraphicsDevice GraphicsDevice { get; internal set; }
		public bool IsRunning { get; private set; }

		public Game()
		{
			Window = new GameWindow(this);
			Content = new ContentManager(Android.Content.Res.AppResources.For(Activity.GetType()).Dir);
		}

		public void Run()
		{
			Initialize();
			IsRunning = true;
		}

		public void Exit() { IsRunning = false; }

		protected virtual void Initialize() { LoadContent(); }
		protected virtual void LoadContent() { }
		protected virtual void Update(GameTime gameTime) { }
		protected virtual void Draw(GameTime gameTime) { }

		/// <summary>One frame of 1/60 s: Update, then Draw while the game still runs.</summary>
		public void Tick()
		{
			if (!IsRunning) return;
			var time = new GameTime(TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60));
			Update(time);
			if (IsRunning) Draw(time);
		}
	}

	public class GraphicsDeviceManager : IGraphicsDeviceService
	{
		public DisplayOrientation SupportedOrientations { get; set; }
		public GraphicsDevice GraphicsDevice { get; private set; }

		public GraphicsDeviceManager(Game game)
		{
			GraphicsDevice = game.GraphicsDevice = new GraphicsDevice();
		}

		public void ApplyChanges() { }
	}
}

namespace Microsoft.Xna.Framework.Graphics
{
	public interface IGraphicsDeviceService
	{
		GraphicsDevice GraphicsDevice { get; }
	}

	public class PresentationParameters
	{
		/// <summary>
		/// The back buffer is fixed at 480 by 800. MonoGame reports the device's real size.
		/// </summary>
		public int BackBufferWidth { get { return 480; } }
		public int BackBufferHeight { get { return 800; } }
	}

	/// <summary>The screen: what the last frame drew, cleared at the start of each frame.</summary>
	public class GraphicsDevice
	{
		public readonly PresentationParameters PresentationParameters = new PresentationParameters();
		public readonly List<Drawn> Frame = new List<Drawn>();

		/// <summary>
		/// Only the list of drawn items is emptied; the colour is ignored. MonoGame fills the
		/// target with it.
		/// </summary>
		public void Clear(Color color) { Frame.Clear(); }
	}

	public class Drawn
	{
		public string Text;
		public Texture2D Texture;
		public Vector2 Position;
		public Color Color;
	}

	public enum SpriteSortMode { Deferred = 0 }
	public enum SpriteEffects { None = 0 }

	public class Texture2D
	{
		public string Name { get; private set; }

		internal Texture2D(string name) { Name = name; }

		/// <summary>
		/// The width and height are ignored, and SetData below discards its data. Unlike MonoGame,
		/// this texture has no size or pixels.
		/// </summary>
		public Texture2D(GraphicsDevice graphicsDevice, int width, int height) { }

		public void SetData<T>(T[] data) { }
	}

	public class SpriteFont
	{
		/// <summary>A fixed-width font: 20 by 30 pixels a character.</summary>
		public Vector2 MeasureString(string text) { return new Vector2(20 * text.Length, 30); }
	}

	public class SpriteBatch
	{
		readonly GraphicsDevice device;
		Matrix transform;

		public SpriteBatch(GraphicsDevice graphicsDevice) { device = graphicsDevice; }

		/// <summary>
		/// Only the transform is kept. The sort mode, blend, sampler, depth-stencil, rasterizer and
		/// effect arguments are ignored.
		/// </summary>
		public void Begin(SpriteSortMode sortMode, object blendState, object samplerState, object depthStencilState, object rasterizerState, object effect, Matrix transformMatrix)
		{
			transform = transformMatrix;
		}

		public void End() { }

		public void Draw(Texture2D texture, Vector2 position, Color color)
		{
			device.Frame.Add(new Drawn { Texture = texture, Position = Vector2.Transform(position, transform), Color = color });
		}

		public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects, float layerDepth)
		{
			// The source rectangle, rotation, origin, scale, effects and depth are ignored, and
			// only the position and colour are recorded.
			Draw(texture, position, color);
		}

		public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
		{
			// Only the text, the transformed position and the colour are recorded. The font,
			// rotation, origin, scale, effects and depth are ignored.
			device.Frame.Add(new Drawn { Text = text, Position = Vector2.Transform(position, transform), Color = color });
		}
	}
}

namespace Microsoft.Xna.Framework.Content
{
	public class ContentLoadException : Exception
	{
		public ContentLoadException(string message) : base(message) { }
	}

	/// <summary>Finds an asset under the app's Assets/Content by its name, with any extension.</summary>
	public class ContentManager
	{
		readonly string appDir;
		public string RootDirectory { get; set; }

		public ContentManager(string appDir) { this.appDir = appDir; }

		public T Load<T>(string assetName)
		{
			string path = Path.Combine(appDir, "Assets", RootDirectory, assetName.Replace('\\', '/'));
			string dir = Path.GetDirectoryName(path);
			if (!Directory.Exists(dir) || Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Length == 0)
				throw new ContentLoadException("The content file was not found: " + assetName);
			if (typeof(T) == typeof(Texture2D)) return (T)(object)new Texture2D(assetName);
			if (typeof(T) == typeof(SoundEffect)) return (T)(object)new SoundEffect(assetName);
			// Any other asset type, such as SpriteFont, is a new empty instance. Unlike MonoGame,
			// which reads the file's data, this stub never reads the file.
			return (T)Activator.CreateInstance(typeof(T));
		}
	}
}

namespace Microsoft.Xna.Framework.Audio
{
	public class SoundEffect
	{
		/// <summary>Raised with the asset's name each time a sound plays; the device prints it.</summary>
		public static event Action<string> Played;
		public string Name { get; private set; }

		internal SoundEffect(string name) { Name = name; }

		public bool Play() { return Play(1f, 0f, 0f); }

		public bool Play(float volume, float pitch, float pan)
		{
			// No sound is played: volume, pitch and pan are ignored and the result is always true.
			if (Played != null) Played(Name);
			return true;
		}
	}
}
