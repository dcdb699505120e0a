// Plain stand-in for MonoGame's input: the touch panel, fed by the device one touch a frame,
// and a game pad whose Back button is never pressed.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Input
{
	public enum ButtonState { Released = 0, Pressed = 1 }

	public struct GamePadButtons
	{
		public ButtonState Back { get { return ButtonState.Released; } }
	}

	public struct GamePadState
	{
		public GamePadButtons Buttons { get { return new GamePadButtons(); } }
	}

	public static class GamePad
	{
		public static GamePadState GetState(PlayerIndex playerIndex) { return new GamePadState(); }
	}
}

namespace Microsoft.Xna.Framework.Input.Touch
{
	[System.Flags]
	public enum GestureType { Tap = 1, FreeDrag = 0x20, DragComplete = 0x80 }

	public enum TouchLocationState { Released = 1, Pressed = 2, Moved = 3 }

	public struct TouchLocation
	{
		public TouchLocationState State { get; private set; }
		public Vector2 Position { get; private set; }

		public TouchLocation(TouchLocationState state, Vector2 position) : this() { State = state; Position = position; }
	}

	public class TouchCollection : List<TouchLocation> { }

	public static class TouchPanel
	{
		static readonly Queue<TouchLocation> touches = new Queue<TouchLocation>();
		public static GestureType EnabledGestures { get; set; }

		/// <summary>Queues a touch; each frame's GetState takes the next one.</summary>
		public static void Add(TouchLocation touch) { touches.Enqueue(touch); }

		public static TouchCollection GetState()
		{
			var state = new TouchCollection();
			if (touches.Count > 0) state.Add(touches.Dequeue());
			return state;
		}
	}
}
