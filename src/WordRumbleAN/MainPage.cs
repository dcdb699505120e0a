/*
 * Launcher screen. OnCreate loads the word lists from assets. If the level store is empty, it
 * builds it from the web service and resets all settings. Otherwise it removes repeated levels,
 * saves, and starts an asynchronous level request whose completion appends the returned levels
 * with lock states and saves again. It also shows progress and the star total, toggles sound, and
 * opens level select.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Linq;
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
    [Activity(Label = "Word Rumble", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Icon = "@drawable/icon", MainLauncher = true)]
    public class MainPage : Activity
    {
        IsolatedStorageSettings userSettings = new IsolatedStorageSettings(IsolatedStorageFile.GetUserStoreForAssembly());
        /// <summary>
        /// The service proxy offers a blocking GetLevels, used on first run, and GetLevelsAsync,
        /// whose result arrives through the GetLevelsCompleted event wired in OnCreate.
        /// </summary>
        Service1 ws = new Service1();
        List<FFWS.Level> Levels;
        
        bool Sound;
        int lastlevel;

        Button btnSound;
        Level LastFinishedLevel;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.Mainpage);
            WordRumble.Classes.Words.LoadWords(LoadFiles());
            btnSound = FindViewById<Button>(Resource.Id.btnsound);
            btnSound.Click += new EventHandler(btnSound_Click);
            try
            {
                ws.GetLevelsCompleted += new GetLevelsCompletedEventHandler(ws_GetLevelsCompleted);
                Objects.LevelFile lf = new Objects.LevelFile();
                // On this first-run path Levels stays null and no asynchronous request is made, so
                // the completion handler is not triggered by this launch.
                if (lf.levels.Count <=0)
                {
                    CreateSettings();
                }
                else
                {
                   // Distinct drops entries that are equal under Level's own equality, and the
                   // cleaned list replaces the stored one before anything else reads it.
                   Levels=lf.levels.Distinct().ToList();
                   lf.levels = Levels;
                   lf.Save();
                    lastlevel = lf.levels.Count();
                    // The stored level count goes as the first argument, so 20 stored levels send
                    // "20".
                    ws.GetLevelsAsync(lastlevel.ToString(),"false");
                    
                   
                }
                
                lastlevel = lf.levels.Count;
                
                // A "Sound" setting that was never saved falls to the catch, which rebuilds the
                // level store and resets every setting as on a first run. Other failures are not
                // taken for a first run.
                Sound = (bool)userSettings["Sound"];
                if (Sound)
                {
                    btnSound.Text = "Sound: On";
                }
                else
                {
                    btnSound.Text = "Sound: Off";
                }
            }
            catch (KeyNotFoundException)
            {
                CreateSettings();
            }
            Typeface tfont = Typeface.CreateFromAsset(Assets, "fonts/COPRGTB.TTF");
            // Levels is null after a first run, so the progress label keeps its layout text until
            // a later launch.
            if (Levels != null)
            {
                lastlevel = Levels.Count;
                // The label shows the highest numeric id with any stars, not a count. Stars on
                // levels 1, 2 and 5 of 30 display "Levels Completed: 5/30".
                LastFinishedLevel = Levels.Where(p => p.StarsEarned > 0).OrderByDescending(i => System.Convert.ToInt32(i.ID)).FirstOrDefault();
                if (LastFinishedLevel == null)
                {
                    FindViewById<TextView>(Resource.Id.txtlevels).Text = "Levels Completed: 0/" + Levels.Count().ToString();
                }
                else
                {
                    FindViewById<TextView>(Resource.Id.txtlevels).Text = "Levels Completed: " + LastFinishedLevel.ID + "/" + Levels.Count().ToString();
                }

            }
            // CreateSettings has set "Stars" to 0 by this point on a first run.
            FindViewById<TextView>(Resource.Id.lbltitlestars).Text = "Stars: " + userSettings["Stars"].ToString();
            Button button = FindViewById<Button>(Resource.Id.btnplay);
                button.Click += new EventHandler(button_Click);
                
                FindViewById<TextView>(Resource.Id.txtlevels).SetTypeface(tfont, TypefaceStyle.Normal);
                FindViewById<TextView>(Resource.Id.lbltitlestars).SetTypeface(tfont, TypefaceStyle.Normal);
                
                button.SetTypeface(tfont, TypefaceStyle.Normal);
                btnSound.SetTypeface(tfont, TypefaceStyle.Normal);
        }

        /// <summary>
        /// When the request fails, nothing changes. Otherwise each returned level is unlocked only
        /// if its id is exactly one past the last level with stars, and every returned level is
        /// locked when none has stars. The list is then saved and the label recounted.
        /// </summary>
        void ws_GetLevelsCompleted(object sender, GetLevelsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                foreach (FFWS.Level item in e.Result)
                {
                    if (LastFinishedLevel != null)
                    {
                        if (System.Convert.ToInt32(item.ID) == System.Convert.ToInt32(LastFinishedLevel.ID) + 1)
                        {
                            item.Locked = false;
                        }
                        else
                        {
                            item.Locked = true;
                        }
                    }
                    else
                    {
                        item.Locked = true;
                    } 
 
                    Levels.Add(item);
                }

                new Objects.LevelFile() { levels = Levels }.Save();
                if (LastFinishedLevel == null)
                {
                    FindViewById<TextView>(Resource.Id.txtlevels).Text = "Levels Completed: 0/" + Levels.Count().ToString();
                }
                else
                {
                    FindViewById<TextView>(Resource.Id.txtlevels).Text = "Levels Completed: " + LastFinishedLevel.ID + "/" + Levels.Count().ToString();
                }

            }
        }

        /// <summary>
        /// The new sound state is saved at once, so it holds across launches.
        /// </summary>
        void btnSound_Click(object sender, EventArgs e)
        {
            if (Sound)
            {
                Sound = false;
                btnSound.Text = "Sound: Off";
            }
            else
            {
                btnSound.Text = "Sound: On";
                Sound = true;
            }
            userSettings["Sound"] = Sound;
            userSettings.Save();
        }

      
        /// <summary>
        /// This screen does not call Finish, so Back from level select returns here.
        /// </summary>
        void button_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(LevelSelect));
          
        }
        /// <summary>
        /// First-run reset: fetches the full level list, leaves only level "1" unlocked, and sets
        /// the star total to 0, sound to on and the five tool counters to 0 before saving. If the
        /// fetch yields nothing, an empty store is saved and the next launch takes this path again.
        /// </summary>
        private void CreateSettings()
        {
            Objects.LevelFile lf = new Objects.LevelFile();
            lf.levels = loadLevelFile();
            foreach (Level item in lf.levels)
            {
                if (item.ID == "1")
                {
                    item.Locked = false;
                }
                else
                {
                    item.Locked = true;
                }
            }
            lf.Save();
            userSettings["Stars"] = 0;
            userSettings["Sound"] = true;
            Sound = true;
            userSettings["ToolHammer"] = 0;
            userSettings["ToolVert"] = 0;
            userSettings["ToolHorz"] = 0;
            userSettings["ToolBomb"] = 0;
            userSettings["ToolMagic"] = 0;
            userSettings.Save();
        }
        /// <summary>
        /// Any exception from the blocking call is swallowed and yields an empty list.
        /// </summary>
        private List<Level> loadLevelFile()
        {
            List<Level> llevels = new List<Level>();
            try
            {
                llevels=ws.GetLevels("0","true").ToList();
            }
            catch { }
            return llevels;
        }
        /// <summary>
        /// Reads Data/3.txt through Data/10.txt. Each non-empty line is split on single spaces, and
        /// every piece is added lowercased and marked unused. An exception stops the reading and
        /// returns the words gathered so far; if 7.txt fails to open, only the words from files 3
        /// to 6 are kept.
        /// </summary>
        private List<WordRumble.Classes.Word> LoadFiles()
        {
            List<WordRumble.Classes.Word> words = new List<WordRumble.Classes.Word>();
            try
            {
                for (int i = 3; i < 11; i++)
                {

                    using (System.IO.StreamReader reader = new System.IO.StreamReader(Assets.Open("Data/" + i + ".txt")))
                    while (!reader.EndOfStream)
                    {
                        string line = reader.ReadLine();
                        if (line.Length > 0)
                        {
                            string[] lineitems = line.Split(' ');

                            for (int x = 0; x < lineitems.Length; x++)
                            {
                                words.Add(new WordRumble.Classes.Word { word = lineitems[x].ToLower(), used = false });
                            }

                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return words;
        }
    }
}
