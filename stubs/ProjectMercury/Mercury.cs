// Plain stand-in for the Mercury particle library, only the members the game calls: effects
// are triggered and their particles age and expire; nothing is rendered.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using ProjectMercury.Emitters;

namespace ProjectMercury
{
	public struct Range
	{
		public float Minimum, Maximum;

		public Range(float minimum, float maximum) { Minimum = minimum; Maximum = maximum; }
	}

	public struct ColourRange
	{
		public Range Red, Green, Blue;
	}

	public struct RotationRange
	{
		public Range Pitch, Yaw, Roll;
	}

	public class ParticleEffect
	{
		public readonly List<Emitter> Emitters = new List<Emitter>();

		public void Trigger(ref Vector3 position)
		{
			// The position is ignored, since these particles hold only an age. Mercury releases
			// them at that point.
			foreach (Emitter e in Emitters) e.Trigger();
		}

		public void Update(float deltaSeconds)
		{
			foreach (Emitter e in Emitters) e.Update(deltaSeconds);
		}
	}
}

namespace ProjectMercury.Emitters
{
	public enum EmitterBlendMode { Additive = 1 }

	public class Emitter
	{
		/// <summary>The age in seconds of each live particle.</summary>
		readonly List<float> ages = new List<float>();

		public int Budget { get; set; }
		public float Term { get; set; }
		public int ReleaseQuantity { get; set; }
		public Range ReleaseScale { get; set; }
		public Range ReleaseOpacity { get; set; }
		public Range ReleaseSpeed { get; set; }
		public ColourRange ReleaseColour { get; set; }
		public RotationRange ReleaseRotation { get; set; }
		public EmitterBlendMode BlendMode { get; set; }
		public bool Enabled { get; set; }
		public Texture2D ParticleTexture { get; set; }
		public readonly List<Modifiers.Modifier> Modifiers = new List<Modifiers.Modifier>();

		public void Initialise() { ages.Clear(); }

		/// <summary>Releases ReleaseQuantity particles, as many as the budget leaves room for.</summary>
		internal void Trigger()
		{
			for (int i = 0; i < ReleaseQuantity && ages.Count < Budget; i++) ages.Add(0f);
		}

		internal void Update(float deltaSeconds)
		{
			for (int i = 0; i < ages.Count; i++) ages[i] += deltaSeconds;
			ages.RemoveAll(age => age >= Term);
		}
	}

	public class PointEmitter : Emitter { }

	public class SphereEmitter : Emitter
	{
		public float Radius { get; set; }
		public bool Shell { get; set; }
		public bool Radiate { get; set; }
	}
}

namespace ProjectMercury.Modifiers
{
	public abstract class Modifier { }

	public class ColourInterpolator2 : Modifier
	{
		public Vector3 InitialColour { get; set; }
		public Vector3 FinalColour { get; set; }
	}
}

namespace ProjectMercury.Renderers
{
	public class SpriteBatchRenderer
	{
		public IGraphicsDeviceService GraphicsDeviceService { get; set; }
		public Matrix Transformation { get; set; }

		public void LoadContent(ContentManager content) { }

		/// <summary>
		/// The empty body draws nothing, and the matrices and camera position are ignored.
		/// </summary>
		public void RenderEffect(ParticleEffect effect, ref Matrix worldMatrix, ref Matrix viewMatrix, ref Matrix projectionMatrix, ref Vector3 cameraPosition) { }
	}
}
