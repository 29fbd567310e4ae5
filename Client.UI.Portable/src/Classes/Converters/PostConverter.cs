/*
 * Builds a feed's PostViewModel from a social post. It sets the author name, whether the post is
 * the current user's, the dates converted from Unix time, and the content URI. It also decodes the
 * place in the content from the binding's Base64 JSON. The view model then fills its own comments
 * from the post.
 */
using System;
using Cirrious.CrossCore;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Models;
using Client.UI.Portable.Interfaces.Converters;
using Client.UI.Portable.ViewModels;
using Newtonsoft.Json;
using Portable.Core.Models.Social;

namespace Client.UI.Portable.Classes.Converters
{
    public class PostConverter : IPostConverter
    {
        public PostViewModel ToViewModel(FeedViewModel feed, Post post, User me)
        {
            var postViewModel = Mvx.IocConstruct<PostViewModel>();

            postViewModel.Feed = feed;
            postViewModel.Id = post.Id;
            // A post without an author gets an empty author name and never counts as the current
            // user's.
            postViewModel.Author = post.Author != null ? $"{post.Author.FirstName} {post.Author.LastName}" : string.Empty;
            // A null current user also makes IsMine false.
            postViewModel.IsMine = post.Author != null && me != null && post.Author.Id == me.Id;
            postViewModel.Date = UnixTimeHelper.GetDateTime(post.Date);
            postViewModel.LastUpdateDate = UnixTimeHelper.GetDateTime(post.LastUpdate);
            postViewModel.Data = post.Data;
            postViewModel.Uri = post.ContentBinding != null ? post.ContentBinding.Uri : null;
            postViewModel.Binding = ToBinding(post.ContentBinding);
            postViewModel.FillComments(post);

            return postViewModel;
        }

        /// <summary>
        /// The place in the content kept in the binding's data: PostBinding.ToBase64 of it, a PdfPostBinding for PDF bindings
        /// </summary>
        private static PostBinding ToBinding(ContentBinding contentBinding)
        {
            if (contentBinding == null || string.IsNullOrEmpty(contentBinding.Data))
                return null;

            // Data is Base64 of JSON text in the default encoding; malformed Base64 makes
            // FromBase64String throw FormatException out of this method.
            var json = EncodingHelper.DefaultEncoding.GetString(Convert.FromBase64String(contentBinding.Data));
            // Only a Type equal to PdfBindingType is read with the PDF shape; any other type gives
            // a plain PostBinding.
            return contentBinding.Type == PdfBindingConverter.PdfBindingType
                ? JsonConvert.DeserializeObject<PdfPostBinding>(json)
                : JsonConvert.DeserializeObject<PostBinding>(json);
        }
    }
}
