/*
 * A floating score label that rises 3 pixels on each Draw call for six calls, then marks itself
 * expired.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WordRumble.Objects
{
    class ScoreItem
    {
        int counter = 0;
        public bool Expired;
        public Vector2 Position;
        private float scale = .7f;

        public string Score
        {
            get;
            set;
        }
        public int Duration
        {
            get;
            set;
        }

        public ScoreItem(string _score, Vector2 _Position)
        {
            Score = _score;
            Expired = false;
            Position = new Vector2(_Position.X + 10, _Position.Y + 30);
            Duration = 6;
        }

        /// <summary>
        /// The animation advances per Draw call, not per elapsed time. After six draws (18 pixels
        /// of rise), the seventh call draws nothing and sets Expired.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, SpriteFont font)
        {
            if (counter < Duration)
            {
                counter++;
                Position = new Vector2(Position.X, Position.Y - 3);
                // A purple copy, shifted one pixel and slightly smaller, sits behind the gold text
                // as a shadow.
                spriteBatch.DrawString(font, Score, Position+Vector2.One, Color.Purple,0f, new Vector2(0f, 0f), scale-.02f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(font, Score, Position, new Color(255, 210, 0), 0f, new Vector2(0f, 0f), scale, SpriteEffects.None, 0f);
            }
            else
                Expired = true;
        
        }
    }
}
