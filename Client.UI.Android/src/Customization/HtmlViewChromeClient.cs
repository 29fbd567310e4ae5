/*
 * Web chrome client that reports load progress on a progress bar and shows a page's custom view,
 * such as fullscreen video, in a separate frame. OnShowCustomView hides the content layout and
 * action bar, fills the video frame with the given view, and locks navigation. OnHideCustomView
 * undoes those steps, then tells the web view through the saved callback that the view is hidden.
 * The activity must be a MainView, since both methods cast it to lock and unlock navigation.
 */
using Android.App;
using Android.Media;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Client.UI.Android.Views;

namespace Client.UI.Android.Customization
{

    public class HtmlViewChromeClient : WebChromeClient,MediaPlayer.IOnCompletionListener
    {
        private readonly ProgressBar _progressBar;
        private readonly Activity _activity;
        private readonly FrameLayout _videoView;
        private readonly RelativeLayout _contentView;
        private View _view;
        private ICustomViewCallback _callback;
       
        private StatusBarVisibility _originalSystemUiVisibility;

        public HtmlViewChromeClient(ProgressBar progressBar, Activity activity, FrameLayout videoView, RelativeLayout contentView)
        {
            _progressBar = progressBar;
            _activity = activity;
            _videoView = videoView;
            _contentView = contentView;
        }

        public override void OnProgressChanged(WebView view, int newProgress)
        {
            if (_progressBar != null)
            {
                _progressBar.Progress = newProgress;
                // At 100 the bar is hidden; nothing in this class makes it visible again.
                if (newProgress == 100)
                {
                    _progressBar.Visibility = ViewStates.Invisible;
                }
            }
        }
        public void OnCompletion(MediaPlayer mp)
        {
            mp.Release();
        } 

       

        public override void OnShowCustomView(View view, ICustomViewCallback callback)
        {   
            if (_activity == null || _videoView == null)
                return;


           
          
            _view = view;
            _callback = callback;
            _contentView.Visibility=  ViewStates.Gone;
            _videoView.Visibility = ViewStates.Visible;
            _videoView.AddView(_view, new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            _activity.ActionBar.Hide();
            ((MainView)_activity).LockNavigation();
        }

        public override void OnHideCustomView()
        {
           
            _activity.ActionBar.Show();
            ((MainView)_activity).UnlockNavigation();
            _videoView.RemoveView(_view);
            _videoView.Visibility =  ViewStates.Gone;
            _contentView.Visibility=  ViewStates.Visible;

            
            // The callback is cleared after use, so a second hide does not notify it twice.
            if (_callback != null)
            {
                _callback.OnCustomViewHidden();
                _callback = null;
            }
        }
    }
}
