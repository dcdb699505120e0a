/*
 * Shows the result of a finished level and records a win. OnCreate reads the "id", "Score" and
 * "Win" extras and loads the stored levels through LevelFile. On a win it unlocks the level whose
 * numeric id is one higher, raises the high score and adds any new stars to the running "Stars"
 * setting, then saves both stores. A timer, picked by star count, later reveals one star image on
 * the UI thread. The three buttons leave this screen for the next level, a replay or the main
 * menu.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

using WordRumbleAN.FFWS;

namespace WordRumbleAN
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Label = "My Activity")]
    public class GameOver : Activity
    {
        private TextView txbScore;
        private TextView txbLevel;
        private TextView txbBestScore;
        private FFWS.Level nextlevel;
        private FFWS.Level level;
        private GEms.Objects.Sounds s;
        private ImageView imgStatus;
        private System.Timers.Timer star1;
        private System.Timers.Timer star2;
        private System.Timers.Timer star3;
        /// <summary>
        /// Each activity instance opens its own settings object on the user store; the "Stars"
        /// total read and written below lives here.
        /// </summary>
        IsolatedStorageSettings userSettings = new IsolatedStorageSettings(IsolatedStorageFile.GetUserStoreForAssembly());
        private string id;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.GameOver);
            FindViewById<ImageView>(Resource.Id.imgstar3).Visibility = ViewStates.Invisible;
            FindViewById<ImageView>(Resource.Id.imgstar2).Visibility = ViewStates.Invisible;
            FindViewById<ImageView>(Resource.Id.imgstar1).Visibility = ViewStates.Invisible;
            
            Typeface tfont = Typeface.CreateFromAsset(Assets, "fonts/COPRGTB.TTF");

            // The three timers differ only in delay (1, 2 or 3 seconds) and in which star image
            // they reveal. Just one of them is started, chosen by the stars earned.
            star1 = new System.Timers.Timer();
            star1.Interval = 1000;
            star1.Elapsed += new System.Timers.ElapsedEventHandler(star1_Elapsed);

            star2 = new System.Timers.Timer();
            star2.Interval = 2000;
            star2.Elapsed += new System.Timers.ElapsedEventHandler(star2_Elapsed);
            
            star3 = new System.Timers.Timer();
            star3.Interval = 3000;
            star3.Elapsed += new System.Timers.ElapsedEventHandler(star3_Elapsed);

            id = Intent.GetStringExtra("id");
            string Score = Intent.GetStringExtra("Score");
            string Win = Intent.GetStringExtra("Win");

            txbBestScore = (TextView)FindViewById(Resource.Id.txtbestscore);
            txbLevel = (TextView)FindViewById(Resource.Id.txtlevel);
            txbScore = (TextView)FindViewById(Resource.Id.txtscore);
            imgStatus = (ImageView)FindViewById(Resource.Id.imgresult);

            txbBestScore.SetTypeface(tfont, TypefaceStyle.Normal);
            txbLevel.SetTypeface(tfont, TypefaceStyle.Normal);
            txbScore.SetTypeface(tfont, TypefaceStyle.Normal);

            Objects.LevelFile lf = new Objects.LevelFile();
            List<FFWS.Level> llevels = lf.levels;

            level = llevels.FirstOrDefault(p => p.ID == id);

            // Convert.ToInt32 turns a null string into 0, so a missing "Score" extra shows and
            // scores as 0.
            int score = System.Convert.ToInt32(Score);

            txbScore.Text = "Score: " + score.ToString();
            txbLevel.Text = "Level: " + id;

            if (Win.ToLower() == "true")
            {
                imgStatus.SetImageResource(Resource.Drawable.smilie);
                // The next level is found by numeric id plus one, formatted back to text, so id
                // "4" looks up "5". When no such level exists, nextlevel stays null and Continue
                // falls back to level select.
                int nextlevelID = System.Convert.ToInt32(id) + 1;
                nextlevel = llevels.FirstOrDefault(p => p.ID == nextlevelID.ToString());
                if (nextlevel != null)
                {
                   nextlevel.Locked = false;
                }
                // The stored high score only ever rises; a lower winning score leaves it
                // unchanged.
                if (level.HighScore < score)
                {
                    level.HighScore = score;
                }

                txbBestScore.Text = "Best Score: " + level.HighScore.ToString();

                int stars = 0;
                // Both thresholds are strict, and any win earns at least one star. With Stars2 =
                // 500 and Stars3 = 900, a score of 700 gives 2 stars and a score of exactly 900
                // also gives 2.
                if (score > level.Stars3)
                {
                    stars = 3;
                    star3.Start();
                }
                else
                    if (score > level.Stars2)
                    {
                        stars = 2;
                        star2.Start();
                    }
                    else
                    {
                        stars = 1;
                        star1.Start();
                    }
                
               // Only the improvement over stars already recorded is added. Earning 3 after an
               // earlier 1 adds 2, while replaying for 2 after 3 adds 0, so the running total
               // never counts a level twice.
               int starsearned = Math.Max(0, stars - level.StarsEarned);

               level.StarsEarned = level.StarsEarned + starsearned;
               userSettings["Stars"] = System.Convert.ToInt32(userSettings["Stars"]) + starsearned;

               // level and nextlevel are elements of llevels, so their edits are already in the
               // list that gets saved here.
               lf.levels = llevels;

               userSettings.Save();
               lf.Save();
            }
            else
            {
                imgStatus.SetImageResource(Resource.Drawable.Sadsmilie);
            }

            Button btnmenu = (Button)FindViewById(Resource.Id.btnmenu);
            Button btnAgain = (Button)FindViewById(Resource.Id.btnreplay);
            Button btncontinue = (Button)FindViewById(Resource.Id.btncontinue);

            btnmenu.SetTypeface(tfont, TypefaceStyle.Normal);
            btnAgain.SetTypeface(tfont, TypefaceStyle.Normal);
            btncontinue.SetTypeface(tfont, TypefaceStyle.Normal);
            
            btnmenu.Click += new EventHandler(btnMenu_Click);

            btnAgain.Click += new EventHandler(btnReplay_Click);
            btncontinue.Click += new EventHandler(btnContinue_Click);
        }
        /// <summary>
        /// nextlevel is only set on a win, so after a loss Continue always opens level select.
        /// Every button handler calls Finish, which keeps this screen off the back stack.
        /// </summary>
        void btnContinue_Click(object sender, EventArgs e)
        {
            if(nextlevel !=null)
            {
            var intent = new Intent(this, typeof(LevelAbout));
            intent.PutExtra("GameID", nextlevel.ID);
            this.StartActivity(intent);
            Finish(); 
            }
            else
            {
                var intent = new Intent(this, typeof(LevelSelect));
                this.StartActivity(intent);
                Finish();

            }
        }
        /// <summary>
        /// Restarts the same level by handing its id to the game activity.
        /// </summary>
        void btnReplay_Click(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(Activity1));
            intent.PutExtra("GameID", id);
            this.StartActivity(intent);
            Finish();
        }

        void btnMenu_Click(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(MainPage));
            this.StartActivity(intent);
            Finish();
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed off the UI thread and repeats by default. Each
        /// handler therefore stops its timer so it fires once, and touches the view only through
        /// RunOnUiThread.
        /// </summary>
        void star3_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            star3.Stop();
            RunOnUiThread(() => FindViewById<ImageView>(Resource.Id.imgstar3).Visibility = ViewStates.Visible);
        }

        void star2_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            star2.Stop();
            RunOnUiThread(() => FindViewById<ImageView>(Resource.Id.imgstar2).Visibility = ViewStates.Visible);
        }

        void star1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            star1.Stop();
            RunOnUiThread(() => FindViewById<ImageView>(Resource.Id.imgstar1).Visibility = ViewStates.Visible);
        }
    }
}
