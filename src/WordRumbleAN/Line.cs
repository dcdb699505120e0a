/*
 * Pairs two Vector2 points as a line's start and end.
 */
using Microsoft.Xna.Framework;

namespace WordRumbleAN
{
    struct Line
    {
        public Vector2 start { get; set; }
        public Vector2 end { get; set; }
    };

}
