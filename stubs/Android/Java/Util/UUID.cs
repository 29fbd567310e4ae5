// Stand-in for java.util.UUID of the Android binding: a UUID from its two 64-bit halves, printed as Java does.
namespace Java.Util
{
    public sealed class UUID : Java.Lang.Object
    {
        public UUID(long mostSigBits, long leastSigBits)
        {
            MostSignificantBits = mostSigBits;
            LeastSignificantBits = leastSigBits;
        }

        public long MostSignificantBits { get; }

        public long LeastSignificantBits { get; }

        public override string ToString()
        {
            var hi = MostSignificantBits.ToString("x16");
            var lo = LeastSignificantBits.ToString("x16");
            return hi.Substring(0, 8) + "-" + hi.Substring(8, 4) + "-" + hi.Substring(12, 4) + "-" + lo.Substring(0, 4) + "-" + lo.Substring(4);
        }
    }
}
