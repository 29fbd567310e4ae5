/*
 * An empty class that declares no members and carries no data.
 */
namespace Portable.Core.Models
{
    public class SoftwareKeyData
    {
    }
}
