using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.FullFragging.Fragments;

namespace Client.UI.Android.Views
{
    /// <summary>
    /// A page of a tab, shown by AndroidPage in the main window's content frame
    /// </summary>
    public class PageView : MvxFragment
    {
        public MainView MainView
        {
            get { return Activity as MainView; }
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState, int layoutResId)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            HasOptionsMenu = true;
            return this.BindingInflate(layoutResId, null);
        }

        /// <summary>
        /// Whether Back may leave the page
        /// </summary>
        public virtual bool ShouldGoBack()
        {
            return true;
        }
    }
}
