/*
 * A post with an author, string Data, long Date and LastUpdate, lists of Comment and PostShare, a
 * ContentBinding, and Deleted and Delivered flags; both lists start null.
 */
using System.Collections.Generic;

namespace Portable.Core.Models.Social
{
    public class Post
    {
        public string Id { get; set; }

        public User Author { get; set; }

        public string Data { get; set; }

        public long Date { get; set; }

        public long LastUpdate { get; set; }

        public List<Comment> Comments { get; set; }

        public List<PostShare> Shares { get; set; }

        public ContentBinding ContentBinding { get; set; }

        public bool Deleted { get; set; }

        public bool Delivered { get; set; }
    }
}
