/*
 * Moves a point in a straight line toward a destination at a fixed speed scaled by frame time, and
 * snaps it onto the destination once it is within 10 units. The moving flag reports whether the
 * latest Update still had distance to cover.
 */
using System;
using Microsoft.Xna.Framework;
namespace WordRumble.Objects
{
    class Beam
    {
        public Vector2 Position;
        public Vector2 Destination;
        /// <summary>
        /// Set true on every Update that starts away from the destination, and false only on an
        /// Update that starts exactly on it.
        /// </summary>
        public bool moving;

        /// <summary>
        /// Units per second. At about 60 frames per second a step is roughly 300 × 0.0167 ≈ 5
        /// units.
        /// </summary>
        private float speed = 300;
        public Beam(Vector2 _pos, Vector2 _Des)
        {
            Position = _pos;
            Destination = _Des;
        }
        public void Update(TimeSpan elapsedGameTime)
        {
            if (Position != Destination)
            {
                moving = true;
                Vector2 MoveTo = Destination - Position;
                // The surrounding check keeps this vector non-zero, so Normalize always gets a
                // direction here.
                MoveTo.Normalize();
                Position.X += MoveTo.X * (float)elapsedGameTime.TotalSeconds * speed;
                Position.Y += MoveTo.Y * (float)elapsedGameTime.TotalSeconds * speed;
                float dist = Vector2.Distance(Position, Destination);
                if (dist <= 10)
                {
                    Position.X = Destination.X;
                    Position.Y = Destination.Y;
                }
            }
            else
            {
                moving = false;
            }
        }
    }
}
