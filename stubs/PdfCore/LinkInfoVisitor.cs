// Stand-in for the PDF engine's LinkInfoVisitor (Com.Pelteno.Pdf): takes a tapped link by its kind.
namespace Com.Pelteno.Pdf
{
    public abstract class LinkInfoVisitor : Java.Lang.Object
    {
        public abstract void VisitExternal(LinkInfoExternal link);

        public abstract void VisitInternal(LinkInfoInternal link);

        public abstract void VisitRemote(LinkInfoRemote link);
    }
}
