/*
 * Declares a bundle version signature model with no members yet.
 */
namespace Portable.Core.Models
{
    public class BundleVersionSignature
    {
    }
}
