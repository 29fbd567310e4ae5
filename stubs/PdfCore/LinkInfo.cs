// Stand-in for the PDF engine's link kinds (Com.Pelteno.Pdf): a link of a page, with its rectangle in
// page points from the page's top-left corner: to a URI (external), to a 0-based page of the same
// document (internal) or to another file (remote).
using Android.Graphics;

namespace Com.Pelteno.Pdf
{
    public abstract class LinkInfo : Java.Lang.Object
    {
        protected LinkInfo(RectF rect)
        {
            Rect = rect;
        }

        public RectF Rect { get; }

        public abstract void AcceptVisitor(LinkInfoVisitor visitor);
    }

    public class LinkInfoExternal : LinkInfo
    {
        public LinkInfoExternal(RectF rect, string url) : base(rect)
        {
            Url = url;
        }

        public string Url { get; }

        public override void AcceptVisitor(LinkInfoVisitor visitor)
        {
            visitor.VisitExternal(this);
        }
    }

    public class LinkInfoInternal : LinkInfo
    {
        public LinkInfoInternal(RectF rect, int pageNumber) : base(rect)
        {
            PageNumber = pageNumber;
        }

        public int PageNumber { get; }

        public override void AcceptVisitor(LinkInfoVisitor visitor)
        {
            visitor.VisitInternal(this);
        }
    }

    public class LinkInfoRemote : LinkInfo
    {
        public LinkInfoRemote(RectF rect, string fileSpec) : base(rect)
        {
            FileSpec = fileSpec;
        }

        public string FileSpec { get; }

        public override void AcceptVisitor(LinkInfoVisitor visitor)
        {
            visitor.VisitRemote(this);
        }
    }
}
