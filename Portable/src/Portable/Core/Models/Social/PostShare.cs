/*
 * Names the target of a share by its GroupId and UserId strings.
 */
namespace Portable.Core.Models.Social
{
    public class PostShare
    {
        public string GroupId { get; set; }

        public string UserId { get; set; }
    }
}
