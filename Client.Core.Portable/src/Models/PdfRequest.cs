namespace Client.Core.Portable.Models
{
    public class PdfRequest
    {
        /// <summary>
        /// Page asked for by the URI; below the first page when it asks for none
        /// </summary>
        public int PageIndex { get; set; }
    }
}
