using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using ProjectMercury;
using WordRumble.Classes;
using WordRumble.Objects;
using ProjectMercury.Renderers;
using ProjectMercury.Emitters;
using ProjectMercury.Modifiers;
using GEms.Objects;
using System.Timers;
namespace WordRumbleAN
{
	/// <summary>
	/// This is the main type for your game
	/// </summary>
	public class Game1:Game
	{
		private List<Texture2D> TileTextures;
		GraphicsDeviceManager graphics;
		SpriteBatch spriteBatch;
		private ContentManager contentManager;
		Map map;
		private List<Gem> gems;
		
		private Gem Selected1;
		private Gem Selected2;
		private List<Texture2D> fruits;
		
		//particle effects
		ParticleEffect EffectBust;
		ParticleEffect ExplosionBust;
		ParticleEffect IceBust;
		ParticleEffect LineBust;

		private SpriteBatchRenderer _spriteBatchRenderer;
		
		//selectors
		Texture2D selectedTexture;

		//gem backgrounds
		
		Texture2D state2;
		Texture2D state3;
		Texture2D state4;
		Texture2D state5;
		Texture2D state7;
		Texture2D state8;
		Texture2D BgroundTexture;
		Texture2D FFTexture;
		Texture2D NiceTexture;
		Texture2D AwesomeTexture;
		Texture2D SweetTexture;
		Texture2D NoMovesTexture;
		bool CheckOver;
		bool isGameOver;
		int Moves;
		private int Score;
		private string GameType;
		private int startcounter;
		private string LastColor;
		private int TimeLeft;
		private bool GameStarted;
		private bool WinGame;
		private bool Bonus1AlreadyRan;
		private bool Bonus2AlreadyRan;
		private int movewaittime = 20;
		private Texture2D blank;
		private int numcolors = 6;
		private SpriteFont font;
		private int vegtables;
		private System.Timers.Timer timerGame = new System.Timers.Timer();
		private List<ScoreItem> scoreLists;
		private string totalcarrots;
		Sounds sound;
		
		List<Sparkle> sparkles = new List<Sparkle>();
		List<Beam> VBeam = new List<Beam>();
		List<Beam> HBeam = new List<Beam>();
		List<Line> lines = new List<Line>();
		
		private Vector2 scale;
		private Vector2 virtualScreen = new Vector2(480, 800);
		private Vector3 ScalingFactor;
		private Matrix Scale;
		
		static Random rnd = new Random(Environment.TickCount);
		private int selectedPoints;
		private int multiplier = 1;
		private Gem LastSelected;
		private int misses;
		private bool CheckForMoves;
		string checkword = "";

		private string id;
		
		private List<Texture2D> tiles;

		//bonus round variables
		private bool checking;
		private bool keepmoving;
		private string BonusStep = "None";
		
		//Special removematch for 4 or more
		private List<Gem>finalclear;

		private Vector2 ffPosition = new Vector2(40, 400);
		private Vector2 nicePosition = new Vector2(99, 350);
		private Vector2 sweetPosition = new Vector2(99, 350);
		private Vector2 awesomePosition = new Vector2(99, 350);
		private Vector2 nomovesPosition = new Vector2(49, 350);
		private bool lastcarrot;
		private Gem SelectedType;
		private bool RunMagic;
		private bool drawff;
		private int dff;
		private bool drawN;
		private int dnice;
		private bool drawS;
		private int dsweet;
		private bool drawA;
		private int dawesome;
		private bool drawNM;
		private int dnomoves;
		private int useridle;
		private bool down;
		private bool Alreadychecked;
		private int movesremaing;
		
		public Game1(string ID)
		{

			Activity1.brdCarrot.Visibility = Android.Views.ViewStates.Invisible;


			Activity1.brdInstructions.Visibility = Android.Views.ViewStates.Invisible; 
			Activity1.imgButton.Click += new EventHandler(imgButton_Click);
			graphics = new GraphicsDeviceManager(this);
			graphics.SupportedOrientations = DisplayOrientation.PortraitDown;  
			graphics.ApplyChanges();
			
			id = ID;
			
			Content.RootDirectory = "Content";
			
			
			
			TouchPanel.EnabledGestures = GestureType.Tap | GestureType.FreeDrag | GestureType.DragComplete;
			
			timerGame.Interval = 1000;
			// The timer fires on a pool thread; its handler changes a view and the game's state,
			// so it runs on the UI thread with the game loop.
			timerGame.Elapsed += (sender, e) => Activity.RunOnUiThread(() => timerGame_Elapsed(sender, e));
			
		}
		
		void imgButton_Click(object sender, EventArgs e)
		{
			NoMovesResetBoard();
		}

		private void timerGame_Elapsed(object sender, ElapsedEventArgs e)
		{
			
			TimeLeft--;
			Activity1.txtRemaining.Text = TimeLeft.ToString();
			if (TimeLeft <= 0)
			{
				timerGame.Stop();
				if (Score > map.Stars1)
				{
					WinGame = true;
					Moves = 10;
				}else
				{
					WinGame = false;
				}
			
				isGameOver = true;
			}
			
		}
		/// <summary>
		/// Allows the game to perform any initialization it needs to before starting to run.
		/// This is where it can query for any required services and load any non-graphic
		/// related content.  Calling base.Initialize will enumerate through any components
		/// and initialize them as well.
		/// </summary>
		protected override void Initialize()
		{
			graphics.SupportedOrientations = DisplayOrientation.PortraitDown;  
			graphics.ApplyChanges();
			base.Initialize();
		}
		
