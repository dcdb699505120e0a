/*
 * Lists every stored level in a grid sorted by numeric id. Tapping an unlocked level opens its
 * details screen and closes this one; tapping a locked level does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using WordRumbleAN.FFWS;

namespace WordRumbleAN
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Label = "Select A Level")]
    public class LevelSelect : Activity
    {
        List<FFWS.Level> sorted;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.LevelSelect);
            Objects.LevelFile lfile = new Objects.LevelFile();
            // Sorting on the numeric value puts "10" after "9" instead of after "1".
            sorted = lfile.levels.OrderBy(p => System.Convert.ToInt32(p.ID)).ToList();
            LevelAdapter adapter = new LevelAdapter(this,sorted);
            GridView gv =FindViewById<GridView>(Resource.Id.gridView);
            gv.Adapter = adapter;
            gv.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(gv_ItemClick);
        }

        void gv_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The item id is the grid position, so position 0 maps to level "1". This matches only
            // while the sorted ids run 1, 2, 3… with no gaps.
            long id= e.Id +1;
            WordRumbleAN.FFWS.Level level = sorted.Where(p => p.ID == id.ToString()).FirstOrDefault();
                if(!level.Locked)
                {
                var intent = new Intent(this, typeof(LevelAbout));
                intent.PutExtra("GameID",id.ToString());
                this.StartActivity(intent);
                Finish();
                }
        }
    }
}
