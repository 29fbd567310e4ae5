/*
 * One comment of a post, as the view shows it. DeleteCommand asks the owning Post to remove it, so
 * Post must be set before the command runs; the post then updates its lists and the feed's caches.
 */
using System;
using Cirrious.MvvmCross.ViewModels;

namespace Client.UI.Portable.ViewModels
{
    public class CommentViewModel : MvxViewModel
    {
        public CommentViewModel()
        {
            DeleteCommand = new MvxCommand(Delete);
        }

        public PostViewModel Post { get; set; }

        public string Id { get; set; }

        public string PostId { get; set; }

        public string Author { get; set; }

        public DateTime Date { get; set; }

        public string Data { get; set; }

        public MvxCommand DeleteCommand { get; private set; }

        private void Delete()
        {
            Post.RemoveComment(this);
        }
    }
}
