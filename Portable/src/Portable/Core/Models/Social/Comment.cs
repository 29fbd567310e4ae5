/*
 * A comment linked to a post by PostId, with an author User, a long Date, string Data and a
 * Deleted flag.
 */
namespace Portable.Core.Models.Social
{
    public class Comment
    {
        public string Id { get; set; }

        public string PostId { get; set; }

        public User Author { get; set; }

        public long Date { get; set; }

        public string Data { get; set; }

        public bool Deleted { get; set; }
    }
}
