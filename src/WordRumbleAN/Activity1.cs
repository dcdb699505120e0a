/*
 * Hosts the game inside an Android activity. It reads the game id from the launching intent,
 * applies one asset font to the title screen's text views and keeps many of those views in static
 * fields. It then builds Game1 with that id, puts the game's window where the layout's GameWindow
 * view was and starts the game. Game.Activity is set before any view or game is created.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Microsoft.Xna.Framework;
using System;
using Android.Views;
using System.IO.IsolatedStorage;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using System.Web.Services.Protocols;
using System.Web.Services;
using System.Xml.Serialization;
using WordRumbleAN.FFWS;
using System.Xml.Serialization.Advanced;
using System.Web.Services.Configuration;
using Microsoft.Xna.Framework.Content;
using WordRumbleAN;
using System.Runtime.Serialization.Json;




namespace WordRumbleAN
{
    /// <summary>
    /// Portrait only, with a single instance. Listing keyboard and orientation changes means those
    /// changes don't recreate the activity.
    /// </summary>
    [Activity(Label = "Word Rumble"
              , AlwaysRetainTaskState = true
              , MainLauncher = false
              , Icon = "@drawable/icon"
              , LaunchMode = Android.Content.PM.LaunchMode.SingleInstance
              , ScreenOrientation = ScreenOrientation.Portrait
              , ConfigurationChanges = Android.Content.PM.ConfigChanges.Keyboard | Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation
        )]
    public class Activity1 : AndroidGameActivity
    {
        /// <summary>
        /// These statics are filled in OnCreate: they stay null until it runs and are replaced each
        /// time it runs.
        /// </summary>
        public static LinearLayout brdCarrot;
        public static LinearLayout brdInstructions;
        public static LinearLayout stkStars1;
        public static TextView txtRemaining;
        public static TextView txtStars1;
        public static TextView txtStars2;
        public static TextView txtStars3;
        public static TextView txtScore;
        public static TextView txtGameMovesTime;
        public static TextView txtCarots;
        public static TextView txtInstructions;
        public static ImageButton imgButton;

        /// <summary>
        /// Settings kept in the assembly's isolated user store.
        /// </summary>
        IsolatedStorageSettings userSettings = new IsolatedStorageSettings(IsolatedStorageFile.GetUserStoreForAssembly());
        Service1 ws = new Service1();

        protected override void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);
            // A launch without a GameID extra plays game 1.
            string gameID = Intent.GetStringExtra("GameID") ?? "1";
            Game.Activity = this;

            SetContentView(Resource.Layout.TitleScreen);

            View placeholder = this.FindViewById<View>(Resource.Id.GameWindow);


            // Each text view below that gets this font must exist in the TitleScreen layout,
            // because a missing id gives null and SetTypeface then throws.
            Typeface font = Typeface.CreateFromAsset(this.Assets, "fonts/COPRGTB.TTF");
            txtScore = FindViewById<TextView>(Resource.Id.Layout1_ScoreText);
            txtScore.SetTypeface(font, TypefaceStyle.Normal);

            txtRemaining = FindViewById<TextView>(Resource.Id.Layout1_GameLetterCountText);
            txtRemaining.SetTypeface(font, TypefaceStyle.Normal);

            txtStars1 = FindViewById<TextView>(Resource.Id.Layout1_CompletionPercent);

            imgButton = (ImageButton)FindViewById(Resource.Id.Layout1_StartButton);


            // Only the version label is optional: any failure while finding or styling it is
            // swallowed.
            try
            {
                TextView version = FindViewById<TextView>(Resource.Id.Version);
                version.SetTypeface(font, TypefaceStyle.Normal);
            }
            catch { }

            TextView Time = FindViewById<TextView>(Resource.Id.Layout1_TimeText);
            Time.SetTypeface(font, TypefaceStyle.Normal);

            TextView Stars = FindViewById<TextView>(Resource.Id.Layout1_StarText);
            Stars.SetTypeface(font, TypefaceStyle.Normal);

            TextView Moves = FindViewById<TextView>(Resource.Id.Layout1_MoveText);
            Moves.SetTypeface(font, TypefaceStyle.Normal);


            txtStars2 = FindViewById<TextView>(Resource.Id.Layout1_WonderfulPercent);
            txtStars3 = FindViewById<TextView>(Resource.Id.Layout1_ExcellentPercent);
            txtStars1.SetTypeface(font, TypefaceStyle.Normal);
            txtStars2.SetTypeface(font, TypefaceStyle.Normal);
            txtStars3.SetTypeface(font, TypefaceStyle.Normal);

            this.FindViewById<TextView>(Resource.Id.Star2_Title).SetTypeface(font, TypefaceStyle.Normal);
            this.FindViewById<TextView>(Resource.Id.Star1_Title).SetTypeface(font, TypefaceStyle.Normal);
            this.FindViewById<TextView>(Resource.Id.Star0_Title).SetTypeface(font, TypefaceStyle.Normal);

            txtGameMovesTime = FindViewById<TextView>(Resource.Id.Layout1_GameTimeMovesText);
            txtGameMovesTime.SetTypeface(font, TypefaceStyle.Normal);

            txtCarots = FindViewById<TextView>(Resource.Id.Layout1_UserCarrots);
            txtCarots.SetTypeface(font, TypefaceStyle.Normal);

            txtInstructions = FindViewById<TextView>(Resource.Id.layout1_HelpTutorial);
            txtInstructions.SetTypeface(font, TypefaceStyle.Normal);


            brdCarrot = FindViewById<LinearLayout>(Resource.Id.Layout1_TopStatus);
            brdInstructions = FindViewById<LinearLayout>(Resource.Id.layout1_statusMoveTime);

            stkStars1 = FindViewById<LinearLayout>(Resource.Id.Layout1_LeftStatus);


            this.FindViewById<TextView>(Resource.Id.Layout1_TimeText).SetTypeface(font, TypefaceStyle.Normal);


            Game1 game = new Game1(gameID);


            // The game window replaces the placeholder at the same index, so it takes the
            // placeholder's spot in the parent layout. The index must be read before RemoveView,
            // or it would no longer point at the placeholder's slot.
            ViewGroup parent = (ViewGroup)placeholder.Parent;

            int index = parent.IndexOfChild(placeholder);
            parent.RemoveView(placeholder);
            parent.AddView(game.Window, index);
            // The game starts only after its window is in the view tree.
            game.Run();

        }
        protected void onStop()
        {
        }
    }
}
