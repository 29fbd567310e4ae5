/*
 * Content kind of a bundle file, with Unknown as the zero default.
 */
namespace Client.BundleServices.Portable.Enums
{
    public enum BundleFileContentType
    {
        Unknown = 0,
        Pdf = 1,
        Html = 2
    }
}
