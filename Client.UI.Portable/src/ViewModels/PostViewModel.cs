/*
 * One post of the feed, with its comments and commands. FillComments builds the comment list from
 * a server post. AddComment sends a new comment; if sending fails for any reason other than a bad
 * request, the comment goes into the feed's cache with a flag and is still shown. Removing a
 * comment or the post updates this model's lists first and the feed's caches after. Index and
 * every command depend on Feed, which must be set before they are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.ViewModels;
using Client.Core.Portable.Exceptions;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Models;
using Client.UI.Portable.Interfaces.Converters;
using Portable.Core.Models.Social;
using Portable.Localization;

namespace Client.UI.Portable.ViewModels
{
    /// <summary>
    /// A post of the feed with its comments. A comment that cannot be sent waits in the feed's cache.
    /// </summary>
    public class PostViewModel : BaseViewModel
    {
        /// <summary>
        /// The number of newest comments that PreviewComments returns.
        /// </summary>
        private const int PreviewCommentsCount = 2;

        private readonly ICommentConverter _commentConverter;
        private bool _isSelected;
        private string _newCommentData = string.Empty;

        public PostViewModel(ICommentConverter commentConverter)
        {
            _commentConverter = commentConverter;
            AllComments = new List<CommentViewModel>();
            AddCommentCommand = new MvxCommand(AddComment, CanAddComment);
            StartNewCommentCommand = new MvxCommand(StartNewComment);
            DeleteCommand = new MvxCommand(Delete, () => IsMine);
            // Both can-execute checks read IsMine and Binding at the moment they are evaluated;
            // nothing in this class raises CanExecuteChanged when those properties change.
            NavigateToBindingCommand = new MvxCommand(NavigateToBinding, () => Binding != null);
        }

        public FeedViewModel Feed { get; set; }

        public string Id { get; set; }

        public string Author { get; set; }

        public bool IsMine { get; set; }

        public DateTime Date { get; set; }

        public DateTime LastUpdateDate { get; set; }

        public string Data { get; set; }

        /// <summary>
        /// The content that the post is bound to
        /// </summary>
        public string Uri { get; set; }

        public PostBinding Binding { get; set; }

        public bool IsInTheSelfResource { get; set; }

        public string SharedTo { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public int Index
        {
            // Returns -1 once the post has been removed from the feed.
            get { return Feed.Posts.IndexOf(this); }
        }

        public List<CommentViewModel> AllComments { get; private set; }

        public List<CommentViewModel> PreviewComments
        {
            // Example: with 5 comments, Skip(3) returns the last two. With 1 comment, Math.Max
            // keeps the skip at 0 and that single comment is returned.
            get { return AllComments.Skip(Math.Max(0, AllComments.Count - PreviewCommentsCount)).ToList(); }
        }

        public void FillComments(Post post)
        {
            // Deleted comments are dropped and the rest are sorted oldest first. A post whose
            // Comments is null gives an empty list. This method replaces the list without raising
            // any change notification.
            AllComments = (post.Comments ?? new List<Comment>())
                .Where(c => !c.Deleted)
                .OrderBy(c => c.Date)
                .Select(c => _commentConverter.ToViewModel(this, c))
                .ToList();
        }

        private void RaiseCommentsChanged()
        {
            // AllComments is replaced rather than changed in place, so both properties are raised
            // for bindings to pick up the new list.
            RaisePropertyChanged(() => AllComments);
            RaisePropertyChanged(() => PreviewComments);
        }

        public event EventHandler<NewCommentEditStartedEventArgs> NewCommentEditStarted;

        public MvxCommand StartNewCommentCommand { get; private set; }

        /// <summary>
        /// The event args carry this post, so a listener knows which post the editor belongs to.
        /// </summary>
        private void StartNewComment()
        {
            var handler = NewCommentEditStarted;
            if (handler != null)
                handler(this, new NewCommentEditStartedEventArgs(this));
        }

        public string NewCommentData
        {
            get { return _newCommentData; }
            set
            {
                _newCommentData = value;
                RaisePropertyChanged(() => NewCommentData);
                AddCommentCommand.RaiseCanExecuteChanged();
            }
        }

        public MvxCommand AddCommentCommand { get; private set; }

        private bool CanAddComment()
        {
            return !string.IsNullOrEmpty(NewCommentData);
        }

        private async void AddComment()
        {
            var comment = new Comment
            {
                PostId = Id,
                Author = Feed.Me,
                Data = NewCommentData,
                Date = UnixTimeHelper.GetNowTime()
            };
            // The input is cleared before sending. Through the setter this also disables
            // AddCommentCommand, so the same text cannot be sent twice while the request is
            // running.
            NewCommentData = string.Empty;

            try
            {
                // The comment returned by the server replaces the local one, and that returned
                // copy is the one cached and shown.
                comment = await Feed.SendCommentToServer(comment);
                Feed.AddCommentInPostCache(comment, false);
            }
            catch (HttpBadRequestException ex)
            {
                // the post has been deleted on the server
                HandleError(ex, ErrorMessages.AtCommentAdding);
                // After a bad request the comment is neither cached nor added to the list.
                return;
            }
            catch (Exception)
            {
                // Any other failure caches the local comment with the flag set to true, unlike the
                // success path, and the comment is still appended below.
                Feed.AddCommentInPostCache(comment, true);
            }

            // A new list with the comment appended is built instead of adding in place, so the
            // reference changes and bindings see a new value.
            AllComments = AllComments.Concat(new[] {_commentConverter.ToViewModel(this, comment)}).ToList();
            RaiseCommentsChanged();
        }

        public void RemoveComment(CommentViewModel comment)
        {
            // Removal is by reference, so only this exact view model is dropped even if comment
            // ids repeat.
            AllComments = AllComments.Where(c => c != comment).ToList();
            RaiseCommentsChanged();
            // After the displayed list is updated, the comment is removed from the post's cache
            // and then recorded in the deleted-comments cache.
            Feed.DeleteCommentInPostCache(comment.Id, Id);
            Feed.AddDeletedCommentCache(comment.Id, Id);
        }

        public MvxCommand DeleteCommand { get; private set; }

        private void Delete()
        {
            // The post is removed from Feed.Posts before its id leaves the cache. From then on,
            // Index returns -1.
            Feed.Posts.Remove(this);
            Feed.DeletePostInCache(Id);
        }

        public MvxCommand NavigateToBindingCommand { get; private set; }

        private void NavigateToBinding()
        {
            // The post is selected before the binding event is raised, so a listener of that event
            // sees this post as Feed.SelectedPost.
            Feed.SelectedPost = this;
            Feed.RaiseBindingNavigated(Binding);
        }
    }
}
