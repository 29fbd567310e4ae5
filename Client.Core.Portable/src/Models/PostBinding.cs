using System;
using Client.Core.Portable.Helpers;
using Newtonsoft.Json;

namespace Client.Core.Portable.Models
{
    /// <summary>
    /// Place in the content that a post is bound to
    /// </summary>
    public class PostBinding
    {
        public string Type { get; set; }
        public string Title { get; set; }
        public string PageNumber { get; set; }

        public static string ToBase64(PostBinding binding)
        {
            var json = JsonConvert.SerializeObject(binding);
            return Convert.ToBase64String(EncodingHelper.DefaultEncoding.GetBytes(json));
        }
    }
}
