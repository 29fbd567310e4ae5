namespace Client.Core.Portable.Models
{
    public class PdfPostBinding : PostBinding
    {
        public RectF Rect { get; set; }

        public static PdfPostBinding FromBinding(PostBinding binding)
        {
            return binding as PdfPostBinding ?? new PdfPostBinding
            {
                Type = binding.Type,
                Title = binding.Title,
                PageNumber = binding.PageNumber
            };
        }
    }
}
