/*
 * Shows the details of one level before play. The level is looked up by the "GameID" extra in the
 * stored level list, and its number, best score and stars earned fill the labels. A goal text is
 * chosen from its game type, and its instructions are shown when present. Play launches the game
 * activity with the same id and closes this screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using WordRumbleAN.FFWS;

namespace WordRumbleAN
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Label = "My Activity")]
    public class LevelAbout : Activity
    {
        Button btnPlay;
        private string id;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.LevelAbout);
            Typeface tfont = Typeface.CreateFromAsset(Assets, "fonts/COPRGTB.TTF");

            // Without a "GameID" extra, level "1" is shown.
            id = Intent.GetStringExtra("GameID") ?? "1";

            Objects.LevelFile lfile = new Objects.LevelFile();
            List<FFWS.Level> llevels = lfile.levels;

            // Levels are matched on the exact id string, so "01" would not find level "1".
            FFWS.Level level = llevels.FirstOrDefault(p => p.ID == id);

            btnPlay = FindViewById<Button>(Resource.Id.btnplay);
            btnPlay.Click +=new EventHandler(btnPlay_Click);
            FindViewById<TextView>(Resource.Id.txtlevel).Text = "Level: "+id;
            FindViewById<TextView>(Resource.Id.txttitlehighscore).Text = "Best Score: " + level.HighScore.ToString();
            FindViewById<TextView>(Resource.Id.txttitlehighscore).SetTypeface(tfont, TypefaceStyle.Normal);
            FindViewById<TextView>(Resource.Id.txttitlestars).SetTypeface(tfont, TypefaceStyle.Normal);
            FindViewById<TextView>(Resource.Id.txttitlestars).Text = "Stars Earned: " + level.StarsEarned.ToString();
            // Only these four GameType strings set the type and goal labels. Any other value
            // leaves both labels with whatever text the layout gives them.
            switch (level.GameType)
            {
                case "Break":
                    FindViewById<TextView>(Resource.Id.txttiletype).Text = "Game Type: Clear The Board";
                    FindViewById<TextView>(Resource.Id.Textview4).Text = "Remove the black tiles!";
                    break;
                case "Moves":
                        FindViewById<TextView>(Resource.Id.txttiletype).Text = "Game Type: Move Limit";
                        // For move and time limits the goal text quotes the level's Stars1 value
                        // as the score to reach.
                        FindViewById<TextView>(Resource.Id.Textview4).Text = "Get a score of " +level.Stars1+ " or higher before using all of your moves!";
                        break;
                case "Time":
                        FindViewById<TextView>(Resource.Id.txttiletype).Text = "Game Type: Time Limit";
                        FindViewById<TextView>(Resource.Id.Textview4).Text = "Get a score of " + level.Stars1 + " or higher before time runs out!";
                        break;
                case "ToBottom":
                        FindViewById<TextView>(Resource.Id.txttiletype).Text = "Game Type: Eliminate";
                        FindViewById<TextView>(Resource.Id.Textview4).Text = "Remove red tiles by moving them to the bottom of the board!";
                        break;    
            }
            // Instructions of three characters or fewer count as no note, and the label is
            // cleared.
            if (level.Instructions.Length > 3)
                FindViewById<TextView>(Resource.Id.txtnotes).Text = "Note: " + level.Instructions;
            else
                FindViewById<TextView>(Resource.Id.txtnotes).Text = "";

            FindViewById<TextView>(Resource.Id.txttiletype).SetTypeface(tfont, TypefaceStyle.Normal);
            FindViewById<TextView>(Resource.Id.Textview4).SetTypeface(tfont, TypefaceStyle.Normal);
            FindViewById<TextView>(Resource.Id.txtnotes).SetTypeface(tfont, TypefaceStyle.Normal);
            FindViewById<TextView>(Resource.Id.Textview3).SetTypeface(tfont, TypefaceStyle.Normal);
            FindViewById<TextView>(Resource.Id.txtlevel).SetTypeface(tfont, TypefaceStyle.Normal);
            
            btnPlay.SetTypeface(tfont, TypefaceStyle.Normal);
        }
        
        /// <summary>
        /// The same id this screen displayed is passed on, so the game starts the level the player
        /// read about.
        /// </summary>
        void btnPlay_Click(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(Activity1));
            intent.PutExtra("GameID", id);
            this.StartActivity(intent);
            Finish();
        }
    }
}
