// Stand-in for Android.Resource: the few framework ids that the stand-in's own views carry.
namespace Android
{
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Button1 = 16908313;
            public const int Button2 = 16908314;
            public const int Button3 = 16908315;
            public const int Content = 16908290;
            public const int Home = 16908332;
            public const int Message = 16908299;
            public const int Title = 16908310;
        }
    }
}
