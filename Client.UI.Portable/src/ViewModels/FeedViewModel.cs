/*
 * Keeps a social feed's post list in step with a local posts cache and a REST social provider.
 * Load holds a one-slot semaphore while it resolves the current user, pushes pending local post
 * deletions and undelivered posts, pulls posts from the server (or the cache when that fails), and
 * builds group and user share targets. It then fills Posts with PostViewModels, saves a merged
 * cache and arms a timer whose ticks run Refresh, which flushes pending comment sends and
 * deletions and fetches posts updated since the newest one shown. The _sendingCommentsToServer
 * flag is shared by these methods: the cache-writing helpers poll it every 100 ms before touching
 * the cache, while the two flush methods return at once when it is set. AddPost builds a Post from
 * the typed text and binding, tries to send it, and keeps it in the list and cache whether the
 * send succeeded or not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;
using Client.Core.Portable.Exceptions;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Models;
using Client.DataProviders.Portable.Interfaces;
using Client.UI.Portable.Classes;
using Client.UI.Portable.Enums;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.Interfaces.Converters;
using Portable.Core.Models.Social;
using Portable.Localization;

namespace Client.UI.Portable.ViewModels
{
    public class FeedViewModel : PageViewModel
    {
        private readonly ISocialProvider _restApiSocialProvider;
        private readonly IPostConverter _postConverter;
        private readonly IObjectToShareConverter _objectToShareConverter;
        private readonly IAppState _appState;
        /// <summary>
        /// Created with one slot, so only one Load body runs at a time. No other method in this
        /// class waits on it.
        /// </summary>
        private readonly SemaphoreSlim _locker;
        /// <summary>
        /// Filled by Load from GetGroupUsers and read by GetPostSharedTo to turn share user ids
        /// into names. A user in several groups is added once per group.
        /// </summary>
        private readonly List<User> _usersCache;
        /// <summary>
        /// Filled by Load from GetGroups and read by GetPostSharedTo to turn share group ids into
        /// names.
        /// </summary>
        private readonly List<Group> _groupsCache;
        /// <summary>
        /// Null until the first Load. Every cache helper checks for null and does nothing before
        /// then.
        /// </summary>
        private IPostsCache _postsCache;
        /// <summary>
        /// Created on the first Start, and disposed and set to null by Stop, so the next Start
        /// builds a new one.
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// Shared busy flag. SendUndeliveredCommentsToServer and SendDeletedCommentsToServer skip
        /// their work while it is set. The Add/Delete cache helpers wait for it to clear and then
        /// set it themselves.
        /// </summary>
        private bool _sendingCommentsToServer;
        private PostViewModel _selectedPost;
        private string _newPostData;
        private PostBinding _newBinding;
        private string _newBindingTitle;
        private PostSharingViewModel _newPostSharing;
        private bool _isPostAdding;
        /// <summary>
        /// Starts false, so ShowLastRefreshErrorCommand can execute before any refresh has run.
        /// </summary>
        private bool _isRefreshSuccess;
        private bool _isRefreshProgress;
        private bool _isVisible;

        /// <summary>
        /// Comes from the server in Load, or from the cache when that fails. It is used as the
        /// author of new and sent posts, and to drop the current user from group member lists.
        /// </summary>
        public User Me { get; private set; }

        public FeedViewModel(ISocialProvider restApiSocialProvider,
            IPostConverter postConverter,
            IObjectToShareConverter objectToShareConverter,
            IAppState appState)
        {
            _restApiSocialProvider = restApiSocialProvider;
            _postConverter = postConverter;
            _objectToShareConverter = objectToShareConverter;
            _appState = appState;
            _locker = new SemaphoreSlim(1);
            _usersCache = new List<User>();
            _groupsCache = new List<Group>();
            Posts = new System.Collections.ObjectModel.ObservableCollection<PostViewModel>();
            // The sharing view model is given this feed as its owner. Load refills its
            // AvailableItems, and AddPost clears its SelectedItems.
            _newPostSharing = new PostSharingViewModel(this);

            // Set through the field rather than the property, because the NewPostData setter calls
            // AddPostCommand.RaiseCanExecuteChanged and that command is only created on the next
            // line.
            _newPostData = string.Empty;
            // Each command pairs an action with a predicate. Property setters later call
            // RaiseCanExecuteChanged on these, so the commands must exist before any of those
            // setters run.
            AddPostCommand = new MvxCommand(AddPost, CanAddPost);
            SelectPostCommand = new MvxCommand<PostViewModel>(SelectPost, CanSelectPost);
            MoveBindingToLinkCommand = new MvxCommand(MoveBindingToLink, CanMoveBindingToLink);
            ClearBindingCommand = new MvxCommand(ClearBinding, CanClearBinding);
            ShowLastRefreshErrorCommand = new MvxCommand(ShowLastRefreshError, CanShowLastRefreshError);
        }

        /// <summary>
        /// A null uri keeps the current Uri. The method returns at once when already loaded.
        /// IsLoaded is set to true only by Start near the end of a successful run, and is reset to
        /// false by the catch, so a failed load is retried on the next call.
        /// </summary>
        public async Task Load(string uri)
        {
            if (IsLoaded)
                return;

            await _locker.WaitAsync();

            try
            {
                IsLoading = true;

                Title = AppStrings.FeedTitle;

                if (uri != null)
                {
                    Uri = uri;
                }

                // A new cache object is built on every load from the feed Uri and the current user
                // name.
                _postsCache = new PostsCache(Uri, _appState.CurrentUserName);

                try
                {
                    Me = await _restApiSocialProvider.GetMe();
                    await _postsCache.SaveMe(Me);
                }
                catch (Exception)
                {
                    // Any failure of GetMe or SaveMe falls back to the user stored by an earlier
                    // load.
                    Me = _postsCache.GetMe();
                }
                // Copied into a list, so the removals and Delivered flags below change the same
                // objects that are saved back later.
                var postModels = (await _postsCache.GetPosts()).ToList();

                //удаляем удаленные пользователем посты
                var deletedPostModels = postModels.Where(x => x.Deleted);
                var removedPostModels = new List<Post>();

                // The try wraps the whole loop, so the first failed DeletePost ends it. For
                // example, with three deleted posts where the second call throws, only the first
                // is removed; the other two stay marked Deleted and are retried on the next load.
                try
                {
                    foreach (var deletedPostModel in deletedPostModels)
                    {
                        // A post that never reached the server only needs to be dropped locally.
                        if (deletedPostModel.Delivered)
                        {
                            await _restApiSocialProvider.DeletePost(deletedPostModel.Id);
                        }
                        removedPostModels.Add(deletedPostModel);
                    }
                }
                catch (Exception)
                {
                }

                if (removedPostModels.Count > 0)
                {
                    foreach (var removedPostModel in removedPostModels)
                    {
                        postModels.Remove(removedPostModel);
                    }
                }

                // Evaluated lazily after the removals above, so posts just removed are not resent.
                var undeliveredPosts = postModels.Where(x => !x.Delivered);

                try
                {
                    foreach (var unsentPost in undeliveredPosts)
                    {
                        // The server copy returned here is not kept. Only the cached object's
                        // Delivered flag is set, after a successful send. The first failure ends
                        // the loop, leaving that post and the later ones undelivered.
                        await SendPostToServer(unsentPost, null);
                        unsentPost.Delivered = true;
                    }
                }
                catch (Exception)
                {
                }

                // Saved before the comment flushes, because DeleteCommentInPostCache reads the
                // posts back from this cache.
                await _postsCache.SavePosts(postModels);
                await SendUndeliveredCommentsToServer();
                await SendDeletedCommentsToServer();

                // Posts is the bound ObservableCollection, so it is changed on the main thread.
                InvokeOnMainThread(() => Posts.Clear());

                IEnumerable<Post> postModelsFromServer = null;

                try
                {
                    // The global feed uses the unfiltered call. Other URIs use the filtered one,
                    // with UnixTimeHelper.Initial as the since value, which is also the starting
                    // value Refresh uses when the list is empty.
                    if (Uri == UriHelper.FeedUri)
                    {
                        postModelsFromServer = await _restApiSocialProvider.GetPosts();
                    }
                    else
                    {
                        postModelsFromServer = await _restApiSocialProvider.GetPostsFiltered(Uri, null, UnixTimeHelper.Initial);
                    }
                    foreach (var post in postModelsFromServer)
                    {
                        post.Delivered = true;
                    }
                }
                catch (Exception)
                {
                }

                // Null here means the server call threw. The cache is then re-read; it now holds
                // what was saved above, minus posts marked deleted.
                if (postModelsFromServer == null)
                {
                    postModelsFromServer = (await _postsCache.GetPosts()).Where(x => !x.Deleted);
                }

                // Drops server posts whose local deletion is still pending, then sorts newest
                // first by Date. The query is lazy and is enumerated again by the display loop and
                // by the final save.
                postModelsFromServer = postModelsFromServer.Where(x => !postModels.Any(p => p.Deleted && p.Id == x.Id)).OrderByDescending(x => x.Date);


                // Share targets are rebuilt from scratch on every load.
                NewPostSharing.AvailableItems.Clear();

                IEnumerable<Group> groupsFromServer = null;

                try
                {
                    groupsFromServer = await _restApiSocialProvider.GetGroups();
                }
                catch (Exception)
                {
                }

                if (groupsFromServer == null)
                {
                    groupsFromServer = new List<Group>();
                }

                // Cleared even when GetGroups failed. In that case GetPostSharedTo resolves no
                // names and returns null for every post.
                _groupsCache.Clear();
                _usersCache.Clear();

                foreach (Group group in groupsFromServer)
                {
                    _groupsCache.Add(group);

                    ObjectToShareViewModel groupViewModel = _objectToShareConverter.ToViewModel(NewPostSharing, group);

                    NewPostSharing.AvailableItems.Add(groupViewModel);

                    List<User> usersFromServer = null;

                    try
                    {
                        // Members are fetched per group. A failure for one group leaves that
                        // group's list empty and the loop moves on to the next group.
                        usersFromServer = (await _restApiSocialProvider.GetGroupUsers(group.Id)).Where(u => u.Id != Me.Id).ToList(); // исключаю себя из списка пользователей
                    }
                    catch (Exception)
                    {
                    }
                    if (usersFromServer == null)
                    {
                        usersFromServer = new List<User>();
                    }

                    // The group keeps the filtered member list, without the current user.
                    group.Users = usersFromServer;

                    foreach (User user in group.Users)
                    {
                        _usersCache.Add(user);
                        ObjectToShareViewModel userViewModel = _objectToShareConverter.ToViewModel(NewPostSharing, user);
                        NewPostSharing.AvailableItems.Add(userViewModel);
                    }
                }
                // IsCanShare is computed from AvailableItems, so the view is told to recheck it
                // after the list is refilled.
                RaisePropertyChanged(() => IsCanShare);


                foreach (Post item in postModelsFromServer)
                {
                    var postVm = _postConverter.ToViewModel(this, item, Me);

                    // Marks posts bound to the page this feed is showing.
                    postVm.IsInTheSelfResource = Uri!=null && postVm.Uri == Uri;

                    postVm.SharedTo = GetPostSharedTo(item);

                    // postVm is declared inside the loop body, so each queued lambda adds its own
                    // view model.
                    InvokeOnMainThread(() => Posts.Add(postVm));
                }

                // posts not yet sent, and deletions not yet done, stay in the cache for the next load
                await _postsCache.SavePosts(postModels.Where(x => x.Deleted || !x.Delivered).Concat(postModelsFromServer.Where(x => x.Delivered)));

                // Starting the timer also sets IsLoaded, which makes later Load calls return
                // early.
                Start();

                // Posts are newest first, so the newest post is selected.
                if (Posts.Any())
                    SelectedPost = Posts.First();

            }
            catch (Exception ex)
            {
                IsLoaded = false;
                // The error is passed to HandleError, so it is not rethrown to the caller.
                HandleError(ex, ErrorMessages.AtFeedLoading);
            }
            finally
            {
                IsLoading = false;
                // Released in finally, so a failed load does not block later loads.
                _locker.Release();
            }
        }

        /// <summary>
        /// Resolves each share through the caches filled by the last Load and skips ids it cannot
        /// find. A group share for group G plus a user share for first name F and last name L gives
        /// AppStrings.Available followed by ": G, F L". It returns null when no name resolves or
        /// when Shares is null.
        /// </summary>
        private string GetPostSharedTo(Post post)
        {
            var sharedTo = new List<string>();

            if (post.Shares != null)
            {
                foreach (var share in post.Shares)
                {
                    // GroupId wins, so a share with both ids set is counted only as a group share.
                    if (share.GroupId != null)
                    {
                        var group = _groupsCache.FirstOrDefault(g => g.Id == share.GroupId);

                        if (group != null)
                        {
                            sharedTo.Add(group.Name);
                        }
                    }
                    else if (share.UserId != null)
                    {
                        var user = _usersCache.FirstOrDefault(u => u.Id == share.UserId);

                        if (user != null)
                        {
                            sharedTo.Add(user.FirstName + " " + user.LastName);
                        }
                    }
                }
            }

            if (sharedTo.Count == 0)
            {
                return null;
            }

            return AppStrings.Available + ": " + String.Join(", ", sharedTo);
        }

        public bool IsGlobal
        {
            get { return Uri == UriHelper.FeedUri; }
        }

        /// <summary>
        /// IsGlobal and IsCanMoveBindingToLink both depend on Uri, so their notifications and the
        /// command's CanExecute are refreshed with it.
        /// </summary>
        public override string Uri
        {
            get { return base.Uri; }
            set
            {
                base.Uri = value;
                RaisePropertyChanged(() => IsGlobal);
                RaisePropertyChanged(() => IsCanMoveBindingToLink);
                MoveBindingToLinkCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Passing null keeps the Uri that is already set.
        /// </summary>
        public override async Task Load()
        {
            await Load(null);
        }

        public override void Start()
        {
            // The timer is created only once and reused across Start calls until Stop disposes it.
            // 30000 is passed as its interval argument.
            if (_timer == null)
                _timer = new Timer(Refresh, 30000);
            _timer.Start();
            IsLoaded = true;
        }

        /// <summary>
        /// Clearing IsLoaded makes the next Load run in full again.
        /// </summary>
        public override void Stop()
        {
            IsLoaded = false;
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
        }

        /// <summary>
        /// Timer callback. It skips when a refresh is still running, so ticks never overlap.
        /// Failures are stored in LastRefreshError instead of being thrown.
        /// </summary>
        private async void Refresh()
        {
            if (IsRefreshProgress)
                return;
            
            try
            {
                IsRefreshProgress = true;

                // Сначала неотправленные на сервер комментарии
                await SendUndeliveredCommentsToServer();

                // Затем удалённые с устройства комментарии
                await SendDeletedCommentsToServer();

                // Used as the since value when the list is empty.
                var dateTimeLastUpdate = UnixTimeHelper.Initial;
 
                // OrderBy then LastOrDefault picks the largest value: for dates 100, 250 and 180
                // it gives 250.
                if (Posts.Count > 0)
                    dateTimeLastUpdate =
                        Posts.Select(p => p.LastUpdateDate).OrderBy(d => d).LastOrDefault();
                
                // The global feed passes a null uri rather than FeedUri.
                IEnumerable<Post> postsModels = await _restApiSocialProvider.GetPostsFiltered(IsGlobal ? null : Uri, null, dateTimeLastUpdate);
                
                foreach (var item in postsModels)
                {
                    item.Delivered = true;
                    // Built for every post. For posts already shown, only its LastUpdateDate is
                    // used.
                    var relatedPostVm = _postConverter.ToViewModel(this, item, Me);
                    // Posts are matched by Id.
                    PostViewModel postToUpdate = Posts.FirstOrDefault(p => p.Id == item.Id);

                    if (postToUpdate != null)
                    {
                        // обновляем комментарии, удаляем удаленные, обновляем существующие, добавляем новые
                        AddCommentsInPostCache(item.Id, item.Comments);

                        // The existing view model is updated in place, so a SelectedPost reference
                        // to it stays valid.
                        postToUpdate.FillComments(item);
                        postToUpdate.LastUpdateDate = relatedPostVm.LastUpdateDate;
                        InvokeOnMainThread(() =>
                        {
                            postToUpdate.RaisePropertyChanged(() => postToUpdate.PreviewComments);
                            postToUpdate.RaisePropertyChanged(() => postToUpdate.AllComments);
                        });
                    }
                    else // Добавляем запись, если мы ее еще не показали
                    {
                        // Also not awaited. It appends the post to the cache after waiting for the
                        // busy flag.
                        AddPostInCache(item);
                        // A post not shown yet is among the most recently updated, so it goes to
                        // the top.
                        InvokeOnMainThread(() => Posts.Insert(0, relatedPostVm));
                    }
                }

                // The IsRefreshSuccess setter also re-evaluates ShowLastRefreshErrorCommand.
                IsRefreshSuccess = true;
            }
            catch (Exception ex)
            {
                IsRefreshSuccess = false;
                LastRefreshError = ex;
            }
            finally
            {
                IsRefreshProgress = false;
            }
        }

        public MvxCommand AddPostCommand { get; set; }

        /// <summary>
        /// Guarded by CanAddPost. Setting IsAddPostProcess disables the command while the post is
        /// being sent.
        /// </summary>
        private async void AddPost()
        {
            try
            {
                IsAddPostProcess = true;

                Post newPost = new Post
                {
                    Author = Me,
                    Comments = new List<Comment>(),
                    Data = NewPostData,
                    Date = UnixTimeHelper.GetNowTime(),
                    Delivered = false,
                    LastUpdate = UnixTimeHelper.GetNowTime(),
                    Shares = new List<PostShare>()
                };

                string newPostBindingType = "default"; // тип привязки
                string newPostBindingData = string.Empty; // данные привязки

                // A binding is attached only when the feed has a Uri. Without NewBinding, it
                // carries type "default" and empty data.
                if (Uri != null)
                {
                    if (NewBinding != null)
                    {
                        // The whole binding object is encoded as the binding data.
                        newPostBindingData = PostBinding.ToBase64(NewBinding);
                        if (NewBinding.Type != null)
                        {
                            newPostBindingType = NewBinding.Type;
                        }
                    }

                    newPost.ContentBinding = new ContentBinding
                    {
                        Data = newPostBindingData,
                        Type = newPostBindingType,
                        Uri = Uri
                    };
                }

                try
                {
                    // Shares are sent only when something is selected. If the send fails, newPost
                    // stays the local object with Delivered false; it is still shown and cached,
                    // and the next Load resends it.
                    newPost = await SendPostToServer(newPost, IsShared ? NewPostSharing.SelectedItems : null);
                }
                catch (Exception)
                {
                }


                // Built the same way as in Load, so new posts look like loaded ones.
                var postVm = _postConverter.ToViewModel(this, newPost, Me);
                postVm.IsInTheSelfResource = Uri != null && postVm.Uri == Uri;
                postVm.SharedTo = GetPostSharedTo(newPost);

                Posts.Insert(0, postVm);

                // Appending to the cache keeps the post across reloads, including undelivered ones
                // waiting for a resend.
                if (_postsCache != null)
                {
                    var postsModels = (await _postsCache.GetPosts()).ToList();
                    postsModels.Add(newPost);
                    await _postsCache.SavePosts(postsModels);
                }

                SelectedPost = postVm;

                // Iterates over a copy, because removing from SelectedItems while enumerating it
                // would throw.
                foreach (var objectToShareViewModel in NewPostSharing.SelectedItems.ToList())
                {
                    NewPostSharing.SelectedItems.Remove(objectToShareViewModel);
                }

            }
            catch (Exception ex)
            {
                HandleError(ex, ErrorMessages.AtPostAdding);
            }
            finally
            {
                // Runs even on failure, so the input is cleared either way. Setting NewBinding to
                // null also raises NewBindingCleared.
                NewBinding = null;
                NewPostData = string.Empty;
                IsAddPostProcess = false;
            }
        }

        /// <summary>
        /// When Uri is set, creates the content binding first and passes its id to CreatePost. The
        /// server post is returned with Author set to Me, Delivered set to true and fresh Shares
        /// and Comments lists. Exceptions from the binding, create and share calls reach the
        /// caller.
        /// </summary>
        private async Task<Post> SendPostToServer(Post post, IEnumerable<ObjectToShareViewModel> objectsToShare)
        {
            string bindingId = null;

            if (Uri != null)
            {
                // The defaults match the ones AddPost uses when there is no binding.
                var createdPostBinding = await _restApiSocialProvider.CreateContentBinding(Uri, post.ContentBinding.Type ?? "default", post.ContentBinding.Data ?? "");
                bindingId = createdPostBinding.Id;
            }

            var createdPost = await _restApiSocialProvider.CreatePost(post.Data, bindingId);

            createdPost.Author = Me;
            createdPost.Delivered = true;

            createdPost.Shares = new List<PostShare>();
            createdPost.Comments = new List<Comment>();

            if (objectsToShare != null)
            {
                foreach (ObjectToShareViewModel objectToShare in objectsToShare)
                {
                    PostShare share = null;

                    // Other types leave share null, and nothing is added for them.
                    switch (objectToShare.Type)
                    {
                        case ObjectToShareType.User:
                            share = await _restApiSocialProvider.SharePostToUser(createdPost.Id, objectToShare.Id);
                            break;
                        case ObjectToShareType.Group:
                            share = await _restApiSocialProvider.SharePostToGroup(createdPost.Id, objectToShare.Id);
                            break;
                    }

                    if (share != null)
                        createdPost.Shares.Add(share);
                }
            }

            // Comments kept on a local post are posted again under the new server id. For a post
            // fresh from AddPost the list is empty. A failed comment is cached as undelivered
            // instead of failing the send.
            foreach (Comment comment in post.Comments)
            {
                try
                {
                    comment.PostId = createdPost.Id;

                    await _restApiSocialProvider.CreatePostComment(comment.PostId, comment.Data);

                    // Not awaited. It waits for the busy flag, then adds the comment to the cached
                    // post with that id.
                    AddCommentInPostCache(comment, false);
                }
                catch (Exception)
                {
                    AddCommentInPostCache(comment, true);
                }
            }

            return createdPost;
        }

        /// <summary>
        /// Returns at once while the busy flag is set instead of waiting for it. A queued comment
        /// counts as handled when it is sent, has no PostId, or is rejected with a 500 or 400
        /// error. Handled comments leave the queue.
        /// </summary>
        public async Task SendUndeliveredCommentsToServer()
        {
            if (_sendingCommentsToServer)
                return;
            
            _sendingCommentsToServer = true;

            if (_postsCache != null)
            {
                var undeliveredComments = await _postsCache.GetUndeliveredComments();

                if (undeliveredComments.Count > 0)
                {
                    // Any other exception ends the loop, leaving that comment and the later ones
                    // queued for the next call.
                    try
                    {
                        foreach (var undeliveredComment in undeliveredComments)
                        {
                            try
                            {
                                if (undeliveredComment.PostId != null)
                                {
                                    await SendCommentToServer(undeliveredComment);
                                }
                                // Deleted is used here to mean "remove from the queue", not a
                                // deleted comment.
                                undeliveredComment.Deleted = true;
                            }
                            catch (HttpErrorInternalServer ex) // 500 - комментарий уже существует - также будет 400, когда пост удален на сервере
                            {
                                undeliveredComment.Deleted = true;
                            }
                            catch (HttpBadRequestException ex) // 400
                            {
                                undeliveredComment.Deleted = true;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // For example, with three queued comments where the first is sent and the
                    // second hits a network error, the first is removed and the second and third
                    // are saved back.
                    bool needsSaving = false;
                    var unsentComments = new List<Comment>();

                    foreach (var undeliveredComment in undeliveredComments)
                    {
                        if (!undeliveredComment.Deleted)
                        {
                            unsentComments.Add(undeliveredComment);
                        }
                        else
                        {
                            needsSaving = true;
                            // This helper does not poll the busy flag, so it can run while this
                            // method holds it. It removes the comment from its post's stored
                            // comments.
                            DeleteCommentInPostCache(undeliveredComment.Id, undeliveredComment.PostId);
                        }
                    }

                    // The queue is written only when at least one comment was handled.
                    if (needsSaving)
                    {
                        await _postsCache.SaveUndeliveredComments(unsentComments);
                    }
                }
            }
            _sendingCommentsToServer = false;
        }

        /// <summary>
        /// Same structure as SendUndeliveredCommentsToServer, applied to the queue of pending
        /// comment deletions. Here Deleted marks a deletion that was done, skipped for lack of a
        /// PostId, or rejected with a 500 or 400 error.
        /// </summary>
        public async Task SendDeletedCommentsToServer()
        {
            if (_sendingCommentsToServer)
                return;

            _sendingCommentsToServer = true;

            if (_postsCache != null)
            {
                var deletedComments = await _postsCache.GetDeletedComments();

                if (deletedComments.Count > 0)
                {
                    try
                    {
                        foreach (var deletedComment in deletedComments)
                        {
                            try
                            {
                                if (deletedComment.PostId != null)
                                {
                                    await
                                        _restApiSocialProvider.DeletePostComment(deletedComment.PostId,
                                            deletedComment.Id);
                                }
                                deletedComment.Deleted = true;
                            }
                            catch (HttpErrorInternalServer ex) // 500 - комментарий уже существует - также будет 400, когда пост удален на сервере
                            {
                                deletedComment.Deleted = true;
                            }
                            catch (HttpBadRequestException ex) // 400
                            {
                                deletedComment.Deleted = true;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // Only deletions not yet handled are kept in the rebuilt queue, which is saved
                    // when at least one was handled.
                    bool needsSaving = false;
                    var unsentComments = new List<Comment>();

                    foreach (var deletedComment in deletedComments)
                    {
                        if (!deletedComment.Deleted)
                        {
                            unsentComments.Add(deletedComment);
                        }
                        else
                        {
                            needsSaving = true;
                        }
                    }

                    if (needsSaving)
                    {
                        await _postsCache.SaveDeletedComments(unsentComments);
                    }
                }
            }
            _sendingCommentsToServer = false;
        }

        /// <summary>
        /// Returns the comment the server created. Exceptions reach the caller, which decides
        /// whether to drop the comment.
        /// </summary>
        public async Task<Comment> SendCommentToServer(Comment comment)
        {
            // Может быть ошибка 400, пост удален - обрабатывается на верхней инстанции
            return await _restApiSocialProvider.CreatePostComment(comment.PostId, comment.Data);
        }

        /// <summary>
        /// Waits for the busy flag by polling every 100 ms, then adds the comment to the matching
        /// cached post. It does nothing when no post has the comment's PostId.
        /// </summary>
        public async void AddCommentInPostCache(Comment comment, bool undelivered)
        {
            while (_sendingCommentsToServer)
            {
                await Task.Delay(100);
            }
            _sendingCommentsToServer = true;
            if (_postsCache != null)
            {
                var postModels = (await _postsCache.GetPosts()).ToList();
                var postModel = postModels.Find(item => item.Id == comment.PostId);

                if (postModel != null)
                {
                    postModel.Comments.Add(comment);
                    await _postsCache.SavePosts(postModels);
                    // A comment also goes into the undelivered queue only when its post is
                    // delivered. Comments on undelivered posts travel with the post and are sent
                    // by SendPostToServer.
                    if (postModel.Delivered && undelivered)
                    {
                        // AddCommentCache does not poll the flag, so it can run while this method
                        // holds it.
                        AddCommentCache(comment);
                    }
                }
            }
            _sendingCommentsToServer = false;
        }

        /// <summary>
        /// Replaces the cached post's comment list with the given one, for example the server list
        /// during Refresh.
        /// </summary>
        public async void AddCommentsInPostCache(string postId, List<Comment> comments)
        {
            while (_sendingCommentsToServer)
            {
                await Task.Delay(100);
            }
            _sendingCommentsToServer = true;
            if (_postsCache != null)
            {
                var postModels = (await _postsCache.GetPosts()).ToList();
                var postModel = postModels.Find(item => item.Id == postId);

                if (postModel != null)
                {
                    postModel.Comments = comments; 
                    await _postsCache.SavePosts(postModels);
                }
            }
            _sendingCommentsToServer = false;
        }

        /// <summary>
        /// Does not wait for the busy flag, which is why SendUndeliveredCommentsToServer can call
        /// it while holding the flag. It saves only when both the post and the comment are found.
        /// </summary>
        public async void DeleteCommentInPostCache(string commentId, string postId)
        {
            if (_postsCache != null)
            {
                var postModels = (await _postsCache.GetPosts()).ToList();
                var postModel = postModels.Find(item => item.Id == postId);

                if (postModel != null)
                {
                    var commentModel = postModel.Comments.Find(item => item.Id == commentId);

                    if (commentModel != null)
                    {
                        postModel.Comments.Remove(commentModel);
                        await _postsCache.SavePosts(postModels);
                    }
                }
            }
        }

        /// <summary>
        /// Appends without checking for an existing Id.
        /// </summary>
        public async void AddPostInCache(Post post)
        {
            while (_sendingCommentsToServer)
            {
                await Task.Delay(100);
            }
            _sendingCommentsToServer = true;
            if (_postsCache != null)
            {
                var postModels = (await _postsCache.GetPosts()).ToList();
                postModels.Add(post);
                await _postsCache.SavePosts(postModels);
            }
            _sendingCommentsToServer = false;
        }

        /// <summary>
        /// Only marks the post as Deleted. The next Load calls DeletePost for delivered ones and
        /// drops them from the cache.
        /// </summary>
        public async void DeletePostInCache(string postId)
        {
            while (_sendingCommentsToServer)
            {
                await Task.Delay(100);
            }
            _sendingCommentsToServer = true;
            if (_postsCache != null)
            {
                var postModels = (await _postsCache.GetPosts()).ToList();
                var postModel = postModels.Find(item => item.Id == postId);
                if (postModel != null)
                {
                    postModel.Deleted = true;
                    await _postsCache.SavePosts(postModels);
                }
            }
            _sendingCommentsToServer = false;
        }

        /// <summary>
        /// A comment still in the undelivered queue never reached the server, so dropping it from
        /// the queue is enough. Otherwise a deletion with only Id and PostId is queued, which is
        /// all SendDeletedCommentsToServer uses.
        /// </summary>
        public async void AddDeletedCommentCache(string commentId, string postId)
        {
                while (_sendingCommentsToServer)
                {
                    await Task.Delay(100);
                }
                _sendingCommentsToServer = true;

            if (_postsCache != null)
            {
                var commentModels = await _postsCache.GetUndeliveredComments();
                var commentModel = commentModels.Find(item => item.Id == commentId);

                if (commentModel != null)
                {
                    commentModels.Remove(commentModel);
                    await _postsCache.SaveUndeliveredComments(commentModels);
                }
                else
                {
                    commentModels = await _postsCache.GetDeletedComments();
                    var comment = new Comment {Id = commentId, PostId = postId};
                    commentModels.Add(comment);
                    await _postsCache.SaveDeletedComments(commentModels);
                }
            }
            _sendingCommentsToServer = false;
        }

        /// <summary>
        /// Appends to the undelivered queue without waiting for the busy flag.
        /// AddCommentInPostCache calls it while holding that flag.
        /// </summary>
        public async void AddCommentCache(Comment comment)
        {
            if (_postsCache != null)
            {
                var commentModels = await _postsCache.GetUndeliveredComments();
                commentModels.Add(comment);
                await _postsCache.SaveUndeliveredComments(commentModels);
            }
        }

        public MvxCommand<PostViewModel> SelectPostCommand { get; set; }

        private bool CanSelectPost(PostViewModel post)
        {
            return true;
        }

        private void SelectPost(PostViewModel post)
        {
            SelectedPost = post;
        }


        public bool IsCanMoveBindingToLink
        {
            // Offered only off the global feed and while a binding is set.
            get { return !IsGlobal && NewBinding != null; }
        }

        public MvxCommand MoveBindingToLinkCommand { get; set; }

        private bool CanMoveBindingToLink()
        {
            return IsCanMoveBindingToLink;
        }

        /// <summary>
        /// Appends the current Uri to the post text, adding the binding's page as a query
        /// parameter. For Uri "/doc?id=5" and page "3" it appends "/doc?id=5&amp;page=3"; for
        /// "/doc" it appends "/doc?page=3". Text "see" becomes "see /doc?page=3", and empty text
        /// becomes " /doc?page=3".
        /// </summary>
        private void MoveBindingToLink()
        {
            string pageNumber = NewBinding.PageNumber;

            string newUri = Uri;

            if (pageNumber != null)
            {
                var pageString = "page=" + pageNumber;

                if (newUri.Contains("?"))
                {
                    newUri += "&";
                }
                else
                {
                    newUri += "?";
                }

                newUri += pageString;
            }

            if (!NewPostData.EndsWith(" "))
            {
                NewPostData += " ";
            }

            // Goes through the NewPostData setter, so AddPostCommand is re-evaluated.
            NewPostData += newUri;
        }

        public MvxCommand ClearBindingCommand { get; set; }

        private bool CanClearBinding()
        {
            return true; 
        }

        private void ClearBinding()
        {
            NewBinding = null;
        }

        public MvxCommand ShowLastRefreshErrorCommand { get; set; }

        public Exception LastRefreshError { get; set; }

        private bool CanShowLastRefreshError()
        {
            // True both after a failed refresh and before the first refresh completes.
            return IsRefreshSuccess == false;
        }

        private void ShowLastRefreshError()
        {
            ShowError(LastRefreshError, ErrorMessages.AtFeedRefreshing);
        }

        public event EventHandler SelectedPostChanged;

        /// <summary>
        /// The setter clears IsSelected on the previous post and sets it on the new one. It raises
        /// the property change and SelectedPostChanged even when the value is unchanged.
        /// </summary>
        public PostViewModel SelectedPost
        {
            get { return _selectedPost; }
            set
            {
                if (_selectedPost != null)
                {
                    _selectedPost.IsSelected = false;
                }

                _selectedPost = value;

                if (_selectedPost != null)
                {
                    _selectedPost.IsSelected = true;
                }

                RaisePropertyChanged(() => SelectedPost);
                RaiseSelectedPostChanged();
            }
        }

        protected virtual void RaiseSelectedPostChanged()
        {
            if (SelectedPostChanged != null)
                SelectedPostChanged(this, new EventArgs());
        }

        public event EventHandler NewBindingCleared;

        /// <summary>
        /// Raised by the NewBinding setter whenever the binding becomes null, including through
        /// ClearBinding and hiding the view.
        /// </summary>
        protected void OnNewBindingCleared()
        {
            if (NewBindingCleared != null)
                NewBindingCleared(this, new EventArgs());
        }
        
        public System.Collections.ObjectModel.ObservableCollection<PostViewModel> Posts { get; set; }

        public string NewPostData
        {
            get { return _newPostData; }
            set
            {
                _newPostData = value;
                RaisePropertyChanged(() => NewPostData);
                AddPostCommand.RaiseCanExecuteChanged();
            }
        }

        public PostBinding NewBinding
        {
            get { return _newBinding; }
            set
            {
                _newBinding = value;
                // The title falls back from the binding's Title to Uri, then to "-". It is null
                // only when there is no binding.
                NewBindingTitle = _newBinding == null ? null : (_newBinding.Title ?? Uri ?? "-");
                RaisePropertyChanged(() => NewBinding);
                RaisePropertyChanged(() => IsCanMoveBindingToLink);
                MoveBindingToLinkCommand.RaiseCanExecuteChanged();
                if (_newBinding == null)
                    OnNewBindingCleared();
            }
        }

        public string NewBindingTitle
        {
            get { return _newBindingTitle; }
            set
            {
                _newBindingTitle = value;
                RaisePropertyChanged(() => NewBindingTitle);
            }
        }

        public bool IsCanShare
        {
            get
            {
                return NewPostSharing.AvailableItems.Count > 0;
            }
        }

        public PostSharingViewModel NewPostSharing
        {
            get
            {
                return _newPostSharing;
            }
            set
            {
                _newPostSharing = value;
                RaisePropertyChanged(() => NewPostSharing);
            }
        }

        /// <summary>
        /// An empty or null text, or a post already being added, disables the command.
        /// </summary>
        private bool CanAddPost()
        {
            return !IsAddPostProcess && !string.IsNullOrEmpty(NewPostData);
        }

        public bool IsAddPostProcess
        {
            get
            {
                return _isPostAdding;
            }
            set
            {
                _isPostAdding = value;
                AddPostCommand.RaiseCanExecuteChanged();
                RaisePropertyChanged(() => IsAddPostProcess);
            }
        }

        public bool IsRefreshSuccess
        {
            get
            {
                return _isRefreshSuccess;
            }
            set
            {
                _isRefreshSuccess = value;
                ShowLastRefreshErrorCommand.RaiseCanExecuteChanged();
                RaisePropertyChanged(() => IsRefreshSuccess);
            }
        }

        public bool IsRefreshProgress
        {
            get
            {
                return _isRefreshProgress;
            }
            set
            {
                _isRefreshProgress = value;
                RaisePropertyChanged(() => IsRefreshProgress);
            }
        }

        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                _isVisible = value;

                // Hiding the feed drops the pending binding, which also raises NewBindingCleared.
                if (!_isVisible)
                {
                    NewBinding = null;
                }

                RaisePropertyChanged(() => IsVisible);
            }
        }

        /// <summary>
        /// Computed from SelectedItems without any change notification of its own, so
        /// RaiseIsSharedChanged is how the view learns that the selection changed.
        /// </summary>
        public bool IsShared
        {
            get
            {
                return NewPostSharing.SelectedItems.Count > 0;
            }
        }

        public void RaiseIsSharedChanged()
        {
            RaisePropertyChanged(() => IsShared);
        }

        public void RaiseBindingNavigated(PostBinding binding)
        {
            if (BindingNavigated != null)
                BindingNavigated(this, new BindingEventArgs(binding));
        }

        public event EventHandler<BindingEventArgs> BindingNavigated;
    }
}
