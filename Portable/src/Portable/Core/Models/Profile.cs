/*
 * An empty class: it declares no members and holds no data.
 */
namespace Portable.Core.Models
{
    public class Profile
    {
    }
}