		private void LoadParticles()
		{
			

			
			#region Effect1
			
			// Create a new effect
			
			this._spriteBatchRenderer = new SpriteBatchRenderer { GraphicsDeviceService = graphics };
			
			this.EffectBust = new ParticleEffect();
			
			// Create and the initial emitter
			PointEmitter initialBurst = new PointEmitter();
			
			// Switch the emitter on
			initialBurst.Budget = 400;
			initialBurst.Term = 1.0f;
			initialBurst.ReleaseQuantity = 1;
			initialBurst.ReleaseScale = new Range(16.0f, 24.0f);
			initialBurst.ReleaseOpacity = new Range(1.0f, 1.0f);
			initialBurst.BlendMode = EmitterBlendMode.Additive;
			initialBurst.Enabled = true;
			
			// Setup the particle properties
			initialBurst.ReleaseSpeed = new Range(64, 128);
			ColourRange c = new ColourRange();
			c.Blue = new Range(1.0f, 1.0f);
			c.Red = new Range(1.0f, 1.0f);
			c.Green = new Range(1.0f, 1.0f);
			initialBurst.ReleaseColour = c;
			RotationRange r = new RotationRange();
			r.Yaw = new Range(0f, 0f);
			r.Pitch = new Range(0f, 0f);
			r.Roll = new Range(-3.14f, 3.14f);
			initialBurst.ReleaseRotation = r;
			
			
			
			#region Star Burst
			// Create and the initial emitter
			PointEmitter StarBurst = new PointEmitter();
			
			// Switch the emitter on
			StarBurst.Budget = 700;
			StarBurst.Term = 1.0f;
			StarBurst.ReleaseQuantity = 5;
			StarBurst.ReleaseScale = new Range(16.0f, 16.0f);
			StarBurst.ReleaseOpacity = new Range(1.0f, 1.0f);
			StarBurst.BlendMode = EmitterBlendMode.Additive;
			StarBurst.Enabled = true;
			
			// Setup the particle properties
			StarBurst.ReleaseSpeed = new Range(48, 48);
			c = new ColourRange();
			c.Blue = new Range(1.0f, 1.0f);
			c.Red = new Range(1.0f, 1.0f);
			c.Green = new Range(1.0f, 1.0f);
			StarBurst.ReleaseColour = c;
			r = new RotationRange();
			r.Yaw = new Range(0f, 0f);
			r.Pitch = new Range(0f, 0f);
			r.Roll = new Range(-3.14f, 3.14f);
			StarBurst.ReleaseRotation = r;
			
			
			ColourInterpolator2 modifier = new ColourInterpolator2();
			modifier.InitialColour = new Vector3(255 / 255.0f, 128 / 255.0f, 255 / 255.0f);
			modifier.FinalColour = new Vector3(192 / 255.0f, 64 / 255.0f, 0 / 255.0f);
			StarBurst.Modifiers.Add(modifier);
			
			StarBurst.ParticleTexture = contentManager.Load<Texture2D>("Particles/Star");
			StarBurst.Initialise();

			// Retrieve the texture used by the effect
			initialBurst.ParticleTexture = contentManager.Load<Texture2D>("Particles/Star");
			initialBurst.Initialise();
			#endregion
			// Add to the effect
			this.EffectBust.Emitters.Add(initialBurst);
			this.EffectBust.Emitters.Add(StarBurst);
			
			#endregion Effect
			
			#region Effect2
			
			// Create a new effect
			this.ExplosionBust = new ParticleEffect();
			
			// Create and the initial emitter
			var emptyBurst = new SphereEmitter();
			var stuff = new SphereEmitter();
			var flares = new SphereEmitter();
			
			// Switch the emitter on
			emptyBurst.Budget = 500;
			stuff.Budget = 1000;
			
			emptyBurst.Term = 2f;
			stuff.Term = 0.75f;
			
			//rate of particles release
			emptyBurst.ReleaseQuantity = 2;
			stuff.ReleaseQuantity = 50;
			
			//how fast does it move
			emptyBurst.ReleaseSpeed = new Range(50, 50);
			stuff.ReleaseSpeed = new Range(25, 75);
			
			//color of emiiter
			c = new ColourRange();
			c.Red = new Range(128 / 255.0f, 128 / 255.0f);
			c.Green = new Range(128 / 255.0f, 128 / 255.0f);
			c.Blue = new Range(128 / 255.0f, 128 / 255.0f);
			emptyBurst.ReleaseColour = c;
			
			c = new ColourRange();
			c.Red = new Range(0.9f, 1.0f);
			c.Green = new Range(128 / 255.0f, 128 / 255.0f);
			c.Blue = new Range(0 / 255.0f, 0 / 255.0f);
			stuff.ReleaseColour = c;
			
			
			
			//release opacity
			emptyBurst.ReleaseOpacity = new Range(1.0f, 1.0f);
			stuff.ReleaseOpacity = new Range(1.0f, 1.0f);

			
			//size of particles
			emptyBurst.ReleaseScale = new Range(16.0f, 16.0f);
			stuff.ReleaseScale = new Range(32.0f, 64.0f);
			
			r = new RotationRange();
			r.Pitch = new Range(0, 0);
			r.Yaw = new Range(0, 0);
			r.Roll = new Range(0, 0);
			emptyBurst.ReleaseRotation = r;
			
			r = new RotationRange();
			r.Pitch = new Range(0, 0);
			r.Yaw = new Range(0, 0);
			r.Roll = new Range(-3.14f, 3.14f);
			stuff.ReleaseRotation = r;
			
			
			stuff.Radius = 90.0f;
			stuff.Shell = true;
			stuff.Radiate = true;
			
			emptyBurst.Radius = 45.0f;
			emptyBurst.Shell = true;
			emptyBurst.Radiate = true;
			
			emptyBurst.ParticleTexture = contentManager.Load<Texture2D>("Particles/Cloud004");
			emptyBurst.Initialise();
			
			stuff.ParticleTexture = contentManager.Load<Texture2D>("Particles/Flame");
			stuff.Initialise();
			
			// Add to the effect
			this.ExplosionBust.Emitters.Add(emptyBurst);
			this.ExplosionBust.Emitters.Add(stuff);
			
			#endregion Effect
			
			#region Effect3
			
			// Create a new effect
			this.LineBust = new ParticleEffect();
			
			// Create and the initial emitter
			var LineEmitter = new PointEmitter();
			
			// Switch the emitter on
			LineEmitter.Budget = 700;
			LineEmitter.Term = 1.0f;
			LineEmitter.ReleaseQuantity = 50;
			LineEmitter.ReleaseScale = new Range(40.0f, 60.0f);
			LineEmitter.ReleaseOpacity = new Range(1.0f, 1.0f);
			LineEmitter.BlendMode = EmitterBlendMode.Additive;
			LineEmitter.Enabled = true;
			
			// Setup the particle properties
			LineEmitter.ReleaseSpeed = new Range(48, 48);
			
			c = new ColourRange();
			c.Blue = new Range(1.0f, 1.0f);
			c.Red = new Range(1.0f, 1.0f);
			c.Green = new Range(1.0f, 1.0f);
			LineEmitter.ReleaseColour = c;
			r = new RotationRange();
			r.Yaw = new Range(0f, 0f);
			r.Pitch = new Range(0f, 0f);
			r.Roll = new Range(-3.14f, 3.14f);
			LineEmitter.ReleaseRotation = r;

			
			modifier = new ColourInterpolator2();
			modifier.InitialColour = new Vector3(0 / 255.0f, 0.54f, 255 / 255.0f);
			modifier.FinalColour = new Vector3(192 / 255.0f, 64 / 255.0f, 0 / 255.0f);
			LineEmitter.Modifiers.Add(modifier);

			// Retrieve the texture used by the effect
			LineEmitter.ParticleTexture = contentManager.Load<Texture2D>("Particles/LensFlare");
			LineEmitter.Initialise();
			
			// Add to the effect
			this.LineBust.Emitters.Add(LineEmitter);
			
			#endregion Effect
			
			this._spriteBatchRenderer.LoadContent(this.contentManager);
		}
		
		private void Loadboard()
		{
			Score = 0;
			gems = new List<Gem>();
	
			for (int y = 0; y < map.tileMap.GetLength(0); y++)
			{
				for (int x = 0; x < map.tileMap.GetLength(1); x++)
				{
					if (map.tileMap[x,y] != 1)
					{
						var letter = Words.getRandomLetter();
						
						if (map.tileMap[x,y] == 7)
						{
							map.tileMap[x,y] = 0;
							Gem g = new Gem(contentManager, letter, new Vector2(x, y), TileTextures, "2", Words.GetPoints(letter));
							gems.Add(g);
						}else if (map.tileMap[x,y] == 8)
						{
							map.tileMap[x,y] = 0;
							Gem g = new Gem(contentManager, letter, new Vector2(x, y), TileTextures, "8", Words.GetPoints(letter));
							gems.Add(g);
						}else if (map.tileMap[x,y] == 9)
						{
							map.tileMap[x,y] = 0;
							Gem g = new Gem(contentManager, letter, new Vector2(x, y), TileTextures, "9", Words.GetPoints(letter));
							gems.Add(g);
						}
						else
						{
							Gem g = new Gem(contentManager, letter, new Vector2(x, y), TileTextures, "1", Words.GetPoints(letter));
							gems.Add(g);
						}
						
					}


					
				}
			}
			
			Words.LoadRandomLetters(20);
			
		}
		
		private string RandomColor(int numColors, string blockedcolor, string blockedcolor1)
		{
			string randColor = "";
			switch (rnd.Next(1, numColors+1))
			{
				case 1:
					randColor = "Red";
					break;
				case 2:
					randColor = "Blue";
					break;
				case 3:
					randColor = "Green";
					break;
				case 4:
					randColor = "Yellow";
					break;
				case 5:
					randColor = "Purple";
					break;
				case 6:
					randColor = "Orange";
					break;
				default:
					randColor = "Red";
					break;
				
				
			}
			if (randColor == blockedcolor || randColor == blockedcolor1)
			{
				randColor = RandomColor(numColors, blockedcolor,  blockedcolor1);
			}
			
			return randColor;
		}
		
		protected override void LoadContent()
		{
			// Create a new SpriteBatch, which can be used to draw textures.
			spriteBatch = new SpriteBatch(GraphicsDevice);
			contentManager = Content;
		
			isGameOver = false;
			GameStarted = false;
			dff = 0;
			LoadParticles();
			
			blank = new Texture2D(GraphicsDevice, 1, 1);
			blank.SetData<Color>(new Color[]{Color.White});
			
			tiles = new List<Texture2D>();
			tiles.Add(contentManager.Load<Texture2D>("Map/0"));
			tiles.Add(contentManager.Load<Texture2D>("Map/1"));
			tiles.Add(contentManager.Load<Texture2D>("Map/2"));
			tiles.Add(contentManager.Load<Texture2D>("Map/3"));
			tiles.Add(contentManager.Load<Texture2D>("Map/4"));
			tiles.Add(contentManager.Load<Texture2D>("Map/5"));
			tiles.Add(contentManager.Load<Texture2D>("Map/6"));

			blank = new Texture2D(GraphicsDevice, 1, 1);
			blank.SetData<Color>(new Color[]{Color.White});
			
			TileTextures = new List<Texture2D>();
			TileTextures.Add(contentManager.Load<Texture2D>("Gems/Tile"));
			TileTextures.Add(contentManager.Load<Texture2D>("Gems/TileBlack"));
			TileTextures.Add(contentManager.Load<Texture2D>("Gems/stage3"));
			TileTextures.Add(contentManager.Load<Texture2D>("Gems/stage4"));
			TileTextures.Add(contentManager.Load<Texture2D>("Gems/Sleep"));
			TileTextures.Add(contentManager.Load<Texture2D>("Gems/Lock"));
			TileTextures.Add(contentManager.Load<Texture2D>("Gems/9"));
			
			//Gem Backgrounds
			selectedTexture = contentManager.Load<Texture2D>("Misc/selected");
			state2 = contentManager.Load<Texture2D>("Misc/state2");
			state3 = contentManager.Load<Texture2D>("Misc/state3");
			state4 = contentManager.Load<Texture2D>("Misc/state4");
			state5 = contentManager.Load<Texture2D>("Misc/plus5");
			state7 = contentManager.Load<Texture2D>("Misc/icecover");
			state8 = contentManager.Load<Texture2D>("Misc/locked");
			BgroundTexture = contentManager.Load<Texture2D>("Misc/background");
			//UI Elements
			font = contentManager.Load<SpriteFont>("font");
			FFTexture = contentManager.Load<Texture2D>("Misc/FruitFrenzy");
			NiceTexture = contentManager.Load<Texture2D>("Misc/Nice");
			AwesomeTexture = contentManager.Load<Texture2D>("Misc/awesome");
			SweetTexture = contentManager.Load<Texture2D>("Misc/sweet");
			NoMovesTexture = contentManager.Load<Texture2D>("Misc/nomoves");
			
			scoreLists = new List<ScoreItem>();

			sound = new Sounds(contentManager);
			
			
			
			CreateGame(id);
		}

