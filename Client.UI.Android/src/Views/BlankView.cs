using Android.OS;
using Android.Views;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Android.Views
{
    /// <summary>
    /// A page with nothing to show: the blank page and content that no reader opens
    /// </summary>
    public class BlankView : PageView<PageViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState, Resource.Layout.EmptyPageView);
        }
    }
}
