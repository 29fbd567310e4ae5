// Stand-in for the PDF engine's OutlineItem (Com.Pelteno.Pdf): one entry of the flattened outline, with
// its depth (0 at the top), its title, its 0-based page (-1 if none) and its URI (null if none).
namespace Com.Pelteno.Pdf
{
    public class OutlineItem : Java.Lang.Object
    {
        public OutlineItem(int level, string title, int page, string link)
        {
            Level = level;
            Title = title;
            Page = page;
            Link = link;
        }

        public int Level { get; }

        public string Title { get; }

        public int Page { get; }

        public string Link { get; }
    }
}
