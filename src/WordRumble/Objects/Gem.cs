/*
 * Represents one lettered tile on a grid board, holding a grid cell, a letter, a point value and a
 * stage string that picks its look. Update glides the pixel position toward the pixel spot of the
 * cell, speeding up while it travels and refreshing a 50x50 hit rectangle. Draw renders textures
 * and text at that pixel position by stage and selection. Cells map to pixels as column*60 and
 * row*60+230, the same layout Map uses for its tiles.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WordRumble.Objects
{
    class Gem
    {
        public Vector2 CurrentPosition;
        public bool moving;
        public bool Selected;
        public bool trans;
        private Texture2D image;
        private Color color;
        public int textureindex;
        public bool blink;
        private List<Texture2D> textures;
        public int points;
        private int blinkint;

        /// <summary>
        /// Speed in pixels per second. It grows by 5 on each Update call while moving, so the
        /// speed-up depends on frame rate, and it resets to 500 once the gem arrives.
        /// </summary>
        float speed = 500f;

        public string Letter
        {
            get;
            set;
        }
        /// <summary>
        /// Grid cell as (column, row), not pixels; assigning a new cell makes Update animate toward
        /// it.
        /// </summary>
        public Vector2 Position
        {
            get;
            set;
        }
        public string stage
        {
            get;
            set;
        }
        public Rectangle rect;

        public Gem(ContentManager content, string _type, Vector2 _position, List<Texture2D> _textures, string _stage, int _points)
        {
            rect = new Rectangle();
            rect.Height = 50;
            rect.Width = 50;
            textureindex = 0;
            textures = _textures;
            this.image = content.Load<Texture2D>("Gems/block");
            this.Position = _position;
            // A new gem starts at the pixel spot of its cell, so it does not slide in; cell (2,3)
            // gives (120, 410).
            CurrentPosition = new Vector2(Position.X * 60, Position.Y * 60 + 230);
            Letter = _type;
            stage = _stage;
            points = _points;
            Selected = false;
            // Stages 2, 8 and 9 use the second base texture, and all other stages use the first.
            if ((_stage == "2") || (_stage == "8") || (_stage == "9"))
            {
                textureindex = 1;
            }

            // The "Carot" letter forces stage 10 only after the texture choice above, so
            // textureindex still follows the passed stage, though stage 10 drawing ignores it.
            if (Letter == "Carot")
            {
                stage = "10";
            }
        }

        public void Update(TimeSpan elapsedGameTime)
        {
            Vector2 Destination = new Vector2(Position.X * 60, Position.Y * 60 + 230);
        
            // This is set from the position before this frame's move, so the hit rectangle trails
            // the drawn tile by one update while moving.
            rect.Location = new Point((int)CurrentPosition.X + 5, (int)CurrentPosition.Y + 5);

            if (CurrentPosition != Destination)
            {

                speed += 5;

                moving = true;
                
                    Vector2 direction = Destination - CurrentPosition;
                    direction.Normalize();
                    CurrentPosition.X += direction.X * (float)elapsedGameTime.TotalSeconds * speed;
                    CurrentPosition.Y += direction.Y * (float)elapsedGameTime.TotalSeconds * speed;

                float dist = Vector2.Distance(CurrentPosition, Destination);

                // Snapping the last few pixels lands the gem exactly, so the equality test above
                // can end the move; moving stays true until the next Update sees that equality.
                if (dist <= 10)
                {
                    CurrentPosition = Destination;
                }
                
            }
            else
            {
                speed = 500;
                moving = false;
            }
        } 

        public void Draw(SpriteBatch spriteBatch, SpriteFont font)
        {
            // Gems whose pixel Y is under 200 are not drawn; a cell in row -1 maps to Y 170 and
            // stays hidden until it descends.
            if (CurrentPosition.Y >= 200)
            {

                Vector2 gemSize = new Vector2(60, 50);
                Vector2 letterSize = font.MeasureString(Letter.ToUpper());
                // Centers the letter in a 60x50 box; a letter measuring 20x30 gets offset (20,
                // 10).
                Vector2 centered = (gemSize - letterSize) / 2;

                Vector2 newOrigin = CurrentPosition + centered;

                // For stages other than 2, 8, 9 and 10: the base texture is tinted gray when
                // selected, overlays follow, then the letter in dark blue and the points at 0.4
                // scale near the lower right.
                if ((stage != "2") && (stage != "8") && (stage != "9") && (stage != "10"))
                {
                    if (!Selected)
                    {
                        spriteBatch.Draw(textures[textureindex], new Vector2(CurrentPosition.X, CurrentPosition.Y), Color.White);
                    }
                    else
                    {
                        spriteBatch.Draw(textures[textureindex], new Vector2(CurrentPosition.X, CurrentPosition.Y), Color.Gray);
                    }

                    if (stage == "3")
                    {
                        spriteBatch.Draw(textures[2], new Vector2(CurrentPosition.X, CurrentPosition.Y), Color.White);
                    }
                    if (stage == "4")
                    {
                        spriteBatch.Draw(textures[3], new Vector2(CurrentPosition.X, CurrentPosition.Y), Color.White);
                    }

                    // Stage 5 stacks both overlays used singly by stages 3 and 4.
                    if (stage == "5")
                    {
                        spriteBatch.Draw(textures[2], new Vector2(CurrentPosition.X, CurrentPosition.Y), Color.White);
                        spriteBatch.Draw(textures[3], new Vector2(CurrentPosition.X, CurrentPosition.Y), Color.White);
                    }

                    spriteBatch.DrawString(font, Letter.ToUpper(), newOrigin, Color.DarkBlue, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(font, points.ToString(), CurrentPosition + new Vector2(40, 35), Color.DarkBlue, 0f, new Vector2(0f, 0f), .4f, SpriteEffects.None, 0f);
                }
                else if (stage == "2")
                {
                    // Stage 2 uses the default layout without overlays but writes letter and
                    // points in white.
                    if (!Selected)
                    {
                        spriteBatch.Draw(textures[textureindex], new Vector2(CurrentPosition.X, CurrentPosition.Y), Color.White);
                    }
                    else
                    {
                        spriteBatch.Draw(textures[textureindex], new Vector2(CurrentPosition.X, CurrentPosition.Y), Color.Gray);
                    }
                    spriteBatch.DrawString(font, Letter.ToUpper(), newOrigin, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 0f);
                    spriteBatch.DrawString(font, points.ToString(), CurrentPosition + new Vector2(40, 35), Color.White, 0f, new Vector2(0f, 0f), .4f, SpriteEffects.None, 0f);
                }
                else if (stage == "8")
                {
                    // Stages 8 and 9 draw an untinted overlay (textures[4] or textures[5]) over
                    // the base and draw no letter or points.
                    if (!Selected)
                    {
                        spriteBatch.Draw(textures[textureindex], new Vector2(CurrentPosition.X, CurrentPosition.Y), Color.White);
                        spriteBatch.Draw(textures[4], new Vector2(CurrentPosition.X, CurrentPosition.Y), Color.White);
                    }
                    else
                    {
                        spriteBatch.Draw(textures[textureindex], new Vector2(CurrentPosition.X, CurrentPosition.Y), Color.Gray);
                        spriteBatch.Draw(textures[4], new Vector2(CurrentPosition.X, CurrentPosition.Y), Color.White);
                    }
                }
                else if (stage == "9")
                {
                    if (!Selected)
                    {
                        spriteBatch.Draw(textures[textureindex], new Vector2(CurrentPosition.X, CurrentPosition.Y), Color.White);
                        spriteBatch.Draw(textures[5], new Vector2(CurrentPosition.X, CurrentPosition.Y), Color.White);
                    }
                    else
                    {
                        spriteBatch.Draw(textures[textureindex], new Vector2(CurrentPosition.X, CurrentPosition.Y), Color.Gray);
                        spriteBatch.Draw(textures[5], new Vector2(CurrentPosition.X, CurrentPosition.Y), Color.White);
                    }
                }
                else if (stage == "10") //carrot
                {
                    // Stage 10 shows only textures[6] and ignores selection, letter and points, so
                    // the textures list needs at least seven entries here.
                    spriteBatch.Draw(textures[6], new Vector2(CurrentPosition.X, CurrentPosition.Y), Color.White);
                }
            }
        }

        /// <summary>
        /// Changes only letter and points; stage and textureindex stay as they are, so setting
        /// "Carot" here does not make the gem stage 10.
        /// </summary>
        public void ResetType(string _Letter, int _points)
        {
            points = _points;
            Letter = _Letter;
        }

    }
}
