/*
 * Builds an 8x8 tile grid for a named level from the stored level list and draws it. The
 * constructor copies the settings of that level and parses its comma-separated tile string. Draw
 * and DrawGlass split the tiles by value 2, so calling both draws every tile exactly once, with
 * glass in its own pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using WordRumbleAN.Objects;

namespace WordRumble.Objects
{
    class Map
    {
        /// <summary>
        /// Indexed as [column, row]; each value selects a texture from tiles.
        /// </summary>
        public int[,] tileMap;

        public int Stars1
        {
            get;
            set;
        }
        public int Stars2
        {
            get;
            set;
        }
        public int Stars3
        {
            get;
            set;
        }
        public int Remaining
        {
            get;
            set;
        }
        public string GameType
        {
            get;
            set;
        }

        public int numColors
        {
            get;
            set;
        }
        public int NumberOfDrops
        {
            get;
            set;
        }

        private List<Texture2D> tiles;

        private int tileWidth = 60;
        private int tileHeight = 60;
        
        public Map(string name, List<Texture2D> _tiles)
        {
            tiles = _tiles;
            LevelFile lf = new LevelFile();
            // A fresh LevelFile rereads the stored file on every construction. If no level has
            // this ID, item is null and the next line throws.
            var item = lf.levels.FirstOrDefault(p => p.ID == name);
            Stars1 = item.Stars1;
            Stars2 = item.Stars2;
            Stars3 = item.Stars3;
            numColors = item.NumberOfGems;
            NumberOfDrops = item.NumberOfDrops;
            Remaining = item.Remaining;
            string mapstring = item.tileMap;
            GameType = item.GameType;
            LoadMapData(mapstring);
        }

        public void Draw ( SpriteBatch spriteBatch)
        {
            for(int i = 0; i < tileMap.GetLength(0); i++)
            {
                for (int j = 0; j < tileMap.GetLength(1); j++)
                {
                    if (tileMap[j, i] != 2) //no backdrop for clear
                    {
                        // Cell (column j, row i) lands at pixel (j*60, i*60+230), the same layout
                        // Gem uses.
                        spriteBatch.Draw(tiles[tileMap[j, i]], new Vector2(j * tileWidth, i * tileHeight + 230), Color.White);
                    }
                }
            }       
        }

        public void DrawGlass(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < tileMap.GetLength(0); i++)
            {
                for (int j = 0; j < tileMap.GetLength(1); j++)
                {
                    if (tileMap[j, i] == 2) //if glass draw
                    {
                        spriteBatch.Draw(tiles[tileMap[j, i]], new Vector2(j * tileWidth, i * tileHeight + 230), Color.White);
                    }
                }
            }
        }
        
        private void LoadMapData(string tilestring)
        {
            int Col = 8;
            int Row = 8;
            tileMap = new int[Row, Col];
            int index = 0;
            // Needs at least 64 numeric entries; extra entries are ignored, and too few or
            // non-numeric entries throw.
            string[] mapElement = tilestring.Split(',');

            for (int i = 0; i < Row; i++)
            {
                for (int j = 0; j < Col; j++)
                {
                    // Entries run row by row, so entry 10 is row 1, column 2 and lands in
                    // tileMap[2,1].
                    tileMap[j, i] = Convert.ToInt32(mapElement[index]);
                    index++;
                }
            }
        }
    }

}
