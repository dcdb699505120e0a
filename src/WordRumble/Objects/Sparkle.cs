/*
 * Moves a point toward a fixed destination at a constant 500 pixels per second and snaps to it
 * within 10 pixels; moving reports whether it is still travelling.
 */
using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace WordRumble.Objects
{
    class Sparkle
    {
         public Vector2 Position;
         public Vector2 Destination;
         public bool moving;
       
         float speed = 500f;
        public Sparkle(Vector2 _pos, Vector2 _Des)
        {
            Position = _pos;
            Destination = _Des;
        }

        public void Update(TimeSpan elapsedGameTime)
        {
            // Testing inequality first keeps Normalize away from a zero vector.
            if (Position != Destination)
            {               
                moving = true;
                Vector2 direction = Destination - Position;
                direction.Normalize();
                Position.X += direction.X * (float)elapsedGameTime.TotalSeconds * speed;
                // At 60 updates per second each step is about 8.3 pixels, under the 10-pixel snap
                // distance.
                Position.Y += direction.Y * (float)elapsedGameTime.TotalSeconds * speed;
                float dist = Vector2.Distance(Position, Destination);
                if (dist <= 10)
                    Position = Destination;
            }
            else
            {
                moving = false;
            }
        }
    }
}
