// Stand-in for the resource class of MvvmCross's FullFragging library (Cirrious.MvvmCross.Droid.FullFragging):
// the string ids that the app's Resource.UpdateIdValues assigns.
namespace Cirrious.MvvmCross.Droid.FullFragging
{
    public partial class Resource
    {
        public partial class String
        {
            public static int ApplicationName = 0;

            public static int Hello = 0;
        }
    }
}