		private void CreateGame(string ID)
		{
			useridle = 0;
			startcounter = 0;
			GameStarted = false;
			BonusStep = "None";
			WinGame = false;

			map = new Map(ID, tiles );
			GameType = map.GameType;
			numcolors = map.numColors;
			
			Activity1.brdCarrot.Visibility = Android.Views.ViewStates.Invisible;
			
			
			switch (GameType)
			{
				case "Break":
					Activity1.txtGameMovesTime.Text = "Moves";
					Activity1.txtInstructions.Text = "Remove the Black Tiles!";
					Moves = map.Remaining;
					break;
					
				case "Time":
					Activity1.txtGameMovesTime.Text = "Time";
					Activity1.txtInstructions.Text = "Get " +  map.Stars1 + " before Time Runs Out!";
					TimeLeft = map.Remaining;

					break;
				case "ToBottom":
					Activity1.txtGameMovesTime.Text = "Moves";
					Activity1.txtInstructions.Text = "Get " +  map.NumberOfDrops + " Red Tiles to bottom row!";
					Moves = map.Remaining;
					vegtables = map.NumberOfDrops;
					Activity1.brdCarrot.Visibility = Android.Views.ViewStates.Visible;
					
					
					totalcarrots = vegtables.ToString();
					Activity1.txtCarots.Text = vegtables + "/" + totalcarrots;
					break;
					
				case "Moves":
					Activity1.txtGameMovesTime.Text = "Moves";
					Activity1.txtInstructions.Text = "Get " +  map.Stars1 + " in " + map.Remaining + " Moves!";
					Moves = map.Remaining;
					vegtables = map.NumberOfDrops;
					break;
			}
			
			Score = 0;
			Activity1.txtRemaining.Text = map.Remaining.ToString();
			Activity1.txtStars1.Text = map.Stars1.ToString();
			Activity1.txtStars2.Text = map.Stars2.ToString();
			Activity1.txtStars3.Text = map.Stars3.ToString();
			Activity1.brdInstructions.Visibility = Android.Views.ViewStates.Visible; 
			Activity1.txtScore.Text = Score.ToString();

			if (map.Stars1 <= 0)
			{

				Activity1.stkStars1.Visibility = Android.Views.ViewStates.Gone;
				
			}else
			{
				Activity1.stkStars1.Visibility = Android.Views.ViewStates.Visible;

			}

			Loadboard();
			
		}

		/// <summary>
		/// Allows the game to run logic such as updating the world,
		/// checking for collisions, gathering input, and playing audio.
		/// </summary>
		/// <param name="gameTime">Provides a snapshot of timing values.</param>
		protected override void Update(GameTime gameTime)
		{
			//Scale code
			float renderscaleX = this.GraphicsDevice.PresentationParameters.BackBufferWidth / virtualScreen.X ;
			float renderscaleY = this.GraphicsDevice.PresentationParameters.BackBufferHeight / virtualScreen.Y;

			ScalingFactor = new Vector3(renderscaleX, renderscaleY, 1.0f);
			Scale = Matrix.CreateScale(ScalingFactor);
			// For Mobile devices, this logic will close the Game when the Back button is pressed
			// Exit() is obsolete on iOS
			#if !__IOS__
			if (GamePad.GetState(PlayerIndex.One).Buttons.Back ==
			    ButtonState.Pressed)Exit();
			#endif
			
			#region Game Play
			// This part is for game play not actions between bonus rounds
			
			HandleTouchInput();
			foreach (Gem item in gems)
			{
				item.Update(gameTime.ElapsedGameTime);
			}
			
			if (!GameStarted && startcounter < 30)
			{
				startcounter++;
			}
			
			#endregion
			
			GameLogicUpdate();
			
			RUnMagic(gameTime.ElapsedGameTime);
			
			for (int i = 0; i < scoreLists.Count; i++)
			{
				if (scoreLists[i].Expired == true)
				{
					scoreLists.RemoveAt(i);
					i--;
				}
				
			}
			
			base.Update(gameTime);
		}
		
		
		/// <summary>
		/// This is called when the game should draw itself.
		/// </summary>
		/// <param name="gameTime">Provides a snapshot of timing values.</param>
		protected override void Draw(GameTime gameTime)
		{
			graphics.GraphicsDevice.Clear(Color.Black);
			
			spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, Scale);
			//Draw the background

			spriteBatch.Draw(BgroundTexture, Vector2.Zero, Color.White);
			
			//draw the tiles
			map.Draw(spriteBatch);
			
			
			//Draw the Gems
			if (gems != null)
			{
				foreach (Gem g in gems)
				{
					g.Draw(spriteBatch, font);
				}
			}
			
			foreach (Line l in lines)
			{
				DrawLine(spriteBatch, blank, 3, Color.Red, l.start, l.end);
			}
			map.DrawGlass(spriteBatch);
			
			spriteBatch.End();
			
			Matrix view = Matrix.Identity;
			Matrix projection = Matrix.Identity;
			Matrix world = Matrix.Identity;
			Vector3 offset = Vector3.Zero;
			// Update the renderer emitter offset
			_spriteBatchRenderer.Transformation = Scale;
			this._spriteBatchRenderer.RenderEffect(this.EffectBust, ref world, ref view, ref projection, ref offset);
			this._spriteBatchRenderer.RenderEffect(this.ExplosionBust, ref world, ref view, ref projection, ref offset);
			this._spriteBatchRenderer.RenderEffect(this.LineBust, ref world, ref view, ref projection, ref offset);
			
			spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, Scale);
			
			

					DrawScores();
					drawFruitFrenzy();
					drawAwesome();
					drawSweet();
					drawNoMoves();
					drawNice();
					
					spriteBatch.End();

