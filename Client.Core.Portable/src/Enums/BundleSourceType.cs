/*
 * Kinds of bundle source; members take the values 0 to 6 in order.
 */
namespace Client.Core.Portable.Enums
{
    public enum BundleSourceType
    {
        Pelteno,
        Zip,
        Zip2,
        Service,
        Content,
        Assert,
        Package
    }
}
