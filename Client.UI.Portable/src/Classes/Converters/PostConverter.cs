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
            var p = Mvx.IocConstruct<PostViewModel>();

            p.Feed = feed;
            p.Id = post.Id;
            p.Author = post.Author != null ? $"{post.Author.FirstName} {post.Author.LastName}" : string.Empty;
            p.IsMine = post.Author != null && me != null && post.Author.Id == me.Id;
            p.Date = UnixTimeHelper.GetDateTime(post.Date);
            p.LastUpdateDate = UnixTimeHelper.GetDateTime(post.LastUpdate);
            p.Data = post.Data;
            p.Uri = post.ContentBinding != null ? post.ContentBinding.Uri : null;
            p.Binding = ToBinding(post.ContentBinding);
            p.FillComments(post);

            return p;
        }

        /// <summary>
        /// The place in the content kept in the binding's data: PostBinding.ToBase64 of it, a PdfPostBinding for PDF bindings
        /// </summary>
        private static PostBinding ToBinding(ContentBinding contentBinding)
        {
            if (contentBinding == null || string.IsNullOrEmpty(contentBinding.Data))
                return null;

            var json = EncodingHelper.DefaultEncoding.GetString(Convert.FromBase64String(contentBinding.Data));
            return contentBinding.Type == PdfBindingConverter.PdfBindingType
                ? JsonConvert.DeserializeObject<PdfPostBinding>(json)
                : JsonConvert.DeserializeObject<PostBinding>(json);
        }
    }
}
