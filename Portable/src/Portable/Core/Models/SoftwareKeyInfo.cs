/*
 * Declares no members, so its instances hold no data.
 */
namespace Portable.Core.Models
{
    public class SoftwareKeyInfo
    {
    }
}
