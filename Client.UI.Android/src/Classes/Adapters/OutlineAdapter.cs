/*
 * Android list adapter over a fixed array of PDF outline entries. Each row shows the entry's
 * title, indented by three spaces per nesting level with the level capped at 8, next to a
 * one-based page number.
 */
using Com.Pelteno.Pdf;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Client.UI.Android.Classes.Adapters
{
    internal class OutlineAdapter:BaseAdapter
    {
        private readonly Context _context;
        private readonly OutlineItem[] _outline;

        public OutlineAdapter(Context context, OutlineItem[] outline)
        {
            _context = context;
            _outline = outline;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return _outline[position];
        }

        public override long GetItemId(int position)
        {
            // The row id is simply the position, so ids change when the array changes.
            return position;
        }

        /// <summary>
        /// A recycled row is reused as it is; a new row is inflated with no parent, and its text is
        /// set again on every call.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
                convertView = inflater.Inflate(Resource.Layout.ItemListOutlineView, null);
            }

            OutlineItem outline = (OutlineItem) GetItem(position);
            // The cap limits the indent to 24 spaces; for example, a level of 11 is treated as 8.
            int level = outline.Level;
            if (level > 8)
                level = 8;
            string indent = "";
            for (int i = 0; i < level; i++)
            {
                indent += "   ";
            }

            TextView title = convertView.FindViewById<TextView>(Resource.Id.ItemListOutlineViewTitleTextView);
            title.Text = indent + outline.Title;

            TextView page = convertView.FindViewById<TextView>(Resource.Id.ItemListOutlineViewPageIndexTextView);
            // Outline pages are zero-based, so page 0 is shown as "1".
            page.Text = "" + (outline.Page+1);

            return convertView;
        }

        public override int Count
        {
            get { return _outline.Length; }
        }

    }
}
