/*
 * Four settable strings, Id, Type, Data and Uri, with no further logic.
 */
namespace Portable.Core.Models.Social
{
    public class ContentBinding
    {
        public string Id { get; set; }

        public string Type { get; set; }

        public string Data { get; set; }

        public string Uri { get; set; }
    }
}
