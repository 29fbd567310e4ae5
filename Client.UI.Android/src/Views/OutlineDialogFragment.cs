/*
 * Shows a PDF document's outline in a dialog list. A progress bar is visible while the outline is
 * fetched from the core on a worker thread. If the document has no outline, a message replaces the
 * list. Picking an entry sends the target fragment an intent carrying a page number or a link
 * under OutlineRequest, then dismisses the dialog.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Client.UI.Android.Classes.Adapters;
using Com.Pelteno.Pdf;
using System.Threading.Tasks;

namespace Client.UI.Android.Views
{
    public class OutlineDialogFragment : DialogFragment
    {
        /// <summary>
        /// Request code the target fragment receives in OnActivityResult to recognise an outline
        /// result.
        /// </summary>
        public const int OutlineRequest = 1;

        private PeltenoPDFCore _core;
        private OutlineItem[] _outline;
        private ListView _outlineListView;
        private ProgressBar _progressBar;
        private TextView _textView;

        public OutlineDialogFragment(PeltenoPDFCore core)
        {
            _core = core;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var root = Activity.LayoutInflater.Inflate(Resource.Layout.OutlineView, null);
            _outlineListView = root.FindViewById<ListView>(Resource.Id.OutlineViewListView);
            _progressBar = root.FindViewById<ProgressBar>(Resource.Id.OutlineViewProgressBar);
            _textView = root.FindViewById<TextView>(Resource.Id.OutlineViewTextView);
            // Only the progress bar is visible until loading decides between the list and the
            // no-outline message.
            _outlineListView.Visibility = ViewStates.Invisible;
            _textView.Visibility = ViewStates.Invisible;
            _progressBar.Visibility = ViewStates.Visible;
            var builder = new AlertDialog.Builder(Activity)
                .SetView(root);
            var dialog = builder.Create();
            // Loading starts after the views are found, so the background task can update them.
            LoadOutline();
            return dialog;
        }

        private void LoadOutline()
        {
            Task.Run(() =>
            {
                // An outline already fetched by this instance is reused instead of being read from
                // the core again.
                if (_outline == null)
                {
                    if (_core.HasOutline)
                    {
                        _outline = _core.GetOutline();
                    }
                    else
                    {
                        Activity.RunOnUiThread(() =>
                        {
                            _outlineListView.Visibility = ViewStates.Invisible;
                            _textView.Visibility = ViewStates.Visible;
                            _progressBar.Visibility = ViewStates.Invisible;
                        });
                    }
                }

                // Also runs when there is no outline; the null check then leaves the no-outline
                // message in place.
                Activity.RunOnUiThread(() =>
                {
                    if (_outline != null)
                    {
                        var adapter = new OutlineAdapter(Activity, _outline);
                        this._outlineListView.Adapter = adapter;
                        _outlineListView.ItemClick += OutlineListViewOnItemClick;
                        _outlineListView.Visibility = ViewStates.Visible;
                        _textView.Visibility = ViewStates.Invisible;
                        _progressBar.Visibility = ViewStates.Invisible;
                    }
                });
            });
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Unsubscribes the list handler and drops the core reference when the fragment is
            // destroyed.
            _outlineListView.ItemClick -= OutlineListViewOnItemClick;
            _core = null;
        }

        private void OutlineListViewOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            // The position indexes _outline directly because the adapter was built from the same
            // array.
            var item = _outline[itemClickEventArgs.Position];
            var intent = new Intent();
            // A page of -1 means the entry has no page. Otherwise the page is sent one higher, so
            // entry page 0 is sent as 1. A link is sent only when there is no page. If an entry
            // has neither, an empty intent is still returned.
            if (item.Page != -1)
            {
                intent.PutExtra("PAGE", item.Page + 1);
            }
            else if (item.Link != null)
            {
                intent.PutExtra("LINK", item.Link);
            }
            TargetFragment.OnActivityResult(OutlineRequest, Result.Ok, intent);
            Dismiss();
        }


    }


}
