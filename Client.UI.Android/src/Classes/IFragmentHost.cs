/*
 * Lets an implementer expose and replace the fragment it currently shows.
 */
using Android.App;

namespace Client.UI.Android.Classes
{
    public interface IFragmentHost
    {
        Fragment CurrentFragment { get; set; }
    }
}
