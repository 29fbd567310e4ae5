// Stand-in for the resource class of the Chance UserInteraction plug-in (Chance.MvvmCross.Plugins.UserInteraction.Droid):
// the string id that the app's Resource.UpdateIdValues assigns.
namespace Chance.MvvmCross.Plugins.UserInteraction.Droid
{
    public partial class Resource
    {
        public partial class String
        {
            public static int library_name = 0;
        }
    }
}
