/*
 * Holds the fragment currently on screen; its singleton registration lets every page share it.
 */
using Android.App;

namespace Client.UI.Android.Classes
{
    public class FragmentHost : IFragmentHost
    {
        public Fragment CurrentFragment { get; set; }
    }
}