			base.Draw(gameTime);
		}
		
		
		
		private void check3inrow()
		{
			keepmoving = false;
			finalclear = new List<Gem>();
			
			ClearGems(finalclear);
		}
		
		private bool checkForBlanks()
		{
			for (int y = 0; y < map.tileMap.GetLength(0); y++)
			{
				for (int x = 0; x < map.tileMap.GetLength(1); x++)
				{
					if (map.tileMap[x,y] != 1)//not an empty spot on map
					{
						var search = from p in gems where p.Position.X == x && p.Position.Y == y select p;
						
		
						if (search.Count()==0)//is blank 
						{
							return true;
						}
					}
				}
			}
			return false;
			
		}
		
		
		
		
		private void CheckWord()
		{
			finalclear = gems.Where(p => p.Selected == true).ToList();
			if (checkword.Length > 2)
			{
				if (Words.CheckWord(checkword))
				{
					foreach (Gem g in gems)
					{
						g.trans = false;
					}
					Moves -= 1;
					Activity1.txtRemaining.Text = Moves.ToString();
					
					misses = 0;

					int templetters = selectedPoints * multiplier;
					Score += templetters;
					
					if (finalclear.Count() == 4)
					{
						foreach(Gem g in finalclear)
						{
							if (g.stage == "1")
							{
								
								//Activate Burst Effect
								Vector3 position = new Vector3(g.CurrentPosition.X +30, g.CurrentPosition.Y +30, 0);
								EffectBust.Trigger(ref position);
								
								g.stage = "3";
								var letter = Words.getRandomLetter();
								
								g.ResetType(letter, Words.GetPoints(letter));
								
								g.trans = true;
								g.textureindex = 0;


								
								g.Selected = false;
								break;
							}
						}
					}

					if (finalclear.Count() == 5)
					{
						foreach(Gem g in finalclear)
						{
							if (g.stage == "1")
							{
								
								//Activate Burst Effect
								Vector3 position = new Vector3(g.CurrentPosition.X +30, g.CurrentPosition.Y +30, 0);
								EffectBust.Trigger(ref position);
								
								g.stage = "4";
								var letter = Words.getRandomLetter();
								
								g.ResetType(letter, Words.GetPoints(letter));
								
								g.trans = true;
								g.textureindex = 0;

								
								g.Selected = false;
								break;
							}
						}
					}
					
					if (finalclear.Count() == 6)
					{
						foreach(Gem g in finalclear)
						{
							if (g.stage == "1")
							{
								
								//Activate Burst Effect
								Vector3 position = new Vector3(g.CurrentPosition.X +30, g.CurrentPosition.Y +30, 0);
								EffectBust.Trigger(ref position);
								
								g.stage = "5";
								var letter = Words.getRandomLetter();

								g.ResetType(letter, Words.GetPoints(letter));
								
								g.trans = true;
								g.textureindex = 0;

								g.Selected = false;
								break;
							}
						}
					}

					if (finalclear.Count() == 7)
					{
						
						foreach(Gem g in finalclear)
						{
							if (g.stage == "1")
							{
								
								//Activate Burst Effect
								Vector3 position = new Vector3(g.CurrentPosition.X +30, g.CurrentPosition.Y +30, 0);
								EffectBust.Trigger(ref position);
								
								g.stage = "5";
								var letter = Words.getRandomLetter();

								g.ResetType(letter, Words.GetPoints(letter));

								g.trans = true;
								g.textureindex = 0;

								g.Selected = false;
								break;
							}
						}
						
						foreach(Gem g in finalclear)
						{
							if (g.stage == "1")
							{
								
								//Activate Burst Effect
								Vector3 position = new Vector3(g.CurrentPosition.X +30, g.CurrentPosition.Y +30, 0);
								EffectBust.Trigger(ref position);
								
								g.stage = "3";
								var letter = Words.getRandomLetter();

								g.ResetType(letter, Words.GetPoints(letter));

								g.trans = true;
								g.textureindex = 0;
								
								g.Selected = false;
								break;
							}
						}
					}
					
					if (finalclear.Count() == 8)
					{
						foreach(Gem g in finalclear)
						{
							if (g.stage == "1")
							{
								
								//Activate Burst Effect
								Vector3 position = new Vector3(g.CurrentPosition.X +30, g.CurrentPosition.Y +30, 0);
								EffectBust.Trigger(ref position);
								
								g.stage = "5";
								var letter = Words.getRandomLetter();

								g.ResetType(letter, Words.GetPoints(letter));

								g.trans = true;
								g.textureindex = 0;
								
								g.Selected = false;
								break;
							}
						}
						
						foreach(Gem g in finalclear)
						{
							if (g.stage == "1")
							{
								
								//Activate Burst Effect
								Vector3 position = new Vector3(g.CurrentPosition.X +30, g.CurrentPosition.Y +30, 0);
								EffectBust.Trigger(ref position);
								
								g.stage = "4";
								var letter = Words.getRandomLetter();

								g.ResetType(letter, Words.GetPoints(letter));


								g.trans = true;
								g.textureindex = 0;
		
								g.Selected = false;
								break;
							}
						}
					}
					
					if (finalclear.Count() == 9)
					{
						foreach(Gem g in finalclear)
						{
							if (g.stage == "1")
							{
								
								//Activate Burst Effect
								Vector3 position = new Vector3(g.CurrentPosition.X +30, g.CurrentPosition.Y +30, 0);
								EffectBust.Trigger(ref position);
								
								g.stage = "5";
								
								var letter = Words.getRandomLetter();
								
								g.ResetType(letter, Words.GetPoints(letter));

								
								g.trans = true;
								g.textureindex = 0;
								g.Selected = false;
								break;
							}
						}
						
						foreach(Gem g in finalclear)
						{
							if (g.stage == "1")
							{
								
								//Activate Burst Effect
								Vector3 position = new Vector3(g.CurrentPosition.X +30, g.CurrentPosition.Y +30, 0);
								EffectBust.Trigger(ref position);
								
								g.stage = "5";
								var letter = Words.getRandomLetter();

								g.ResetType(letter, Words.GetPoints(letter));

								
								g.trans = true;
								g.textureindex = 0;
								g.Selected = false;
								break;
							}
						}
					}
					
					if (finalclear.Count() == 10)
					{
						foreach(Gem g in finalclear)
						{
							if (g.stage == "1")
							{
								
								//Activate Burst Effect
								Vector3 position = new Vector3(g.CurrentPosition.X +30, g.CurrentPosition.Y +30, 0);
								EffectBust.Trigger(ref position);
								
								g.stage = "5";
								var letter = Words.getRandomLetter();

								g.ResetType(letter, Words.GetPoints(letter));

								
								g.trans = true;
								g.textureindex = 0;
								
								g.Selected = false;
								break;
							}
						}
						
						foreach(Gem g in finalclear)
						{
							if (g.stage == "1")
							{
								
								//Activate Burst Effect
								Vector3 position = new Vector3(g.CurrentPosition.X +30, g.CurrentPosition.Y +30, 0);
								EffectBust.Trigger(ref position);
								
								g.stage = "5";
								var letter = Words.getRandomLetter();

								g.ResetType(letter, Words.GetPoints(letter));

								
								g.trans = true;
								g.textureindex = 0;
								g.Selected = false;
								break;
							}
						}
						
						foreach(Gem g in finalclear)
						{
							if (g.stage == "1")
							{
								
								//Activate Burst Effect
								Vector3 position = new Vector3(g.CurrentPosition.X +30, g.CurrentPosition.Y +30, 0);
								EffectBust.Trigger(ref position);
								
								g.stage = "5";
								var letter = Words.getRandomLetter();

								g.ResetType(letter, Words.GetPoints(letter));

								
								g.trans = true;
								g.textureindex = 0;
								g.Selected = false;
								break;
							}
						}
					}
					

					ClearGems(finalclear);

				}else
				{
					misses++;
				}
				
				if (misses > 5)
				{
					misses = 0;
					NoMovesResetBoard();
					
				}
				
				
			}
			foreach (Gem g in finalclear)
			{
				g.Selected = false;

			}
			
			selectedPoints = 0;
			multiplier = 1;
			checkword = "";
			LastSelected = null;
			lines.Clear();
		}
		
		void DrawLine(SpriteBatch batch, Texture2D blank, float width, Color color, Vector2 point1, Vector2 point2) {
			
			float angle = (float)Math.Atan2(point2.Y - point1.Y, point2.X - point1.X);
			float length = Vector2.Distance(point1, point2);
			
			batch.Draw(blank, point1, null, color,
			           angle, Vector2.Zero, new Vector2(length, width),
			           SpriteEffects.None, 0);
		}
		
		private bool checkoneaway(Gem s2)
		{
			if (Selected1.Position.X == s2.Position.X)
			{
				int value = (int)Selected1.Position.Y - (int)s2.Position.Y;
				if (value >= -1 && value <= 1)
				{
					return true;
				}
			}
			
			if (Selected1.Position.Y == s2.Position.Y)
			{
				int value = (int)Selected1.Position.X - (int)s2.Position.X;
				if (value >= -1 && value <= 1)
				{
					return true;
				}
			}
			
			
			return false;
		}

		
		private void RemoveGem(Gem g)
		{

				CheckIceGem(g);
			
			if (g.Letter == "Magic")
			{
				ScoreItem s = new ScoreItem(g.points.ToString(), g.CurrentPosition);
				scoreLists.Add(s);
			}else
			{
				ScoreItem s = new ScoreItem(g.points.ToString(), g.CurrentPosition);
				scoreLists.Add(s);
			}
			Activity1.txtScore.Text = Score.ToString();

			if (!g.trans)
			{
				if (g.stage == "8" || g.stage == "9")
				{
					g.stage = "2";
					g.trans = true;
				}else
				{
					gems.Remove(g);
				}
			}

			
		}
		
		private void CheckIceGem (Gem g)
		{
			var icegems = gems.Where(p => p.Position.Y == g.Position.Y && p.Position.X == g.Position.X + 1 && p.stage == "8").OrderBy(p => p.Position.X);
			var icegems1 = gems.Where(p => p.Position.Y == g.Position.Y && p.Position.X == g.Position.X - 1 && p.stage == "8").OrderBy(p => p.Position.X);
			var icegems2 = gems.Where(p => p.Position.Y == g.Position.Y + 1 && p.Position.X == g.Position.X && p.stage == "8").OrderBy(p => p.Position.X);
			var icegems3 = gems.Where(p => p.Position.Y == g.Position.Y - 1 && p.Position.X == g.Position.X && p.stage == "8").OrderBy(p => p.Position.X);

			foreach (Gem l in icegems)
			{
				
				//Activate Burst Effect
				Vector3 position = new Vector3(l.CurrentPosition.X +30, l.CurrentPosition.Y +30, 0);
				EffectBust.Trigger(ref position);
				
				l.stage = "2";
				
			}
			foreach (Gem l in icegems1)
			{
				
				//Activate Burst Effect
				Vector3 position = new Vector3(l.CurrentPosition.X +30, l.CurrentPosition.Y +30, 0);
				EffectBust.Trigger(ref position);
				l.stage = "2";
				
				
			}
			foreach (Gem l in icegems2)
			{
				
				//Activate Burst Effect
				Vector3 position = new Vector3(l.CurrentPosition.X +30, l.CurrentPosition.Y +30, 0);
				EffectBust.Trigger(ref position);
				l.stage = "2";
				
				
			}
			foreach (Gem l in icegems3)
			{
				
				//Activate Burst Effect
				Vector3 position = new Vector3(l.CurrentPosition.X +30, l.CurrentPosition.Y +30, 0);
				EffectBust.Trigger(ref position);
				l.stage = "2";
				
				
			}
		}


		private void Run1stBonus()
		{
		
			var cleargems = gems.Where(p => p.stage == "3" || p.stage == "4" || p.stage == "5" || p.Letter == "Magic");
			foreach (Gem m in cleargems)
			{
				
				if (m.Letter == "Magic")
				{
					multiplier++;
				}
				
				finalclear.Add(m);
			}
			movewaittime = 40;
			
			RunMagic = true;
		}
		
		private void Run2ndBonus()
		{
			Random rnd = new Random();
			var shuffle = gems.OrderBy(item => rnd.Next());
			
			
			foreach (Gem g in shuffle)
			{
				if (map.tileMap[(int)g.Position.X, (int)g.Position.Y] != 1 || map.tileMap[(int)g.Position.X, (int)g.Position.Y] ==2)
				{
					if (Moves > 0)
					{
						sparkles.Add(new Sparkle(new Vector2(0, 480), new Vector2(g.CurrentPosition.X +30, g.CurrentPosition.Y+30)));
						Score += (g.points *3);
						finalclear.Add(g);
						Moves--;
					}
				}
			}

			movewaittime = 80;
			RunMagic = true;
			if (finalclear.Count > 0)
			{
				sound.PlayCast();
			}
		}
		
		private bool Run3rdBonus()
		{
			var cleargems = gems.Where(p => p.stage == "2" || p.stage == "3" || p.stage == "4" || p.Letter == "Magic");
			foreach (Gem m in cleargems)
			{
				
				if (m.Letter == "Magic")
				{
					multiplier++;
				}
				finalclear.Add(m);
			}
			RunMagic = true;
			if (finalclear.Count > 0)
			{
				return true;
			}else
			{
				return false;
			}
			
		}

		public void MoveDown()
		{
			
			IEnumerable <Gem> gemscheck;
			IEnumerable <Gem> gemscheck1;
			
			for (int y = 0; y < map.tileMap.GetLength(0); y++)
			{
				for (int x = 0; x < map.tileMap.GetLength(1); x++)
				{
					if (map.tileMap[x,y] != 1)//not an empty spot on map
					{
						IEnumerable <Gem> search = from p in gems where p.Position.X == x && p.Position.Y == y select p;
						
						if (search.Count()==0)//is blank
						{
							MoveColumnDown(x, y);
							if (y != 0 && map.tileMap[x, y-1] == 1)//check if we are not at the top row
							{
								if (x > 4)
								{
									gemscheck = from p in gems where p.Position.X == x-1 && p.Position.Y == y select p;
									
									foreach (Gem r in gemscheck)
									{
										r.Position = new Vector2(r.Position.X +1, r.Position.Y);
										r.moving = true;
										keepmoving = true;
										MoveColumnDown(x-1, y);
										break;
									}
								}else
								{
									gemscheck1 = from p in gems where p.Position.X == x+1 && p.Position.Y == y select p;
									
									foreach (Gem r in gemscheck1)
									{
										keepmoving = true;
										r.Position = new Vector2(r.Position.X -1, r.Position.Y);
										r.moving = true;
										MoveColumnDown(x+1, y);
										break;
									}
								}
							}
						}

					}


					
				}
			}
			
		}
		//moves a column of tiles down by one
		private void MoveColumnDown(int x, int y)
		{
			var letter = Words.getRandomLetter();
			float lastmove = 100;
			int wallpiece = 0;
			for (int i = y; i >= 0; i--)
			{
				if (map.tileMap[x, i] == 1)
				{
					wallpiece = i;
					break;
				}

			}
			
			var alldrop = from p in gems where p.Position.X == x && p.Position.Y <= y select p;
			if (wallpiece > 0)
			{
				alldrop = from p in gems where p.Position.X == x && p.Position.Y > wallpiece && p.Position.Y < y select p;
			}else
			{
				var OrderedTiles = from p in gems where p.Position.X == x orderby p.Position.Y select p;
				
				
				if (OrderedTiles.Count() == 0)//No Tiles in the whole column
				{

					Gem g;
					
					if (GameType == "ToBottom")
					{
						if (vegtables > 0)
						{
							if (Moves > (map.Remaining/2))
							{
								int randomizecarrot = rnd.Next(0, 100);
								if (randomizecarrot <= 5 && !lastcarrot)
								{
									g = new Gem(contentManager, "Carot", new Vector2(x, -1), TileTextures, "1", 50);
									vegtables--;
									lastcarrot = true;
								}else
								{
									g = new Gem(contentManager, letter, new Vector2(x, -1), TileTextures, "1", Words.GetPoints(letter));
									lastcarrot = false;
								}
							}else
							{
								if (!lastcarrot)
								{
									g = new Gem(contentManager, "Carot", new Vector2(x, -1), TileTextures, "1", 50);
									vegtables--;
									lastcarrot = true;
								}else
								{
									g = new Gem(contentManager, letter, new Vector2(x, -1), TileTextures, "1", Words.GetPoints(letter));
									lastcarrot = false;
								}
							}
							
							
						}else
						{
							g = new Gem(contentManager, letter, new Vector2(x, -1), TileTextures, "1", Words.GetPoints(letter));
						}
					}else
					{
						g = new Gem(contentManager, letter, new Vector2(x, -1), TileTextures, "1", Words.GetPoints(letter));
					}
				
					//Give the bonus piece
					if (GameType == "Time" && NumberofPlusSecondsGems() < map.numColors)
					{
						if (Score >= map.Stars3)
						{
							//the player already got 3 stars, no bonus time gems
						}else
						{
							int randomizeplusseconds = rnd.Next(100);
							if (randomizeplusseconds <= 5)
							{
								g.stage = "6";
							}
						}
					}



					g.CurrentPosition = new Vector2(g.CurrentPosition.X, g.CurrentPosition.Y-60);
					gems.Add(g);
					
				}else
				{
					foreach (Gem g in OrderedTiles)
					{
					
						
						letter = Words.getRandomLetter();
						if (g.Position.Y <= lastmove)
						{
							Gem h;
							if (GameType == "ToBottom")
							{
								if (vegtables > 0)
								{
									if (Moves > (map.Remaining/2))
									{
										int randomizecarrot = rnd.Next(0, 100);
										if (randomizecarrot <= 5 && !lastcarrot)
										{
											h = new Gem(contentManager, "Carot", new Vector2(x, -1), TileTextures, "1", 50);
											vegtables--;
											lastcarrot = true;
										}else
										{
											h = new Gem(contentManager, letter, new Vector2(x, -1), TileTextures, "1", Words.GetPoints(letter));
											lastcarrot = false;
										}
									}else
									{
										if (!lastcarrot)
										{
											h = new Gem(contentManager, "Carot", new Vector2(x, -1), TileTextures, "1", Words.GetPoints(letter));
											vegtables--;
											lastcarrot = true;
										}else
										{
											h = new Gem(contentManager, letter, new Vector2(x, -1), TileTextures, "1", Words.GetPoints(letter));
											lastcarrot = false;
										}
									}
								}else
								{
									h = new Gem(contentManager, letter, new Vector2(x, -1), TileTextures, "1", Words.GetPoints(letter));
								}
							}else
							{
								h = new Gem(contentManager, letter, new Vector2(x, -1), TileTextures, "1", Words.GetPoints(letter));
							}

							
							if (g.Position.Y <= 0)
							{
								h.CurrentPosition = new Vector2(g.CurrentPosition.X, g.CurrentPosition.Y-60);
							}
							h.moving = true;
							
							//Give the 5 second bonus
							if (GameType == "Time"  && NumberofPlusSecondsGems() < map.numColors)
							{
								
								if (Score >= map.Stars3)
								{
									//the player already got 3 stars, no bonus time gems
								}else
								{
									int randomizeplusseconds = rnd.Next(100);
									if (randomizeplusseconds <= 5)
									{
										h.stage = "6";
									}
								}

							}
							
							gems.Add(h);
							
							lastmove = g.Position.Y;

							
						}
					}
				}
			}
			
			foreach (Gem g in alldrop)
			{
				g.Position = new Vector2(g.Position.X, g.Position.Y +1);
			}
			
		}
		
		private int NumberofPlusSecondsGems()
		{

			int count = 0;
			var OrderedTiles = from p in gems where p.stage == "6" orderby p.Position.Y select p;

			count = OrderedTiles.Count();
			
			return count;
		}
		
		private int smallestX(int x)
		{
			int valueX = -1;
			var checkmove = from p in gems where p.Position.X == x select p;
			
			foreach (Gem g in checkmove)
			{
				if (g.Position.Y < valueX)
				{
					valueX = (int)g.Position.Y;
				}
			}
			
			return valueX;
		}
		
		private bool isMoving()
		{
			var broke = false;
			var checkmove = from p in gems where p.moving == true select p;
			if (checkmove.Count() > 0)
			{
				broke = true;
			}
			return broke;
		}

		private void StopBlinking()
		{
			var hints = from p in gems where p.blink == true select p;
			foreach (Gem g in hints)
			{
				g.blink = false;
			}
		}

		private void NoMovesResetBoard()
		{
			misses = 0;
			useridle = 180;
			StopBlinking();
			drawNM = true;
			var cleargems = gems.Where(p => p.Letter != "Magic" && p.Letter != "Carot");

			foreach (Gem g in cleargems)
			{
				var letter = Words.getRandomLetter();
				g.ResetType(letter, Words.GetPoints(letter));
				
				if (map.tileMap[(int)g.Position.X, (int)g.Position.Y] != 1 || map.tileMap[(int)g.Position.X, (int)g.Position.Y] ==2)
				{

					Vector3 position = new Vector3(g.CurrentPosition.X, g.CurrentPosition.Y, 0);
					EffectBust.Trigger(ref position);
				}
			}
			checking = false;
			Moves -= 1;
			Activity1.txtRemaining.Text = Moves.ToString();
			CheckForMoves = true;
		}
		//remove a gem off the board
		private void ClearGems(List<Gem> cleargems)
		{
			if (cleargems.Count > 0)
			{
				sound.PlayBust();
			}
			
			
			
			if (GameType == "ToBottom")
			{
				//Get all the bottom row tiles that are vegtables
				var gemscarrtops = gems.Where(p => p.Position.Y == 7 && p.Letter == "Carot").OrderBy(p=> p.Position.Y);
				foreach (Gem g in gemscarrtops)
				{
					cleargems.Add(g);
				}
				
			}


			
			//gather all non dupes
			var noDupes = cleargems.Distinct().ToList();


			
			for (int i = 0; i < noDupes.Count; i++)
			{
				
				//Activate Burst Effect
				Vector3 position = new Vector3(noDupes[i].CurrentPosition.X +30, noDupes[i].CurrentPosition.Y +30, 0);
				EffectBust.Trigger(ref position);
				
				
				if (noDupes[i].stage == "1")
				{
					
					RemoveGem(noDupes[i]);
					
					
				}else if (!noDupes[i].trans) 
				{
					
					//trans is used for sparkle. trans fire and remove gem the next time around.
					switch (noDupes[i].stage)
					{
						case "3":
							sound.PlaySpecial();
							var gemscheck = from p in gems where p.Position.X == noDupes[i].Position.X && p.textureindex <6 && (p.stage != "8") && p.Letter != "Carot" && !noDupes.Contains(p) orderby p.Position.Y select p;
		
							foreach (Gem s in gemscheck)
							{
								if (map.tileMap[(int)s.Position.X, (int)s.Position.Y] != 1 || map.tileMap[(int)s.Position.X, (int)s.Position.Y] ==2)
								{
									
									Vector3 position1 = new Vector3(s.CurrentPosition.X+30, s.CurrentPosition.Y +30 , 0);
									LineBust.Trigger(ref position1);
									
									noDupes.Add(s);
									Score += s.points;
								}
							}
							
							break;
						case "4":
							sound.PlaySpecial();
							var gemscheck1 = from p in gems where p.Position.Y == noDupes[i].Position.Y && p.textureindex <6 && (p.stage != "8") && p.Letter != "Carot" && !noDupes.Contains(p) orderby p.Position.X select p;

							foreach (Gem s in gemscheck1)
							{
								if (map.tileMap[(int)s.Position.X, (int)s.Position.Y] != 1 || map.tileMap[(int)s.Position.X, (int)s.Position.Y] ==2)
								{
									
									Vector3 position1 = new Vector3(s.CurrentPosition.X+30, s.CurrentPosition.Y +30, 0);
									LineBust.Trigger(ref position1);
									
									noDupes.Add(s);
									Score += s.points;
								}
							}
							break;
						case "5":
							
							ExplosionBust.Trigger(ref position);
							sound.PlayBomb();
							var gemscheck2 = from p in gems where p.Position.Y == noDupes[i].Position.Y + 1 && p.Position.X == noDupes[i].Position.X + 1 && p.textureindex <6 && (p.stage != "8") && p.Letter != "Carot" && !noDupes.Contains(p) orderby p.Position.X select p;
							var gemscheck3 = from p in gems where p.Position.Y == noDupes[i].Position.Y + 1 && p.Position.X == noDupes[i].Position.X - 1 && p.textureindex <6 && (p.stage != "8") && p.Letter != "Carot" && !noDupes.Contains(p) orderby p.Position.X select p;
							var gemscheck4 = from p in gems where p.Position.Y == noDupes[i].Position.Y - 1 && p.Position.X == noDupes[i].Position.X + 1 && p.textureindex <6 && (p.stage != "8") && p.Letter != "Carot" && !noDupes.Contains(p) orderby p.Position.X select p;
							var gemscheck5 = from p in gems where p.Position.Y == noDupes[i].Position.Y - 1 && p.Position.X == noDupes[i].Position.X - 1 && p.textureindex <6 && (p.stage != "8") && p.Letter != "Carot" && !noDupes.Contains(p) orderby p.Position.X select p;
							var gemscheck6 = from p in gems where p.Position.Y == noDupes[i].Position.Y + 1 && p.Position.X == noDupes[i].Position.X && p.textureindex <6 && (p.stage != "8") && p.Letter != "Carot" && !noDupes.Contains(p) orderby p.Position.X select p;
							var gemscheck7 = from p in gems where p.Position.Y == noDupes[i].Position.Y - 1 && p.Position.X == noDupes[i].Position.X && p.textureindex <6 && (p.stage != "8") && p.Letter != "Carot" && !noDupes.Contains(p) orderby p.Position.X select p;
							var gemscheck8 = from p in gems where p.Position.Y == noDupes[i].Position.Y && p.Position.X == noDupes[i].Position.X + 1 && p.textureindex <6 && (p.stage != "8") && p.Letter != "Carot" && !noDupes.Contains(p) orderby p.Position.X select p;
							var gemscheck9 = from p in gems where p.Position.Y == noDupes[i].Position.Y && p.Position.X == noDupes[i].Position.X - 1 && p.textureindex <6 && (p.stage != "8") && p.Letter != "Carot" && !noDupes.Contains(p) orderby p.Position.X select p;

							foreach (Gem s in gemscheck2)
							{
								if (map.tileMap[(int)s.Position.X, (int)s.Position.Y] != 1 || map.tileMap[(int)s.Position.X, (int)s.Position.Y] ==2)
								{
									noDupes.Add(s);
									Score += s.points;
								}
							}

							foreach (Gem s in gemscheck3)
							{
								if (map.tileMap[(int)s.Position.X, (int)s.Position.Y] != 1 || map.tileMap[(int)s.Position.X, (int)s.Position.Y] ==2)
								{
									noDupes.Add(s);
									Score += s.points;
								}
							}

							foreach (Gem s in gemscheck4)
							{
								if (map.tileMap[(int)s.Position.X, (int)s.Position.Y] != 1 || map.tileMap[(int)s.Position.X, (int)s.Position.Y] ==2)
								{
									noDupes.Add(s);
									Score += s.points;
								}
							}

							foreach (Gem s in gemscheck5)
							{
								if (map.tileMap[(int)s.Position.X, (int)s.Position.Y] != 1 || map.tileMap[(int)s.Position.X, (int)s.Position.Y] ==2)
								{
									noDupes.Add(s);
									Score += s.points;
								}
							}

							foreach (Gem s in gemscheck6)
							{
								if (map.tileMap[(int)s.Position.X, (int)s.Position.Y] != 1 || map.tileMap[(int)s.Position.X, (int)s.Position.Y] ==2)
								{
									noDupes.Add(s);
									Score += s.points;
								}
							}

							foreach (Gem s in gemscheck7)
							{
								if (map.tileMap[(int)s.Position.X, (int)s.Position.Y] != 1 || map.tileMap[(int)s.Position.X, (int)s.Position.Y] ==2)
								{
									noDupes.Add(s);
									Score += s.points;
								}
							}

							foreach (Gem s in gemscheck8)
							{
								if (map.tileMap[(int)s.Position.X, (int)s.Position.Y] != 1 || map.tileMap[(int)s.Position.X, (int)s.Position.Y] ==2)
								{
									noDupes.Add(s);
									Score += s.points;
								}
							}

							foreach (Gem s in gemscheck9)
							{
								if (map.tileMap[(int)s.Position.X, (int)s.Position.Y] != 1 || map.tileMap[(int)s.Position.X, (int)s.Position.Y] ==2)
								{
									noDupes.Add(s);
									Score += s.points;
								}
							}

							break;
						case "6":
							TimeLeft += 5;
							break;
					}
					
					RemoveGem(noDupes[i]);
				}else
				{
					RemoveGem(noDupes[i]);
				}
				
			}
			
			foreach (Gem g in finalclear)
			{
				g.trans = false;

			}
			
			
			
			
			if (finalclear.Count > 0)
			{
				Selected1 = null;
				Selected2 = null;
				finalclear.Clear();
				MoveDown();
				keepmoving = true;
				
			}else
			{

				//Check to see if there arent any moves left
				
				CheckForMoves = true;
				keepmoving = false;
			}
		}
		private bool SparklesMoving()
		{
			var allfalse = true;
			foreach(Sparkle s in sparkles)
			{
				if (s.moving)
				{
					allfalse = false;
					break;
				}
			}
			
			foreach(Beam b in VBeam)
			{
				if (b.moving)
				{
					allfalse = false;
					break;
				}
			}
			
			foreach(Beam b in HBeam)
			{
				if (b.moving)
				{
					allfalse = false;
					break;
				}
			}
			
			
			
			return !allfalse;
		}
		
		private void drawFruitFrenzy()
		{
			if (drawff)
			{
				if (dff < 75)
				{
					if (dff > 30)
					{
						ffPosition = new Vector2(40, 400 + rnd.Next(-20, 20));
					}
					spriteBatch.Draw(FFTexture, ffPosition, Color.White);
					dff++;
				}else
				{
					drawff = false;
					dff = 0;
					ffPosition = new Vector2(40, 400);
				}
			}
		}
		
		private void drawNice()
		{
			if (drawN)
			{
				if (dnice < 20)
				{
					spriteBatch.Draw(NiceTexture, nicePosition, Color.White);
					dnice++;
				}else
				{
					drawN = false;
					dnice = 0;
					nicePosition = new Vector2(99, 350);
				}
			}
		}
		private void drawSweet()
		{
			if (drawS)
			{
				if (dsweet < 20)
				{
					spriteBatch.Draw(SweetTexture, sweetPosition, Color.White);
					dsweet++;
				}else
				{
					drawS = false;
					dsweet = 0;
					sweetPosition = new Vector2(99, 350);
				}
			}
		}
		private void drawAwesome()
		{
			if (drawA)
			{
				if (dawesome < 20)
				{
					spriteBatch.Draw(AwesomeTexture, awesomePosition, Color.White);
					dawesome++;
				}else
				{
					drawA = false;
					dawesome = 0;
					awesomePosition = new Vector2(99, 350);
				}
			}
		}
		private void drawNoMoves()
		{
			if (drawNM)
			{
				if (dnomoves < 50)
				{
					spriteBatch.Draw(NoMovesTexture, nomovesPosition, Color.White);
					dnomoves++;
				}else
				{
					drawNM = false;
					dnomoves = 0;
					nomovesPosition = new Vector2(49, 350);
				}
			}
		}
		private void DrawScores()
		{
			foreach (ScoreItem s in scoreLists)
			{
				s.Draw(spriteBatch, font);
			}
		}
		
		private void StartGame()
		{
			GameStarted = true;
			Activity1.brdInstructions.Visibility = Android.Views.ViewStates.Invisible;
			if (GameType == "Time")
			{
				timerGame.Start();
			}
		}
		
		private void GameLogicUpdate()
		{
			useridle++;
			
			
			if (!isMoving() && checking)
			{
				useridle = 0;
			}
			
			if (keepmoving)
			{
				useridle = 0;
				if (!isMoving())
				{
					if (!down)
					{
						down = true;
						sound.PlayDown();
					}
					
					movewaittime -= 1;
					if (movewaittime <= 0)
					{
						MoveDown();
						movewaittime = 20;
						if (!checkForBlanks())
						{
							keepmoving = false;
							checking = false;
						}
						down = false;
						check3inrow();
					}
				}
			}
			
			if (CheckForMoves)
			{
				useridle = 0;
				if (!isMoving())
				{
					Alreadychecked = false;
					CheckForMoves = false;
					
					if (!isGameOver)
					{
						if (checkGameOver())
						{
							if (map.GameType == "Time")
							{
								movesremaing = 0;
							}else
							{
								movesremaing = Moves;
							}
							
							isGameOver = true;
							multiplier = 1;
						}
					}else
					{
						switch (BonusStep)
						{
							case "1Started":
								BonusStep = "Step1Over";
								movewaittime = 40;
								break;
							case "2Started":
								BonusStep = "Step2Over";
								movewaittime = 40;
								break;
							case "Step3Over":
								BonusStep = "Finished";
								movewaittime = 40;
								break;
						}
					}
				}
			}
			
			if (isGameOver)
			{
				useridle = 0;
				//Bonus Rounds
				BonusUpdate();
			}
		}
		
		private void RUnMagic(TimeSpan ElapsedTime)
		{
			foreach (Sparkle s in sparkles)
			{
				s.Update(ElapsedTime);
				Vector3 position = new Vector3(s.Position.X, s.Position.Y, 0);
				EffectBust.Trigger(ref position);
			}
			foreach (Beam b in VBeam)
			{
				b.Update(ElapsedTime);
				Vector3 position = new Vector3(b.Position.X, b.Position.Y, 0);
				LineBust.Trigger(ref position);
			}
			foreach (Beam b in HBeam)
			{
				b.Update(ElapsedTime);
				Vector3 position = new Vector3(b.Position.X, b.Position.Y, 0);
				LineBust.Trigger(ref position);
			}
			// Logic for magic piece
			if (RunMagic)
			{
				if (!SparklesMoving())
				{
					movewaittime--;
					if (movewaittime <= 0)
					{
						RunMagic = false;
						ClearGems(finalclear);
						sparkles.Clear();
						VBeam.Clear();
						HBeam.Clear();

						keepmoving = true;
						
						movewaittime = 20;
					}
				}
			}
			ExplosionBust.Update((float)ElapsedTime.TotalSeconds);
			EffectBust.Update((float)ElapsedTime.TotalSeconds);
			LineBust.Update((float)ElapsedTime.TotalSeconds);
		}
		
		private bool checkGameOver()
		{
			if (GameStarted)//Make sure that the game is in play
			{
				switch (GameType)
				{
				case "Break":
					Activity1.txtRemaining.Text = Moves.ToString();
					if (Moves >= 0 && !IceLeft())
					{
						WinGame = true;
						return true;
					}
					if (Moves <= 0)
					{
						WinGame = false;
						return true;
					}
					return false;
				case "Time":
					
					if (TimeLeft > 0)//game is still going
					{
						return false;
					}else
					{
						if (Score > map.Stars1)
						{
							WinGame = true;
							Moves = 10;
						}else
						{
							WinGame = false;
						}
						
					}
					break;
				case "ToBottom":
					Activity1.txtCarots.Text = vegtables + "/" + totalcarrots;
					Activity1.txtRemaining.Text = Moves.ToString();
					if (Moves >= 0  && !carotsleft() && vegtables <= 0)
					{
						WinGame = true;
						return true;
					}
					if (Moves <= 0)
					{
						WinGame = false;
						return true;
					}
					return false;
					
				case "Moves":
					Activity1.txtRemaining.Text = Moves.ToString();
					if (Moves <= 0)
					{
						
						if (Score >= map.Stars1)
						{
						WinGame = true;
						}else
						{
							WinGame = false;
						}
						return true;
					}
					return false;
				default:
					return false;
				}
				
				

				
			}
			return true;
		}
		private bool carotsleft()
		{
			if (vegtables != 0)
			{
				return true;
			}else
			{
				var gemscarrts = gems.Where(p => p.Letter == "Carot").OrderBy(p => p.Position.Y);
				foreach (Gem g in gemscarrts)
				{
					return true;
				}
				
				return false;
			}
		}
		
		private bool IceLeft()
		{
			var icegems = gems.Where(p => p.stage == "2" || p.stage == "8" || p.stage == "9");
			if (icegems.Count() > 0)
			{
				return true;
			}
			
			return false;
		}
		
		private void BonusUpdate()
	{
		
		if (WinGame && movesremaing > 0)
			{
					switch (BonusStep)
					{
						case "None":
							if (!isMoving())
							{
								movewaittime--;
								if (movewaittime <= 0)
								{
									BonusStep = "1Started";
									drawff = true;
									sound.PlayFrenzy();
									Run1stBonus();
								}
							}
							break;
						case "Step1Over":
							if (!isMoving())
							{
								movewaittime--;
								if (movewaittime <= 0)
								{
									BonusStep = "2Started";
									Run2ndBonus();
								}
							}
							break;
						case "Step2Over":
							if (!isMoving())
							{
								movewaittime--;

								if (movewaittime <= 0)
								{
									if (!Run3rdBonus())
									{
										movewaittime = 40;
										BonusStep = "Step3Over";
									}
									
									
								}
							}
							break;
						case "Finished":
							
							if (!isMoving())
							{
								movewaittime--;
								if (movewaittime <= 0)
								{
									if (dff <= 0)
									{
										if (!checking)
										{
											
											Android.OS.Bundle extras;
											Android.Content.Intent intent;
											extras = new Android.OS.Bundle();
											intent = new Android.Content.Intent(Microsoft.Xna.Framework.Game.Activity, typeof(GameOver));
											extras.PutString("id", id);
											extras.PutString("Win", WinGame.ToString());
											extras.PutString("Score", Score.ToString());
											intent.PutExtras(extras);
											isGameOver = false;
											GameStarted = false;
											Microsoft.Xna.Framework.Game.Activity.StartActivity(intent);
											this.Exit();
											Microsoft.Xna.Framework.Game.Activity.Finish();
										}
									}
								}
							}
							

							break;
								
							
					}
			}else
			{
				if (!isMoving())
				{
					movewaittime--;
								if (movewaittime <= 0)
								{
									Android.OS.Bundle extras;
									Android.Content.Intent intent;
									extras = new Android.OS.Bundle();
									intent = new Android.Content.Intent(Microsoft.Xna.Framework.Game.Activity, typeof(GameOver));
									extras.PutString("id", id);
									extras.PutString("Win", WinGame.ToString());
									extras.PutString("Score", Score.ToString());
									intent.PutExtras(extras);
									isGameOver = false;
									GameStarted = false;
									Microsoft.Xna.Framework.Game.Activity.StartActivity(intent);
									this.Exit();
									Microsoft.Xna.Framework.Game.Activity.Finish();
								}
				}
				
			}
		}

		private void HandleTouchInput()
		{
			TouchCollection touchCollection = TouchPanel.GetState();
			
			foreach (TouchLocation touch in touchCollection)
			{
				useridle = 0;

				StopBlinking();
				
				if (!checking)
				{
					switch (touch.State)
					{
						case TouchLocationState.Moved:
							if (isGameOver || checking || !GameStarted)
							{
								break;
							}
							
							int x = Convert.ToInt32(touch.Position.X / ScalingFactor.X) / 60;
							int y = (Convert.ToInt32(touch.Position.Y   / ScalingFactor.Y)- 230) / 60;
									
							if (x < 0 || x > 8 || y < 0 || y > 8)
							{
								CheckWord();
								break;
							}
							
							Rectangle r = new Rectangle(Convert.ToInt32(touch.Position.X / ScalingFactor.X), Convert.ToInt32(touch.Position.Y  / ScalingFactor.Y),  1, 1);

							var q = gems.Where(p => p.rect.Intersects(r) && p.Selected == false).FirstOrDefault();
							
							if (q != null)
							{

								if (q.stage == "8" || q.stage == "10" || q.stage == "9" || !isOneAway(q))
								{
									CheckWord();
								}else
								{
									if (map.tileMap[x, y] != 1 && map.tileMap[x, y] != 2)
									{
										checkword = checkword + q.Letter;
										int newpoints = q.points;
										
										if (map.tileMap[x, y] == 4)
										{
											newpoints *= 2;
										}
										if (map.tileMap[x, y] == 5)
										{
											newpoints *= 3;

										}
										
										if (map.tileMap[x, y] == 3)
										{
											multiplier += 1;//multiplier as just 1 point per jump over
										}
                                            
                                        if (map.tileMap[x, y] == 6)
                                        {
                                        	multiplier += 2;
                                        }
											
										selectedPoints += newpoints;
										q.Selected = true;
										if (LastSelected != null)
										{
											Line line = new Line();
											line.start = LastSelected.CurrentPosition + new Vector2(30, 30);
											line.end = q.CurrentPosition + new Vector2(30, 30);
											lines.Add(line);
										}
										LastSelected = q;
									}else
									{
										CheckWord();
									}
								}

							}
							
							break;
						case TouchLocationState.Released:
							if (isGameOver || checking || !GameStarted)
							{
								break;
							}
							
							
							
							int x1 = Convert.ToInt32(touch.Position.X / ScalingFactor.X) / 60;
							int y1 = (Convert.ToInt32(touch.Position.Y / ScalingFactor.Y)- 230) / 60;
							
							var q1 = gems.Where(p => p.Position.X == x1 && p.Position.Y == y1 && p.Selected == false).FirstOrDefault();
							if (q1 != null)
							{
								q1.Selected = true;
								checkword = checkword + q1.Letter;
								selectedPoints += q1.points;
								if (LastSelected != null)
								{
									Line line1 = new Line();
									line1.start = LastSelected.CurrentPosition + new Vector2(30, 30);
									line1.end = q1.CurrentPosition + new Vector2(30, 30);
									lines.Add(line1);
								}
								LastSelected = q1;

							}
							CheckWord();
							break;
						case TouchLocationState.Pressed:
							
							if (!GameStarted)//Only register a touch.
							{
								if (startcounter >= 30)
								{
									StartGame();
								}
							}else
							{
								if (checkword.Length == 0)
								{
									
									int x2 = Convert.ToInt32(touch.Position.X / ScalingFactor.X) / 60;
									int y2 = (Convert.ToInt32(touch.Position.Y / ScalingFactor.Y)- 230) / 60;
									
									Rectangle r1 = new Rectangle(Convert.ToInt32(touch.Position.X  / ScalingFactor.X), Convert.ToInt32(touch.Position.Y / ScalingFactor.Y), 1, 1);
									var q2 = gems.Where(p => p.rect.Intersects(r1) && p.Selected == false).FirstOrDefault();
									
									if (q2 != null)
									{
										if (q2.stage != "8" && q2.stage != "10" && q2.stage != "9")
										{
											checkword = q2.Letter;
											int newpoints = q2.points;
										
											if (map.tileMap[x2, y2] == 4)
											{
												newpoints *= 2;
											}
											if (map.tileMap[x2, y2] == 5)
											{
												newpoints *= 3;
											}
											
											if (map.tileMap[x2, y2] == 3)
											{
												multiplier += 1;//multiplier as just 1 point per jump over
											}
                                            
											if (map.tileMap[x2, y2] == 6)
											{
												multiplier += 2;
											}
											
											selectedPoints += newpoints;
											q2.Selected = true;
											if (LastSelected != null)
											{
												Line line2 = new Line();
												line2.start = LastSelected.CurrentPosition + new Vector2(30, 30);
												line2.end = q2.CurrentPosition + new Vector2(30, 30);
												lines.Add(line2);
											}
											LastSelected = q2;
										}
									}
								}

							}
							break;
							
					}
					
				}
			}
			
		}
		
		private bool isOneAway(Gem g)
		{
			if (LastSelected == null)
			{
				return true;
			}
			if(g.Position.Y == LastSelected.Position.Y && g.Position.X == LastSelected.Position.X +1)
				return true;
				else if(g.Position.Y == LastSelected.Position.Y && g.Position.X == LastSelected.Position.X-1)
					return true;
				else if(g.Position.Y ==LastSelected.Position.Y +1&& g.Position.X == LastSelected.Position.X +1)
                      return true;
                                                 else if(g.Position.Y == LastSelected.Position.Y -1 && g.Position.X == LastSelected.Position.X +1)
                                                        return true;
                                                else if(g.Position.Y == LastSelected.Position.Y -1 && g.Position.X == LastSelected.Position.X -1)
                                                      return true;
                                                else if(g.Position.Y == LastSelected.Position.Y +1 && g.Position.X == LastSelected.Position.X)
													return true;
                                                     else if(g.Position.Y ==LastSelected.Position.Y -1 && g.Position.X == LastSelected.Position.X)
                                                         return true;
                                                     else if(g.Position.Y ==LastSelected.Position.Y +1  && g.Position.X == LastSelected.Position.X -1)
                                                        return true;
													else
					return false;
		}
	}
}
