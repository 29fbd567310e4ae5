// Stand-in for the PDF engine's ReaderMode (Com.Pelteno.Pdf): whether a drag on a page draws a rectangle.
namespace Com.Pelteno.Pdf
{
    public enum ReaderMode
    {
        Viewing,
        Drawing
    }
}
