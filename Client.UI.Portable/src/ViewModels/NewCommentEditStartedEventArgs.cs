/*
 * Event arguments that hand one PostViewModel to handlers; the post can be replaced later.
 */
using System;

namespace Client.UI.Portable.ViewModels
{
    public class NewCommentEditStartedEventArgs : EventArgs
    {
        public NewCommentEditStartedEventArgs(PostViewModel post)
        {
            Post = post;
        }

        public PostViewModel Post { get; set; }
    }
}
