/*
 * Feeds a list of levels to a grid, one cell per level. A locked level shows a lock image in place
 * of its number, and each cell shows 0 to 3 star images from its StarsEarned value. The adapter
 * keeps the list reference it is given, and item ids are simply positions.
 */
using System.Collections.Generic;
using System.IO.IsolatedStorage;

using Android.OS;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

using WordRumbleAN.FFWS;

namespace WordRumbleAN
{
    class LevelAdapter : BaseAdapter<Level>
    {
        Activity context;
        List<Level> items;

        public LevelAdapter(Activity context, List<Level> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }

        public override Level this[int position]
        {
            get { return items[position]; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            Level item = items[position];
            View view = convertView;

            // A recycled convertView keeps the visibility settings of the level it last showed.
            // Each branch below therefore sets the label and lock together, and every star case
            // sets all three star images.
            if (view == null) // no view to re-use, create new
            {
               view = context.LayoutInflater.Inflate(Resource.Layout.levelItem, null);
            }
            
            view.FindViewById<TextView>(Resource.Id.txtlevel).Text = item.ID;
            if (item.Locked)
            {
                view.FindViewById<TextView>(Resource.Id.txtlevel).Visibility = ViewStates.Gone;
                view.FindViewById<ImageView>(Resource.Id.imgLock).Visibility = ViewStates.Visible;
            }
            else{
                view.FindViewById<TextView>(Resource.Id.txtlevel).Visibility = ViewStates.Visible;
                view.FindViewById<ImageView>(Resource.Id.imgLock).Visibility = ViewStates.Gone;
            }
           // At zero stars the first star is Invisible, so it keeps its space in the cell, while
           // the other two are Gone. A StarsEarned value outside 0–3 matches no branch and leaves
           // the star images as the inflated or recycled view had them.
           if (item.StarsEarned == 0)
            {
                view.FindViewById<ImageView>(Resource.Id.star1).Visibility = ViewStates.Invisible;
                view.FindViewById<ImageView>(Resource.Id.star2).Visibility = ViewStates.Gone;
                view.FindViewById<ImageView>(Resource.Id.star3).Visibility = ViewStates.Gone;
            }

            if (item.StarsEarned == 1)
            {
                view.FindViewById<ImageView>(Resource.Id.star1).Visibility = ViewStates.Visible;
                view.FindViewById<ImageView>(Resource.Id.star2).Visibility = ViewStates.Gone;
                view.FindViewById<ImageView>(Resource.Id.star3).Visibility = ViewStates.Gone;
            }

            if (item.StarsEarned == 2)
            {
                view.FindViewById<ImageView>(Resource.Id.star1).Visibility = ViewStates.Visible;
                view.FindViewById<ImageView>(Resource.Id.star2).Visibility = ViewStates.Visible;
                view.FindViewById<ImageView>(Resource.Id.star3).Visibility = ViewStates.Gone;
            }
            if (item.StarsEarned == 3)
            {
                view.FindViewById<ImageView>(Resource.Id.star1).Visibility = ViewStates.Visible;
                view.FindViewById<ImageView>(Resource.Id.star2).Visibility = ViewStates.Visible;
                view.FindViewById<ImageView>(Resource.Id.star3).Visibility = ViewStates.Visible;
            }
            return view;
        }
        
        public override int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// The id is the position; LevelSelect turns it back into a level id by adding one.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
    }
}
